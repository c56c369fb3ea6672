using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaKanoActPerception
{
    /// <summary>
    /// 「なんかやられた通知」画面用クラス。
    /// </summary>
    public partial class DlgNotify : Form
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DlgNotify()
        {
            InitializeComponent();

            // バックグラウンドを設定。
            Bitmap tmpBitmap = new Bitmap(BaKanoActPerception.Properties.Resources.BackGround);
            // Same colour as the form's TransparencyKey (Fuchsia), so change both together.
            tmpBitmap.MakeTransparent(Color.Fuchsia);
            BackgroundImage = tmpBitmap;

            // フォームの透明度を設定。
            Opacity = 0.9;
        }

        /// <summary>
        /// クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">Object クラスのインスタンス</param>
        /// <param name="e">EventArgs のインスタンス</param>
        private void DlgNotify_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the form stays reusable through SetText. Clicks on the
            // labels themselves do not raise this.
            this.Visible = false;
        }

        /// <summary>
        /// テキスト設定メソッド
        /// </summary>
        /// <param name="sMessageH">メッセージ(ハイパー表示用)</param>
        /// <param name="sMessageL">メッセージ(ロー表示用)</param>
        /// <param name="rTime">時刻</param>
        public void SetText(string sMessageH, string sMessageL, DateTime rTime)
        {
            // ラベルにテキストを設定。
            m_sText_H = sMessageH;
            LL_Message_H.Text = m_sText_H;
            m_sText_L = sMessageL;
            LL_Message_L.Text = m_sText_L;
            // Uses the current culture's default date format.
            LL_Date.Text = rTime.ToString();
        }

        /// <summary>
        /// リンククリックイベントハンドラ
        /// </summary>
        /// <param name="sender">Object クラスのインスタンス</param>
        /// <param name="e">LinkLabelLinkClickedEventArgs イベントクラス</param>
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only LL_Message_H and LL_Date are wired here, not LL_Message_L. m_nKareshiID starts
            // at 0, so set it first or the page for ID 0 opens.
            System.Diagnostics.Process.Start("http://www.barcodekanojo.com/user/" + m_nKareshiID.ToString() + "//");
        }

        /// <summary>
        /// 彼氏のIDフィールド
        /// </summary>
        public int m_nKareshiID = 0;
        /// <summary>
        /// テキストフィールド(ハイパー表示用)
        /// </summary>
        private string m_sText_H = "";
        /// <summary>
        /// テキストフィールド(ロー表示用)
        /// </summary>
        private string m_sText_L = "";
    }
}
