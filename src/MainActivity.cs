/*
 * Runs the launcher screen, which takes an eight-character code, looks it up on the code portal
 * and opens TasksActivity with the code's JSON and a configuration JSON. OnCreate restores the
 * last accepted code from the default shared preferences, attaches the text and button handlers,
 * and starts CheckUpdates, whose task is kept in _updateTask. The Continue click awaits that
 * task's result and stores Item1 in _updateState; while that flag is true, navigation is skipped
 * and the next click reruns the check first. Failures along the way are sent as HockeyApp metric
 * events that carry the app's running time, and a progress dialog covers the network work.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using Android.Text;

using DordeNor.App;
using System.Collections.Generic;
using HockeyApp;
using HockeyApp.Android;
using Newtonsoft.Json;
using Android.Content.PM;
using Android.Preferences;
using DordeNor.Extensions;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using DordeNor.Tools;
using com.amazon.device.iap.cpt;
using Binder = Android.OS.Binder;

namespace DordeNor
{
    /// <summary>
    /// SingleTop plus the listed configuration changes means rotation, keyboard and screen size
    /// changes are delivered to OnConfigurationChanged instead of recreating the activity, so
    /// fields such as _updateTask and _progress survive a rotation.
    /// </summary>
    [Activity(Label = "DordeNor", MainLauncher = true, Exported = true, AlwaysRetainTaskState = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : Activity
    {
        Button _uiButtonContinue;
        EditText _txtCode;
        ProgressDialog _progress;
        /// <summary>
        /// Holds the update check started in OnCreate or rerun by Continue. Item1 is copied into
        /// _updateState after a Continue click, and Item2 carries the front-message settings read
        /// by CheckUpdates.
        /// </summary>
        Task<Tuple<bool, JObject>> _updateTask;
        /// <summary>
        /// Stays false until a Continue click reads Item1 of the update task. When true, that click
        /// does not navigate, and the next click awaits a fresh check before trying again.
        /// </summary>
        bool _updateState;
        IAmazonIapV2 amazonIapV2;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When this instance is not the task root but was started by the launcher's MAIN
            // intent, an instance already sits beneath it in the task, so finishing here returns
            // the user to it instead of stacking a second copy.
            if (!IsTaskRoot && Intent.HasCategory(Intent.CategoryLauncher) && Intent.Action != null && Intent.Action.Equals(Intent.ActionMain))
            {
                //Was double tap on Home.
                Finish();
                return;
            }

            var app = ApplicationEx.Current;

            // With the default proxy cleared, WebRequest-based clients such as the WebClient
            // instances below connect directly instead of through a system proxy.
            System.Net.WebRequest.DefaultWebProxy = null;

            string manuf = Build.Manufacturer;
            if (manuf == "Amazon")
            {
                SetContentView(Resource.Layout.Main);
            }
            else
            {
                SetContentView(Resource.Layout.Main);
            }

            _txtCode = FindViewById<EditText>(Resource.Id.code_edittext);
            _uiButtonContinue = FindViewById<Button>(Resource.Id.continue_button);
            _uiButtonContinue.FocusChange += _uiButtonContinue_FocusChange;

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetActionBar(toolbar);
            ActionBar.Title = "DordeNor";

            // Crash and metrics registration come before CheckUpdates runs, so the events it
            // tracks go to a registered manager.
            CrashManager.Register(this);
            HockeyApp.Android.Metrics.MetricsManager.Register(Application);
            HockeyApp.Android.Metrics.MetricsManager.EnableUserMetrics();

            // The handlers are attached before the saved code is put into Text at the next step,
            // so restoring it raises AfterTextChanged and sets the button state and field alpha
            // for the restored value.
            _txtCode.AfterTextChanged += TxtCode_AfterTextChanged;
            _uiButtonContinue.Click += _uiButtonContinue_Click;

            _txtCode.Text = PreferenceManager.GetDefaultSharedPreferences(this).GetString("Entered_Code", "");
            // A complete saved code (eight characters) moves focus to Continue, so a returning
            // user can proceed with one tap.
            if (!String.IsNullOrEmpty(_txtCode.Text) && _txtCode.Text.Length == 8)
            {
                _uiButtonContinue.RequestFocus();
            }

            CheckUpdates();
        }

        /// <summary>
        /// Async void, so any exception must be handled inside; the catch below does this. The task
        /// is stored before it is awaited, so Continue can await the same check rather than start
        /// another. The front message is shown only when Item2's front_message_status equals "on".
        /// </summary>
        async void CheckUpdates()
        {
            _updateTask = Checks.CheckForUpdates(this);
            try
            {
                dynamic frontSettings = (await _updateTask).Item2;
                if (frontSettings.front_message_status == "on")
                {
                    var uiFrontButton = FindViewById<Button>(Resource.Id.front_button);
                    uiFrontButton.Visibility = ViewStates.Visible;
                    uiFrontButton.Text = frontSettings.front_message_button_label;
                    // The handler captures frontSettings and opens the link with an ACTION_VIEW
                    // intent. If no installed app can handle the URI, StartActivity throws and the
                    // catch logs the error instead of crashing.
                    uiFrontButton.Click += (object sender, EventArgs args) =>
                    {
                        try
                        {
                            // The explicit cast turns the dynamic value into the string that
                            // Uri.Parse needs.
                            Android.Net.Uri uri = Android.Net.Uri.Parse((string)frontSettings.front_message_link);
                            Intent intent = new Intent(Intent.ActionView, uri);
                            StartActivity(intent);
                        }
                        catch (Exception e)
                        {
                            var dictEvent = new Dictionary<string, string> {
                                                        { "Error", e.Message }
                                                    };
                            var dictMetric = new Dictionary<string, double> {
                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                                                    };
                            MetricsManager.TrackEvent("FrontMessageLinkException", dictEvent, dictMetric);
                        }
                    };

                    var uiFrontText = FindViewById<TextView>(Resource.Id.front_text);
                    uiFrontButton.Visibility = ViewStates.Visible;
                    uiFrontText.Text = frontSettings.front_message_text;
                }
            }
            catch (Exception e)
            {
                // Any failure of the update task, or of the dynamic member lookups above, ends
                // here. The front message then stays hidden and only a CheckUpdatesException event
                // is recorded.
                var dictEvent = new Dictionary<string, string> {
                                                        { "Error", e.Message }
                                                    };
                var dictMetric = new Dictionary<string, double> {
                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                                                    };
                MetricsManager.TrackEvent("CheckUpdatesException", dictEvent, dictMetric);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Because of the ConfigurationChanges declared on the activity, rotations arrive here
        /// instead of recreating the activity. Both orientation branches do nothing, so the current
        /// layout stays in place.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
            {

            }
            else if (newConfig.Orientation == Android.Content.Res.Orientation.Portrait)
            {

            }
        }

        /// <summary>
        /// Shows a non-cancelable dialog whose single Dismiss button only closes it.
        /// </summary>
        void BtnShowSupport_Click(object sender, EventArgs e)
        {
            var builder = new Android.App.AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetTitle("Show your support");
            builder.SetMessage("We are always happy to receive a donation by which you show your support and appreciation. All donations go towards the XBMC foundation and are typically used for travel to attend conferences, any necessary paperwork and legal fees, purchase necessary hardware and licenses for developers and hopefully the yearly XBMC Foundation Developers Conference.");
            builder.SetPositiveButton("Dismiss", (object s, DialogClickEventArgs args) =>
            {

            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        void Btn2Dollar_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes three in-app purchase calls in order: user data, a purchase of the SKU, then
        /// product data for the same SKU string. Each call has its own try, so a failure is written
        /// to the console and the next call still runs.
        /// </summary>
        private void Btn10Dollar_Click(object sender, EventArgs e)
        {
            try
            {
                var userData = amazonIapV2.GetUserData().ToJson();
            }
            catch (Exception exe)
            {
                Console.WriteLine($"Caught exception: {exe}");
            }
            

            var skuInput = new SkuInput();
            skuInput.Sku = "Test1dordenor";
            var skus = "Test1dordenor";
            try
            {
                var purchaseResponse = amazonIapV2.Purchase(skuInput).ToJson();
            }
            catch (Exception exe)
            {
                Console.WriteLine($"Caught exception: {exe}");
            }


            try
            {
                var productDataResponse = amazonIapV2.GetProductData(SkusInput.CreateFromJson(skus)).ToJson();
            }
            catch (Exception exe)
            {
                Console.WriteLine($"Caught exception: {exe}");
            }
        }

        void Btn50Dollar_Click(object sender, EventArgs e)
        {
        }

        void GetPurchaseUpdatesResponseCallback(GetPurchaseUpdatesResponse eventname)
        {
        }

        void GetProductDataResponseCallback(GetProductDataResponse eventname)
        {
        }

        void PurchaseResponseCallback(PurchaseResponse eventname)
        {
        }

        void GetUserDataResponseCallback(GetUserDataResponse eventname)
        {
        }

        /// <summary>
        /// The progress dialog is dismissed before base.OnDestroy, so a dialog still showing from
        /// Continue's network work is not left attached to a destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            DismissProgressDialog();
            base.OnDestroy();
        }

        void _uiButtonContinue_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Both ids are checked independently, and base still runs for every item so default menu
        /// handling is kept.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (Resource.Id.menu_info == item.ItemId)
            {
                ShowInfo();
            }
            if (Resource.Id.delete_action == item.ItemId)
            {
                ShowDeleteAction();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Non-cancelable info dialog. Create Code first records the click, then opens the portal
        /// page in a browser; if no activity can handle it, the exception is caught and logged.
        /// Dismiss only closes the dialog.
        /// </summary>
        void ShowInfo()
        {
            var builder = new Android.App.AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetTitle("Don't have a code?");
            builder.SetMessage("No problem!\nCreate your DordeNor code backed with files of any type at\n\nhttps://codeportal.example\n\nWe do not host files or create and distribute any codes! \nPlease be wary of codes from third parties and use only sources you trust. \nWe recommend that you create your own code on our website.");
            builder.SetPositiveButton("Create Code", (object s, DialogClickEventArgs args) =>
            {
                var dictEvent = new Dictionary<string, string> {
                                                        { "Clicked", "Clicked" }
                                                    };
                var dictMetric = new Dictionary<string, double> {
                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                                                    };
                MetricsManager.TrackEvent("CreateCodeButtonClicked", dictEvent, dictMetric);

                try
                {
                    Android.Net.Uri webpage = Android.Net.Uri.Parse("https://codeportal.example");
                    Intent webIntent = new Intent(Intent.ActionView, webpage);
                    StartActivity(webIntent);
                }
                catch (Exception exe)
                {
                    var dictException = new Dictionary<string, string> {
                                                        { "Error", exe.Message }
                                                    };
                    var dict = new Dictionary<string, double> {
                                                            { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                                                        };
                    MetricsManager.TrackEvent("StartWebpageIntentException", dictException, dict);
                }
            });
            builder.SetNegativeButton("Dismiss", (object s, DialogClickEventArgs args) =>
            {

            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Confirmation dialog. Only Yes records DeleteFilesClicked and calls
        /// FolderTools.DeleteDownloadFolder; No only closes the dialog.
        /// </summary>
        void ShowDeleteAction()
        {
            var builder = new Android.App.AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetTitle("Delete Files");
            builder.SetMessage("Do you want to delete all files from the DordeNor download folder?");
            builder.SetPositiveButton("Yes", (object s, DialogClickEventArgs args) =>
            {
                var dictEvent = new Dictionary<string, string> {
                                                        { "Clicked", "Clicked" }
                                                    };
                var dictMetric = new Dictionary<string, double> {
                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                                                    };
                MetricsManager.TrackEvent("DeleteFilesClicked", dictEvent, dictMetric);

                FolderTools.DeleteDownloadFolder();
            });
            builder.SetNegativeButton("No", (object s, DialogClickEventArgs args) =>
            {

            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// The flow runs in this order: an optional update recheck, the code lookup, an optional
        /// configuration fetch, JSON parsing, the update result, and then either navigation or an
        /// error dialog. Network and parse failures are caught and end the click early with an
        /// error message.
        /// </summary>
        async void _uiButtonContinue_Click(object sender, EventArgs e)
        {

            // Reached only after an earlier click found Item1 true. The old task is awaited before
            // being replaced, then the new check is awaited, and its result is read again further
            // down.
            if (_updateState)
            {
                await _updateTask;
                _updateTask = Checks.CheckForUpdates(this);
                await _updateTask;
            }

            // A non-cancelable spinner blocks a second lookup while this one runs. It is closed
            // before each early return and before the result is shown.
            _progress = new ProgressDialog(this);
            _progress.Indeterminate = true;
            _progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progress.SetMessage("Getting a few things ready");
            _progress.SetCancelable(false);
            _progress.Show();

            // The code is read once, so the same value is requested, logged and saved even if the
            // field changes during the awaits.
            var code = _txtCode.Text;
            using (WebClient webClient = new WebClient())
            {
                var sw = Stopwatch.StartNew();
                string codeJson;
                try
                {
                    // The request URL is Globals.CodePortalUrl followed by /api/code/ and the
                    // code, for example .../api/code/ABCD1234 for the code ABCD1234.
                    codeJson = await webClient.DownloadStringTaskAsync(Globals.CodePortalUrl + "/api/code/" + code);
                }
                catch (Exception ex)
                {
                    // A failed code request ends the click. It logs the code and elapsed
                    // milliseconds, closes the spinner and shows the error with a connectivity
                    // hint.
                    MetricsManager.TrackEvent("AcquireCodeWebException", new Dictionary<string, string> {
                                                                        { "Error", ex.Message },
                                                                        { "Code", code }
                                                                    }, new Dictionary<string, double> {
                                                                        { "time", sw.ElapsedMilliseconds},
                                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                                    });
                    
                    DismissProgressDialog();
                    Tools.Dialogs.ShowErrorMsg(this, "An error has occurred", ex.Message + "\n\nPlease make sure you have an active internet connection.");
                    return;
                }

                // Stays null if the configuration request fails. That failure is only logged, the
                // flow continues, and null is then passed as the OptionsData extra.
                string settings = null;
                using (var client = new WebClient())
                {
                    client.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:25.0) Gecko/20100101 Firefox/25.0");
                    try
                    {
                        settings = await client.DownloadStringTaskAsync(Globals.CodePortalUrl + "/api/configuration");
                    }
                    catch (Exception ex)
                    {
                        MetricsManager.TrackEvent("CustomSettingsException", new Dictionary<string, string> {
                                                                { "Error", ex.Message },
                                                            }, new Dictionary<string, double> {
                                                                { "time",  sw.ElapsedMilliseconds},
                                                                { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                            });
                    }
                }
                // The stopwatch spans both downloads, so the reported time covers the code request
                // plus the configuration request. The AcquireCodeException event further down
                // reads it after Stop, so it reports the same figure.
                sw.Stop();
                System.Console.WriteLine("AcquireDordeNorCode: " + sw.ElapsedMilliseconds.ToString());
                MetricsManager.TrackEvent("AcquireDordeNorCode", new Dictionary<string, string> {
                                                        { "Code", code },
                                                    }, new Dictionary<string, double> {
                                                        { "time", sw.ElapsedMilliseconds},
                                                        { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                    });

                var sws = Stopwatch.StartNew();
                dynamic codeJObject;
                try
                {
                    // Parsing runs on a thread pool thread, and the await resumes on the UI thread
                    // before dialogs are touched. Malformed JSON throws, and the event then
                    // includes the raw response text.
                    codeJObject = await Task.Run(() => JObject.Parse(codeJson));
                }
                catch (Exception ex)
                {
                    MetricsManager.TrackEvent("JsonReaderCodeDataException", new Dictionary<string, string> {
                                                                    { "Error", ex.Message },
                                                                    { "Code", code },
                                                                    { "Json", codeJson },
                                                                }, new Dictionary<string, double> {
                                                                    { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                                });

                    DismissProgressDialog();
                    Tools.Dialogs.ShowErrorMsg(this, "An error has occurred", ex.Message + "\n\nPlease try again.");
                    return;
                }

                string status = codeJObject.status;
                string message = codeJObject.message;
                sws.Stop();

                // Waiting here ensures the update check has finished before any navigation. A true
                // Item1 is kept in _updateState for the next click, and this click then does
                // nothing more after the spinner closes.
                _updateState = (await _updateTask).Item1;
                DismissProgressDialog();

                if (!_updateState)
                {
                    // A status of "200" accepts the code. Anything else shows the server's message
                    // and logs it with the code and the download time.
                    if (status == "200")
                    {
                        var propertyPrefs = PreferenceManager.GetDefaultSharedPreferences(this);
                        var editor = propertyPrefs.Edit();
                        editor.PutString("Entered_Code", code);
                        // Saving under Entered_Code lets OnCreate put this code back into the
                        // field on the next launch.
                        editor.Apply();

                        Intent options = new Intent(this, typeof(TasksActivity));
                        // TasksActivity receives the raw code JSON and the configuration JSON,
                        // which may be null, as string extras.
                        options.PutExtra("CodeData", codeJson);
                        options.PutExtra("OptionsData", settings);
                        StartActivity(options);
                    }
                    else
                    {
                        Tools.Dialogs.ShowErrorMsg(this, "An error has occurred", message);
                        MetricsManager.TrackEvent("AcquireCodeException", new Dictionary<string, string> {
                                                                { "Error", message },
                                                                { "Code", code }
                                                            }, new Dictionary<string, double> {
                                                                { "time", sw.ElapsedMilliseconds},
                                                                { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                            });
                    }
                }
            }
        }

        /// <summary>
        /// Enables Continue only for exactly eight characters, dimming the field (alpha 100) while
        /// the text is incomplete. Examples: "ABC" gives a disabled button and alpha 100; eight
        /// characters give an enabled button and alpha 255; empty text gives a disabled button but
        /// alpha 255 from the last check, so an empty field is not dimmed.
        /// </summary>
        private void TxtCode_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText txt = sender as EditText;
            if (txt != null)
            {
                if (txt.Text.Length == 8)
                {
                    _uiButtonContinue.Enabled = true;
                    txt.Background.SetAlpha(255);
                }
                else
                {
                    _uiButtonContinue.Enabled = false;
                    txt.Background.SetAlpha(100);
                    
                }

                if(String.IsNullOrEmpty(txt.Text))
                {
                    txt.Background.SetAlpha(255);
                }
            }
        }

        /// <summary>
        /// Does nothing when no dialog has been created yet or when it is already closed, so
        /// OnDestroy and every exit path of Continue can call it without checks.
        /// </summary>
        void DismissProgressDialog()
        {
            if (_progress != null)
            {
                if (_progress.IsShowing)
                    _progress.Dismiss();
            }
        }

        /// <summary>
        /// Issues one GET to the portal home page and discards the response. Any failure is
        /// recorded as an InitializeHttpsRequestsException event and is not rethrown from this
        /// async void method.
        /// </summary>
        async void InitializeHttpsRequests()
        {
            using (var client = new WebClient())
            {
                try
                {
                    await client.DownloadStringTaskAsync("https://www.codeportal.example/");
                }
                catch(Exception e)
                {
                    MetricsManager.TrackEvent("InitializeHttpsRequestsException", new Dictionary<string, string> {
                                                                                { "Error", e.Message }
                                                                            }, new Dictionary<string, double> {
                                                                                { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                                                                            });
                }
            }
        }
    }
}
