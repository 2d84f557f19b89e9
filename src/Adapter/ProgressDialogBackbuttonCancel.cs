/*
 * Key listener for a dialog that forwards a released Back key to the owning activity's
 * OnBackPressed and returns true for every key event, so the dialog's own key handling never runs.
 */
using Android.App;
using Android.Content;
using Android.Views;

namespace DordeNor.Adapter
{
    public class ProgressDialogBackbuttonCancel : Java.Lang.Object, IDialogInterfaceOnKeyListener
    {
        private readonly Activity _activity;

        public ProgressDialogBackbuttonCancel(Activity activity)
        {
            _activity = activity;
        }

        public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
        {
            if (e.Action == KeyEventActions.Up && e.KeyCode == Keycode.Back)
            {
                _activity.OnBackPressed();
            }
            return true;
        }
    }
}
