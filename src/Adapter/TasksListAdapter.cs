/*
 * List adapter that shows one row per TaskInfo and runs each task's download from that row. On
 * first display, GetView inflates the row and caches it on the item. PerformInitCheck then sends a
 * HEAD request that either sets the local file path or marks the item broken. Tapping an enabled
 * row runs PerformListItemAction, which shows the broken item's error, opens a file that is
 * already downloaded, or downloads it with WebClient. SetBusyState and ResetBusyState wrap both
 * async methods by disabling the row's button, and the tap handlers check that flag, so a row
 * takes no new action while one is running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using DordeNor.App;
using DordeNor.Items;
using DordeNor.Tools;
using HockeyApp;
using Square.Picasso;

namespace DordeNor.Adapter
{
    internal class TasksListAdapter : BaseAdapter<TaskInfo>
    {
        private readonly Context _context;
        /// <summary>
        /// When true, a download shows a blocking spinner dialog for its whole duration; otherwise
        /// only the row's progress bar shows it.
        /// </summary>
        private readonly bool _throttling;
        private readonly System.Collections.Generic.List<TaskInfo> _items = new System.Collections.Generic.List<TaskInfo>();

        public TasksListAdapter(Context context, System.Collections.Generic.List<TaskInfo> items, bool throttling)
        {
            _items.Clear();
            // The caller's list is kept by reference, not copied, so Count and the indexer read
            // whatever that list holds at the time.
            _items = items;
            _context = context;
            _throttling = throttling;
            NotifyDataSetChanged();
        }

        public Context MContext { get; private set; }

        public override TaskInfo this[int position] => _items[position];

        public override int Count => _items.Count;

        public override long GetItemId(int position)
        {
            // Row ids are positions, so an item's id changes if items are inserted or removed
            // before it.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var currItem = _items[position];
            View view;
            // Each item keeps the row view it was first given, so convertView is never reused. A
            // row's widgets and handlers stay bound to one item, and the init check below runs
            // once per item, on its first display.
            if (currItem.ViewObject != null)
            {
                view = currItem.ViewObject;
            }
            else
            {
                view = LayoutInflater.From(parent.Context)
                    .Inflate(Resource.Layout.GameInfoTask, parent, false);
                currItem.ViewObject = view;
                var title = view.FindViewById<TextView>(Resource.Id.txtTitle);
                var description = view.FindViewById<TextView>(Resource.Id.txtDescription);
                var imageView = view.FindViewById<ImageView>(Resource.Id.ivGameImage);
                var uiTaskButton = view.FindViewById<ImageButton>(Resource.Id.actionButton);
                var uiProgressBar = view.FindViewById<ProgressBar>(Resource.Id.progressbar);
                currItem.ActionButton = uiTaskButton;

                uiTaskButton.Clickable = false;
                
                // Picasso loads the logo asynchronously, scaled to fit inside the image view.
                Picasso.With(_context).Load(currItem.LogoUrl).Fit().CenterInside().Into(imageView);
                uiTaskButton.SetImageResource(Resource.Drawable.download_button);
                title.Text = currItem.Name;
                description.Text = currItem.Description;
                PerformInitCheck(currItem, uiTaskButton, uiProgressBar);

                // Both handlers act only while the button is enabled, which means no check or
                // action is running for this item.
                view.Click += (sender, args) =>
                {
                    if (uiTaskButton.Enabled)
                    {
                        PerformListItemAction(currItem, uiTaskButton, uiProgressBar);
                    }
                };

                view.Touch += (sender, args) =>
                {
                    // Acts on finger up and marks every touch as handled.
                    if (args.Event.Action == MotionEventActions.Up && uiTaskButton.Enabled)
                    {
                        PerformListItemAction(currItem, uiTaskButton, uiProgressBar);
                    }

                    args.Handled = true;
                };
            }

            return view;
        }

        private async void PerformInitCheck(TaskInfo currItem, ImageButton uiTaskButton, ProgressBar uiProgressBar)
        {
            // Keeps the row from taking taps until the check ends; meanwhile the progress bar
            // spins with no percentage.
            SetBusyState(uiTaskButton);
            uiProgressBar.Indeterminate = true;

            
            // Up to three HEAD attempts. A success breaks out at once, and a failure before the
            // last attempt falls through to a 300 ms pause and a retry. A failure on the third
            // attempt marks the item broken. For example, two timeouts followed by a success cost
            // two 300 ms pauses and end with DownloadLocation set.
            const int totalRetries = 3;
            for (var i = 0; i < totalRetries; i++)
            {
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(new System.Uri(currItem.DownloadUrl));
                    req.UserAgent =
                        "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:25.0) Gecko/20100101 Firefox/25.0";
                    // HEAD fetches only the headers, which is enough to learn the content type and
                    // the suggested file name without downloading the body.
                    req.Method = "HEAD";
                    using (var response = (HttpWebResponse) await req.GetResponseAsync())
                    {

                        System.Console.WriteLine("{0} {1}", response.ContentLength, response.ContentType);

                        System.Console.WriteLine("FileContentType" + currItem.Name + " | " + response.ContentType);
                        // Throwing here counts as a failed attempt and goes through the retry
                        // path.
                        if (response.ContentType.Contains("text/html")) // if the content type is a html document, the url is not a direct file
                            throw new Exception("The URL is not a File");

                        string fileName = null;
                        var fileExtension = string.Empty;
                        try
                        {
                            // The extension is read before the header is parsed, so it survives
                            // when Content-Disposition is missing or unparsable. The catch below
                            // swallows that failure and leaves fileName null.
                            fileExtension = Android.Webkit.MimeTypeMap.Singleton.GetExtensionFromMimeType(response.ContentType);

                            var cd = response.Headers["Content-Disposition"];
                            var contentDisposition = ContentDispositionHeaderValue.Parse(cd);
                            fileName = contentDisposition.FileName.Replace("\"", string.Empty);
                        }
                        catch (Exception)
                        {
                            //Catch if error that Content-Disposition Header missing.
                        }


                        // Without a header name, the URL's last segment is used: for a URL ending
                        // in /files/pack.zip the name becomes pack.zip.
                        if (string.IsNullOrEmpty(fileName))
                            fileName = Path.GetFileName(currItem.DownloadUrl);

                        // Removes characters that are not allowed in a file name, since the name
                        // comes from the server or the URL.
                        var invalidChars = Path.GetInvalidFileNameChars();
                        fileName = new string(fileName.Where(x => !invalidChars.Contains(x)).ToArray());

                        // Appends the extension from the MIME type when the name lacks it. If
                        // application/pdf maps to pdf, a name of report becomes report.pdf, while
                        // pack.zip with extension zip stays unchanged.
                        if (!string.IsNullOrEmpty(fileExtension) && Path.GetExtension(fileName) != "." + fileExtension)
                            fileName += "." + fileExtension;

                        // PerformListItemAction later writes the download to this path and opens
                        // the file from it.
                        currItem.DownloadLocation = Path.Combine(ApplicationEx.Current.DownloadDirectory, fileName);
                        uiTaskButton.SetImageResource(Resource.Drawable.download_button);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    if (i == totalRetries - 1)
                    {
                        MetricsManager.TrackEvent("FileOfflineException", new System.Collections.Generic.Dictionary<string, string>
                        {
                            { "Error", ex.Message },
                            { "DownloadUrl", currItem.DownloadUrl }
                        }, new System.Collections.Generic.Dictionary<string, double>
                        {
                            { "AppTime", ApplicationEx.Current.GetAppTimeInSeconds }
                        });
                        // IsBroken makes later taps show BrokenState in an error dialog instead of
                        // downloading.
                        currItem.IsBroken = true;
                        currItem.BrokenState = ex.Message;
                        uiTaskButton.SetImageResource(Resource.Drawable.broken_download);
                        break;
                    }
                }

                System.Console.WriteLine("SecondTryCheckingURL");
                await Task.Delay(300);
            }

            uiProgressBar.Indeterminate = false;
            // Re-enables the row whether the check succeeded or marked the item broken.
            ResetBusyState(uiTaskButton, uiProgressBar);
        }

        private async void PerformListItemAction(TaskInfo currItem, ImageButton uiTaskButton, ProgressBar uiProgressBar)
        {
            NotifyDataSetChanged();
            SetBusyState(uiTaskButton);

            // Three outcomes are checked in order: a broken item shows its stored error, a
            // downloaded item is opened, and anything else is downloaded. The broken branch resets
            // the busy state itself because it returns early.
            if (currItem.IsBroken)
            {
                Tools.Dialogs.ShowErrorMsg(_context, "An error has occurred", 
                    currItem.BrokenState + "\n\nThe file is probably offline or broken. The error may also occur if your internet connection is very unstable.\nIf the error persists, please get in contact with the code creator.");
                ResetBusyState(uiTaskButton, uiProgressBar);
                return;
            }

            if (currItem.IsDownloaded)
            {
                try
                {
                    // Hands the file at DownloadLocation to ActivityStarter. A failure is reported
                    // as an event and shown as a toast, and the button still switches to the
                    // open-folder image.
                    ActivityStarter.StartActivity(_context, currItem.DownloadLocation);
                    System.Console.WriteLine("DownloadLocation: " + currItem.DownloadLocation);
                    System.Console.WriteLine("DownloadURL: " + currItem.DownloadUrl);
                }
                catch (Exception ex)
                {
                    MetricsManager.TrackEvent("StartActivityException",
                        new System.Collections.Generic.Dictionary<string, string>
                        {
                            {"Error", ex.Message},
                            {"DownloadLocation", currItem.DownloadLocation}
                        },
                        new System.Collections.Generic.Dictionary<string, double>
                        {
                            {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                        });

                    Toast.MakeText(_context, ex.Message, ToastLength.Long).Show();
                }
                uiTaskButton.SetImageResource(Resource.Drawable.open_folder);
            }
            else
            {
                MetricsManager.TrackEvent("StartFileDownload",
                    new System.Collections.Generic.Dictionary<string, string>
                    {
                        {"FileName", currItem.Name},
                        {"FilePath", currItem.DownloadLocation}
                    }, new System.Collections.Generic.Dictionary<string, double>
                    {
                        {"time", ApplicationEx.Current.GetAppTimeInSeconds}
                    });

                uiProgressBar.Indeterminate = true;
                ProgressDialog progress = null;

                // In throttling mode a non-cancelable spinner dialog covers the screen. Touching
                // outside does not close it, and its key listener forwards Back to the activity.
                if (_throttling)
                {
                    progress = new ProgressDialog(_context) { Indeterminate = true };
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Downloading file... Please wait.");
                    progress.SetCancelable(false); //i.e. user can't close dialog by touching outside
                    progress.Window.SetGravity(GravityFlags.Top);
                    progress.SetOnKeyListener(new ProgressDialogBackbuttonCancel(_context as Activity));
                    progress.Show();
                }

                uiTaskButton.SetImageResource(Resource.Drawable.download_button);

                try
                {
                    // Places the start toast near the button's on-screen position. Any failure
                    // while positioning or showing it is ignored, so the download still starts.
                    var rectAnchor = new Android.Graphics.Rect();
                    uiTaskButton.GetGlobalVisibleRect(rectAnchor);
                    var toast = Toast.MakeText(_context,
                        currItem.Name + " Download Started.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Top | GravityFlags.Right, rectAnchor.Left, rectAnchor.Top);
                    toast.Show();
                }
                catch (Exception)
                {
                }

                using (var downloadFileClient = new WebClient())
                {
                    // The client is registered with the application while it runs and unregistered
                    // after the download, whether the download succeeded or its exception was
                    // caught.
                    ApplicationEx.Current.AddWebClient(downloadFileClient);
                    downloadFileClient.Headers.Add("user-agent",
                        "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:25.0) Gecko/20100101 Firefox/25.0");
                    Stopwatch sw = Stopwatch.StartNew();

                    // Every progress event updates the row's bar, but NotifyDataSetChanged runs at
                    // most once per 5 s. With events at 1 s, 3 s and 6 s, only the 6 s event
                    // refreshes the list and restarts the stopwatch.
                    downloadFileClient.DownloadProgressChanged += (s, e) =>
                    {
                        uiProgressBar.Progress = e.ProgressPercentage;
                        uiProgressBar.Indeterminate = false;
                        if (sw.ElapsedMilliseconds <= 5000)
                            return;
                        NotifyDataSetChanged();
                        sw.Restart();
                    };

                    try
                    {
                        await downloadFileClient.DownloadFileTaskAsync(new System.Uri(currItem.DownloadUrl),
                            currItem.DownloadLocation);
                        // Only a completed download marks the item downloaded, which turns the
                        // next tap into an open action.
                        currItem.IsDownloaded = true;
                        uiTaskButton.SetImageResource(Resource.Drawable.open_folder);

                        Toast.MakeText(_context, currItem.Name + " Download Finished.", ToastLength.Long).Show();
                    }
                    catch (Exception ex)
                    {
                        MetricsManager.TrackEvent("DownloadFileException",
                            new System.Collections.Generic.Dictionary<string, string>
                            {
                                {"Error", ex.Message},
                                {"DownloadUrl", currItem.DownloadUrl}
                            },
                            new System.Collections.Generic.Dictionary<string, double>
                            {
                                {"AppTime", ApplicationEx.Current.GetAppTimeInSeconds}
                            });
                        // A failed download marks the item broken, so the next tap shows this
                        // error rather than retrying.
                        currItem.IsBroken = true;
                        currItem.BrokenState = ex.Message;
                        uiTaskButton.SetImageResource(Resource.Drawable.broken_download);
                    }
                    ApplicationEx.Current.RemoveWebClient(downloadFileClient);
                }

                // progress is non-null only in throttling mode.
                if (_throttling)
                    progress?.Dismiss();
            }

            uiProgressBar.Indeterminate = false;

            ResetBusyState(uiTaskButton, uiProgressBar);
            // Refreshes the list once the action ends so the final state is shown.
            NotifyDataSetChanged();
        }

        private void SetBusyState(ImageButton uiTaskButton)
        {
            uiTaskButton.Enabled = false;
            // Alpha 100 of 255 dims the button to about 40% opacity while busy; ResetBusyState
            // restores it to 255.
            uiTaskButton.Background.SetAlpha(100);
        }

        private void ResetBusyState(ImageButton uiTaskButton, ProgressBar uiProgressBar)
        {
            uiTaskButton.Background.SetAlpha(255);
            uiTaskButton.Enabled = true;
        }
    }
}
