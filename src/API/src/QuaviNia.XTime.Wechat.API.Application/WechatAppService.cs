/*
 * Base class for the WeChat-facing services. It builds an API client from configuration and runs a
 * call with a freshly fetched access token. It also creates official-account QR codes and turns
 * failed responses into BusinessException.
 */
using SKIT.FlurlHttpClient.Wechat.Api;
using Volo.Abp;

namespace QuaviNia.XTime.Wechat.API;

public abstract class WechatAppService(IConfiguration configuration) : ApplicationService
{
    /// <summary>
    /// The app id is read from the key Wechat:{applicationClientId}:AppId. An unconfigured client
    /// id throws before any WeChat call is made.
    /// </summary>
    protected WechatApiClient CreateWechatApiClient(Guid applicationClientId) =>
        new(new() { AppId = configuration[$"Wechat:{applicationClientId}:AppId"] ?? throw new BusinessException($"Unknown applicationClientId: {applicationClientId}") });

    protected async Task<TResponse> ExecuteWithAccessTokenAsync<TResponse>(Guid applicationClientId, Func<WechatApiClient, string, Task<TResponse>> execute)
    {
        var client = CreateWechatApiClient(applicationClientId);
        // The token is fetched anew on every call and is not cached. The token response is used
        // without a success check.
        return await execute(client, (await client.ExecuteCgibinTokenAsync(new())).AccessToken);
    }

    protected async Task<string> CreateWeChatOfficialQRCodeAsync(Guid applicationClientId, string actionName, string? scene, int? expireSeconds = null) =>
        EnsureSuccessful(await ExecuteWithAccessTokenAsync(applicationClientId, (client, accessToken) => client.ExecuteCgibinQrcodeCreateAsync(new() { AccessToken = accessToken, ActionName = actionName, ActionInfo = new() { Scene = new() { SceneString = scene } }, ExpireSeconds = expireSeconds }))).Url;

    /// <summary>
    /// Throws with the response's ErrorMessage when IsSuccessful is false, and otherwise returns
    /// the same response so calls can chain on it.
    /// </summary>
    protected static TResponse EnsureSuccessful<TResponse>(TResponse response) where TResponse : WechatApiResponse =>
        response.IsSuccessful() ? response : throw new BusinessException($"{response.ErrorMessage}");
}
