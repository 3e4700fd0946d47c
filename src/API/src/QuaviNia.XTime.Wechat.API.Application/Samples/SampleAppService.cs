/*
 * Returns a fixed value of 42; the authorized call just reuses the open one.
 */
namespace QuaviNia.XTime.Wechat.API.Samples;

public class SampleAppService : ApplicationService, ISampleAppService
{
    public Task<SampleDto> GetAsync() => Task.FromResult(new SampleDto { Value = 42 });
    public Task<SampleDto> GetAuthorizedAsync() => GetAsync();
}
