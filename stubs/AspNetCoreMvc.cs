// Stand-in for ABP.
using System.Reflection;
using Microsoft.AspNetCore.Mvc.ApplicationParts;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpControllerBase : ControllerBase
{
    protected Type? LocalizationResource { get; set; }
}

public class AbpAspNetCoreMvcModule : AbpModule
{
    /// <summary>
    /// Unlike ABP's module, which sets up much more of MVC, this stub only adds controllers and
    /// runs the pre-configured IMvcBuilder actions.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var mvcBuilder = context.Services.AddHttpContextAccessor().AddControllers();
        foreach (var action in context.PreConfigureActions.OfType<Action<IMvcBuilder>>()) action(mvcBuilder);
    }
}

public static class AbpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
    {
        if (!mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly)) mvcBuilder.AddApplicationPart(assembly);
    }
}
