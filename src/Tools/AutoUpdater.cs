/*
 * Downloads an APK from a given URL to external storage behind a non-cancelable spinner, checks
 * that its package name and signing certificates match the running app, and passes the file to
 * ActivityStarter to open. Each stage logs a metrics event. Any failure during the download, the
 * check or the launch is logged and then rethrown, so callers of ForceUpdate must handle
 * exceptions themselves.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using DordeNor.App;
using HockeyApp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace DordeNor.Tools
{
    class AutoUpdater
    {
        public static async Task ForceUpdate(Context context, int version, string updateUrl)
        {
            const string eventName = "ForceUpdateStarted";
            MetricsManager.TrackEvent(eventName,
                new Dictionary<string, string>
                {
                    {"Version", version.ToString()}
                },
                new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                });

            // The file name is fixed, so every call downloads to the same path.
            var dordeNorLocation = Path.Combine(global::Android.OS.Environment.ExternalStorageDirectory.Path, "com.aot.dordenor.apk");

            var progress = new ProgressDialog(context)
            {
                Indeterminate = true
            };
            
            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            progress.SetTitle("New version found: " + version);
            progress.SetMessage("Downloading update ");
            // The user cannot dismiss the spinner while the download runs, so both the failure
            // path and the success path below must call Dismiss.
            progress.SetCancelable(false);
            progress.Show();

            using (var downloadFileClient = new WebClient())
            {
                downloadFileClient.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:25.0) Gecko/20100101 Firefox/25.0");
                var stopWatch = Stopwatch.StartNew();
                downloadFileClient.DownloadProgressChanged += (s, e) =>
                {
                    // Two integer divisions floor the count to whole megabytes; 5,500,000 bytes
                    // gives 5371 KB and then 5 MB.
                    progress.SetMessage("Downloading update: " + e.BytesReceived/1024/1024 + " MB");
                };

                try
                {
                    await downloadFileClient.DownloadFileTaskAsync(new Uri(updateUrl), dordeNorLocation);
                }
                catch (Exception e)
                {
                    const string exceptionName = "DownloadUpdateException";
                    MetricsManager.TrackEvent(exceptionName,
                        new Dictionary<string, string>
                        {
                            {"Error", e.Message},
                            {"DownloadUrl", updateUrl}
                        },
                        new Dictionary<string, double>
                        {
                            {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                        });

                    progress.Dismiss();
                    // A bare throw keeps the original stack trace, and the verification step below
                    // is skipped.
                    throw;
                }
            }

            progress.Dismiss();
            try
            {
                // A mismatched file is deleted before the exception is thrown. That exception is
                // caught just below and logged as StartNewVersionException before it propagates.
                if (!HasMatchingSignature(context, dordeNorLocation))
                {
                    File.Delete(dordeNorLocation);
                    throw new InvalidOperationException("Downloaded update is not signed with the application's certificate");
                }

                ActivityStarter.StartActivity(context, dordeNorLocation);
            }
            catch (Exception e)
            {
                const string exceptionName = "StartNewVersionException";
                MetricsManager.TrackEvent(exceptionName,
                    new Dictionary<string, string>
                    {
                        {"Error", e.Message},
                        {"DownloadLocation", dordeNorLocation}
                    },
                    new Dictionary<string, double>
                    {
                        {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                    });

                throw;
            }
        }

        /// <summary>
        /// Returns false when the archive cannot be parsed, declares a different package name, or
        /// has no signatures. Otherwise it compares the installed and downloaded certificate sets
        /// by their string form, ignoring order and duplicates.
        /// </summary>
        private static bool HasMatchingSignature(Context context, string apkPath)
        {
            var packageManager = context.PackageManager;
            var archiveInfo = packageManager.GetPackageArchiveInfo(apkPath, PackageInfoFlags.Signatures);
            if (archiveInfo == null || archiveInfo.PackageName != context.PackageName || archiveInfo.Signatures == null)
                return false;

            var installedInfo = packageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.Signatures);
            var expected = new HashSet<string>();
            foreach (var signature in installedInfo.Signatures)
                expected.Add(signature.ToCharsString());

            var actual = new HashSet<string>();
            foreach (var signature in archiveInfo.Signatures)
                actual.Add(signature.ToCharsString());

            // The count check stops an empty signature list from matching an empty installed set.
            return actual.Count > 0 && expected.SetEquals(actual);
        }
    }
}
