using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace DataOper
{
    /// <summary>
    /// 功能类型，如添加Programmer，FunctionType=1,删除FunctionType=2
    /// 这个类用来窜两个值到他到Session里面，使页面跳转后能取到Session值
    /// 通过判断这个值是1还是2，来确定是对谁操作
    /// </summary>
    public class FunctionType
    {
        //new的权值
        public static string New = "1";
        //complete的权值
        public static string complete = "2";
    }
}
