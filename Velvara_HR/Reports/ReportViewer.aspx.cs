/*
 * Declares the controls, data tables and report parameter fields of a report viewer page, and
 * gives typed access to the request's profile and application instance. Implementing
 * IRequiresSessionState gives the page read-write session state. Warning 1591, raised for public
 * members without XML documentation comments, is off until the restore after the class.
 */
#pragma warning disable 1591

public partial class Reports_ReportViewer : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    /// <summary>
    /// Crystal Reports web control that renders a report inside the page form.
    /// </summary>
    protected CrystalDecisions.Web.CrystalReportViewer rptViewer;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Unlike the private parameter fields below, these tables are public and so reachable from
    /// outside the class.
    /// </summary>
    public System.Data.DataTable dtHdr;
    public System.Data.DataTable dtSource;
    public System.Data.DataTable dtSourceDetails;
    public System.Data.DataTable rptHeader;
    public System.Data.DataTable rptHeaderLabels;
    public System.Data.DataTable dtMovShiftNotAllocated;
    public System.Data.DataTable dtSourceShift;
    public System.Data.DataTable dtMontlyAttendance2;
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    private int shft;
    private int ContAbsentDays;
    private int YrSettingID;
    private int absentType;
    private int EmployeeCategory;
    private int EmployeeType;
    private int NoOfDays;
    private int Designation;
    private int AllSwipesReportType;
    private int RawDataDashboard;
    private int ProcessType;
    private string rptFileName;
    private int ParentLevelid;
    private string dtFrom;
    private string dtTo;
    private string UserGroupName;
    private string GradeLevel;
    private string ReportName;
    private string Normal;
    private string Status;
    private string LeaveType;
    private string MinWorkHours;
    private string EmpStatus;
    private string TableDescription;
    private string Operation;
    private string MonthClosureId;
    private string YearSettingsId;
    private string DeviceId;
    private string dtIntime;
    private string dtOutTime;
    private int MonthlydataLoading;
    private int chkunplan;
    public System.Data.DataTable dtMonthName;
    /// <summary>
    /// Casts Context.Profile to DefaultProfile, so a differently typed profile throws
    /// InvalidCastException on access.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Casting to ASP.global_asax throws if the running application object is another type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
#pragma warning restore 1591
