/*
 * Describes one downloadable task. The first four properties bind to snake_case JSON keys, while
 * the rest hold local state: broken or downloaded flags, the file location, and the views that
 * show the task.
 */
using Android.Views;
using Newtonsoft.Json;

namespace DordeNor.Items
{
    internal class TaskInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("download_url")]
        public string DownloadUrl { get; set; }

        [JsonProperty("logo_url")]
        public string LogoUrl { get; set; }

        public bool IsBroken { get; set; }

        public string BrokenState { get; set; }

        public bool IsDownloaded { get; set; }

        public string DownloadLocation { get; set; }

        public View ViewObject { get; set; }

        public View ActionButton { get; set; }
    }
}
