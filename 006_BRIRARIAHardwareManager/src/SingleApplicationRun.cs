using System;
using System.Threading;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Runs the manager's main window once per machine: a named mutex marks the running
    /// instance. A second start returns false unless multiple instances are allowed.
    /// </summary>
    public static class SingleApplicationRun
    {
        private const string MutexName = "BRIRARIA.HardwareManager.SingleApplicationRun";

        public static bool Run(bool allowMultiple)
        {
            using (var mutex = new Mutex(false, MutexName))
            {
                bool owned = false;
                try
                {
                    try
                    {
                        owned = mutex.WaitOne(0, false);
                    }
                    catch (AbandonedMutexException)
                    {
                        owned = true;
                    }
                    if (!owned && !allowMultiple) return false;

                    // An error in a handler: .NET shows its error dialog and the user goes on (or
                    // quits); Mono shows none here (not "user interactive") and ends the program.
                    Application.ThreadException += (s, e) =>
                    {
                        using (var dialog = new ThreadExceptionDialog(e.Exception))
                            if (dialog.ShowDialog() == DialogResult.Abort) Application.Exit();
                    };
                    var mainForm = new FrmMain();
                    try
                    {
                        Application.Run(mainForm);
                    }
                    catch (ObjectDisposedException) when (mainForm.IsDisposed)
                    {
                        // FrmMain ends the program from its Load (no database, login cancelled);
                        // Mono then still tries to show the disposed form.
                    }
                    return true;
                }
                finally
                {
                    if (owned) mutex.ReleaseMutex();
                }
            }
        }
    }
}
