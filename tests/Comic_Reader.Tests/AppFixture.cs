/*
 * xUnit builds one AppFixture per test class, which prepares the feed folder and local server and
 * gives tests feed addresses, app start-up and console capture. The assembly attribute runs tests
 * one at a time, because the app's settings, display, ad time and console are static state that
 * tests change.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ComicsServer;
using FormsHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Comic_Reader.Tests
{
    // Runs the app as the host does: Forms on the host's platform stand-in, the comics from the
    // comics stand-in serving the sample comics.json and a feed with no comics, empty.json.
    public class AppFixture : IDisposable
    {
        readonly int port;
        readonly FolderServer server;

        public AppFixture()
        {
            HostPlatform.Init();
            var folder = Directory.CreateTempSubdirectory().FullName;
            // The sample comics.json must be in the test output directory.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "comics.json"), Path.Combine(folder, "comics.json"));
            File.WriteAllText(Path.Combine(folder, "empty.json"), "{\"comics\":[]}");
            // Port 0 makes the OS choose a free port, which is read back here; the probe stops so
            // that FolderServer can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new FolderServer(port, folder);
        }

        public string Url(string file) => $"http://127.0.0.1:{port}/{file}";

        public Screen Start(string comicsUrl = null) => Screen.Start(comicsUrl ?? Url("comics.json"));

        /// <summary>
        /// Collects what the action writes to the console; the finally block restores the old
        /// writer even if the action throws.
        /// </summary>
        public static string ConsoleOutput(Action action)
        {
            var original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        public void Dispose() => server.Dispose();
    }
}
