// Stand-in for SKIT's WechatApiClient and WeChat's servers: answers computed from each request, no network.
using System.Security.Cryptography;
using System.Text;

namespace SKIT.FlurlHttpClient.Wechat.Api;

public class WechatApiClientOptions
{
    public string AppId { get; set; } = "";
}

public class WechatApiClient(WechatApiClientOptions options)
{
    private static T InvalidCode<T>() where T : WechatApiResponse, new() => new() { ErrorCode = 40029, ErrorMessage = "invalid code" };
    private static Task<T> Image<T>(string text) where T : WechatApiResponse, new() => Task.FromResult(new T { RawBytes = Encoding.UTF8.GetBytes(text) });
    private Task<T> SignIn<T>(string? code) where T : SnsJsCode2SessionResponse, new() =>
        Task.FromResult(string.IsNullOrEmpty(code) ? InvalidCode<T>() : new T { OpenId = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(options.AppId + code)))[..28] });

    public Task<CgibinTokenResponse> ExecuteCgibinTokenAsync(CgibinTokenRequest request) => Task.FromResult(new CgibinTokenResponse { AccessToken = Guid.NewGuid().ToString("N") });

    public Task<SnsJsCode2SessionResponse> ExecuteSnsJsCode2SessionAsync(SnsJsCode2SessionRequest request) => SignIn<SnsJsCode2SessionResponse>(request.JsCode);

    public Task<SnsOAuth2AccessTokenResponse> ExecuteSnsOAuth2AccessTokenAsync(SnsOAuth2AccessTokenRequest request) => SignIn<SnsOAuth2AccessTokenResponse>(request.Code);

    public Task<WxaBusinessGetUserPhoneNumberResponse> ExecuteWxaBusinessGetUserPhoneNumberAsync(WxaBusinessGetUserPhoneNumberRequest request) =>
        Task.FromResult(request.Code is { Length: > 0 } code && code.All(char.IsAsciiDigit) ? new WxaBusinessGetUserPhoneNumberResponse { PhoneInfo = new() { PhoneNumber = code } } : InvalidCode<WxaBusinessGetUserPhoneNumberResponse>());

    public Task<WxaGetWxaCodeUnlimitResponse> ExecuteWxaGetWxaCodeUnlimitAsync(WxaGetWxaCodeUnlimitRequest request) => Image<WxaGetWxaCodeUnlimitResponse>($"{request.PagePath}?scene={request.Scene}");

    public Task<CgibinWxaappCreateWxaQrcodeResponse> ExecuteCgibinWxaappCreateWxaQrcodeAsync(CgibinWxaappCreateWxaQrcodeRequest request) =>
        Image<CgibinWxaappCreateWxaQrcodeResponse>($"{request.Path}");

    public Task<WxaGetQrcodeResponse> ExecuteWxaGetQrcodeAsync(WxaGetQrcodeRequest request) => Image<WxaGetQrcodeResponse>($"{request.PagePath}");

    public Task<CgibinQrcodeCreateResponse> ExecuteCgibinQrcodeCreateAsync(CgibinQrcodeCreateRequest request) =>
        Task.FromResult(new CgibinQrcodeCreateResponse { Url = "http://weixin.qq.com/q/" + request.ActionInfo.Scene.SceneString });

    public Task<CgibinTicketGetTicketResponse> ExecuteCgibinTicketGetTicketAsync(CgibinTicketGetTicketRequest request) =>
        Task.FromResult(new CgibinTicketGetTicketResponse { Ticket = Guid.NewGuid().ToString("N"), ExpiresIn = 7200 });
}
