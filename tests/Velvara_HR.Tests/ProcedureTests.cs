/*
 * The tests call Dashboard directly, without the pages. Each call passes today's date in
 * day/month/year form and reads only the first table returned. Column reduces a column to its
 * distinct values in sorted order, so the order of rows does not matter.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

// The rules of the procedure GetDashboardData_Quavilor, through Dashboard, on the sample data.
public class ProcedureTests
{
    static readonly string Today = Browser.Day(0);

    // flags: the daily, present, weekly, quarterly and absent flags, a digit each.
    static DataTable Call(string flag, string card, string login, string group, int isExport, string flags = "11111", string todate = "")
    {
        // Each digit character minus '0' gives its number, so "00011" turns on only the quarterly
        // and absent flags.
        int[] f = flags.Select(c => c - '0').ToArray();
        return new Dashboard().GetDashboardData_Quavilor(flag, Today, todate, card, login, group, f[0], f[1], f[2], f[3], f[4], isExport, DateTime.Today.Year).Tables[0];
    }

    static string[] Column(DataTable table, string column)
    {
        return table.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[column])).Distinct().OrderBy(value => value).ToArray();
    }

    [Fact]
    public void LoginOutsideAdminSeesOnlyItselfAndItsReportees()
    {
        // Login "2" in a group other than Admin sees fewer cards than the same login as Admin.
        Assert.Equal(new[] { "E002", "E005" }, Column(Call("MD", "", "2", "User", 1), "EmpCardNo"));
        Assert.Equal(new[] { "E001", "E002", "E003", "E004", "E005" }, Column(Call("MD", "", "2", "Admin", 1), "EmpCardNo"));
    }

    [Fact]
    public void EmployeeCardFilter()
    {
        Assert.Equal(new[] { "E003" }, Column(Call("MD", "E003", "1", "Admin", 1), "EmpCardNo"));
    }

    [Fact]
    public void ExportKeepsOnlyTheFlaggedReasons()
    {
        Assert.Equal(new[] { "Continuous 7 Days Absent", "Quarterly 75 Hrs OT Exceed" }, Column(Call("MD", "", "1", "Admin", 1, "00011"), "Reason"));
        // without export the flags are not applied: the daily counts keep all five reasons
        Assert.Equal(5, Call("DD", "", "1", "Admin", 0, "00000").Rows.Count);
    }

    [Fact]
    public void ExpectedRowsAreNotDeviations()
    {
        Assert.Equal(new[] { "Active", "Blocked" }, Column(Call("BE", "", "1", "Admin", 0), "Status"));
        // A to-date six days on gives a week-long range.
        Assert.Equal(new[] { DateTime.Today.ToString("yyyy-MM-dd") }, Column(Call("WD", "", "1", "Admin", 0, todate: Browser.Day(6)), "Blocked Date"));
        Assert.Equal(new[] { "Expected" }, Column(Call("ED", "", "1", "Admin", 1), "Status"));
    }
}
