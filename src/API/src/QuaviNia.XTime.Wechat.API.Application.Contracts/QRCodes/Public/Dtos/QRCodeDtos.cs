/*
 * Request shapes for mini-program QR codes; each names a configured client, plus a scene and page
 * or a single path. GetQRCodeRequestDto reuses the create shape unchanged.
 */
namespace QuaviNia.XTime.Wechat.API.QRCode.Public.Dtos;

public class MiniProgramQRCodeUnlimitRequestDto
{
    public Guid ApplicationClientId { get; set; }
    public string? Scene { get; set; }
    public string? Page { get; set; }
}

public class CreateQRCodeRequestDto
{
    public Guid ApplicationClientId { get; set; }
    public string? Path { get; set; }
}

public class GetQRCodeRequestDto : CreateQRCodeRequestDto;
