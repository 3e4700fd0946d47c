/*
 * End-to-end tests that boot the whole host in memory through WebApplicationFactory and call its
 * HTTP routes with a client per test instance. Each check looks for an expected fragment in the
 * response body. Token tests post a custom grant type to connect/token and then reuse the returned
 * bearer token on the same client. Failure cases check error codes, messages and a 401 status.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace QuaviNia.XTime.Wechat.API.Tests;

public class ApiTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    /// <summary>
    /// The client id used by the requests. Routes that reach WechatAppService need a
    /// Wechat:{id}:AppId configuration entry for it.
    /// </summary>
    private const string App = "3a1b0c2d-0000-4000-8000-000000000001";
    private const string Users = "api/wechat-api/public/users/";
    /// <summary>
    /// Ends with Code= so each case appends its own code value.
    /// </summary>
    private const string Query = $"?ApplicationClientId={App}&Code=";
    private readonly HttpClient _client = factory.CreateClient();

    private async Task<string> PostAsync(string url, string form) =>
        await (await _client.PostAsync(url, new StringContent(form, null, "application/x-www-form-urlencoded"))).Content.ReadAsStringAsync();

    private Task<string> TokenAsync(string grantType, string code) =>
        PostAsync("connect/token", $"grant_type={grantType}&client_id=app&scope=API&clientId={App}&code={code}");

    /// <summary>
    /// Successful GET routes, including open-id, user lookup with an inviter and a digits-only
    /// phone code.
    /// </summary>
    [Theory]
    [InlineData("api/API/sample", "\"value\":42")]
    [InlineData($"{Users}open-id{Query}abc", "\"errorCode\":0")]
    [InlineData($"{Users}user-info{Query}bob&Inviter=bob", "\"Inviter\":\"bob\"")]
    [InlineData($"{Users}phone-number{Query}13800138000", "\"phoneNumber\":\"13800138000\"")]
    public async Task GetRoutes(string url, string expected) => Assert.Contains(expected, await _client.GetStringAsync(url));

    /// <summary>
    /// The image routes return bytes, which JSON serializes as base64, so three of the expected
    /// fragments are base64 text.
    /// </summary>
    [Theory]
    [InlineData("api/wechat-api/public/qr-code/unlimit-qr-code", "Scene=s1&Page=pages/index", "cGFnZXMvaW5kZXg/c2NlbmU9czE=")]
    [InlineData("api/wechat-api/public/qr-code/create-qr-code", "Path=pages/a", "cGFnZXMvYQ==")]
    [InlineData("api/wechat-api/public/qr-code/get-qr-code", "Path=pages/b", "cGFnZXMvYg==")]
    [InlineData("api/wechat-api/admin/qr-code/wechat-official-limit", "Scene=s9", "weixin.qq.com/q/s9")]
    public async Task PostRoutes(string url, string form, string expected) =>
        Assert.Contains(expected, await PostAsync(url, $"ApplicationClientId={App}&{form}"));

    [Theory]
    [InlineData("WeChatMiniProgramGrantType", "api/API/sample/authorized", "\"value\":42")]
    [InlineData("WeChatOfficialGrantType", $"api/wechat-api/app/qr-code/wechat-official-user/{App}", "weixin.qq.com/q/{id}")]
    [InlineData("WeChatMiniProgramGrantType", $"api/wechat-api/app/ticket/{App}", "\"expireTime\"")]
    public async Task TokenAndAuthorizedRoutes(string grantType, string url, string expected)
    {
        // The user-info call with code abc yields the user id that the official-account case
        // expects inside the returned QR-code URL.
        var user = await _client.GetFromJsonAsync<JsonElement>($"{Users}user-info{Query}abc");
        // The bearer header is set on this instance's client, so the following request in this
        // test is authenticated.
        _client.DefaultRequestHeaders.Authorization = new("Bearer", JsonDocument.Parse(await TokenAsync(grantType, "abc")).RootElement.GetProperty("access_token").GetString());
        Assert.Contains(expected.Replace("{id}", user.GetProperty("id").GetString()), await _client.GetStringAsync(url));
    }

    [Fact]
    public async Task Errors()
    {
        // An empty code makes open-id return error code 40029 in the body rather than throwing,
        // since that call is unchecked.
        Assert.Contains("40029", await _client.GetStringAsync($"{Users}open-id{Query}"));
        Assert.Contains("invalid code", await TokenAsync("WeChatOfficialGrantType", ""));
        // The form omits clientId, and the test expects an error that mentions
        // applicationClientId.
        Assert.Contains("applicationClientId", await PostAsync("connect/token", "grant_type=WeChatMiniProgramGrantType&client_id=app&code=abc"));
        // A random client id has no configuration entry, so CreateWechatApiClient throws the
        // unknown-client error.
        Assert.Contains("Unknown applicationClientId", await PostAsync("api/wechat-api/admin/qr-code/wechat-official-limit", $"ApplicationClientId={Guid.NewGuid()}"));
        // Without a bearer token, the app ticket route answers 401.
        Assert.Equal(401, (int)(await _client.GetAsync($"api/wechat-api/app/ticket/{App}")).StatusCode);
    }
}
