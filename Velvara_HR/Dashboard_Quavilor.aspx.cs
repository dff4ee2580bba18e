/*
 * Drives an attendance-deviation dashboard page. On first load it fills the date boxes and the
 * year list from the current date and from session settings, then asks objDash for one combined
 * data set with flag "A". From that set it draws every chart, the blocked-employee grid and two
 * summary labels, reading each table by its position. Each search button asks again with a
 * single-section flag ("DD", "BE", "WD", "MD"), and BindChartControls then reads that section from
 * table 0. Each export button repeats a query with isExport set to 1, stores the first table in
 * Session["Export_ExcelData"] and redirects to the Excel export page, or shows a "no record" alert
 * when nothing came back. Session supplies the language, the date formats, the week boundaries,
 * the user id and the user group on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using DevExpress.XtraCharts;
using System.Drawing;
public partial class Dashboard_Quavilor : Base.BasePage
{
    /// <summary>
    /// Helper created with each page instance. On this page it is used only for the menu call on
    /// first load.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Data access object behind getDashboardDatas. Every query on this page, for charts and
    /// exports alike, goes through its GetDashboardData_Quavilor method.
    /// </summary>
    Dashboard objDash = new Dashboard();

    /// <summary>
    /// Set from Session["MDateFormat"] on every request in Page_Load. The date formatting elsewhere
    /// in the page reads the session value directly rather than this field.
    /// </summary>
    string gstrDateFormat = "";
        
    /// <summary>
    /// Rebuilt on each request, with the session's active-language value as its base name.
    /// </summary>
    System.Resources.ResourceManager rm;

    /// <summary>
    /// Captured from the current thread's culture on each request.
    /// </summary>
    System.Globalization.CultureInfo ci;
    String source_Language;

    /// <summary>
    /// Runs on every request, postbacks included. Per-request state (resources, culture, the hidden
    /// date-format field) is set first. The defaults and the full dashboard are built only when the
    /// page is not posting back.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Assembly.Load("App_GlobalResources") returns the site's compiled global resources. A
        // language value that matches no resource set fails only when a string is looked up, not
        // here.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Copies the session's IDateFormat into the hidden field on every request, so the field
        // stays current after postbacks too.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        
        // On postbacks the text boxes, checkboxes and year list keep the user's entries. Only the
        // clicked button's handler queries and redraws, and only for its own section.
        if (!IsPostBack)
        {
            objCommon.menu("Dashboard", "179");
            // Converting with ToShortDateString and then Convert.ToDateTime drops the time of day
            // before formatting with MDateFormat. The first date box gets yesterday and the second
            // gets today.
            txtFromdate1.Text = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtFromdate2.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            // This must run before BindChartControls below, because that call reads txtFromdate3,
            // which this method fills with the start of the current week.
            BindWeekStartDate_WeeklyDeviation();
            // This must also run first. The call below reads ddlStartYear.SelectedItem, and that
            // item only exists once the list has entries. The first entry, the current year, is
            // selected by default.
            BindYears_MonthlyDeviation();
            // Flag "A" asks for every section in one data set. The from date is the week start,
            // the to date and the employee filter are empty, all five policy toggles are 1 and
            // isExport is 0.
            BindChartControls("A", Convert.ToString(txtFromdate3.Text), "", "", Convert.ToString(Session["EmpAutoID"]),
                     Convert.ToString(Session["UserGroupName"]),1,1,1,1,1,0,Convert.ToInt32(ddlStartYear.SelectedItem.Value));
        }        
    }


    /// <summary>
    /// Passes everything straight to objDash and returns the data set it builds. The flag picks
    /// which section or sections come back, so the table layout BindChartControls expects depends
    /// on it. isExport is 1 only in the export handlers.
    /// </summary>
    public DataSet getDashboardDatas(string flag, string fromdate, string todate, string empcardNo, string loginEmpId,string usergroupName,int daily,int present, int weekly, int quarterly,int absent,int isExport,int selectedYear )
    {
        DataSet ds = new DataSet();
        ds = objDash.GetDashboardData_Quavilor(flag,fromdate,todate,empcardNo,loginEmpId,usergroupName,daily,present,weekly,quarterly,absent,isExport,selectedYear);
        return ds;
    }

    /// <summary>
    /// Draws whatever the flag covers from one query result. "A" expects several tables by
    /// position: 0 daily policy counts, 1 blocked employees, 2 weekly rows, 3 monthly rows, 4
    /// quarterly rows, 5 the quarter value, 8 expected rows, 9 the expected value. Each
    /// single-section flag ("DD", "BE", "WD", "MD") reads its data from table 0 instead. Every
    /// chart gets one bar series with one colour per bar, value-only labels and a hidden legend.
    /// </summary>
    public void BindChartControls(string flag, string fromdate, string todate, string empcardNo, string loginEmpId, string usergroupName, int daily, int present, int weekly, int quarterly, int absent,int isExport,int selectedYear)
    {
        DataTable dtDailyDeviation = new DataTable();
        DataTable dtWeeklyDeviation = new DataTable();
        DataTable dtMonthlyDeviation = new DataTable();
        DataSet ds = new DataSet();

        ds = getDashboardDatas(flag, fromdate, todate, empcardNo, loginEmpId, usergroupName,daily,present, weekly, quarterly, absent,isExport,selectedYear);
        // When the query returns no tables, nothing is drawn and the charts, grid and labels keep
        // their current content.
        if (ds.Tables.Count > 0)
        {
            // Daily section: a single bar chart with one bar per selected policy.
            if (flag == "A" || flag == "DD")
            {
                // Table 0 holds the daily section both for "A" and for "DD".
                dtDailyDeviation = ds.Tables[0];
                if (dtDailyDeviation.Rows.Count > 0)
                {
                    // Old series are removed only once rows exist. An empty daily table leaves the
                    // chart's current series in place.
                    devBarChart_DailyDeviation.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtDailyDeviation;
                    // Reason texts are placed as categories on the X axis, and the counts are read
                    // as plain numbers.
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;
                    // Rows are read by fixed position, one policy per row. Going by the fallback
                    // labels, rows 0 to 4 are the 13-hour daily, 7-day present, 60-hour weekly,
                    // 75-hour quarterly OT and 7-day absent policies. Each checkbox decides
                    // whether its bar appears. When Reason or TotalEmployee is DBNull or empty,
                    // Convert.ToString yields an empty string and a zero bar with the fixed label
                    // is drawn instead, so every checked policy still shows a bar.
                    if (chkboxDaily.Checked)
                    {

                        if (Convert.ToString(dtDailyDeviation.Rows[0]["Reason"]) != string.Empty && Convert.ToString(dtDailyDeviation.Rows[0]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtDailyDeviation.Rows[0]["Reason"], dtDailyDeviation.Rows[0]["TotalEmployee"]));
                        else
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint("Daily 13 Hrs Deviation", 0));
                    }
                    if (chkboxPresent.Checked)
                    {
                        if (Convert.ToString(dtDailyDeviation.Rows[1]["Reason"]) != string.Empty && Convert.ToString(dtDailyDeviation.Rows[1]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtDailyDeviation.Rows[1]["Reason"], dtDailyDeviation.Rows[1]["TotalEmployee"]));
                        else
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint("Continuous 7 Days Present", 0));
                    }
                    if (chkboxWeekly.Checked)
                    {
                        if (Convert.ToString(dtDailyDeviation.Rows[2]["Reason"]) != string.Empty && Convert.ToString(dtDailyDeviation.Rows[2]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtDailyDeviation.Rows[2]["Reason"], dtDailyDeviation.Rows[2]["TotalEmployee"]));
                        else
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint("Weekly 60 Hrs Exceed", 0));
                    }
                    if (chkboxQuarterly.Checked)
                    {
                        if (Convert.ToString(dtDailyDeviation.Rows[3]["Reason"]) != string.Empty && Convert.ToString(dtDailyDeviation.Rows[3]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtDailyDeviation.Rows[3]["Reason"], dtDailyDeviation.Rows[3]["TotalEmployee"]));
                        else
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint("Quarterly 75 Hrs OT Exceed", 0));
                    }
                    if (chkboxAbsent.Checked)
                    {
                        if (Convert.ToString(dtDailyDeviation.Rows[4]["Reason"]) != string.Empty && Convert.ToString(dtDailyDeviation.Rows[4]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtDailyDeviation.Rows[4]["Reason"], dtDailyDeviation.Rows[4]["TotalEmployee"]));
                        else
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint("Continuous 7 Days Absent", 0));
                    }


                    // Labels show only the point value. Pattern "{V:0}" prints it with no
                    // decimals, so a count of 12.0 shows as "12".
                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    // Sorting by argument orders bars by their label text, so the order in which
                    // the checkboxes add points does not decide where bars appear.
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Gradient;
                    // With one series and ColorEach set, the bars are already told apart by
                    // colour, so the legend would add nothing.
                    devBarChart_DailyDeviation.Legend.Visible = false;
                    series1.PointOptions.Pattern = "{V:0}";
                    devBarChart_DailyDeviation.Series.Add(series1);
                    // A bar series puts the chart on an XYDiagram, so this cast gives access to
                    // the axes. Grid lines and axis titles are set again on every draw.
                    XYDiagram d = (devBarChart_DailyDeviation.Diagram as XYDiagram);
                    d.AxisX.GridLines.Visible = true;
                    d.AxisX.GridLines.MinorVisible = false;
                    d.AxisY.GridLines.Visible = true;
                    d.AxisY.GridLines.MinorVisible = false;
                    d.AxisY.Title.Alignment = System.Drawing.StringAlignment.Near;
                    d.AxisY.Title.Text = "No. of Employees";
                    d.AxisX.Title.Text = "Policies";
                }
            }
            // Blocked-employee grid. "BE" binds table 0, while "A" binds table 1 only when the set
            // has at least two tables.
            if (flag == "A" || flag == "BE")
            {
                if (flag == "BE")
                {
                    grdBlockedEmployees.DataSource = ds.Tables[0];
                    grdBlockedEmployees.DataBind();
                }
                else
                {
                    if (ds.Tables.Count > 1)
                    {
                        grdBlockedEmployees.DataSource = ds.Tables[1];
                        grdBlockedEmployees.DataBind();
                    }
                }
            }
            // Weekly section: one table carries all weekly reasons and is split into four charts
            // by ReasonID.
            if (flag == "A" || flag == "WD")
            {
               
                if (flag == "WD")
                {
                    // For "WD" the weekly rows are all of table 0. Under "A" they are table 2,
                    // when the set has at least three tables.
                    dtWeeklyDeviation = ds.Tables[0];
                }
                else
                {
                    if (ds.Tables.Count > 2)
                        dtWeeklyDeviation = ds.Tables[2];
                }
                // Setting RowFilter on the table's shared DefaultView and copying the matches with
                // ToTable gives one table per reason. Each later filter replaces this one, so
                // every block sees only its own reason. ReasonID 1 feeds the daily-deviation
                // chart, 5 the absent chart, 2 the present chart and 3 the weekly-hours chart.
                dtWeeklyDeviation.DefaultView.RowFilter = "ReasonID='1'";
                DataTable dtWeekly_1 = dtWeeklyDeviation.DefaultView.ToTable();
                // A chart is cleared and redrawn only when its reason has rows. With none, it
                // keeps the series it already had.
                if (dtWeekly_1.Rows.Count > 0)
                {
                    devxBarChar_Weekly_DailyDeviation.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtWeekly_1;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    // Each row becomes one bar keyed by its Blocked Date value. Rows missing
                    // either the date or the count are skipped, whereas the daily chart draws a
                    // zero bar in that case.
                    for (int k = 0; k < dtWeekly_1.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtWeekly_1.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtWeekly_1.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtWeekly_1.Rows[k]["Blocked Date"], dtWeekly_1.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    // Bars are ordered by their Blocked Date values rather than by row order.
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxBarChar_Weekly_DailyDeviation.Legend.Visible = false;
                    devxBarChar_Weekly_DailyDeviation.Series.Add(series1);
                }


                // ReasonID 5 rows go to the weekly absent chart.
                dtWeeklyDeviation.DefaultView.RowFilter = "ReasonID='5'";
                DataTable dtWeekly_5 = dtWeeklyDeviation.DefaultView.ToTable();
                if (dtWeekly_5.Rows.Count > 0)
                {
                    devxBarChar_Weekly_Absent.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtWeekly_5;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtWeekly_5.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtWeekly_5.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtWeekly_5.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtWeekly_5.Rows[k]["Blocked Date"], dtWeekly_5.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxBarChar_Weekly_Absent.Legend.Visible = false;
                    devxBarChar_Weekly_Absent.Series.Add(series1);
                }


                // ReasonID 2 rows go to the weekly present chart.
                dtWeeklyDeviation.DefaultView.RowFilter = "ReasonID='2'";
                DataTable dtWeekly_2 = dtWeeklyDeviation.DefaultView.ToTable();
                if (dtWeekly_2.Rows.Count > 0)
                {
                    devxBarChar_Weekly_Present.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtWeekly_2;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtWeekly_2.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtWeekly_2.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtWeekly_2.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtWeekly_2.Rows[k]["Blocked Date"], dtWeekly_2.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxBarChar_Weekly_Present.Legend.Visible = false;
                    devxBarChar_Weekly_Present.Series.Add(series1);
                }

                // ReasonID 3 rows go to the weekly-hours chart.
                dtWeeklyDeviation.DefaultView.RowFilter = "ReasonID='3'";
                DataTable dtWeekly_3 = dtWeeklyDeviation.DefaultView.ToTable();
                if (dtWeekly_3.Rows.Count > 0)
                {
                    devxBarChar_Weekly_Weekly.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtWeekly_3;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtWeekly_3.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtWeekly_3.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtWeekly_3.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtWeekly_3.Rows[k]["Blocked Date"], dtWeekly_3.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxBarChar_Weekly_Weekly.Legend.Visible = false;
                    devxBarChar_Weekly_Weekly.Series.Add(series1);
                }
            }
            // Monthly section: the same per-reason split as the weekly section, drawn into the
            // monthly charts.
            if (flag == "A" || flag == "MD")
            {
                if (flag == "MD")
                {
                    // For "MD" the monthly rows are all of table 0. Under "A" they are table 3,
                    // when the set has at least four tables.
                    dtMonthlyDeviation = ds.Tables[0];
                }
                else
                {
                    if (ds.Tables.Count>3)
                        dtMonthlyDeviation = ds.Tables[3];
                }
                // ReasonID 1 goes to the monthly daily-deviation chart, 5 to absent, 2 to present
                // and 3 to weekly hours, the same mapping as the weekly section.
                dtMonthlyDeviation.DefaultView.RowFilter = "ReasonID='1'";
                DataTable dtMonthly_1 = dtMonthlyDeviation.DefaultView.ToTable();
                if (dtMonthly_1.Rows.Count > 0)
                {
                    devxChar_Monthly_DailyDeviation.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtMonthly_1;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    // As in the weekly charts, each bar is one Blocked Date, and rows with an
                    // empty date or count are left out.
                    for (int k = 0; k < dtMonthly_1.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtMonthly_1.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtMonthly_1.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthly_1.Rows[k]["Blocked Date"], dtMonthly_1.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxChar_Monthly_DailyDeviation.Legend.Visible = false;
                    devxChar_Monthly_DailyDeviation.Series.Add(series1);
                }


                // ReasonID 5 rows go to the monthly absent chart.
                dtMonthlyDeviation.DefaultView.RowFilter = "ReasonID='5'";
                DataTable dtMonthly_5 = dtMonthlyDeviation.DefaultView.ToTable();
                if (dtMonthly_5.Rows.Count > 0)
                {
                    devxChart_Monthly_Absent.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtMonthly_5;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtMonthly_5.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtMonthly_5.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtMonthly_5.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthly_5.Rows[k]["Blocked Date"], dtMonthly_5.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxChart_Monthly_Absent.Legend.Visible = false;
                    devxChart_Monthly_Absent.Series.Add(series1);
                }

                // ReasonID 2 rows go to the monthly present chart.
                dtMonthlyDeviation.DefaultView.RowFilter = "ReasonID='2'";
                DataTable dtMonthly_2 = dtMonthlyDeviation.DefaultView.ToTable();
                if (dtMonthly_2.Rows.Count > 0)
                {
                    devxChart_Monthly_Present.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtMonthly_2;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtMonthly_2.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtMonthly_2.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtMonthly_2.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthly_2.Rows[k]["Blocked Date"], dtMonthly_2.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxChart_Monthly_Present.Legend.Visible = false;
                    devxChart_Monthly_Present.Series.Add(series1);
                }

                // ReasonID 3 rows go to the monthly weekly-hours chart.
                dtMonthlyDeviation.DefaultView.RowFilter = "ReasonID='3'";
                DataTable dtMonthly_3 = dtMonthlyDeviation.DefaultView.ToTable();
                if (dtMonthly_3.Rows.Count > 0)
                {
                    devxChart_Monthly_Weekly.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtMonthly_3;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtMonthly_3.Rows.Count; k++)
                    {
                        if (Convert.ToString(dtMonthly_3.Rows[k]["Blocked Date"]) != string.Empty
                        && Convert.ToString(dtMonthly_3.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthly_3.Rows[k]["Blocked Date"], dtMonthly_3.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxChart_Monthly_Weekly.Legend.Visible = false;
                    devxChart_Monthly_Weekly.Series.Add(series1);
                }
            }
            // The quarterly chart and its summary value are drawn only with flag "A". No search
            // button asks for this section alone.
            if (flag == "A")
            {
                if (ds.Tables.Count>4)
                {
                    // Table 4 reuses the dtMonthlyDeviation variable for the quarterly chart. It
                    // is not filtered by reason, so every row that has both a date and a count
                    // becomes a bar.
                    dtMonthlyDeviation = ds.Tables[4];
                    if (dtMonthlyDeviation.Rows.Count > 0)
                    {
                        devChart_Quarterly.Series.Clear();
                        DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                        series1.DataSource = dtMonthlyDeviation;
                        series1.ArgumentScaleType = ScaleType.Qualitative;
                        series1.ValueScaleType = ScaleType.Numerical;
                        (series1.View as BarSeriesView).BarWidth = 0.25;
                        (series1.View as BarSeriesView).ColorEach = true;

                        for (int k = 0; k < dtMonthlyDeviation.Rows.Count; k++)
                        {
                            if (Convert.ToString(dtMonthlyDeviation.Rows[k]["Blocked Date"]) != string.Empty
                            && Convert.ToString(dtMonthlyDeviation.Rows[k]["TotalEmployee"]) != string.Empty)
                                series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthlyDeviation.Rows[k]["Blocked Date"], dtMonthlyDeviation.Rows[k]["TotalEmployee"]));

                        }

                        series1.PointOptions.PointView = PointView.Values;
                        series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                        series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                        series1.Label.Visible = true;
                        series1.Label.FillStyle.FillMode = FillMode.Solid;
                        series1.PointOptions.Pattern = "{V:0}";
                        devChart_Quarterly.Legend.Visible = false;
                        devChart_Quarterly.Series.Add(series1);
                    }
                }
                if (ds.Tables.Count > 5)
                {
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        // The first cell of table 5 is shown as text in QuarterValue. When that
                        // table has no rows, the label keeps its earlier text.
                        QuarterValue.Text = Convert.ToString(ds.Tables[5].Rows[0][0]);
                    }
                }
            }
            // Expected section, drawn only with flag "A".
            if (flag == "A")
            {
                if (ds.Tables.Count > 8)
                {
                    // Table 8 replaces the variable's content when the set has at least nine
                    // tables.
                    dtMonthlyDeviation = ds.Tables[8];
                }
                if (dtMonthlyDeviation.Rows.Count > 0)
                {
                    devxChart_Expected.Series.Clear();
                    DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
                    series1.DataSource = dtMonthlyDeviation;
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    series1.ValueScaleType = ScaleType.Numerical;
                    (series1.View as BarSeriesView).BarWidth = 0.25;
                    (series1.View as BarSeriesView).ColorEach = true;

                    for (int k = 0; k < dtMonthlyDeviation.Rows.Count; k++)
                    {
                        // Bars here are keyed by the ReasonID value itself, and only the count has
                        // to be non-empty for a row to be drawn.
                        if (Convert.ToString(dtMonthlyDeviation.Rows[k]["TotalEmployee"]) != string.Empty)
                            series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(dtMonthlyDeviation.Rows[k]["ReasonID"], dtMonthlyDeviation.Rows[k]["TotalEmployee"]));

                    }

                    series1.PointOptions.PointView = PointView.Values;
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
                    series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
                    series1.Label.Visible = true;
                    series1.Label.FillStyle.FillMode = FillMode.Solid;
                    series1.PointOptions.Pattern = "{V:0}";
                    devxChart_Expected.Legend.Visible = false;
                    devxChart_Expected.Series.Add(series1);
                }
                if (ds.Tables.Count>9)
                {
                    if (ds.Tables[9].Rows.Count > 0)
                    {
                        // The first cell of table 9 becomes the text of ExpectedValue, as with the
                        // quarter value above.
                        ExpectedValue.Text = Convert.ToString(ds.Tables[9].Rows[0][0]);
                    }
                }
            }
           
        }
    }

    public DataTable GetData()
    {
        DataTable DT = new DataTable();
        DT.Columns.AddRange(new DataColumn[2] { new DataColumn("Region", typeof(string)),
                                            new DataColumn("Sales",typeof(System.Decimal)) });

        DT.Rows.Add("Asia", 5.289m);
        DT.Rows.Add("North America", 4.182m);
        DT.Rows.Add("Europe", 3.725m);
        DT.Rows.Add("Australia", 2.272m);
        DT.Rows.Add("South America", 2.117m);
        return DT;
    }

    public void getdatas(DataSet ds)
    {
        DataTable dt = new DataTable();
      
        dt = ds.Tables[2];
        devxBarChar_Weekly_DailyDeviation.Series.Clear();
        devxBarChar_Weekly_Present.Series.Clear();
        devxBarChar_Weekly_Absent.Series.Clear();
        devxBarChar_Weekly_Weekly.Series.Clear();
        DevExpress.XtraCharts.Series series1 = new Series("Series1", ViewType.Bar);
        series1.DataSource = dt;
        (series1.View as BarSeriesView).BarWidth = 0.25;
        (series1.View as BarSeriesView).ColorEach = true;
        series1.ArgumentScaleType = ScaleType.Qualitative;
        series1.ValueScaleType = ScaleType.Numerical;
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[0][4]).Substring(1, 4), dt.Rows[0][0] ));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[1][4]).Substring(1, 4), dt.Rows[1][0]));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[2][4]).Substring(1, 4), dt.Rows[2][0]));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[3][4]).Substring(1, 4), dt.Rows[3][0]));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[4][4]).Substring(1, 4), dt.Rows[4][0]));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[5][4]).Substring(1, 4), dt.Rows[5][0]));
        series1.Points.Add(new DevExpress.XtraCharts.SeriesPoint(Convert.ToString(dt.Rows[6][4]).Substring(1, 4), dt.Rows[6][0]));

        series1.PointOptions.PointView = PointView.Values;
        series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
        series1.SeriesPointsSortingKey = SeriesPointKey.Argument;
        series1.Label.Visible = true;
        series1.Label.FillStyle.FillMode = FillMode.Solid;
        series1.PointOptions.Pattern = "{V:0}";
        devxBarChar_Weekly_DailyDeviation.Legend.Visible = false;
        devxBarChar_Weekly_DailyDeviation.Series.Add(series1);
    }
    
    /// <summary>
    /// Fills txtFromdate3 and txtFromdate4 with the current week's first and last days. The week's
    /// limits are taken from Session["WeekStartDay"] and Session["WeekEndDay"].
    /// </summary>
    private void BindWeekStartDate_WeeklyDeviation()
    {
        DateTime currentDate = DateTime.Now;
        int intDays = 1; //Weekly
        if (intDays == 1)
        {
            DateTime toDate = currentDate;
            DateTime sDate = currentDate;
            #region Week Start Day Action
            // Session values "1" to "7" stand for Sunday through Saturday. The loop steps back one
            // day at a time from today until it reaches that weekday, taking at most six steps,
            // and none when today already matches. Example: on a Wednesday with "2", it steps back
            // twice and lands on Monday. Any other session value leaves the start at today.
            switch (Convert.ToString(Session["WeekStartDay"]))
            {
                case "1":
                    while (sDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;
                case "2":
                    while (sDate.DayOfWeek != DayOfWeek.Monday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

                case "3":
                    while (sDate.DayOfWeek != DayOfWeek.Tuesday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

                case "4":
                    while (sDate.DayOfWeek != DayOfWeek.Wednesday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

                case "5":
                    while (sDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

                case "6":
                    while (sDate.DayOfWeek != DayOfWeek.Friday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

                case "7":
                    while (sDate.DayOfWeek != DayOfWeek.Saturday)
                    {
                        sDate = sDate.AddDays(-1);
                    }
                    break;

            }

            // The end search starts from the week start, not from today, so the range always
            // begins on the start day and runs forward from it.
            toDate = sDate;
            #endregion
            #region Week End Day Action
           // Steps forward from the start day to the first matching end weekday, counting the
           // start day itself. Example: a start on Monday with WeekEndDay "1" walks six days to
           // Sunday. When the end weekday equals the start weekday, the range is that one day.
           // Values outside "1" to "7" leave the end equal to the start.
           switch (Convert.ToString(Session["WeekEndDay"]))
            {
                case "1":
                    while (toDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;
                case "2":
                    while (toDate.DayOfWeek != DayOfWeek.Monday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

                case "3":
                    while (toDate.DayOfWeek != DayOfWeek.Tuesday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

                case "4":
                    while (toDate.DayOfWeek != DayOfWeek.Wednesday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

                case "5":
                    while (toDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

                case "6":
                    while (toDate.DayOfWeek != DayOfWeek.Friday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

                case "7":
                    while (toDate.DayOfWeek != DayOfWeek.Saturday)
                    {
                        toDate = toDate.AddDays(1);
                    }
                    break;

            }
         
            #endregion
            // Both values keep the time of day from DateTime.Now. Only the parts that MDateFormat
            // includes reach the text boxes.
            txtFromdate3.Text = sDate.ToString(Convert.ToString(Session["MDateFormat"]));
            txtFromdate4.Text = toDate.ToString(Convert.ToString(Session["MDateFormat"]));

        }
    }

    /// <summary>
    /// Adds eleven entries, from the current year down to ten years earlier, newest first. Example:
    /// for current year Y the list reads Y, Y-1, and so on down to Y-10, so the default selection
    /// is Y. It runs only on first load, so calling it again on a postback would add a second copy
    /// of the years.
    /// </summary>
    private void BindYears_MonthlyDeviation()
    {
        int Year_End, Year_Now, Year_Start;
        DateTime objDT = System.DateTime.Now;
        Year_Now = objDT.Year;
        Year_Start = System.DateTime.Now.Year - 10;
        Year_End = Year_Now;
        for (int i = Year_End; i >= Year_Start; i--)
        {
            ddlStartYear.Items.Add(i.ToString());
        }
    }

    /// <summary>
    /// Redraws only the daily chart for the chosen date range and employee. The five policy
    /// checkboxes are passed as 1 or 0 and also decide which bars BindChartControls adds.
    /// </summary>
    protected void btnDailyDeviation_Click(object sender, EventArgs e)
    {
        try
        {
            // isExport stays 0 so the result is drawn on the page. The selected year is passed as
            // well, even though the daily section does not read it here.
            BindChartControls("DD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Daily.Text),
                          Convert.ToString(Session["EmpAutoID"]),
                          Convert.ToString(Session["UserGroupName"]),chkboxDaily.Checked?1:0,chkboxPresent.Checked?1:0,chkboxWeekly.Checked?1:0,chkboxQuarterly.Checked?1:0,chkboxAbsent.Checked?1:0,0,Convert.ToInt32(ddlStartYear.SelectedItem.Value));
        }
        catch(Exception ex)
        {
            // Any failure in the query or in drawing is shown in the browser as an alert with the
            // exception message.
            ShowErrorAlert(ex);
        }
    }
    /// <summary>
    /// Exports the daily section: it runs the same section query with isExport set to 1 and sends
    /// the first table to the Excel export page.
    /// </summary>
    protected void btnDailyDeviationExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet ds = new DataSet();
            ds = getDashboardDatas("DD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), Convert.ToString(txtEmployeeID_Daily.Text),
                          Convert.ToString(Session["EmpAutoID"]),
                          Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0,
                          chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0,1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
            // Both no tables and a table with no rows end in the same "There is no record." alert,
            // registered on the clicked button, and in that case there is no redirect.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                 dt = ds.Tables[0];
                 if (dt.Rows.Count > 0)
                 {
                     DataSet _ds = new DataSet();
                     // A copy is needed because a DataTable can belong to only one DataSet at a
                     // time. Adding the table still owned by ds would throw.
                     _ds.Tables.Add(dt.Copy());
                     // The export page is reached only through the redirect below, and the data it
                     // shows travels in this session key, so the key must be set before
                     // redirecting.
                     Session["Export_ExcelData"] = _ds;
                     // The report name and the two dates are passed to the export page in its
                     // query string.
                     Response.Redirect("Reports/Excel_Export.aspx?ReportName=Daily Deviation" + "&FrmDate=" + Convert.ToString(txtFromdate1.Text + "&toDate=" + Convert.ToString(txtFromdate1.Text)));
                    
                 }
                 else
                 {
                     string popupScript = "alert('There is no record.');";
                     ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                     return;
                 }
            }
            else
            {
                string popupScript = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                return;
            }
         
        }
        catch (Exception ex)
        {
            ShowErrorAlert(ex);
        }
    }
    /// <summary>
    /// Rebinds only the blocked-employee grid. txtFromdate2 is passed as both the from and the to
    /// date, together with the blocked-panel employee filter.
    /// </summary>
    protected void btnBlockedsearch_Click(object sender, EventArgs e)
    {
        try
        {
            BindChartControls("BE", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Blocked.Text),
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0, chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
        }
        catch (Exception ex)
        {
            ShowErrorAlert(ex);
        }
    }
    /// <summary>
    /// Exports the blocked-employee rows with the same store-in-session-and-redirect steps as the
    /// daily export.
    /// </summary>
    protected void btnBlockedExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet ds = new DataSet();
            ds = getDashboardDatas("BE", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate1.Text), Convert.ToString(txtEmployeeID_Blocked.Text),
                          Convert.ToString(Session["EmpAutoID"]),
                          Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0,
                          chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
            if (ds.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataSet _ds = new DataSet();
                    _ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = _ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Today Blocked & Active Employees " + "&FrmDate=" + Convert.ToString(txtFromdate2.Text + "&toDate=" + Convert.ToString(txtFromdate2.Text)));
                   
                }
                else
                {
                    string popupScript = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                    return;
                }
            }
            else
            {
                string popupScript = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ShowErrorAlert(ex);
        }
    }
   
      /// <summary>
      /// Redraws the four weekly charts for the range in txtFromdate3 and txtFromdate4, which
      /// BindWeekStartDate filled on first load or the user edited since.
      /// </summary>
      protected void btnWeekSearch_Click(object sender, EventArgs e)
      {
          try
          {
              BindChartControls("WD", Convert.ToString(txtFromdate3.Text), Convert.ToString(txtFromdate4.Text), Convert.ToString(txtEmployeeID_Weekly.Text),
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0,
                              chkboxWeekly.Checked ? 1 : 0, chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
          }
          catch (Exception ex)
          {
              ShowErrorAlert(ex);
          }
    }
      /// <summary>
      /// Exports the weekly rows. The policy toggles here come from the weekly panel's own
      /// checkboxes, except quarterly, which reads the shared chkboxQuarterly.
      /// </summary>
      protected void btnWeekExport_Click(object sender, EventArgs e)
      {
          try
          {
              DataSet ds = new DataSet();
              ds = getDashboardDatas("WD", Convert.ToString(txtFromdate3.Text), Convert.ToString(txtFromdate4.Text), Convert.ToString(txtEmployeeID_Weekly.Text),
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkbox_Weekly_Daily.Checked ? 1 : 0, chkbox_Weekly_Present.Checked ? 1 : 0,
                              chkbox_Weekly_Weekly.Checked ? 1 : 0, chkboxQuarterly.Checked ? 1 : 0, chkbox_Weekly_Absent.Checked ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
              if (ds.Tables.Count > 0)
              {
                  DataTable dt = new DataTable();
                  dt = ds.Tables[0];
                  if (dt.Rows.Count > 0)
                  {
                      DataSet _ds = new DataSet();
                      _ds.Tables.Add(dt.Copy());
                      Session["Export_ExcelData"] = _ds;
                      Response.Redirect("Reports/Excel_Export.aspx?ReportName=Weekly Deviated" + "&FrmDate=" + Convert.ToString(txtFromdate3.Text + "&toDate=" + Convert.ToString(txtFromdate4.Text)));

                  }
                  else
                  {
                      string popupScript = "alert('There is no record.');";
                      ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                      return;
                  }
              }
              else
              {
                  string popupScript = "alert('There is no record.');";
                  ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                  return;
              }
          }
          catch (Exception ex)
          {
              ShowErrorAlert(ex);
          }
     }

      /// <summary>
      /// Redraws the four monthly charts with flag "MD", passing the monthly-panel employee filter
      /// and the shared policy checkboxes.
      /// </summary>
      protected void btnMonthSearch_Click(object sender, EventArgs e)
      {
          try
          {
              BindChartControls("MD", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Monthly.Text),
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0, chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
          }
          catch (Exception ex)
          {
              ShowErrorAlert(ex);
          }
      }
      /// <summary>
      /// Exports the monthly rows. Its toggles come from the chkboxMonth_ checkboxes, except
      /// quarterly, which reads the shared chkboxQuarterly.
      /// </summary>
      protected void btnMonthExport_Click(object sender, EventArgs e)
      {
          try
          {
              DataSet ds = new DataSet();
              ds = getDashboardDatas("MD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), Convert.ToString(txtEmployeeID_Monthly.Text),
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxMonth_Daily.Checked ? 1 : 0, chkboxMonth_Present.Checked ? 1 : 0,
                              chkboxMonth_Weekly.Checked ? 1 : 0, chkboxQuarterly.Checked ? 1 : 0, chkboxMonth_Absent.Checked ? 1 : 0, 1, 
                              Convert.ToInt32(ddlStartYear.SelectedItem.Value));
              if (ds.Tables.Count > 0)
              {
                  DataTable dt = new DataTable();
                  dt = ds.Tables[0];
                  if (dt.Rows.Count > 0)
                  {
                      DataSet _ds = new DataSet();
                      _ds.Tables.Add(dt.Copy());
                      Session["Export_ExcelData"] = _ds;
                      Response.Redirect("Reports/Excel_Export.aspx?ReportName=Monthly Deviated" + "&FrmDate=" + Convert.ToString(txtFromdate1.Text + "&toDate=" + Convert.ToString(txtFromdate1.Text)));

                  }
                  else
                  {
                      string popupScript = "alert('There is no record.');";
                      ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                      return;
                  }
              }
              else
              {
                  string popupScript = "alert('There is no record.');";
                  ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                  return;
              }
          }
          catch (Exception ex)
          {
              // Unlike the other handlers, this one passes errors on to the page instead of
              // showing them as an alert.
              throw ex;
          }
      }
      /// <summary>
      /// Exports quarterly rows with flag "QD". The date range shown on the export page is worked
      /// out here from the current date, in blocks of four months.
      /// </summary>
      protected void btnQuarterExport_Click(object sender, EventArgs e)
      {
          try
          {
              DataSet ds = new DataSet();
              DateTime dt = DateTime.Now;
              string fromDate = "";
              string toDate = "";
              // Months 1 to 4 start the block in January, 5 to 8 in May and 9 to 12 in September.
              // Example: on day 17 of month 7, AddDays(-16) gives day 1 of month 7, and
              // AddMonths(-2) then gives day 1 of month 5.
              if (dt.Month == 1 || dt.Month == 2 || dt.Month == 3 || dt.Month == 4)
              {
                  // Moving to day 1 first and only then stepping back whole months means AddMonths
                  // never has to shorten a 31st to fit a shorter month.
                  fromDate = Convert.ToDateTime(dt.AddDays(-dt.Day + 1).AddMonths(-(dt.Month - 1)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
              }
              else if (dt.Month == 5 || dt.Month == 6 || dt.Month == 7 || dt.Month == 8)
              {
                  fromDate = Convert.ToDateTime(dt.AddDays(-dt.Day + 1).AddMonths(-(dt.Month - 5)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
              }
              else if (dt.Month == 9 || dt.Month == 10 || dt.Month == 11 || dt.Month == 12)
              {
                  fromDate = Convert.ToDateTime(dt.AddDays(-dt.Day + 1).AddMonths(-(dt.Month - 9)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
              }
              // The block ends today, formatted with the same session date format.
              toDate = dt.ToString(Convert.ToString(Session["MDateFormat"]));
              // The query takes no employee filter for this section. fromDate and toDate computed
              // above are used only in the export link.
              ds = getDashboardDatas("QD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), "",
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0,
                              chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
              if (ds.Tables.Count > 0)
              {
                  DataTable _dt = new DataTable();
                  _dt = ds.Tables[0];
                  if (_dt.Rows.Count > 0)
                  {
                      DataSet _ds = new DataSet();
                      _ds.Tables.Add(_dt.Copy());
                      Session["Export_ExcelData"] = _ds;

                      // Carries the computed block start and today's date to the export page as
                      // FrmDate and toDate.
                      Response.Redirect("Reports/Excel_Export.aspx?ReportName=Quarterly Deviated" + "&FrmDate=" + Convert.ToString(fromDate + "&toDate=" + Convert.ToString(toDate)));

                  }
                  else
                  {
                      string popupScript = "alert('There is no record.');";
                      ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                      return;
                  }
              }
              else
              {
                  string popupScript = "alert('There is no record.');";
                  ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                  return;
              }
          }
          catch (Exception ex)
          {
              ShowErrorAlert(ex);
          }
      }
      /// <summary>
      /// Exports the expected rows with flag "ED" and no employee filter, following the same
      /// session-and-redirect steps as the other exports.
      /// </summary>
      protected void btnExpectedExport_Click(object sender, EventArgs e)
      {
          try
          {
              DataSet ds = new DataSet();
              ds = getDashboardDatas("ED", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), "",
                              Convert.ToString(Session["EmpAutoID"]),
                              Convert.ToString(Session["UserGroupName"]), chkboxDaily.Checked ? 1 : 0, chkboxPresent.Checked ? 1 : 0, chkboxWeekly.Checked ? 1 : 0,
                              chkboxQuarterly.Checked ? 1 : 0, chkboxAbsent.Checked ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
              if (ds.Tables.Count > 0)
              {
                  DataTable dt = new DataTable();
                  dt = ds.Tables[0]; 
                  if (dt.Rows.Count> 0)
                  {
                      DataSet _ds = new DataSet();
                      _ds.Tables.Add(dt.Copy());
                      Session["Export_ExcelData"] = _ds;
                      Response.Redirect("Reports/Excel_Export.aspx?ReportName=Expected Deviated" + "&FrmDate=" + Convert.ToString(txtFromdate1.Text + "&toDate=" + Convert.ToString(txtFromdate1.Text)));

                  }
                  else
                  {
                      string popupScript = "alert('There is no record.');";
                      ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                      return;
                  }
              }
              else
              {
                  string popupScript = "alert('There is no record.');";
                  ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", popupScript, true);
                  return;
              }
          }
          catch (Exception ex)
          {
              ShowErrorAlert(ex);
          }
      }

      /// <summary>
      /// Shows an exception message as a browser alert once the page has loaded.
      /// </summary>
      private void ShowErrorAlert(Exception ex)
      {
          // JavaScriptStringEncode with true escapes quotes, backslashes and line breaks and wraps
          // the result in double quotes. That keeps any message a single valid script string.
          string script = "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");";
          // Registered under this page type with the key "alert", so one request shows at most one
          // such error alert. The final true adds the script tags.
          ScriptManager.RegisterStartupScript(this, GetType(), "alert", script, true);
      }
}
