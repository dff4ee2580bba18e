/*
 * Turns a DataSet left in session into a downloadable spreadsheet by writing its first table as an
 * HTML table that Excel opens, with a title row built from query-string values.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

public partial class Reports_Excel_Export : Base.BasePage
{
    // Sends the first table of Session["Export_ExcelData"] as an Excel file: an HTML table under a title line.
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // This throws if the session entry is missing or holds no tables, and the catch below
            // then shows the message instead of a file.
            DataTable dt = ((DataSet)Session["Export_ExcelData"]).Tables[0];
            string reportName = Convert.ToString(Request.QueryString["ReportName"]);
            string title = reportName + " From " + Request.QueryString["FrmDate"] + " To " + Request.QueryString["toDate"];
            StringBuilder sb = new StringBuilder();
            // The title cell spans every column, so a table with 4 columns gives colspan="4".
            sb.Append("<table border=\"1\"><tr><th colspan=\"" + dt.Columns.Count + "\">" + HttpUtility.HtmlEncode(title) + "</th></tr><tr>");
            foreach (DataColumn column in dt.Columns)
                sb.Append("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
            sb.Append("</tr>");
            foreach (DataRow row in dt.Rows)
            {
                sb.Append("<tr>");
                // Cells follow ItemArray order, which is the header's column order, and null or
                // DBNull values become empty cells.
                foreach (object value in row.ItemArray)
                    sb.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(value)) + "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");

            // Clear drops any markup the page has already buffered, so the download holds only the
            // table.
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"" + reportName.Trim() + ".xls\"");
            Response.Write(sb.ToString());
        }
        catch (Exception ex)
        {
            // With its second argument set to true, the encoder wraps the message in quotes, so it
            // arrives as a JavaScript string literal for alert.
            Response.Write("<script>alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");</script>");
        }
    }
}
