/*
 * Form for creating a project. On first load it fills the language, server and department lists
 * and the customer and programmer pickers, and makes the picked-value boxes read-only. A customer
 * or programmer is either searched and picked or inserted inline, and the chosen id is kept in a
 * hidden field that the submit reads. Submit gathers the fields, joins up to five instalment
 * amounts, optionally saves a zip or rar attachment under a time-stamped name, calls
 * Project.Insert, and redirects to the new project's page or to the error page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
public partial class N13NewProject : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            DataOper.ServerAndLanauage.FillLanauge(this.ddlNewLanuage);
            DataOper.ServerAndLanauage.FillServer(this.ddlNewSqlServer);
            DataOper.Department.FillDepartment(this.ddlDepartment);
            this.FillCustomerSelectView(DataOper.Customer.FillSelectView());
            this.FillProgrammerSelectView(DataOper.Programmer.SelectFill());
            setReadOnly();
        }
    }



    /// <summary>
    /// Set as an HTML attribute rather than the ReadOnly property, so the browser blocks typing but
    /// still posts the value, and the server keeps reading it.
    /// </summary>
    private void setReadOnly()
    {
        this.txtNewXQZ.Attributes["readonly"] = "readonly";
        this.txtNewPhone.Attributes["readonly"] = "readonly";
        this.txtNewCity.Attributes["readonly"] = "readonly";
        this.txtNewQQ.Attributes["readonly"] = "readonly";
        this.txtNewProgrammer.Attributes["readonly"] = "readonly";
    }


    private void FillCustomerSelectView(System.Data.DataTable table)
    {
        this.viewSelectCustomer.DataSource = table;
        this.viewSelectCustomer.DataBind();
    }

    private void FillProgrammerSelectView(System.Data.DataTable table)
    {
        this.viewSelectProgrammer.DataSource = table;
        this.viewSelectProgrammer.DataBind();
    }
    protected void btnNewProejctSubmit_Click(object sender, EventArgs e)
    {

        string startDate = this.txtNewStartDate.Text;
        string EndDate = this.txtNewEndDate.Text;
        string title = this.txtNewProjectName.Text.Trim();
        string isXf = cbNewIsXF.Checked ? DataOper.UrlXFType.XF : DataOper.UrlXFType.NotXF;
        string lanauge = this.ddlNewLanuage.Text;
        string service = this.ddlNewSqlServer.Text;
        string url = txtNewUrl.Text == "" ? "" : "http://www." + txtNewUrl.Text.Trim() + ".com";



        string Amount = this.txtNewProjectAmount.Text.Trim();
        string FQAmount1 = this.txtNewFQ1.Text.Trim();
        string FQAmount2 = this.txtNewFQ2.Text.Trim();
        string FQAmount3 = this.txtNewFQ3.Text.Trim();
        string FQAmount4 = this.txtNewFQ4.Text.Trim();
        string FQAmount5 = this.txtNewFQ5.Text.Trim();

        // Non-empty amounts are joined in order with commas; example 100, blank, 200 gives
        // "100,200".
        StringBuilder all = new StringBuilder();


        if (FQAmount1 != "")
        {
            all.Append(FQAmount1);
        }
        if (FQAmount2 != "")
        {
            all.Append(',');
            all.Append(FQAmount2);
        }
        if (FQAmount3 != "")
        {
            all.Append(',');
            all.Append(FQAmount3);
        }
        if (FQAmount4 != "")
        {
            all.Append(',');
            all.Append(FQAmount4);
        }
        if (FQAmount5 != "")
        {
            all.Append(',');
            all.Append(FQAmount5);
        }
        string FQAmount = all.ToString();
        string KHCustomer = this.txtNewCustomerHK.Text.Trim();
        string customerID = this.hfCustomerID.Value;
        string programmerID = this.hfProgrammerID.Value;
        string functionContent = content.Value;
        string fujian = "";
        if (FileUpload.FileName != "")
        {
            // The millisecond timestamp prefix puts repeated uploads of the same name in distinct
            // files, unless they fall in the same millisecond.
            fujian = Oper.DateTimeID() + FileUpload.FileName;
            try
            {
                // The extension match is case-sensitive, so both cases are listed and a mixed case
                // such as .Zip is refused. A wrong type or a file over 10 MB throws, and
                // Response.Redirect ends the request, so the project is not inserted.
                Oper.Upload(FileUpload, new string[] { ".rar", ".zip", ".RAR", ".ZIP" }, 10, Server.MapPath("~/Admin/fujian/"), fujian);

            }
            catch (System.Exception ex)
            {
                Response.Redirect("N13Eorr.aspx?Message=" + Server.UrlEncode(ex.Message) + "");
            }
        }


        int returnPID = DataOper.Project.Insert(startDate, EndDate, lanauge, service, url, isXf, title, customerID, Amount, FQAmount, KHCustomer, programmerID, fujian, functionContent);


        // -1 is treated as failure, and any other value is used as the new project's id in the
        // redirect.
        if (returnPID != -1)
        {
            Response.Redirect("N13LookProject.aspx?id=" + returnPID + "");
        }
        else
        {
            Response.Redirect("N13Eorr.aspx?Message=" + Server.UrlEncode("新增项目失败！") + "");
        }
    }


    protected void btnInsertCustomer_Click(object sender, EventArgs e)
    {
        string name = txtInsertXQZ.Text.Trim();
        string city = txtInsertPCity.Text.Trim();
        string phone = txtInsertPhone.Text.Trim();
        string QQ = txtInsertQQ.Text.Trim();

        int cID = DataOper.Customer.InsertReturnID(name, city, phone, QQ);

        if (cID != -1)
        {
            // The hidden field's posted value carries this id across postbacks to the later
            // submit.
            this.hfCustomerID.Value = cID.ToString();
        }
        else
        {
            Response.Redirect("N13Eorr.aspx?Message=" + Server.UrlEncode("新增客户失败") + "");
        }
    }


    protected void btnCustomerQuery_Click(object sender, EventArgs e)
    {
        string name = this.txtQueryCustomer.Text.Trim();
        this.FillCustomerSelectView(DataOper.Customer.NameSelectQuery(name));
    }

    protected void btnQueryProgrammer_Click(object sender, EventArgs e)
    {
        string name = this.txtQueryProgrammer.Text.Trim();
        this.FillProgrammerSelectView(DataOper.Programmer.NameSelectQuery(name));
    }

    protected void btnInsertProgrammer_Click(object sender, EventArgs e)
    {
        string name = this.txtInsertPName.Text.Trim();
        string phone = this.txtInsertProgrammerPhone.Text.Trim();
        string address = this.txtInsertAddress.Text.Trim();
        string depart = this.ddlDepartment.SelectedValue;

        int proID = DataOper.Programmer.InsertReturnID(name, address, phone, depart);

        if (proID != -1)
        {
            this.hfProgrammerID.Value = proID.ToString();
        }
        else
        {
            Response.Redirect("N13Eorr.aspx?Message=" + Server.UrlEncode("新增程序员失败") + "");
        }
    }
}
