/*
 * Starts the WinUI 3 app after setting up COM wrappers, keeping a single main instance unless an
 * auxiliary flag is passed. A second normal launch hands its activation to the registered instance
 * and exits, and the registered instance responds by raising its main window.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;

namespace CleanSweep.App
{
    public static class Program
    {
        // STAThread is required by all WinUI 3 apps.
        [STAThread]
        private static int Main(string[] args)
        {
            // Must be called before Application.Start().
            global::WinRT.ComWrappersSupport.InitializeComWrappers();

            // Any one of these flags, matched case-insensitively, skips the single-instance check,
            // so such runs can coexist with a running main instance.
            bool isAuxiliaryMode = args.Any(a =>
                a.Equals("--elevated-op", StringComparison.OrdinalIgnoreCase) ||
                a.Equals("--autoclean", StringComparison.OrdinalIgnoreCase) ||
                a.Equals("--testpopup", StringComparison.OrdinalIgnoreCase) ||
                a.Equals("--welcome", StringComparison.OrdinalIgnoreCase));

            if (!isAuxiliaryMode)
            {
                var mainKey = AppInstance.FindOrRegisterForKey("RalreRio.Main.SingleInstance");
                if (!mainKey.IsCurrent)
                {
                    try
                    {
                        var activationArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
                        // Wait blocks until the redirect finishes, so this process does not exit
                        // before the first instance receives the activation.
                        mainKey.RedirectActivationToAsync(activationArgs).AsTask().Wait();
                    }
                    catch { }
                    return 0;
                }

                mainKey.Activated += (_, _) =>
                {
                    if (Application.Current is App a) a.ActivateMainWindow();
                };
            }

            // Start the WinUI application explicitly so we can ensure the DispatcherQueue
            // synchronization context is installed on the calling thread before App() constructor runs.
            Application.Start(p =>
            {
                // The context wraps the current thread's dispatcher queue, so continuations posted
                // through it run on the UI thread.
                SynchronizationContext.SetSynchronizationContext(
                    new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread()));
                new App();
            });

            return 0;
        }
    }
}
