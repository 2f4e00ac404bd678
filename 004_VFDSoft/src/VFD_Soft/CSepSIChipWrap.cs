using System;
using System.Runtime.InteropServices;

namespace VFD_Soft
{
    /// <summary>
    /// P/Invoke wrapper of the USB-serial chip's (CP210x) configuration library, with the calls
    /// PublicFunction makes. Every call returns 0 on success; open may return 255 while the device
    /// is busy. Under Mono the library is mapped by a dllmap in VFD_Soft.exe.config to the
    /// stand-in stubs/native/cp210x.c.
    /// </summary>
    public static class CSepSIChipWrap
    {
        private const string Lib = "CP210x.dll";

        /// <summary>Count of attached chips.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_getNumberOfDevices")]
        public static extern int getNumberOfDevices(ref uint numDevices);

        /// <summary>Opens the chip at index and gives its handle.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_open")]
        public static extern int open(int deviceIndex, ref IntPtr handle);

        /// <summary>Reads the 16-byte port configuration into the array that starts at config.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_getPortConfig")]
        public static extern int getPortConfig(IntPtr handle, ref byte config);

        /// <summary>Writes the 16-byte port configuration.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_setPortConfig")]
        public static extern int setPortConfig(IntPtr handle, byte[] config);

        /// <summary>Sets the latch bits selected by mask to those of latch.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_WriteLatch")]
        public static extern int WriteLatch(IntPtr handle, ushort mask, ushort latch);

        /// <summary>Reads the serial number string (up to 16 bytes) and its length.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_getDeviceSerialNumber")]
        public static extern int getDeviceSerialNumber(IntPtr handle, ref byte serialNumber, ref byte length, bool isString);

        /// <summary>Writes the serial number string of the given length.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_setDeviceSerialNumber")]
        public static extern int setDeviceSerialNumber(IntPtr handle, byte[] serialNumber, byte length, bool isString);

        /// <summary>Restarts the chip so a new configuration takes effect.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_Reset")]
        public static extern int Reset(IntPtr handle);

        /// <summary>Closes the handle from open.</summary>
        [DllImport(Lib, EntryPoint = "CP210x_close")]
        public static extern int close(IntPtr handle);
    }
}
