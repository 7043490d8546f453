/*
 * Passes user identification and command tracking unchanged to the remote analytics service given
 * in its constructor, adding no logic of its own.
 */
using SollaVan.Model.Analytics.Interfaces;
using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics
{
    public class AnalyticsManager : IAnalyticsManager
    {
        private IRemoteAnalyticsService _remoteAnalyticsService;

        public AnalyticsManager(IRemoteAnalyticsService remoteAnalyticsService)
        {
            _remoteAnalyticsService = remoteAnalyticsService;
        }

        public void Identify(string userEmail)
        {
            _remoteAnalyticsService.Identify(userEmail);
        }

        /// <summary>
        /// The command and parameters pass through as given; joining and sending happen in the
        /// remote service.
        /// </summary>
        public void Track(string command, string[] parameters)
        {
            _remoteAnalyticsService.Track(command, parameters);
        }
    }
}
