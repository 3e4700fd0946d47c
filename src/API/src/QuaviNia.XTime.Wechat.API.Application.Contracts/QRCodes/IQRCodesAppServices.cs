/*
 * Splits QR-code operations into three contracts by caller. The public one returns image bytes or
 * whole API responses for mini-program codes. The admin and per-user ones each return a URL for an
 * official-account code. Every call picks its configured client by application client id.
 */
using QuaviNia.XTime.Wechat.API.QRCode.Admin.Dtos;
using QuaviNia.XTime.Wechat.API.QRCode.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.QRCode;

public interface IQRCodesPublicAppService
{
    Task<byte[]> CreateMiniProgramQRCodeUnlimitAsync(MiniProgramQRCodeUnlimitRequestDto input);
    Task<CgibinWxaappCreateWxaQrcodeResponse> CreateQRCode(CreateQRCodeRequestDto input);
    Task<WxaGetQrcodeResponse> GetQRCode(GetQRCodeRequestDto input);
}

public interface IQRCodesAdminAppService
{
    Task<string> CreateWeChatOfficialQRCodeLimitAsync(CreateWeChatOfficialQRCodeLimitRequestDto input);
}

public interface IQRCodesAppService
{
    Task<string> CreateUserWeChatOfficialQRCodeUnlimitAsync(Guid applicationClientId);
}
