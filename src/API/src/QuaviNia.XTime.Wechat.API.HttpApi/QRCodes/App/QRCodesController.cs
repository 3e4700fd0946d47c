/*
 * Serves a GET endpoint that takes an application client id from the URL path and returns the
 * string the injected app service builds for it. The class-level Authorize attribute makes every
 * action here require an authenticated caller.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace QuaviNia.XTime.Wechat.API.QRCode;

[Area("aPI")]
[RemoteService(Name = "API")]
[Route("api/wechat-api/app/qr-code")]
[Authorize]
public class QRCodesController : APIController
{
    private readonly IQRCodesAppService _qrCodesAppService;

    public QRCodesController(IQRCodesAppService qrCodesAppService)
    {
        _qrCodesAppService = qrCodesAppService;
    }

    /// <inheritdoc cref="IQRCodesAppService.CreateUserWeChatOfficialQRCodeUnlimitAsync"/>
    [HttpGet]
    [Route("wechat-official-user/{applicationClientId}")]
    public async Task<string> CreateUserWeChatOfficialQRCodeUnlimitAsync(Guid applicationClientId)
    {
        return await _qrCodesAppService.CreateUserWeChatOfficialQRCodeUnlimitAsync(applicationClientId);
    }
}
