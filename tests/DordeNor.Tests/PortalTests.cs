/*
 * Drives the code-entry screen against the local portal that Phone starts, by typing a code,
 * tapping continue, then checking the dialogs, the next screen and the stored code. The cases
 * cover a served code, an unknown code, an unreachable portal, a reply that is not JSON, and the
 * front notice that version.json switches on or off. Each scenario begins with Phone.Launch, which
 * resets the device and recopies the sample data. The tests run one at a time because they share
 * environment variables and one device.
 */
using System;
using System.IO;
using Android.Host;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;
using static DordeNor.Tests.Phone;

namespace DordeNor.Tests
{
    public class PortalTests
    {
        [Fact]
        public void ContinueFetchesTheCodeOpensTheTasksScreenAndStoresTheCode()
        {
            Launch();
            Run("type code_edittext SAMPLE01", "tap continue_button");
            // The busy dialog is read straight after the tap, with no wait, so it must already be
            // up while the fetch is still running.
            Assert.Equal("Getting a few things ready", Dialog.Message);
            WaitFor(() => Device.Top is TasksActivity);
            Assert.Null(Dialog);
            // The code is stored only after a successful fetch; the failure theory below checks
            // the opposite case.
            Assert.Equal("SAMPLE01", StoredCode);
            // The tasks screen gets both fetched JSON documents as intent extras, and these values
            // come from the served sample data.
            Assert.Equal("Sample package", (string)JObject.Parse(Device.Top.Intent.GetStringExtra("CodeData"))["package_name"]);
            Assert.Equal("News", (string)JObject.Parse(Device.Top.Intent.GetStringExtra("OptionsData"))["message_title"]);
        }

        [Theory]
        [InlineData("UNKNOWN1", true, "The code UNKNOWN1 does not exist.")]
        [InlineData("SAMPLE01", false, "\n\nPlease make sure you have an active internet connection.")]
        [InlineData("NOTJSON1", true, "\n\nPlease try again.")]
        public void ContinueShowsAnErrorAndKeepsTheStoredCodeWhenTheCodeIsNotServed(string code, bool portalUp, string message)
        {
            // The stored code is set before launch so that each case can show it survives a failed
            // fetch. The callback writes an HTML body under codes, so NOTJSON1 is served but
            // cannot be parsed.
            Launch("ABCD1234", () => File.WriteAllText(Path.Combine(Data, "codes", "NOTJSON1.json"), "<html>maintenance</html>"));
            // A port just released by FreePort has no listener, so connections are refused. The
            // app reads this variable when continue is tapped, which is after the launch.
            if (!portalUp) Environment.SetEnvironmentVariable("DORDENOR_CODEPORTAL_URL", "http://127.0.0.1:" + FreePort());
            try
            {
                Run("type code_edittext " + code, "tap continue_button");
                WaitFor(() => Dialog?.Title == "An error has occurred");
            }
            finally
            {
                // Restoring in finally keeps the real portal URL for later tests even when the
                // wait above fails.
                Environment.SetEnvironmentVariable("DORDENOR_CODEPORTAL_URL", PortalUrl);
            }
            Assert.EndsWith(message, Dialog.Message);
            Assert.IsType<MainActivity>(Device.Top);
            Assert.Equal("ABCD1234", StoredCode);
        }

        [Fact]
        public void FrontNoticeShowsWhenOnAndItsButtonOpensTheLink()
        {
            Launch();
            // The button is polled because the notice becomes visible only after version.json has
            // been fetched in the background.
            var button = Device.Top.FindViewById<Button>(Resource.Id.front_button);
            WaitFor(() => button.Visibility == Android.Views.ViewStates.Visible);
            Assert.Equal("What's new", button.Text);
            Assert.Equal("Codes now list their files with a logo.", Device.Top.FindViewById<TextView>(Resource.Id.front_text).Text);
            Run("tap front_button");
            Assert.Equal("android.intent.action.VIEW https://codeportal.example/whats-new", Assert.Single(Device.OtherApps).ToString());

            // With the notice switched off there is no state change to poll for, so a fixed wait
            // gives the fetch time to finish before the check.
            Launch(null, () => Edit("version.json", ("front_message_status", "off")));
            button = Device.Top.FindViewById<Button>(Resource.Id.front_button);
            Wait(1000);
            Assert.Equal(Android.Views.ViewStates.Gone, button.Visibility);
        }
    }
}
