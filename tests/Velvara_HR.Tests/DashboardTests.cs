/*
 * Each test opens the dashboard in a new session and sometimes posts back one search button with
 * changed fields. It then compares the charts, tables and labels scraped by Browser with counts
 * from the sample data. Chart arguments are dates in year-month-day form. The date boxes hold
 * Browser.Day's day/month/year form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The dashboard's on-screen jobs, on the sample data of db/Velvara_HR.sql.
public class DashboardTests
{
    /// <summary>
    /// These are the keys the daily and weekly charts use for their points.
    /// </summary>
    static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
    static readonly string Yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");

    static Browser OpenDashboard()
    {
        Browser browser = new Browser();
        browser.Open("Dashboard_Quavilor.aspx");
        return browser;
    }

    /// <summary>
    /// Takes arguments and values in alternating order, in the same shape that Browser.Chart
    /// returns.
    /// </summary>
    static Dictionary<string, string> Points(params string[] pairs)
    {
        Dictionary<string, string> points = new Dictionary<string, string>();
        for (int i = 0; i < pairs.Length; i += 2)
            points[pairs[i]] = pairs[i + 1];
        return points;
    }

    [Fact]
    public void FirstLoadFillsEveryPanel()
    {
        Browser browser = OpenDashboard();
        Dictionary<string, string> fields = browser.Fields();
        // DayOfWeek counts Sunday as 0, so this counts days back to Monday. On a Wednesday (3 + 6)
        // % 7 = 2, so the week boxes hold Day(-2) and Day(4), Monday to Sunday; on a Sunday it is
        // 6.
        int fromMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
        Assert.Equal(Browser.Day(-1), fields["txtFromdate1"]);
        Assert.Equal(Browser.Day(0), fields["txtFromdate2"]);
        Assert.Equal(Browser.Day(-fromMonday), fields["txtFromdate3"]);
        Assert.Equal(Browser.Day(6 - fromMonday), fields["txtFromdate4"]);
        // The year list selects the current year and goes back ten years, no further.
        Assert.Contains("<option selected=\"selected\" value=\"" + DateTime.Today.Year + "\">", browser.Html);
        Assert.Contains("<option value=\"" + (DateTime.Today.Year - 10) + "\">", browser.Html);
        Assert.DoesNotContain("<option value=\"" + (DateTime.Today.Year - 11) + "\">", browser.Html);

        Assert.Equal(Points("Continuous 7 Days Absent", "1", "Continuous 7 Days Present", "1", "Daily 13 Hrs Deviation", "2",
            "Quarterly 75 Hrs OT Exceed", "0", "Weekly 60 Hrs Exceed", "1"), browser.Chart("devBarChart_DailyDeviation"));
        Assert.Equal(new[] { "E001", "E002", "E003", "E004", "E005" }, browser.Table("grdBlockedEmployees").Select(cells => cells[0]));
        // Each weekly chart is expected to hold the value 1 at today's point.
        foreach (string chart in new[] { "devxBarChar_Weekly_DailyDeviation", "devxBarChar_Weekly_Present", "devxBarChar_Weekly_Absent", "devxBarChar_Weekly_Weekly" })
            Assert.Equal("1", browser.Chart(chart)[Today]);
        foreach (string chart in new[] { "devxChar_Monthly_DailyDeviation", "devxChart_Monthly_Present", "devxChart_Monthly_Absent", "devxChart_Monthly_Weekly" })
            Assert.Contains(DateTime.Today.ToString("yyyy-MM"), browser.Chart(chart).Keys);
        Assert.Equal(Points(Today, "1"), browser.Chart("devChart_Quarterly"));
        Assert.Equal("1", browser.Text("QuarterValue"));
        Assert.Equal(Points("1", "2", "2", "1", "3", "1"), browser.Chart("devxChart_Expected"));
        Assert.Equal("4", browser.Text("ExpectedValue"));
    }

    [Fact]
    public void DailySearchShowsTheTickedPoliciesOfTheDay()
    {
        Browser browser = OpenDashboard();
        // Unticking the present and quarterly boxes removes their reasons from the chart. The
        // weekly reason stays, with a count of 0.
        browser.Click("btnDailyDeviation", "txtFromdate1", Browser.Day(-1), "txtEmployeeID_Daily", "E002", "chkboxPresent", null, "chkboxQuarterly", null);
        Assert.Equal(Points("Continuous 7 Days Absent", "1", "Daily 13 Hrs Deviation", "1", "Weekly 60 Hrs Exceed", "0"),
            browser.Chart("devBarChart_DailyDeviation"));
    }

    [Fact]
    public void BlockedSearchListsThatEmployeesBlockedAndActiveRows()
    {
        Browser browser = OpenDashboard();
        browser.Click("btnBlockedsearch", "txtFromdate2", Browser.Day(0), "txtEmployeeID_Blocked", "E004");
        // The columns are card number, name, reason, date and status.
        Assert.Equal(new[] { new[] { "E004", "Dinesh Menon", "Continuous 7 Days Absent", Browser.Day(0), "Active" } }, browser.Table("grdBlockedEmployees"));
    }

    [Fact]
    public void WeeklySearchShowsTheRange()
    {
        Browser browser = OpenDashboard();
        browser.Click("btnWeekSearch", "txtFromdate3", Browser.Day(-1), "txtFromdate4", Browser.Day(0), "txtEmployeeID_Weekly", "E003");
        Assert.Equal(Points(Yesterday, "1", Today, "1"), browser.Chart("devxBarChar_Weekly_DailyDeviation"));
        Assert.Empty(browser.Chart("devxBarChar_Weekly_Absent"));
    }

    [Fact]
    public void MonthlySearchShowsTheYear()
    {
        Browser browser = OpenDashboard();
        browser.Click("btnMonthSearch", "ddlStartYear", DateTime.Today.Year.ToString(), "txtEmployeeID_Monthly", "E005");
        Assert.Equal(Points(DateTime.Today.Year + "-01", "1"), browser.Chart("devxChart_Monthly_Absent"));
        Assert.Equal(Points(DateTime.Today.ToString("yyyy-MM"), "1"), browser.Chart("devxChart_Monthly_Present"));
        Assert.Empty(browser.Chart("devxChar_Monthly_DailyDeviation"));
    }

    [Fact]
    public void WeekOfAbsencesOnlyShowsThemInTheAbsentChart()
    {
        Browser browser = OpenDashboard();
        DateTime day = DateTime.Today.AddYears(-2);
        // The difference in days is negative, so the week starts two years back and ends six days
        // later.
        browser.Click("btnWeekSearch", "txtFromdate3", Browser.Day((day - DateTime.Today).Days), "txtFromdate4", Browser.Day((day - DateTime.Today).Days + 6));
        Assert.Equal(Points(day.ToString("yyyy-MM-dd"), "1"), browser.Chart("devxBarChar_Weekly_Absent"));
        Assert.Empty(browser.Chart("devxBarChar_Weekly_DailyDeviation"));
    }
}
