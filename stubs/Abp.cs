// Stand-in for ABP.
namespace Volo.Abp;

public class RemoteServiceAttribute : Attribute
{
    public string? Name { get; set; }
}

/// <summary>
/// The argument becomes Message here, while ABP's constructor takes the error code first.
/// </summary>
public class BusinessException(string message) : Exception(message);
