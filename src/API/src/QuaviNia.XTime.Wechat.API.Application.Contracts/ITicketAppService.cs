/*
 * Contract for fetching a ticket for one configured application client.
 */
using QuaviNia.XTime.Wechat.API.Application.Dtos;

namespace QuaviNia.XTime.Wechat.API.Application;

public interface ITicketAppService
{
    Task<WechatTicketCacheItem> GetTicketAsync(Guid applicationClientId);
}
