/*
 * Shows a list of projects for the customer given by the id query value, with each project's
 * functions nested inside it. Page_Load binds rptProject once. As each project row binds,
 * RepeaterProject_ItemDataBound fetches that project's functions by PID into its inner
 * rptFunction, and that repeater's own ItemDataBound shows labComplete for functions in the
 * complete state.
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

public partial class Admin_N13CustomerProject : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            object customerid = Request["id"];
            if (customerid == null)
            {
                // Server.Transfer ends this request, so the project load below runs only when id
                // is present.
                Server.Transfer("N13ProjectManager.aspx");
            }
            FillProject(DataOper.Project.getUserProjectInfo(Request["id"]));
        }
    }

    private void FillProject(DataTable table)
    {
        rptProject.DataSource = table;
        rptProject.DataBind();
    }
    protected void RepeaterProject_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only item and alternating item
        // rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Repeater rptFunction = (Repeater)e.Item.FindControl("rptFunction");
            DataRowView drv = (DataRowView)e.Item.DataItem;
            string pid = drv["PID"].ToString();
            rptFunction.DataSource = DataOper.Function.GetProgrammerLookInfo(pid);
            rptFunction.DataBind();
        }

    }
    protected void rptFunction_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            string state = drv["state"].ToString();
            if (state == DataOper.FunctionType.complete)
            {

                Label labComplete = (Label)e.Item.FindControl("labComplete");
                labComplete.Visible = true;
            }
        }
    }
}
