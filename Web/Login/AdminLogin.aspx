<%@ Page Language="C#" CodeFile="AdminLogin.aspx.cs" Inherits="Login_AdminLogin" %>
<html>
<head runat="server"><title>管理员登录</title></head>
<body>
    <form id="form1" runat="server">
        <h3>N13 管理员登录</h3>
        用户名 <asp:TextBox ID="txtAdminName" runat="server" /><br />
        密码 <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
        <asp:Label ID="labMessage" runat="server" ForeColor="Red" />
        <p><a href="Login.aspx">程序员登录</a></p>
    </form>
</body>
</html>
