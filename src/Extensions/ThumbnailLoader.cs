/*
 * Downloads an image over HTTP and shows it in an ImageView: the extension method awaits a private
 * helper that fetches and decodes the bytes, and the view is left unchanged whenever no bitmap
 * results.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;
using HockeyApp;

namespace DordeNor.Extensions
{
    internal static class ThumbnailLoader
    {
        /// <summary>
        /// Returns to the caller at the first await, so the image is set later and callers cannot
        /// await its completion.
        /// </summary>
        public static async void SetImageAsync(this ImageView imageView, string logoUrl)
        {
            var logoBitmap = await GetImageBitmapFromUrlAsync(logoUrl);

            if (logoBitmap != null)
            {
                imageView.SetImageBitmap(logoBitmap);
            }
        }

        private static async Task<Bitmap> GetImageBitmapFromUrlAsync(string url)
        {
            Bitmap imageBitmap = null;

            using (var httpClient = new HttpClient())
            {
                try
                {
                    var imageBytes = await httpClient.GetByteArrayAsync(url);

                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    }
                }
                catch (Exception ex)
                {
                    // Log exception event
                    MetricsManager.TrackEvent("DownloadLogoException", new Dictionary<string, string>() { { "Error", ex.Message }, { "LogoUrl", url } }
                             , new Dictionary<string, double>() { { "time", 1 } }
                    );
                }
            }
            // Stays null when the body is empty, decoding yields nothing, or the request throws;
            // errors are only sent as a metrics event with the message and URL.
            return imageBitmap;
        }
    }
}
