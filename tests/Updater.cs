using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FirmwareUpdater.Tests
{
    /// <summary>
    /// Runs Program.Main with the given options on a thread of its own, as the start command does, with a
    /// copy of stubs/boards.txt for MIL and the shutdown stand-in first on PATH.
    /// </summary>
    internal sealed class Updater : IDisposable
    {
        public const string Warning = "MIL Firmware Updater Warning";
        public const string Error = "MIL Firmware Updater Error";
        public const string AppRunningTitle = "Programs Using MIL";
        public const string RebootTitle = "Shut Down to Apply the Firmware";

        public static readonly string Stubs = FindStubs(AppDomain.CurrentDomain.BaseDirectory);
        public readonly string BoardFile = Path.GetTempFileName();
        public readonly string ShutdownLog = Path.GetTempFileName();
        public MILFirmwareUpdater.FirmwareUpdater Form;
        public Process Other;
        private readonly Thread m_Thread;

        static Updater()
        {
            // Mono's X input method crashes when dialogs run on threads other than the window's.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public Updater(params string[] args)
        {
            File.Copy(Path.Combine(Stubs, "boards.txt"), BoardFile, true);
            File.Delete(ShutdownLog);
            Environment.SetEnvironmentVariable("MIL_BOARDS", BoardFile);
            Environment.SetEnvironmentVariable("SHUTDOWN_LOG", ShutdownLog);

            m_Thread = new Thread(() => Program.Main(args));
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            // A silent run may close its window before it is seen.
            Wait(() => (Form = Application.OpenForms.OfType<MILFirmwareUpdater.FirmwareUpdater>().FirstOrDefault()) != null || !m_Thread.IsAlive);
        }

        public DataGridView Grid => (DataGridView)Find("BoardListDGV");
        public bool Closed => m_Thread.Join(10000);

        public Control Find(string sName) => Form.Controls.Find(sName, true)[0];

        /// <summary>
        /// Clicks the button once it can be clicked: the form is disabled until an update has ended.
        /// </summary>
        public void Click(string sButton)
        {
            Wait(() => Ui(() => Find(sButton).CanSelect));
            Ui(() => ((Button)Find(sButton)).PerformClick());
        }

        /// <summary>
        /// Clicks the row's tick box as the user does: the grid toggles it, then raises CellContentClick.
        /// </summary>
        public void Tick(int iRow) => Ui(() =>
        {
            Grid.CurrentCell = Grid.Rows[iRow].Cells[0];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, iRow) });
        });

        public string ShutdownRequest
        {
            get
            {
                Wait(() => File.Exists(ShutdownLog));
                return File.ReadAllText(ShutdownLog).Trim();
            }
        }

        public T Ui<T>(Func<T> oFunc) => (T)Form.Invoke(oFunc);

        public void Ui(Action oAction) => Form.Invoke(oAction);

        /// <summary>
        /// Waits for the grid to be filled, then gives the column's cell values, one a row.
        /// </summary>
        public object[] Column(string sColumn)
        {
            Wait(() => Form.IsHandleCreated && Ui(() => Grid.Rows.Count > 0));
            return Ui(() => Grid.Rows.Cast<DataGridViewRow>().Select(oRow => oRow.Cells[sColumn].Value).ToArray());
        }

        /// <summary>
        /// Waits for the dialog or message box with the given title to be shown.
        /// </summary>
        public Form Dialog(string sTitle)
        {
            Form oDialog = null;
            Wait(() => (oDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(oOpen => oOpen.Text == sTitle && oOpen.Visible)) != null);
            return oDialog;
        }

        /// <summary>
        /// Closes the dialog with oResult, and waits until it is hidden.
        /// </summary>
        public void Answer(string sTitle, DialogResult oResult)
        {
            Form oDialog = Dialog(sTitle);
            oDialog.BeginInvoke((Action)(() => oDialog.DialogResult = oResult));
            Wait(() => !oDialog.Visible);
        }

        /// <summary>
        /// Starts another instance of the program, which loads the MIL library once its window is shown.
        /// </summary>
        public void StartProgramUsingMil()
        {
            Other = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MILFirmwareUpdater.exe") + "\"") { UseShellExecute = false });
            Wait(() => Program.ListProgramsRunningMil().Count > 0);
        }

        public void StopProgramUsingMil()
        {
            Other.Kill();
            Other.WaitForExit();
        }

        public static void Wait(Func<bool> oCondition)
        {
            for (Stopwatch oWatch = Stopwatch.StartNew(); oWatch.ElapsedMilliseconds < 20000; Thread.Sleep(50))
            {
                try
                {
                    if (oCondition())
                    {
                        return;
                    }
                }
                catch (InvalidOperationException)
                {
                    // A form was opened or closed meanwhile.
                }
            }
            throw new TimeoutException("Open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(oOpen => oOpen.Text + (oOpen.Visible ? "" : " (hidden)"))));
        }

        /// <summary>
        /// Ends the other program, cancels any dialog left open, then closes the window.
        /// </summary>
        public void Dispose()
        {
            if (Other != null && !Other.HasExited)
            {
                StopProgramUsingMil();
            }
            foreach (Form oOpen in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (oOpen != Form)
                {
                    oOpen.BeginInvoke((Action)(() => oOpen.DialogResult = DialogResult.Cancel));
                }
            }
            if (m_Thread.IsAlive)
            {
                Form.BeginInvoke((Action)Form.Close);
            }
            m_Thread.Join(10000);
            File.Delete(BoardFile);
            File.Delete(ShutdownLog);
        }

        private static string FindStubs(string sFolder)
        {
            string sStubs = Path.Combine(sFolder, "stubs");
            return File.Exists(Path.Combine(sStubs, "boards.txt")) ? sStubs : FindStubs(Path.GetDirectoryName(sFolder));
        }
    }
}
