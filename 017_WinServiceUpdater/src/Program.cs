/*
 * Runs only when the first argument begins with FromExe, sets up Helper from it, stops the target
 * and shows MainForm only if an update applies.
 */
using System;
using System.Windows.Forms;

namespace WinServiceUpdater
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 1)
                Environment.Exit(0);

            // Splits into at most three parts, e.g. FromExe-true-connection, so dashes in the
            // connection string survive.
            var arg = args[0].Split(new[] { '-' }, 3);

            if (!arg[0].Equals("FromExe"))
                Environment.Exit(0);

            var isManager = false;
            try { isManager = Convert.ToBoolean(arg[1]); } catch { }
            try { Helper.WinServiceDbCnn = arg[2].Trim(); } catch { Helper.WinServiceDbCnn = string.Empty; }

            Helper.IsManager = isManager;
            
            Helper.CloseWinService();
            if (!Helper.IsPrerequisiteOk())
            {
                Environment.Exit(0);
            }

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch
            { }
        }
    }
}
