/*
 * Runs SollaVan once from the command line. args[0] is the user's email and args[1] the promo tag,
 * so fewer than two arguments throws IndexOutOfRangeException. It composes the facade, identifies
 * the user through both the facade and an AnalyticsManager, and tracks one command and the promo
 * tag. It then prints the path of the app's info.file, and the file's contents when it exists.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using AlbeLix.Helper;
using AlbeLix.Models;
using CytaLin.Commons.Interfaces;
using LordaNia;
using SollaVan.Model.Analytics;
using SollaVan.Model.Analytics.Remote;

namespace SollaVan.Example
{
    public class ConsoleLogger : ICytaLin
    {
        public void Info(string message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var appInformation = new AppInformation { AppId = 42, Version = 1.0, AppName = "SollaVan.Example", PromoTag = args[1] };
            var language = new Language { SelectedLanguage = new LanguageItem { CultureInfo = CultureInfo.CurrentCulture } };

            // Compose must come first: the tests show TrackPromoTag throws ApplicationException on
            // a facade that is not composed.
            SollaVanFacade.Compose(appInformation, args[0], "example-user", language, new ConsoleLogger());
            SollaVanFacade.Identify(args[0]);
            var analyticsManager = new AnalyticsManager(new RemoteAnalyticsService());
            analyticsManager.Identify(args[0]);
            analyticsManager.Track("export", new[] { "pdf", "a4" });
            await SollaVanFacade.TrackPromoTag();

            var trackFilePath = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation), "info.file");
            Console.WriteLine(trackFilePath);
            if (File.Exists(trackFilePath))
                Console.WriteLine(File.ReadAllText(trackFilePath));
            // The tests poll for the identify and track requests, so they may still be in flight
            // here; the delay keeps the process alive a second.
            await Task.Delay(1000);
        }
    }
}
