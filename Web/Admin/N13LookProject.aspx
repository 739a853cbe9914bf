<%@ Page Language="C#" CodeFile="N13LookProject.aspx.cs" Inherits="Admin_N13LookNewProejct" %>
<html>
<head runat="server"><title>查看项目</title></head>
<body>
    <form id="form1" runat="server">
        <h3>项目 <asp:Label ID="labProjectName" runat="server" /></h3>
        <p>开始 <asp:Label ID="labStartDate" runat="server" /> 结束 <asp:Label ID="labEndDate" runat="server" />
            语言 <asp:Label ID="labLanauger" runat="server" /> 数据库 <asp:Label ID="labServer" runat="server" /></p>
        <p>网址 <asp:Label ID="labUrl" runat="server" /> <asp:CheckBox ID="labXF" runat="server" Text="续费" Enabled="false" />
            程序员 <asp:Label ID="labProgrammer" runat="server" /></p>
        <p>金额 <asp:Label ID="labAmount" runat="server" /> 分期 <asp:Label ID="labFQAmount" runat="server" />
            客户回款 <asp:Label ID="labKHCustmer" runat="server" /></p>
        <p>客户 <asp:Label ID="labCustomer" runat="server" /> <asp:Label ID="labCustCity" runat="server" />
            电话 <asp:Label ID="labCustPhone" runat="server" /> QQ <asp:Label ID="labCustQQ" runat="server" /></p>
        <h4>功能</h4>
        <asp:Repeater ID="RepeaterFunction" runat="server" OnItemDataBound="RepeaterFunction_ItemDataBound">
            <ItemTemplate>
                <p><%# Eval("FDate") %> <%# Eval("FunctionContent") %> <asp:Label ID="rptLabState" runat="server" /></p>
            </ItemTemplate>
        </asp:Repeater>
        <p><asp:Button ID="btn_Update" runat="server" Text="修改" OnClick="btn_Update_Click" />
            <asp:Button ID="btn_Delete" runat="server" Text="删除" OnClick="btn_Delete_Click" OnClientClick="return confirm('删除这个项目？')" />
            <asp:Button ID="btnXX" runat="server" Text="刷新" OnClick="btnXX_Click" /></p>
    </form>
</body>
</html>
