using Android.Content;
using Android.Content.PM;

namespace DordeNor.App
{
    internal static class Globals
    {
        public const string HandledExceptionIdentifier = "HandledException";       

        // The code portal and the update service; an environment variable points each elsewhere.
        public static string CodePortalUrl => System.Environment.GetEnvironmentVariable("DORDENOR_CODEPORTAL_URL") ?? "https://www.codeportal.example";

        /// <summary>
        /// Both properties read their variable on every access; an unset variable falls back to the
        /// literal default.
        /// </summary>
        public static string UpdatesUrl => System.Environment.GetEnvironmentVariable("DORDENOR_UPDATES_URL") ?? "https://updates.example";
    }
}
