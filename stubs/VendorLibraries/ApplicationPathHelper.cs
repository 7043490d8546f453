// Stand-in for the maker's AlbeLix library: the app's own folder under the user's local application data.
using System;
using System.IO;
using AlbeLix.Models;

namespace AlbeLix.Helper
{
    public static class ApplicationPathHelper
    {
        public static string GetApplicationLocalAppDataPath(AppInformation appInformation)
        {
            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Directory.CreateDirectory(Path.Combine(localAppData, appInformation.AppName ?? appInformation.AppId.ToString())).FullName;
        }
    }
}
