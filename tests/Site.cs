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

    /// <summary>Posts the current page's form as a browser would: its fields, then the given ones (a button: name, text).</summary>
    public Task<string> Post(params string[] nameValues) => Upload(null, null, nameValues);

    /// <summary>Posts the form as multipart with a file in the given field, when there is one.</summary>
    public async Task<string> Upload(string fileField, string fileName, params string[] nameValues)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            string type = Attribute(m.Value, "type"), name = Attribute(m.Value, "name");
            if (name != null && (type == "text" || type == "hidden" || (type == "checkbox" && m.Value.Contains("checked"))))
            {
                fields[name] = Attribute(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
        }
        foreach (Match m in Regex.Matches(Html, "<textarea [^>]*>([^<]*)</textarea>"))
        {
            fields[Attribute(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[1].Value.TrimStart('\r', '\n'));
        }
        foreach (Match m in Regex.Matches(Html, "<select [^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            Match option = Regex.Match(m.Groups[1].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!option.Success) option = Regex.Match(m.Groups[1].Value, "<option value=\"([^\"]*)\"");
            if (option.Success) fields[Attribute(m.Value, "name")] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            if (nameValues[i + 1] == null) fields.Remove(nameValues[i]); else fields[nameValues[i]] = nameValues[i + 1];
        }
        string action = Attribute(Regex.Match(Html, "<form [^>]*>").Value, "action");
        HttpContent content = new FormUrlEncodedContent(fields);
        if (fileField != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var field in fields) multipart.Add(new StringContent(field.Value), field.Key);
            multipart.Add(new ByteArrayContent(new byte[] { 80, 75, 5, 6 }), fileField, fileName);
            content = multipart;
        }
        return await Read(await http.PostAsync(new Uri(Url, action), content));
    }

    static string Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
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
        return Regex.Match(Row(rowText), "name=\"([^\"]*" + id + ")\"").Groups[1].Value;
    }

    /// <summary>The texts of the cells of the grid row that holds the text.</summary>
    public string[] Cells(string rowText)
    {
        return Regex.Matches(Row(rowText), "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => WebUtility.HtmlDecode(m.Groups[1].Value.Trim())).ToArray();
    }

    string Row(string cellText)
    {
        int at = Html.IndexOf(">" + WebUtility.HtmlEncode(cellText) + "<");
        return Html.Substring(Html.LastIndexOf("<tr", at), Html.IndexOf("</tr>", at) - Html.LastIndexOf("<tr", at));
    }

    /// <summary>A name no other run has used.</summary>
    public static string New(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 6);

    /// <summary>Adds a department when there is none, for the programmers to join.</summary>
    public async Task EnsureDepartment()
    {
        await Get("Admin/N13DepartmentManager.aspx");
        if (!Html.Contains("btnDelt")) await Post("txtDepartmentName", "研发部", "btnAddDepartment", "新增");
    }

    /// <summary>Logs in at the admin's or the programmers' login page.</summary>
    public static async Task<Site> LogIn(bool admin, string user, string password)
    {
        var site = new Site();
        await site.Get(admin ? "Login/AdminLogin.aspx" : "Login/Login.aspx");
        await site.Post(admin ? "txtAdminName" : "txtUserName", user, "txtPassword", password, "btnLogin", "登录");
        return site;
    }

    public static Task<Site> Admin() => LogIn(true, "admin", "admin");
}
