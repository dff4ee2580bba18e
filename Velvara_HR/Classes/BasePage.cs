/*
 * Common base for pages, giving each an overridable, empty Page_Load handler.
 */
using System;

namespace Base
{
    public class BasePage : System.Web.UI.Page
    {
        protected virtual void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
