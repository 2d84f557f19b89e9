// Stand-in for the Android device itself: the main looper, the activity stack, the app's packed
// resources and manifest, and the input that a user gives. Not part of Android's API.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The main looper: runs posted callbacks, timers' continuations and input in order.</summary>
    public sealed class Looper : SynchronizationContext
    {
        /// <summary>
        /// Init must run first: it loads the app's Resource class and manifest from the assembly
        /// and makes the calling thread the looper's thread, and Reset attaches the looper again.
        /// Work posted from any thread waits in a queue until Pump or RunOnce takes it on that
        /// thread. Send from another thread blocks until its callback has run. Execute splits each
        /// command into a verb and two arguments, and Run routes it to the top dialog first, then
        /// to the top activity, whose views are found by id names mapped through reflection.
        /// </summary>
        readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        Thread _thread;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == _thread) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        /// <summary>Makes the calling thread the UI thread.</summary>
        public void Attach()
        {
            _thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
        }

        /// <summary>Runs one queued callback, waiting up to timeoutMs for one.</summary>
        public bool RunOnce(int timeoutMs)
        {
            if (!_queue.TryTake(out var item, timeoutMs)) return false;
            try { item.Item1(item.Item2); }
            catch (Exception e) { Device.Print("FATAL EXCEPTION: " + e); }
            return true;
        }
    }

    public static class Device
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        public static readonly Looper Looper = new Looper();
        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        /// <summary>Intents that no activity of the app handles: they went to another app.</summary>
        public static readonly List<Intent> OtherApps = new List<Intent>();
        public static readonly List<string> Log = new List<string>();
        static readonly TextWriter Out = Console.Out;
        public static string Folder { get; private set; }
        static Assembly _app;
        static Type _resource;
        static XElement _manifest;
        internal static byte[] Certificate;

        internal static string PackageName => (string)_manifest.Attribute("package");
        internal static int VersionCode => (int)_manifest.Attribute(AndroidNs + "versionCode");
        internal static string PreferencesFile => Path.Combine(Folder, "shared_prefs.json");

        /// <summary>Installs the app: its assembly, the device folder, and the certificate it is signed with.</summary>
        public static void Init(Assembly app, string folder, string signingCert)
        {
            _app = app;
            _resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
            Folder = Path.GetFullPath(folder);
            var storage = Directory.CreateDirectory(Path.Combine(Folder, "sdcard")).FullName;
            Android.OS.Environment.ExternalStorageDirectory = new Java.IO.File(storage);
            using (var stream = app.GetManifestResourceStream("AndroidManifest.xml"))
                _manifest = XDocument.Load(stream).Root;
            if (signingCert != null)
                Certificate = X509CertificateLoader.LoadCertificateFromFile(signingCert).RawData;
            Looper.Attach();
        }

        public static void Print(string line)
        {
            lock (Log) Log.Add(line);
            Out.WriteLine(line);
        }

        public static Activity Top => Activities.LastOrDefault();

        public static Dialog TopDialog => Dialogs.LastOrDefault();

        /// <summary>Runs the looper until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int timeoutMs = 10000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Looper.RunOnce(20);
            }
            return true;
        }

        /// <summary>The launcher icon: a MAIN/LAUNCHER intent for the app's MainLauncher activity.</summary>
        public static void Launch()
        {
            var main = _app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(new Intent(Intent.ActionMain) { Component = main }.AddCategory(Intent.CategoryLauncher));
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.Component == null || intent.Component.Assembly != _app)
            {
                OtherApps.Add(intent);
                Print("intent to another app: " + intent);
                return;
            }
            var below = Top;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Activities.Add(activity);
            Print("activity started: " + intent.Component.Name);
            activity.OnCreate(null);
            activity.Created = true;
            if (activity.IsFinishing)
            {
                Destroy(activity);
                return;
            }
            // The activity below is paused only after the new one's OnCreate, and the whole start
            // runs within this call. Android instead pauses the current activity first and starts
            // the new one later from the main loop.
            below?.OnPause();
            activity.OnResume();
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            if (activity.Created) Destroy(activity);
        }

        static void Destroy(Activity activity)
        {
            var wasTop = Top == activity;
            // A finishing activity gets OnDestroy without OnPause, and before the one below
            // resumes, unlike Android, which pauses it, resumes the one below and destroys it
            // afterwards.
            activity.OnDestroy();
            foreach (var dialog in Dialogs.Where(d => d.Context == activity).ToList()) dialog.Dismiss();
            Activities.Remove(activity);
            Print("activity finished: " + activity.GetType().Name);
            if (wasTop) Top?.OnResume();
        }

        /// <summary>Ends the app and clears what the device kept, for a fresh start.</summary>
        public static void Reset()
        {
            Looper.Attach();
            foreach (var activity in Activities.ToArray()) activity.Finish();
            Dialogs.Clear();
            OtherApps.Clear();
            lock (Log) Log.Clear();
            File.Delete(PreferencesFile);
            Android.Preferences.PreferenceManager.Preferences = null;
        }

        // Resources: a number maps to the name of its constant in the app's Resource class.
        static Type ResourceClass(string kind) => _resource.GetNestedType(kind);

        internal static string ResourceName(string kind, int value) =>
            ResourceClass(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == value)?.Name;

        internal static int ResourceValue(string kind, string name) =>
            (int?)ResourceClass(kind).GetField(name)?.GetRawConstantValue() ?? throw new ArgumentException("no " + kind + " " + name);

        internal static XElement ResourceXml(string kind, int value)
        {
            var name = "res/" + kind.ToLowerInvariant() + "/" + ResourceName(kind, value) + ".xml";
            using (var stream = _app.GetManifestResourceStream(name) ?? throw new ArgumentException("no resource " + name))
                return XDocument.Load(stream).Root;
        }

        internal static string Attr(XElement element, string name) => (string)element.Attribute(AndroidNs + name);

        internal static int IdOf(XElement element)
        {
            var id = Attr(element, "id");
            return id == null ? View.NoId : ResourceValue("Id", id.Substring(id.IndexOf('/') + 1));
        }

        // Input, as the launcher's commands give it.

        /// <summary>Runs one launcher command; false when it is not understood or finds nothing.</summary>
        public static bool Execute(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            try { return Run(parts[0], parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : ""); }
            catch (Exception e) when (e is ArgumentException || e is FormatException) { Print(e.Message); return false; }
        }

        static bool Run(string command, string arg, string rest)
        {
            // A dialog covers the screen: only keys and its buttons reach the app.
            if (TopDialog != null && new[] { "type", "tap", "row", "menu" }.Contains(command)) return false;
            switch (command)
            {
                case "screen": Out.Write(Screen()); return true;
                case "launch": Launch(); return true;
                case "wait":
                    var until = DateTime.Now.AddMilliseconds(int.Parse(arg));
                    Pump(() => DateTime.Now >= until, int.MaxValue);
                    return true;
                case "type":
                    if (!(FindView(arg) is EditText field)) return false;
                    field.RequestFocus();
                    field.Text = rest;
                    return true;
                case "tap": return Touch(FindView(arg));
                case "row":
                    var list = Top?.Content?.All().OfType<ListView>().FirstOrDefault();
                    var index = int.Parse(arg);
                    return list != null && index < list.Rows.Count && Touch(list.Rows[index]);
                case "key":
                    var codes = new Dictionary<string, Keycode> { { "back", Keycode.Back }, { "center", Keycode.DpadCenter }, { "up", Keycode.DpadUp }, { "down", Keycode.DpadDown } };
                    if (!codes.TryGetValue(arg, out var code)) return false;
                    Key(code);
                    return true;
                case "menu": return Menu(arg);
                case "button":
                    if (!(TopDialog is AlertDialog dialog)) return false;
                    return dialog.Click(arg == "positive" ? DialogButtonType.Positive : DialogButtonType.Negative);
                default: return false;
            }
        }

        static View FindView(string name)
        {
            var id = ResourceValue("Id", name);
            return Top?.Content?.All().FirstOrDefault(v => v.Id == id);
        }

        static bool Touch(View view)
        {
            if (view == null) return false;
            foreach (var action in new[] { MotionEventActions.Down, MotionEventActions.Up })
                view.DispatchTouch(action);
            return true;
        }

        static void Key(Keycode code)
        {
            foreach (var action in new[] { KeyEventActions.Down, KeyEventActions.Up })
            {
                var e = new KeyEvent(action, code);
                var dialog = TopDialog;
                if (dialog != null)
                {
                    if (dialog.KeyListener?.OnKey(dialog, code, e) != true && action == KeyEventActions.Up && code == Keycode.Back && dialog.Cancelable)
                        dialog.Cancel();
                    continue;
                }
                var activity = Top;
                if (activity == null || activity.Focus?.DispatchKey(e) == true) continue;
                if (action == KeyEventActions.Up && code == Keycode.Back) activity.OnBackPressed();
            }
        }

        static bool Menu(string name)
        {
            var activity = Top;
            if (activity == null) return false;
            var item = name == "home"
                ? (activity.ActionBar?.HomeAsUp == true ? new MenuItem(Android.Resource.Id.Home, "home") : null)
                : activity.OptionsMenu.Items.FirstOrDefault(i => i.ItemId == ResourceValue("Id", name));
            if (item == null) return false;
            activity.OnOptionsItemSelected(item);
            return true;
        }

        /// <summary>What the screen shows: the action bar, each view with an id, the list rows, the menu and the dialogs.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            var activity = Top;
            if (activity != null)
            {
                text.AppendLine("screen: " + activity.GetType().Name + " \"" + activity.ActionBar?.Title + "\"");
                if (activity.Content != null) Describe(activity.Content, "  ", text);
                text.AppendLine("  menu: " + string.Join(" ", activity.OptionsMenu.Items.Select(i => ResourceName("Id", i.ItemId) + " \"" + i.Title + "\"")));
            }
            foreach (var dialog in Dialogs) text.AppendLine("dialog: " + dialog);
            return text.ToString();
        }

        static void Describe(View view, string indent, StringBuilder text)
        {
            if (view.Id != View.NoId) text.AppendLine(indent + ResourceName("Id", view.Id) + view.State());
            if (view is ListView list)
            {
                foreach (var header in list.Headers) Describe(header, indent + "  ", text);
                for (var i = 0; i < list.Rows.Count; i++)
                {
                    text.AppendLine(indent + "  row " + i + (list.SelectedItemPosition == i + list.Headers.Count ? " (selected)" : ""));
                    Describe(list.Rows[i], indent + "    ", text);
                }
            }
            else if (view is ViewGroup group)
                foreach (var child in group.Children) Describe(child, indent, text);
        }
    }
}
