using System;
using System.Runtime.InteropServices;

namespace AutoNumLock
{
    class Win32
    {
        public enum WM : int
        {
            WM_DEVICECHANGE = 0x0219,
        };

        public enum DBT : int
        {
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEREMOVECOMPLETE = 0x8004,
        };

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        public static readonly Guid GUID_DEVINTERFACE_KEYBOARD = new Guid("884B96C3-56EF-11D1-BC8C-00A0C91405DD");

        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

        [DllImport("user32.dll")]
        public static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, uint Flags);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    }
}
