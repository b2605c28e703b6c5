/*
 * Wraps Win32 calls for positioning windows and for registering the process with the Windows
 * application restart facility. It turns the registration result into exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;

namespace SourceCode.MelneLin.Common
{
    [SuppressUnmanagedCodeSecurity]
    public class NativeMethods
    {
        /// <summary>
        /// HRESULT values compared against the return code of RegisterApplicationRestart.
        /// </summary>
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int S_OK = 0;

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SetWindowPos")]
        public static extern IntPtr SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("kernel32.dll", CharSet=CharSet.Auto, EntryPoint="RegisterApplicationRestart")]
        private static extern int RegisterApplicationRestart(string commandLine, RestartManagerConditions flags);

        [DllImport("kernel32.dll", CharSet=CharSet.Auto, EntryPoint="UnregisterApplicationRestart")]
        private static extern int UnregisterApplicationRestart();

        public static bool RestartManagerSupported 
        {
            get { return Environment.OSVersion.Version.Major > 5; /* At least Windows Vista */ }
        }

        public static void RegisterApplication(string commandLine, RestartManagerConditions conditions)
        {
            int returnValue = RegisterApplicationRestart(commandLine, conditions);
            // S_OK returns normally. E_INVALIDARG is reported against commandLine. E_FAIL, or any
            // other code, becomes a Win32Exception carrying that code.
            switch(returnValue)
            {
                case E_FAIL:
                    throw new Win32Exception(returnValue);
                case E_INVALIDARG:
                    throw new ArgumentOutOfRangeException("commandLine");
                case S_OK:
                    break;
                default:
                    throw new Win32Exception(returnValue);
            }
        }

        public static void UnregisterApplication()
        {
            // The returned code is discarded, so a failure code from unregistration is not
            // reported to the caller.
            UnregisterApplicationRestart();
        }
    }
}
