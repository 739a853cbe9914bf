/*
 * Lets a logged-in programmer change both the user name and the password. On first load, Page_Load
 * sends visitors without Session["PUser"] to the login page. The click checks the old name and
 * password again with PUser.UserLogin. The returned id selects the row that UpdateUserPass
 * rewrites with the new name and the MD5-hashed password.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Programmer_N13PasswordUpdate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["PUser"] == null)
            {
                Response.Redirect("../Login/Login.aspx");
            }
        }
    }
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        string oldname = this.txtoldUserName.Text.Trim();
        string oldpass = this.txtOldPassword.Text.Trim();
        string newpass = this.txtNewPassword.Text.Trim();
        string towpass = this.txtTowNewPassword.Text.Trim();
        string newName = this.txtNewUserName.Text.Trim();
        object oldUID = DataOper.PUser.UserLogin(oldname, Oper.MD5(oldpass));//验证原密码是否正确
        if (oldUID == null)
        {
            Oper.MessagePop(this.Page, "用户名或密码错误！");
            return;
        }
        if (newpass == towpass)
        {
            // The id from UserLogin, not the typed name, identifies the account to update.
            bool UpdUserPass = DataOper.PUser.UpdateUserPass(newName, Oper.MD5(newpass), oldUID.ToString());
            if (UpdUserPass == true)
            {
                Oper.MessagePop(this.Page, " 已修改用户名和密码");
                return;
            }
            Oper.MessagePop(this.Page, " 错误 ：修改失败！");
        }
    }
}
