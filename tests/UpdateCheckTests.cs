/*
 * Exercises FormMain's update check and installer download against servers on loopback. WithServer
 * starts the update server as a mono process, saves its address in the settings and runs the test
 * body inside them. ServeWithoutLength starts a one-shot TCP server that answers without a length.
 * Call and Field reach FormMain's private methods, and the private fields of their results, by
 * reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utiles.Log;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// Starts stubs/UpdateServer holding serverVersion on a free loopback port and points
        /// CheckForUpdatesUrl at path on it while action runs; the settings file is put back afterwards.
        /// </summary>
        static void WithServer(string serverVersion, string path, Action<string> action)
        {
            // Binding port 0 lets the system pick a free port, which is read and released so the
            // server process can take it.
            var freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
            freePort.Stop();
            string baseUrl = "http://127.0.0.1:" + port + "/";
            var server = Process.Start(new ProcessStartInfo("mono", "UpdateServer.exe " + port + " " + serverVersion)
                { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the server's first line of output before any request is made.
            server.StandardOutput.ReadLine();
            // Set once and kept for the tests that follow.
            if (Program.Log == null)
                Program.Log = new DefaultLogSource(new LogManager(), "Tests");
            try
            {
                ProgramTests.WithSettings(() =>
                {
                    var data = Program.ConfiguracionJalleLia.ActualData;
                    data.CheckForUpdatesUrl = baseUrl + path;
                    // SaveData stores the changed copy of ActualData before action runs.
                    Program.ConfiguracionJalleLia.SaveData(data);
                    action(baseUrl);
                });
            }
            finally
            {
                // Killed even when action throws, so no server process outlives the test.
                server.Kill();
            }
        }

        static object Call(FormMain form, string method, params object[] args)
        {
            // Finds a non-public instance method by name, invokes it on form and returns its
            // result.
            return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Server version 999.0 is reported as an update with its number and a setup.exe link on
        /// the same server, 0.1 is not, and a path the server lacks gives a WebException and no
        /// update.
        /// </summary>
        [Theory]
        [InlineData("999.0", "version.php", true, false)]
        [InlineData("0.1", "version.php", false, false)]
        [InlineData("999.0", "missing.php", false, true)]
        public void CheckForUpdatesInternalReadsTheServerAnswer(string serverVersion, string path, bool found, bool error)
        {
            WithServer(serverVersion, path, baseUrl =>
            {
                using (var form = new FormMain())
                {
                    // On the UI thread, as the automatic check at start-up runs it.
                    var watch = Stopwatch.StartNew();
                    object result = Call(form, "CheckForUpdatesInternal");
                    // The call runs on the test thread, so it must end within 20 seconds.
                    Assert.True(watch.Elapsed.TotalSeconds < 20);
                    Assert.Equal(found, Field(result, "FoundUpdate"));
                    Assert.Equal(error, Field(result, "Error") is WebException);
                    Assert.Equal(found ? "999.0" : null, Field(result, "VersionNumber"));
                    Assert.Equal(found ? baseUrl + "setup.exe" : null, Field(result, "DownloadLink"));
                }
            });
        }

        /// <summary>
        /// Serves body once on a free loopback port as an HTTP/1.0 answer without a length, ended
        /// by closing the connection, and returns its address.
        /// </summary>
        static string ServeWithoutLength(byte[] body)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Started before the address is returned, so a client connecting at once waits in the
            // queue until the thread accepts it.
            listener.Start();
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    // Skips the request line and headers up to the blank line that ends them; the
                    // request is not otherwise checked.
                    while (reader.ReadLine() != "")
                    {
                    }
                    // HTTP/1.0 with Connection: close and no Content-Length, so the client learns
                    // where the body ends only when the using blocks close the connection.
                    var head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/setup.exe";
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DownloadedInstallerIsSavedAndStarted(bool withLength)
        {
            // Deleted first, so finding it later shows the installer ran during this test.
            string marker = Path.Combine(Path.GetTempPath(), "StandInInstaller.ran");
            File.Delete(marker);
            byte[] installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInInstaller.exe"));
            WithServer("999.0", "version.php", baseUrl =>
            {
                // With a length, the update server serves setup.exe; without one, the in-test
                // server serves the installer bytes.
                string link = withLength ? baseUrl + "setup.exe" : ServeWithoutLength(installer);
                // FormMain is made here so that WinForms starts on the test thread. The download runs
                // on its own thread under Application.Run, as in the program, so the Application.Exit()
                // that follows the start ends only that loop.
                using (var form = new FormMain())
                {
                    var thread = new Thread(() =>
                    {
                        using (var main = new Form())
                        {
                            main.Shown += delegate { Call(form, "DownloadUpdatedInstallerAndRun", link); };
                            Application.Run(main);
                        }
                    });
                    thread.IsBackground = true;
                    // WinForms needs an STA thread for its message loop.
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    // True only if the loop on that thread has ended within 20 seconds.
                    Assert.True(thread.Join(20000));
                }
            });
            // In both cases the installer must be saved byte for byte as setup.exe in the
            // temporary folder.
            Assert.Equal(installer, File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "setup.exe")));
            // The installer runs as its own process, so its marker is polled up to 100 times every
            // 100 ms, 10 seconds in all.
            for (int i = 0; i < 100 && !File.Exists(marker); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(marker));
        }
    }
}
