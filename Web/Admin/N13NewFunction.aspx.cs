/*
 * Adds a function entry to the project given by the id query value, then pops up a confirmation or
 * transfers to N13Eorr.aspx on failure, while Page_Load keeps a postback counter in back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class Admin_N13NewFunction : System.Web.UI.Page
{
    public int back;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            object cid = Request["id"];
            if (cid == null)
            {
                Server.Transfer("N13NewProject.aspx");
            }
            // back starts at -1 and drops by one on every postback, carried in view state, so
            // after two postbacks it is -3. It is public, so the page markup can read it.
            back = -1;
            this.ViewState["back"] = back;
        }
        else
        {
            back = Convert.ToInt32(this.ViewState["back"])-1;
            this.ViewState["back"] =back;
        }
    }
    protected void btn_newFunction_Click(object sender, EventArgs e)
    {
        // Single quotes in the entered content are replaced with double quotes before it is
        // stored.
        string funcontent=content.Value.Replace("'","\"");
        string currentTime = DateTime.Now.ToShortDateString();
        bool flag = DataOper.Function.InsertFunction(Request["id"].ToString(),funcontent,currentTime);
        if (flag)
        {
            Oper.MessagePop(this.Page, "已新增功能！");

        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("新增或修改功能失败！") + "");
        }

    }
}
