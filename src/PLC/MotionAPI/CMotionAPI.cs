/*
 * Declares P/Invoke bindings to MotionAPI.dll: a controller link is opened from a filled
 * COM_DEVICE and closed by its handle, and register blocks are read or written through a handle
 * looked up by register name. Each function returns a uint status. The read and write functions
 * are overloaded for ushort and int arrays against the same native entry points.
 */
using System.Runtime.InteropServices;

namespace Brivono.Dalvarix.Model.PLC.MotionAPI
{
    /// <summary>
    /// Binding of the motion controller's MotionAPI library: controller link and register access.
    /// </summary>
    public static class CMotionAPI
    {
        private const string dllPath = "MotionAPI.dll";

        /// <summary>
        /// Sequential layout keeps the fields in declaration order for the native side, with
        /// IPAddress passed as a pointer to an ANSI C string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct COM_DEVICE
        {
            public ushort ComDeviceType;
            public ushort PortNumber;
            public ushort CpuNumber;
            public ushort NetworkNumber;
            public ushort StationNumber;
            public ushort UnitNumber;
            [MarshalAs(UnmanagedType.LPStr)]
            public string IPAddress;
            public uint Timeout;
        }

        [DllImport(dllPath)]
        public static extern uint ymcOpenController(ref COM_DEVICE pComDevice, ref uint hController);

        [DllImport(dllPath)]
        public static extern uint ymcSetAPITimeoutValue(int lTimeout);

        [DllImport(dllPath)]
        public static extern uint ymcCloseController(uint hController);

        [DllImport(dllPath, CharSet = CharSet.Ansi)]
        public static extern uint ymcGetRegisterDataHandle(string cRegisterName, ref uint hRegisterData);

        [DllImport(dllPath)]
        public static extern uint ymcSetRegisterData(uint hRegisterData, uint lRegisterDataNumber, ushort[] pRegisterData);

        [DllImport(dllPath)]
        public static extern uint ymcSetRegisterData(uint hRegisterData, uint lRegisterDataNumber, int[] pRegisterData);

        /// <summary>
        /// [Out] makes the marshaller copy the filled elements back into the managed array after
        /// the call.
        /// </summary>
        [DllImport(dllPath)]
        public static extern uint ymcGetRegisterData(uint hRegisterData, uint lRegisterDataNumber, [Out] int[] pRegisterData, ref uint pReadDataNumber);

        [DllImport(dllPath)]
        public static extern uint ymcGetRegisterData(uint hRegisterData, uint lRegisterDataNumber, [Out] ushort[] pRegisterData, ref uint pReadDataNumber);
    }

    public static class APIDefine
    {
        public const uint MMC_OK = 0x00000000;
    }
}
