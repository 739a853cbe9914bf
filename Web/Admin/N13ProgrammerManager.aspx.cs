/*
 * Paged list of programmers with search, insert, edit, delete and Excel export. The filter is kept
 * in ViewState as a SQL where fragment, so every postback rebuilds the same query. PageCount sets
 * the pager's record count from that fragment, and bindView loads the current page. Changes adjust
 * or recount the pager before rebinding, and failures transfer to the error page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class Admin_N13ProgrammerManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            // Must be set before PageCount and bindView, which call ToString on it.
            this.ViewState["where"] = "";
            PageCount();
            bindView();
            DataOper.Department.FillDepartment(ddlUpdateDepartment);
            DataOper.Department.FillDepartment(ddlInsertDepartment);
        }
    }

    private void bindView()
    {
        // With no records the grid is bound to null, and Programmer.Select is not called.
        if (pager.RecordCount != 0)
        {
            this.viewProgrammer.DataSource = DataOper.Programmer.Select(pager, this.ViewState["where"].ToString());
        }
        else
        {
            this.viewProgrammer.DataSource = null;
        }
        this.viewProgrammer.DataBind();
    }

    private void WhereClause()
    {

        string queryName = txtQueryPGName.Text.Trim();
        string where = "";


        // Exact match only, and single quotes are doubled so a name containing a quote stays
        // inside the SQL string literal; empty input clears the filter.
        if (queryName != "")
        {
            where = " where PGName='" + queryName.Replace("'", "''") + "'";
        }
        this.ViewState["where"] = where;

    }

    private void PageCount()
    {
        pager.RecordCount = DataOper.Programmer.SelectCount(this.ViewState["where"].ToString());
    }



    protected void btnQuery_Click(object sender, EventArgs e)
    {
        WhereClause();
        PageCount();
        bindView();
    }

    protected void btn_setPageSize_Click(object sender, EventArgs e)
    {
        try
        {
            // Non-numeric input leaves the old page size in place, and the record count does not
            // change, so a rebind is enough.
            pager.PageSize = Convert.ToInt32(this.txtPageSize.Text);
        }
        catch (System.Exception)
        {
        }
        bindView();
    }







    protected void btnInsertProgrammer_Click(object sender, EventArgs e)
    {
        string address = txtInsertAddress.Text.Trim();
        string name = txtInsertPName.Text.Trim();
        string phone = txtInsertProgrammerPhone.Text.Trim();
        string department = ddlInsertDepartment.Text.Trim();
        bool flag = DataOper.Programmer.Insert(department, name, phone, address);
        if (flag)
        {
            // Incremented locally instead of running SelectCount again.
            pager.RecordCount = pager.RecordCount + 1;
            bindView();
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("新增人员失败！") + "");
        }
    }

    protected void btn_deleteAllSelect_Click(object sender, EventArgs e)
    {
        // With quote false the keys are joined bare; example rows with keys 3 and 7 checked give
        // "3,7".
        string pid = Oper.AllSelectItem(viewProgrammer, "cbSelect", "PGID", false);
        bool flag = DataOper.Programmer.DeleteAll(pid);
        if (flag)
        {
            PageCount();
            bindView();
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除人员失败！") + "");
        }
    }

    protected void viewProgrammer_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delt")
        {
            // The single id from CommandArgument goes to DeleteAll as a one-item list.
            bool flag = DataOper.Programmer.DeleteAll(e.CommandArgument.ToString());
            if (flag)
            {
                pager.RecordCount = pager.RecordCount - 1;
                bindView();
            }
            else
            {
                Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除人员失败！") + "");
            }
        }
    }
    protected void btn_executeOut_Click(object sender, EventArgs e)
    {
        // Only checked rows on the current page are exported, because AllSelectItem reads the
        // grid's bound rows.
        string pid = Oper.AllSelectItem(this.viewProgrammer, "cbSelect", "PGID", false);
        System.Data.DataSet ds = DataOper.Programmer.ExcalOut(pid);
        Oper.ExportDsToXls(this.Page, "人员信息", ds);

    }
    protected void searchPage_PageChanged(object sender, EventArgs e)
    {
        bindView();
    }
    protected void btnUpdatePg_Click(object sender, EventArgs e)
    {
        string depart = ddlUpdateDepartment.SelectedValue;
        string address = txtUpdateAddress.Text;
        string name = txtUpdatePGName.Text;
        string phone = txtUpdatePhone.Text;
        string id = hfUpdatePG.Value.Trim();
        bool flag = DataOper.Programmer.Update(depart, address, name, phone, id);
        if (flag)
        {
            bindView();
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("修改信息失败！") + "");
        }
    }
}
