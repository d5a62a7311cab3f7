using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace SQLRecorder.Tests
{
    /// <summary>
    /// Runs the SQL Server stand-in of stubs/SqlServer for a test class, on port 1433 with its own
    /// instance.xml unless a subclass names another port and instance file. An instance already
    /// listening on the port is used as it is.
    /// </summary>
    public class StandIn : IDisposable
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
        public readonly int Port;
        public readonly List<string> Output = new List<string>();
        Process process;

        static StandIn()
        {
            // Windows authentication through gss-ntlmssp needs a user file.
            Environment.SetEnvironmentVariable("NTLM_USER_FILE", Path.Combine(Stubs, "SqlServer", "ntlm_user"));
        }

        public StandIn() : this(1433, null) { }

        protected StandIn(int port, string instance)
        {
            Port = port;
            if (Listening()) return;
            string args = "SqlServer/bin/Debug/net48/SqlServerStandIn.exe --port " + port + (instance == null ? "" : " --instance \"" + instance + "\"");
            process = new Process { StartInfo = new ProcessStartInfo("mono", args) { WorkingDirectory = Stubs, UseShellExecute = false, RedirectStandardOutput = true } };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(200);
        }

        bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", Port)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (process == null) return;
            process.Kill();
            process.WaitForExit();
            // Pooled connections to this instance are dead now; the next instance on the port needs new ones.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }
    }
}
