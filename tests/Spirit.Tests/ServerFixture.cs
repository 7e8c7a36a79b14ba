// Test fixture: starts the school-server stand-in (stubs/SchoolServer, built with the tests) on the port of
// the ServerIP setting and stops it when the tests of the class are done.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Spirit.Tests
{
    public class ServerFixture : IDisposable
    {
        /// <summary>The stand-in's folder: its data files, score.txt and Upload\.</summary>
        public readonly string Folder;
        readonly Process server;

        public ServerFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Spirit.sln")))
                root = Path.GetDirectoryName(root);
            string project = Path.Combine(root, "stubs", "SchoolServer");
            Folder = Path.Combine(project, "bin", "Debug");
            string port = ConfigurationManager.AppSettings["ServerIP"].Split(':')[1];
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Folder, "SchoolServer.exe") + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // the first line says it listens; a port already in use ends it without one
            bool started = false;
            ManualResetEvent ready = new ManualResetEvent(false);
            server.OutputDataReceived += (s, e) => { started |= e.Data != null && e.Data.StartsWith("SchoolServer listening"); ready.Set(); };
            server.BeginOutputReadLine();
            ready.WaitOne(30000);
            if (!started)
                throw new InvalidOperationException("the stand-in did not start on port " + port);
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }
}
