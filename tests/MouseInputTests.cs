using HookInput.Mouse;
using System.Runtime.InteropServices;
using Xunit;

namespace HookInput.Tests
{
    public class MouseInputTests
    {
        [DllImport("user32.dll")]
        static extern long MouseMessage(int message, long window);

        readonly GetHandle getHandle = new GetHandle();

        /// <summary>
        /// Send a mouse message through the user32 stand-in, return the target obtained
        /// </summary>
        long Send(int message, long window)
        {
            MouseMessage(message, window);
            return (long)getHandle.Handle;
        }

        [Fact]
        public void ReleasePicksThePressedWindowOnce()
        {
            MouseInput mouseInput = new MouseInput(getHandle);
            mouseInput.setHook(true);
            // A move (512) and a press (513) leave the handle at zero; only the release (514) sets
            // it.
            Assert.Equal(0, Send(512, 5));
            Assert.Equal(0, Send(513, 42));
            Assert.Equal(42, Send(514, 42));

            // One hook picks once: a second click keeps 42 until setHook(true) arms it again.
            Send(513, 7);
            Assert.Equal(42, Send(514, 7));
            mouseInput.setHook(true);
            Send(513, 7);
            Assert.Equal(7, Send(514, 7));
        }

        [Fact]
        public void UnhookBeforeTheClickCancels()
        {
            MouseInput mouseInput = new MouseInput(getHandle);
            mouseInput.setHook(true);
            // Unhooking before any press keeps the handle at zero.
            mouseInput.setHook(false);
            Send(513, 9);
            Assert.Equal(0, Send(514, 9));
        }
    }
}
