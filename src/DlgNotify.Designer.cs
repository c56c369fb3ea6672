namespace BaKanoActPerception
{
    partial class DlgNotify
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgNotify));
            this.LL_Message_H = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.LL_Date = new System.Windows.Forms.LinkLabel();
            this.LL_Message_L = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // LL_Message_H
            // 
            this.LL_Message_H.AutoSize = true;
            this.LL_Message_H.BackColor = System.Drawing.Color.Transparent;
            this.LL_Message_H.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.LL_Message_H.LinkColor = System.Drawing.Color.Aqua;
            this.LL_Message_H.Location = new System.Drawing.Point(12, 37);
            this.LL_Message_H.Name = "LL_Message_H";
            this.LL_Message_H.Size = new System.Drawing.Size(106, 12);
            this.LL_Message_H.TabIndex = 0;
            this.LL_Message_H.TabStop = true;
            this.LL_Message_H.Text = "攻撃を感知しました。";
            this.LL_Message_H.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "バーコードカノジョ監視ツール";
            // 
            // LL_Date
            // 
            this.LL_Date.AutoSize = true;
            this.LL_Date.BackColor = System.Drawing.Color.Transparent;
            this.LL_Date.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.LL_Date.LinkColor = System.Drawing.Color.Aqua;
            this.LL_Date.Location = new System.Drawing.Point(78, 80);
            this.LL_Date.Name = "LL_Date";
            this.LL_Date.Size = new System.Drawing.Size(117, 12);
            this.LL_Date.TabIndex = 2;
            this.LL_Date.TabStop = true;
            this.LL_Date.Text = "[2011/05/05 12:34:56]";
            this.LL_Date.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // LL_Message_L
            // 
            this.LL_Message_L.AutoSize = true;
            this.LL_Message_L.BackColor = System.Drawing.Color.Transparent;
            this.LL_Message_L.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.LL_Message_L.LinkColor = System.Drawing.Color.Aqua;
            this.LL_Message_L.Location = new System.Drawing.Point(12, 58);
            this.LL_Message_L.Name = "LL_Message_L";
            this.LL_Message_L.Size = new System.Drawing.Size(106, 12);
            this.LL_Message_L.TabIndex = 3;
            this.LL_Message_L.TabStop = true;
            this.LL_Message_L.Text = "攻撃を感知しました。";
            // 
            // DlgNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(207, 123);
            this.ControlBox = false;
            this.Controls.Add(this.LL_Message_L);
            this.Controls.Add(this.LL_Date);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LL_Message_H);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNotify";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "【通知】ばかのみる";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Click += new System.EventHandler(this.DlgNotify_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel LL_Message_H;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel LL_Date;
        private System.Windows.Forms.LinkLabel LL_Message_L;
    }
}
