/*
 * Drives the app through the Phone helpers and device commands to check the main screen. The tests
 * cover the stored code and the eight-character gate on Continue, a repeated launcher start, the
 * info and delete menus, the center key, and the confirmation asked before leaving the tasks
 * screen. Each test starts with Launch or OpenTasks and then acts through text commands such as
 * type, menu, key and button. It then checks the device's top activity, dialog, log, other-app
 * intents or files.
 */
using System.IO;
using System.Linq;
using Android.Host;
using Android.Widget;
using DordeNor.App;
using Xunit;
using static DordeNor.Tests.Phone;

namespace DordeNor.Tests
{
    public class MainTests
    {
        [Fact]
        public void LaunchShowsMainWithTheStoredCodeAndGatesContinueOnEightCharacters()
        {
            Launch("SAMPLE01");
            var field = Device.Top.FindViewById<EditText>(Resource.Id.code_edittext);
            var next = Device.Top.FindViewById<Button>(Resource.Id.continue_button);
            Assert.IsType<MainActivity>(Device.Top);
            Assert.Contains("screen: MainActivity \"DordeNor\"", Screen);
            Assert.Equal("SAMPLE01", field.Text);
            Assert.True(next.Enabled && next.IsFocused);

            // Seven characters disable Continue and dim the field to alpha 100. An empty field
            // keeps Continue off but shows full alpha 255. Nine characters are refused as well,
            // and only exactly eight, as in ABCD1234, enable it.
            Run("type code_edittext SAMPLE0");
            Assert.False(next.Enabled);
            Assert.Equal(100, field.Background.Alpha);
            Run("type code_edittext");
            Assert.False(next.Enabled);
            Assert.Equal(255, field.Background.Alpha);
            Run("type code_edittext SAMPLE012");
            Assert.False(next.Enabled);
            Run("type code_edittext ABCD1234");
            Assert.True(next.Enabled);
            Assert.Equal(255, field.Background.Alpha);
        }

        [Fact]
        public void ASecondLauncherStartOnTheRunningTaskClosesAtOnce()
        {
            Launch();
            var first = Device.Top;
            // A second launch on the running task starts another MainActivity that finishes at
            // once. The log therefore shows two starts and one finish, while the first instance
            // stays on top.
            Run("launch");
            Assert.Same(first, Device.Top);
            Assert.Single(Device.Activities);
            Assert.Equal(2, Device.Log.Count(line => line == "activity started: MainActivity"));
            Assert.Contains("activity finished: MainActivity", Device.Log);
        }

        [Fact]
        public void InfoMenuOffersThePortalSite()
        {
            Launch();
            Run("menu menu_info");
            Assert.Equal("Don't have a code?", Dialog.Title);
            Run("button negative");
            Assert.Null(Dialog);
            Assert.Empty(Device.OtherApps);

            // Run takes several commands and runs them in order, here opening the dialog again and
            // confirming it.
            Run("menu menu_info", "button positive");
            var intent = Assert.Single(Device.OtherApps);
            Assert.Equal("android.intent.action.VIEW https://codeportal.example", intent.ToString());
        }

        [Fact]
        public void DeleteMenuDeletesTheFilesDirectlyInTheDownloadFolderOnlyWhenConfirmed()
        {
            Launch();
            var folder = ApplicationEx.Current.DownloadDirectory;
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            File.WriteAllText(Path.Combine(folder, "b.apk"), "b");
            Directory.CreateDirectory(Path.Combine(folder, "kept"));
            File.WriteAllText(Path.Combine(folder, "kept", "c.txt"), "c");

            Run("menu delete_action");
            Assert.Equal("Delete Files", Dialog.Title);
            Run("button negative");
            Assert.Equal(2, Directory.GetFiles(folder).Length);

            // Confirming empties only the folder's top level, so the file inside the kept
            // subfolder survives.
            Run("menu delete_action", "button positive");
            Assert.Empty(Directory.GetFiles(folder));
            Assert.True(File.Exists(Path.Combine(folder, "kept", "c.txt")));
        }

        [Fact]
        public void CenterKeyOnTheFocusedContinueButtonContinues()
        {
            Launch("SAMPLE01");
            // Continue holds focus from launch, so the center key clicks it. The tasks screen
            // appears only after the progress message, so the test waits for it.
            Run("key center");
            Assert.Equal("Getting a few things ready", Dialog.Message);
            WaitFor(() => Device.Top is TasksActivity);
        }

        [Theory]
        [InlineData("key back")]
        [InlineData("menu home")]
        public void LeavingTheTasksScreenAsksFirst(string leave)
        {
            OpenTasks();
            var tasks = Device.Top;
            Run(leave);
            Assert.Equal("Enter a new Code", Dialog.Title);
            Run("button negative");
            Assert.Same(tasks, Device.Top);

            // After confirming, MainActivity is on top and is the only activity left.
            Run(leave, "button positive");
            Assert.IsType<MainActivity>(Device.Top);
            Assert.Single(Device.Activities);
        }
    }
}
