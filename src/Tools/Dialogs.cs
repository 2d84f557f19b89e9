/*
 * Shows simple alert dialogs with a title, a message and a single "Dismiss" button. The two
 * methods build identical dialogs and differ only in name.
 */
using Android.App;
using Android.Content;

namespace DordeNor.Tools
{
    static class Dialogs
    {
        public static void ShowErrorMsg(Context context, string title,  string message)
        {
            var alert = new AlertDialog.Builder(context);
            alert.SetTitle(title);
            alert.SetMessage(message);

            // The empty handler still gives the dialog its button, and tapping the button closes
            // the dialog.
            alert.SetPositiveButton("Dismiss", (s, args) =>
            {
                //Do nothing
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public static void ShowPleaseWaitMsg(Context context, string title, string message)
        {
            var alert = new AlertDialog.Builder(context);
            alert.SetTitle(title);
            alert.SetMessage(message);

            alert.SetPositiveButton("Dismiss", (s, args) =>
            {
                //Do nothing
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
    }
}
