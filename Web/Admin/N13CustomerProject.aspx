<%@ Page Language="C#" CodeFile="N13CustomerProject.aspx.cs" Inherits="Admin_N13CustomerProject" %>
<html>
<head runat="server"><title>客户的项目</title></head>
<body>
    <form id="form1" runat="server">
        <h3>客户的项目</h3>
        <!-- #include file="../Programmer/N13ProjectFunctions.inc" -->
    </form>
</body>
</html>
