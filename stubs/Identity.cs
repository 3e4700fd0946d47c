// Stand-in for ABP: users in memory, not in a database.
using System.Collections.Concurrent;

namespace Volo.Abp.Identity;

public class IdentityUser(Guid id, string userName)
{
    public Guid Id { get; } = id;
    public string UserName { get; } = userName;
    public Dictionary<string, object?> ExtraProperties { get; } = [];
}

public class IdentityUserRepository : ITransientDependency
{
    private static readonly ConcurrentDictionary<string, IdentityUser> Users = new();
    public Task<IdentityUser?> FindByNameAsync(string userName) => Task.FromResult(Users.GetValueOrDefault(userName));
    public Task<IdentityUser> InsertAsync(IdentityUser user) => Task.FromResult(Users.GetOrAdd(user.UserName, user));
}
