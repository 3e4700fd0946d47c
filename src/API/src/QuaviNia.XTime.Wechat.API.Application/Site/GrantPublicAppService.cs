/*
 * Builds a principal whose only claim is sub, set to the user id, under the given authentication
 * type.
 */
namespace QuaviNia.XTime.Site.Grant;

public class GrantPublicAppService : ApplicationService, IGrantPublicAppService
{
    public Task<ClaimsPrincipal> CreateUserPrincipal(IdentityUser user, string authenticationType) =>
        Task.FromResult(new ClaimsPrincipal(new ClaimsIdentity([new Claim("sub", user.Id.ToString())], authenticationType)));
}
