/*
 * Runs HtmlDashboard against a saved dashboard page copied beside the test assembly. The tests
 * read the user's figures, check that an altered page makes every getter fail, pick out activity
 * entries and write the debug copy. The assembly attribute makes tests in all classes run one at a
 * time, so the file write and the forms made in other classes never run concurrently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BaKanoActPerception.Tests
{
  public class HtmlDashboardTests
  {
    /// <summary>
    /// stubs/dashboard.html: the page as Internet Explorer serializes it, with CRLF line ends
    /// </summary>
    public static String ReadPage()
    {
      // The page is read from the test assembly's folder, so dashboard.html must be copied to the
      // build output.
      return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(HtmlDashboardTests).Assembly.Location), "dashboard.html"));
    }

    [Fact]
    public void ReadsTheUsersOwnFigures()
    {
      HtmlDashboard hd = new HtmlDashboard(ReadPage());
      int nID = 0;
      String sName = "";
      Assert.True(hd.GetKareshiIdName(ref nID, ref sName));
      Assert.Equal(1234, nID);
      Assert.Equal("taro", sName);

      nID = 0;
      Assert.True(hd.GetKareshiId(ref nID));
      Assert.Equal(1234, nID);

      String sURL = "";
      Assert.True(hd.GetIconURL(ref sURL, 1234));
      Assert.Equal("http://www.barcodekanojo.com/profile_images/user/1234/5678/icon.jpg?1304560000", sURL);
      // The icon URL is matched to the ID given, and 2222 has no icon on the page.
      Assert.False(hd.GetIconURL(ref sURL, 2222));

      Assert.True(hd.GetKareshiName(ref sName));
      Assert.Equal("たろう", sName);

      int nLevel = 0;
      Assert.True(hd.GetKareshiLevel(ref nLevel));
      Assert.Equal(12, nLevel);

      int nMoney = 0;
      Assert.True(hd.GetKareshiMoney(ref nMoney));
      Assert.Equal(12345, nMoney);

      double dHP = 0;
      Assert.True(hd.GetKareshiHP(ref dHP));
      Assert.Equal(75.0, dHP);
    }

    [Fact]
    public void PageWithoutTheFiguresReturnsFalse()
    {
      // the stand-in page with its markers renamed, and bare LF where the level and money patterns need CRLF
      HtmlDashboard hd = new HtmlDashboard(ReadPage().Replace("\r\n", "\n").Replace("bb_", "xx_").Replace("url(", "x(").Replace("H1", "H2"));
      int nNumber = 0;
      String sText = "";
      double dHP = 0;
      List<String> asActivity = new List<String>();
      Assert.False(hd.GetKareshiIdName(ref nNumber, ref sText));
      Assert.False(hd.GetKareshiId(ref nNumber));
      Assert.False(hd.GetIconURL(ref sText, 1234));
      Assert.False(hd.GetKareshiName(ref sText));
      Assert.False(hd.GetKareshiLevel(ref nNumber));
      Assert.False(hd.GetKareshiMoney(ref nNumber));
      Assert.False(hd.GetKareshiHP(ref dHP));
      // On failure the list stays empty, not partly filled.
      Assert.False(hd.GetActivity(ref asActivity));
      Assert.Empty(asActivity);
    }

    [Fact]
    public void PicksOutActivityEntriesOldestFirst()
    {
      List<String> asActivity = new List<String>();
      Assert.True(new HtmlDashboard(ReadPage()).GetActivity(ref asActivity));
      // The page holds two entries, and the approach entry comes before the newer level-up.
      Assert.Equal(2, asActivity.Count);
      // Entries are raw markup from the activities_box div to its closing tags, CRLFs included,
      // not plain text.
      Assert.StartsWith("<DIV class=activities_box><!-- left -->\r\n", asActivity[0]);
      Assert.Contains("にアプローチしました。", asActivity[0]);
      Assert.EndsWith("</SPAN> </DIV></DIV>", asActivity[0]);
      Assert.Contains("レベル \"12\"", asActivity[1]);
      Assert.DoesNotContain("アプローチ", asActivity[1]);
    }

    [Fact]
    public void DebugOutputHtmlWritesThePageBesideTheExe()
    {
      String sPath = Path.Combine(Path.GetDirectoryName(typeof(HtmlDashboard).Assembly.Location), "html", "dashboard.html");
      // Deleting first means stale output cannot make the assert pass.
      File.Delete(sPath);
      new HtmlDashboard("<HTML>ダッシュボード</HTML>").DebugOutputHtml();
      // The written file ends with one newline after the HTML.
      Assert.Equal("<HTML>ダッシュボード</HTML>" + Environment.NewLine, File.ReadAllText(sPath));
    }
  }
}
