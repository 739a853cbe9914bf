/*
 * Exercises the programmer side: the current-project page, the attachment link, marking a function
 * complete, the N13ProjectLook name search, and changing user name and password for both roles.
 * ProgrammerNumber reads a programmer's number from the admin list, and Programmer logs in with
 * it, since that number is both the first user name and password.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ProgrammerTests
{
    /// <summary>The number (PGID) of the programmer that ProjectTests.NewProject added with the project of this name.</summary>
    static async Task<string> ProgrammerNumber(string project)
    {
        var admin = await Site.Admin();
        await admin.Get("Admin/N13ProgrammerManager.aspx");
        await admin.Post("txtQueryPGName", project + "程序员", "btnQuery", "查询");
        // The second cell of the programmer's row is the number used to log in.
        return admin.Cells(project + "程序员")[1];
    }

    /// <summary>Logs in as that programmer.</summary>
    public static async Task<Site> Programmer(string project)
    {
        string pgid = await ProgrammerNumber(project);
        return await Site.LogIn(false, pgid, pgid);
    }

    [Fact]
    public async Task ProgrammerSeesTheAttachmentAndMarksAFunctionComplete()
    {
        string name = Site.New("项目");
        await ProjectTests.NewProject(name, file: "spec.zip");
        var site = await Programmer(name);
        Assert.Contains(name, site.Html);
        Assert.Contains("登录功能", site.Html);
        // The attachment link is taken from the page and fetched relative to the programmer's
        // address.
        string attachment = Regex.Match(site.Html, "href='../(Admin/fujian/[^']*spec.zip)'").Groups[1].Value;
        Assert.Equal(new byte[] { 80, 75, 5, 6 }, await new HttpClient().GetByteArrayAsync(new Uri(site.Url, "../" + attachment)));
        await site.Post(Regex.Match(site.Html, "name=\"([^\"]*btnComplete)\"").Groups[1].Value, "完成");
        // After completion the complete button is gone and the 完成 label shows instead.
        Assert.DoesNotContain("btnComplete", site.Html);
        Assert.Matches("labComplete[^>]*>完成</span>", site.Html);
    }

    [Fact]
    public async Task ProgrammerLooksAProjectUpByName()
    {
        string name = Site.New("项目"), other = Site.New("项目");
        await ProjectTests.NewProject(other);
        await ProjectTests.NewProject(name);
        var site = await Programmer(name);
        // The search is for another project's name, so results are not limited to the logged-in
        // programmer's own projects. The function text comes from the nested repeater bound per
        // PID.
        await site.Get("Programmer/N13ProjectLook.aspx");
        await site.Post("txtProjectName", other, "btnQuery", "查询");
        Assert.Contains("<h4>" + other + "</h4>", site.Html);
        Assert.Contains("登录功能", site.Html);
    }

    [Theory]
    [InlineData(false, "用户名或密码错误！", "已修改用户名和密码")]
    [InlineData(true, "管理员用户名或密码错误！", "已修改管理员用户名和密码")]
    public async Task PasswordIsChangedWhenTheOldOneIsRight(bool admin, string wrong, string changed)
    {
        string user = "admin", newUser = Site.New("user");
        if (!admin)
        {
            string name = Site.New("项目");
            await ProjectTests.NewProject(name);
            user = await ProgrammerNumber(name);
        }
        // An admin starts as admin/admin, and a programmer starts with its number as both user
        // name and password.
        string password = admin ? "admin" : user;
        var site = await Site.LogIn(admin, user, password);
        await site.Get(admin ? "Admin/N13PasswordUpdate.aspx" : "Programmer/N13PasswordUpdate.aspx");
        await site.Post("txtoldUserName", user, "txtOldPassword", "wrong", "btn_Update", "修改");
        Assert.Contains("alert('" + wrong + "')", site.Html);
        await site.Post("txtOldPassword", password, "txtNewUserName", newUser, "txtNewPassword", "pw2", "txtTowNewPassword", "pw2", "btn_Update", "修改");
        string result = site.Html;
        var newLogin = await Site.LogIn(admin, newUser, "pw2");
        var oldLogin = await Site.LogIn(admin, user, password);
        // The admin account goes back to admin/admin before the asserts, so that a failing assert
        // does not leave later admin logins broken.
        if (admin) await site.Post("txtoldUserName", newUser, "txtOldPassword", "pw2", "txtNewUserName", "admin", "txtNewPassword", "admin", "txtTowNewPassword", "admin", "btn_Update", "修改");
        Assert.Contains(changed, result);
        Assert.DoesNotContain("Login", newLogin.Url.AbsolutePath);
        // After the change the old credentials must be refused.
        Assert.Contains("用户名或密码错误！", oldLogin.Html);
    }
}
