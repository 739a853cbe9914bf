<%@ Page Language="C#" CodeFile="N13CurrentProject.aspx.cs" Inherits="N13CurrentProject" %>
<html>
<head runat="server"><title>当前项目</title></head>
<body>
    <form id="form1" runat="server">
        <!-- #include file="N13Menu.inc" -->
        <h3>我的项目</h3>
        <asp:Repeater ID="rptProject" runat="server" OnItemDataBound="RepeaterProject_ItemDataBound">
            <ItemTemplate>
                <h4><%# Eval("PName") %></h4>
                <p><%# Eval("PStartDate") %> 至 <%# Eval("PEndDate") %>，<%# Eval("PLanguage") %>，<%# Eval("PDataServer") %>
                    <a href='../Admin/fujian/<%# Eval("fujian") %>' style='<%# Eval("fujian").ToString() == "" ? "display:none" : "" %>'>附件</a></p>
                <ul>
                <asp:Repeater ID="rptFunction" runat="server" OnItemDataBound="rptFunction_ItemDataBound">
                    <ItemTemplate>
                        <li><%# Eval("FDate") %> <%# Eval("FunctionContent") %>
                            <asp:Label ID="labComplete" runat="server" Text="完成" ForeColor="Green" Visible="false" />
                            <asp:Button ID="btnComplete" runat="server" Text="完成" Visible="false" CommandArgument='<%# Eval("FID") %>' OnClick="btnComplete_OnClick" /></li>
                    </ItemTemplate>
                </asp:Repeater>
                </ul>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
