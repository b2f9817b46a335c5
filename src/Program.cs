using HookInput.Mouse;
using System;
using System.Windows.Forms;

namespace HookInput
{
    static class Program
    {
        /// <summary>
        /// Print the handle of the application clicked next
        /// </summary>
        static void Main()
        {
            GetHandle getHandle = new GetHandle();
            MouseInput mouseInput = new MouseInput(getHandle);
            mouseInput.setHook(true);
            Console.WriteLine("Click on the target application.");

            // The low-level hook is only called while this thread handles its messages.
            while (getHandle.Handle == IntPtr.Zero)
                Application.DoEvents();

            Console.WriteLine(getHandle.Handle);
            GC.KeepAlive(mouseInput);
        }
    }
}
