// Stand-in for the Crystal Reports viewer (CrystalDecisions.Web, commercial, not served):
// a plain WebControl, as Reports/ReportViewer.aspx places it; nothing calls its members.
namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : System.Web.UI.WebControls.WebControl
    {
    }
}
