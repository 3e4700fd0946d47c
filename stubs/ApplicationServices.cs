// Stand-in for ABP.
using Microsoft.AspNetCore.Http;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : ITransientDependency
{
    protected CurrentUser CurrentUser { get; } = new();
}

public class CurrentUser
{
    public Guid? Id => Guid.TryParse(new HttpContextAccessor().HttpContext?.User.FindFirst("sub")?.Value, out var id) ? id : null;
}
