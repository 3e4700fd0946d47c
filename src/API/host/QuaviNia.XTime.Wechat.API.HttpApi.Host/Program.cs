/*
 * Builds the web host from the module graph rooted at APIHttpApiHostModule, maps controller routes
 * and runs the app.
 */
using QuaviNia.XTime.Wechat.API;
using Volo.Abp.OpenIddict.Controllers;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<APIHttpApiHostModule>();
var app = builder.Build();
app.MapControllers();
app.Run();

[DependsOn(typeof(APIHttpApiModule), typeof(AbpOpenIddictAspNetCoreModule))]
public class APIHttpApiHostModule : AbpModule;
