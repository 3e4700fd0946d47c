/*
 * Holds a ticket string and the local time at which it expires.
 */
namespace QuaviNia.XTime.Wechat.API.Application.Dtos;

public class WechatTicketCacheItem
{
    public string? Ticket { get; set; }
    public DateTime ExpireTime { get; set; }
}
