/*
 * Checks administrator credentials and rewrites an administrator's name and password in N13Admin
 * by formatting escaped values into SQL templates that DBFun runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace DataOper
{
    public class Admin
    {

        /// <summary>
        /// 数据库操作类
        /// </summary>

        //管理员登陆Sql
        private static string AdminLoginSql = "Select AdminName From N13Admin where AdminName='{0}' AND AdminPassword ='{1}'";
        //修改密码Sql
        private static string UpdateSql = "Update N13Admin set AdminName='{0}',AdminPassword ='{1}' where AdminName ='{2}'";

        
        /// <summary>
        /// 管理员登录
        /// </summary>
        /// <param name="AdminName"></param>
        /// <param name="AdminPassword"></param>
        /// <returns></returns>
        public static object AdminLogin(string AdminName, string AdminPassword)
        {
            // The escaped values must equal the stored columns exactly, so the password is
            // compared in whatever form it is stored.
            object obj = DBFun.ExecuteScalar(string.Format(AdminLoginSql, SqlEscape.Text(AdminName), SqlEscape.Text(AdminPassword)));
            // DBNull becomes null and anything else passes through unchanged, including null, so a
            // non-null result is the matched AdminName.
            if (Convert.IsDBNull(obj))
            {
                return null;
            }
            else
                return obj;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns>bool</returns>
        public static bool Update(string newUserName, string newPassword, string oldUsername)
        {
            // The row is found by its old name, so a rename and a password change happen in one
            // statement.
            return DBFun.ExecuteUpdate(string.Format(UpdateSql, SqlEscape.Text(newUserName), SqlEscape.Text(newPassword), SqlEscape.Text(oldUsername)));
        }
    }
}
