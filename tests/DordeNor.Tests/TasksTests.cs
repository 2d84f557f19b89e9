/*
 * Exercises the tasks screen opened through Phone.OpenTasks: the header, one row per entry of the
 * package's "apks" array, downloading and then opening a file, broken rows, the throttling dialog,
 * remote keys, and the timed messages. Assertions read the text dump from Device.Screen, in which
 * each row is a "row N" block and the menu follows the last row. Data edits go through the
 * callback, so they land after the sample is copied and before the app launches.
 */
using System.IO;
using System.Linq;
using Android.Host;
using DordeNor.App;
using Xunit;
using static DordeNor.Tests.Phone;

namespace DordeNor.Tests
{
    public class TasksTests
    {
        /// <summary>
        /// Returns the text from "row N" up to "row N+1". For the last row it runs up to "  menu:"
        /// instead; for example, with three rows Row(2) ends at the menu.
        /// </summary>
        static string Row(int index)
        {
            // The dump is read once, so start and end index into the same snapshot of the screen.
            var screen = Screen;
            var start = screen.IndexOf("row " + index);
            var end = screen.IndexOf("row " + (index + 1), start);
            return screen.Substring(start, (end < 0 ? screen.IndexOf("  menu:") : end) - start);
        }

        [Fact]
        public void TasksScreenListsThePackageAndChecksEachFile()
        {
            // Three entries: a served file with a served logo, a served web page whose logo is
            // missing, and a file on a closed port with no logo at all.
            OpenTasks(data: () => Edit("codes/SAMPLE01.json", ("apks", new[]
            {
                new { name = "Readme", description = "A plain text file", download_url = "/files/readme.txt", logo_url = "/files/logo.png" },
                new { name = "Web page", description = "A page", download_url = "/files/page.html", logo_url = "/files/none.png" },
                new { name = "Gone", description = "Nobody serves it", download_url = "http://127.0.0.1:" + FreePort() + "/x.zip", logo_url = "" },
            })));
            Assert.Contains("screen: TasksActivity \"Enter New Code\"", Screen);
            Assert.Contains("textView1 \"Sample package\"", Screen);
            Assert.Contains("textView2 \"A text file to download and a web page that is no file.\"", Screen);
            // Logos load in the background, so the test waits for row 0's bitmap before it checks
            // the rows.
            WaitFor(() => Row(0).Contains("ivGameImage image bitmap"));
            Assert.Contains("txtTitle \"Readme\"", Row(0));
            Assert.Contains("txtDescription \"A plain text file\"", Row(0));
            Assert.Contains("actionButton image download_button", Row(0));
            // Row 1's missing logo leaves no image in place.
            Assert.DoesNotContain("ivGameImage image", Row(1));
            // Both a page that is not a file and an unreachable URL are marked broken_download.
            Assert.Contains("actionButton image broken_download", Row(1));
            Assert.Contains("actionButton image broken_download", Row(2));

            // A package without "apks" opens with its header and no rows.
            OpenTasks(data: () => File.WriteAllText(Path.Combine(Data, "codes", "SAMPLE01.json"), "{ \"status\": \"200\", \"package_name\": \"No files\" }"));
            Assert.Contains("textView1 \"No files\"", Screen);
            Assert.DoesNotContain("row 0", Screen);
            // Opening the screen also logs a metrics event, even for a package with no rows.
            Assert.True(Logged("metrics: TasksActivityStarted"));
        }

        [Fact]
        public void ARowDownloadsItsFileUnderItsContentDispositionNameThenOpensIt()
        {
            // The download URL carries a query string, but the file is saved as readme.txt.
            OpenTasks(data: () => Edit("codes/SAMPLE01.json", ("apks", new[]
            {
                new { name = "Readme", description = "A plain text file", download_url = "/files/readme.txt?code=SAMPLE01", logo_url = "" },
            })));
            Run("row 0");
            Assert.True(Logged("toast: Readme Download Started."));
            WaitFor(() => Logged("toast: Readme Download Finished."));
            var file = Path.Combine(ApplicationEx.Current.DownloadDirectory, "readme.txt");
            Assert.Equal(File.ReadAllText(Path.Combine(Data, "files", "readme.txt")), File.ReadAllText(file));
            // A finished row shows 100% and switches its button to open_folder, so the next tap
            // opens the file instead of downloading it again.
            Assert.Contains("progressbar 100%", Row(0));
            Assert.Contains("actionButton image open_folder", Row(0));

            Run("row 0");
            var intent = Assert.Single(Device.OtherApps);
            // The file is handed to another app as a VIEW of its file URI with the text/plain
            // type.
            Assert.Equal("android.intent.action.VIEW file://" + file + " text/plain", intent.ToString());
        }

        [Fact]
        public void ABrokenRowShowsItsReason()
        {
            // With no data edits, row 1 of the sample is a broken entry.
            OpenTasks();
            Run("row 1");
            Assert.Equal("An error has occurred", Dialog.Title);
            Assert.StartsWith("The URL is not a File\n\nThe file is probably offline or broken.", Dialog.Message);
            // A broken row writes nothing to the download folder.
            Assert.Empty(Directory.GetFiles(ApplicationEx.Current.DownloadDirectory));
        }

        [Fact]
        public void ThrottlingKeepsAPleaseWaitDialogUpWhoseBackKeyAsksToLeave()
        {
            OpenTasks(data: () =>
            {
                Edit("configuration.json", ("throttling_status", "on"));
                // 64 << 20 is 67,108,864 zero bytes, which keeps the download running long enough
                // to press back during it.
                File.WriteAllBytes(Path.Combine(Data, "files", "readme.txt"), new byte[64 << 20]);
            });
            Run("row 0");
            Assert.Equal("Downloading file... Please wait.", Dialog.Message);
            Run("key back");
            Assert.Equal("Enter a new Code", Dialog.Title);
            // Confirming returns to MainActivity and closes every dialog. The unfinished download
            // then logs DownloadFileException and never logs that it finished.
            Run("button positive");
            Assert.IsType<MainActivity>(Device.Top);
            Assert.Empty(Device.Dialogs);
            WaitFor(() => Logged("metrics: DownloadFileException"));
            Assert.False(Logged("Download Finished."));
        }

        [Fact]
        public void RemoteKeysMoveTheSelectionAndCenterActsOnTheSelectedRow()
        {
            OpenTasks();
            // Selection starts on row 0, and pressing down on the last row (row 1 here) keeps it
            // there.
            Assert.Contains("row 0 (selected)", Screen);
            Run("key down");
            Assert.Contains("row 1 (selected)", Screen);
            Run("key down");
            Assert.Contains("row 1 (selected)", Screen);
            // Center acts on the selected row in the same way a tap does.
            Run("key up", "key center");
            Assert.True(Logged("toast: Readme Download Started."));
            WaitFor(() => Logged("toast: Readme Download Finished."));
            Run("key down", "key center");
            Assert.Equal("An error has occurred", Dialog.Title);
        }

        [Fact]
        public void ThePackageMessageThenTheConfigurationMessageShowAfterTheirTimers()
        {
            OpenTasks(data: () =>
            {
                Edit("codes/SAMPLE01.json", ("package_message_status", "on"));
                // Short timers keep both waits within WaitFor's default of 15000 ms.
                Edit("configuration.json", ("message_status", "on"), ("influencer_timer", 1500), ("message_timer", 300));
            });
            // No dialog shows at once; both messages appear only after their timers run out.
            Assert.Null(Dialog);
            WaitFor(() => Dialog != null);
            Assert.Equal("Welcome", Dialog.Title);
            Run("button positive");
            Assert.Null(Dialog);
            WaitFor(() => Dialog != null);
            Assert.Equal("News", Dialog.Title);
            Run("button positive");
            // The News dialog's positive button opens its link in another app.
            Assert.Equal("android.intent.action.VIEW https://codeportal.example/news", Assert.Single(Device.OtherApps).ToString());
            Assert.Null(Dialog);
        }
    }
}
