using System.IO;
using System.Reflection;
using System.Threading;
using InTheHand.Net.Bluetooth;

namespace WinMob
{
    public class Funktionen
    {
        /// <summary>
        /// The folder that holds the running program's files.
        /// </summary>
        public static string GetApplicationDir()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// True where hour:minute lies in the window from start to end, both ends included. A window
        /// whose end is earlier than its start runs past midnight.
        /// </summary>
        public static bool TimeIsInRange(int startHour, int startMinute, int endHour, int endMinute, int hour, int minute)
        {
            int start = startHour * 60 + startMinute;
            int end = endHour * 60 + endMinute;
            int time = hour * 60 + minute;
            if (start <= end)
            {
                return time >= start && time <= end;
            }
            return time >= start || time <= end;
        }
    }

    public class Methoden
    {
        public static void TurnBthOff()
        {
            BluetoothRadio.PrimaryRadio.Mode = RadioMode.PowerOff;
        }

        /// <summary>
        /// Returns as soon as a window with that title exists, or once that many seconds have passed.
        /// </summary>
        public static void WaitForWindowExists(string title, int seconds)
        {
            for (int i = 0; i < seconds && API_Funktionen.FindWindow(null, title) == 0; i++)
            {
                Thread.Sleep(1000);
            }
        }
    }
}
