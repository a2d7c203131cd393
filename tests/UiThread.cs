using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace EvviVan.Tests
{
    /// <summary>
    /// Test helper: one long-lived STA thread for every test that pumps Windows Forms messages.
    /// Mono's Windows Forms posts all BeginInvoke and synchronization-context work to the thread
    /// that first touched it, so windows shown from several threads would wait on each other.
    /// </summary>
    static class UiThread
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UiThread()
        {
            var t = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action a in work.GetConsumingEnumerable())
                    a();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Runs body on the UI thread; fails when it throws or has not ended within the timeout (a dialog open?).</summary>
        public static void Run(Action body, int timeoutSeconds = 30)
        {
            Exception failure = null;
            var done = new ManualResetEventSlim();
            // A quit saves the open projects and sheets and a start reopens them: no test starts with another's.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree((string)typeof(ApplicationWindow).GetField("RegKeyWindowLayout",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null), false);
            work.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                throw new TimeoutException("the UI thread did not finish within " + timeoutSeconds + " s (a dialog open?)");
            if (failure != null)
                throw new Exception("failed on the UI thread", failure);
        }
    }
}
