<%@ Page Language="C#" CodeFile="N13NewFunction.aspx.cs" Inherits="Admin_N13NewFunction" %>
<html>
<head runat="server"><title>新增功能</title></head>
<body>
    <form id="form1" runat="server">
        <h3>新增功能</h3>
        <p><textarea id="content" runat="server" rows="6" cols="80"></textarea></p>
        <p><asp:Button ID="btn_newFunction" runat="server" Text="提交" OnClick="btn_newFunction_Click" />
            <input type="button" value="返回" onclick="history.go(<%= back %>)" /></p>
    </form>
</body>
</html>
