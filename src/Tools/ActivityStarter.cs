/*
 * Opens a file in whichever installed app handles its MIME type by sending a view intent with a
 * file URI, then records a metrics event carrying the MIME type, the path and the app's running
 * time.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Webkit;
using DordeNor.App;
using HockeyApp;
using Java.IO;

namespace DordeNor.Tools
{
    static class ActivityStarter
    {
        /// <summary>
        /// Starts a new activity by its filePath
        /// </summary>
        public static void StartActivity(Context context, string filePath)
        {
            var file = new Java.IO.File(filePath);
            // For "update.apk" this gives ".apk", which becomes "apk" once the dot is stripped
            // below; the "." fallback turns into an empty lookup key.
            var fileExtension = Path.GetExtension(file.Name) ?? ".";
            var mimetype = MimeTypeMap.Singleton.GetMimeTypeFromExtension(fileExtension.Replace(".", "")) ?? "*/*";

            var intent = new Intent(Intent.ActionView);
            var androidUri = Android.Net.Uri.FromFile(file);

            intent.SetDataAndType(androidUri, mimetype);
            context.StartActivity(intent);
            
            const string eventName = "StartExternalActivity";
            MetricsManager.TrackEvent(eventName,
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {"MimeType", mimetype},
                    {"FilePath", filePath}
                },
                new System.Collections.Generic.Dictionary<string, double>
                {
                    {"time", ApplicationEx.Current.GetAppTimeInSeconds}
                });
        }

   }
}
