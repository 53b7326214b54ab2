/*
 * Wraps four entry points of the native client_lib.dll that initialize a product type and write,
 * read or look up configuration values under a root path. Each public method copies its string
 * arguments into unmanaged memory, calls the matching native function and turns its return code
 * into a bool by comparing it with OK. The read and find wrappers give the native side a buffer
 * sized from the caller's incoming Value, then read that buffer back as ANSI text into the ref
 * argument.
 */
using System;
using System.Runtime.InteropServices;

namespace Brivono.Dalvarix.Model
{
    public static class Client_Lib
    {
        #region Public Fields

        // 返回值，OK表示正常，NG表示失败
        public const int OK = 0;

        /// <summary>
        /// Native calls are judged only against OK, so -1 and any other nonzero return make the
        /// wrappers return false.
        /// </summary>
        public const int NG = -1;

        #endregion Public Fields

        /// <summary>
        /// The platform resolves this DLL when any extern below is first called, not when the type
        /// loads.
        /// </summary>
        private const string dllPath = "client_lib.dll";

        [DllImport(dllPath, EntryPoint = "LedInit")]
        private static extern int LedInit(IntPtr rootPath, IntPtr ProType);

        [DllImport(dllPath, EntryPoint = "Write")]
        private static extern int Write(IntPtr rootPath, IntPtr ProType, IntPtr Key, IntPtr Value);

        [DllImport(dllPath, EntryPoint = "Read")]
        private static extern int Read(IntPtr rootPath, IntPtr ProType, IntPtr Key, IntPtr Value);

        [DllImport(dllPath, EntryPoint = "Find")]
        private static extern int Find(IntPtr rootPath, IntPtr ProType, IntPtr Value);

        #region Public Methods

        public static bool LedInit(string Rootpath, string ProType)
        {
            // StringToCoTaskMemAuto allocates unmanaged memory, released here with FreeCoTaskMem
            // once the native call returns. The wrappers below keep their buffers allocated.
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            // The result is captured before the buffers are freed, so both stay valid for the
            // whole native call.
            var result = LedInit(rootPath, proType) == OK;
            Marshal.FreeCoTaskMem(rootPath);
            Marshal.FreeCoTaskMem(proType);
            return result;
        }

        public static bool WriteConfigs(string Rootpath, string ProType, string Key, string Value)
        {
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            IntPtr key = Marshal.StringToCoTaskMemAuto(Key);
            IntPtr value = Marshal.StringToCoTaskMemAuto(Value);
            return Write(rootPath, proType, key, value) == OK;
        }

        public static bool WriteConfigs(string Rootpath, string ProType, string Key, int Value)
        {
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            IntPtr key = Marshal.StringToCoTaskMemAuto(Key);
            // The integer is sent as text from ToString under the current culture; for example, 42
            // becomes "42".
            IntPtr value = Marshal.StringToCoTaskMemAuto(Value.ToString());
            return Write(rootPath, proType, key, value) == OK;
        }

        public static bool WriteConfigs(string Rootpath, string ProType, string Key, bool Value)
        {
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            IntPtr key = Marshal.StringToCoTaskMemAuto(Key);
            // A bool is sent as "True" or "False", the .NET spelling, not as 1 or 0.
            IntPtr value = Marshal.StringToCoTaskMemAuto(Value.ToString());
            return Write(rootPath, proType, key, value) == OK;
        }

        public static bool ReadConfigs(string Rootpath, string ProType, string Key, ref string Value)
        {
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            IntPtr key = Marshal.StringToCoTaskMemAuto(Key);
            // The buffer is sized from the incoming Value, so that string's length bounds the room
            // the native side has in it.
            IntPtr value = Marshal.StringToCoTaskMemAuto(Value);
            var result = Read(rootPath, proType, key, value) == OK;
            // The buffer is read back even when the call failed, so Value is overwritten in both
            // cases.
            Value = Marshal.PtrToStringAnsi(value);
            return result;
        }

        public static bool Find(string Rootpath, string ProType, ref string Value)
        {
            IntPtr rootPath = Marshal.StringToCoTaskMemAuto(Rootpath);
            IntPtr proType = Marshal.StringToCoTaskMemAuto(ProType);
            IntPtr value = Marshal.StringToCoTaskMemAuto(Value);
            // As in ReadConfigs, Value is replaced by the buffer contents whether or not the
            // lookup succeeded.
            var result = Find(rootPath, proType, value) == OK;
            Value = Marshal.PtrToStringAnsi(value);
            return result;
        }

        #endregion Public Methods
    }
}
