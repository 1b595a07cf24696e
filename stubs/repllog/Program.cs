// Stand-in for ActiveSync's repllog.exe on the handheld: it "connects" over the connection named
// in HKCU\ControlPanel\Comm "Cnct", opens its windows in the window table of the coredll stand-in
// ($HOME/.wince/windows) and keeps them open for REPLLOG_SYNC_SECONDS (default 30) or until its
// connection window is closed.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace repllog
{
    class Program
    {
        static void Main()
        {
            RegistryKey comm = Registry.CurrentUser.OpenSubKey(@"ControlPanel\Comm");
            string cnct = comm.GetValue("Cnct").ToString();
            comm.Close();
            Console.WriteLine("connecting over " + cnct);

            string windows = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".wince", "windows");
            Directory.CreateDirectory(windows);
            string connection = OpenWindow(windows, "Verbunden mit " + cnct);
            string remoteApi = OpenWindow(windows, "Remote API Client");

            int seconds = Convert.ToInt32(Environment.GetEnvironmentVariable("REPLLOG_SYNC_SECONDS") ?? "30");
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end && File.Exists(connection))
            {
                Thread.Sleep(200);
            }
            File.Delete(connection);
            File.Delete(remoteApi);
        }

        /// <summary>
        /// Adds a window owned by this process under the first free handle and returns its file.
        /// </summary>
        static string OpenWindow(string windows, string title)
        {
            for (int handle = 1; ; handle++)
            {
                string file = Path.Combine(windows, handle.ToString());
                if (!File.Exists(file))
                {
                    File.WriteAllText(file, Process.GetCurrentProcess().Id + "\n" + title + "\n");
                    return file;
                }
            }
        }
    }
}
