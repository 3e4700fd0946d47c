/*
 * Gives authenticated callers a GET endpoint that returns the ticket cache item the injected
 * ticket service resolves for an application client id taken from the path.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using QuaviNia.XTime.Wechat.API.Application;
using QuaviNia.XTime.Wechat.API.Application.Dtos;

namespace QuaviNia.XTime.Wechat.API.QRCode;

[Area("aPI")]
[RemoteService(Name = "API")]
[Route("api/wechat-api/app/ticket")]
[Authorize]
public class TicketController : APIController
{
    private readonly ITicketAppService _ticketAppService;

    public TicketController(ITicketAppService ticketAppService)
    {
        _ticketAppService = ticketAppService;
    }

    /// <inheritdoc cref="ITicketAppService.GetTicketAsync"/>
    [HttpGet]
    [Route("{applicationClientId}")]
    public async Task<WechatTicketCacheItem> GetTicketAsync(Guid applicationClientId)
    {
        // The cache item type is returned as is and serialized as the response body.
        return await _ticketAppService.GetTicketAsync(applicationClientId);
    }
}
