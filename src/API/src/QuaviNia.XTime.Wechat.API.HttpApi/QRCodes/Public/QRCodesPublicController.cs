/*
 * Routes three POST endpoints under the public QR-code path to the injected public QR-code
 * service, each passing its request DTO straight through. One returns raw bytes, while the other
 * two return response models from the SKIT WeChat API client library, so callers receive those
 * library types as the serialized result.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using SKIT.FlurlHttpClient.Wechat.Api.Models;
using QuaviNia.XTime.Wechat.API.QRCode.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.QRCode;

[Area("aPI")]
[RemoteService(Name = "API")]
[Route("api/wechat-api/public/qr-code")]
public class QRCodesPublicController : APIController
{
    private readonly IQRCodesPublicAppService _qrCodesPublicAppService;

    public QRCodesPublicController(IQRCodesPublicAppService qrCodesPublicAppService)
    {
        _qrCodesPublicAppService = qrCodesPublicAppService;
    }

    /// <inheritdoc cref="IQRCodesPublicAppService.CreateMiniProgramQRCodeUnlimitAsync"/>
    [HttpPost]
    [Route("unlimit-qr-code")]
    public async Task<byte[]> CreateMiniProgramQRCodeUnlimitAsync(MiniProgramQRCodeUnlimitRequestDto input)
    {
        // A byte array returned as an object result is written by the JSON formatters as a Base64
        // string, not as binary image content.
        return await _qrCodesPublicAppService.CreateMiniProgramQRCodeUnlimitAsync(input);
    }

    /// <inheritdoc cref="IQRCodesPublicAppService.CreateQRCode"/>
    [HttpPost]
    [Route("create-qr-code")]
    public async Task<CgibinWxaappCreateWxaQrcodeResponse> CreateQRCode(CreateQRCodeRequestDto input)
    {
        return await _qrCodesPublicAppService.CreateQRCode(input);
    }

    /// <inheritdoc cref="IQRCodesPublicAppService.GetQRCode"/>
    [HttpPost]
    [Route("get-qr-code")]
    public async Task<WxaGetQrcodeResponse> GetQRCode(GetQRCodeRequestDto input)
    {
        // Despite its Get name this action only answers POST, so the DTO must be posted rather
        // than sent as a query.
        return await _qrCodesPublicAppService.GetQRCode(input);
    }
}
