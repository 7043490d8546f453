/*
 * Sends one set of named request parameters and returns the response text asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsEndpoint
    {
        Task<string> Send(Dictionary<string, string> parameters);
    }
}
