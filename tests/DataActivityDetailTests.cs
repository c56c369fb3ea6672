/*
 * Tests DataActivityDetail. SetData must sort an entry, in its Japanese or English wording, into a
 * type and read IDs, names, level and relative time from it. The type and time texts must follow
 * the fields they render.
 */
using System;
using Xunit;

namespace BaKanoActPerception.Tests
{
  public class DataActivityDetailTests
  {
    /// <summary>
    /// ID 1234 is the one passed to SetData as the user's own, 2222 belongs to another user, and
    /// 3333 to a kanojo.
    /// </summary>
    const String JIRO = "<A href=\"/user/2222/jiro\">じろう</A>";
    const String TARO = "<A href=\"/user/1234/taro\">たろう</A>";
    const String HANAKO = "<A href=\"/kanojo/3333/hanako\">はなこ</A>";
    /// <summary>
    /// Japanese entries end with this span break, and parsing must stop before it.
    /// </summary>
    const String NEXT = "</SPAN><BR><SPAN>";

    /// <summary>
    /// The same sentence sorts differently by actor: "added" by 2222 gives U_Friend with an enemy
    /// name, by 1234 gives I_Friend with none. Text that matches no pattern gives Unknown, empty
    /// names and level 0.
    /// </summary>
    [Theory]
    [InlineData(JIRO + " は、" + HANAKO + " にアプローチしました。" + NEXT, eActivity.eActivity_U_Damage, "はなこ", "じろう", 0)]
    [InlineData(JIRO + " approached " + HANAKO, eActivity.eActivity_U_Damage, "はなこ", "じろう", 0)]
    [InlineData(JIRO + " は、" + HANAKO + " を友達リストに追加しました。" + NEXT, eActivity.eActivity_U_Friend, "はなこ", "じろう", 0)]
    [InlineData(JIRO + " added " + HANAKO, eActivity.eActivity_U_Friend, "はなこ", "じろう", 0)]
    [InlineData(TARO + " は、" + HANAKO + " を友達リストに追加しました。" + NEXT, eActivity.eActivity_I_Friend, "はなこ", "", 0)]
    [InlineData(TARO + " added " + HANAKO, eActivity.eActivity_I_Friend, "はなこ", "", 0)]
    [InlineData(TARO + " は、" + HANAKO + " を " + JIRO + " から奪いました。" + NEXT, eActivity.eActivity_I_Ntr, "はなこ", "じろう", 0)]
    [InlineData(TARO + " stole " + HANAKO + " from " + JIRO, eActivity.eActivity_I_Ntr, "はなこ", "じろう", 0)]
    [InlineData(HANAKO + " は、" + JIRO + " に奪われました。" + NEXT, eActivity.eActivity_U_Ntr, "はなこ", "じろう", 0)]
    [InlineData(HANAKO + " was stolen by " + JIRO, eActivity.eActivity_U_Ntr, "はなこ", "じろう", 0)]
    [InlineData(TARO + " は、レベル \"13\" になりました。" + NEXT, eActivity.eActivity_I_LvUp, "", "", 13)]
    [InlineData(TARO + " became Lev.\"13\".", eActivity.eActivity_I_LvUp, "", "", 13)]
    [InlineData(HANAKO + " は、nanamobile で生成されました。" + NEXT, eActivity.eActivity_I_Create, "はなこ", "", 0)]
    [InlineData(HANAKO + " was generated from nanamobile", eActivity.eActivity_I_Create, "はなこ", "", 0)]
    [InlineData(TARO + " logged in", eActivity.eActivity_Unknown, "", "", 0)]
    public void SetDataClassifiesAnEntryAndReadsItsDetails(String sEntry, eActivity eType, String sKanojoName, String sEnemyName, int nLevel)
    {
      DataActivityDetail dad = new DataActivityDetail();
      // The page puts "@&nbsp;" and a relative time after each entry, and 1234 makes the TARO link
      // count as the user's own.
      dad.SetData(sEntry + "@&nbsp;5 mins ago", 1234);
      Assert.Equal(eType, dad.m_nActivityType);
      Assert.Equal(sKanojoName, dad.m_sKanojoName);
      // An ID is expected only where a name is: 3333 from the kanojo link, 2222 from the other
      // user's link.
      Assert.Equal(sKanojoName == "" ? 0 : 3333, dad.m_nKanojoID);
      Assert.Equal(sEnemyName, dad.m_sEnemyName);
      Assert.Equal(sEnemyName == "" ? 0 : 2222, dad.m_nEnemyID);
      Assert.Equal(nLevel, dad.m_nLevel);
    }

    [Theory]
    [InlineData("1 sec", 0, 0, 1)]
    [InlineData("3 mins", 1, 0, 180)]
    [InlineData("1 hour", 2, 0, 3600)]
    [InlineData("3 days", 3, 0, 3 * 86400)]
    [InlineData("2 weeks", 4, 0, 14 * 86400)]
    [InlineData("1 month", 5, 1, 0)]
    [InlineData("3 months", 5, 3, 0)]
    public void SetDataReadsTheRelativeTime(String sAgo, int nQuality, int nMonths, int nSeconds)
    {
      DataActivityDetail dad = new DataActivityDetail();
      // -1 is set first, so the assert proves SetData wrote the quality.
      dad.m_nPastTimeQuality = -1;
      // Quality runs from 0 for seconds to 5 for months, and months are taken back with AddMonths,
      // not as a count of seconds.
      dad.SetData(JIRO + " approached " + HANAKO + NEXT + "@&nbsp;" + sAgo + " ago", 1234);
      Assert.Equal(nQuality, dad.m_nPastTimeQuality);
      // The act time is now minus the stated amount, "3 mins" being 180 s back; ±5 s covers the
      // time between SetData and the assert.
      Assert.InRange((DateTime.Now.AddMonths(-nMonths).AddSeconds(-nSeconds) - dad.m_oActTime).TotalSeconds, -5, 5);
    }

    /// <summary>
    /// Texts are compared exactly, trailing spaces included: some renderings end in a space and
    /// some do not, and Unknown renders as a single space.
    /// </summary>
    [Theory]
    [InlineData(eActivity.eActivity_Unknown, "【謎】不明", " ")]
    [InlineData(eActivity.eActivity_I_LvUp, "【自】LvUp", "レベル 13 になりました。 ")]
    [InlineData(eActivity.eActivity_I_Create, "【自】生成", "‘はなこ’を生成しました。 ")]
    [InlineData(eActivity.eActivity_I_Ntr, "【自】NTR", "‘はなこ’を‘じろう’から奪いました。 ")]
    [InlineData(eActivity.eActivity_I_Friend, "【自】フレ登録", "‘はなこ’を友達リストに追加しました。")]
    [InlineData(eActivity.eActivity_U_Friend, "【被】フレ登録", "‘じろう’は、‘はなこ’を友達リストに追加しました。")]
    [InlineData(eActivity.eActivity_U_Damage, "【被】アプローチ", "‘じろう’は、‘はなこ’にアプローチしました。")]
    [InlineData(eActivity.eActivity_U_Ntr, "【被】NTR", "‘はなこ’は、‘じろう’に奪われました。 ")]
    public void TypeAndActivityTexts(eActivity eType, String sTypeText, String sActivityText)
    {
      DataActivityDetail dad = new DataActivityDetail();
      // The fields are set by hand, so rendering is tested apart from parsing.
      dad.m_nActivityType = eType;
      dad.m_nLevel = 13;
      dad.m_sKanojoName = "はなこ";
      dad.m_sEnemyName = "じろう";
      Assert.Equal(sTypeText, dad.GetTypeText());
      Assert.Equal(sActivityText, dad.GetActivityText());
    }

    [Theory]
    [InlineData(0, "2011/5/5 9:5:3")]
    [InlineData(1, "2011/5/5 9:5")]
    [InlineData(2, "2011/5/5 9h")]
    [InlineData(3, "2011/5/5day")]
    [InlineData(4, "2011/5mon")]
    [InlineData(5, "2011year")]
    [InlineData(6, "")]
    public void TimeTextFollowsTheQuality(int nQuality, String sTime)
    {
      DataActivityDetail dad = new DataActivityDetail();
      // Each higher quality drops the finest unit and fields are unpadded: quality 2 stops at the
      // hour with "h", and 6 gives an empty string.
      dad.m_oActTime = new DateTime(2011, 5, 5, 9, 5, 3);
      dad.m_nPastTimeQuality = nQuality;
      Assert.Equal(sTime, dad.GetTimeText());
    }
  }
}
