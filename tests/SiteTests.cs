/*
 * Checks shared admin features: the error page showing its message encoded, the admin home page's
 * renewal and unfinished-function lists, and the AutoComplete web service answering name prefixes
 * with JSON.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SiteTests
{
    [Fact]
    public async Task ErrorPageShowsTheMessage()
    {
        var site = new Site();
        string html = await site.Get("Admin/N13Eorr.aspx?Message=" + Uri.EscapeDataString("删除<部门>操作失败！"));
        // The message from the query string is written HTML-encoded, so the angle brackets appear
        // as entities.
        Assert.Contains("删除&lt;部门&gt;操作失败！", html);
    }

    [Fact]
    public async Task AdminHomeListsRenewalsAndFunctionsNotComplete()
    {
        string name = Site.New("项目");
        await ProjectTests.NewProject(name);
        var site = await Site.Admin();
        await site.Get("Admin/N13AdminLook.aspx");
        Assert.Contains(name + " 开始 2026-01-05 剩余 -365 天", site.Html);
        Assert.Contains(name + "：2026-01-05 登录功能", site.Html);
        // Singleline lets .*? cross lines to the renewal button in this project's row. Pressing it
        // removes the project from the renewal list.
        await site.Post(Regex.Match(site.Html, name + " 开始.*?name=\"([^\"]*btnXFOK)\"", RegexOptions.Singleline).Groups[1].Value, "已续费");
        Assert.DoesNotContain(name + " 开始", await site.Get("Admin/N13AdminLook.aspx"));
    }

    [Fact]
    public async Task AutoCompleteAnswersNamesByPrefix()
    {
        string name = Site.New("项目'");
        await ProjectTests.NewProject(name);
        await ProjectTests.NewProject(name + "二");
        var site = await Site.Admin();
        await site.Get("Admin/N13LatentCustomer.aspx");
        await site.Post("txtInsertLinkMan", name + "联系人", "btnInsertCustomer", "新增");
        var http = new HttpClient();
        // Both projects share the prefix. With count 1 only one suggestion comes back, and it must
        // be the exact name, not name+"二".
        foreach (var (method, expected) in new[] { ("GetCompletionProjectList", name), ("GetCompletionUserNameList", name + "客户"),
            ("GetCompletionProgrammerList", name + "程序员"), ("GetCompletionLinkManList", name + "联系人") })
        {
            var body = new StringContent("{\"prefixText\":\"" + name + "\",\"count\":1}", System.Text.Encoding.UTF8, "application/json");
            var answer = await http.PostAsync(new Uri(site.Url, "../AutoComplete.asmx/" + method), body);
            Assert.Equal("{\"d\":[\"" + expected.Replace("'", "\\u0027") + "\"]}", await answer.Content.ReadAsStringAsync());
        }
    }
}
