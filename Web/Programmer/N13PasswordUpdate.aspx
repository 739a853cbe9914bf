<%@ Page Language="C#" CodeFile="N13PasswordUpdate.aspx.cs" Inherits="Programmer_N13PasswordUpdate" %>
<html>
<head runat="server"><title>修改密码</title></head>
<body>
    <form id="form1" runat="server">
        <!-- #include file="N13Menu.inc" -->
        <!-- #include file="../Admin/N13PasswordForm.inc" -->
    </form>
</body>
</html>
