/*
 * Runs two instances of the stub server as child dotnet processes, one per region, for every test
 * in the "Server" collection, and kills them when the collection is done. The constructor first
 * checks that both addresses are free, then starts both processes, then polls each address until
 * it accepts TCP connections. Start finds the built server dll below the repository root, which
 * RepoRoot locates by the solution file, and picks the same build configuration as the test output
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Jalvotia.Tests
{
    /// <summary>
    /// Starts the server replacement for the region EU on localhost:8080 (the LOCAL server) and for
    /// the region US on 127.0.0.2:8080, and stops them at the end.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Both processes are kept so that Dispose can kill them.
        /// </summary>
        readonly Process eu;
        readonly Process us;

        public ServerFixture()
        {
            // Another server there would answer in place of these, with its own state.
            foreach (string host in new[] { "127.0.0.1", "127.0.0.2" })
            {
                // A connection that succeeds means some process already accepts on that address.
                if (Listening(host, 8080))
                {
                    throw new InvalidOperationException(host + ":8080 is already taken; stop what listens there before the tests.");
                }
            }
            // A null plugins folder leaves the --plugins argument out.
            eu = Start("http://localhost:8080", "EU", null);
            us = Start("http://127.0.0.2:8080", "US", null);
            // Process.Start returns before the server binds its port, so waiting here keeps the
            // first test from meeting a closed port.
            WaitFor("127.0.0.1", 8080);
            WaitFor("127.0.0.2", 8080);
        }

        public static string RepoRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Jalvotia.slnx")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>
        /// The server built in the same configuration as the tests.
        /// </summary>
        public static Process Start(string url, string region, string pluginsFolder)
        {
            // For a test output folder such as bin/Debug/net10.0 the parent name is "Debug", so
            // the server is taken from stubs/JalvotiaServer/bin/Debug/net10.0.
            string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            string server = Path.Combine(RepoRoot(), "stubs", "JalvotiaServer", "bin", configuration, "net10.0", "JalvotiaServer.dll");
            // The dll and plugins paths are quoted so that spaces in them survive; url and region
            // are passed as they are.
            string arguments = "\"" + server + "\" --urls " + url + " --region " + region + (pluginsFolder == null ? "" : " --plugins \"" + pluginsFolder + "\"");
            ProcessStartInfo info = new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            Process process = Process.Start(info);
            // Reading the redirected output asynchronously with an empty handler discards it and
            // keeps the pipe from filling and blocking the server.
            process.OutputDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            return process;
        }

        static bool Listening(string host, int port)
        {
            try
            {
                // Only a successful connect counts; a refusal raises SocketException.
                using (TcpClient client = new TcpClient(host, port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static void WaitFor(string host, int port)
        {
            // 300 tries 100 ms apart give about 30 seconds before the timeout.
            for (int i = 0; i < 300; i++)
            {
                if (Listening(host, port))
                {
                    return;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("The server replacement did not start on " + host + ":" + port);
        }

        public void Dispose()
        {
            foreach (Process process in new[] { eu, us })
            {
                process.Kill();
                // Waiting for exit makes sure the process is gone before the fixture is released.
                process.WaitForExit();
            }
        }
    }

    /// <summary>
    /// xUnit creates one ServerFixture for all classes marked [Collection("Server")] and disposes
    /// it after the last of them.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
