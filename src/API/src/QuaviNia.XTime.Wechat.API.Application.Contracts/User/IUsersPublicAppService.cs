/*
 * Contract for WeChat sign-in. It exchanges one-time codes for open ids, finds or creates the
 * matching user, or reads a phone number. The user lookups and the phone lookup may return null.
 */
using QuaviNia.XTime.Wechat.API.User.Public.Dtos;

namespace QuaviNia.XTime.Wechat.API.User;

public interface IUsersPublicAppService
{
    Task<SnsJsCode2SessionResponse> GetOpenId(GetOpenIdRequestDto input);
    Task<IdentityUser?> GetWeiChatUser(GetWeiChatUserRequestDto input);
    Task<IdentityUser?> GetWeiChatOfficialUser(GetWeiChatUserRequestDto input);
    Task<WxaBusinessGetUserPhoneNumberResponse?> GetUserPhone(UserPhoneRequestDto input);
}
