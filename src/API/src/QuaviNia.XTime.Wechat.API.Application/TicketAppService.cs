/*
 * Fetches a jsapi ticket with a freshly obtained access token and stamps it with an expiry in
 * server local time.
 */
using QuaviNia.XTime.Wechat.API.Application.Dtos;

namespace QuaviNia.XTime.Wechat.API.Application;

public class TicketAppService(IConfiguration configuration) : WechatAppService(configuration), ITicketAppService
{
    public async Task<WechatTicketCacheItem> GetTicketAsync(Guid applicationClientId)
    {
        var response = await ExecuteWithAccessTokenAsync(applicationClientId, (client, accessToken) => client.ExecuteCgibinTicketGetTicketAsync(new() { AccessToken = accessToken, Type = "jsapi" }));
        // ExpiresIn is in seconds, so 7200 gives two hours after DateTime.Now. A failed response
        // is not rejected here.
        return new() { Ticket = response.Ticket, ExpireTime = DateTime.Now.AddSeconds(response.ExpiresIn) };
    }
}
