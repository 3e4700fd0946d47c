// Stand-in for ABP.
using System.Reflection;

namespace Volo.Abp.Modularity;

public class DependsOnAttribute(params Type[] dependedModuleTypes) : Attribute
{
    public Type[] DependedModuleTypes { get; } = dependedModuleTypes;
}

public class ServiceConfigurationContext(IServiceCollection services)
{
    public IServiceCollection Services { get; } = services;
    public List<Delegate> PreConfigureActions { get; } = [];
}

public abstract class AbpModule
{
    public ServiceConfigurationContext ServiceConfigurationContext { get; set; } = null!;
    public virtual void PreConfigureServices(ServiceConfigurationContext context) { }
    public virtual void ConfigureServices(ServiceConfigurationContext context) { }
    protected void PreConfigure<TOptions>(Action<TOptions> configureOptions) => ServiceConfigurationContext.PreConfigureActions.Add(configureOptions);
    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class => ServiceConfigurationContext.Services.Configure(configureOptions);
}

public static class AbpApplicationExtensions
{
    public static void AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : AbpModule
    {
        var context = new ServiceConfigurationContext(services);
        var modules = new List<AbpModule>();
        void AddModule(Type moduleType)
        {
            if (modules.Any(m => m.GetType() == moduleType)) return;
            foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(d => d.DependedModuleTypes)) AddModule(dependency);
            modules.Add((AbpModule)Activator.CreateInstance(moduleType)!);
            modules[^1].ServiceConfigurationContext = context;
        }
        AddModule(typeof(TStartupModule));
        modules.ForEach(m => m.PreConfigureServices(context));
        // Each concrete ITransientDependency type is registered under itself and all its
        // interfaces. ABP by default exposes only the type itself and interfaces named to match
        // it.
        foreach (var type in modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && t.IsAssignableTo(typeof(ITransientDependency))))
            foreach (var serviceType in type.GetInterfaces().Append(type)) services.AddTransient(serviceType, type);
        // Unlike ABP, there is no PostConfigureServices pass and no application initialization
        // step.
        modules.ForEach(m => m.ConfigureServices(context));
    }
}
