/*
 * Sits in the notification area, downloads a dashboard page at a fixed interval and raises
 * notifications for activity entries that earlier checks did not see. Main reads settings from
 * Setting.xml beside the executable, builds a Program, checks once at once and then on every timer
 * tick, and runs the message loop until the tray menu's exit item ends it. Each check parses the
 * page with HtmlDashboard, puts the user's figures into the tray tooltip, turns every entry into a
 * DataActivityDetail and notifies by balloon tip, dialog or both, as the settings say. The set of
 * seen keys lives across checks, so an entry that stays on the page is notified once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BaKanoActPerception
{
  /// <summary>
  /// タスクトレイに常駐してダッシュボードを監視するクラス
  /// </summary>
  public class Program
  {
    /// <summary>
    /// Shared with the caller: when KareshiID is still 0, Check writes the ID it finds on the page
    /// back into this object.
    /// </summary>
    public Setting    m_oSetting;
    /// <summary>
    /// One dialog is reused for every message box notification, and its icon and title also serve
    /// as the tray icon's.
    /// </summary>
    public DlgNotify  m_oDlgNotify  = new DlgNotify();
    public NotifyIcon m_oNotifyIcon = new NotifyIcon();
    private String    m_sURL;
    /// <summary>
    /// これまでの確認で見た行動情報 (GetTypeText() + GetActivityText())
    /// </summary>
    private HashSet<String> m_asSeen = new HashSet<String>();

    public Program(Setting oSetting, String sURL)
    {
      m_oSetting = oSetting;
      m_sURL = sURL;
      m_oNotifyIcon.Icon = m_oDlgNotify.Icon;
      m_oNotifyIcon.Text = m_oDlgNotify.Text;
      // Exit ends Application.Run in Main, which then disposes the icon so it leaves the tray.
      m_oNotifyIcon.ContextMenu = new ContextMenu(new MenuItem[] { new MenuItem("終了", delegate { Application.Exit(); }) });
      m_oNotifyIcon.Visible = true;
    }

    [STAThread]
    static void Main(string[] args)
    {
      // 設定は exe と同じフォルダの Setting.xml から読む
      Setting oSetting = new Setting();
      // The path is built from the assembly's location, so the file is found whatever the working
      // folder; without the file, a default Setting is used.
      String sPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Setting.xml");
      if (File.Exists(sPath)) {
        using (StreamReader sr = new StreamReader(sPath)) {
          oSetting = (Setting)new XmlSerializer(typeof(Setting)).Deserialize(sr);
        }
      }
      Program oProgram = new Program(oSetting, args.Length > 0 ? args[0] : "http://www.barcodekanojo.com/");

      Timer oTimer = new Timer();
      // CheckTimeSpan is in seconds: 60 gives 60000 ms.
      oTimer.Interval = oSetting.CheckTimeSpan * 1000;
      // A Forms timer ticks on the UI thread, so checks never overlap and may touch the icon and
      // dialog directly.
      oTimer.Tick += delegate { oProgram.CheckURL(); };
      oProgram.CheckURL();
      oTimer.Start();
      Application.Run();
      oProgram.m_oNotifyIcon.Dispose();
    }

    /// <summary>
    /// ダッシュボードを読んで確認する。読めなければ次の確認まで飛ばす。
    /// </summary>
    public void CheckURL()
    {
      String sHTML;
      // Only WebException is caught: a failed download skips this round with the seen set
      // unchanged, and the next tick tries again.
      try {
        WebClient wc = new WebClient();
        wc.Encoding = Encoding.UTF8;
        sHTML = wc.DownloadString(m_sURL);
      }
      catch (WebException) {
        return;
      }
      Check(sHTML);
    }

    /// <summary>
    /// ダッシュボードの html を確認して、新しい行動情報を設定どおりに通知する
    /// </summary>
    /// <param name="sHTML"></param>
    public void Check(String sHTML)
    {
      HtmlDashboard hd = new HtmlDashboard(sHTML);
      // 0 means the user's ID is not yet known; if the page lacks it, nID stays 0 and the lookup
      // repeats on the next check.
      if (m_oSetting.KareshiID == 0) {
        int nID = 0;
        String sName = "";
        hd.GetKareshiIdName(ref nID, ref sName);
        m_oSetting.KareshiID = nID;
      }

      // かれしの状態をアイコンのテキストに
      String sKareshiName = "";
      int nLevel = 0;
      int nMoney = 0;
      double dHP = 0;
      hd.GetKareshiName(ref sKareshiName);
      hd.GetKareshiLevel(ref nLevel);
      hd.GetKareshiHP(ref dHP);
      hd.GetKareshiMoney(ref nMoney);
      String sText = sKareshiName + " Lv" + nLevel.ToString() + " HP" + dHP.ToString() + "% " + nMoney.ToString();
      // NotifyIcon rejects tooltip text longer than 63 characters, so longer text is cut to its
      // first 63.
      m_oNotifyIcon.Text = sText.Length > 63 ? sText.Substring(0, 63) : sText;

      List<String> asActivity = new List<String>();
      hd.GetActivity(ref asActivity);
      // New keys are merged into m_asSeen only after the loop, so two identical entries on one
      // page are both notified.
      List<String> asSeen = new List<String>();
      foreach (String sActivity in asActivity) {
        DataActivityDetail dad = new DataActivityDetail();
        dad.SetData(sActivity, m_oSetting.KareshiID);
        // The time is not part of the key, so a later entry with the same texts counts as already
        // seen.
        String sKey = dad.GetTypeText() + dad.GetActivityText();
        asSeen.Add(sKey);
        if (m_asSeen.Contains(sKey)) {
          continue;
        }

        bool bNotify = false;
        // Other types, such as unknown ones, leave bNotify false and are never notified, though
        // their keys are still recorded.
        switch (dad.m_nActivityType) {
          // 相手の行動
          case eActivity.eActivity_U_Friend:
          case eActivity.eActivity_U_Damage:
          case eActivity.eActivity_U_Ntr:
            bNotify = m_oSetting.LetAttack;
            break;
          // 自分の行動
          case eActivity.eActivity_I_LvUp:
          case eActivity.eActivity_I_Create:
          case eActivity.eActivity_I_Ntr:
          case eActivity.eActivity_I_Friend:
            bNotify = m_oSetting.LetHeal;
            break;
        }
        if (!bNotify) {
          continue;
        }

        if (m_oSetting.NotifyTaskbar) {
          m_oNotifyIcon.ShowBalloonTip(10000, dad.GetTypeText(), dad.GetActivityText(), ToolTipIcon.Info);
        }
        if (m_oSetting.NotifyMsgBox) {
          // With several new entries in one check, the single dialog ends up showing the last one
          // notified.
          m_oDlgNotify.m_nKareshiID = m_oSetting.KareshiID;
          m_oDlgNotify.SetText(dad.GetTypeText(), dad.GetActivityText(), dad.m_oActTime);
          m_oDlgNotify.Show();
        }
      }
      m_asSeen.UnionWith(asSeen);
    }
  }
}
