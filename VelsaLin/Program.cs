/*
 * Starts the application only when no other process with the same name is running. If one is
 * found, it shows a warning message box and exits without opening the main form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace VelsaLin
{
    static class Program
    {
        /// <summary>
        /// Questo è il punto di partenza principale dell'applicazione
        /// </summary>
        [STAThread]
        static void Main()
        {

            if (PriorProcess() != null)
            {
                MessageBox.Show("World of Joysticks Emulator is already running!", "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }

        /// <summary>
        /// Returns the first process that shares this executable's process name but has a different
        /// id. Returns null when this instance is alone.
        /// </summary>
        private static Process PriorProcess()
        {
            Process curr = Process.GetCurrentProcess();
            Process[] procs = Process.GetProcessesByName(curr.ProcessName);
            foreach (Process p in procs)
            {
                if ((p.Id != curr.Id) && (p.ProcessName == curr.ProcessName))
                    return p;
            }
            return null;
        }
    }

}
