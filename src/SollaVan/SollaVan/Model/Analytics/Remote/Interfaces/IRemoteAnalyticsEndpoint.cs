namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsEndpoint
    {
    }
}
