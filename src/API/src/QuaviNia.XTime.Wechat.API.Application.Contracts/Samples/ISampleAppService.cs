/*
 * Contract returning a sample value through an open call and an authorized call.
 */
namespace QuaviNia.XTime.Wechat.API.Samples;

public interface ISampleAppService
{
    Task<SampleDto> GetAsync();
    Task<SampleDto> GetAuthorizedAsync();
}

public class SampleDto
{
    public int Value { get; set; }
}
