using Xunit;

public class LoginTests
{
    [Fact]
    public async Task AdminLogsInWithTheFirstAccount()
    {
        var site = await Site.Admin();
        Assert.EndsWith("Admin/N13Admin.htm", site.Url.AbsolutePath);
        Assert.DoesNotContain("AdminLogin.aspx", await site.Get("Admin/N13PasswordUpdate.aspx"));
    }

    [Fact]
    public async Task WrongPasswordIsRefused()
    {
        var site = await Site.LogIn(true, "admin", "wrong");
        Assert.Contains("用户名或密码错误！", site.Html);
        Assert.Contains("top.location.href='../Login/AdminLogin.aspx'", await site.Get("Admin/N13PasswordUpdate.aspx"));
    }

    [Fact]
    public async Task ProgrammerPageWithoutSessionSendsToLogin()
    {
        var site = new Site();
        await site.Get("Programmer/N13CurrentProject.aspx");
        Assert.EndsWith("Login/Login.aspx", site.Url.AbsolutePath);
    }
}
