using Android.Content;
using Android.Content.PM;
using Xamarin.Android.Net;

namespace DordeNor.App
{
    internal static class Globals
    {
        public const string HandledExceptionIdentifier = "HandledException";       
    }
}
