/*
 * Implements a custom OpenIddict token grant for the official account login. The code, inviter and
 * clientId request parameters are resolved to a user through GetWeiChatOfficialUser.
 * IGrantPublicAppService then turns that user into a claims principal, and SignIn has OpenIddict
 * issue tokens for it. Lookup and principal failures are answered with Forbid responses, while an
 * invalid clientId throws.
 */
using Volo.Abp.DependencyInjection;
using OpenIddict.Abstractions;
using OpenIddict.Server.AspNetCore;
using Volo.Abp.OpenIddict.ExtensionGrantTypes;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.OpenIddict.Controllers;
using QuaviNia.XTime.Wechat.API.User.Public.Dtos;
using Volo.Abp;
using QuaviNia.XTime.Wechat.API.User;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Site.Grant;

namespace QuaviNia.XTime.Wechat.API.Grants;
public class WeChatOfficialTokenExtensionGrant : AbpOpenIdDictControllerBase, ITokenExtensionGrant, ITransientDependency
{
    private readonly IUsersPublicAppService _usersPublicAppService;
    private readonly IGrantPublicAppService _grantPublicAppService;
    public WeChatOfficialTokenExtensionGrant(IUsersPublicAppService usersPublicAppService, IGrantPublicAppService grantPublicAppService)
    {
        _usersPublicAppService = usersPublicAppService;
        _grantPublicAppService = grantPublicAppService;
    }
    /// <summary>
    /// Clients select this handler by sending this value as the grant_type of their token request.
    /// </summary>
    public string Name => "WeChatOfficialGrantType";

    public async Task<IActionResult> HandleAsync(ExtensionGrantContext context)
    {
        string code = context.Request?.GetParameter("code").ToString();
        string inviter = context.Request?.GetParameter("inviter").ToString();
        string clientId = context.Request?.GetParameter("clientId").ToString();

        // The parse outcome is not checked; input that is not a GUID, such as "abc", leaves
        // Guid.Empty, which the following check rejects.
        Guid.TryParse(clientId, out Guid applicationClientId);
        // The exception thrown here sits outside the try block, so it is not turned into a Forbid
        // and reaches the caller.
        if (applicationClientId == Guid.Empty)
        {
            throw new ParameterTypeErrorException("applicationClientId");
        }
        try
        {
            var user = await _usersPublicAppService.GetWeiChatOfficialUser(new GetWeiChatUserRequestDto
            {
                ApplicationClientId = applicationClientId,
                Inviter = inviter,
                Code = code
            });
            // A null user, or one whose Id is Guid.Empty, ends the request with a Forbid and a
            // fixed error text.
            if (user == null || user.Id == Guid.Empty)
            {
                return Forbid(
                    authenticationSchemes: OpenIddictServerAspNetCoreDefaults.AuthenticationScheme,
                    properties: new AuthenticationProperties(
                        new Dictionary<string, string>
                        {
                            [OpenIddictServerAspNetCoreConstants.Properties.Error] =
                                "微信快捷登录失败GetUserForWeiChat:"
                        }!));
            }
            var principal = await _grantPublicAppService.CreateUserPrincipal(user, "USLOGININFO");

            // The requested scopes go onto the principal, and resources are derived from those
            // same scopes for the tokens.
            principal.SetScopes(context.Request.GetScopes());
            principal.SetResources(await GetResourcesAsync(context.Request.GetScopes()));
            // ABP's claims handlers process the principal here, before SignIn hands it to
            // OpenIddict for token issuance.
            await OpenIddictClaimsPrincipalManager.HandleAsync(context.Request, principal);

            return SignIn(principal, OpenIddictServerAspNetCoreDefaults.AuthenticationScheme);
        }
        catch (Exception ex)
        {
            // Any exception thrown inside the try block is answered with a Forbid whose error text
            // has the exception message appended.
            return Forbid(
                authenticationSchemes: OpenIddictServerAspNetCoreDefaults.AuthenticationScheme,
                properties: new AuthenticationProperties(
                    new Dictionary<string, string>
                    {
                        [OpenIddictServerAspNetCoreConstants.Properties.Error] =
                            "微信快捷登录失败:" + ex.Message
                    }!));
        }
    }
}
