/*
 * Pulls the logged-in user's profile values and the raw activity boxes out of a dashboard page's
 * HTML with regular expressions. The constructor stores the page once, and each getter runs its
 * own pattern against it. Each getter writes its result through a ref parameter and returns false,
 * leaving the argument unchanged, when the pattern finds nothing. Patterns expect unquoted class
 * attributes and \r\n line breaks exactly as written.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Reflection;
using System.IO;

namespace BaKanoActPerception
{
  public class HtmlDashboard
  {
    public String m_sHTML;

    public HtmlDashboard(String sHTML)
    {
      m_sHTML = sHTML;
    }

    /// <summary>
    /// kareshiのid、名前を返す
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public bool GetKareshiIdName(ref int nID, ref String sName)
    {
      // Group 1 is the numeric ID. Group 2 is the path segment after it, which is what comes back
      // as the name, not the displayed link text.
      String sRegex = "<DIV class=bb_bt_sidebar><A href=\"/user/([0-9]*?)/([^\"]*?)\">View as another</A></DIV></DIV>";

      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      Int32.TryParse(mc[0].Groups[1].Value, out nID);
      sName = mc[0].Groups[2].Value;

      return true;
    }

    /// <summary>
    /// kareshiのidを返す
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public bool GetKareshiId(ref int nID)
    {
      // Takes the user ID from the first profile image path inside a url(...) on the page; later
      // images are ignored.
      String sRegex = @"url([^/]*)/profile_images/user/([0-9]*?)/";

      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      Int32.TryParse(mc[0].Groups[2].Value, out nID);

      return true;
    }


    /// <summary>
    /// kareshiのアイコンのURLを返す
    /// </summary>
    /// <param name="sURL"></param>
    /// <returns></returns>
    public bool GetIconURL(ref String sURL, int nKareshiID)
    {
      // url(/profile_images/user/(kareshi id)/(something)/(..).jpg?(time)
      Regex r = new Regex(@"url\(/profile_images/user/" + nKareshiID.ToString() + "/([0-9^/]*?)/([^;]*?);" , RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      // The whole match is trimmed of its leading url( (4 characters) and trailing ); (2
      // characters). For url(/p/x.jpg); of length 14, Substring(4, 8) leaves /p/x.jpg, which is
      // then prefixed with the site host.
      sURL = mc[0].Groups[0].Value;
      sURL = "http://www.barcodekanojo.com" + sURL.Substring(4, sURL.Length-6);

      return true;
    }


    public bool GetKareshiName(ref String sName)
    {
      //バーコかのじょの名前　貼られた名前を取るようにしました
      //<h1 class="name_user">かれしのなまえ</h1>
      Regex r = new Regex(@"<H1 class=name_user>(.*?)</H1>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) return false;

      sName = mc[0].Groups[1].Value;

      return true;
    }

    public bool GetKareshiLevel(ref int nLevel)
    {
      // The label cell and value cell must be separated by exactly \r\n; markup with other line
      // breaks returns false.
      Regex r = new Regex(@"Level</TD>\r\n<TD class=user_info width=(.*?)>([0-9]*?)</TD>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      Int32.TryParse(mc[0].Groups[2].Value, out nLevel);
      return true;
    }

    public bool GetKareshiMoney(ref int nMoney)
    {
      Regex r = new Regex(@"Money</TD>\r\n<TD class=user_info width=(.*?)>([0-9,]*?)</TD></TR>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      String sNum = mc[0].Groups[2].Value;
      // Thousands separators are stripped before parsing, so 12,345 becomes 12345. A value beyond
      // int range fails TryParse and leaves 0.
      Int32.TryParse(sNum.Replace(",", ""), out nMoney);
      return true;
    }

    /// <summary>
    /// かれしの体力ゲージを取り出す
    /// </summary>
    /// <param name="dHP"></param>
    /// <returns></returns>
    public bool GetKareshiHP(ref double dHP)
    {
      String sCond = "";
      sCond += "<DIV class=bb_indicator>([^/]*)/img/others/([^.]*).png\" width=\"([^%]*?)%\"([^>]*)></DIV></TD></TR>";

      Regex r = new Regex(sCond, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      // Group 3 is the gauge image's width percentage, so width="75%" gives 75. It is parsed with
      // the current culture.
      Double.TryParse(mc[0].Groups[3].Value, out dHP);
      return true;
    }

    /// <summary>
    /// 最近の行動情報をリストで返す
    /// </summary>
    /// <param name="asActivity"></param>
    /// <returns></returns>
    public bool GetActivity(ref List<String> asActivity)
    {
      // 最近の行動情報セクションを切り出す
      String sCond = "";
      sCond += "<DIV class=activities_box><!-- left -->\r\n";    // start
      sCond += "(.*?)";                           // 最近の行動情報
                                                  // ↓end command String
      sCond += "</SPAN> </DIV></DIV>";

      // With Singleline the lazy group spans lines and stops at the nearest end marker, so each
      // activity box is a separate match.
      Regex r = new Regex(sCond, RegexOptions.IgnoreCase | RegexOptions.Singleline);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }

      // 古い順にリストに格納
      for (int i = 0; i < mc.Count; i++) {
        // The whole match, markers included, goes in at index 0, which reverses page order.
        // Entries are added to whatever the caller's list already holds, and the list must not be
        // null.
        asActivity.Insert(0, mc[i].Groups[0].Value);
      }

      return true;
    }

    // htmlテキストファイル
    public void DebugOutputHtml()
    {
      // Overwrites html\dashboard.html beside the executable. The html folder must already exist,
      // or StreamWriter throws. Console.Out is redirected only around the single WriteLine and
      // then restored.
      string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\html\\dashboard.html";
      StreamWriter sw = new StreamWriter(sPath, false, Encoding.UTF8);
      TextWriter oOut = Console.Out;
      Console.SetOut(sw);
      Console.WriteLine(m_sHTML);
      Console.SetOut(oOut);
      sw.Dispose();
    }
  }
}
