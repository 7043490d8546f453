/*
 * Reports an app's promo tag to a remote endpoint unless that tag is already recorded in a text
 * file in the app's local data folder. The public TrackPromoTag validates its inputs and returns
 * early when the file already lists the tag. Otherwise it builds a query dictionary from the
 * email, the app information, the feature flags and an optional culture, then sends it. Only a
 * reply that parses as true makes the private overload append the tag, so an empty or false reply
 * leaves it unrecorded and it is sent again on the next call. LoadTracks and the appending code
 * both get their path from GetTrackFilePath, so they use the same file.
 */
using System.Threading.Tasks;
using AlbeLix.Helper;
using System.Collections.Generic;
using AlbeLix.Models;
using System;
using System.IO;
using System.Linq;
using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics.Remote
{
    internal class ImprovisatedPromoTagTracker
    {
        /// <summary>
        /// The SOLLAVAN_API environment variable, read on every access, overrides the built-in
        /// endpoint; RemoteAnalyticsEndpoint reads the same value.
        /// </summary>
        internal static string Api => Environment.GetEnvironmentVariable("SOLLAVAN_API") ?? "https://key.vendor.example/index.php";
        private const string ParameterEmail = "email";
        private const string ParameterPromoTag = "affiliate";
        private const string ParameterAppName = "appName";
        private const string ParameterAppId = "appId";
        private const string ParameterVersion = "version";
        private const string ParameterLanguageCode = "lang";
        private const string ParameterMethod = "method";
        public const string ParameterBuildNumber = "buildNumber";
        public const string ParameterBuildId = "buildId";
        public const string ParameterFeatureAdvertisment = "feat_adv";
        public const string ParameterFeatureRegistration = "feat_reg";
        public const string ParameterFeatureTip = "feat_tip";
        public const string ParameterFeatureExpires = "feat_exp";

        public static async Task TrackPromoTag(string email, AppInformation appInformation, System.Globalization.CultureInfo cultureInfo)
        {
            // An email made only of whitespace counts as missing; the exception's parameter name
            // is the query key email.
            if (string.IsNullOrWhiteSpace(email)) throw new ArgumentNullException(ParameterEmail);
            if (appInformation == null) throw new ArgumentNullException(nameof(appInformation));
            if (appInformation.AppId <= 0) throw new ArgumentException("AppInformation.AppId has to be greater then 0");
            if (string.IsNullOrWhiteSpace(appInformation.PromoTag))throw new ArgumentNullException(nameof(appInformation.PromoTag));

            // The file is checked before any request, so a tag that is already recorded costs no
            // network call.
            if (IsPromoTagTracked(appInformation)) return;

            var parameter = new Dictionary<string, string>
            {
                {ParameterMethod, "isEnabled"},
                {ParameterEmail, email},
                {ParameterAppId, appInformation.AppId.ToString()},
                {ParameterVersion, appInformation.Version.ToString(System.Globalization.CultureInfo.InvariantCulture)},
                {ParameterPromoTag, appInformation.PromoTag},
            };

            if(!string.IsNullOrWhiteSpace(appInformation.BuildNumber)) parameter.Add(ParameterBuildNumber, appInformation.BuildNumber);
            if (!string.IsNullOrWhiteSpace(appInformation.BuildId)) parameter.Add(ParameterBuildId, appInformation.BuildId);
            if (!string.IsNullOrWhiteSpace(appInformation.AppName)) parameter.Add(ParameterAppName, appInformation.AppName);

            // The four feature entries are always sent, unlike the optional build and name entries
            // above.
            parameter.Add(ParameterFeatureAdvertisment, appInformation.Features.Advertisements.ToString());
            parameter.Add(ParameterFeatureExpires, appInformation.Features.Expires.ToString());
            parameter.Add(ParameterFeatureRegistration, appInformation.Features.LiteRegistration.ToString());
            parameter.Add(ParameterFeatureTip, appInformation.Features.TipScreen.ToString());
            
            // A null culture leaves out the lang key instead of sending it.
            if (cultureInfo != null) parameter.Add(ParameterLanguageCode, cultureInfo.Name);

            var result = await InternetHelper.GetRequest(Api, parameter, 15000);

            // A null or empty reply leaves the tag unrecorded; any other reply that is not boolean
            // text makes bool.Parse throw FormatException to the caller.
            if(!string.IsNullOrEmpty(result))
                if (bool.Parse(result))
                    TrackPromoTag(appInformation);
        }

        private static bool IsPromoTagTracked(AppInformation appInformation)
        {
            var tracked = LoadTracks(appInformation);

            // This is an exact, case-sensitive match of a whole line against the promo tag.
            if(tracked.Count > 0 && tracked.Contains(appInformation.PromoTag)) return true;

            return false;
        }

        private static void TrackPromoTag(AppInformation appInformation)
        {
            // The file is read again here, so the tag gets no duplicate line if another call
            // recorded it while the request was awaited.
            if(!IsPromoTagTracked(appInformation))
            {
                var trackFilePath = GetTrackFilePath(appInformation);
                if (!string.IsNullOrEmpty(trackFilePath))
                    File.AppendAllLines(trackFilePath, new List<string>{appInformation.PromoTag});
            }
        }

        private static List<string> LoadTracks(AppInformation appInformation)
        {
            var content = new List<string>();
            var trackFilePath = GetTrackFilePath(appInformation);
            // A missing path or a missing file yields an empty list, which means that nothing is
            // tracked yet.
            if (!string.IsNullOrEmpty(trackFilePath) && File.Exists(trackFilePath))
                content = new List<string>(File.ReadAllLines(trackFilePath));

            return content;
        }

        private static string GetTrackFilePath(AppInformation appInformation)
        {
            // With an empty app data path nothing is read or written, so the request is repeated
            // on every call.
            var appPath = ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation);
            if (!string.IsNullOrEmpty(appPath))
            {
                return Path.Combine(appPath, "info.file");
            }

            return string.Empty;
        }
    }
}
