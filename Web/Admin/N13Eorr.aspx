<%@ Page Language="C#" CodeFile="N13Eorr.aspx.cs" Inherits="Admin_N13Eorr" %>
<html>
<head runat="server"><title>错误</title></head>
<body>
    <form id="form1" runat="server">
        <h3>操作失败</h3>
        <asp:Label ID="labMessage" runat="server" ForeColor="Red" />
        <p><a href="javascript:history.go(-1)">返回</a></p>
    </form>
</body>
</html>
