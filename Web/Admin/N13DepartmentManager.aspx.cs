/*
 * Admin page for departments: a paged grid with add, rename and delete. All changes go through
 * DataOper.Department. On success they rebind the current page through bindView, which passes the
 * pager along; on failure the request is transferred to N13Eorr.aspx with a message. pageCount
 * sets the pager's total only on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class Admin_N13DepartmentManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            pageCount();
            bindView();
        }
    }
    private void pageCount()
    {
        pager.RecordCount = DataOper.Department.SelectCount();
    }
    private void bindView()
    {
        // Select receives the pager itself, so the rows bound depend on its current settings.
        viewDepartment.DataSource=DataOper.Department.Select(pager);
        viewDepartment.DataBind();
    }
    protected void btnAddDepartment_Click(object sender, EventArgs e)
    {
        string departmentName = txtDepartmentName.Text.Trim();
        // A blank or whitespace-only name is ignored without any message.
        if (departmentName != "")
        {

            bool flag = DataOper.Department.Insert(departmentName);
            if (flag)
            {
                // Only the grid is rebound, so pager.RecordCount keeps the total set at first
                // load.
                bindView();
            }
            else
            {
                Server.Transfer(@"N13Eorr.aspx?Message="+ Server.UrlEncode("新增部门操作失败！")+"");
            }
        }
    }
    protected void viewDepartment_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delt")
        {
            string departId = e.CommandArgument.ToString();
            bool flag = DataOper.Department.Delete(departId);
            if (flag)
            {
                bindView();
            }
            else
            {
                Server.Transfer(@"N13Eorr.aspx?Message="+ Server.UrlEncode("删除操作失败！")+"");
            }
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        string departmentName = txtUpdateDepartment.Text.Trim();
        if (departmentName != "")
        {
            // hfUpdateID holds the department chosen for renaming; an empty new name skips the
            // update entirely.
            string departId = hfUpdateID.Value;
            bool flag = DataOper.Department.Update(departmentName, departId);
            if (flag)
            {
                bindView();
            }
            else
            {
                Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("修改失败！") + "");
            }
        }
    }
    protected void searchPage_PageChanged(object sender, EventArgs e)
    {
        bindView();
    }
}
