using HookInput.API;
using System;

namespace HookInput
{
    public class GetHandle
    {
        /// <summary>
        /// Handle of the target application, IntPtr.Zero until one is obtained
        /// </summary>
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// Obtain the highlighted target application: the foreground window, the one clicked
        /// </summary>
        public void TargetApp()
        {
            Handle = WindowsHookAPI.GetForegroundWindow();
        }
    }
}
