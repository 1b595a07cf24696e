// Stand-in for 32feet.NET and the handheld's Bluetooth radio: only the members that
// AutoSyncBT calls. The devices in range are the names in BLUETOOTH_DEVICES_IN_RANGE
// (separated by ';'), and each change of the radio's mode is written to standard error.
using System;
using System.Collections.Generic;

namespace InTheHand.Net.Bluetooth
{
    public enum RadioMode
    {
        PowerOff,
        Connectable,
        Discoverable
    }

    public class BluetoothRadio
    {
        private static readonly BluetoothRadio primaryRadio = new BluetoothRadio();
        private RadioMode mode;

        public static BluetoothRadio PrimaryRadio
        {
            get { return primaryRadio; }
        }

        public RadioMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                Console.Error.WriteLine("Bluetooth radio: " + value);
            }
        }
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public BluetoothDeviceInfo(string deviceName)
        {
            DeviceName = deviceName;
        }

        public string DeviceName { get; private set; }
    }

    public class BluetoothClient
    {
        public BluetoothDeviceInfo[] DiscoverDevices(int maxDevices, bool authenticated, bool remembered, bool unknown)
        {
            List<BluetoothDeviceInfo> devices = new List<BluetoothDeviceInfo>();
            string inRange = Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES_IN_RANGE") ?? "";
            foreach (string name in inRange.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (devices.Count < maxDevices)
                {
                    devices.Add(new BluetoothDeviceInfo(name));
                }
            }
            return devices.ToArray();
        }
    }
}
