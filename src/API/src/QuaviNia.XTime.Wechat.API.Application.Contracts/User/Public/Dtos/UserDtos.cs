/*
 * Request shapes carrying a client id and a one-time code; the user request adds an optional
 * inviter.
 */
namespace QuaviNia.XTime.Wechat.API.User.Public.Dtos;

public class GetOpenIdRequestDto
{
    public Guid ApplicationClientId { get; set; }
    public string? Code { get; set; }
}

public class GetWeiChatUserRequestDto : GetOpenIdRequestDto
{
    public string? Inviter { get; set; }
}

public class UserPhoneRequestDto : GetOpenIdRequestDto;
