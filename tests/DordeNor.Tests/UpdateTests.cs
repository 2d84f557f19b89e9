/*
 * Checks the update run at launch. version.json announces version 2, and the portal serves an APK
 * built on the spot, which the app downloads to Downloaded. The APK goes to the installer only
 * when its package name and signing certificate match the app's. In the failure cases the app logs
 * the failure, shows no dialog, and code entry still leads to the tasks screen.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using Android.Host;
using Xunit;
using static DordeNor.Tests.Phone;

namespace DordeNor.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// The location inside the device folder where the app saves the downloaded update.
        /// </summary>
        static readonly string Downloaded = Path.Combine(Device.Folder, "sdcard", "com.aot.dordenor.apk");

        /// <summary>Serves version 2 as an APK: a zip with a text manifest and the signer's certificate as PKCS#7.</summary>
        static void ServeUpdate(string package, X509Certificate2 signer)
        {
            // Raising latest_version to 2 is what makes the launch check report a newer version.
            Edit("version.json", ("latest_version", 2));
            using (var apk = ZipFile.Open(Path.Combine(Data, "files", "com.aot.dordenor.apk"), ZipArchiveMode.Create))
            {
                // The manifest is written as plain text, and its versionCode matches
                // latest_version.
                using (var manifest = new StreamWriter(apk.CreateEntry("AndroidManifest.xml").Open()))
                    manifest.Write("<manifest package=\"" + package + "\" android:versionCode=\"2\" xmlns:android=\"http://schemas.android.com/apk/res/android\" />");
                // The certificate is stored as PKCS#7 in META-INF/CERT.RSA, where an APK keeps its
                // signature block.
                using (var certificate = apk.CreateEntry("META-INF/CERT.RSA").Open())
                    certificate.Write(new X509Certificate2Collection(signer).Export(X509ContentType.Pkcs7));
            }
        }

        [Fact]
        public void ANewerVersionSignedLikeTheAppIsDownloadedAndOpenedForInstallation()
        {
            Launch("SAMPLE01", () => ServeUpdate("com.aot.dordenor", Signer));
            WaitFor(() => Logged("dialog shown: \"New version found: 2\""));
            WaitFor(() => Device.OtherApps.Count == 1);
            Assert.Equal("android.intent.action.VIEW file://" + Downloaded + " application/vnd.android.package-archive", Device.OtherApps[0].ToString());
            // The saved file is byte for byte what the portal serves.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "files", "com.aot.dordenor.apk")), File.ReadAllBytes(Downloaded));

            // With the newer version pending, continue does not reach the tasks screen: the first
            // tap logs AcquireDordeNorCode, and the second opens the installer again.
            Run("tap continue_button");
            WaitFor(() => Logged("metrics: AcquireDordeNorCode") && Dialog == null);
            Assert.IsType<MainActivity>(Device.Top);
            Run("tap continue_button");
            WaitFor(() => Device.OtherApps.Count == 2 && Dialog == null);
            Assert.IsType<MainActivity>(Device.Top);
        }

        [Theory]
        [InlineData("com.aot.dordenor", "CN=Someone else", "StartNewVersionException")]
        [InlineData("com.example.other", null, "StartNewVersionException")]
        [InlineData(null, null, "DownloadUpdateException")]
        public void AnUpdateSignedNamedOtherwiseOrMissingIsNotOpenedAndTheAppGoesOn(string package, string otherSigner, string failure)
        {
            Launch(null, () =>
            {
                // Without a package, only the version is raised and no APK is served, so the
                // download itself fails.
                if (package == null) Edit("version.json", ("latest_version", 2));
                else ServeUpdate(package, otherSigner == null ? Signer : Certificate(otherSigner));
            });
            // Each failure logs its own metric and also the general update-check failure.
            WaitFor(() => Logged("metrics: " + failure) && Logged("metrics: CheckForUpdatesException"));
            Assert.Null(Device.TopDialog);
            // A rejected update is not left in the download location.
            if (package != null) Assert.False(File.Exists(Downloaded));
            Assert.Empty(Device.OtherApps);
            // After a failed update, code entry behaves as usual and opens the tasks screen.
            Run("type code_edittext SAMPLE01", "tap continue_button");
            WaitFor(() => Device.Top is TasksActivity);
        }
    }
}
