using System.Runtime.InteropServices;

namespace WinMob.Klassen
{
    /// <summary>
    /// The SYSTEMTIME structure of the Windows CE API, as a class so that null can be passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SystemTime
    {
        public ushort Year;
        public ushort Month;
        public ushort DayOfWeek;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Milliseconds;
    }

    public class Enumerations
    {
        public enum PowerState : uint
        {
            On = 0x00010000,
            POWER_FORCE = 0x00001000
        }
    }
}
