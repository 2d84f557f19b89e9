using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Android.App;
using Android.Host;
using Android.Preferences;
using CodePortal;
using DordeNor.App;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordeNor.Tests
{
    /// <summary>
    /// The device and the portal for the tests, as the launcher and the README's server command set
    /// them up: one device folder, one server on a free loopback port, and the certificate the app is
    /// signed with.
    /// </summary>
    static class Phone
    {
        public static readonly string Root = Directory.CreateTempSubdirectory("dordenor-tests").FullName;
        public static readonly string Data = Path.Combine(Root, "data");
        public static readonly string PortalUrl = "http://127.0.0.1:" + FreePort();
        public static readonly X509Certificate2 Signer = Certificate("CN=DordeNor");

        static Phone()
        {
            Portal.Start(new Uri(PortalUrl).Port, Data);
            Environment.SetEnvironmentVariable("DORDENOR_CODEPORTAL_URL", PortalUrl);
            Environment.SetEnvironmentVariable("DORDENOR_UPDATES_URL", PortalUrl);
            var certificate = Path.Combine(Root, "signer.der");
            File.WriteAllBytes(certificate, Signer.RawData);
            Device.Init(typeof(MainActivity).Assembly, Path.Combine(Root, "device"), certificate);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static X509Certificate2 Certificate(string subject) =>
            new CertificateRequest(subject, RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));

        /// <summary>A fresh device with the sample data served, the stored code set, then the launcher icon.</summary>
        public static void Launch(string storedCode = null, Action data = null)
        {
            Device.Reset();
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
            Directory.CreateDirectory(Data);
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "sample"), "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(Data, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "sample"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            foreach (var file in Directory.GetFiles(ApplicationEx.Current.DownloadDirectory)) File.Delete(file);
            // The messages of the sample stay off unless a test turns them on.
            Edit("codes/SAMPLE01.json", ("package_message_status", "off"));
            Edit("configuration.json", ("message_status", "off"));
            if (storedCode != null)
                PreferenceManager.GetDefaultSharedPreferences(null).Edit().PutString("Entered_Code", storedCode).Apply();
            data?.Invoke();
            Device.Launch();
        }

        /// <summary>Launches, then continues with the code and waits for the tasks screen's checks.</summary>
        public static void OpenTasks(string code = "SAMPLE01", Action data = null)
        {
            Launch(null, data);
            Run("type code_edittext " + code, "tap continue_button");
            WaitFor(() => Device.Top is TasksActivity && !Screen.Contains(" busy"));
        }

        /// <summary>Replaces the text of a data file; a JSON file can be changed field by field.</summary>
        public static void Edit(string file, params (string Field, object Value)[] fields)
        {
            var path = Path.Combine(Data, file);
            var json = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(path));
            foreach (var (field, value) in fields) json[field] = Newtonsoft.Json.Linq.JToken.FromObject(value);
            File.WriteAllText(path, json.ToString());
        }

        public static void Run(params string[] commands)
        {
            foreach (var command in commands) Assert.True(Device.Execute(command), command);
        }

        public static void WaitFor(Func<bool> condition, int timeoutMs = 15000) =>
            Assert.True(Device.Pump(condition, timeoutMs), "timed out; the screen:\n" + Screen);

        public static void Wait(int ms) => Run("wait " + ms);

        public static string Screen => Device.Screen();

        public static AlertDialog Dialog => Device.TopDialog as AlertDialog;

        public static bool Logged(string text)
        {
            lock (Device.Log) return Device.Log.Any(line => line.Contains(text));
        }

        public static string StoredCode => PreferenceManager.GetDefaultSharedPreferences(null).GetString("Entered_Code", null);
    }
}
