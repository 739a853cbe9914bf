/*
 * Fills drop-down lists with fixed choices of database server and programming language.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DataOper 
{
    /// <summary>
    /// Holds no state, and both methods only append items.
    /// </summary>
    public class ServerAndLanauage
    {
        //使用方法 DataOper.ServerAndLanauage.FillServer(--droplist--);
        //把服务器名添加到一个droplist里面
        public static void FillServer(DropDownList list)
        {
            // Each item uses the same string for its text and value and is added after any
            // existing items, so calling this twice on one list duplicates them.
            list.Items.Add(new ListItem("SqlServer 2000", "SqlServer 2000"));
            list.Items.Add(new ListItem("ACCSS", "ACCSS"));
            list.Items.Add(new ListItem("Oracle 9i", "Oracle 9i"));
        }
        //使用方法 DataOper.ServerAndLanauage.FillLanauge(--droplist--);
        //把编程语言添加到一个droplist里面
        public static void FillLanauge(DropDownList list)
        {
            // Adds the six languages in this order.
            list.Items.Add(new ListItem("ASP.NET(C#)", "ASP.NET(C#)"));
            list.Items.Add(new ListItem("ASP.NET(VB)", "ASP.NET(VB)"));
            list.Items.Add(new ListItem("ASP", "ASP"));
            list.Items.Add(new ListItem("JAVA", "JAVA"));
            list.Items.Add(new ListItem("JSP", "JSP"));
            list.Items.Add(new ListItem("C++", "C++"));
        }
    }
}
