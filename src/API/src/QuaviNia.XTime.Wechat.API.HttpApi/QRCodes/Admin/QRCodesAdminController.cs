/*
 * Exposes a single HTTP POST endpoint under the admin QR-code route, which passes the request DTO
 * to the injected admin application service and returns the string that service produces.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using QuaviNia.XTime.Wechat.API.QRCode.Admin.Dtos;

namespace QuaviNia.XTime.Wechat.API.QRCode;

[Area("aPI")]
[RemoteService(Name = "API")]
[Route("api/wechat-api/admin/qr-code")]
public class QRCodesAdminController : APIController
{
    private readonly IQRCodesAdminAppService _qrCodesAdminAppService;

    public QRCodesAdminController(IQRCodesAdminAppService qrCodesAdminAppService)
    {
        _qrCodesAdminAppService = qrCodesAdminAppService;
    }

    /// <inheritdoc cref="IQRCodesAdminAppService.CreateWeChatOfficialQRCodeLimitAsync"/>
    [HttpPost]
    [Route("wechat-official-limit")]
    public async Task<string> CreateWeChatOfficialQRCodeLimitAsync(CreateWeChatOfficialQRCodeLimitRequestDto input)
    {
        // Nothing is checked here; the DTO goes straight to the service, which decides the result.
        return await _qrCodesAdminAppService.CreateWeChatOfficialQRCodeLimitAsync(input);
    }
}
