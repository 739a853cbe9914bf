/*
 * Shows one project, picked by the request's id, which is kept in ViewState so postbacks reuse it.
 * FillData reads the project row and its function list. A missing id or an unknown project sends
 * the user to N13NewProject.aspx. The function repeater colours each row's state label, and the
 * buttons delete the project, open the update page with the same id, or reload the data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;


public partial class Admin_N13LookNewProejct : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            // Request[...] searches the query string, form, cookies and server variables, so the
            // id is not limited to the query string.
            object id = this.Request["id"];
            if (id != null)
            {
                // Stored here because later clicks run as postbacks and never read the request
                // again.
                ViewState["id"] = id;

                FillData();
            }
            else
            {
                Server.Transfer("N13NewProject.aspx");
            }
        }
    }



    private void FillProjectInfo(DataRow row)
    {
        labAmount.Text = row["PAmount"].ToString();
        labCustCity.Text = row["PCity"].ToString();
        labCustomer.Text = row["UserName"].ToString();
        labCustPhone.Text = row["Phone"].ToString();
        labCustQQ.Text = row["QQ"].ToString();
        labEndDate.Text = row["PEndDate"].ToString();
        labFQAmount.Text = row["PFQAmount"].ToString();
        labKHCustmer.Text = row["PCustomerHK"].ToString();
        labLanauger.Text = row["PLanguage"].ToString();
        labProgrammer.Text = row["PGName"].ToString();
        labProjectName.Text = row["PName"].ToString();
        labServer.Text = row["PDataServer"].ToString();
        labStartDate.Text = row["PStartDate"].ToString();
        labUrl.Text = row["PURL"].ToString();
        // Convert.ToBoolean throws on DBNull, so PIsXF must hold a value.
        labXF.Checked = Convert.ToBoolean(row["PIsXF"]);
    }


    private void FillFunctionInfo(DataTable table)
    {
        this.RepeaterFunction.DataSource = table;
        this.RepeaterFunction.DataBind();
    }


    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        bool flag = DataOper.Project.Delete(this.ViewState["id"].ToString());
        if (flag)
        {
            Response.Redirect("N13ProjectManager.aspx");
        }
        else
        {
            Server.Transfer("N13Eorr.aspx?Message=" + Server.UrlEncode("删除项目失败！") + "");
        }
    }
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        Server.Transfer("N13ProjectUpdate.aspx?id=" + this.ViewState["id"] + "");
    }

    protected void RepeaterFunction_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            Label lab = (Label)e.Item.FindControl("rptLabState");
            DataRowView row = (DataRowView)e.Item.DataItem;
            string state = row["state"].ToString();

            // A state other than FunctionType.New or complete leaves the label as the template set
            // it.
            if (state == DataOper.FunctionType.New)
            {
                lab.ForeColor = System.Drawing.Color.Red;
                lab.Text = "未完成";
            }
            else if (state == DataOper.FunctionType.complete)
            {
                lab.ForeColor = Color.Green;
                lab.Text = "完成";
            }
        }

    }
    protected void btnXX_Click(object sender, EventArgs e)
    {
        FillData();
    }


    private void FillData()
    {
        DataRow row = DataOper.Project.SelectIdInfo(this.ViewState["id"].ToString());
        // When the project has no row, the page moves to the new-project page instead of binding
        // empty labels.
        if (row == null)
        {
            Server.Transfer("N13NewProject.aspx");
            return;
        }
        this.FillProjectInfo(row);
        FillFunctionInfo(DataOper.Function.SelectFunction(this.ViewState["id"].ToString()));




    }
}
