/*
 * Shows the signed-in programmer's projects, each with a nested list of its functions, and lets
 * them mark a new function as complete. On first load the programmer ID is copied from session
 * into view state and drives every later reload. Binding the outer project repeater fires its item
 * handler, which binds the inner function repeater per project; the inner handler then shows
 * either a completed label or a complete button for each function.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class N13CurrentProject : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on the first request; postbacks rely on view state to keep the
        // repeaters populated.
        if (!IsPostBack)
        {
            if (Session["PUser"] == null)
            {
                // Response.Redirect ends the response by default, so the lines below are skipped
                // when no user is in session.
                Response.Redirect("../Login/Login.aspx");
            }
            // The ID is kept in view state so the click handler can reload the data on a postback.
            this.ViewState["PGID"] = Session["PUser"];
            FillProject(DataOper.Project.getProgrammerLookInfo(this.ViewState["PGID"].ToString()));    
        }
        
    }
    private void FillProject(DataTable table)
    {
        rptProject.DataSource = table;
        rptProject.DataBind();
    }
    protected void btnComplete_OnClick(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        string functionID = button.CommandArgument;
        // The button's CommandArgument carries the function ID, which is set from the markup.
        bool success = DataOper.Function.CompelteFunction(functionID, DataOper.FunctionType.complete);
        if (!success)
        {
            // On failure, control moves to the error page with an encoded message and the list is
            // not reloaded.
            Server.Transfer("../Admin/N13Eorr.aspx" + "?Message=" + Server.UrlEncode("操作失败") + "");
            return;
        }
        FillProject(DataOper.Project.getProgrammerLookInfo(this.ViewState["PGID"].ToString()));    
    }
     protected void RepeaterProject_ItemDataBound(object sender, RepeaterItemEventArgs e)
     {
         // Header, footer and separator items carry no data row, so only data items are bound.
         if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
         {
             Repeater rptFunction = (Repeater)e.Item.FindControl("rptFunction");
             DataRowView drv = (DataRowView)e.Item.DataItem;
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
             // State is trimmed before comparing, and any state other than complete or New shows
             // neither control.
             string state = drv["state"].ToString().Trim();
             if (state == DataOper.FunctionType.complete)
             {
                 Label labComplete = (Label)e.Item.FindControl("labComplete");
                 labComplete.Visible = true;
             }
             else if (state == DataOper.FunctionType.New)
             {
                 Button btnComplete = (Button)e.Item.FindControl("btnComplete");
                 btnComplete.Visible = true;
             }
         }
     }
}
