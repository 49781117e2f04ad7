using System;
using System.Windows.Forms;

namespace Tests
{
    static class UiLoop
    {
        /// <summary>Application.Run for a test's UI thread. Mono's X11 driver keeps one message queue
        /// for all threads and can throw "Collection was modified" from it while forms live on several
        /// threads; the loop is started again, as a Windows message loop would go on.</summary>
        public static void Run()
        {
            while (true)
            {
                try
                {
                    Application.Run();
                    return;
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
