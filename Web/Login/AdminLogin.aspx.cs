/*
 * Checks the admin name and MD5 password hash through Admin.AdminLogin; a non-null result goes
 * into Session["AdminName"] before the redirect, otherwise the label shows an error.
 */
using System;
using System.Web.UI;

public partial class Login_AdminLogin : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        object adminName = DataOper.Admin.AdminLogin(txtAdminName.Text.Trim(), Oper.MD5(txtPassword.Text.Trim()));
        if (adminName == null)
        {
            labMessage.Text = "用户名或密码错误！";
            return;
        }
        Session["AdminName"] = adminName;
        Response.Redirect("../Admin/N13Admin.htm");
    }
}
