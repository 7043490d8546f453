/*
 * Checks that Track after Identify sends a track request carrying the identified email, the
 * command and its parameters joined by commas.
 */
using System.Linq;
using System.Threading;
using SollaVan.Model.Analytics;
using SollaVan.Model.Analytics.Remote;
using Xunit;
using static SollaVan.Tests.TestKeyServer;

namespace SollaVan.Tests
{
    public class AnalyticsManagerTests
    {
        [Fact]
        public void TrackReportsCommandOfIdentifiedUser()
        {
            using (var server = Start())
            {
                var analyticsManager = new AnalyticsManager(new RemoteAnalyticsService());
                analyticsManager.Identify(Email);
                analyticsManager.Track("export", new[] { "pdf", "a4" });
                Assert.True(SpinWait.SpinUntil(() => server.Requests.Any(request => request["method"] == "track" && request["email"] == Email && request["command"] == "export" && request["parameters"] == "pdf,a4"), 5000));
            }
        }
    }
}
