/*
 * Declares an empty module that stands for the contracts assembly.
 */
namespace QuaviNia.XTime.Wechat.API;

public class APIApplicationContractsModule : AbpModule;
