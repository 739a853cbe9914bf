/*
 * Lets a signed-in programmer search for projects by name and lists each project's functions,
 * marking the completed ones. The query button passes its rows to the outer repeater. Each outer
 * row's item event uses that row's PID to load and bind its own inner function repeater. Each
 * inner row's item event then compares the function's state with the complete value and shows the
 * label if they match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Programmer_N13ProjectLook : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The PUser session test runs only on the first request. Postbacks skip it.
        if (!IsPostBack)
        {
            if (Session["PUser"] == null)
            {
                Response.Redirect("../Login/Login.aspx");
            }
        }
    }
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        string projectName = this.txtProjectName.Text;
        // An empty box skips both the query and the bind, so the repeater keeps the items it
        // already shows.
        if (projectName != "")
        {
            FillProject(DataOper.Project.getProjectNameOFInfo(projectName));//按项目名称查询
        }
    }
     private void FillProject(DataTable table)
    {
        rptProject.DataSource = table;
        rptProject.DataBind();
    }
     protected void RepeaterProject_ItemDataBound(object sender, RepeaterItemEventArgs e)
     {
         // Header, footer and separator rows have no DataItem, so only data rows are handled.
         if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
         {
             Repeater rptFunction = (Repeater)e.Item.FindControl("rptFunction");
             DataRowView drv = (DataRowView)e.Item.DataItem;
             // The PID column of the name query feeds the per-project function lookup.
             string projectID = drv["PID"].ToString();
             rptFunction.DataSource = DataOper.Function.GetProgrammerLookInfo(projectID);
             rptFunction.DataBind();
         }
     }
     protected void rptFunction_ItemDataBound(object sender, RepeaterItemEventArgs e)
     {
         if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
         {
             DataRowView drv = (DataRowView)e.Item.DataItem;
             // The state is trimmed so that padded stored values still match the complete
             // constant.
             string state = drv["state"].ToString().Trim();
             if (state == DataOper.FunctionType.complete)
             {
                 Label labComplete = (Label)e.Item.FindControl("labComplete");
                 labComplete.Visible = true;
             }
         }
     }
}
