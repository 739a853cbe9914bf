<%@ Page Language="C#" CodeFile="N13CustomerManager.aspx.cs" Inherits="Admin_N13CustomerManager" %>
<html>
<head runat="server"><title>客户管理</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>客户管理</h3>
        <p>客户名 <asp:TextBox ID="txtCustomerName" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
            每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> <asp:Button ID="btn_setPageSize" runat="server" Text="设置" OnClick="btn_setPageSize_Click" /></p>
        <asp:GridView ID="viewCustomer" runat="server" DataKeyNames="UserID" OnRowCommand="viewCustomer_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbSelect" runat="server" />
                        <input type="button" value="修改" onclick="copyRow(this, ['', 'hfCustomerID', 'txtUpdateXQZ', 'txtUpdatePCity', 'txtUpdatePhone', 'txtUpdateQQ'])" />
                        <asp:Button ID="btnDelt" runat="server" Text="删除" CommandName="Delt" CommandArgument='<%# Eval("UserID") %>' />
                        <asp:Button ID="btnLook" runat="server" Text="查看" CommandName="Look" CommandArgument='<%# Eval("UserID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="searchPage_PageChanged" />
        <p><asp:Button ID="btn_deleteAllSelect" runat="server" Text="删除选中" OnClick="btn_deleteAllSelect_Click" />
            <asp:Button ID="btn_executeOut" runat="server" Text="导出Excel" OnClick="btn_executeOut_Click" /></p>
        <p>新增：客户名 <asp:TextBox ID="txtinsertXQZ" runat="server" /> 省-市 <asp:TextBox ID="txtInsertPCity" runat="server" />
            电话 <asp:TextBox ID="txtInsertPhone" runat="server" /> QQ <asp:TextBox ID="txtInsertQQ" runat="server" />
            <asp:Button ID="btnInsertCustomer" runat="server" Text="新增" OnClick="btnInsertCustomer_Click" /></p>
        <p>修改：<asp:HiddenField ID="hfCustomerID" runat="server" />客户名 <asp:TextBox ID="txtUpdateXQZ" runat="server" />
            省-市 <asp:TextBox ID="txtUpdatePCity" runat="server" /> 电话 <asp:TextBox ID="txtUpdatePhone" runat="server" />
            QQ <asp:TextBox ID="txtUpdateQQ" runat="server" /> <asp:Button ID="btnIUCustomer" runat="server" Text="修改" OnClick="btnIUCustomer_Click" /></p>
    </form>
</body>
</html>
