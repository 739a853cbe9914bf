/*
 * Admin page that lists potential customers in a paged grid. It lets the admin filter by contact
 * name, delete checked rows or a single row, export checked rows to a spreadsheet, and insert or
 * update a customer. The filter clause, sort column and sort direction are kept in ViewState so
 * they survive postbacks. pageCount sets the pager's record total for the current filter, and
 * bindView fetches the current page, so every change to the row set calls pageCount before
 * bindView. Failed data operations transfer to N13Eorr.aspx with a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_N13LatentCustomer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page)) return;
        if (!IsPostBack)
        {
            // Client-side keyup handlers cap both intro boxes at 1000 characters and show the
            // running count in MCount and IMCount.
            txtUpdateIntro.Attributes.Add("onKeyUp", "textLimitCheck('" + txtUpdateIntro.ClientID + "',1000,'" + MCount.ClientID + "')");

            txtInsertCIntro.Attributes.Add("onKeyUp", "textLimitCheck('" + txtInsertCIntro.ClientID + "',1000,'" + IMCount.ClientID + "')");
            // These defaults must be in ViewState before pageCount and bindView run, because both
            // call ToString on the stored values: an empty filter and LUserID descending.
            ViewState["where"] = "";
            ViewState["orderColumn"] = " LUserID ";
            ViewState["orderClass"] = "Desc";

            pageCount();
            bindView();
        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        string linkMan = txtLinkMan.Text.Trim();
        ViewState["where"] = "";
        if (linkMan != "")
        {
            // Doubling single quotes keeps the name inside the quoted literal, so O'Neil becomes
            // where LinkMan ='O''Neil'. An empty name leaves the filter empty, so all rows are
            // listed.
            ViewState["where"] = " where LinkMan ='" + linkMan.Replace("'", "''") + "'";
        }
        pageCount();
        bindView();
    }

    public void pageCount()
    {
        pager.RecordCount = DataOper.LatentCustomer.SelectCount(ViewState["where"].ToString());
    }

    private void bindView()
    {
        viewCustomer.DataSource = DataOper.LatentCustomer.Select(pager, ViewState["where"].ToString(), ViewState["orderColumn"].ToString(), ViewState["orderClass"].ToString());
        viewCustomer.DataBind();
    }
    protected void searchPage_PageChanged(object sender, EventArgs e)
    {
        bindView();
    }
    protected void btn_deleteAllSelect_Click(object sender, EventArgs e)
    {
        // AllSelectItem gathers the LUserID of every checked cbSelect row into one string, which
        // DeleteAll takes as a single argument.
        string str = Oper.AllSelectItem(viewCustomer, "cbSelect", "LUserID", false);
        bool result = DataOper.LatentCustomer.DeleteAll(str);
        if (result)
        {
            pageCount();
            bindView();
        }
        else { Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败！")); }
    }
    protected void btn_setPageSize_Click(object sender, EventArgs e)
    {
        try
        {
            // Non-numeric input is swallowed and the previous page size is kept; the grid is
            // rebound either way.
            pager.PageSize = Convert.ToInt32(txtPageSize.Text);
        }
        catch (Exception) { }

        bindView();
    }
    protected void viewCustomer_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delt")
        {
            // The row's CommandArgument goes to the same DeleteAll used for multi-row deletes.
            string str = e.CommandArgument.ToString();
            bool result = DataOper.LatentCustomer.DeleteAll(str);
            if (result)
            {
                pageCount();
                bindView();
            }
            else { Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败 或已不存在！")); }
        }
    }
    protected void btn_executeOut_Click(object sender, EventArgs e)
    {
        string str = Oper.AllSelectItem(viewCustomer, "cbSelect", "LUserID", false);
        DataSet ds = DataOper.LatentCustomer.ExcalOut(str);
        Oper.ExportDsToXls(this.Page, "客户信息", ds);
    }
    protected void btnIUCustomer_Click(object sender, EventArgs e)
    {
        string linkMan = txtUpdateLinkMan.Text.Trim();
        string cIntro = txtUpdateIntro.Text.Trim();
        string cFax = txtUpdateFax.Text.Trim();

        string Phone = txtUpdatePhone.Text.Trim();
        string qq = txtUpdateQQ.Text.Trim();
        string web = txtUpdateWeb.Text.Trim();
        string address = txtUpdateAddress.Text.Trim();
        string email = txtUpdateEmail.Text.Trim();
        string ID = hfCustomerID.Value.Trim();

        bool result = DataOper.LatentCustomer.Update(address, email, web, Phone, cFax, linkMan, qq, cIntro, ID);
        if (result)
        {
            // An update leaves the row count unchanged, so only bindView runs here, unlike after
            // an insert or delete.
            bindView();
        }
        else { Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("修改操作操作失败 没有数据被修改！")); }
    }
    protected void btnInsertCustomer_Click(object sender, EventArgs e)
    {
        string linkMan = txtInsertLinkMan.Text.Trim();
        string cIntro = txtInsertCIntro.Text.Trim();
        string cFax = txtInsertFax.Text.Trim();

        string Phone = txtInsertPhone.Text.Trim();
        string qq = txtInsertQQ.Text.Trim();
        string web = txtInsertWeb.Text.Trim()==""?"":"http://www."+txtInsertWeb.Text.Trim()+".com";
        string address = txtInsertAddress.Text.Trim();
        string email = txtInsertEmail.Text.Trim();


        bool result = DataOper.LatentCustomer.Insert(address, email, web, Phone, cFax, linkMan, qq, cIntro);
        if (result)
        {
            pageCount();
            bindView();
        }
        else { Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("插入数据操作失败！")); }
    }
}
