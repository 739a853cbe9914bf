/*
 * Checks the user name and MD5 password hash through PUser.UserLogin; a non-null id goes into
 * Session["PUser"], which the programmer pages check, before the redirect.
 */
using System;
using System.Web.UI;

public partial class Login_Login : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        object uid = DataOper.PUser.UserLogin(txtUserName.Text.Trim(), Oper.MD5(txtPassword.Text.Trim()));
        if (uid == null)
        {
            labMessage.Text = "用户名或密码错误！";
            return;
        }
        Session["PUser"] = uid;
        Response.Redirect("../Programmer/N13CurrentProject.aspx");
    }
}
