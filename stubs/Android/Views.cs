// Stand-in for Android.Views of Mono.Android: views with Android's default touch and key handling,
// and the inflaters that read the app's packed layout and menu XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum Keycode { Back = 4, DpadUp = 19, DpadDown = 20, DpadCenter = 23, Enter = 66 }

    public enum KeyEventActions { Down, Up }

    public enum MotionEventActions { Down, Up }

    [Flags]
    public enum GravityFlags { Right = 5, Top = 48 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action) => Action = action;

        public MotionEventActions Action { get; }
    }

    public class Window : Java.Lang.Object
    {
        public void SetGravity(GravityFlags gravity) { }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public int Id { get; set; } = NoId;
        public Context Context { get; internal set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; } = true;
        public ViewStates Visibility { get; set; }
        public Drawable Background { get; } = new Drawable();
        public bool IsFocused => (Context as Activity)?.Focus == this;

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        internal IEnumerable<View> All() => new[] { this }.Concat(Children.SelectMany(c => c.All()));

        public T FindViewById<T>(int id) where T : View => (T)All().FirstOrDefault(v => v.Id == id);

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// Android refuses focus to a view that is not focusable or not visible. This stub gives
        /// focus to any view whose context is an Activity, even a hidden or disabled one, and
        /// returns false for any other context.
        /// </summary>
        public bool RequestFocus()
        {
            if (!(Context is Activity activity)) return false;
            var old = activity.Focus;
            activity.Focus = this;
            old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void Invalidate() { }

        /// <summary>
        /// Android fills the rectangle with the view's visible area and returns false when none of
        /// it shows. This stub leaves the rectangle untouched and always returns true.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r) => true;

        /// <summary>The Touch handlers first; when none took it, a touch up on an enabled clickable view clicks.</summary>
        internal void DispatchTouch(MotionEventActions action)
        {
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, new MotionEvent(action));
                Touch(this, args);
                if (args.Handled) return;
            }
            if (action == MotionEventActions.Up && Enabled && Clickable) PerformClick();
        }

        /// <summary>The KeyPress handlers first, then the view's own handling.</summary>
        internal bool DispatchKey(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled) return true;
            }
            return OnKey(e);
        }

        /// <summary>A center or enter key up clicks an enabled clickable view.</summary>
        internal virtual bool OnKey(KeyEvent e)
        {
            if (e.KeyCode != Keycode.DpadCenter && e.KeyCode != Keycode.Enter || !Enabled || !Clickable) return false;
            if (e.Action == KeyEventActions.Up) PerformClick();
            return true;
        }

        internal virtual string State() =>
            (Enabled ? "" : " disabled") + (Visibility == ViewStates.Visible ? "" : " " + Visibility.ToString().ToLowerInvariant()) +
            (Background.Alpha == 255 ? "" : " alpha " + Background.Alpha) + (IsFocused ? " focused" : "");

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;

            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        internal override IEnumerable<View> Children => _children;

        public void AddView(View child) => _children.Add(child);
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;

        internal LayoutInflater(Context context) => _context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>
        /// When root is given and attachToRoot is true, Android returns root, and it ignores
        /// attachToRoot when root is null. This stub always returns the inflated view, and a null
        /// root with attachToRoot true throws.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(Device.ResourceXml("Layout", resource));
            if (attachToRoot) root.AddView(view);
            return view;
        }

        /// <summary>A tag names a view of Android.Widget or Android.Views; any other is a plain layout.</summary>
        View Create(XElement element)
        {
            var name = element.Name.LocalName;
            // Android fails inflation on a tag that names no class. Here such a tag becomes a
            // plain ViewGroup.
            var type = typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name) ?? typeof(ViewGroup);
            var view = (View)Activator.CreateInstance(type);
            view.Context = _context;
            view.Id = Device.IdOf(element);
            if (Device.Attr(element, "visibility") is string visibility)
                view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            if (view is Android.Widget.TextView text && Device.Attr(element, "text") is string value)
                text.Text = value;
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            return view;
        }
    }

    public interface IMenu { }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    class Menu : IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
    }

    class MenuItem : IMenuItem
    {
        public MenuItem(int itemId, string title)
        {
            ItemId = itemId;
            Title = title;
        }

        public int ItemId { get; }
        public string Title { get; }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in Device.ResourceXml("Menu", menuRes).Elements("item"))
                ((Menu)menu).Items.Add(new MenuItem(Device.IdOf(item), Device.Attr(item, "title")));
        }
    }
}
