/*
 * Adds Context extensions that ask an update server whether this build must be replaced and that
 * identify the store that installed the app. The update check sends the app's version code and
 * installer package name, reads a JSON reply, and hands a required update to AutoUpdater. Failures
 * are reported to metrics, together with the app's uptime, rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using DordeNor.App;
using DordeNor.Tools;
using HockeyApp;
using Newtonsoft.Json.Linq;

namespace DordeNor.Extensions
{
    internal static class Checks
    {
        /// <summary>
        /// Returns true only when a forced update was started; the JObject is null if the request
        /// or the parse failed.
        /// </summary>
        public static async Task<Tuple<bool, JObject>> CheckForUpdates(this Context context)
        {
            // A flags value of zero asks only for basic package info, which is enough to read
            // VersionCode.
            var versionCode = context.PackageManager.GetPackageInfo(context.PackageName, (PackageInfoFlags) 0).VersionCode;

            var installerPackageName = context.GetInstallerPackageName();

            JObject response = null;

            using (var client = new WebClient())
            {
                client.Headers.Add("app-version", versionCode.ToString());
                client.Headers.Add("installer-package-name", installerPackageName);

                try
                {
                    // The server sees the version and installer through the two headers added
                    // above.
                    var result = await client.DownloadStringTaskAsync(Globals.UpdatesUrl + "/api/checkversion");
                    response = JObject.Parse(result);
                    dynamic responseData = response;

                    // An update is forced only when status is "200" and update is "on"; any other
                    // reply returns false with the parsed JSON.
                    if (responseData.status == "200")
                    {
                        if (responseData.update == "on")
                        {
                            // An exception thrown by ForceUpdate is caught below, so the call then
                            // returns false.
                            await AutoUpdater.ForceUpdate(context, (int) responseData.server_app_version, (string) responseData.update_url);
                            return Tuple.Create(true, response);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The message and uptime in seconds go to metrics, and the method falls
                    // through to return false.
                    MetricsManager.TrackEvent("CheckForUpdatesException", new Dictionary<string, string>
                    {
                        {"Error", exception.Message}
                    }, new Dictionary<string, double>
                    {
                        {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                    });
                }

                return Tuple.Create(false, response);
            }
        }

        public static bool IsAmazonAppStore(this Context context)
        {
            // Any other installer name, including null, gives false.
            if (context.GetInstallerPackageName() == "com.amazon.venezia")
            {
                return true;
            }

            return false;
        }

        public static bool IsGooglePlayStore(this Context context)
        {
            if (context.GetInstallerPackageName() == "com.android.vending")
            {
                return true;
            }

            return false;
        }

        private static string GetInstallerPackageName(this Context context)
        {
            return context.PackageManager.GetInstallerPackageName(context.PackageName);
        }
    }
}
