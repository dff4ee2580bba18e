/*
 * Opens two pages in fresh sessions and checks their rendered labels, their breadcrumb link and
 * the viewer's element.
 */
using Xunit;

public class PageTests
{
    [Fact]
    public void LicenseManagerShowsItsStringsAndBreadcrumb()
    {
        Browser browser = new Browser();
        browser.Open("System/Settings/System_LicenseManager.aspx");
        Assert.Equal("License Manager", browser.Text("lbl_LicenseManager"));
        Assert.Equal("License Requisition", browser.Text("lbl_LicesneRequest"));
        Assert.Equal("License Updater", browser.Text("lbl_LicenseUpdater"));
        Assert.Equal("View License Info", browser.Text("lblViewLicenseInfo"));
        Assert.Contains("<a href=\"/Dashboard_Quavilor.aspx\">Dashboard</a>", browser.Html);
    }

    [Fact]
    public void ReportViewerOpensWithItsViewer()
    {
        Browser browser = new Browser();
        browser.Open("Reports/ReportViewer.aspx");
        Assert.True(browser.Response.IsSuccessStatusCode);
        // A WebControl renders as a span by default, and the viewer has no content of its own.
        Assert.Contains("<span id=\"rptViewer\"></span>", browser.Html);
    }
}
