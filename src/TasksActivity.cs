/*
 * Shows the package a code unlocked, and lets the user leave it. OnCreate sets up the toolbar and
 * list, then ProcessInitLogic does the rest. It parses the JSON in the CodeData and OptionsData
 * intent extras, fills the header texts, binds the package's apks entries to a TasksListAdapter
 * and wires D-pad clicks. Afterwards it may show two timed dialogs one after the other: first the
 * package's influencer message, then the options' dynamic message, each awaiting its button
 * through a TaskCompletionSource. Parse and view failures become MetricsManager events carrying
 * the app time, and the screen still opens.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using DordeNor.Items;
using System.IO;
using Android.Content.Res;
using DordeNor.Extensions;
using Newtonsoft.Json.Linq;
using Uri = Android.Net.Uri;
using DordeNor.Adapter;
using DordeNor.App;
using HockeyApp;

namespace DordeNor
{
    /// <summary>
    /// SingleTop reuses an instance already on top of the stack. The listed configuration changes
    /// are handled in place, so rotating does not recreate the activity and ProcessInitLogic runs
    /// only once per instance.
    /// </summary>
    [Activity(Label = "Tasks",
              Name = "com.aot.dordenor.Tasks",
              HardwareAccelerated = false,
              Exported = false,
              AlwaysRetainTaskState = true,
              LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TasksActivity : Activity
    {
        /// <summary>
        /// Assigned in OnCreate and used by the init logic, the key handler and OnResume; it stays
        /// unassigned when OnCreate takes the early finish path.
        /// </summary>
        ListView _listView;
        IParcelable _state;

        /// <summary>
        /// Shared by the confirmation dialogs of the back button and the toolbar home button.
        /// </summary>
        private string _goBackTitle = "Enter a new Code";
        private string _goBackMessage = "Are you sure you want to enter a new code? The current state will be deleted.";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Prints the values tested by the early-finish check below, on a red console
            // background.
            Console.BackgroundColor = ConsoleColor.Red;
            Console.WriteLine("IsTaskRoot " + IsTaskRoot);
            Console.WriteLine("HasCategory " + Intent.HasCategory(Intent.CategoryLauncher));
            Console.WriteLine("Action " + Intent.Action);
            Console.WriteLine("ActionMain android.intent.action.MAIN");
            Console.ResetColor();
            // The temporary intent.HasCategory is a workaround to test if the 
            // createShortcutIntent is part of the received intent
            if (!IsTaskRoot
                && Intent.HasCategory(Intent.CategoryLauncher)
                && Intent.Action != null && Intent.Action.Equals(Intent.ActionMain))
            {
                // Finish here to cause the activity to end and 
                // no longer be saved into recent tasks.
                base.OnCreate(savedInstanceState);
                // base.OnCreate ran first because Android requires it in every OnCreate, even one
                // that finishes at once. Nothing below runs on this path, so no layout or list is
                // set up.
                Finish();
                return;
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.tasks);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // The toolbar becomes the action bar, and home-as-up adds an arrow whose clicks reach
            // OnOptionsItemSelected as Android.Resource.Id.Home.
            SetActionBar(toolbar);
            ActionBar.Title = "Enter New Code";
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            _listView = FindViewById<ListView>(Resource.Id.tasksListView);

            // ProcessInitLogic is async void, so OnCreate gets control back at its first await
            // that doesn't finish at once. That point is only reached after the list is bound, so
            // the delayed dialogs appear while the screen is already usable.
            ProcessInitLogic();
        }

        private async void ProcessInitLogic()
        {
            // Start Measure Time
            var watch = Stopwatch.StartNew();

            // Highlight selection over TaskItem list
            _listView.ChoiceMode = ChoiceMode.Single;

            // Inflate Header for Task List (Takes a bit of time.)
            var header = LayoutInflater.Inflate(Resource.Layout.listview_tasks_header, _listView, false);
            // The header is added as not selectable, so SetSelectionAfterHeaderView below lands on
            // the first task row.
            _listView.AddHeaderView(header, null, false);

            // Read Intent Extra for Code Information
            var codeData = Intent.GetStringExtra("CodeData") ?? "Data is not available";

            // Malformed JSON, or the fallback text when the "CodeData" extra is missing, is
            // reported, and the screen goes on with an empty package.
            dynamic packageInfo = new JObject();
            try
            {
                // On success packageInfo is a dynamic JObject, and member reads such as
                // package_name below look up JSON properties by that name.
                packageInfo = JObject.Parse(codeData);
            }
            catch (Exception e)
            {
                var eventName = "JsonReaderCodeDataException";
                var properties = new Dictionary<string, string>
                {
                    { "Error", e.Message },
                    { "Json", codeData },
                };
                var metrics = new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                };

                // Each tracking call pairs string properties with numeric metrics, here the app
                // time in seconds.
                MetricsManager.TrackEvent(eventName, properties, metrics);
            }

            // Set title and description for actionbar.
            try
            {
                var packageTitleTextView = FindViewById<TextView>(Resource.Id.textView1);
                // If this block throws, the failure is reported and the text views keep whatever
                // the layout gave them.
                packageTitleTextView.Text = packageInfo.package_name;
                var packageDescriptionTextView = FindViewById<TextView>(Resource.Id.textView2);
                packageDescriptionTextView.Text = packageInfo.package_description;
            }
            catch (Exception e)
            {
                var eventName = "PackageTitleReadException";
                var properties = new Dictionary<string, string>
                {
                    { "Error", e.Message },
                };
                var metrics = new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                };

                MetricsManager.TrackEvent(eventName, properties, metrics);
            }

            // A missing or null "apks" gives an empty list.
            var taskItems = packageInfo.apks;

            // The ?. stops a missing apks from throwing, and ?? turns that null into an empty
            // list, so the adapter is always given a list.
            List<TaskInfo> tasks = taskItems?.ToObject<List<TaskInfo>>() ?? new List<TaskInfo>();

            // Process Options Data
            bool messageStatus = false;
            bool switchStatus = false;
            string messageTitle = "";
            string messageText = "";
            string message_button_label = "";
            string message_button_link = "";
            // Both delays end up in Task.Delay(int), so they are milliseconds; zero shows a dialog
            // without waiting.
            int messageDelay = 0;
            int influencerDelay = 0;
            string optionsData = null;
            try
            {
                // The fallback text is not JSON, so a missing extra makes Parse throw and is
                // reported with every option left at its default.
                optionsData = Intent.GetStringExtra("OptionsData") ?? "Data is not available";
                dynamic optionsInfo = JObject.Parse(optionsData);

                // The assignments run in order, so one that throws leaves earlier values set and
                // later ones at their defaults. For example, if converting message_timer to int
                // throws, messageStatus may already be true while messageDelay stays 0 and the
                // title and text stay empty, so the dynamic message shows at once with empty text.
                messageStatus = optionsInfo.message_status == "on";
                messageDelay = optionsInfo.message_timer;
                influencerDelay = optionsInfo.influencer_timer;
                messageTitle = optionsInfo.message_title;
                messageText = optionsInfo.message_text;
                message_button_label = optionsInfo.message_button_label;
                message_button_link = optionsInfo.message_link;

                // Only the exact string "on" turns the switch on; the value is passed to the
                // adapter.
                switchStatus = optionsInfo.throttling_status == "on";
            }
            catch (Exception e)
            {
                var eventName = "JsonReaderOptionsDataException";
                var properties = new Dictionary<string, string>
                {
                    { "Error", e.Message },
                    { "Json", optionsData },
                };
                var metrics = new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                };

                MetricsManager.TrackEvent(eventName, properties, metrics);
            }

            // List Adapter
            _listView.Adapter = new TasksListAdapter(this, tasks, switchStatus);
            // Selecting the first row and focusing the list lets D-pad navigation work without a
            // first touch.
            _listView.SetSelectionAfterHeaderView();
            _listView.RequestFocus();

            // The measured time covers parsing and list binding only, not the dialogs, and is sent
            // again below as StartActivityTime.
            watch.Stop();
            Console.WriteLine("Loading Tasks took: " + watch.ElapsedMilliseconds + " ms");

            _listView.KeyPress += (sender, args) =>
            {
                // Leaving Handled false lets the list run its default key handling for every key,
                // including the center key-up that also triggers the click below.
                args.Handled = false;
                if (args.KeyCode == Keycode.DpadCenter && args.Event.Action == KeyEventActions.Up)
                {
                    try
                    {
                        // Cast turns the selected row's object into a TaskInfo; a failure here or
                        // in the click is reported as PerformClickException.
                        var taskInfo = _listView.SelectedItem.Cast<TaskInfo>();
                        Console.WriteLine(taskInfo.ViewObject.Enabled);
                        // The row's view is clicked only while its action button is enabled, so
                        // rows with a disabled button ignore the center key.
                        if (taskInfo.ActionButton.Enabled)
                        {
                            taskInfo.ViewObject.PerformClick();
                        }
                    }
                    catch (Exception e)
                    {
                        var eventName = "PerformClickException";
                        var properties = new Dictionary<string, string>
                        {
                            { "Error", e.Message },
                        };
                        var metrics = new Dictionary<string, double>
                        {
                            {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                        };

                        MetricsManager.TrackEvent(eventName, properties, metrics);
                    }
                }
            };

            // Hockeyapp New Version Installation Information:
            var eventName2 = "TasksActivityStarted";
            var properties2 = new Dictionary<string, string>
            {
                {"DensityDpi", Resources.DisplayMetrics.DensityDpi + ""},
            };
            var metrics2 = new Dictionary<string, double>
            {
                {"StartActivityTime", watch.ElapsedMilliseconds},
                {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
            };

            // Sent once per start, with the screen density as text and the load time in
            // milliseconds.
            MetricsManager.TrackEvent(eventName2, properties2, metrics2);

                // Display Influencer Message
                // Make activation dependent on codeinfo-server request.
                try
                {
                    // Any exception in this block, whether from reading the JSON, from Task.Delay
                    // or from the dialog, is swallowed, so the dynamic message below still gets
                    // its turn.
                    var status = packageInfo.package_message_status == "on";

                    if (status)
                    {
                        string title = packageInfo.package_message_title;
                        string message = packageInfo.package_message_text;
                        // The influencer dialog is awaited until dismissed before the dynamic
                        // message's own delay starts. For example, with influencer_timer 3000 and
                        // message_timer 5000, the first dialog appears about 3 s after loading. If
                        // the user dismisses it at 10 s, the second appears at about 15 s.
                        await DisplayDelayedInfluencerMessage(title, message, influencerDelay);
                    }
                }
                catch (Exception)
                {
                }

            if (messageStatus){
                await DisplayDelayedDynamicMessage(messageTitle, messageText, message_button_label, message_button_link, messageDelay);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Redraws the list when the user returns, so rows show their current state.
            _listView.Invalidate();

        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public override void OnBackPressed()
        {
            // The dialog can't be cancelled by touching outside it or pressing back, so one of its
            // buttons must be chosen. Yes cancels the app's web clients and leaves; No only closes
            // the dialog.
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetTitle(_goBackTitle);
            builder.SetMessage(_goBackMessage);
            builder.SetPositiveButton("Yes", (sender, args) =>
            {
                ApplicationEx.Current.CancelAllWebClients();
                base.OnBackPressed();
                Finish();
            });

            builder.SetNegativeButton("No", (sender, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow's clicks arrive with this id. Returning true marks the item as handled,
            // and any other item goes to the base class.
            const int resIdHome = Android.Resource.Id.Home;

            if (item.ItemId == resIdHome)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetTitle(_goBackTitle);
                builder.SetMessage(_goBackMessage);
                // Same confirmation as the back button: the web clients are cancelled before the
                // activity finishes.
                builder.SetPositiveButton("Yes", (sender, args) =>
                {
                    ApplicationEx.Current.CancelAllWebClients();
                    Finish();
                });

                builder.SetNegativeButton("No", (sender, args) =>
                {
                });

                Dialog dialog = builder.Create();
                dialog.Show();
                return true;
            }
                

            return base.OnOptionsItemSelected(item);
        }

        private async Task ShowAftmMessage(){
            // Display Message for Amazon Fire TV Stick Install one after the other.
            try
            {
                var task = new TaskCompletionSource<bool>();
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetTitle("Hint");
                builder.SetMessage("We detected an Amazon Fire TV Stick (1st Generation). Because of the low system resources, we recommend that you download and start the files one after the other.");
                builder.SetPositiveButton("Dismiss", (s, args) =>
                {
                    task.SetResult(true);
                });

                Dialog dialog = builder.Create();
                dialog.Show();
                await task.Task;
            }
            catch (Exception){
            }
        }

        /// <summary>
        /// Waits timeout milliseconds, tracks the display with its title, then shows a dialog and
        /// completes only when Dismiss is clicked. Because the dialog is not cancelable, the
        /// returned task can't be left pending by a back press or an outside touch.
        /// </summary>
        private async Task DisplayDelayedInfluencerMessage(string title, string message, int timeout)
        {
            await Task.Delay(timeout);

            var eventNameDisplayInfluencerMessage = "DisplayDelayedInfluencerMessage";
            var propertiesDisplayInfluencerMessage = new Dictionary<string, string>
                {
                    { "title", title },
                };
            var metricsDisplayInfluencerMessage = new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                };

            MetricsManager.TrackEvent(eventNameDisplayInfluencerMessage, propertiesDisplayInfluencerMessage, metricsDisplayInfluencerMessage);

            try
            {
                var task = new TaskCompletionSource<bool>();
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetTitle(title);
                builder.SetMessage(message);
                builder.SetPositiveButton("Dismiss", (s, args) =>
                {
                    task.SetResult(true);
                });

                Dialog dialog = builder.Create();
                dialog.Show();
                await task.Task;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works like the influencer message but has two buttons. The positive one, labelled from
        /// the options, opens messageButtonLink; Dismiss only closes the dialog.
        /// </summary>
        private async Task DisplayDelayedDynamicMessage(string title, string message, string messageButtonLabel, string messageButtonLink, int timeout)
        {
            await Task.Delay(timeout);

            var eventName = "DisplayDelayedDynamicMessage";
            var properties = new Dictionary<string, string>
                {
                    { "title", title },
                };
            var metrics = new Dictionary<string, double>
                {
                    {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                };

            MetricsManager.TrackEvent(eventName, properties, metrics);

            try
            {
                var task = new TaskCompletionSource<bool>();
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetTitle(title);
                builder.SetMessage(message);
                builder.SetPositiveButton(messageButtonLabel, (s, args) =>
                {
                    try {
                        // ActionView lets the system pick an app that handles the parsed link. A
                        // failure, such as no app handling it, is reported as
                        // MessageButtonLinkException.
                        Intent viewIntent = new Intent(Intent.ActionView, Uri.Parse(messageButtonLink));
                        StartActivity(viewIntent);
                    }catch(Exception e){
                        var eventName2 = "MessageButtonLinkException";
                        var properties2 = new Dictionary<string, string>
                                      {
                                          { "Error", e.Message },
                                      };
                        var metrics2 = new Dictionary<string, double>
                                      {
                                          {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                                      };

                        MetricsManager.TrackEvent(eventName2, properties2, metrics2);
                    }
                    // The task completes whether or not the link opened, so the awaiting caller
                    // always goes on after either button.
                    task.SetResult(true);
                });

                builder.SetNegativeButton("Dismiss", (s, args) =>
                {
                    task.SetResult(true);
                });

                Dialog dialog = builder.Create();
                dialog.Show();
                await task.Task;
            }
            catch (Exception e)
            {
                // Failures while building or showing the dialog are reported instead of escaping
                // into the async void caller.
                var eventName2 = "DisplayDelayedDynamicMessageException";
                var properties2 = new Dictionary<string, string>
                              {
                                  { "Error", e.Message },
                              };
                var metrics2 = new Dictionary<string, double>
                              {
                                  {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds },
                              };

                MetricsManager.TrackEvent(eventName2, properties2, metrics2);
            }
        }
    }
}
