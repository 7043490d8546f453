using System;
using System.Globalization;
using AlbeLix.Models;
using CytaLin.Commons.Interfaces;
using LordaNia;
using Xunit;

namespace SollaVan.Tests
{
    public class SollaVanFacadeTests
    {
        private const string Email = "user@example.com";

        private class NoLogger : ICytaLin
        {
            public void Info(string message)
            {
            }
        }

        [Fact]
        public void HostSequence()
        {
            var appInformation = new AppInformation { AppId = 1, AppName = "SollaVan.Tests." + Guid.NewGuid(), PromoTag = "enabled" };
            var language = new Language { SelectedLanguage = new LanguageItem { CultureInfo = CultureInfo.InvariantCulture } };
            var logger = new NoLogger();

            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", language, null));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, Email, "1", null, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(null, Email, "1", language, logger));
            Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(appInformation, "", "1", language, logger));
            Assert.False(SollaVanFacade.IsComposed);

            SollaVanFacade.Compose(appInformation, Email, "1", language, logger);
            Assert.True(SollaVanFacade.IsComposed);
            SollaVanFacade.Compose(null, null, null, null, null);
        }
    }
}
