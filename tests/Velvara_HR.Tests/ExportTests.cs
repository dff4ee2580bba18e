/*
 * Each export test runs in its own session. It opens the dashboard and clicks an export button
 * with some fields changed. It checks that the answer is typed as an Excel sheet and reads that
 * body's table rows as the sheet's contents.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The dashboard's exports: the button's postback, the redirect followed with the session cookie, the file read.
public class ExportTests
{
    /// <summary>
    /// The last browser is kept so tests can check headings in the exported HTML beyond its rows.
    /// </summary>
    Browser browser;

    List<string[]> Export(string button, params string[] changes)
    {
        browser = new Browser();
        browser.Open("Dashboard_Quavilor.aspx");
        browser.Click(button, changes);
        // The export is an HTML table under an Excel media type, which is why Rows can parse it.
        Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
        return Browser.Rows(browser.Html);
    }

    static string[] Reasons(List<string[]> rows)
    {
        // Column 2 holds the reason; the distinct reasons are sorted so the order of rows does not
        // matter.
        return rows.Select(cells => cells[2]).Distinct().OrderBy(reason => reason).ToArray();
    }

    [Fact]
    public void DailyExportHoldsTheDaysDeviationsOfTheTickedPolicies()
    {
        // The daily date box keeps its first-load value, Day(-1), so every row is dated yesterday.
        List<string[]> rows = Export("btnDailyDeviationExport", "chkboxPresent", null);
        Assert.Equal(new[] { "E002 Daily 13 Hrs Deviation", "E002 Continuous 7 Days Absent", "E003 Daily 13 Hrs Deviation", "E005 Weekly 60 Hrs Exceed" },
            rows.Select(cells => cells[0] + " " + cells[2]));
        Assert.All(rows, cells => Assert.Equal(Browser.Day(-1), cells[3]));
    }

    [Fact]
    public void BlockedExportHoldsTodaysBlockedAndActiveEmployees()
    {
        List<string[]> rows = Export("btnBlockedExport");
        Assert.Equal(new[] { "E001", "E002", "E003", "E004", "E005" }, rows.Select(cells => cells[0]));
        Assert.All(rows, cells => Assert.Equal(Browser.Day(0), cells[3]));
        // The heading ends right before a tag, so the "<" pins the end of the range.
        Assert.Contains("From " + Browser.Day(0) + " To " + Browser.Day(0) + "<", browser.Html);
    }

    [Fact]
    public void WeeklyExportHoldsTheRangeOfThePoliciesTickedInTheWeeklyPanel()
    {
        List<string[]> rows = Export("btnWeekExport", "txtFromdate3", Browser.Day(-1), "txtFromdate4", Browser.Day(0), "chkbox_Weekly_Absent", null);
        Assert.Equal(8, rows.Count);
        Assert.Contains("Weekly Deviated From " + Browser.Day(-1) + " To " + Browser.Day(0) + "<", browser.Html);
        Assert.Equal(new[] { "Continuous 7 Days Present", "Daily 13 Hrs Deviation", "Quarterly 75 Hrs OT Exceed", "Weekly 60 Hrs Exceed" }, Reasons(rows));
    }

    [Fact]
    public void MonthlyExportHoldsTheYearOfThePoliciesTickedInTheMonthlyPanel()
    {
        List<string[]> rows = Export("btnMonthExport", "chkboxMonth_Absent", null);
        Assert.Equal(new[] { "Continuous 7 Days Present", "Daily 13 Hrs Deviation", "Quarterly 75 Hrs OT Exceed", "Weekly 60 Hrs Exceed" }, Reasons(rows));
    }

    [Fact]
    public void QuarterlyExportHoldsTheQuarterlyDeviationsOfThePeriod()
    {
        Assert.Equal(new[] { new[] { "E002", "Bala Kumar", "Quarterly 75 Hrs OT Exceed", Browser.Day(0), "Active" } }, Export("btnQuarterExport"));
    }

    [Fact]
    public void ExpectedExportHoldsTheExpectedRows()
    {
        List<string[]> rows = Export("btnExpectedExport");
        Assert.Equal(new[] { "E003", "E004", "E005", "E002" }, rows.Select(cells => cells[0]));
        Assert.All(rows, cells => Assert.Equal("Expected", cells[4]));
    }

    [Fact]
    public void ExportOfADayWithoutDataSaysSo()
    {
        Browser browser = new Browser();
        browser.Open("Dashboard_Quavilor.aspx");
        // For a day without rows the page answers with HTML carrying an alert instead of a file.
        browser.Click("btnDailyDeviationExport", "txtFromdate1", "01/01/2000");
        Assert.Equal("text/html", browser.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains("alert('There is no record.');", browser.Html);
    }
}
