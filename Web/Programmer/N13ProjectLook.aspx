<%@ Page Language="C#" CodeFile="N13ProjectLook.aspx.cs" Inherits="Programmer_N13ProjectLook" %>
<html>
<head runat="server"><title>项目查询</title></head>
<body>
    <form id="form1" runat="server">
        <!-- #include file="N13Menu.inc" -->
        <h3>项目查询</h3>
        <p>项目名称 <asp:TextBox ID="txtProjectName" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /></p>
        <!-- #include file="N13ProjectFunctions.inc" -->
    </form>
</body>
</html>
