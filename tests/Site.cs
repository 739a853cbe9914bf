using System.Net;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A browser session on the running site: GET pages and post their forms back with the hidden fields.</summary>
public class Site
{
    static readonly string root = Environment.GetEnvironmentVariable("N13_URL") ?? "http://127.0.0.1:8080/";
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true }) { BaseAddress = new Uri(root) };
    public string Html = "";
    public Uri Url;
    public HttpResponseMessage Response;

    public async Task<string> Get(string path)
    {
        return await Read(await http.GetAsync(path));
    }

    /// <summary>Posts the current page's form with its hidden fields and the given ones (a button: its name and text).</summary>
    public async Task<string> Post(params string[] nameValues)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
        {
            fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        }
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            fields[nameValues[i]] = nameValues[i + 1];
        }
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);
        return await Read(await http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(fields)));
    }

    async Task<string> Read(HttpResponseMessage response)
    {
        Response = response;
        Url = response.RequestMessage.RequestUri;
        Html = await response.Content.ReadAsStringAsync();
        return Html;
    }

    /// <summary>The name attribute of the control whose id ends with the given one, in the row that holds the text.</summary>
    public string NameIn(string rowText, string id)
    {
        string row = Html.Substring(Html.IndexOf(rowText));
        row = row.Substring(0, row.IndexOf("</tr>"));
        return Regex.Match(row, "name=\"([^\"]*" + id + ")\"").Groups[1].Value;
    }

    public static async Task<Site> Admin()
    {
        var site = new Site();
        await site.Get("Login/AdminLogin.aspx");
        await site.Post("txtAdminName", "admin", "txtPassword", "admin", "btnLogin", "登录");
        return site;
    }
}
