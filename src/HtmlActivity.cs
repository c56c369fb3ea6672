/*
 * Classifies a single activity entry of the page HTML and extracts its fields with regular
 * expressions, accepting both the Japanese and the English wording. The constructor stores the
 * HTML and the caller's own user ID. Every getter then searches that same stored string on its
 * own, so the getters can be called in any order. GetActivityType calls GetEnemy internally, and
 * the stored own ID is what lets GetEnemy tell the caller apart from the other party. The
 * ref-based getters leave their arguments untouched when their pattern finds no match.
 */
using System;
using System.Text.RegularExpressions;

namespace BaKanoActPerception
{
  /// <summary>
  /// DataActivityDetail stores this enum in a serialized field, so reordering or inserting members
  /// shifts the numbers already saved.
  /// </summary>
  public enum eActivity {
    eActivity_Unknown,       // その他
    eActivity_I_LvUp,        // 自分がレベルアップ
    eActivity_I_Create,      // 自分がnanamobileでヒロイン生成
    eActivity_I_Ntr,         // 自分(か、のじょの)がNTR
    eActivity_I_Friend,      // 自分がフレンド登録
    eActivity_U_Friend,      // 相手がフレンド登録
    eActivity_U_Damage,      // レベルアップ詐欺
    eActivity_U_Ntr,         // 自分の彼女が取られた
  }
  class HtmlActivity
  {
    private String m_sHTML = "";  // 解析するhtml
    public int m_nMyKareshiID=0;   // 自分のKareshiID

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="sHTML"></param>
    public HtmlActivity(String sHTML, int nKareshiID)
    {
      m_sHTML = sHTML;
      m_nMyKareshiID = nKareshiID;
    }

    /// <summary>
    /// 行動情報のタイプを取得
    /// </summary>
    /// <returns></returns>
    public eActivity GetActivityType()
    {
      // Patterns are tried in a fixed order and the first hit wins. An entry containing text of
      // two kinds is therefore classified by the earlier test, and Unknown is returned only if
      // nothing hits.
      eActivity eReturn = eActivity.eActivity_Unknown;
      String sRegex="";

      // アプローチ？
      sRegex = @"</A> にアプローチしました。</SPAN><BR><SPAN>";
      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_U_Damage;
      }

      // アプローチ？ 英語版対応
      sRegex = @"</A> approached <A href=";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_U_Damage;
      }

      // フレンド判定
      sRegex = @"</A> を友達リストに追加しました。</SPAN><BR><SPAN>" ;
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        int nBuf = 0;
        String sBuf = "";
        // 第1引数は彼女様なので取得できるはず
        // 第2引数がなければ報復フレンド申請
        if (!GetEnemy(ref nBuf, ref sBuf)) {
          return eActivity.eActivity_I_Friend;
        }
        else {
          return eActivity.eActivity_U_Friend;
        }
      }

      // フレンド判定 英語版対応
      sRegex = @"</A> added <A href=";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        int nBuf = 0;
        String sBuf = "";
        // 第1引数は彼女様なので取得できるはず
        // 第2引数がなければ報復フレンド申請
        if (!GetEnemy(ref nBuf, ref sBuf)) {
          return eActivity.eActivity_I_Friend;
        }
        else {
          return eActivity.eActivity_U_Friend;
        }
      }

      // 自分がNtr成功？
      sRegex = @"</A> から奪いました。</SPAN><BR><SPAN>";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_Ntr;
      }

      // 自分がNtr成功？ 英語版対応
      sRegex = @"</A> stole <A href=";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_Ntr;
      }

      // 相手にNtrされた？
      sRegex = @"</A> に奪われました。</SPAN><BR><SPAN>";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_U_Ntr;
      }

      // 相手にNtrされた？ 英語版対応
      sRegex = @"</a> was stolen by <a href=";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_U_Ntr;
      }

      // 自分がLvUp成功？
      sRegex = @"は、レベル ""([0-9].*?)"" になりました。</SPAN><BR><SPAN>";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_LvUp;
      }

      // 自分がLvUp成功？ 英語版対応
      sRegex = @"</A> became Lev.""([0-9].*?)"".";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_LvUp;
      }

      // 自分がnanamobileでヒロイン生成
      sRegex = @"で生成されました。</SPAN><BR><SPAN>";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_Create;
      }

      // 自分がnanamobileでヒロイン生成 英語版対応
      sRegex = @"</a> was generated from ";
      r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      mc = r.Matches(m_sHTML);
      if ( mc.Count > 0 ) {
        return eActivity.eActivity_I_Create;
      }

      return eReturn;
    }

    public int GetLevel()
    {
      int nReturn = 0;
      String sRegex = "";
      sRegex += @"レベル ""([0-9]*?)"" になりました。";
      // 英語版対応 (一致しなかった側のグループは空文字になる)
      sRegex += @"|became Lev\.""([0-9]*?)""\.";

      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return nReturn;
      }
      // Only one side of the alternation can match, so concatenating the groups yields just the
      // digits. For became Lev."12". group 1 is empty and group 2 is 12, giving 12. Digits that
      // fail to parse give 0.
      Int32.TryParse(mc[0].Groups[1].Value + mc[0].Groups[2].Value, out nReturn);

      return nReturn;
    }

    public bool GetKanojo(ref int nKanojoID, ref String sKanojoName)
    {
      // Uses only the first heroine link in the entry. Group 1 becomes the ID and group 3, the
      // link text, becomes the name.
      String sRegex = "<A href=\"/kanojo/([0-9^/]*?)/([^\"]*?)\">([^<]*?)</A>";

      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }

      Int32.TryParse(mc[0].Groups[1].Value, out nKanojoID);
      sKanojoName = mc[0].Groups[3].Value;

      return true;

    }

    public bool GetEnemy(ref int nEnemyID, ref String sEnemyName)
    {
      // 自分以外のユーザーを拾ってくる
      String sRegex = "<A href=\"/user/([0-9^/]*?)/([^\"]*?)\">([^<]*?)</A>";

      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }

      // Walks user links in page order and returns the first whose ID differs from the caller's
      // own. nEnemyID is assigned on every pass, so if all links are the caller's own it ends up
      // holding that own ID, the name stays unchanged, and the method returns false.
      for (int i=0;i<mc.Count;i++) {
        Int32.TryParse(mc[i].Groups[1].Value, out nEnemyID);

        if (nEnemyID == m_nMyKareshiID) {
          continue;
        }

        sEnemyName = mc[i].Groups[3].Value;

        return true;
      }

      return false;
    }

    // text: DateTime 
    public bool GetPastTime(ref DateTime rTime, ref int nQuality)
    {
      // (数字) (分|秒|日|)
      // &nbsp;12 days ago
      String sRegex = @"@&nbsp;([0-9]*?) (.*?) ago";
      // The pattern needs a literal @ before &nbsp;, then a number and a unit word up to ago. With
      // Singleline the lazy unit can stretch across lines to the first ago.
      Regex r = new Regex(sRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);
      MatchCollection mc = r.Matches(m_sHTML);

      if (mc.Count == 0) {
        return false;
      }
      int nTime = 0;
      Int32.TryParse(mc[0].Groups[1].Value, out nTime);

      // The unit must equal one of the lower-case words exactly, even though the regex itself
      // ignores case. For example, @&nbsp;12 days ago gives quality 3 and a time 12 days before
      // now. A missing number parses as 0 and gives the current time.
      String sKey = mc[0].Groups[2].Value;
      // Quality runs from 5 for months down to 0 for seconds. GetTimeText uses it to decide how
      // many date parts to print, so 5 shows the year alone and 4, from weeks, shows the year and
      // month.
      if (sKey == "month" || sKey == "months") {
        nQuality = 5;
        rTime = DateTime.Now.AddMonths(-nTime);
      }
      else if (sKey == "week" || sKey == "weeks") {
        nQuality = 4;
        rTime = DateTime.Now.AddDays(-nTime*7);
      }
      else if (sKey == "day" || sKey == "days") {
        nQuality = 3;
        rTime = DateTime.Now.AddDays(-nTime);
      }
      else if (sKey == "hour" || sKey == "hours") {
        nQuality = 2;
        rTime = DateTime.Now.AddHours(-nTime);
      }
      else if (sKey == "min" || sKey == "mins") {
        nQuality = 1;
        rTime = DateTime.Now.AddMinutes(-nTime);
      }
      else if (sKey == "sec" || sKey == "secs") {
        nQuality = 0;
        rTime = DateTime.Now.AddSeconds(-nTime);
      }
      return false;
    }
  }
}
