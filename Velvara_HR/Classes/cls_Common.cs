using System;
using System.Web;

public class cls_Common
{
    // Records the page's menu in the session.
    public void menu(string menuName, string menuId)
    {
        // Each call overwrites both keys; the most recent caller wins.
        HttpContext.Current.Session["MenuName"] = menuName;
        HttpContext.Current.Session["MenuID"] = menuId;
    }
}
