/*
 * Helpers shared by the pages: password hashing, client alerts, keys of checked grid rows, Excel
 * download of a DataSet, time-stamped ids, checked file saving, date testing and joining SQL
 * conditions. Every method is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 页面公用操作
/// </summary>
public class Oper
{
    /// <summary>
    /// MD5加密，与FormsAuthentication保存密码的方式相同
    /// </summary>
    public static string MD5(string text)
    {
        // Returns the uppercase hex MD5 of the text's UTF-8 bytes, which the login and password
        // pages pass to AdminLogin and UserLogin.
        return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "MD5");
    }

    /// <summary>
    /// 弹出提示框
    /// </summary>
    public static void MessagePop(Page page, string message)
    {
        // The message is encoded as a JavaScript string so its quotes cannot end the alert
        // literal; because the key is fixed, only the first MessagePop in a request registers.
        page.ClientScript.RegisterStartupScript(page.GetType(), "MessagePop", "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
    }

    /// <summary>
    /// 自动完成：取出一列的值
    /// </summary>
    public static string[] GetAutoCompleteData(DataTable dt, string column)
    {
        List<string> items = new List<string>();
        foreach (DataRow row in dt.Rows)
        {
            items.Add(row[column].ToString());
        }
        return items.ToArray();
    }

    /// <summary>
    /// 选中行的主键，用逗号分开；quote为true时每个主键加单引号
    /// </summary>
    public static string AllSelectItem(GridView view, string checkBoxID, string keyName, bool quote)
    {
        List<string> keys = new List<string>();
        foreach (GridViewRow row in view.Rows)
        {
            CheckBox cb = (CheckBox)row.FindControl(checkBoxID);
            // Rows without the check box are skipped instead of failing.
            if (cb != null && cb.Checked)
            {
                // DataKeys is indexed by RowIndex, so the grid must list keyName in DataKeyNames;
                // keys 3 and 8 checked give "3,8", or "'3','8'" when quote is true.
                string key = view.DataKeys[row.RowIndex][keyName].ToString();
                keys.Add(quote ? "'" + key + "'" : key);
            }
        }
        return string.Join(",", keys.ToArray());
    }

    /// <summary>
    /// 把DataSet的第一个表导出为.xls下载
    /// </summary>
    public static void ExportDsToXls(Page page, string fileName, DataSet ds)
    {
        StringWriter sw = new StringWriter();
        DataGrid grid = new DataGrid();
        grid.DataSource = ds.Tables[0];
        grid.DataBind();
        grid.RenderControl(new HtmlTextWriter(sw));
        HttpResponse response = page.Response;
        response.Clear();
        response.ContentEncoding = Encoding.UTF8;
        response.ContentType = "application/vnd.ms-excel";
        // The name is URL-encoded in UTF-8 so non-ASCII titles survive in the header, and the meta
        // tag tells Excel that the HTML table is UTF-8.
        response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8) + ".xls");
        response.Write("<meta http-equiv=\"content-type\" content=\"application/vnd.ms-excel; charset=utf-8\"/>");
        response.Write(sw.ToString());
        // Response.End stops the page, so no page markup follows the table.
        response.End();
    }

    /// <summary>
    /// 以当前时间生成的编号
    /// </summary>
    public static string DateTimeID()
    {
        // 17 digits down to milliseconds, so two calls in the same millisecond give the same id.
        return DateTime.Now.ToString("yyyyMMddHHmmssfff");
    }

    /// <summary>
    /// 上传文件，类型或大小(MB)不符时抛出异常
    /// </summary>
    public static void Upload(FileUpload upload, string[] extensions, int maxMB, string folder, string fileName)
    {
        // Path.GetExtension keeps the dot and the case, so list entries must match exactly, such
        // as ".zip".
        if (Array.IndexOf(extensions, Path.GetExtension(upload.FileName)) < 0)
        {
            throw new Exception("只能上传" + string.Join(",", extensions) + "文件！");
        }
        // Example: maxMB 10 allows up to 10485760 bytes.
        if (upload.PostedFile.ContentLength > maxMB * 1024 * 1024)
        {
            throw new Exception("文件不能超过" + maxMB + "MB！");
        }
        // Creates the folder when it is absent, and does nothing when it exists.
        Directory.CreateDirectory(folder);
        upload.SaveAs(Path.Combine(folder, fileName));
    }

    public static bool IsDate(string text)
    {
        DateTime date;
        // Parses with the current culture, so the accepted formats depend on the server's
        // settings.
        return DateTime.TryParse(text, out date);
    }

    /// <summary>
    /// 条件用and连接，返回""或" where a and b"
    /// </summary>
    public static string concatWhere(List<string> logicList)
    {
        if (logicList.Count == 0)
        {
            return "";
        }
        // Example: ["a=1", "b>2"] gives " where a=1 and b>2"; the leading space lets it be
        // appended directly to a query.
        return " where " + string.Join(" and ", logicList.ToArray());
    }
}
