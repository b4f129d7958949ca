/*
 * Abstract base whose constructor starts a background STA thread at highest priority that runs the
 * overridable BackgroundThreadInitialize, which does nothing by default. Because it is a
 * background thread, it does not keep the process alive.
 */
using System.Threading;

namespace AVALibrary.Launcher
{
    public abstract class WinFormsApp
    {
        #region StartBackgroundThread
        private const string WinFormsJitPrecompilerThreadName = "Framework.WinForms JIT Precompiler";

        protected WinFormsApp()
        {
            var thread = CreateJitPrecompilerThread();
            thread.Start();
        }

        protected virtual void BackgroundThreadInitialize() { }

        private Thread CreateJitPrecompilerThread()
        {
            var thread = new Thread(BackgroundThreadInitialize)
            {
                Priority = ThreadPriority.Highest,
                IsBackground = true,
                Name = WinFormsJitPrecompilerThreadName,
            };
            // The apartment state must be set before Start is called, because it cannot be changed
            // once the thread is running.
            thread.SetApartmentState(ApartmentState.STA);
            return thread;
        }
        #endregion
    }
}
