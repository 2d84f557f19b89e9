/*
 * Holds one app-wide instance, built by the static constructor, that starts an uptime stopwatch
 * and ensures a download folder exists under external storage. It also keeps a shared list of web
 * clients so they can all be cancelled at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Android.OS;
using Android.Util;
using HockeyApp;

namespace DordeNor.App
{
    public class ApplicationEx
    {
        private readonly List<System.Net.WebClient> _webClients;

        private readonly Stopwatch _appTime;

        public static ApplicationEx Current { get; }

        static ApplicationEx()
        {
            // The private constructor runs here once, so the stopwatch counts from first use of
            // the type.
            Current = new ApplicationEx();
        }

        public string DownloadDirectory { get; private set; }

        /// <summary>
        /// Integer division truncates: 2,500 ms elapsed gives 2.
        /// </summary>
        public long GetAppTimeInSeconds => _appTime.ElapsedMilliseconds / 1000;

        public void AddWebClient(System.Net.WebClient webclient)
        {
            _webClients.Add(webclient);
        }

        public void RemoveWebClient(System.Net.WebClient webclient)
        {
            _webClients.Remove(webclient);
        }

        /// <summary>
        /// A client leaves the list when its download ends; one failing client does not stop the
        /// rest.
        /// </summary>
        public void CancelAllWebClients()
        {
            // Clients are cancelled and disposed but stay in the list.
            foreach (var webClient in _webClients)
            {
                try
                {
                    webClient.CancelAsync();
                    webClient.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        private ApplicationEx()
        {
            _webClients = new List<System.Net.WebClient>();

            _appTime = Stopwatch.StartNew();
            // Resolves to a DordeNor/Downloads folder under the external storage root.
            DownloadDirectory = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "DordeNor", "Downloads");
            if (!System.IO.Directory.Exists(DownloadDirectory))
            {
                // CreateDirectory also builds a missing DordeNor parent folder.
                System.IO.Directory.CreateDirectory(DownloadDirectory);
            }
        }
    }
}
