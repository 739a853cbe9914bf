/*
 * Admin page for the customer list: a paged grid with name search, add, edit, single and bulk
 * delete, export of checked rows to a spreadsheet, and a page-size setting. Every handler ends the
 * same way. It either rebinds viewCustomer through bindView or transfers to N13Eorr.aspx with an
 * encoded message. Handlers that change how many rows exist call pageCount before bindView, so the
 * pager has the new total before the page of rows is fetched; the first load does the same.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Admin_N13CustomerManager : System.Web.UI.Page
{
    /// <summary>
    /// 页面加载时
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // When the admin check fails the method returns before any data is loaded, so the grid
        // stays empty.
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            // The grid is filled here only on the first request; on postbacks, rebinding is left
            // to the handlers below.
            pageCount(DataOper.Customer.SelectCount());
            bindView(DataOper.Customer.FillSelectView(pager));
        }
    }

    #region 查询按钮单击
    /// <summary>
    /// 查询按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        string username = txtCustomerName.Text.Trim();
        if (username != "")
        {
            bindView(DataOper.Customer.NameSelectQuery(username));
        }
        else
        {
            // An empty search box binds nothing, so the grid shows no rows rather than the full
            // list; neither branch goes through the pager.
            bindView(null);
        }
    }
    #endregion

    #region 页数量计算
    /// <summary>
    /// 计算页的数量
    /// </summary>
    public void pageCount(int count)
    {
        pager.RecordCount = count;
    }
    #endregion

    #region 绑定数据
    private void bindView(DataTable table)
    {
        viewCustomer.DataSource = table;
        viewCustomer.DataBind();

    }
    #endregion

    #region AspnetPager 事件
    /// <summary>
    /// 页改变时候
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void searchPage_PageChanged(object sender, EventArgs e)
    {
        bindView(DataOper.Customer.FillSelectView(pager));
    }
    #endregion

    #region 全选删除按钮单击
    /// <summary>
    /// 全选删除按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_deleteAllSelect_Click(object sender, EventArgs e)
    {
        // The checked rows' UserID values come back as one string that DeleteAll takes as is; the
        // row command below passes a single row's argument to the same method.
        string buffer = Oper.AllSelectItem(viewCustomer, "cbSelect", "UserID", false);
        bool flag= DataOper.Customer.DeleteAll(buffer);
        if (flag)
        {
            pageCount(DataOper.Customer.SelectCount());
            bindView(DataOper.Customer.FillSelectView(pager));
        }
        else
        {
            // Server.Transfer ends this request and serves the error page with the message in its
            // query string.
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败！") + "");
        }
    }
    #endregion

    #region 导出EXCEL按钮单击
    /// <summary>
    /// 导出EXCEL按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_executeOut_Click(object sender, EventArgs e)
    {
        string buffer = Oper.AllSelectItem(viewCustomer, "cbSelect", "UserID", false);
        // Export uses the same checked-row string as the bulk delete.
        DataSet ds=DataOper.Customer.ExcalOut(buffer);
        Oper.ExportDsToXls(this.Page, "客户信息", ds);
    } 
    #endregion

    #region PageSize 设置按钮单击事件
    protected void btn_setPageSize_Click(object sender, EventArgs e)
    {
        try
        {
            // A non-numeric or empty entry throws here and is ignored, leaving the previous page
            // size; the grid is rebound in either case.
            pager.PageSize = Convert.ToInt32(txtPageSize.Text);
        }
        catch (Exception)
        {
            ;
        }
        bindView(DataOper.Customer.FillSelectView(pager));
    }
    #endregion

    #region 修改  查看单击
    
    #region  GridView行命令
    protected void viewCustomer_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delt")
        {
            // CommandArgument carries the row's key from the grid markup and goes straight to
            // DeleteAll.
            string d = e.CommandArgument.ToString();
            bool flag = DataOper.Customer.DeleteAll(d);
            if (flag)
            {
                pageCount(DataOper.Customer.SelectCount());
                bindView(DataOper.Customer.FillSelectView(pager));
            }
            else
            {
                Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败！") + "");
            }
        }
        else if (e.CommandName == "Look")
        {
            // Look opens N13CustomerProject.aspx, which needs this id to show anything.
            Server.Transfer(@"N13CustomerProject.aspx?id="+e.CommandArgument.ToString()+"");
        }
    }
    #endregion

    #region 修改按钮技单击事件
    protected void btnIUCustomer_Click(object sender, EventArgs e)
    {
        string PCity = txtUpdatePCity.Text.Trim();
        string Phone = txtUpdatePhone.Text.Trim();
        string QQ = txtUpdateQQ.Text.Trim();
        string XQZ = txtUpdateXQZ.Text.Trim();
        string UserID = hfCustomerID.Value.Trim();
        // hfCustomerID holds the customer being edited; afterwards only the current page is
        // rebound, and the record count is not refreshed.
        bool flag = DataOper.Customer.Update(PCity, Phone, QQ, XQZ, UserID);
        if (flag)
        {
            bindView(DataOper.Customer.FillSelectView(pager));
        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("修改操作操作失败 没有数据被修改！") + "");
        }
    } 
    #endregion

    #endregion

    #region 新增客户
    protected void btnInsertCustomer_Click(object sender, EventArgs e)
    {
        string PCity = txtInsertPCity.Text.Trim();
        string Phone = txtInsertPhone.Text.Trim();
        string QQ = txtInsertQQ.Text.Trim();
        string XQZ = txtinsertXQZ.Text.Trim();
        // Insert takes XQZ first, while Update takes it fourth.
        bool flag = DataOper.Customer.Insert(XQZ, PCity, Phone, QQ);
        if (flag)
        {
            txtinsertXQZ.Text = "";
            txtInsertPhone.Text = "";
            txtInsertQQ.Text = "";

            txtInsertPCity.Text = ""; 
            
            // The count is refreshed before rebinding so the pager can reach the new row.
            pageCount(DataOper.Customer.SelectCount());
            bindView(DataOper.Customer.FillSelectView(pager));
        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("插入数据操作失败！") + "");
        }
    } 
    #endregion
}
