<%@ Page Language="C#" CodeFile="N13ProjectUpdate.aspx.cs" Inherits="Admin_N13ProjectUpdate" %>
<html>
<head runat="server"><title>修改项目</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>修改项目</h3>
        <p>项目名称 <asp:TextBox ID="txtProjectName" runat="server" />
            开始日期 <asp:TextBox ID="txtStartDate" runat="server" /> 结束日期 <asp:TextBox ID="txtEndDate" runat="server" />
            语言 <asp:DropDownList ID="ddlLanauger" runat="server" /> 数据库 <asp:DropDownList ID="ddlServer" runat="server" /></p>
        <p>网址 <asp:TextBox ID="txtUrl" runat="server" /> <asp:CheckBox ID="cbXF" runat="server" Text="续费" />
            金额 <asp:TextBox ID="txtAmount" runat="server" /> 客户回款 <asp:TextBox ID="txtKHCustmer" runat="server" /></p>
        <p>分期 <asp:TextBox ID="txtNewFQ1" runat="server" Columns="6" /> <asp:TextBox ID="txtNewFQ2" runat="server" Columns="6" />
            <asp:TextBox ID="txtNewFQ3" runat="server" Columns="6" /> <asp:TextBox ID="txtNewFQ4" runat="server" Columns="6" />
            <asp:TextBox ID="txtNewFQ5" runat="server" Columns="6" /></p>
        <p>客户 <asp:HiddenField ID="hfCustomerID" runat="server" /><asp:TextBox ID="txtCustomer" runat="server" />
            <asp:TextBox ID="txtCustCity" runat="server" /> <asp:TextBox ID="txtCustPhone" runat="server" /> <asp:TextBox ID="txtCustQQ" runat="server" />
            程序员 <asp:HiddenField ID="hfProgrammerID" runat="server" /><asp:TextBox ID="txtProgrammer" runat="server" /></p>
        <p><asp:Button ID="btn_Update" runat="server" Text="保存" OnClick="btn_Update_Click" /></p>
        <h4>功能</h4>
        <asp:Repeater ID="rptFunction" runat="server" OnItemDataBound="rptFunction_ItemDataBound">
            <ItemTemplate>
                <p><%# Eval("FDate") %> <a href='N13FunctionUpdate.aspx?id=<%# Eval("FID") %>&amp;pid=<%# Request["id"] %>'><%# Eval("FunctionContent") %></a>
                    <asp:Label ID="rptLabState" runat="server" />
                    <asp:Button ID="btnFunctionDelete" runat="server" Text="删除" CommandArgument='<%# Eval("FID") %>' OnClick="FunctionDelete_Click" /></p>
            </ItemTemplate>
        </asp:Repeater>
        <script>
            var customerFields = ['', 'hfCustomerID', 'txtCustomer', 'txtCustCity', 'txtCustPhone', 'txtCustQQ'];
            var programmerFields = ['', 'hfProgrammerID', '', 'txtProgrammer'];
        </script>
        <!-- #include file="N13PickCustomerProgrammer.inc" -->
    </form>
</body>
</html>
