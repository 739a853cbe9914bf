/*
 * Shows the Message query value as an error, HTML-encoded so any markup appears as text; with no
 * message it writes a script that sends the browser back one page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class Admin_N13Eorr : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["Message"] != null)
            {
                labMessage.Text = Server.HtmlEncode(Request["Message"]);
            }
            else
            {
                Response.Write("<script>javascript:history.go(-1)</script>");

            }
        }

    }
}
