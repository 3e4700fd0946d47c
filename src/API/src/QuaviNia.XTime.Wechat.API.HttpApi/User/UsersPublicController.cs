/*
 * Exposes three public GET endpoints under api/wechat-api/public/users. Each forwards its request
 * DTO unchanged to IUsersPublicAppService and returns the service's result directly.
 */
using SKIT.FlurlHttpClient.Wechat.Api.Models;
using Volo.Abp.Identity;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using QuaviNia.XTime.Wechat.API.User.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.User;

[RemoteService(Name = "API")]
[Area("aPI")]
[Route("api/wechat-api/public/users")]
public class UsersPublicController : APIController
{
    private readonly IUsersPublicAppService _usersPublicAppService;
    public UsersPublicController(IUsersPublicAppService usersPublicAppService)
    {
        _usersPublicAppService = usersPublicAppService;
    }
    [HttpGet]
    [Route("open-id")]
    public async Task<SnsJsCode2SessionResponse> GetOpenId(GetOpenIdRequestDto input)
    {
        return await _usersPublicAppService.GetOpenId(input);
    }

    [HttpGet]
    [Route("user-info")]
    public async Task<IdentityUser?> GetWeiChatUser(GetWeiChatUserRequestDto input)
    {
        // This is the same service call the mini program token grant uses; a null result is passed
        // back to the caller as-is.
        return await _usersPublicAppService.GetWeiChatUser(input);
    }

    [HttpGet]
    [Route("phone-number")]
    public async Task<WxaBusinessGetUserPhoneNumberResponse?> GetUserPhone(UserPhoneRequestDto input)
    {
        // The response type is nullable, and whatever the service returns, including null, is
        // passed straight through.
        return await _usersPublicAppService.GetUserPhone(input);
    }
}
