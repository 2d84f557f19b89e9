/*
 * Empties the app's download folder and keeps the folder itself.
 */
using System;
using System.Collections.Generic;
using DordeNor.App;
using HockeyApp;

namespace DordeNor.Tools
{
    internal static class FolderTools
    {
        public static void DeleteDownloadFolder()
        {
            try
            {
                var downloadstaskFolder = ApplicationEx.Current.DownloadDirectory;

                // GetFiles lists only files directly in the folder, so subfolders and their
                // contents stay.
                var taskFolderFiles = System.IO.Directory.GetFiles(downloadstaskFolder, "*");
                foreach (var file in taskFolderFiles)
                {
                    // If a delete fails, the loop stops there and the remaining files are left in
                    // place.
                    System.IO.File.Delete(file);
                }
            }
            catch (Exception exception)
            {
                // Errors are sent to metrics with the uptime in seconds, not rethrown.
                MetricsManager.TrackEvent("DeleteDownloadFolderException", new Dictionary<string, string>
                {
                    {"Error", exception.Message}
                }, new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                });
            }
        }
    }
}
