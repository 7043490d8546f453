using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CytaLin.Commons.Interfaces;
using LordaNia;
using Xunit;
using static SollaVan.Tests.TestKeyServer;

namespace SollaVan.Tests
{
    public class SollaVanFacadeTests
    {
        private class ListLogger : ICytaLin
        {
            public List<string> Messages { get; } = new List<string>();

            public void Info(string message)
            {
                Messages.Add(message);
            }
        }

        [Fact]
        public async Task HostSequence()
        {
            var appInformation = NewApp("enabled");
            var language = new Language { SelectedLanguage = new LanguageItem { CultureInfo = CultureInfo.InvariantCulture } };
            var logger = new ListLogger();

            await Assert.ThrowsAsync<ApplicationException>(SollaVanFacade.TrackPromoTag);
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", language, null));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", null, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(null, Email, "1", language, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, "", "1", language, logger));
            Assert.False(SollaVanFacade.IsComposed);

            SollaVanFacade.Compose(appInformation, Email, "1", language, logger);
            Assert.True(SollaVanFacade.IsComposed);
            // Passes although every argument is null; the logger and track file checked below
            // still come from the first Compose.
            SollaVanFacade.Compose(null, null, null, null, null);

            using (var server = Start("enabled"))
            {
                SollaVanFacade.Identify(Email);
                // Identify logs exactly one message, "Analytics: " plus the email.
                Assert.Equal(new[] { "Analytics: " + Email }, logger.Messages);
                Assert.True(SpinWait.SpinUntil(() => server.Requests.Any(request => request["method"] == "identify" && request["email"] == Email), 5000));
                await SollaVanFacade.TrackPromoTag();
                await SollaVanFacade.TrackPromoTag();
                // Two TrackPromoTag calls yield a single isEnabled request, so the second makes no
                // new check.
                Assert.Single(server.Requests, request => request["method"] == "isEnabled");
            }
            // The track file holds the enabled tag as its only line.
            Assert.Equal(new[] { "enabled" }, File.ReadAllLines(TrackFilePath(appInformation)));
        }
    }
}
