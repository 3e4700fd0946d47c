/*
 * Exchanges WeChat one-time codes for open ids and maps each open id to an IdentityUser whose user
 * name is that open id, creating the user on first sight. Mini-program sign-in goes through
 * jscode2session and official-account sign-in through OAuth2. Both need only the client. The phone
 * lookup also needs an access token.
 */
using QuaviNia.XTime.Wechat.API.User.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.User;

public class UsersPublicAppService(IConfiguration configuration, IdentityUserRepository userRepository) : WechatAppService(configuration), IUsersPublicAppService
{
    /// <summary>
    /// Uses no access token and returns the response unchecked, so an invalid code comes back as an
    /// error code rather than an exception.
    /// </summary>
    public Task<SnsJsCode2SessionResponse> GetOpenId(GetOpenIdRequestDto input) =>
        CreateWechatApiClient(input.ApplicationClientId).ExecuteSnsJsCode2SessionAsync(new() { JsCode = input.Code });

    public async Task<IdentityUser?> GetWeiChatUser(GetWeiChatUserRequestDto input) =>
        await FindOrCreateUserAsync(EnsureSuccessful(await GetOpenId(input)).OpenId, input.Inviter);

    public async Task<IdentityUser?> GetWeiChatOfficialUser(GetWeiChatUserRequestDto input) =>
        await FindOrCreateUserAsync(EnsureSuccessful(await CreateWechatApiClient(input.ApplicationClientId).ExecuteSnsOAuth2AccessTokenAsync(new() { Code = input.Code })).OpenId, input.Inviter);

    public async Task<WxaBusinessGetUserPhoneNumberResponse?> GetUserPhone(UserPhoneRequestDto input) =>
        await ExecuteWithAccessTokenAsync(input.ApplicationClientId, (client, accessToken) => client.ExecuteWxaBusinessGetUserPhoneNumberAsync(new() { AccessToken = accessToken, Code = input.Code }));

    /// <summary>
    /// Users are matched by user name. The inviter is stored only when the user is first inserted,
    /// so a later sign-in with another inviter leaves the stored one unchanged.
    /// </summary>
    private async Task<IdentityUser> FindOrCreateUserAsync(string openId, string? inviter) =>
        await userRepository.FindByNameAsync(openId) ?? await userRepository.InsertAsync(new(Guid.NewGuid(), openId) { ExtraProperties = { ["Inviter"] = inviter } });
}
