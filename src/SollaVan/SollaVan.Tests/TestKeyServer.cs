using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AlbeLix.Helper;
using AlbeLix.Models;
using KeyServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SollaVan.Tests
{
    internal static class TestKeyServer
    {
        public const string Email = "user@example.com";

        public static StandInKeyServer Start(params string[] enabledPromoTags)
        {
            // Port 0 lets the OS choose a free port; the probe is stopped so that the server can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            // The server's prefix is the root, so requests to index.php under it reach the server.
            Environment.SetEnvironmentVariable("SOLLAVAN_API", prefix + "index.php");
            return new StandInKeyServer(prefix, enabledPromoTags);
        }

        public static AppInformation NewApp(string promoTag)
        {
            return new AppInformation { AppId = 1, AppName = "SollaVan.Tests." + Guid.NewGuid(), PromoTag = promoTag };
        }

        public static string TrackFilePath(AppInformation appInformation)
        {
            return Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation), "info.file");
        }
    }
}
