/*
 * Runs the whole silent program with chosen PCs in range and a chosen sync length. It then checks
 * the program's output, the last radio mode, the registered next start and the connection settings
 * afterwards. Before each test the constructor sets the current connection to USB with AutoCnct 0,
 * so the tests can see whether a sync over the partner restores both. Radio mode changes come on
 * standard error, the sync's lines on standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace AutoSyncBT.Tests
{
    /// <summary>
    /// AutoSyncBT_silent.exe run whole, as the handheld starts it, on the stand-ins of stubs/.
    /// </summary>
    public class SilentProgramTests
    {
        public SilentProgramTests()
        {
            RegistryKey comm = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Comm");
            comm.SetValue("Cnct", "USB");
            comm.SetValue("AutoCnct", 0);
            comm.Close();
        }

        /// <summary>
        /// Cuts standard error from the last radio mode line on, so StartsWith checks the mode left
        /// at exit; with no such line LastIndexOf gives -1 and Substring throws.
        /// </summary>
        static string LastRadioMode(string error)
        {
            return error.Substring(error.LastIndexOf("Bluetooth radio: ", StringComparison.Ordinal));
        }

        [Fact]
        public void NoPartner_TurnsRadioOffAndRegistersNothing()
        {
            // With a blank partner name the radio ends off, no sync runs and no start is
            // registered, though Planung 2 is set.
            Handheld.Reset("BTConnName", "", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 2,
                "Start_Stunde", 6, "Start_Minute", 0);
            string[] run = Handheld.RunSilent("Laptop;", 1);
            Assert.StartsWith("Bluetooth radio: PowerOff", LastRadioMode(run[1]));
            Assert.DoesNotContain("connecting over", run[0]);
            Assert.Null(Handheld.RegisteredStart());
        }

        [Fact]
        public void PartnerOutOfRange_RegistersNextStartByPlanung_WithoutSync()
        {
            // Worked case at 10:35: the window runs 09:30 to 12:00, so the next hour's 11:30 lies
            // inside and is registered; ShutDownBth 0 leaves the radio Connectable.
            int inWindow = DateTime.Now.AddHours(1).Hour;
            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 1,
                "Start_Stunde", DateTime.Now.AddHours(-1).Hour, "Start_Minute", 30,
                "Ende_Stunde", DateTime.Now.AddHours(2).Hour, "Ende_Minute", 0);
            string[] run = Handheld.RunSilent("PC Büro", 1);
            Handheld.AssertRegisteredAt(inWindow, 30);
            Assert.DoesNotContain("connecting over", run[0]);
            Assert.StartsWith("Bluetooth radio: Connectable", LastRadioMode(run[1]));

            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 1,
                "Start_Stunde", DateTime.Now.AddHours(4).Hour, "Start_Minute", 30,
                "Ende_Stunde", DateTime.Now.AddHours(6).Hour, "Ende_Minute", 0);
            Handheld.RunSilent("", 1);
            Handheld.AssertRegisteredAt(DateTime.Now.AddHours(4).Hour, 30);

            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 2,
                "Start_Stunde", DateTime.Now.AddHours(2).Hour, "Start_Minute", 59);
            Handheld.RunSilent("", 1);
            Handheld.AssertRegisteredAt(DateTime.Now.AddHours(2).Hour, 59);

            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 0);
            Handheld.RunSilent("", 1);
            Assert.Null(Handheld.RegisteredStart());
        }

        [Fact]
        public void PartnerInRange_SyncsOverPartnerAndRestoresConnection_ThenRadioOff()
        {
            Handheld.Reset("BTConnName", "PC Büro", "TimeToSync", 1, "ShutDownBth", 1, "Planung", 0);
            // The partner is found among two devices; after the sync the connection is USB again,
            // AutoCnct 0, no window remains, and ShutDownBth 1 turns the radio off.
            string[] run = Handheld.RunSilent("Laptop;PC Büro", 2);
            Assert.Contains("connecting over PC Büro", run[0]);
            Assert.Equal("USB", Handheld.Setting(@"ControlPanel\Comm", "Cnct"));
            Assert.Equal(0, Handheld.Setting(@"ControlPanel\Comm", "AutoCnct"));
            Assert.Empty(Directory.GetFiles(Handheld.Windows));
            Assert.StartsWith("Bluetooth radio: PowerOff", LastRadioMode(run[1]));
        }

        [Fact]
        public void SyncLongerThanTimeToSync_ClosesActiveSyncAndEndsRemoteApiClient()
        {
            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 0, "Planung", 0);
            Stopwatch watch = Stopwatch.StartNew();
            // The sync would last 600 seconds; a TimeToSync of 1 minute ends it, so the run takes
            // about a minute, checked as 55 to 120 seconds.
            string[] run = Handheld.RunSilent("Laptop", 600);
            Assert.InRange(watch.Elapsed.TotalSeconds, 55, 120);
            Assert.Contains("connecting over Laptop", run[0]);
            Assert.Empty(Directory.GetFiles(Handheld.Windows));
            Assert.Equal("USB", Handheld.Setting(@"ControlPanel\Comm", "Cnct"));
        }
    }
}
