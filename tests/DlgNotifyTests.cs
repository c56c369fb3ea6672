/*
 * Tests that DlgNotify.SetText fills its heading, body and date labels, and that a click hides the
 * shown dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BaKanoActPerception.Tests
{
  public class DlgNotifyTests
  {
    public static String LabelText(DlgNotify dlg, String sName)
    {
      // Searches direct children only; a missing name throws on the index. ProgramTests uses this
      // too.
      return dlg.Controls.Find(sName, false)[0].Text;
    }

    [Fact]
    public void SetTextFillsTheLabelsAndAClickHides()
    {
      using (DlgNotify dlg = new DlgNotify()) {
        DateTime oTime = new DateTime(2011, 5, 5, 12, 34, 56);
        dlg.SetText("【被】アプローチ", "‘じろう’は、‘はなこ’にアプローチしました。", oTime);
        Assert.Equal("【被】アプローチ", LabelText(dlg, "LL_Message_H"));
        Assert.Equal("‘じろう’は、‘はなこ’にアプローチしました。", LabelText(dlg, "LL_Message_L"));
        // The date label holds DateTime.ToString() in the current culture.
        Assert.Equal(oTime.ToString(), LabelText(dlg, "LL_Date"));

        dlg.Show();
        Assert.True(dlg.Visible);
        // OnClick is protected, so reflection calls it to stand for a mouse click.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { EventArgs.Empty });
        Assert.False(dlg.Visible);
      }
    }
  }
}
