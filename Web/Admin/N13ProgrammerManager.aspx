<%@ Page Language="C#" CodeFile="N13ProgrammerManager.aspx.cs" Inherits="Admin_N13ProgrammerManager" %>
<html>
<head runat="server"><title>人员管理</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>人员管理</h3>
        <p>姓名 <asp:TextBox ID="txtQueryPGName" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
            每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> <asp:Button ID="btn_setPageSize" runat="server" Text="设置" OnClick="btn_setPageSize_Click" /></p>
        <asp:GridView ID="viewProgrammer" runat="server" DataKeyNames="PGID" OnRowCommand="viewProgrammer_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbSelect" runat="server" />
                        <input type="button" value="修改" onclick="copyRow(this, ['', 'hfUpdatePG', 'ddlUpdateDepartment', 'txtUpdatePGName', 'txtUpdateAddress', 'txtUpdatePhone'])" />
                        <asp:Button ID="btnDelt" runat="server" Text="删除" CommandName="Delt" CommandArgument='<%# Eval("PGID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="searchPage_PageChanged" />
        <p><asp:Button ID="btn_deleteAllSelect" runat="server" Text="删除选中" OnClick="btn_deleteAllSelect_Click" />
            <asp:Button ID="btn_executeOut" runat="server" Text="导出Excel" OnClick="btn_executeOut_Click" /></p>
        <p>新增：部门 <asp:DropDownList ID="ddlInsertDepartment" runat="server" /> 姓名 <asp:TextBox ID="txtInsertPName" runat="server" />
            地址 <asp:TextBox ID="txtInsertAddress" runat="server" /> 电话 <asp:TextBox ID="txtInsertProgrammerPhone" runat="server" />
            <asp:Button ID="btnInsertProgrammer" runat="server" Text="新增" OnClick="btnInsertProgrammer_Click" /></p>
        <p>修改：<asp:HiddenField ID="hfUpdatePG" runat="server" />部门 <asp:DropDownList ID="ddlUpdateDepartment" runat="server" />
            姓名 <asp:TextBox ID="txtUpdatePGName" runat="server" /> 地址 <asp:TextBox ID="txtUpdateAddress" runat="server" />
            电话 <asp:TextBox ID="txtUpdatePhone" runat="server" /> <asp:Button ID="btnUpdatePg" runat="server" Text="修改" OnClick="btnUpdatePg_Click" /></p>
    </form>
</body>
</html>
