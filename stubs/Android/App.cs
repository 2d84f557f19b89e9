// Stand-in for Android.App of Mono.Android: activities and dialogs, run by the device in Host.cs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// The Device class in Host.cs holds the activity stack and the list of shown dialogs, so
    /// IsTaskRoot, IsShowing, Show and Dismiss all read or change those lists. An activity builds
    /// its options menu once, on first access, by calling OnCreateOptionsMenu on a new Menu. An
    /// alert dialog keeps at most one button per type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool HardwareAccelerated { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        internal static readonly Application Instance = new Application();
    }

    public class ActionBar
    {
        public string Title { get; set; }
        internal bool HomeAsUp;

        public void SetHomeButtonEnabled(bool enabled) { }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
    }

    public class Activity : Context
    {
        internal bool Created;
        internal View Content;
        internal View Focus;
        Menu _menu;

        public Intent Intent { get; set; }
        public Application Application => Application.Instance;
        public ActionBar ActionBar { get; private set; }
        public bool IsFinishing { get; internal set; }
        public bool IsTaskRoot => Device.Activities.IndexOf(this) == 0;
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater();

        internal Menu OptionsMenu
        {
            get
            {
                if (_menu == null) OnCreateOptionsMenu(_menu = new Menu());
                return _menu;
            }
        }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnDestroy() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetContentView(int layoutResId) => Content = LayoutInflater.Inflate(layoutResId, null, false);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        /// <summary>
        /// The toolbar argument is ignored in this stub and a blank ActionBar is made, unlike
        /// Android, which uses the toolbar itself as the action bar.
        /// </summary>
        public void SetActionBar(Toolbar toolbar) => ActionBar = new ActionBar();

        public void Finish() => Device.Finish(this);
    }

    public enum ProgressDialogStyle { Spinner }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal IDialogInterfaceOnKeyListener KeyListener;

        public Dialog(Context context) => Context = context;

        public Context Context { get; }
        public bool IsShowing => Device.Dialogs.Contains(this);
        public bool Cancelable { get; private set; } = true;
        public Window Window { get; } = new Window();

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetOnKeyListener(IDialogInterfaceOnKeyListener onKeyListener) => KeyListener = onKeyListener;

        /// <summary>A dialog of an activity that is finishing has no window to show in.</summary>
        public void Show()
        {
            if (IsShowing || (Context as Activity)?.IsFinishing == true) return;
            Device.Dialogs.Add(this);
            Device.Print("dialog shown: " + this);
        }

        public void Dismiss()
        {
            if (Device.Dialogs.Remove(this)) Device.Print("dialog dismissed: \"" + (this as AlertDialog)?.Title + "\"");
        }

        public void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, (string Label, EventHandler<DialogClickEventArgs> Handler)> _buttons =
            new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        public AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }

        public void SetTitle(string title) => Title = title;

        public void SetMessage(string message) => Message = message;

        /// <summary>A button calls its handler, then closes the dialog.</summary>
        internal bool Click(DialogButtonType which)
        {
            if (!_buttons.TryGetValue(which, out var button)) return false;
            button.Handler?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
            return true;
        }

        public override string ToString()
        {
            var text = "\"" + Title + "\" \"" + Message + "\"";
            foreach (var button in _buttons) text += " [" + button.Key.ToString().ToLowerInvariant() + ": " + button.Value.Label + "]";
            return text;
        }

        public class Builder
        {
            readonly AlertDialog _dialog;

            public Builder(Context context) => _dialog = new AlertDialog(context);

            public Builder SetCancelable(bool cancelable) { _dialog.SetCancelable(cancelable); return this; }
            public Builder SetTitle(string title) { _dialog.Title = title; return this; }
            public Builder SetMessage(string message) { _dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._buttons[DialogButtonType.Positive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._buttons[DialogButtonType.Negative] = (text, handler);
                return this;
            }

            /// <summary>
            /// Each call returns the same dialog in this stub, unlike Android, where Create builds
            /// a new AlertDialog every time.
            /// </summary>
            public AlertDialog Create() => _dialog;
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        public void SetProgressStyle(ProgressDialogStyle style) { }
    }
}
