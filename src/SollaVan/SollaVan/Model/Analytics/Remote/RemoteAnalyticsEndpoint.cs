/*
 * Sends a parameter dictionary through InternetHelper to the same API address and with the same
 * 15000 argument that the promo tag tracker uses.
 */
using SollaVan.Model.Analytics.Remote.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlbeLix.Helper;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsEndpoint : IRemoteAnalyticsEndpoint
    {
        public Task<string> Send(Dictionary<string, string> parameters)
        {
            return InternetHelper.GetRequest(ImprovisatedPromoTagTracker.Api, parameters, 15000);
        }
    }
}
