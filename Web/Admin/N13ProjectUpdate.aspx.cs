/*
 * Edits one project, chosen by the id query value. The first load fills the server, language and
 * department dropdowns and loads the project's fields and function list. It also binds the
 * customer and programmer pick lists and marks those text boxes read-only. The project's customer
 * and programmer travel as IDs in hfCustomerID and hfProgrammerID, which the insert buttons
 * overwrite with a new record's ID. btn_Update_Click sends those IDs with the form fields to
 * DataOper.Project.Update, and failures transfer to N13Eorr.aspx with a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;

public partial class Admin_N13ProjectUpdate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsLogin.AdminIsLogin(this.Page))
        {
            return;
        }
        if (!IsPostBack)
        {
            string pid = Request["id"];
            if (pid == null)
            {
                // Server.Transfer ends this request, so the loading below runs only when id is
                // present.
                Server.Transfer("N13NewProject.aspx");
            }
            //填充下拉菜单
            DataOper.ServerAndLanauage.FillServer(ddlServer);
            // Both dropdowns are filled before FillValue, which assigns their Text from the stored
            // project; setting Text selects the matching item, so the items must already exist.
            DataOper.ServerAndLanauage.FillLanauge(ddlLanauger);
            FillValue();
            FillFunction();
            DataOper.Department.FillDepartment(ddlDepartment);

            FillCustomerSelectView(DataOper.Customer.FillSelectView());
            FillProgrammerSelectView(DataOper.Programmer.SelectFill());
            setReadOnly();
        }
    }
    /// <summary>
    /// 从数据库读取数据并填充
    /// </summary>
    private void FillValue()
    {
        string pid = Request["id"];
        // SelectIdInfo returns a single row. Its UserID and PGID go into hidden fields, so the
        // later update keeps the same customer and programmer unless an insert replaces them.
        DataRow dr = DataOper.Project.SelectIdInfo(pid);
        hfCustomerID.Value = dr["UserID"].ToString();
        hfProgrammerID.Value = dr["PGID"].ToString();
        txtAmount.Text = dr["PAmount"].ToString();
        txtCustCity.Text = dr["PCity"].ToString();
        txtCustomer.Text = dr["UserName"].ToString();
        txtCustPhone.Text = dr["Phone"].ToString();
        txtCustQQ.Text = dr["QQ"].ToString();
        txtEndDate.Text = dr["PEndDate"].ToString();
        string PFQAmount = dr["PFQAmount"].ToString();
        // The stored amounts are a comma-joined list spread over the five boxes by position. For
        // example, 100,200 fills txtNewFQ1 and txtNewFQ2 and leaves the rest as they are, while an
        // empty value yields one empty part and blanks txtNewFQ1. The list holds five boxes, so
        // the stored value must have at most five parts.
        string[] sArray = PFQAmount.Split(',');
        List<TextBox> lsPFQAmount = new List<TextBox>();
        lsPFQAmount.Add(txtNewFQ1);
        lsPFQAmount.Add(txtNewFQ2);
        lsPFQAmount.Add(txtNewFQ3);
        lsPFQAmount.Add(txtNewFQ4);
        lsPFQAmount.Add(txtNewFQ5);
        for (int i = 0; i < sArray.Length; i++)
        {
            lsPFQAmount[i].Text = sArray[i];
        }
        txtKHCustmer.Text = dr["PCustomerHK"].ToString();
        ddlLanauger.Text = dr["PLanguage"].ToString();
        txtProgrammer.Text = dr["PGName"].ToString();
        txtProjectName.Text = dr["PName"].ToString();
        ddlServer.Text = dr["PDataServer"].ToString();
        txtStartDate.Text = dr["PStartDate"].ToString();
        txtUrl.Text = dr["PURL"].ToString();
        // PIsXF must convert to a Boolean to drive the checkbox; on save the checkbox maps back to
        // UrlXFType.XF or NotXF.
        cbXF.Checked = Convert.ToBoolean(dr["PIsXF"]);


    }

    private void FillFunction()
    {
        string pid = Request["id"];
        rptFunction.DataSource = DataOper.Function.SelectFunction(pid);
        rptFunction.DataBind();
    }
    protected void rptFunction_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label rptLabState = (Label)e.Item.FindControl("rptLabState");
            DataRowView drv = (DataRowView)e.Item.DataItem;
            string state = drv["state"].ToString();
            // States other than New and complete leave the label as it is in the markup.
            if (state == DataOper.FunctionType.New)
            {
                rptLabState.ForeColor = System.Drawing.Color.Red;
                rptLabState.Text = "未完成";
            }
            else if (state == DataOper.FunctionType.complete)
            {
                rptLabState.ForeColor = System.Drawing.Color.Green;
                rptLabState.Text = "完成";
            }
        }
    }
    protected void FunctionDelete_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        // Each delete button carries its function's ID as CommandArgument; after a successful
        // delete the list is rebound from the database.
        string fid = button.CommandArgument;
        bool flag = DataOper.Function.Delete(fid);
        if (!flag)
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("删除功能失败！") + "");
        }
        else
        {
            FillFunction();
        }
    }
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        #region  核心代码
        string pStartDate = txtStartDate.Text;
        string pEndDate = txtEndDate.Text;
        string pLanauge = ddlLanauger.Text;
        string pDataServer = ddlServer.Text;
        // Both branches give the trimmed text, and an empty box stays empty.
        string pUrl = txtUrl.Text == "" ? "" : txtUrl.Text.Trim();
        string pIsXF = cbXF.Checked ? DataOper.UrlXFType.XF : DataOper.UrlXFType.NotXF;
        string pName = txtProjectName.Text.Trim();
        string userid = hfCustomerID.Value;
        string pAmount = txtAmount.Text.Trim();
        string pFQAmount ;
        string FQAmount1 = txtNewFQ1.Text.Trim();
        string FQAmount2 = txtNewFQ2.Text.Trim();
        string FQAmount3 = txtNewFQ3.Text.Trim();
        string FQAmount4 = txtNewFQ4.Text.Trim();
        string FQAmount5 = txtNewFQ5.Text.Trim();
        StringBuilder sb = new StringBuilder();
        // Only non-empty boxes are joined, each later one after a comma, so 100, blank, 300 gives
        // 100,300; FillValue splits that compacted string back on the next load.
        if (FQAmount1 != "")
        {
            sb.Append(FQAmount1);
        }
        if (FQAmount2 != "")
        {
            sb.Append(',');
            sb.Append(FQAmount2);
        }
        if (FQAmount3 != "")
        {
            sb.Append(',');
            sb.Append(FQAmount3);
        }
        if (FQAmount4 != "")
        {
            sb.Append(',');
            sb.Append(FQAmount4);
        }
        if (FQAmount5 != "")
        {
            sb.Append(',');
            sb.Append(FQAmount5);
        }
        pFQAmount = sb.ToString();
        string pCustomerHK = txtKHCustmer.Text.Trim();
        string pgid = hfProgrammerID.Value;
        #endregion
        // The project ID is read again from the query string, so the postback must keep it in the
        // URL.
        bool flag = DataOper.Project.Update(pStartDate, pEndDate, pLanauge, pDataServer, pUrl, pIsXF, pName, userid, pAmount, pFQAmount, pCustomerHK, pgid, Request["id"].ToString());
        if (flag)
        {
            // On success a script sends the browser back two history entries instead of a server
            // redirect.
            Response.Write("<script>javascript:history.go(-2)</script>");
        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("修改项目失败！") + "");
        }
    }
    /// <summary>
    /// 新增客户按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnInsertCustomer_Click(object sender, EventArgs e)
    {

        string name = txtInsertXQZ.Text.Trim();
        string pcity = txtInsertPCity.Text.Trim();
        string phone = txtInsertPhone.Text.Trim();
        string qq = txtInsertQQ.Text.Trim();
        // InsertReturnID signals failure with -1. Otherwise the new ID replaces the customer in
        // hfCustomerID, so the next update links the project to the new customer.
        int cID = DataOper.Customer.InsertReturnID(name, pcity, phone, qq);
        if (cID != -1)
        {
            hfCustomerID.Value = cID.ToString();
        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("新增客户失败") + "");
        }
    }
    protected void btnCustomerQuery_Click(object sender, EventArgs e)
    {
        string username = txtQueryCustomer.Text.Trim();
        // An empty search term is still sent to NameSelectQuery here, unlike on the customer
        // manager page.
        FillCustomerSelectView(DataOper.Customer.NameSelectQuery(username));
    }
    protected void btnQueryProgrammer_Click(object sender, EventArgs e)
    {
        string username = txtQueryProgrammer.Text.Trim();
        FillProgrammerSelectView(DataOper.Programmer.NameSelectQuery(username));
    }
    protected void btnInsertProgrammer_Click(object sender, EventArgs e)
    {

        string PGName = txtInsertPName.Text.Trim();
        string PGPhone = txtInsertProgrammerPhone.Text.Trim();
        string PGAddress = txtInsertAddress.Text.Trim();

        // The new programmer goes into the department selected in ddlDepartment.
        string departId = ddlDepartment.SelectedValue;

        int proID = DataOper.Programmer.InsertReturnID(PGName, PGAddress, PGPhone, departId);
        if (proID != -1)
        {
            hfProgrammerID.Value = proID.ToString();
        }
        else
        {
            Server.Transfer(@"N13Eorr.aspx?Message=" + Server.UrlEncode("新增程序员失败") + "");
        }
    }
    private void setReadOnly()
    {
        // readonly is added as an HTML attribute rather than through the ReadOnly property; the
        // browser blocks typing, while the server still takes whatever value is posted.
        txtCustomer.Attributes["readonly"] = "readonly";
        txtCustPhone.Attributes["readonly"] = "readonly";

        txtCustCity.Attributes["readonly"] = "readonly";
        txtCustQQ.Attributes["readonly"] = "readonly";

        txtProgrammer.Attributes["readonly"] = "readonly";
    }
    private void FillCustomerSelectView(DataTable table)
    {
        viewSelectCustomer.DataSource = table;
        viewSelectCustomer.DataBind();
    }
    private void FillProgrammerSelectView(DataTable table)
    {
        viewSelectProgrammer.DataSource = table;
        viewSelectProgrammer.DataBind();
    }
}
