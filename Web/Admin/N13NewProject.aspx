<%@ Page Language="C#" CodeFile="N13NewProject.aspx.cs" Inherits="N13NewProject" %>
<html>
<head runat="server"><title>新增项目</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>新增项目</h3>
        <p>项目名称 <asp:TextBox ID="txtNewProjectName" runat="server" />
            开始日期 <asp:TextBox ID="txtNewStartDate" runat="server" /> 结束日期 <asp:TextBox ID="txtNewEndDate" runat="server" />
            语言 <asp:DropDownList ID="ddlNewLanuage" runat="server" /> 数据库 <asp:DropDownList ID="ddlNewSqlServer" runat="server" /></p>
        <p>网址 http://www.<asp:TextBox ID="txtNewUrl" runat="server" />.com <asp:CheckBox ID="cbNewIsXF" runat="server" Text="续费" />
            金额 <asp:TextBox ID="txtNewProjectAmount" runat="server" /> 客户回款 <asp:TextBox ID="txtNewCustomerHK" runat="server" /></p>
        <p>分期 <asp:TextBox ID="txtNewFQ1" runat="server" Columns="6" /> <asp:TextBox ID="txtNewFQ2" runat="server" Columns="6" />
            <asp:TextBox ID="txtNewFQ3" runat="server" Columns="6" /> <asp:TextBox ID="txtNewFQ4" runat="server" Columns="6" />
            <asp:TextBox ID="txtNewFQ5" runat="server" Columns="6" /></p>
        <p>客户 <asp:HiddenField ID="hfCustomerID" runat="server" /><asp:TextBox ID="txtNewXQZ" runat="server" />
            <asp:TextBox ID="txtNewCity" runat="server" /> <asp:TextBox ID="txtNewPhone" runat="server" /> <asp:TextBox ID="txtNewQQ" runat="server" />
            程序员 <asp:HiddenField ID="hfProgrammerID" runat="server" /><asp:TextBox ID="txtNewProgrammer" runat="server" /></p>
        <p>功能<br /><textarea id="content" runat="server" rows="6" cols="80"></textarea></p>
        <p>附件(.rar/.zip，10MB以内) <asp:FileUpload ID="FileUpload" runat="server" />
            <asp:Button ID="btnNewProejctSubmit" runat="server" Text="提交" OnClick="btnNewProejctSubmit_Click" /></p>
        <script>
            var customerFields = ['', 'hfCustomerID', 'txtNewXQZ', 'txtNewCity', 'txtNewPhone', 'txtNewQQ'];
            var programmerFields = ['', 'hfProgrammerID', '', 'txtNewProgrammer'];
        </script>
        <!-- #include file="N13PickCustomerProgrammer.inc" -->
    </form>
</body>
</html>
