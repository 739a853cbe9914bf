/*
 * Admin page that loads one function's description into the content field on the first request and
 * saves the edited text when the button is clicked. The id query value picks the record. The pid
 * value is carried through so that a successful save redirects to that project's update page.
 * Missing query values or an unknown record send the request to N13NewProject.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_N13FunctionUpdate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page)) return;
        if (!IsPostBack)
        {
            if (Request["id"] == null || Request["pid"]==null)
            {
                Server.Transfer("N13NewProject.aspx");
            }
            string  str = DataOper.Function.SelectFunctionContent(Request["id"]);
            if (str == null)
            {
                Server.Transfer("N13NewProject.aspx");
                return;
            }
            content.Value = str;           
        }
    }
    protected void btn_newFunction_Click(object sender, EventArgs e)
    {
        // Single quotes are turned into double quotes before the text goes to
        // UpdateFunctionContent.
        string conten = content.Value.Replace("'","\"");
        bool result = DataOper.Function.UpdateFunctionContent(conten, Request["id"]);
        if (result)
        {
            Response.Redirect("N13ProjectUpdate.aspx?id="+Request["pid"]+"");
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("修改功能描述失败！"));
        }
    }
}
