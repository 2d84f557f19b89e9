// Stand-in for the smaller parts of Mono.Android that the app uses: Java objects and files, URIs,
// OS facts, preferences, the MIME type table, bitmaps and drawables.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Java.Lang
{
    public class Object { }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => Path = path;

        public string Path { get; }
        public string Name => System.IO.Path.GetFileName(Path);
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _uri;

        Uri(string uri) => _uri = uri;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.Path).AbsoluteUri);

        public override string ToString() => _uri;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public interface IParcelable { }

    public class Binder : Java.Lang.Object { }

    public static class Build
    {
        public static readonly string Manufacturer = "unknown";
    }

    public static class Environment
    {
        /// <summary>A folder in the device folder, set by the device.</summary>
        public static Java.IO.File ExternalStorageDirectory { get; internal set; }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>The app's resource numbers are final here: there is nothing to update.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at 160 here, while a real device reports its own screen density.
        /// </summary>
        public int DensityDpi { get; } = 160;
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        internal static ISharedPreferences Preferences;

        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Preferences ??= new SharedPreferences();
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            { "apk", "application/vnd.android.package-archive" }, { "zip", "application/zip" }, { "txt", "text/plain" },
            { "pdf", "application/pdf" }, { "png", "image/png" }, { "jpg", "image/jpeg" }, { "mp4", "video/mp4" }, { "html", "text/html" },
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) => Types.TryGetValue(extension.ToLowerInvariant(), out var type) ? type : null;

        public string GetExtensionFromMimeType(string mimeType) => Types.FirstOrDefault(t => t.Value == mimeType).Key;
    }
}

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Left { get; set; }
        public int Top { get; set; }
    }

    public class Bitmap : Java.Lang.Object
    {
        /// <summary>
        /// ByteCount here is the encoded length given to DecodeByteArray, unlike Android, where it
        /// is the size of the decoded pixels.
        /// </summary>
        internal Bitmap(int byteCount) => ByteCount = byteCount;

        public int ByteCount { get; }
    }

    public static class BitmapFactory
    {
        static readonly byte[][] Signatures = { new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new byte[] { 0xFF, 0xD8, 0xFF }, new byte[] { (byte)'G', (byte)'I', (byte)'F' } };

        /// <summary>PNG, JPEG and GIF data decode; other bytes give null.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) =>
            Signatures.Any(s => length >= s.Length && data.Skip(offset).Take(s.Length).SequenceEqual(s)) ? new Bitmap(length) : null;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int Alpha { get; private set; } = 255;

        public void SetAlpha(int alpha) => Alpha = alpha;
    }
}
