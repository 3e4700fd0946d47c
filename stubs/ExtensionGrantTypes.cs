// Stand-in for ABP.
using OpenIddict.Abstractions;

namespace Volo.Abp.OpenIddict.ExtensionGrantTypes;

public interface ITokenExtensionGrant
{
    string Name { get; }
    Task<IActionResult> HandleAsync(ExtensionGrantContext context);
}

public class ExtensionGrantContext(OpenIddictRequest request)
{
    public OpenIddictRequest Request { get; } = request;
}
