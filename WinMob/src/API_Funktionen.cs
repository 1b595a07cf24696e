/*
 * Declares static entry points into coredll.dll, the Windows CE core library, for the programs to
 * call: timed program starts, file-time conversion, the power state, window and process control,
 * and the idle timer. They hold no state. A window handle that FindWindow returns as an int is the
 * value that SendMessage and GetWindowThreadProcessId take, and the process id from the latter
 * feeds TerminateProcess.
 */
using System.Runtime.InteropServices;
using WinMob.Klassen;

namespace WinMob
{
    /// <summary>
    /// The Windows CE functions of coredll.dll that the programs call.
    /// </summary>
    public class API_Funktionen
    {
        /// <summary>
        /// SystemTime is a class, so it is marshalled as a pointer and null may be passed; in the
        /// Windows CE API a null time removes the program's pending starts.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool CeRunAppAtTime(string appName, SystemTime time);

        [DllImport("coredll.dll")]
        public static extern bool FileTimeToLocalFileTime(ref long fileTime, ref long localFileTime);

        /// <summary>
        /// [Out] copies the converted fields back into the caller's SystemTime object.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool FileTimeToSystemTime(ref long fileTime, [Out] SystemTime systemTime);

        [DllImport("coredll.dll")]
        public static extern int SetSystemPowerState(string psState, Enumerations.PowerState stateFlags, Enumerations.PowerState options);

        [DllImport("coredll.dll")]
        public static extern int FindWindow(string className, string windowName);

        [DllImport("coredll.dll")]
        public static extern int SendMessage(int hWnd, uint msg, int wParam, int lParam);

        [DllImport("coredll.dll")]
        public static extern uint GetWindowThreadProcessId(int hWnd, out uint processId);

        [DllImport("coredll.dll")]
        public static extern bool TerminateProcess(uint processId, uint exitCode);
    }

    public class API_Methoden
    {
        [DllImport("coredll.dll")]
        public static extern void SystemIdleTimerReset();
    }
}
