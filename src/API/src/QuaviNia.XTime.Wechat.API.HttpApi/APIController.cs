using QuaviNia.XTime.Wechat.API.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace QuaviNia.XTime.Wechat.API;

/* Inherit your controllers from this class.
 */
public abstract class APIController : AbpControllerBase
{
    protected APIController()
    {
        // Lets derived controllers resolve localized strings from APIResource.
        LocalizationResource = typeof(APIResource);
    }
}
