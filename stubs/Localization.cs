// Stand-in for ABP.
namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = [];
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Get<TResource>() => this[typeof(TResource)] = this.GetValueOrDefault(typeof(TResource)) ?? [];
}

public class LocalizationResource : List<Type>
{
    public void AddBaseTypes(params Type[] types) => AddRange(types);
}
