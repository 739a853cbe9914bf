/*
 * Drives the admin people pages through the Site helper: departments, programmers, customers and
 * latent customers are added, queried, edited, exported and deleted, and the list pager is
 * exercised. Rows are found by a unique name: Cells returns that row's cell texts, and NameIn
 * returns the form name of a control in that row. Posting a button's name with its caption runs
 * its click handler. Programmer pages are prepared by ProgrammerPage, and project data comes from
 * ProjectTests.NewProject.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PeopleTests
{
    [Fact]
    public async Task DepartmentsAreAddedRenamedAndDeleted()
    {
        string first = Site.New("测试部"), second = Site.New("销售部"), renamed = Site.New("工程部");
        var site = await Site.Admin();
        await site.Get("Admin/N13DepartmentManager.aspx");
        await site.Post("txtDepartmentName", first, "btnAddDepartment", "新增");
        await site.Post("txtDepartmentName", second, "btnAddDepartment", "新增");
        // The row's second cell is posted as hfUpdateID, so the rename is aimed at the first
        // department.
        await site.Post("hfUpdateID", site.Cells(first)[1], "txtUpdateDepartment", renamed, "btnUpdate", "修改");
        Assert.Contains(renamed, site.Html);
        Assert.DoesNotContain("<td>" + first + "</td>", site.Html);
        // Posting the row's delete button name with its caption deletes only that department. The
        // renamed one must stay.
        await site.Post(site.NameIn(second, "btnDelt"), "删除");
        Assert.DoesNotContain("<td>" + second + "</td>", site.Html);
        Assert.Contains(renamed, site.Html);
    }

    /// <summary>
    /// Logs in as admin, ensures a department exists, and sets the programmer list to 100 rows so
    /// that new rows stay on the shown page for Cells and NameIn. It then adds each name with a
    /// fixed address and phone. With no names it only returns the prepared admin session.
    /// </summary>
    static async Task<Site> ProgrammerPage(params string[] names)
    {
        var site = await Site.Admin();
        await site.EnsureDepartment();
        await site.Get("Admin/N13ProgrammerManager.aspx");
        await site.Post("txtPageSize", "100", "btn_setPageSize", "设置");
        foreach (string name in names)
        {
            await site.Post("txtInsertPName", name, "txtInsertAddress", "上海", "txtInsertProgrammerPhone", "138", "btnInsertProgrammer", "新增");
        }
        return site;
    }

    [Fact]
    public async Task AddedProgrammerLogsInWithItsNumber()
    {
        string name = Site.New("程序员");
        var admin = await ProgrammerPage(name);
        string pgid = admin.Cells(name)[1];
        // A new programmer logs in with its number, the row's second cell, as both user name and
        // password.
        var site = await Site.LogIn(false, pgid, pgid);
        Assert.EndsWith("Programmer/N13CurrentProject.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public async Task ProgrammersAreQueriedEditedAndDeleted()
    {
        string first = Site.New("张"), second = Site.New("李"), renamed = Site.New("王");
        var site = await ProgrammerPage(first, second);
        // The name query must list the first programmer and leave out the second.
        await site.Post("txtQueryPGName", first, "btnQuery", "查询");
        Assert.Contains("<td>" + first + "</td>", site.Html);
        Assert.DoesNotContain("<td>" + second + "</td>", site.Html);
        await site.Post("hfUpdatePG", site.Cells(first)[1], "txtUpdatePGName", renamed, "txtUpdateAddress", "北京", "txtUpdatePhone", "139", "btnUpdatePg", "修改");
        await site.Post("txtQueryPGName", renamed, "btnQuery", "查询");
        // The slice from index 4 holds the address and phone cells, which must show the edited
        // values.
        Assert.Equal(new[] { "北京", "139" }, site.Cells(renamed)[4..]);
        await site.Post(site.NameIn(renamed, "btnDelt"), "删除");
        Assert.DoesNotContain("<td>" + renamed + "</td>", site.Html);
    }

    [Fact]
    public async Task PagerShowsOnePageAtATime()
    {
        string first = Site.New("甲"), second = Site.New("乙");
        var site = await ProgrammerPage(first, second);
        await site.Post("txtPageSize", "1", "btn_setPageSize", "设置");
        // Each row's delete button carries the caption followed by a quote. Splitting on it gives
        // the row count plus one, so a page size of 1 leaves exactly one row.
        Assert.Equal(1, site.Html.Split("删除\"").Length - 1);
        string firstPage = Regex.Match(site.Html, "</td><td>(\\d+)</td>").Value;
        // This posts what a pager link posts. RaisePostBackEvent parses "2" into CurrentPageIndex,
        // and RenderContents then writes page 2 in bold.
        await site.Post("__EVENTTARGET", "pager", "__EVENTARGUMENT", "2");
        Assert.NotEqual(firstPage, Regex.Match(site.Html, "</td><td>(\\d+)</td>").Value);
        Assert.Contains("<b>2</b>", site.Html);
    }

    /// <summary>
    /// The same steps run on three list pages. nothingChecked is the alert each page gives when
    /// delete is pressed with no box checked.
    /// </summary>
    [Theory]
    [InlineData("Admin/N13ProgrammerManager.aspx", "txtInsertPName", "btnInsertProgrammer", "删除人员失败！")]
    [InlineData("Admin/N13CustomerManager.aspx", "txtinsertXQZ", "btnInsertCustomer", "删除操作失败！")]
    [InlineData("Admin/N13LatentCustomer.aspx", "txtInsertLinkMan", "btnInsertCustomer", "删除操作失败！")]
    public async Task CheckedRowsAreExportedAndDeleted(string page, string nameBox, string addButton, string nothingChecked)
    {
        string first = Site.New("甲"), second = Site.New("乙");
        var site = await ProgrammerPage();
        await site.Get(page);
        await site.Post("txtPageSize", "100", "btn_setPageSize", "设置");
        await site.Post(nameBox, first, addButton, "新增");
        await site.Post(nameBox, second, addButton, "新增");
        // Both rows are checked and exported. The reply is an Excel-typed document, and its body
        // must contain both names.
        await site.Post(site.NameIn(first, "cbSelect"), "on", site.NameIn(second, "cbSelect"), "on", "btn_executeOut", "导出Excel");
        Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains(first, site.Html);
        Assert.Contains(second, site.Html);
        // The export reply replaced Html, so the list page is loaded and widened again before
        // NameIn can find the checkboxes.
        await site.Get(page);
        await site.Post("txtPageSize", "100", "btn_setPageSize", "设置");
        await site.Post(site.NameIn(first, "cbSelect"), "on", site.NameIn(second, "cbSelect"), "on", "btn_deleteAllSelect", "删除选中");
        Assert.DoesNotContain(first, site.Html);
        Assert.DoesNotContain(second, site.Html);
        // A second delete with nothing checked must produce the page's failure message.
        await site.Post("btn_deleteAllSelect", "删除选中");
        Assert.Contains(nothingChecked, site.Html);
    }

    [Fact]
    public async Task CustomersAreAddedQueriedEditedAndDeleted()
    {
        // The apostrophes in the names must survive add, query, update and delete, as the cell and
        // absence checks show.
        string first = Site.New("客户'"), second = Site.New("客户"), renamed = Site.New("客户'");
        var site = await Site.Admin();
        await site.Get("Admin/N13CustomerManager.aspx");
        await site.Post("txtinsertXQZ", first, "txtInsertPCity", "北京", "txtInsertPhone", "010", "txtInsertQQ", "1", "btnInsertCustomer", "新增");
        await site.Post("txtinsertXQZ", second, "btnInsertCustomer", "新增");
        await site.Post("txtCustomerName", first, "btnQuery", "查询");
        // The slice from index 2 holds name, city, phone and QQ, in the order they were entered.
        Assert.Equal(new[] { first, "北京", "010", "1" }, site.Cells(first)[2..]);
        Assert.DoesNotContain(">" + second + "<", site.Html);
        await site.Post("hfCustomerID", site.Cells(first)[1], "txtUpdateXQZ", renamed, "txtUpdatePCity", "上海", "txtUpdatePhone", "021", "txtUpdateQQ", "2", "btnIUCustomer", "修改");
        await site.Post("txtCustomerName", renamed, "btnQuery", "查询");
        Assert.Equal(new[] { renamed, "上海", "021", "2" }, site.Cells(renamed)[2..]);
        await site.Post(site.NameIn(renamed, "btnDelt"), "删除");
        await site.Post("txtCustomerName", renamed, "btnQuery", "查询");
        Assert.DoesNotContain(">" + renamed + "<", site.Html);
    }

    [Fact]
    public async Task LatentCustomersAreAddedQueriedEditedAndDeleted()
    {
        string first = Site.New("联系人'"), second = Site.New("联系人"), renamed = Site.New("联系人'");
        var site = await Site.Admin();
        await site.Get("Admin/N13LatentCustomer.aspx");
        // The intro box's key-up handler must render with its quotes encoded as &#39;.
        Assert.Contains("onKeyUp=\"textLimitCheck(&#39;txtInsertCIntro&#39;,1000,&#39;IMCount&#39;)", site.Html);
        await site.Post("txtInsertLinkMan", first, "txtInsertWeb", "abc", "txtInsertCIntro", "简介", "txtInsertAddress", "O'Neil 路", "btnInsertCustomer", "新增");
        await site.Post("txtInsertLinkMan", second, "btnInsertCustomer", "新增");
        await site.Post("txtLinkMan", first, "btnQuery", "查询");
        Assert.Equal("http://www.abc.com", site.Cells(first)[4]);
        Assert.DoesNotContain(">" + second + "<", site.Html);
        // An empty link-man query lists everyone again, so the second contact reappears.
        await site.Post("txtLinkMan", "", "btnQuery", "查询");
        Assert.Contains(">" + second + "<", site.Html);
        await site.Post("hfCustomerID", site.Cells(first)[1], "txtUpdateLinkMan", renamed, "txtUpdateIntro", "新简介's", "btnIUCustomer", "修改");
        await site.Post("txtLinkMan", renamed, "btnQuery", "查询");
        // Cell 9 holds the edited intro, apostrophe included.
        Assert.Equal("新简介's", site.Cells(renamed)[9]);
        await site.Post(site.NameIn(renamed, "btnDelt"), "删除");
        Assert.DoesNotContain(">" + renamed + "<", site.Html);
    }

    /// <summary>
    /// Builds a project through ProjectTests, which adds the customer name+"客户". The project's
    /// programmer marks its one function complete, and the admin's customer look page must then
    /// show the project heading and the function followed by the 完成 label.
    /// </summary>
    [Fact]
    public async Task CustomerLookShowsItsProjectsWithCompletedFunctions()
    {
        string name = Site.New("项目");
        await ProjectTests.NewProject(name);
        var programmer = await ProgrammerTests.Programmer(name);
        // Finds the generated name of the first complete button and posts it with its caption.
        await programmer.Post(Regex.Match(programmer.Html, "name=\"([^\"]*btnComplete)\"").Groups[1].Value, "完成");
        var site = await Site.Admin();
        await site.Get("Admin/N13CustomerManager.aspx");
        await site.Post("txtCustomerName", name + "客户", "btnQuery", "查询");
        await site.Post(site.NameIn(name + "客户", "btnLook"), "查看");
        Assert.Contains("<h4>" + name + "</h4>", site.Html);
        Assert.Matches("登录功能\\s*<span id=\"[^\"]*labComplete[^>]*>完成</span>", site.Html);
    }
}
