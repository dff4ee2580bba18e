public partial class System_Settings_System_LicenseManager
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_LicenseManager;
    protected global::System.Web.UI.WebControls.Label lbl_LicesneRequest;
    protected global::System.Web.UI.WebControls.Label lbl_LicenseUpdater;
    protected global::System.Web.UI.WebControls.Label lblViewLicenseInfo;
}
