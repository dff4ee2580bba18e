using System;
using System.Configuration;

namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
        // Stands in for the larger product's sign-in, which is not in this code:
        // every appSettings entry of Web.config goes into the session under the same key.
        protected void Session_Start(object sender, EventArgs e)
        {
            foreach (string key in ConfigurationManager.AppSettings)
                Session[key] = ConfigurationManager.AppSettings[key];
        }
    }
}
