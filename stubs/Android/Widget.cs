// Stand-in for Android.Widget of Mono.Android: the widgets the app looks up, the list with its
// adapter and selection, and toasts, which are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = "";

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        internal override string State() => " \"" + _text + "\"" + base.State();
    }

    public class EditText : TextView { }

    public class Button : TextView { }

    public class ImageView : View
    {
        int _resource;
        Bitmap _bitmap;

        public void SetImageResource(int resId)
        {
            _resource = resId;
            _bitmap = null;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            _bitmap = bm;
            _resource = 0;
        }

        internal override string State() =>
            (_bitmap != null ? " image bitmap " + _bitmap.ByteCount + " bytes" : _resource != 0 ? " image " + Device.ResourceName("Drawable", _resource) : "") + base.State();
    }

    public class ImageButton : ImageView { }

    public class ProgressBar : View
    {
        public bool Indeterminate { get; set; }
        public int Progress { get; set; }

        internal override string State() => (Indeterminate ? " busy" : " " + Progress + "%") + base.State();
    }

    public class Toolbar : ViewGroup { }

    public enum ChoiceMode { Single = 1 }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal readonly List<ListView> Observers = new List<ListView>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            foreach (var list in Observers.ToArray()) list.Layout();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => new Holder(this[position]);

        /// <summary>A Java object that carries a managed item.</summary>
        public class Holder : Java.Lang.Object
        {
            public Holder(T instance) => Instance = instance;

            public T Instance { get; }
        }
    }

    /// <summary>Header views, then one row view per adapter item; positions count the headers first.</summary>
    public class ListView : ViewGroup
    {
        BaseAdapter _adapter;
        internal readonly List<View> Headers = new List<View>();
        internal List<View> Rows = new List<View>();

        public ChoiceMode ChoiceMode { get; set; }
        public int SelectedItemPosition { get; private set; } = -1;

        public Java.Lang.Object SelectedItem =>
            SelectedItemPosition >= Headers.Count && SelectedItemPosition < Headers.Count + Rows.Count ? _adapter.GetItem(SelectedItemPosition - Headers.Count) : null;

        public BaseAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.Observers.Remove(this);
                _adapter = value;
                // Android accepts a null adapter. Here a null value throws when the list adds
                // itself to the adapter's observers.
                _adapter.Observers.Add(this);
                Layout();
            }
        }

        internal override IEnumerable<View> Children => Headers.Concat(Rows);

        /// <summary>
        /// This stub ignores data and isSelectable. In Android a header added as selectable can be
        /// selected and gives data as its item. Here the selection never rests on a header: OnKey
        /// clamps it to the rows, and SelectedItem gives null at header positions.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable) => Headers.Add(v);

        public void SetSelectionAfterHeaderView() => SelectedItemPosition = Headers.Count;

        internal void Layout()
        {
            var old = Rows;
            Rows = Enumerable.Range(0, _adapter.Count).Select(i => _adapter.GetView(i, i < old.Count ? old[i] : null, this)).ToList();
        }

        /// <summary>D-pad up and down move the selection over the rows.</summary>
        internal override bool OnKey(KeyEvent e)
        {
            var step = e.KeyCode == Keycode.DpadDown ? 1 : e.KeyCode == Keycode.DpadUp ? -1 : 0;
            if (step == 0 || Rows.Count == 0) return false;
            if (e.Action == KeyEventActions.Down)
                SelectedItemPosition = Math.Clamp(SelectedItemPosition + step, Headers.Count, Headers.Count + Rows.Count - 1);
            return true;
        }
    }

    public enum ToastLength { Short, Long }

    public class Toast : Java.Lang.Object
    {
        string _text;

        /// <summary>
        /// Context and duration are ignored here, and Show prints the text instead of putting a
        /// toast on screen as Android does.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { _text = text };

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }

        public void Show() => Device.Print("toast: " + _text);
    }
}
