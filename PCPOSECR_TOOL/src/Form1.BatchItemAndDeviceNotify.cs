using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Ports;


using BRIMEBEX;
using PCPOSOKC;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One line of the batch list, as the add handlers fill it. A struct, so the free-print
        /// batch can read the fields of array slots it never filled.
        /// </summary>
        public struct BatchTranItem
        {
            public string ProcessType;
            public string DepartId;
            public string PLUId;
            public string NONTAXId;
            public string CollId;
            public string Quantity;
            public string UnitPrice;
            public string Barcode;
            public string Rate;
            public string ItemName;
            public string Amount;
            public string TranId;
            public string FreeText;
        }
    }

    public class DeviceNotifyEvent : EventArgs
    {
        public EventType eventType;
    }

    /// <summary>
    /// Turns a Windows device-change message for the serial port in m_PortName into OnNotify:
    /// ADD when the port arrives, REMOVE when it is gone.
    /// </summary>
    public class SerialNotify : IDisposable
    {
        private const int WM_DEVICECHANGE = 0x0219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004, DBT_DEVTYP_PORT = 3;

        public static string m_PortName = "";

        public event EventHandler<DeviceNotifyEvent> OnNotify;

        public void DeviceChange(object sender, Message m)
        {
            int change = (int)m.WParam.ToInt64();
            if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero || (change != DBT_DEVICEARRIVAL && change != DBT_DEVICEREMOVECOMPLETE))
                return;
            // DEV_BROADCAST_PORT: size, device type and a reserved int, then the port name.
            if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_PORT || !string.Equals(Marshal.PtrToStringUni(m.LParam + 12), m_PortName, StringComparison.OrdinalIgnoreCase))
                return;
            OnNotify?.Invoke(sender, new DeviceNotifyEvent { eventType = change == DBT_DEVICEARRIVAL ? EventType.ADD : EventType.REMOVE });
        }

        public void Dispose()
        {
            OnNotify = null;
        }
    }

    public static class OnDeviceChange
    {
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5, DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4, FilterSize = 32;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr notificationFilter, int flags);

        /// <summary>
        /// Asks Windows to send the window device-change messages for every device interface,
        /// USB serial adapters among them. Where there is no user32 there are no such messages
        /// and nothing is registered.
        /// </summary>
        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            // DEV_BROADCAST_DEVICEINTERFACE: size, device type, reserved, class GUID, name.
            IntPtr filter = Marshal.AllocHGlobal(FilterSize);
            try
            {
                Marshal.Copy(new byte[FilterSize], 0, filter, FilterSize);
                Marshal.WriteInt32(filter, 0, FilterSize);
                Marshal.WriteInt32(filter, 4, DBT_DEVTYP_DEVICEINTERFACE);
                RegisterDeviceNotification(windowHandle, filter, DEVICE_NOTIFY_ALL_INTERFACE_CLASSES);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
            }
            finally
            {
                Marshal.FreeHGlobal(filter);
            }
        }
    }
}
