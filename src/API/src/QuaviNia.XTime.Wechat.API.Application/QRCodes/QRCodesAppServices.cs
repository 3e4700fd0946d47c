/*
 * Three application services turn QR-code requests into WeChat API calls through the
 * WechatAppService helpers. Each resolves its client from the application client id and fetches an
 * access token before the call. The public service returns raw image bytes or the whole API
 * response. The admin service creates a permanent string-scene official-account code. The user
 * service creates a temporary code whose scene is the caller's user id.
 */
using QuaviNia.XTime.Wechat.API.QRCode.Admin.Dtos;
using QuaviNia.XTime.Wechat.API.QRCode.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.QRCode;

public class QRCodesPublicAppService(IConfiguration configuration) : WechatAppService(configuration), IQRCodesPublicAppService
{
    /// <summary>
    /// Only this public call checks success, so a failed response throws a BusinessException
    /// instead of yielding empty bytes.
    /// </summary>
    public async Task<byte[]> CreateMiniProgramQRCodeUnlimitAsync(MiniProgramQRCodeUnlimitRequestDto input) =>
        EnsureSuccessful(await ExecuteWithAccessTokenAsync(input.ApplicationClientId, (client, accessToken) => client.ExecuteWxaGetWxaCodeUnlimitAsync(new() { AccessToken = accessToken, Scene = input.Scene, PagePath = input.Page }))).RawBytes;

    /// <summary>
    /// The response comes back unchecked, so callers must read ErrorCode themselves; the same holds
    /// for GetQRCode.
    /// </summary>
    public Task<CgibinWxaappCreateWxaQrcodeResponse> CreateQRCode(CreateQRCodeRequestDto input) =>
        ExecuteWithAccessTokenAsync(input.ApplicationClientId, (client, accessToken) => client.ExecuteCgibinWxaappCreateWxaQrcodeAsync(new() { AccessToken = accessToken, Path = input.Path }));

    public Task<WxaGetQrcodeResponse> GetQRCode(GetQRCodeRequestDto input) =>
        ExecuteWithAccessTokenAsync(input.ApplicationClientId, (client, accessToken) => client.ExecuteWxaGetQrcodeAsync(new() { AccessToken = accessToken, PagePath = input.Path }));
}

public class QRCodesAdminAppService(IConfiguration configuration) : WechatAppService(configuration), IQRCodesAdminAppService
{
    public Task<string> CreateWeChatOfficialQRCodeLimitAsync(CreateWeChatOfficialQRCodeLimitRequestDto input) =>
        CreateWeChatOfficialQRCodeAsync(input.ApplicationClientId, "QR_LIMIT_STR_SCENE", input.Scene);
}

public class QRCodesAppService(IConfiguration configuration) : WechatAppService(configuration), IQRCodesAppService
{
    /// <summary>
    /// 2592000 seconds is 30 days. With no signed-in user, CurrentUser.Id is null, and a null Guid?
    /// turns into an empty scene string.
    /// </summary>
    public Task<string> CreateUserWeChatOfficialQRCodeUnlimitAsync(Guid applicationClientId) =>
        CreateWeChatOfficialQRCodeAsync(applicationClientId, "QR_STR_SCENE", CurrentUser.Id.ToString(), 2592000);
}
