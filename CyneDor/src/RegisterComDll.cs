/*
 * Registers a COM server DLL in process: it loads the DLL, looks up its DllRegisterServer export,
 * calls it, then frees the library again.
 */
using System;
using System.Runtime.InteropServices;

namespace CyneDor
{
    /// <summary>
    /// 注册COM组件
    /// </summary>
    class RegisterComDll
    {
        [DllImport("Kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr handle, string funcname);

        [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string funcname);

        [DllImport("Kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern int FreeLibrary(IntPtr handle);

        public delegate void DllEntryPoint();

        /// <summary>
        /// 取得函数的委托
        /// </summary>
        private static Delegate GetAddress(IntPtr dllModule, string functionname, Type t)
        {
            // A missing export gives null instead of an exception, so the caller can return false.
            IntPtr addr = GetProcAddress(dllModule, functionname);
            if (addr == IntPtr.Zero)
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(addr, t);
        }

        /// <summary>
        /// 注册一个COM组件
        /// </summary>
        /// <param name="strFullFileName">组件的完整路径</param>
        /// <returns></returns>
        public static bool RegComDll(string strFullFileName)
        {
            IntPtr hModule = IntPtr.Zero;
            hModule = LoadLibrary(strFullFileName);
            try
            {
                DllEntryPoint entry = (DllEntryPoint)GetAddress(hModule, "DllRegisterServer", typeof(DllEntryPoint));
                if (entry == null)
                {
                    return false;
                }
                // The delegate returns void, so the result of DllRegisterServer is dropped; true
                // means the function was found and called without throwing, not that registration
                // worked.
                entry();
            }
            finally
            {
                // The library is freed on every path, including the early false return and an
                // exception from the entry point.
                FreeLibrary(hModule);
            }
            return true;
        }
    }
}
