/*
 * Covers the admin project pages: creating a project with an inline customer, programmer and
 * optional attachment, then listing, filtering, sorting, exporting, deleting, updating it and
 * adding functions. NewProject returns the Site left on the project's look page, and Id reads the
 * project id from that page's query string. Manager opens the project list filtered to one name,
 * which the other tests use to find rows by name.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class ProjectTests
{
    /// <summary>Adds a project through the new project page, its customer and programmer added inline; returns its look page.</summary>
    public static async Task<Site> NewProject(string name, string amount = "1000", string file = null)
    {
        // A department is ensured first, and the customer and programmer are added through their
        // inline buttons before the project form is sent.
        var site = await Site.Admin();
        await site.EnsureDepartment();
        await site.Get("Admin/N13NewProject.aspx");
        await site.Post("txtInsertXQZ", name + "客户", "txtInsertPCity", "杭州", "btnInsertCustomer", "新增客户");
        await site.Post("txtInsertPName", name + "程序员", "btnInsertProgrammer", "新增程序员");
        // When file is null the file field name is also null. The installments 300 and 700 are
        // what the look page later shows as "300,700".
        await site.Upload(file == null ? null : "FileUpload", file, "txtNewProjectName", name, "txtNewStartDate", "2026-01-05", "txtNewEndDate", "2026-06-30",
            "txtNewUrl", "n13", "cbNewIsXF", "on", "txtNewProjectAmount", amount, "txtNewCustomerHK", "200", "txtNewFQ1", "300", "txtNewFQ2", "700",
            "content", "登录功能", "btnNewProejctSubmit", "提交");
        return site;
    }

    /// <summary>
    /// Yields an empty string when the address has no numeric id.
    /// </summary>
    public static string Id(Site site) => Regex.Match(site.Url.Query, @"id=(\d+)").Groups[1].Value;

    [Fact]
    public async Task NewProjectIsShownWithItsCustomerProgrammerAndFunctions()
    {
        string name = Site.New("项目'");
        var site = await NewProject(name);
        Assert.EndsWith("Admin/N13LookProject.aspx", site.Url.AbsolutePath);
        foreach (string text in new[] { name, name + "客户", "杭州", name + "程序员", "2026-01-05", "2026-06-30", "http://www.n13.com", "300,700", "登录功能", "未完成" })
        {
            Assert.Contains(text, site.Html);
        }
        // The renewal box posted as "on" must render checked.
        Assert.Contains("checked=\"checked\"", site.Html);
    }

    [Fact]
    public async Task AttachmentIsSavedAndAWrongTypeIsRefused()
    {
        var site = await NewProject(Site.New("项目"), file: "spec.zip");
        Assert.EndsWith("Admin/N13LookProject.aspx", site.Url.AbsolutePath);
        site = await NewProject(Site.New("项目"), file: "spec.exe");
        // A .exe attachment is refused, and the error page shows the allowed extensions.
        Assert.EndsWith("Admin/N13Eorr.aspx", site.Url.AbsolutePath);
        Assert.Contains("只能上传.rar,.zip,.RAR,.ZIP文件！", site.Html);
    }

    static async Task<Site> Manager(string name)
    {
        var site = await Site.Admin();
        await site.Get("Admin/N13ProjectManager.aspx");
        await site.Post("txtProjectName", name, "btnQuery", "查询");
        return site;
    }

    [Fact]
    public async Task ProjectListFiltersSortsAndSetsThePageSize()
    {
        string cheap = Site.New("便宜"), dear = Site.New("贵");
        await NewProject(cheap, "100");
        await NewProject(dear, "900");
        var site = await Manager(cheap);
        Assert.Contains(">" + cheap + "<", site.Html);
        Assert.DoesNotContain(">" + dear + "<", site.Html);
        // The new project's only function is unfinished, so asking for complete projects hides it.
        await site.Post("txtProjectName", cheap, "cbComplete", "on", "btnQuery", "查询");
        Assert.DoesNotContain(">" + cheap + "<", site.Html);
        // A null value posts cbComplete unchecked. The filter becomes unfinished projects starting
        // from 2026-01-01.
        await site.Post("txtProjectName", "", "cbComplete", null, "cbNotComplete", "on", "txtStartDate", "2026-01-01", "btnQuery", "查询");
        await site.Post("txtPageSize", "100", "btn_setPageSize", "设置");
        // Sorting by Amount puts 900 ahead of 100. After the inversion box is checked and then
        // cleared, 100 comes ahead of 900.
        await site.Post("__EVENTTARGET", "ddlSortClass", "ddlSortClass", "Amount");
        Assert.True(site.Html.IndexOf(dear) < site.Html.IndexOf(cheap));
        await site.Post("__EVENTTARGET", "cbIsInverted", "cbIsInverted", "on");
        await site.Post("__EVENTTARGET", "cbIsInverted", "cbIsInverted", null);
        Assert.True(site.Html.IndexOf(cheap) < site.Html.IndexOf(dear));
        await site.Post("txtPageSize", "1", "btn_setPageSize", "设置");
        // With a page size of 1 only one look button is rendered.
        Assert.Single(Regex.Matches(site.Html, "value=\"查看\""));
    }

    [Fact]
    public async Task CheckedProjectsAreExportedAndDeleted()
    {
        string name = Site.New("项目");
        await NewProject(name);
        var site = await Manager(name);
        await site.Post(site.NameIn(name, "cbSelect"), "on", "btn_executeOut", "导出Excel");
        Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains(name, site.Html);
        site = await Manager(name);
        await site.Post(site.NameIn(name, "cbSelect"), "on", "btn_deleteAllSelect", "删除选中");
        Assert.DoesNotContain(">" + name + "<", site.Html);
        await site.Post("btn_deleteAllSelect", "删除选中");
        Assert.Contains("删除操作失败！", site.Html);
    }

    [Fact]
    public async Task RowButtonsOpenTheProjectPagesAndDelete()
    {
        string name = Site.New("项目");
        string id = Id(await NewProject(name));
        var site = await Manager(name);
        foreach (var (button, page) in new[] { ("btnLook", "N13LookProject.aspx"), ("btnNewFunction", "N13NewFunction.aspx"), ("btnUpdate", "N13ProjectUpdate.aspx") })
        {
            // Any value will do for a button, since its presence by name in the post raises the
            // click. Each button must open its page with the same id.
            await site.Post(site.NameIn(name, button), "x");
            Assert.EndsWith("Admin/" + page, site.Url.AbsolutePath);
            Assert.Equal(id, Id(site));
            site = await Manager(name);
        }
        await site.Post(site.NameIn(name, "btnDelt"), "删除");
        Assert.DoesNotContain(">" + name + "<", site.Html);
    }

    [Fact]
    public async Task LookPageGoesToUpdateAndDeletes()
    {
        string name = Site.New("项目");
        var site = await NewProject(name);
        // The look page address is saved so that it can be reopened after going to the update
        // page.
        string look = site.Url.PathAndQuery;
        await site.Post("btn_Update", "修改");
        Assert.Contains("value=\"" + name + "\" name=\"txtProjectName\"", site.Html);
        await site.Get(look);
        await site.Post("btn_Delete", "删除");
        Assert.EndsWith("Admin/N13ProjectManager.aspx", site.Url.AbsolutePath);
        Assert.DoesNotContain(">" + name + "<", (await Manager(name)).Html);
    }

    [Fact]
    public async Task UpdatePageSavesTheProjectAndEditsAndDeletesFunctions()
    {
        string name = Site.New("项目"), renamed = Site.New("新项目'");
        var site = await NewProject(name);
        string id = Id(site);
        await site.Get("Admin/N13ProjectUpdate.aspx?id=" + id);
        Assert.Contains("value=\"700\" size=\"6\" name=\"txtNewFQ2\"", site.Html);
        // A third installment of 50 and an amount of 1050 are added. The look page then joins the
        // installments as "300,700,50".
        await site.Post("txtProjectName", renamed, "txtNewFQ3", "50", "txtAmount", "1050", "btn_Update", "保存");
        Assert.Contains("history.go(-2)", site.Html);
        await site.Get("Admin/N13LookProject.aspx?id=" + id);
        Assert.Contains(renamed, site.Html);
        Assert.Contains("300,700,50", site.Html);
        await site.Get("Admin/N13ProjectUpdate.aspx?id=" + id);
        // The function edit link is HTML-decoded because its & is encoded as &amp; in the href.
        await site.Get("Admin/" + WebUtility.HtmlDecode(Regex.Match(site.Html, "N13FunctionUpdate.aspx[^']*").Value));
        Assert.Contains("登录功能</textarea>", site.Html);
        await site.Post("content", "注册功能", "btn_newFunction", "保存");
        Assert.EndsWith("Admin/N13ProjectUpdate.aspx", site.Url.AbsolutePath);
        Assert.Contains("注册功能", site.Html);
        await site.Post(Regex.Match(site.Html, "name=\"([^\"]*btnFunctionDelete)\"").Groups[1].Value, "删除");
        Assert.DoesNotContain("注册功能", site.Html);
    }

    [Fact]
    public async Task NewFunctionIsAddedToTheProject()
    {
        var site = await NewProject(Site.New("项目"));
        string id = Id(site);
        await site.Get("Admin/N13NewFunction.aspx?id=" + id);
        // The new function page carries a history.go(-1) back action before submitting and
        // history.go(-2) after it.
        Assert.Contains("history.go(-1)", site.Html);
        await site.Post("content", "导出功能 64 bit, as datetime", "btn_newFunction", "提交");
        Assert.Contains("alert('已新增功能！')", site.Html);
        Assert.Contains("history.go(-2)", site.Html);
        await site.Get("Admin/N13LookProject.aspx?id=" + id);
        Assert.Contains("导出功能 64 bit, as datetime", site.Html);
    }
}
