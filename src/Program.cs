using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace FirmwareUpdater
{
    public static class Program
    {
        #region Private variables...

        private static Thread m_MainThread;

        #endregion

        #region Public functions...

        /// <summary>
        /// Options, in any case: /shutdown shuts the PC down once the update is done, /silent updates
        /// the checked boards with no dialog, /list writes the boards to standard output. Others are
        /// ignored.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            bool bForceShutdown = false;
            bool bSilent = false;
            bool bOutputList = false;

            foreach (string sArg in args)
            {
                switch (sArg.ToLowerInvariant())
                {
                    case "/shutdown":
                        bForceShutdown = true;
                        break;
                    case "/silent":
                        bSilent = true;
                        break;
                    case "/list":
                        bOutputList = true;
                        break;
                }
            }

            m_MainThread = Thread.CurrentThread;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MILFirmwareUpdater.FirmwareUpdater(bForceShutdown, bSilent, bOutputList));
        }

        /// <summary>
        /// True on the thread that ran Main, which owns the window.
        /// </summary>
        public static bool IsRunningOnMainThread()
        {
            return Thread.CurrentThread == m_MainThread;
        }

        /// <summary>
        /// The names of the other running programs that have the MIL library loaded. Programs whose
        /// modules cannot be read are left out.
        /// </summary>
        public static List<string> ListProgramsRunningMil()
        {
            List<string> oPrograms = new List<string>();
            int iOwnId = Process.GetCurrentProcess().Id;

            foreach (Process oProcess in Process.GetProcesses())
            {
                try
                {
                    if (oProcess.Id == iOwnId)
                    {
                        continue;
                    }
                    foreach (ProcessModule oModule in oProcess.Modules)
                    {
                        if (string.Equals(oModule.ModuleName, "mil.dll", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(oModule.ModuleName, "Matrox.MatroxImagingLibrary.dll", StringComparison.OrdinalIgnoreCase))
                        {
                            oPrograms.Add(oProcess.ProcessName);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // The process ended, or its modules cannot be read.
                }
            }
            return oPrograms;
        }

        #endregion
    }
}
