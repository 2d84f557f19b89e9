// The launcher: plays the device that starts the app, prints what appears and reads the user's
// commands from standard input, one a line (see README.md). Not part of the app.
using System;
using System.Threading;
using Android.Host;

static class Program
{
    static int Main(string[] args)
    {
        string device = null, certificate = null;
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--device") device = args[i + 1];
            if (args[i] == "--signing-cert") certificate = args[i + 1];
        }
        if (device == null)
        {
            Console.Error.WriteLine("usage: Device --device DIR [--signing-cert FILE]");
            return 2;
        }
        Device.Init(typeof(DordeNor.MainActivity).Assembly, device, certificate);
        Device.Launch();

        // Commands run on the UI thread, one after the other; the looper keeps running between them.
        var done = new ManualResetEventSlim();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                Device.Looper.Send(_ => { if (!Device.Execute(line)) Device.Print("not done: " + line); }, null);
            done.Set();
        }) { IsBackground = true }.Start();
        while (!done.IsSet) Device.Looper.RunOnce(50);
        return 0;
    }
}
