// Stand-in for SKIT's models.
namespace SKIT.FlurlHttpClient.Wechat.Api.Models;

public class WechatApiRequest
{
    public string? AccessToken { get; set; }
}

public class WechatApiResponse
{
    public int ErrorCode { get; set; }
    public string? ErrorMessage { get; set; }
    public byte[] RawBytes { get; set; } = [];
    /// <summary>
    /// Only the error code is checked here, while SKIT's IsSuccessful also requires an HTTP 200
    /// status.
    /// </summary>
    public bool IsSuccessful() => ErrorCode == 0;
}

public class CgibinTokenRequest : WechatApiRequest;
public class CgibinTokenResponse : WechatApiResponse
{
    public string AccessToken { get; set; } = "";
}

public class SnsJsCode2SessionRequest : WechatApiRequest
{
    public string? JsCode { get; set; }
}
public class SnsJsCode2SessionResponse : WechatApiResponse
{
    public string OpenId { get; set; } = "";
}

public class SnsOAuth2AccessTokenRequest : WechatApiRequest
{
    public string? Code { get; set; }
}
public class SnsOAuth2AccessTokenResponse : SnsJsCode2SessionResponse;

public class WxaBusinessGetUserPhoneNumberRequest : SnsOAuth2AccessTokenRequest;
public class WxaBusinessGetUserPhoneNumberResponse : WechatApiResponse
{
    public PhoneInformation? PhoneInfo { get; set; }

    public class PhoneInformation
    {
        public string? PhoneNumber { get; set; }
    }
}

public class WxaGetWxaCodeUnlimitRequest : WechatApiRequest
{
    public string? Scene { get; set; }
    public string? PagePath { get; set; }
}
public class WxaGetWxaCodeUnlimitResponse : WechatApiResponse;

public class CgibinWxaappCreateWxaQrcodeRequest : WechatApiRequest
{
    public string? Path { get; set; }
}
public class CgibinWxaappCreateWxaQrcodeResponse : WechatApiResponse;

public class WxaGetQrcodeRequest : WechatApiRequest
{
    public string? PagePath { get; set; }
}
public class WxaGetQrcodeResponse : WechatApiResponse;

public class CgibinQrcodeCreateRequest : WechatApiRequest
{
    public string? ActionName { get; set; }
    public ActionInformation ActionInfo { get; set; } = new();
    public int? ExpireSeconds { get; set; }

    public class ActionInformation
    {
        public SceneInformation Scene { get; set; } = new();
    }

    public class SceneInformation
    {
        public string? SceneString { get; set; }
    }
}

public class CgibinQrcodeCreateResponse : WechatApiResponse
{
    public string Url { get; set; } = "";
}

public class CgibinTicketGetTicketRequest : WechatApiRequest
{
    public string? Type { get; set; }
}
public class CgibinTicketGetTicketResponse : WechatApiResponse
{
    public string? Ticket { get; set; }
    public int ExpiresIn { get; set; }
}
