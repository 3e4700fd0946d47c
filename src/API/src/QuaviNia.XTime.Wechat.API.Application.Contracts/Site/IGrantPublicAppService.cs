/*
 * Contract that builds a claims principal for a user under a given scheme.
 */
namespace QuaviNia.XTime.Site.Grant;

public interface IGrantPublicAppService
{
    Task<ClaimsPrincipal> CreateUserPrincipal(IdentityUser user, string authenticationType);
}
