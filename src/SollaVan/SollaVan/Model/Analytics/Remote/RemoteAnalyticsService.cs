using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsService : IRemoteAnalyticsService
    {
        public void Identify(string userEmail)
        {
        }
    }
}
