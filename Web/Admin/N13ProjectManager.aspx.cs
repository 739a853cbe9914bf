/*
 * Paged, filterable and sortable list of projects. Three ViewState strings carry the query between
 * postbacks: a where fragment, an order column and a direction. They start with projects that
 * still have unfinished functions, newest start date first. Filter changes rebuild the where
 * fragment and recount the pager, while sort changes only rebind. Row commands either redirect to
 * the view, new-function or update page with the row id, or delete the project and recount.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections.Generic;

public partial class ProjectManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            // Same filter as ticking only the not-complete box.
            this.ViewState["WhereClause"] = " Where NotComplete > 0 ";
            this.ViewState["OrderClause"] = " PStartDate ";
            this.ViewState["OrderClass"] = " Desc ";
            // The count must be set first, because bindData skips the query when RecordCount is
            // zero.
            pageCount(this.ViewState["WhereClause"].ToString());
            bindData();

        }
    }
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        WhereClause();
        pageCount(this.ViewState["WhereClause"].ToString());
        bindData();
    }


    private void bindData()
    {
        if (pager.RecordCount != 0)
        {
            bindView(DataOper.Project.GetProjectDetailsInfo(this.pager, this.ViewState["WhereClause"].ToString(), this.ViewState["OrderClause"].ToString(), this.ViewState["OrderClass"].ToString()));
        }
        else
        {
            bindView(null);
        }
    }


    private void pageCount(string where)
    {
        pager.RecordCount = DataOper.Project.SelectProjectDetailsInfoCount(where);
    }




    private void bindView(DataTable table)
    {
        this.View_ProjectInfo.DataSource = table;
        this.View_ProjectInfo.DataBind();
    }



    /// <summary>
    /// 设置查询条件
    /// </summary>
    private void WhereClause()
    {
        string DateStart = this.txtStartDate.Text.Trim();
        string DateEnd = this.txtEndDate.Text.Trim();
        string name = this.txtProjectName.Text.Trim();


        // Each filled filter adds one condition; concatWhere joins them with and, or returns "" so
        // the count and the list run unfiltered.
        List<string> logicList = new List<string>();

        // Text that DateTime.TryParse rejects is dropped without notice, and the bounds are
        // strict, so a project starting exactly on DateStart is left out.
        if ((DateStart != "") && Oper.IsDate(DateStart))
        {
            logicList.Add(" PStartDate > '" + DateStart + "'");
        }

        if ((DateEnd != "") && Oper.IsDate(DateEnd))
        {
            logicList.Add(" PEndDate < '" + DateEnd + "'");
        }


        if (name != "")
        {
            logicList.Add(" PName ='" + name.Replace("'", "''") + "'");
        }

        // Both boxes ticked or both clear add no state condition and show all projects; only one
        // box ticked limits the list to finished (NotComplete = 0) or unfinished (NotComplete > 0)
        // projects.
        if (cbComplete.Checked && (!this.cbNotComplete.Checked))
        {
            logicList.Add(" NotComplete = 0 ");
        }

        if (cbNotComplete.Checked && (!cbComplete.Checked))
        {
            logicList.Add(" NotComplete > 0 ");
        }

        string where = Oper.concatWhere(logicList);

        this.ViewState["WhereClause"] = where;

    }

    /// <summary>
    /// Maps the list value to a column from a fixed set, so the order clause never holds the raw
    /// selection; unknown values fall back to PStartDate.
    /// </summary>
    private void OrderClause()
    {
        string value = this.ddlSortClass.SelectedValue;

        switch (value)
        {
            case "Date": this.ViewState["OrderColumn"] = "PStartDate";
                break;
            case "Amount": this.ViewState["OrderColumn"] = "PAmount";
                break;
            case "Customer": this.ViewState["OrderColumn"] = "UserName";
                break;
            case "prog": this.ViewState["OrderColumn"] = "PGName";
                break;
            case "state": this.ViewState["OrderColumn"] = "NotComplete";
                break;
            default: this.ViewState["OrderColumn"] = "PStartDate";
                break;
        }
        // OrderColumn is only a staging value, and bindData reads OrderClause.
        this.ViewState["OrderClause"] = this.ViewState["OrderColumn"];
    }

    private void OrderClassClause()
    {
        // Replaces the initial " Desc " from Page_Load once the box changes; checked sorts
        // descending.
        this.ViewState["OrderClass"] = this.cbIsInverted.Checked ? "DESC" : "ASC";
    }

    protected void btn_setPageSize_Click(object sender, EventArgs e)
    {
        try
        {
            pager.PageSize = Convert.ToInt32(this.txtPageSize.Text);
        }
        catch (System.Exception)
        {
        }
        bindData();
    }



    protected void ddlOrderClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.OrderClause();
        bindData();
    }

    protected void cbisInverted_CheckedChanged(object sender, EventArgs e)
    {
        this.OrderClassClause();
        bindData();
    }


    protected void btn_deleteAllSelect_Click(object sender, EventArgs e)
    {
        // Gives an unquoted list of PID keys, such as "4,9", from the checked rows on the current
        // page.
        string pid = Oper.AllSelectItem(this.View_ProjectInfo, "cbSelect", "PID", false);
        bool flag = DataOper.Project.DeleteAll(pid);
        if (flag)
        {
            pageCount(this.ViewState["WhereClause"].ToString());
            bindData();
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败！") + "");
        }
    }

    protected void btn_executeOut_Click(object sender, EventArgs e)
    {
        string pid = Oper.AllSelectItem(this.View_ProjectInfo, "cbSelect", "PID", false);
        DataSet ds = DataOper.Project.ExcalOut(pid);
        Oper.ExportDsToXls(this.Page, "导出项目信息", ds);
    }




    protected void searchPage_PageChanged(object sender, EventArgs e)
    {
        bindData();
    }



    protected void View_ProjectInfo_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Navigation commands redirect with the row id from CommandArgument; only "delt" stays on
        // this page and recounts.
        if (e.CommandName == "look")
        {
            Response.Redirect("N13LookProject.aspx?id=" + e.CommandArgument + "");
        }
        else if (e.CommandName == "NewFunction")
        {
            Response.Redirect("N13NewFunction.aspx?id=" + e.CommandArgument + "");
        }
        else if (e.CommandName == "Update")
        {
            Response.Redirect("N13ProjectUpdate.aspx?id=" + e.CommandArgument + "");
        }
        else if (e.CommandName == "delt")
        {
            string id = e.CommandArgument.ToString();
            bool flag = DataOper.Project.Delete(id);
            if (flag)
            {
                pageCount(this.ViewState["WhereClause"].ToString());
                bindData();
            }
            else
            {
                Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除操作失败！") + "");
            }
        }
    }
    /// <summary>
    /// Rebinds with the stored clauses and the existing record count, without recounting.
    /// </summary>
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        bindData();
    }
}
