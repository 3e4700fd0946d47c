/*
 * Input naming the configured client and the scene string to encode.
 */
namespace QuaviNia.XTime.Wechat.API.QRCode.Admin.Dtos;

public class CreateWeChatOfficialQRCodeLimitRequestDto
{
    public Guid ApplicationClientId { get; set; }
    public string? Scene { get; set; }
}
