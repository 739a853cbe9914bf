<%@ Page Language="C#" CodeFile="N13DepartmentManager.aspx.cs" Inherits="Admin_N13DepartmentManager" %>
<html>
<head runat="server"><title>部门管理</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>部门管理</h3>
        <asp:GridView ID="viewDepartment" runat="server" DataKeyNames="DID" OnRowCommand="viewDepartment_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <input type="button" value="修改" onclick="copyRow(this, ['', 'hfUpdateID', 'txtUpdateDepartment'])" />
                        <asp:Button ID="btnDelt" runat="server" Text="删除" CommandName="Delt" CommandArgument='<%# Eval("DID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="searchPage_PageChanged" />
        <p>新增部门 <asp:TextBox ID="txtDepartmentName" runat="server" />
            <asp:Button ID="btnAddDepartment" runat="server" Text="新增" OnClick="btnAddDepartment_Click" /></p>
        <p>修改部门 <asp:HiddenField ID="hfUpdateID" runat="server" /><asp:TextBox ID="txtUpdateDepartment" runat="server" />
            <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" /></p>
    </form>
</body>
</html>
