/*
 * Handles ordinary user logins in N13PUser. It checks a name and password, creates a login row for
 * a new programmer id, and changes a user's name and password. Every value is escaped before it is
 * formatted into the SQL templates.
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
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class PUser
    {
        //用户登录
        private static string UserLoginSql = "Select UID From N13PUser where Username='{0}' And Password='{1}'";
        //插入密码
        private static string InsertLogin = "Insert into N13PUser(UID,Username,Password) values('{0}','{0}','{1}') ";
        //修改密码
        private static string UpdateLogin = "Update N13PUser set Username='{0}',Password='{1}' where UID='{2}'";

        /// <summary>
        /// 普通用户登录
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <returns>UID</returns>
        public static object UserLogin(string username, string password)
        {
            // Returns the UID of the row whose Username and Password both match exactly, turning
            // DBNull into null and passing other results through.
            object obj = DBFun.ExecuteScalar(string.Format(UserLoginSql, SqlEscape.Text(username), SqlEscape.Text(password)));
            if (Convert.IsDBNull(obj))
            {
                return null;
            }
            else
                return obj;
        }

        /// <summary>
        /// 插入密码
        /// </summary>
        /// <param name="PGID">PGID</param>
        /// <returns>bool</returns>
        public static bool InsertPassword(string PGID)
        {
            // The id is used as both UID and Username, and the stored password is the MD5 hex hash
            // of the id. So id 42 gives UID and Username '42', and a later UserLogin must supply
            // that hash rather than the bare id.
            return DataOper.DBFun.ExecuteUpdate(string.Format(InsertLogin,SqlEscape.Text(PGID),FormsAuthentication.HashPasswordForStoringInConfigFile(PGID, "MD5")));
        }

        /// <summary>
        /// 修改密码和登陆名
        /// </summary>
        /// <param name="newUsername">新登陆名</param>
        /// <param name="Password">新密码</param>
        /// <param name="uid">UID</param>
        /// <returns>bool</returns>
        public static bool UpdateUserPass(string newUsername,string Password,string uid)
        {
            return DBFun.ExecuteUpdate(string.Format(UpdateLogin,SqlEscape.Text(newUsername),SqlEscape.Text(Password), SqlEscape.Text(uid)));
        }
    }
}
