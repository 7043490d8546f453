using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using CytaLin.Commons.Interfaces;
using LordaNia;
using Xunit;
using static SollaVan.Tests.TestKeyServer;

namespace SollaVan.Tests
{
    public class SollaVanFacadeTests
    {
        private class NoLogger : ICytaLin
        {
            public void Info(string message)
            {
            }
        }

        [Fact]
        public async Task HostSequence()
        {
            var appInformation = NewApp("enabled");
            var language = new Language { SelectedLanguage = new LanguageItem { CultureInfo = CultureInfo.InvariantCulture } };
            var logger = new NoLogger();

            await Assert.ThrowsAsync<ApplicationException>(SollaVanFacade.TrackPromoTag);
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", language, null));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", null, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(null, Email, "1", language, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, "", "1", language, logger));
            Assert.False(SollaVanFacade.IsComposed);

            SollaVanFacade.Compose(appInformation, Email, "1", language, logger);
            Assert.True(SollaVanFacade.IsComposed);
            SollaVanFacade.Compose(null, null, null, null, null);

            using (var server = Start("enabled"))
            {
                await SollaVanFacade.TrackPromoTag();
                await SollaVanFacade.TrackPromoTag();
                Assert.Single(server.Requests, request => request["method"] == "isEnabled" && request["affiliate"] == "enabled" && request["email"] == Email);
            }
            Assert.Equal(new[] { "enabled" }, File.ReadAllLines(TrackFilePath(appInformation)));
        }
    }
}
