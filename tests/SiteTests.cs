/*
 * Integration tests that post JSON to the running site over HTTP and check the replies against
 * fixed seed rows, users and ids. Each test logs on through the account endpoint, and the client's
 * default handler then sends the cookies it received with every later call. Tests that save create
 * entries dated 2026-06-01 and delete them before they finish.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

// Calls the site that run.sh starts, on the data of seed.sql, as the phone does.
public class SiteTests
{
    /// <summary>
    /// The SITE_URL environment variable replaces the default local address.
    /// </summary>
    static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");

    static JsonElement Post(HttpClient client, string path, object body)
    {
        // Blocks on the async calls; any non-success status makes EnsureSuccessStatusCode throw
        // and fails the test.
        var response = client.PostAsJsonAsync(path, body).Result;
        response.EnsureSuccessStatusCode();
        return response.Content.ReadFromJsonAsync<JsonElement>().Result;
    }

    /// <summary>
    /// Every seeded user is logged on with the default password "123" unless a test passes another.
    /// </summary>
    static JsonElement LogOn(HttpClient client, string username, string password = "123") =>
        Post(client, "api/Account/LogOnByAndPassword/post", new { username, password });

    static JsonElement Call(HttpClient client, string action, object body) => Post(client, $"api/WorkLog/{action}/post", body);

    /// <summary>
    /// A new HttpClient has its own cookie container, so each client acts as exactly one logged-on
    /// user.
    /// </summary>
    static HttpClient LoggedOn(string username)
    {
        var client = new HttpClient { BaseAddress = Site };
        Assert.True(LogOn(client, username).GetProperty("IsSuccess").GetBoolean());
        return client;
    }

    /// <summary>
    /// Returns one string field from each detail row of the requested page, the GUID by default.
    /// </summary>
    static string[] Rows(HttpClient client, string start, string end, int page = 1, string field = "sGuid") =>
        Call(client, "GetWorkLogs", new { CreateDateStart = start, CreateDateEnd = end, page }).GetProperty("workLogDetails")
            .EnumerateArray().Select(d => d.GetProperty(field).GetString()).ToArray();

    /// <summary>
    /// Every save uses the same date, employee and work order, so the rows it creates can be found
    /// by that date.
    /// </summary>
    static JsonElement Save(HttpClient client, string log, string detail, double hours, string text = "") =>
        Call(client, "SaveWorkLogs", new { sGuidWorkLog = log, sGuidWorkLogDetail = detail, CreateDate = "2026-06-01", sGuidtBaseEmployee = "E1", sNametBaseEmployee = "张三", sGuidtWorkOrder = "W1", sNametWorkOrder = "WO-1", nHoursCount = hours, bOvertime = true, sLogText = text });

    /// <summary>
    /// ToString on a JSON null gives an empty string, which is why root nodes and blank GUIDs
    /// compare as "".
    /// </summary>
    static string Text(JsonElement e, string name) => e.GetProperty(name).ToString();

    [Fact]
    public void LogOnSetsTheCookiesAndTheSession()
    {
        var handler = new HttpClientHandler();
        var client = new HttpClient(handler) { BaseAddress = Site };
        var result = LogOn(client, "李四");
        Assert.Equal("登陆成功", Text(result, "Message"));
        Assert.True(result.GetProperty("IsSuccess").GetBoolean());
        // A successful log-on must leave exactly two cookies for the site.
        Assert.Equal(2, handler.CookieContainer.GetCookies(Site).Count);
        // A blank form is prefilled with the logged-on user's employee, E2 for this user, which
        // shows that the log-on session is used.
        Assert.Equal("E2", Text(Call(client, "GetDetail", new { id = "" }), "sGuidtBaseEmployee"));
    }

    [Theory]
    [InlineData("张三", "wrong", "用户名或密码错误")]
    [InlineData("nobody", "123", "用户名或密码错误")]
    [InlineData("王五", "123", "您的账号已被禁用，请联系管理员")]
    public void LogOnRefuses(string username, string password, string message)
    {
        var result = LogOn(new HttpClient { BaseAddress = Site }, username, password);
        Assert.False(result.GetProperty("IsSuccess").GetBoolean());
        Assert.Equal(message, Text(result, "Message"));
    }

    [Fact]
    public void WorkLogsAreTheEmployeesWithinTheDatesAndPaged()
    {
        var client = LoggedOn("张三");
        // Both ends of the range are inclusive: the 3rd to the 5th gives the three details of
        // those days.
        Assert.Equal(new[] { "LD3", "LD4", "LD5" }, Rows(client, "2026-01-03", "2026-01-05"));
        var all = Call(client, "GetWorkLogs", new { CreateDateStart = "2026-01-01", CreateDateEnd = "2026-01-31", page = 1 });
        // A month with more than ten rows spans two pages, and the first page holds ten.
        Assert.Equal(2, all.GetProperty("pages").GetInt32());
        var dates = Rows(client, "2026-01-01", "2026-01-31", 1, "dCreateDate");
        Assert.Equal(10, dates.Length);
        Assert.Equal(dates.Order(), dates);
        // A null start leaves the range open below; the last row of page 2 has an empty detail
        // GUID.
        Assert.Equal(new[] { "LD10", "LD11", "" }, Rows(client, null, "2026-01-31", 2));
        // Another user sees only their own logs.
        Assert.Equal(new[] { "LD13" }, Rows(LoggedOn("李四"), "2026-01-02", "2026-01-02"));
    }

    [Fact]
    public void GetDetailOpensAnEntryOrABlankForm()
    {
        var client = LoggedOn("张三");
        var blank = Call(client, "GetDetail", new { id = "" });
        // A blank form defaults to the user's department, sub-department and employee, 8.0 hours
        // and today's date.
        Assert.Equal(new[] { "D1", "S1", "E1", "8.0", DateTime.Now.ToString("yyyy-MM-dd"), "" },
            new[] { "sGuidtBaseDepartment", "sGuidtBaseDepartmentSub", "sGuidtBaseEmployee", "nHoursCount", "CreateDate", "sGuidWorkLog" }.Select(n => Text(blank, n)));
        var entry = Call(client, "GetDetail", new { id = "L1", detailId = "LD1b" });
        Assert.Equal(new[] { "W3", "2.5", "True", "extra", "2026-01-01" },
            new[] { "sGuidtWorkOrder", "nHoursCount", "bOvertime", "sLogText", "CreateDate" }.Select(n => Text(entry, n)));
        // Opening another user's log is refused with HTTP 403.
        Assert.Equal(HttpStatusCode.Forbidden, LoggedOn("李四").PostAsJsonAsync("api/WorkLog/GetDetail/post", new { id = "L1" }).Result.StatusCode);
    }

    [Fact]
    public void WorkOrdersAreTheEmployeesOnly()
    {
        var orders = Call(LoggedOn("张三"), "GetWorkOrderByEmployee", new { }).EnumerateArray().Select(o => Text(o, "sGuid"));
        // Sorts before comparing so the order the server returns does not matter.
        Assert.Equal(new[] { "W1", "W3" }, orders.Order());
    }

    [Fact]
    public void EmpListIsATree()
    {
        var nodes = Call(LoggedOn("张三"), "GetEmpList", new { }).EnumerateArray().ToDictionary(n => Text(n, "id"), n => Text(n, "pId"));
        // The department is a root with an empty parent, and both employees hang under S1.
        Assert.Equal(new Dictionary<string, string> { ["D1"] = "", ["S1"] = "D1", ["E1"] = "S1", ["E2"] = "S1" }, nodes);
    }

    [Fact]
    public void SaveAddsAnEntryAndAnUpdateKeepsItsGuids()
    {
        var client = LoggedOn("张三");
        // The log text comes back trimmed and HTML-encoded, as the later assertion shows.
        var saved = Save(client, "", "", 3.5, " <b>done</b> ");
        string log = Text(saved, "WorkLogId"), detail = Text(saved, "WorkLogDetailId");
        Assert.Contains(detail, Rows(client, "2026-06-01", "2026-06-01"));
        var entry = Call(client, "GetDetail", new { id = log, detailId = detail });
        Assert.Equal(new[] { "3.5", "True", "W1", "&lt;b&gt;done&lt;/b&gt;" }, new[] { "nHoursCount", "bOvertime", "sGuidtWorkOrder", "sLogText" }.Select(n => Text(entry, n)));

        // Passing both existing GUIDs updates in place and returns the same two GUIDs.
        var updated = Save(client, log, detail, 6);
        Assert.Equal(new[] { log, detail }, new[] { Text(updated, "WorkLogId"), Text(updated, "WorkLogDetailId") });
        Assert.Equal("6.0", Text(Call(client, "GetDetail", new { id = log, detailId = detail }), "nHoursCount"));
        // Deletes the entry so the seed data stays as it was for other tests.
        Call(client, "DeleteWorkLogs", new { id = log, detailId = detail });
    }

    [Fact]
    public void DeleteRemovesTheLogWithItsLastEntry()
    {
        var client = LoggedOn("张三");
        var first = Save(client, "", "", 1);
        string log = Text(first, "WorkLogId");
        // Giving the existing log GUID with an empty detail GUID adds a second detail to the same
        // log.
        var second = Save(client, log, "", 2);
        Assert.Equal(log, Text(second, "WorkLogId"));
        // Another user's delete is refused with a message instead of an HTTP error.
        Assert.Equal("无权删除", Text(Call(LoggedOn("李四"), "DeleteWorkLogs", new { id = log, detailId = Text(first, "WorkLogDetailId") }), "Message"));

        Call(client, "DeleteWorkLogs", new { id = log, detailId = Text(first, "WorkLogDetailId") });
        // After its first detail is deleted, the log still exists because it has one detail left.
        Assert.Equal(log, Text(Call(client, "GetDetail", new { id = log, detailId = Text(second, "WorkLogDetailId") }), "sGuidWorkLog"));
        Call(client, "DeleteWorkLogs", new { id = log, detailId = Text(second, "WorkLogDetailId") });
        // Deleting the last detail also removes the log from the listing.
        Assert.DoesNotContain(log, Rows(client, "2026-06-01", "2026-06-01", 1, "sGuidWorkLog"));
    }
}
