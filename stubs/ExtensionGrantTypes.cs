// Stand-in for ABP.
using OpenIddict.Abstractions;

namespace Volo.Abp.OpenIddict.ExtensionGrantTypes;

public interface ITokenExtensionGrant
{
    string Name { get; }
    Task<IActionResult> HandleAsync(ExtensionGrantContext context);
}

public record ExtensionGrantContext(OpenIddictRequest Request);
