/*
 * Lets a logged-in admin change both the user name and the password in one step. The old name and
 * password are checked through Admin.AdminLogin with the hash from Oper.MD5, and its non-null
 * result identifies the row to update. The two new-password boxes must match before Admin.Update
 * writes the new name and hashed password. Every outcome is reported with an alert.
 */
using System;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class N13PasswordUpdate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
        }
    }
    protected  void btn_Update_Click(object sender, EventArgs e)
    {
        string oldUserName = txtoldUserName.Text.Trim();
        string oldpassword = txtOldPassword.Text.Trim();
        string newpassowrd = txtNewPassword.Text.Trim();
        string newpassword2 = txtTowNewPassword.Text.Trim();
        string newUserName = txtNewUserName.Text.Trim();

        object adminName = DataOper.Admin.AdminLogin(oldUserName, Oper.MD5(oldpassword));
        if (adminName == null)
        {
            Oper.MessagePop(this.Page, "管理员用户名或密码错误！");
            return;
        }
        else
        {
            if (newpassowrd == newpassword2)
            {
                // The key passed is the value AdminLogin returned, not the typed old name.
                bool exectue = DataOper.Admin.Update(newUserName, Oper.MD5(newpassowrd), adminName.ToString());
                if (exectue)
                {
                    Oper.MessagePop(this.Page, " 已修改管理员用户名和密码");
                    return;
                }
                else
                {
                    Oper.MessagePop(this.Page, " 错误 ：修改失败！");
                    return;
                }
            }
            else
            {
                Oper.MessagePop(this.Page, "两次输入的新密码不一致！");
            }
        }

    }
}
