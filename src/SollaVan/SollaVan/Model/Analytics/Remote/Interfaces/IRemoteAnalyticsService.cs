namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsService
    {
        void Identify(string userEmail);
    }
}
