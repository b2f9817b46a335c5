using System;
using System.Runtime.InteropServices;

namespace HookInput.API
{
    /// <summary>
    /// user32's hook functions and foreground window
    /// </summary>
    public static class WindowsHookAPI
    {
        /// <summary>
        /// The instance passed to SetWindowsHookEx must stay referenced until UnhookWindowsHookEx,
        /// or garbage collection may free it while hooked.
        /// </summary>
        public delegate IntPtr HookDelegate(int Code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookDelegate lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
    }
}
