using HookInput.API;
using System;
using System.Runtime.InteropServices;

namespace HookInput.Mouse
{
    public class MouseInput
    {

        /// <summary>
        /// Result of obtaining the highlighted target application
        /// </summary>
        readonly GetHandle GetHandle;

        private const int WM_LBUTTONUP = 0x0202;
        private const int WH_MOUSE_LL = 14;

        private WindowsHookAPI.HookDelegate mouseDelegate = null;
        private bool hooked = false;
        private IntPtr mouseHandle;

        /// <summary>
        /// Create the mouse input. The hook delegate is kept in a field
        /// so that it is not garbage collected while hooked.
        /// </summary>
        public MouseInput(GetHandle getHandle)
        {
            this.GetHandle = getHandle;
        }

        /// <summary>
        /// Start hook
        /// </summary>
        /// <param name="on">Hook if true, unhook if false</param>
        public void setHook(bool on) 
        {
            // Repeated calls with the same state return early, so a second install can't overwrite
            // and lose the handle of the first.
            if (this.hooked == on)
                return;

            if (on)
            {
                mouseDelegate = new WindowsHookAPI.HookDelegate(MouseHookDelegate);
                // Thread id 0 installs the low-level hook for all threads on the desktop.
                mouseHandle = WindowsHookAPI.SetWindowsHookEx(WH_MOUSE_LL, mouseDelegate, IntPtr.Zero, 0);

                // If installation fails, hooked stays false, so a later setHook(true) tries again.
                if (mouseHandle != IntPtr.Zero)
                    this.hooked = true;
            }
            else
            {
                WindowsHookAPI.UnhookWindowsHookEx(mouseHandle);
                this.hooked = false;
            }
        }

        private IntPtr MouseHookDelegate(int Code, IntPtr wParam, IntPtr lParam)
        {
            MSLLHOOKSTRUCT mouseEvent = (MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT));

            if (wParam.ToInt32() == WM_LBUTTONUP)
            {
                // Left button up
                // Unhook here (no more mouse events without a mouse hook)
                setHook(false);
                GetHandle.TargetApp();
            }

            // Every message, including the release that removed the hook, is passed on, so the
            // click still reaches the window under the cursor.
            return WindowsHookAPI.CallNextHookEx(mouseHandle,Code, wParam, lParam);
        }


        /// <summary>
        /// Field order must match the native layout because PtrToStructure copies fields by
        /// position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MSLLHOOKSTRUCT
        {
            public POINT pt;
            public uint mouseData;
            public uint flags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int x;
            public int y;
        }

        ~MouseInput()
        {
        }

    }
}
