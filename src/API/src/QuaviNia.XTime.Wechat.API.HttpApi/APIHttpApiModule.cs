/*
 * Registers this assembly's controllers with MVC and sets up localization for the API resource.
 */
using QuaviNia.XTime.Wechat.API.Localization;
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;
using Volo.Abp.Localization;

namespace QuaviNia.XTime.Wechat.API;

[DependsOn(
    typeof(APIApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class APIHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Adds this assembly as an MVC application part so its controllers are discovered; the
        // IfNotExists call avoids adding it twice when other modules do the same.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(APIHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // Makes APIResource fall back to AbpUiResource, so keys it lacks are looked up there.
            options.Resources
                .Get<APIResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}
