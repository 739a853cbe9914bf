/*
 * Guards admin pages: a missing AdminName session value means not logged in, so it writes a script
 * that sends the top frame to the login page and ends the response.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class IsLogin
{
    public static bool AdminIsLogin(System.Web.UI.Page page)
    {
        if (page.Session["AdminName"]==null)
        {
            // Both confirm outcomes navigate to the same page, so the dialog only informs.
            System.Web.HttpContext.Current.Response.Write("<Script Language='JavaScript'>if ( window.confirm('你还没有登录或登录超时！')) { top.location.href='../Login/AdminLogin.aspx' }else{ top.location.href='../Login/AdminLogin.aspx' } </script>");
            // Ending here stops the rest of the page from rendering.
            System.Web.HttpContext.Current.Response.End();
            return false;
        }
        return true;


   }
}
