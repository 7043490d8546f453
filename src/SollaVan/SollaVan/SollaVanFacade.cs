/*
 * Static entry point that holds the app, user, language and logger context and hands analytics
 * work on. Compose must run first: it stores the context under a lock and sets IsComposed, after
 * which further Compose calls are ignored even with different arguments. Identify logs a prefixed
 * message and forwards the email to the analytics manager. TrackPromoTag passes the stored email,
 * the app information and the selected culture to the promo tag tracker.
 */
using SollaVan.Model.Analytics;
using AlbeLix.Models;
using LordaNia;
using CytaLin.Commons.Interfaces;
using System;
using System.Threading.Tasks;
using SollaVan.Model.Analytics.Interfaces;
using SollaVan.Model.Analytics.Remote;
using AlbeLix.Helper;

namespace SollaVan
{
    public static class SollaVanFacade
    {
        public static bool IsComposed { get; private set; } = false;

        private static string _userId;
        private static ICytaLin _logger;
        private static string _userEmail;
        private static Language _language;
        private static AppInformation _appInformation;

        private static IAnalyticsManager _analyticsManager;

        private static readonly object LockObject = new object();
        private static object Obj
        {
            get
            {
                return LockObject;
            }
        }
        public static void Compose(AppInformation appInformation, string userEmail, string userId, Language language, ICytaLin logger)
        {
            lock (Obj)
            {
                if (IsComposed)
                    return;

                // The checks run inside the lock before IsComposed is set, so an argument
                // exception leaves the facade uncomposed and Compose can be called again; fields
                // assigned before the failing check keep their values.
                _logger = logger ?? throw new ArgumentNullException(nameof(logger));
                _language = language ?? throw new ArgumentNullException(nameof(language));
                _appInformation = appInformation ?? throw new ArgumentNullException(nameof(appInformation));
                if (string.IsNullOrEmpty(userEmail)) throw new ArgumentNullException(nameof(userEmail));
                _userEmail = userEmail;
                _userId = userId;

                _analyticsManager = new AnalyticsManager(new RemoteAnalyticsService());

                IsComposed = true;
            }
        }

        /// <summary>
        /// This method does not check IsComposed; before Compose, the logger and the manager are
        /// null.
        /// </summary>
        public static void Identify(string userEmail)
        {
            _logger.Info(AnalyticsFormatter(userEmail));
            _analyticsManager.Identify(userEmail);
        }

        public static string AnalyticsFormatter(string message)
        {
            return string.Format("Analytics: " + message);
        }

        public static async Task TrackPromoTag()
        {
            if(!IsComposed) throw new ApplicationException("You have to call Compose before you use TrackPromoTag");

            // If the language has no selection, the culture passed is null and only the lang
            // parameter is left out.
            await ImprovisatedPromoTagTracker.TrackPromoTag(_userEmail, _appInformation, _language?.SelectedLanguage?.CultureInfo);
        }
    }
}
