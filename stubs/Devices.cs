// Stand-ins for the handheld's devices, which this machine does not have: the on-screen keyboard
// (Microsoft.WindowsCE.Forms.InputPanel), the GPS receiver (Microsoft.WindowsMobile.Samples.Location, never a fix),
// and the device's sleep and task bar calls (DeviceSleep, pdaTaskVisibility). Plain stand-ins that let the code run.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}

namespace Microsoft.WindowsMobile.Samples.Location
{
    public class GpsPosition
    {
        public bool LatitudeValid { get { return false; } }
        public bool LongitudeValid { get { return false; } }
        public double Latitude { get { return 0; } }
        public double Longitude { get { return 0; } }
    }

    public class Gps
    {
        public bool Opened { get; private set; }
        public void Open() { Opened = true; }
        public void Close() { Opened = false; }
        public GpsPosition GetPosition() { return new GpsPosition(); }
    }
}

namespace Objects
{
    public class DeviceSleep
    {
        public void DisableDeviceSleep() { }
    }

    public static class pdaTaskVisibility
    {
        public static void HideTaskbar() { }
        public static void ShowTaskbar() { }
    }
}
