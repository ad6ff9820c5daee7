/*
 * StandIn starts Services.exe under mono once for the test collection and kills it on disposal if
 * it started it. Job acts as a caller would: it writes WsLibInput.ini, calls setParameter and a
 * WS* method on a new WSClass, then parses WsLibOutput.ini into sections of key/value pairs.
 * Parallel runs are off because every job shares the same input and output files in Dir.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using SelroRio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WSLib.Tests
{
    /// <summary>
    /// Starts the stand-in of the regional services (stubs/Services) unless it already listens.
    /// </summary>
    public class StandIn : IDisposable
    {
        private readonly Process process;

        public StandIn()
        {
            // If a service already answers on port 8181, process stays null and Dispose leaves
            // that service running.
            if (Listening()) return;
            process = Process.Start(new ProcessStartInfo("mono", "Services.exe") { WorkingDirectory = Job.Dir, UseShellExecute = false });
            // Polls up to 120 times at 500 ms, about a minute, and returns even if nothing ever
            // listens.
            for (int i = 0; i < 120 && !Listening(); i++) Thread.Sleep(500);
        }

        private static bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", 8181)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (process != null && !process.HasExited) process.Kill();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn> { }

    /// <summary>
    /// Runs a job as the calling program does: WsLibInput.ini beside WSLib.dll, setParameter, the
    /// WS* method, then WsLibOutput.ini read back by section.
    /// </summary>
    public static class Job
    {
        public const string Operatore = "RSSMRA80A01A662X";
        public const string SerialeClient = "1C2D3E4F";
        public static readonly string Dir = Path.GetDirectoryName(typeof(WSClass).Assembly.Location);

        public static Dictionary<string, Dictionary<string, string>> Run(Action<WSClass> job, params string[] input)
        {
            return RunAs(SerialeClient, job, input);
        }

        public static Dictionary<string, Dictionary<string, string>> RunAs(string serial, Action<WSClass> job, params string[] input)
        {
            File.WriteAllLines(Path.Combine(Dir, "WsLibInput.ini"), input);
            WSClass ws = new WSClass();
            // Only the serial varies between jobs; the other arguments are the same every time.
            ws.setParameter(Operatore, 0, serial, "MED", 0);
            job(ws);
            return Output();
        }

        /// <summary>
        /// The lines of a data file, with the given Key=Value lines in place of the file's own.
        /// </summary>
        public static string[] Input(string file, params string[] values)
        {
            // Each prefix keeps its '=', so "Nome=" replaces Nome lines but not NomeBreve lines. A
            // value with no '=' gives an empty prefix, which matches every line and drops the
            // whole file.
            var keys = values.Select(v => v.Substring(0, v.IndexOf('=') + 1)).ToList();
            return File.ReadAllLines(Path.Combine(Dir, "Data", file)).Where(l => !keys.Any(l.StartsWith)).Concat(values).ToArray();
        }

        public static Dictionary<string, Dictionary<string, string>> Output()
        {
            var sections = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> current = null;
            foreach (string line in File.ReadAllLines(Path.Combine(Dir, "WsLibOutput.ini")))
            {
                // A key/value line before the first header would throw, since current is still
                // null. A repeated section name replaces the earlier one.
                if (line.StartsWith("["))
                    sections[line.Trim('[', ']')] = current = new Dictionary<string, string>();
                else if (line.Contains("="))
                    current[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return sections;
        }
    }
}
