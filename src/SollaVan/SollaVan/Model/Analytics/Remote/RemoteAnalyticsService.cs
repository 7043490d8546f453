/*
 * Turns identify and track calls into query dictionaries keyed by method and sends them through a
 * fixed RemoteAnalyticsEndpoint. Identify stores the email, and Track sends that stored email with
 * each event.
 */
using SollaVan.Model.Analytics.Remote.Interfaces;
using System.Collections.Generic;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsService : IRemoteAnalyticsService
    {
        private const string ParameterMethod = "method";
        private const string ParameterEmail = "email";
        private const string ParameterCommand = "command";
        private const string ParameterParameters = "parameters";

        private readonly IRemoteAnalyticsEndpoint _remoteAnalyticsEndpoint = new RemoteAnalyticsEndpoint();
        private string _userEmail;

        public void Identify(string userEmail)
        {
            _userEmail = userEmail;
            // The returned task is not awaited, so the call returns before the response arrives
            // and the result is not read.
            _remoteAnalyticsEndpoint.Send(new Dictionary<string, string> { { ParameterMethod, "identify" }, { ParameterEmail, userEmail } });
        }

        /// <summary>
        /// Before Identify the email entry is null. The parameters are joined with commas, so
        /// {"a","b"} becomes a,b, and a null array throws ArgumentNullException.
        /// </summary>
        public void Track(string command, string[] parameters)
        {
            _remoteAnalyticsEndpoint.Send(new Dictionary<string, string>
            {
                { ParameterMethod, "track" },
                { ParameterEmail, _userEmail },
                { ParameterCommand, command },
                { ParameterParameters, string.Join(",", parameters) },
            });
        }
    }
}
