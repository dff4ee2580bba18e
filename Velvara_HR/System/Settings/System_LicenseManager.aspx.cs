/*
 * Shows the license manager page in the user's active language. On every request it builds a
 * resource manager from the language stored in session, points the site map at the session's
 * provider and fills the four labels with localized text. The menu call runs only on the first
 * load, not on postbacks.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;

public partial class System_Settings_System_LicenseManager : System.Web.UI.Page
{
    private cls_Common objClassCommon = new cls_Common();

    // SYSTEM VARIABLES.
    private ResourceManager rm;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's language value is the resource base name, so each language needs a
        // matching resource set in App_GlobalResources.
        this.rm = new ResourceManager(ActiveLanguage, Assembly.Load("App_GlobalResources"));
        // Lookups use the thread's current culture, not one built from the active language.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // This runs before the postback check, so the labels are refilled on every request.
        this.LoadStrings(ci);

        if (!IsPostBack)
        {
            this.objClassCommon.menu("Others", "107");
        }
    }

    /// <summary>
    ///     /* THIS FUNCTION WILL LOAD USER - LANGUAGE STRINGS - BASED UPON THE USER'S ACTIVE LANGUAGE */
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_LicenseManager.Text = rm.GetString("System_LicenseManager", ci);

        // INNER CONTENTS.
        this.lbl_LicesneRequest.Text = rm.GetString("License_Requisition", ci);
        this.lbl_LicenseUpdater.Text = rm.GetString("License_Updater", ci);
        this.lblViewLicenseInfo.Text = rm.GetString("View_License_Info", ci);
    }
}
