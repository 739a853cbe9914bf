<%@ Page Language="C#" CodeFile="N13FunctionUpdate.aspx.cs" Inherits="Admin_N13FunctionUpdate" %>
<html>
<head runat="server"><title>修改功能</title></head>
<body>
    <form id="form1" runat="server">
        <h3>修改功能</h3>
        <p><textarea id="content" runat="server" rows="6" cols="80"></textarea></p>
        <p><asp:Button ID="btn_newFunction" runat="server" Text="保存" OnClick="btn_newFunction_Click" /></p>
    </form>
</body>
</html>
