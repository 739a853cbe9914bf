/*
 * Admin start page that, after the login check, binds two repeaters on first load: one from
 * Project.SelectXFWeb with UrlXFType.XF and "10", the other from
 * Function.SelectNotComplateFunction with FunctionType.New. Each row's button passes its id in
 * CommandArgument to Project.UpdateXFYear. Success rebinds the first repeater, and failure
 * transfers to the error page with a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_N13AdminLook : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            FillXFView();
            FillNotCompleteFunction();
        }
    }

    private void FillXFView()
    {
        this.rptXFUrl.DataSource = DataOper.Project.SelectXFWeb(DataOper.UrlXFType.XF, "10");
        this.rptXFUrl.DataBind();
    }
    private void FillNotCompleteFunction()
    {
        rptNotCompleteFunction.DataSource = DataOper.Function.SelectNotComplateFunction(DataOper.FunctionType.New);
        rptNotCompleteFunction.DataBind();
    }

    protected void btnXFOK_Click(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        string id = btn.CommandArgument;

        bool flag = DataOper.Project.UpdateXFYear(id);
        if (flag)
        {
            FillXFView();
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("未知原因操作失败！") + "");
        }
    }
}
