/*
 * Backs ASP.NET AJAX autocomplete boxes with script-callable web methods; ScriptService lets
 * browser script call them and receive JSON. Each method passes prefixText and count unchanged to
 * a DataOper query. It then hands the returned DataTable and one column name to
 * Oper.GetAutoCompleteData, which builds the suggestion string array. The four methods differ only
 * in query and column.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Data;

/// <summary>
/// AutoComplete 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class AutoComplete : System.Web.Services.WebService {

    public AutoComplete () {
    }
    /// <summary>
    /// 客户名称查询方法
    /// </summary>
    [WebMethod]
    public string[] GetCompletionUserNameList(string prefixText, int count)
    {
        // The column name passed next must exist in the table this query returns.
        DataTable dt = DataOper.Customer.AutoUserName(prefixText, count);
        return Oper.GetAutoCompleteData(dt, "UserName");
    }

    /// <summary>
    /// 程序员查询自动完成
    /// </summary>
    [WebMethod]
    public string[] GetCompletionProgrammerList(string prefixText, int count)
    {
        DataTable dt = DataOper.Programmer.AutoProgrammerName(prefixText, count);
        // Programmer suggestions are read from the PGName column.
        return Oper.GetAutoCompleteData(dt, "PGName");
    }

    /// <summary>
    /// 项目查询自动完成
    /// </summary>
    [WebMethod]
    public string[] GetCompletionProjectList(string prefixText, int count)
    {
        DataTable dt = DataOper.Project.AutoProjectName(prefixText, count);
        return Oper.GetAutoCompleteData(dt, "PName");
    }

    /// <summary>
    /// 联系人查询自动完成
    /// </summary>
    [WebMethod]
    public string[] GetCompletionLinkManList(string prefixText, int count)
    {
        // Contact names come from the LatentCustomer query, not Customer.
        DataTable dt = DataOper.LatentCustomer.AutoCompleteLinkMan(prefixText, count);
        return Oper.GetAutoCompleteData(dt, "LinkMan");
    }
    
}
