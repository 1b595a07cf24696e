/*
 * Runs one unattended Bluetooth sync pass on a Windows Mobile device and schedules its own next
 * launch. Settings come from the AutoSyncBT registry key. When a schedule mode is set, the next
 * start time is computed and registered with CeRunAppAtTime before any syncing starts. If the
 * configured device shows up in a discovery scan, the connection settings under ControlPanel\Comm
 * are pointed at it and repllog.exe is started. The program then waits for the connection window
 * to close or time out, closes it, and restores the previous settings.
 */
using System;
using System.Diagnostics;
using WinMob;
using InTheHand.Net.Sockets;
using InTheHand;
using InTheHand.Net.Bluetooth;
using Microsoft.Win32;
using System.IO;
using WinMob.Klassen;
using System.Threading;

namespace AutoSyncBT_silent
{
    class Program
    {
        public const bool logging = false;

        static void Main(string[] args)
        {
            RegistryKey status, settings;
            string cnct, autoCnct, btName;
            int time, shutDown, planung, start_stunde, start_minute, ende_stunde, ende_minute;

            Process p = new Process();

            Int32 syncFenster = 0;
            Int32 rapiFenster;
            UInt32 id;
            DateTime systemStarttime;
            // The clock is read once, so the parts of a start time all come from the same reading.
            DateTime now = DateTime.Now;

            long fileTime = 0;
            long localTime = 0;
            SystemTime sysTime = new SystemTime();

            bool deviceInRange = false;

            // Forces the device into the full-on power state, since the program is started by its
            // own scheduled launch.
            API_Funktionen.SetSystemPowerState(null, Enumerations.PowerState.On, Enumerations.PowerState.POWER_FORCE); 

            BluetoothRadio.PrimaryRadio.Mode = RadioMode.Connectable;
            settings = Registry.CurrentUser.OpenSubKey("AutoSyncBT");

            // Convert turns a missing value into an empty string or 0. A missing name therefore
            // ends the run at the check below, and a missing Planung skips scheduling.
            btName = Convert.ToString(settings.GetValue("BTConnName"));
            time = Convert.ToInt32(settings.GetValue("TimeToSync"));
            shutDown = Convert.ToInt32(settings.GetValue("ShutDownBth"));
            planung = Convert.ToInt32(settings.GetValue("Planung"));

            // With no device name, no next run is scheduled, so the chain of self-launches stops
            // here.
            if (btName == "")
            {
                settings.Close();
                Methoden.TurnBthOff();
                return;
            }

            if (planung == 1) // Stündlich
            {
                start_stunde = Convert.ToInt32(settings.GetValue("Start_Stunde"));
                start_minute = Convert.ToInt32(settings.GetValue("Start_Minute"));
                ende_stunde = Convert.ToInt32(settings.GetValue("Ende_Stunde"));
                ende_minute = Convert.ToInt32(settings.GetValue("Ende_Minute"));

                // The candidate start is the next clock hour at the configured minute; for
                // example, at 14:20 with Start_Minute 30 it is 15:30.
                systemStarttime = new DateTime(now.AddHours(1).Year, now.AddHours(1).Month, now.AddHours(1).Day, now.AddHours(1).Hour, start_minute, 0, 0);

                // Inside the window the candidate is used as is: with a range of 08:00 to 18:00,
                // the 15:30 candidate is scheduled.
                if (Funktionen.TimeIsInRange(start_stunde, start_minute, ende_stunde, ende_minute, systemStarttime.Hour, systemStarttime.Minute))  //überprüfen ob Zeitpunkt innerhalb des Zeitbereichs liegt
                {
                    // ToFileTime yields UTC and FileTimeToLocalFileTime converts it back, so the
                    // SYSTEMTIME given to CeRunAppAtTime holds the local wall-clock start.
                    fileTime = systemStarttime.ToFileTime();
                    API_Funktionen.FileTimeToLocalFileTime(ref fileTime, ref localTime);
                    API_Funktionen.FileTimeToSystemTime(ref localTime, sysTime);
                    API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), "AutoSyncBT_silent.exe"), sysTime);
                }
                else
                {
                    // Outside the window, steps forward an hour at a time until the hour equals
                    // Start_Stunde; at 20:20 with a range starting at 08:00 this lands on 08:30
                    // the next day. Counter 1 repeats the first candidate.
                    int counter = 1;
                    while (systemStarttime.Hour != start_stunde)
                    {
                        systemStarttime = new DateTime(now.AddHours(counter).Year, now.AddHours(counter).Month, now.AddHours(counter).Day, now.AddHours(counter).Hour, start_minute, 0, 0);
                        counter++;
                    }

                    fileTime = systemStarttime.ToFileTime();
                    API_Funktionen.FileTimeToLocalFileTime(ref fileTime, ref localTime);
                    API_Funktionen.FileTimeToSystemTime(ref localTime, sysTime);
                    API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), "AutoSyncBT_silent.exe"), sysTime);
                }

            }
            if (planung == 2) // Täglich
            {
                start_stunde = Convert.ToInt32(settings.GetValue("Start_Stunde"));
                start_minute = Convert.ToInt32(settings.GetValue("Start_Minute"));

                // At 07:10 with Start_Stunde 8, the first candidate 08:xx is kept. At 08:10 the
                // search runs from two hours ahead and gives 08:xx the next day.
                systemStarttime = new DateTime(now.AddHours(1).Year, now.AddHours(1).Month, now.AddHours(1).Day, now.AddHours(1).Hour, start_minute, 0, 0);

                int counter = 2;
                // Same hour search as the hourly case, but starting two hours ahead; if
                // start_stunde is not between 0 and 23 this loop never ends.
                while (systemStarttime.Hour != start_stunde)
                {
                    systemStarttime = new DateTime(now.AddHours(counter).Year, now.AddHours(counter).Month, now.AddHours(counter).Day, now.AddHours(counter).Hour, start_minute, 0, 0);
                    counter++;
                }

                fileTime = systemStarttime.ToFileTime();
                API_Funktionen.FileTimeToLocalFileTime(ref fileTime, ref localTime);
                API_Funktionen.FileTimeToSystemTime(ref localTime, sysTime);
                API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), "AutoSyncBT_silent.exe"), sysTime);
            }

            settings.Close();
            // Resetting the idle timer around the scan keeps the device from suspending during
            // discovery.
            API_Methoden.SystemIdleTimerReset();

            BluetoothClient bc = new BluetoothClient();
            BluetoothDeviceInfo[] devices = bc.DiscoverDevices(1000, false, true, true);

            foreach (BluetoothDeviceInfo d in devices)
            {
                // Matching is an exact string comparison with the configured name.
                if (d.DeviceName == btName)
                {
                    deviceInRange = true;
                }
            }

            API_Methoden.SystemIdleTimerReset();
            if (deviceInRange)
            {
                status = Registry.CurrentUser.OpenSubKey("ControlPanel\\Comm");

                // The previous values are kept so they can be written back after the sync.
                cnct = status.GetValue("Cnct").ToString();
                autoCnct = status.GetValue("AutoCnct").ToString();

                status.Close();

                status = Registry.CurrentUser.OpenSubKey("ControlPanel\\Comm", true);
                // Points the connection at the configured device and turns on automatic connection
                // before repllog.exe is started.
                status.SetValue("Cnct", btName);
                status.SetValue("AutoCnct", 1);
                status.Close();

                p.StartInfo.FileName = @"\Windows\repllog.exe";
                p.Start();

                // Gives the connection window up to 20 seconds to appear before the wait loop
                // starts checking for it.
                Methoden.WaitForWindowExists("Verbunden mit " + btName, 20);

                // Polls every 10 seconds while the connection window is open, at most time*6+1
                // times; with TimeToSync 5 that is about 310 seconds, so TimeToSync is a limit in
                // minutes.
                for (int i = 0; API_Funktionen.FindWindow(null, "Verbunden mit " + btName) != 0 && i <= (time * 6); i++)
                {
                    Thread.Sleep(10000);
                    API_Methoden.SystemIdleTimerReset();
                }

                syncFenster = API_Funktionen.FindWindow(null, "Verbunden mit " + btName);
                // Message 0x10 is WM_CLOSE, which asks the connection window to close if it is
                // still open.
                API_Funktionen.SendMessage(syncFenster, 0x10, 0, 0);

                // The process owning the "Remote API Client" window is then ended.
                rapiFenster = API_Funktionen.FindWindow(null, "Remote API Client");
                API_Funktionen.GetWindowThreadProcessId(rapiFenster, out id);
                API_Funktionen.TerminateProcess(id, 0);


                // AutoCnct is written back as an integer, matching how it was set above.
                status = Registry.CurrentUser.OpenSubKey("ControlPanel\\Comm", true);
                status.SetValue("Cnct", cnct);
                status.SetValue("AutoCnct", Convert.ToInt32(autoCnct));
                status.Close();
            }


            // Otherwise the radio stays in the connectable mode set at the start.
            if (shutDown == 1)
            {
                BluetoothRadio.PrimaryRadio.Mode = RadioMode.PowerOff;
            }
        }
    }
}
