<%@ Page Language="C#" CodeFile="N13ProjectManager.aspx.cs" Inherits="ProjectManager" %>
<html>
<head runat="server"><title>项目管理</title></head>
<body>
    <form id="form1" runat="server">
        <h3>项目管理</h3>
        <p>开始日期晚于 <asp:TextBox ID="txtStartDate" runat="server" /> 结束日期早于 <asp:TextBox ID="txtEndDate" runat="server" />
            项目名称 <asp:TextBox ID="txtProjectName" runat="server" />
            <asp:CheckBox ID="cbComplete" runat="server" Text="完成" /> <asp:CheckBox ID="cbNotComplete" runat="server" Text="未完成" />
            <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /></p>
        <p>排序 <asp:DropDownList ID="ddlSortClass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrderClass_SelectedIndexChanged">
                <asp:ListItem Value="Date" Text="开始日期" /><asp:ListItem Value="Amount" Text="金额" /><asp:ListItem Value="Customer" Text="客户" />
                <asp:ListItem Value="prog" Text="程序员" /><asp:ListItem Value="state" Text="未完成功能" />
            </asp:DropDownList>
            <asp:CheckBox ID="cbIsInverted" runat="server" Text="倒序" AutoPostBack="true" OnCheckedChanged="cbisInverted_CheckedChanged" />
            每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> <asp:Button ID="btn_setPageSize" runat="server" Text="设置" OnClick="btn_setPageSize_Click" />
            <asp:Button ID="btnRefresh" runat="server" Text="刷新" OnClick="btnRefresh_Click" /></p>
        <asp:GridView ID="View_ProjectInfo" runat="server" DataKeyNames="PID" OnRowCommand="View_ProjectInfo_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbSelect" runat="server" />
                        <asp:Button ID="btnLook" runat="server" Text="查看" CommandName="look" CommandArgument='<%# Eval("PID") %>' />
                        <asp:Button ID="btnNewFunction" runat="server" Text="新增功能" CommandName="NewFunction" CommandArgument='<%# Eval("PID") %>' />
                        <asp:Button ID="btnUpdate" runat="server" Text="修改" CommandName="Update" CommandArgument='<%# Eval("PID") %>' />
                        <asp:Button ID="btnDelt" runat="server" Text="删除" CommandName="delt" CommandArgument='<%# Eval("PID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <webdiyer:AspNetPager ID="pager" runat="server" OnPageChanged="searchPage_PageChanged" />
        <p><asp:Button ID="btn_deleteAllSelect" runat="server" Text="删除选中" OnClick="btn_deleteAllSelect_Click" />
            <asp:Button ID="btn_executeOut" runat="server" Text="导出Excel" OnClick="btn_executeOut_Click" /></p>
    </form>
</body>
</html>
