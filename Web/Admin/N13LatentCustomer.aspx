<%@ Page Language="C#" CodeFile="N13LatentCustomer.aspx.cs" Inherits="Admin_N13LatentCustomer" %>
<html>
<head runat="server"><title>潜在客户</title><script src="N13.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h3>潜在客户</h3>
        <p>联系人 <asp:TextBox ID="txtLinkMan" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
            每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> <asp:Button ID="btn_setPageSize" runat="server" Text="设置" OnClick="btn_setPageSize_Click" /></p>
        <asp:GridView ID="viewCustomer" runat="server" DataKeyNames="LUserID" OnRowCommand="viewCustomer_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbSelect" runat="server" />
                        <input type="button" value="修改" onclick="copyRow(this, ['', 'hfCustomerID', 'txtUpdateAddress', 'txtUpdateEmail', 'txtUpdateWeb', 'txtUpdatePhone', 'txtUpdateFax', 'txtUpdateLinkMan', 'txtUpdateQQ', 'txtUpdateIntro'])" />
                        <asp:Button ID="btnDelt" runat="server" Text="删除" CommandName="Delt" CommandArgument='<%# Eval("LUserID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="searchPage_PageChanged" />
        <p><asp:Button ID="btn_deleteAllSelect" runat="server" Text="删除选中" OnClick="btn_deleteAllSelect_Click" />
            <asp:Button ID="btn_executeOut" runat="server" Text="导出Excel" OnClick="btn_executeOut_Click" /></p>
        <p>新增：联系人 <asp:TextBox ID="txtInsertLinkMan" runat="server" /> 地址 <asp:TextBox ID="txtInsertAddress" runat="server" />
            Email <asp:TextBox ID="txtInsertEmail" runat="server" /> 网站 www.<asp:TextBox ID="txtInsertWeb" runat="server" />.com
            电话 <asp:TextBox ID="txtInsertPhone" runat="server" /> 传真 <asp:TextBox ID="txtInsertFax" runat="server" />
            QQ <asp:TextBox ID="txtInsertQQ" runat="server" /><br />
            公司简介（还可输入<asp:Label ID="IMCount" runat="server" Text="1000" />字）<br />
            <asp:TextBox ID="txtInsertCIntro" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
            <asp:Button ID="btnInsertCustomer" runat="server" Text="新增" OnClick="btnInsertCustomer_Click" /></p>
        <p>修改：<asp:HiddenField ID="hfCustomerID" runat="server" />联系人 <asp:TextBox ID="txtUpdateLinkMan" runat="server" />
            地址 <asp:TextBox ID="txtUpdateAddress" runat="server" /> Email <asp:TextBox ID="txtUpdateEmail" runat="server" />
            网站 <asp:TextBox ID="txtUpdateWeb" runat="server" /> 电话 <asp:TextBox ID="txtUpdatePhone" runat="server" />
            传真 <asp:TextBox ID="txtUpdateFax" runat="server" /> QQ <asp:TextBox ID="txtUpdateQQ" runat="server" /><br />
            公司简介（还可输入<asp:Label ID="MCount" runat="server" Text="1000" />字）<br />
            <asp:TextBox ID="txtUpdateIntro" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
            <asp:Button ID="btnIUCustomer" runat="server" Text="修改" OnClick="btnIUCustomer_Click" /></p>
    </form>
</body>
</html>
