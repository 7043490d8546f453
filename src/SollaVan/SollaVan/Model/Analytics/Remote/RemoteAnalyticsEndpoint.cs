using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsEndpoint : IRemoteAnalyticsEndpoint
    {
    }
}
