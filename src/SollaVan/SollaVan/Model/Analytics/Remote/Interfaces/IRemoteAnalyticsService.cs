/*
 * Contract that the analytics manager uses to send identify and track calls remotely.
 */
namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsService
    {
        void Identify(string userEmail);
        void Track(string command, string[] parameters);
    }
}
