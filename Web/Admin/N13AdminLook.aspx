<%@ Page Language="C#" CodeFile="N13AdminLook.aspx.cs" Inherits="Admin_N13AdminLook" %>
<html>
<head runat="server"><title>首页</title></head>
<body>
    <form id="form1" runat="server">
        <h3>需要续费的网站</h3>
        <asp:Repeater ID="rptXFUrl" runat="server">
            <ItemTemplate>
                <p><%# Eval("PName") %> 开始 <%# Eval("PStartDate", "{0:yyyy-MM-dd}") %> 剩余 <%# Eval("syDay") %> 天
                    <asp:Button ID="btnXFOK" runat="server" Text="已续费" CommandArgument='<%# Eval("pid") %>' OnClick="btnXFOK_Click" /></p>
            </ItemTemplate>
        </asp:Repeater>
        <h3>未完成的功能</h3>
        <asp:Repeater ID="rptNotCompleteFunction" runat="server">
            <ItemTemplate>
                <p><%# Eval("PName") %>：<%# Eval("FDate") %> <%# Eval("FunctionContent") %></p>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
