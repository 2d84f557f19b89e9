// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res of Mono.Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Views;

namespace Android.Content
{
    /// <summary>
    /// Contexts pass the package name and activity starts through to the static Device.
    /// PackageManager answers only for the device's own package and raises NameNotFoundException
    /// for any other name. Intents keep extras and categories in plain collections.
    /// SharedPreferences loads its JSON file once, when it is created, and rewrites the whole file
    /// on each Apply.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public string PackageName => Device.PackageName;
        public PackageManager PackageManager { get; } = new PackageManager();
        public Resources Resources { get; } = new Resources();

        public void StartActivity(Intent intent) => Device.StartActivity(intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        readonly Dictionary<string, string> _extras = new Dictionary<string, string>();
        readonly List<string> _categories = new List<string>();

        public Intent(string action, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context's package is not recorded in this stub, unlike Android, where the component
        /// names both package and class.
        /// </summary>
        public Intent(Context packageContext, System.Type type) => Component = type;

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        /// <summary>The activity class named, or null for an implicit intent.</summary>
        public System.Type Component { get; set; }

        public Intent AddCategory(string category) { _categories.Add(category); return this; }

        public bool HasCategory(string category) => _categories.Contains(category);

        public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }

        public string GetStringExtra(string name) => _extras.TryGetValue(name, out var value) ? value : null;

        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

        public override string ToString() => string.Join(" ", new[] { Action, Data?.ToString(), Type }.Where(s => s != null));
    }

    public enum DialogButtonType { Negative = -2, Positive = -1 }

    public class DialogClickEventArgs : EventArgs { }

    public interface IDialogInterface { }

    public interface IDialogInterfaceOnKeyListener
    {
        bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e);
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    /// <summary>Preferences kept as JSON in a file of the device folder.</summary>
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly Dictionary<string, string> _values = File.Exists(Device.PreferencesFile)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Device.PreferencesFile))
            : new Dictionary<string, string>();

        public string GetString(string key, string defValue) => _values.TryGetValue(key, out var value) ? value : defValue;

        public ISharedPreferencesEditor Edit() => this;

        /// <summary>
        /// The value is visible to GetString at once in this stub, because the editor is the
        /// preferences object itself; in Android an editor's changes show only after Apply or
        /// Commit.
        /// </summary>
        public ISharedPreferencesEditor PutString(string key, string value) { _values[key] = value; return this; }

        public void Apply() => File.WriteAllText(Device.PreferencesFile, JsonSerializer.Serialize(_values));
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { SingleTop = 1 }

    [Flags]
    public enum ConfigChanges { Orientation = 0x80, KeyboardHidden = 0x20, ScreenSize = 0x400 }

    [Flags]
    public enum PackageInfoFlags { Signatures = 0x40 }

    public class Signature : Java.Lang.Object
    {
        readonly byte[] _certificate;

        public Signature(byte[] certificate) => _certificate = certificate;

        /// <summary>The certificate's bytes in hex.</summary>
        public string ToCharsString() => Convert.ToHexString(_certificate).ToLowerInvariant();
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        public Signature[] Signatures { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        /// <summary>The installed app: its manifest, and the certificate the device was given.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Device.PackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionCode = Device.VersionCode,
                Signatures = Device.Certificate == null ? new Signature[0] : new[] { new Signature(Device.Certificate) }
            };
        }

        /// <summary>Installed from no store here.</summary>
        public string GetInstallerPackageName(string packageName) => null;

        /// <summary>Reads an APK as a zip: the package from its text manifest, the signers from META-INF/. Null when it can't be read.</summary>
        public PackageInfo GetPackageArchiveInfo(string archiveFilePath, PackageInfoFlags flags)
        {
            try
            {
                using (var apk = ZipFile.OpenRead(archiveFilePath))
                {
                    XElement manifest;
                    using (var stream = apk.GetEntry("AndroidManifest.xml").Open())
                        manifest = XDocument.Load(stream).Root;
                    var signatures = new List<Signature>();
                    foreach (var entry in apk.Entries.Where(e => e.FullName.StartsWith("META-INF/") &&
                        new[] { ".RSA", ".DSA", ".EC" }.Contains(Path.GetExtension(e.Name).ToUpperInvariant())))
                    {
                        var bytes = new MemoryStream();
                        using (var stream = entry.Open()) stream.CopyTo(bytes);
                        var certificates = new X509Certificate2Collection();
                        certificates.Import(bytes.ToArray());
                        signatures.AddRange(certificates.Select(c => new Signature(c.RawData)));
                    }
                    // VersionCode stays 0 here, unlike Android, which fills it from the archive's
                    // manifest.
                    return new PackageInfo { PackageName = (string)manifest.Attribute("package"), Signatures = signatures.ToArray() };
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined, Portrait, Landscape }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
    }

    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
