/*
 * Each test starts the updater through the Updater helper with the given command-line options,
 * then drives it as a user would: it reads grid columns, clicks buttons, ticks rows and answers
 * dialogs by their title. It checks the results in the grid, in the board file that MIL reads and
 * rewrites, and in the shutdown request. The tests listed under Jobs cover whole runs. The tests
 * listed under Rules cover the Orion HD grouping, cancelling, and write failures. The board data
 * yields six rows: one up-to-date board first, then a Radient board, then four Orion HD boards,
 * all five of which need an update.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FirmwareUpdater.Tests
{
    public class FirmwareUpdaterTests
    {
        /// <summary>
        /// BoardName of the Radient board: its descriptor plus " M_DEV" plus its device number, as
        /// the BoardInfo constructor builds it. It is matched against the standard output and
        /// standard error text.
        /// </summary>
        private const string Radient = "M_SYSTEM_RADIENT M_DEV0";
        /// <summary>
        /// Expected tick per row after loading: BoardInfo checks a board exactly when its update is
        /// required, so only the up-to-date row 0 starts unticked.
        /// </summary>
        private static readonly object[] Required = { false, true, true, true, true, true };

        #region Jobs...

        [Fact]
        public void Start_ReadsOptionsInAnyCaseAndIgnoresOthers()
        {
            // Main lowercases each option, so "/SHUTDOWN" and "/Silent" still match, while
            // "/other" matches no case and is dropped. The run must end closed, with the firmware
            // written and the same "shutdown /s /t 0" command line that BoardList.Shutdown starts.
            using (Updater oUpdater = new Updater("/SHUTDOWN", "/Silent", "/other"))
            {
                Assert.True(oUpdater.Closed);
                Assert.Equal("shutdown /s /t 0", oUpdater.ShutdownRequest);
                Assert.DoesNotContain("3.0", File.ReadAllText(oUpdater.BoardFile));
            }
        }

        [Fact]
        public void ListBoards_ShowsStatusAndChecksThoseRequiringUpdate()
        {
            using (Updater oUpdater = new Updater())
            {
                // Rows come in the order GenerateBoardList adds them: systems in the order the
                // board file first names them, then devices by number.
                Assert.Equal(new object[] { "SOL0412", "RAD1187", "ORH3301", "ORH3302", "ORH3303", "ORH3304" }, oUpdater.Column("SerialNb"));
                // Names must not repeat, because the form finds each board's row by its BoardName.
                Assert.Equal(6, oUpdater.Column("BoardName").Distinct().Count());
                // The grid shows readable status texts, not the UpdateStatus names that the /list
                // output uses.
                Assert.Equal(new object[] { "Up-to-date", "Update Required", "Update Required", "Update Required", "Update Required", "Update Required" }, oUpdater.Column("Status"));
                Assert.Equal(Required, oUpdater.Column("UpdateFirmwareChk"));
                oUpdater.Ui(() =>
                {
                    Assert.Equal(Color.Lime, oUpdater.Grid.Rows[0].Cells["Status"].Style.BackColor);
                    Assert.Equal(Color.Red, oUpdater.Grid.Rows[1].Cells["Status"].Style.BackColor);
                    // An up-to-date row is read-only, so it cannot be ticked; a row that needs an
                    // update stays editable.
                    Assert.True(oUpdater.Grid.Rows[0].ReadOnly);
                    Assert.False(oUpdater.Grid.Rows[1].ReadOnly);
                    Assert.True(oUpdater.Find("UpdateBtn").Enabled);
                });
            }
        }

        [Fact]
        public void ListOption_WritesEachBoardToStandardOutput()
        {
            TextWriter oOut = Console.Out;
            StringWriter oList = new StringWriter();
            Console.SetOut(oList);
            try
            {
                using (Updater oUpdater = new Updater("/LIST"))
                {
                    oUpdater.Column("BoardName");
                }
            }
            finally
            {
                Console.SetOut(oOut);
            }
            string[] oLines = oList.ToString().Trim().Split('\n');
            Assert.Equal(6, oLines.Length);
            Assert.Equal(Radient + "\tRAD1187\tREQUIRE_UPDATE", oLines[1].Trim());
        }

        [Fact]
        public void ChooseBoards_UpdateIsEnabledOnlyWhileARowIsTicked()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                oUpdater.Click("UncheckAllBtn");
                Assert.Equal(new object[] { false, false, false, false, false, false }, oUpdater.Column("UpdateFirmwareChk"));
                Assert.False(oUpdater.Ui(() => oUpdater.Find("UpdateBtn").Enabled));

                oUpdater.Tick(1);
                Assert.Equal(new object[] { false, true, false, false, false, false }, oUpdater.Column("UpdateFirmwareChk"));
                Assert.True(oUpdater.Ui(() => oUpdater.Find("UpdateBtn").Enabled));

                // Ticking the same row a second time clears it, so no row is ticked and Update is
                // disabled again.
                oUpdater.Tick(1);
                Assert.False(oUpdater.Ui(() => oUpdater.Find("UpdateBtn").Enabled));

                oUpdater.Click("CheckAllBtn");
                // Check All ticks only the boards that need an update, so it gives Required rather
                // than all true.
                Assert.Equal(Required, oUpdater.Column("UpdateFirmwareChk"));
                Assert.True(oUpdater.Ui(() => oUpdater.Find("UpdateBtn").Enabled));
            }
        }

        [Fact]
        public void Update_WithMilInUse_AsksThenWritesFirmwareAndShutsDown()
        {
            using (Updater oUpdater = new Updater())
            {
                // Another process with MIL loaded must be found by ListProgramsRunningMil, so the
                // AppRunning dialog opens before the warning.
                oUpdater.StartProgramUsingMil();
                oUpdater.Column("BoardName");
                // A second click, as in a double click, starts no second update.
                oUpdater.Ui(() => { Button oUpdate = (Button)oUpdater.Find("UpdateBtn"); oUpdate.PerformClick(); oUpdate.PerformClick(); });
                Assert.NotEmpty(((ListBox)oUpdater.Dialog(Updater.AppRunningTitle).Controls.Find("ProgramsLst", true)[0]).Items);
                oUpdater.Answer(Updater.AppRunningTitle, DialogResult.OK);
                oUpdater.Answer(Updater.Warning, DialogResult.OK);

                oUpdater.Dialog(Updater.RebootTitle);
                // The reboot prompt must be the only extra form left visible. This proves the
                // second click opened no second prompt chain.
                Assert.Equal(new[] { Updater.RebootTitle }, oUpdater.Ui(() => Application.OpenForms.Cast<Form>().Where(oOpen => oOpen.Visible && oOpen != oUpdater.Form).Select(oOpen => oOpen.Text).ToArray()));
                Assert.Equal(new object[] { "Up-to-date", "Updated", "Updated", "Updated", "Updated", "Updated" }, oUpdater.Column("Status"));
                // Close stays disabled while the reboot prompt waits for an answer.
                Assert.False(oUpdater.Ui(() => oUpdater.Find("CloseBtn").Enabled));
                Assert.DoesNotContain("1.4", File.ReadAllText(oUpdater.BoardFile));
                oUpdater.Answer(Updater.RebootTitle, DialogResult.OK);

                Assert.True(oUpdater.Closed);
                Assert.Equal("shutdown /s /t 0", oUpdater.ShutdownRequest);
            }
        }

        [Fact]
        public void ShutdownWhenCompleted_ShutsDownAfterTheUpdateAndCloses()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                // With Shutdown When Complete ticked, the test answers only the warning: no reboot
                // prompt is expected before the shutdown and close.
                oUpdater.Ui(() => ((CheckBox)oUpdater.Find("ShutdownChk")).Checked = true);
                oUpdater.Click("UpdateBtn");
                oUpdater.Answer(Updater.Warning, DialogResult.OK);

                Assert.True(oUpdater.Closed);
                Assert.Equal("shutdown /s /t 0", oUpdater.ShutdownRequest);
                Assert.DoesNotContain("3.0", File.ReadAllText(oUpdater.BoardFile));
            }
        }

        [Fact]
        public void Silent_UpdatesTickedBoardsWithNoBoxThenCloses()
        {
            using (Updater oUpdater = new Updater("/silent"))
            {
                Assert.True(oUpdater.Closed);
                Assert.DoesNotContain("1.4", File.ReadAllText(oUpdater.BoardFile));
                // /silent without /shutdown must end with no shutdown requested.
                Assert.False(File.Exists(oUpdater.ShutdownLog));
            }
        }

        [Fact]
        public void Close_ClosesTheWindow()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                oUpdater.Click("CloseBtn");
                Assert.True(oUpdater.Closed);
            }
        }

        #endregion

        #region Rules...

        [Fact]
        public void OrionHd_TickingOneTicksAllFour()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                oUpdater.Click("UncheckAllBtn");
                // Row 3 is an Orion HD board, so ticking it also ticks rows 2 to 5.
                oUpdater.Tick(3);
                Assert.Equal(new object[] { false, false, true, true, true, true }, oUpdater.Column("UpdateFirmwareChk"));
            }
        }

        [Fact]
        public void Update_CancelInEitherPromptStops_CancelAfterUpdateKeepsWindowOpen()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.StartProgramUsingMil();
                oUpdater.Column("BoardName");
                oUpdater.Click("UpdateBtn");
                oUpdater.Answer(Updater.AppRunningTitle, DialogResult.Cancel);
                oUpdater.Click("UpdateBtn");
                oUpdater.Answer(Updater.AppRunningTitle, DialogResult.OK);
                oUpdater.Answer(Updater.Warning, DialogResult.Cancel);
                Thread.Sleep(500);
                // Cancelling either prompt writes nothing: the ticks stay as loaded, whereas an
                // update would untick the boards it wrote.
                Assert.Equal(Required, oUpdater.Column("UpdateFirmwareChk"));
                oUpdater.StopProgramUsingMil();

                oUpdater.Click("UpdateBtn");
                oUpdater.Answer(Updater.Warning, DialogResult.OK);
                oUpdater.Answer(Updater.RebootTitle, DialogResult.Cancel);
                Thread.Sleep(500);
                // Cancel on the reboot prompt leaves the window open and usable, and no shutdown
                // is requested.
                Assert.True(oUpdater.Ui(() => oUpdater.Form.Visible && oUpdater.Find("CloseBtn").Enabled));
                Assert.False(File.Exists(oUpdater.ShutdownLog));
            }
        }

        [Fact]
        public void FailedWrite_KeepsUpdateRequiredAndIsReportedInABox()
        {
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                // UpdateSelectedBoards calls MappAlloc, which reads the file again, so the Radient
                // board is now missing there. MsysAlloc then gives M_NULL, and that board stays at
                // REQUIRE_UPDATE and is named in the error box. The other boards still open,
                // because MsysAlloc looks each one up by descriptor and device rather than by
                // line.
                File.WriteAllLines(oUpdater.BoardFile, File.ReadAllLines(oUpdater.BoardFile).Where(sLine => !sLine.Contains("RADIENT")));
                oUpdater.Click("UpdateBtn");
                oUpdater.Answer(Updater.Warning, DialogResult.OK);
                oUpdater.Answer(Updater.Error, DialogResult.OK);
                oUpdater.Answer(Updater.RebootTitle, DialogResult.Cancel);
                Assert.Equal(new object[] { "Up-to-date", "Update Required", "Updated", "Updated", "Updated", "Updated" }, oUpdater.Column("Status"));
                // Boards that were written end unticked; the board whose write failed keeps its
                // tick.
                Assert.Equal(new object[] { false, true, false, false, false, false }, oUpdater.Column("UpdateFirmwareChk"));
            }
        }

        [Fact]
        public void FailedWrite_InSilentMode_IsNamedOnStandardErrorWithNoBox()
        {
            TextWriter oError = Console.Error;
            StringWriter oReport = new StringWriter();
            using (Updater oUpdater = new Updater())
            {
                oUpdater.Column("BoardName");
                // With the file emptied, every ticked board fails to open. Calling
                // UpdateSelectedBoards(true) directly sends the failure list to standard error
                // instead of to a box.
                File.WriteAllText(oUpdater.BoardFile, "");
                Thread oUpdate = new Thread(() => oUpdater.Form.m_BoardList.UpdateSelectedBoards(true));
                Console.SetError(oReport);
                oUpdate.Start();
                // The update thread calls Invoke on the form, so the join has a time limit: if the
                // form never serves those calls, the test fails instead of hanging.
                bool bEnded = oUpdate.Join(10000);
                Console.SetError(oError);
                Assert.True(bEnded);
            }
            // The report holds the error lines from MsysAlloc and the failure list, and both name
            // the Radient board.
            Assert.Contains(Radient, oReport.ToString());
        }

        #endregion
    }
}
