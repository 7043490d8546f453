/*
 * Contract for identifying the user and tracking commands with their parameters.
 */
namespace SollaVan.Model.Analytics.Interfaces
{
    public interface IAnalyticsManager
    {
        void Identify(string userEmail);
        void Track(string command, string[] parameters);
    }
}
