// Stand-in for ABP.
namespace Localization.Resources.AbpUi;

public class AbpUiResource;
