/*
 * Tests the promo-tag tracker directly, without the facade: a tag the key server does not enable
 * must leave no track file, both while the server answers and after it is gone, and bad arguments
 * must throw.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using AlbeLix.Models;
using SollaVan.Model.Analytics.Remote;
using Xunit;
using static SollaVan.Tests.TestKeyServer;

namespace SollaVan.Tests
{
    public class ImprovisatedPromoTagTrackerTests
    {
        [Fact]
        public async Task UnconfirmedPromoTagIsNotRecorded()
        {
            var appInformation = NewApp("unknown");
            using (var server = Start("enabled"))
            {
                await ImprovisatedPromoTagTracker.TrackPromoTag(Email, appInformation, null);
                // The isEnabled check is the only request; it answered false, so nothing follows
                // it.
                Assert.Single(server.Requests);
            }
            // The server is disposed here, so the check gets no answer, and still no file may be
            // written.
            await ImprovisatedPromoTagTracker.TrackPromoTag(Email, appInformation, null);
            Assert.False(File.Exists(TrackFilePath(appInformation)));
        }

        [Fact]
        public async Task ArgumentsAreChecked()
        {
            // An empty email, a null app and a missing promo tag each throw ArgumentNullException;
            // an AppId of 0 throws ArgumentException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => ImprovisatedPromoTagTracker.TrackPromoTag("", NewApp("enabled"), null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => ImprovisatedPromoTagTracker.TrackPromoTag(Email, null, null));
            await Assert.ThrowsAsync<ArgumentException>(() => ImprovisatedPromoTagTracker.TrackPromoTag(Email, new AppInformation { PromoTag = "enabled" }, null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => ImprovisatedPromoTagTracker.TrackPromoTag(Email, new AppInformation { AppId = 1 }, null));
        }
    }
}
