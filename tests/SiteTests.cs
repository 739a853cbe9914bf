using Xunit;

public class SiteTests
{
    [Fact]
    public async Task ErrorPageShowsTheMessage()
    {
        var site = new Site();
        string html = await site.Get("Admin/N13Eorr.aspx?Message=" + Uri.EscapeDataString("删除部门操作失败！"));
        Assert.Contains("删除部门操作失败！", html);
    }
}
