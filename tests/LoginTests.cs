/*
 * Checks login and session handling through the Site helper: a good admin login, a refused
 * password, posts from a page without a session, and programmer pages opened anonymously.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public async Task AdminLogsInWithTheFirstAccount()
    {
        var site = await Site.Admin();
        Assert.EndsWith("Admin/N13Admin.htm", site.Url.AbsolutePath);
        // Once logged in, the password page is served directly instead of sending the browser to
        // the admin login.
        Assert.DoesNotContain("AdminLogin.aspx", await site.Get("Admin/N13PasswordUpdate.aspx"));
    }

    [Fact]
    public async Task WrongPasswordIsRefused()
    {
        var site = await Site.LogIn(true, "admin", "wrong");
        Assert.Contains("用户名或密码错误！", site.Html);
        // A refused login holds no session, so the admin page answers with the script that moves
        // the top frame to the admin login.
        Assert.Contains("top.location.href='../Login/AdminLogin.aspx'", await site.Get("Admin/N13PasswordUpdate.aspx"));
    }

    [Fact]
    public async Task AdminPostBackWithoutSessionChangesNothing()
    {
        string name = Site.New("部门");
        string id = ProjectTests.Id(await ProjectTests.NewProject(name));
        var admin = await Site.Admin();
        foreach (var (page, fields) in new[] { ("N13DepartmentManager.aspx", new[] { "txtDepartmentName", name, "btnAddDepartment", "新增" }),
            ("N13NewFunction.aspx?id=" + id, new[] { "content", name + "功能", "btn_newFunction", "提交" }),
            ("N13ProjectUpdate.aspx?id=" + id, new[] { "txtProjectName", name + "改", "btn_Update", "保存" }) })
        {
            await admin.Get("Admin/" + page);
            // The visitor starts from the admin's page and address but is a separate Site, so each
            // form post must be turned away to login.
            var visitor = new Site { Html = admin.Html, Url = admin.Url };
            Assert.Contains("top.location.href='../Login/AdminLogin.aspx'", await visitor.Post(fields));
        }
        // These reads show that none of the three turned-away posts added a department, renamed
        // the project or added a function.
        Assert.DoesNotContain(">" + name + "<", await admin.Get("Admin/N13DepartmentManager.aspx"));
        await admin.Get("Admin/N13LookProject.aspx?id=" + id);
        Assert.DoesNotContain(name + "改", admin.Html);
        Assert.DoesNotContain(name + "功能", admin.Html);
    }

    [Fact]
    public async Task ProgrammerPageWithoutSessionSendsToLogin()
    {
        var site = new Site();
        await site.Get("Programmer/N13CurrentProject.aspx");
        Assert.EndsWith("Login/Login.aspx", site.Url.AbsolutePath);
    }
}
