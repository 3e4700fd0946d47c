// Stand-in for ABP's OpenIddict module, without a database.
using System.Collections.Immutable;
using Microsoft.AspNetCore;
using OpenIddict.Abstractions;
using OpenIddict.Server;
using OpenIddict.Validation.AspNetCore;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.OpenIddict.ExtensionGrantTypes;

namespace Volo.Abp.OpenIddict.Controllers;

public abstract class AbpOpenIdDictControllerBase : AbpControllerBase
{
    protected OpenIddictClaimsPrincipalManager OpenIddictClaimsPrincipalManager { get; } = new();
    /// <summary>
    /// Returns the scopes unchanged as resources, whereas ABP looks up each scope's resources in
    /// the scope store.
    /// </summary>
    protected Task<ImmutableArray<string>> GetResourcesAsync(ImmutableArray<string> scopes) => Task.FromResult(scopes);
}

public class OpenIddictClaimsPrincipalManager
{
    public Task HandleAsync(OpenIddictRequest request, ClaimsPrincipal principal) =>
        Task.FromResult(principal.SetDestinations(_ => [OpenIddictConstants.Destinations.AccessToken]));
}

public class TokenController(IEnumerable<ITokenExtensionGrant> extensionGrants) : AbpOpenIdDictControllerBase
{
    [HttpPost("connect/token")]
    public Task<IActionResult> HandleAsync()
    {
        var request = HttpContext.GetOpenIddictServerRequest()!;
        // Only extension grants are dispatched, and an unknown grant type throws from First. ABP's
        // controller also handles the built-in flows.
        return extensionGrants.First(g => g.Name == request.GrantType).HandleAsync(new(request));
    }
}

[DependsOn(typeof(AbpAspNetCoreMvcModule))]
public class AbpOpenIddictAspNetCoreModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context) =>
        PreConfigure<IMvcBuilder>(mvcBuilder => mvcBuilder.AddApplicationPartIfNotExists(GetType().Assembly));

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAuthentication(OpenIddictValidationAspNetCoreDefaults.AuthenticationScheme);
        context.Services.AddOpenIddict()
            .AddServer(options => options.SetTokenEndpointUris("connect/token").EnableDegradedMode().DisableScopeValidation()
                .AddEphemeralEncryptionKey().AddEphemeralSigningKey()
                .AddEventHandler<OpenIddictServerEvents.ValidateTokenRequestContext>(handler => handler.UseInlineHandler(_ => default))
                .UseAspNetCore().EnableTokenEndpointPassthrough().DisableTransportSecurityRequirement())
            .AddValidation(options => { options.UseLocalServer(); options.UseAspNetCore(); });
        context.Services.AddOptions<OpenIddictServerOptions>()
            .Configure<IEnumerable<ITokenExtensionGrant>>((options, grants) => options.GrantTypes.UnionWith(grants.Select(g => g.Name)));
    }
}
