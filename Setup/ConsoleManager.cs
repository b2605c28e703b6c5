using System;
using System.Runtime.InteropServices;

namespace Setup
{
    /// <summary>
    /// Hides the console window the launcher was started with, so only the started program shows.
    /// </summary>
    internal static class ConsoleManager
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Hide()
        {
            // Only Windows gives a console window handle; elsewhere the terminal is not ours to hide.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;

            var handle = GetConsoleWindow();
            if (handle != IntPtr.Zero)
            {
                ShowWindow(handle, 0);
            }
        }
    }
}
