using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoSyncBT.Tests
{
    /// <summary>
    /// The handheld as stubs/setup-device lays it, for this test run's own HOME.
    /// </summary>
    static class Handheld
    {
        public static readonly string BuildDir = Path.GetDirectoryName(typeof(Handheld).Assembly.Location);
        static readonly string Wince = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".wince");
        public static readonly string Windows = Path.Combine(Wince, "windows");

        static Handheld()
        {
            Process setup = Process.Start(new ProcessStartInfo("bash")
            {
                Arguments = "\"" + Path.Combine(BuildDir, "..", "stubs", "setup-device") + "\" \"PC Büro\" Laptop",
                UseShellExecute = false
            });
            setup.WaitForExit();
            Assert.Equal(0, setup.ExitCode);
        }

        /// <summary>
        /// Clears saved settings and registrations, and gives AutoSyncBT the settings given as
        /// name, value pairs.
        /// </summary>
        public static void Reset(params object[] settings)
        {
            Registry.CurrentUser.DeleteSubKeyTree("AutoSyncBT", false);
            File.Delete(Path.Combine(Wince, "runappattime"));
            RegistryKey key = Registry.CurrentUser.CreateSubKey("AutoSyncBT");
            for (int i = 0; i < settings.Length; i += 2)
            {
                key.SetValue((string)settings[i], settings[i + 1]);
            }
            key.Close();
        }

        public static object Setting(string path, string name)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(path);
            object value = key.GetValue(name);
            key.Close();
            return value;
        }

        /// <summary>
        /// The next start of AutoSyncBT_silent.exe registered in the notification database, if any.
        /// </summary>
        public static DateTime? RegisteredStart()
        {
            string file = Path.Combine(Wince, "runappattime");
            string line = File.Exists(file) ? File.ReadAllLines(file).SingleOrDefault() : null;
            if (line == null)
            {
                return null;
            }
            string[] parts = line.Split('\t');
            Assert.Equal(Path.Combine(BuildDir, "AutoSyncBT_silent.exe"), parts[0]);
            return DateTime.ParseExact(parts[1], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Asserts what the scheduling rule implies of a registered start: in the future, within the
        /// next day, at the chosen minute of the expected hour.
        /// </summary>
        public static void AssertRegisteredAt(int hour, int minute)
        {
            DateTime start = RegisteredStart().Value;
            Assert.InRange(start, DateTime.Now, DateTime.Now.AddDays(1));
            Assert.Equal(hour, start.Hour);
            Assert.Equal(minute, start.Minute);
        }

        /// <summary>
        /// Runs AutoSyncBT_silent.exe as the handheld starts it, with these PCs in range. Returns
        /// its standard output (with the ActiveSync stand-in's) and standard error.
        /// </summary>
        public static string[] RunSilent(string devicesInRange, int syncSeconds)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "AutoSyncBT_silent.exe")
            {
                WorkingDirectory = BuildDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["BLUETOOTH_DEVICES_IN_RANGE"] = devicesInRange;
            start.EnvironmentVariables["REPLLOG_SYNC_SECONDS"] = syncSeconds.ToString();
            Process silent = Process.Start(start);
            var output = silent.StandardOutput.ReadToEndAsync();
            string error = silent.StandardError.ReadToEnd();
            Assert.True(silent.WaitForExit(180000));
            Assert.Equal(0, silent.ExitCode);
            return new[] { output.Result, error };
        }
    }
}
