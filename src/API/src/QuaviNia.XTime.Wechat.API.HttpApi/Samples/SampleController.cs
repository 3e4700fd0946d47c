/*
 * Sample HTTP API whose two GET endpoints both return the result of the injected
 * ISampleAppService's GetAsync.
 */
using QuaviNia.XTime.Wechat.API;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace QuaviNia.XTime.Wechat.API.Samples;

[RemoteService(Name = "API")]
[Area("aPI")]
[Route("api/API/sample")]
public class SampleController : APIController, ISampleAppService
{
    private readonly ISampleAppService _sampleAppService;

    public SampleController(ISampleAppService sampleAppService)
    {
        _sampleAppService = sampleAppService;
    }

    [HttpGet]
    public async Task<SampleDto> GetAsync()
    {
        return await _sampleAppService.GetAsync();
    }

    [HttpGet]
    [Route("authorized")]
    [Authorize()]
    public async Task<SampleDto> GetAuthorizedAsync()
    {
        return await _sampleAppService.GetAsync();
    }
}
