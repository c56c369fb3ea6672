/*
 * Runs Program.Check twice on the saved page, with only others' actions enabled and the message
 * box on. It checks that the user's ID is learned, that the tooltip holds the figures, that only
 * the approach is shown, and that nothing is shown again on the second pass.
 */
using Xunit;

namespace BaKanoActPerception.Tests
{
  public class ProgramTests
  {
    [Fact]
    public void CheckNotifiesNewEntriesAsTheSettingSays()
    {
      Setting oSetting = new Setting();
      oSetting.LetAttack = true;
      // LetHeal off skips the user's own level-up, so the dialog shows the approach.
      oSetting.LetHeal = false;
      oSetting.NotifyMsgBox = true;
      // The empty URL is never used, since Check gets the HTML directly.
      Program oProgram = new Program(oSetting, "");
      try {
        // the page's newest entry is the user's own level-up, the older one another's approach
        oProgram.Check(HtmlDashboardTests.ReadPage());
        Assert.Equal(1234, oSetting.KareshiID);
        Assert.Equal(1234, oProgram.m_oDlgNotify.m_nKareshiID);
        Assert.Equal("たろう Lv12 HP75% 12345", oProgram.m_oNotifyIcon.Text);
        Assert.True(oProgram.m_oDlgNotify.Visible);
        Assert.Equal("【被】アプローチ", DlgNotifyTests.LabelText(oProgram.m_oDlgNotify, "LL_Message_H"));
        Assert.Equal("‘じろう’は、‘はなこ’にアプローチしました。", DlgNotifyTests.LabelText(oProgram.m_oDlgNotify, "LL_Message_L"));

        oProgram.m_oDlgNotify.Visible = false;
        // All keys on the same page were seen on the first pass, so nothing is shown.
        oProgram.Check(HtmlDashboardTests.ReadPage());
        Assert.False(oProgram.m_oDlgNotify.Visible);
      }
      finally {
        // Both are disposed so the tray icon and form do not outlive the test.
        oProgram.m_oNotifyIcon.Dispose();
        oProgram.m_oDlgNotify.Dispose();
      }
    }
  }
}
