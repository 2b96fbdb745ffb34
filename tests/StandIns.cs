using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the stand-ins of stubs/ and drives the program's windows.</summary>
    internal static class StandIns
    {
        private static string Stubs
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs parent directories until one holds stubs/. If none does, dir becomes null
                // at the root and Path.Combine throws.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir, "stubs");
            }
        }

        /// <summary>Starts a python3 stand-in and waits for its first line.</summary>
        public static Process Start(string script, string args)
        {
            // -u turns off Python's output buffering, so the first line arrives as soon as it is
            // printed.
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u " + Path.Combine(Stubs, script) + " " + args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            process.StandardOutput.ReadLine();
            return process;
        }

        /// <summary>The controller stand-in on 127.0.0.1:9620 with a MAC address and the given product.</summary>
        public static Process Controller(string product)
        {
            return Start("controller/controller.py", "0.0=" + product + " 0.13.1=00:11:22:33:44:55 1.1=42");
        }

        /// <summary>A clean registry, then the program's start with these arguments (no dialog).</summary>
        public static IXBERIO.ACAE5Project StartProgram(params string[] args)
        {
            // false: no exception when the key is already absent.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Russound", false);
            IXBERIO.Program.RegistryKey.Close();
            return new IXBERIO.ACAE5Project(args);
        }

        /// <summary>Stops a stand-in.</summary>
        public static void Stop(Process process)
        {
            process.Kill();
            process.WaitForExit();
        }

        /// <summary>Processes window messages until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // The condition is tested once more on return, so a success at the deadline still
            // counts.
            while (!condition() && DateTime.Now < end)
            {
                // Callers run on the UI thread, so window messages are processed only here.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Handles the newest modal window open: the handler fills it and closes it.
        /// Returns the timer; stop it when done.
        /// </summary>
        public static System.Windows.Forms.Timer OnDialog(Action<Form> handler)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            bool busy = false;
            timer.Tick += delegate
            {
                // Keeps a later tick from handing the same dialog to the handler again before the
                // queued call has run.
                if (busy)
                    return;
                // Searched from the newest form down. Forms disabled by a nested modal dialog are
                // skipped, so the innermost dialog is the one handled.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (form.Modal && form.Visible && form.Enabled)
                    {
                        // after the tick: a dialog opened inside a tick would get no ticks
                        busy = true;
                        form.BeginInvoke((MethodInvoker)delegate { busy = false; handler(form); });
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Finds a control of a window by its name.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match. It throws
            // IndexOutOfRangeException if no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
