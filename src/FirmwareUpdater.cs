/*
 * Shows the boards held by a BoardList in a grid, lets the user pick which ones to update, and
 * runs the update on a worker thread. On Shown, FillTable adds one row per BoardInfo, and
 * UpdateItems and UpdateItem copy each board's state into the row whose BoardName cell matches its
 * name. Check edits in the grid flow back into BoardInfo.UpdateChecked through CellValueChanged.
 * UpgradeBtn_Click disables the form and starts UpdateSelectedBoards, which confirms with the user
 * unless silent, updates, optionally shuts down, then re-enables and possibly closes the form.
 * Helpers called from that thread re-queue themselves on the UI thread with BeginInvoke whenever
 * Program.IsRunningOnMainThread is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Matrox.MatroxImagingLibrary;
using FirmwareUpdater;

namespace MILFirmwareUpdater
{
    public partial class FirmwareUpdater : Form
    {
        #region Public variables...

        /// <summary>
        /// Shared by the UI handlers and the worker thread; grid rows are tied to its BoardInfo
        /// entries only by board name.
        /// </summary>
        public BoardList m_BoardList;
        /// <summary>
        /// When true, Shown starts the update by itself, the confirmation and reboot dialogs are
        /// skipped, and the form closes once the update ends.
        /// </summary>
        public bool m_Silent;
        public bool m_OutputList;

        #endregion

        #region Constructor...

        public FirmwareUpdater(bool bForceShutdown, bool bSilent, bool bOutputList)
        {
            m_Silent = bSilent;
            m_OutputList = bOutputList;
            // ShutdownChk only shows this flag once UpdateItems runs, which FillTable does on
            // Shown.
            m_BoardList = new BoardList(this);
            m_BoardList.ShutdownWhenComplete = bForceShutdown;

            InitializeComponent();
        }
        #endregion

        #region Winform event functions...

        /// <summary>
        /// Runs once the form is visible. PerformClick raises Click only when the button can be
        /// selected, so silent mode starts an update only if a checked row enabled UpdateBtn
        /// through CellValueChanged during FillTable.
        /// </summary>
        private void FirmwareUpdater_Shown(object sender, EventArgs e)
        {
            FillTable();
            UpdateBtn.Focus();
            
            if (m_Silent)
            {
                UpdateBtn.PerformClick();
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void UpgradeBtn_Click(object sender, EventArgs e)
        {
            // The update runs off the UI thread, so every control change it makes goes through the
            // BeginInvoke helpers below. Its dialogs are not modal to this form, so the form stays
            // disabled until the update ends, and a second click cannot start a second update.
            Enable(false);
            Thread oThread = new Thread(UpdateSelectedBoards);
            oThread.Start();
        }

        /// <summary>
        /// Closes only when value is true. Called from the worker, it queues itself with the same
        /// argument and the main-thread branch then runs.
        /// </summary>
        public void CloseUpdater(bool value)
        {
            if (Program.IsRunningOnMainThread())
            {
                if (value) Close();
            }
            else
            {
                CloseUpdaterDelegate d = new CloseUpdaterDelegate(CloseUpdater);
                // BeginInvoke does not wait, so the worker thread ends without blocking on the UI.
                BeginInvoke(d, new object[] { value });
            }
        }

        public delegate void CloseUpdaterDelegate(bool value);

        private delegate void SetEnabledCallback(bool Value);
        /// <summary>
        /// Setting Enabled on the form disables every child control at once.
        /// </summary>
        private void Enable(bool value)
        {
            if (Program.IsRunningOnMainThread())
            {
                Enabled = value;
            }
            else
            {
                SetEnabledCallback d = new SetEnabledCallback(Enable);
                BeginInvoke(d, new object[] { value });
            }
        }

        /// <summary>
        /// Runs on the worker thread. bExit starts true when a shutdown was requested or in silent
        /// mode, and becomes true if the user accepts the reboot dialog.
        /// </summary>
        private void UpdateSelectedBoards()
        {
            DialogResult oRes = DialogResult.OK;
            bool bExit = m_BoardList.ShutdownWhenComplete || m_Silent;
            if (!m_Silent)
            {
                // If any program using MIL is found, the AppRunning dialog must return OK before
                // the warning is shown.
                List<string> oProgList = Program.ListProgramsRunningMil();

                if (oProgList.Count >= 1)
                {
                    AppRunning oAppDlg = new AppRunning();
                    oRes = oAppDlg.ShowDialog();
                }
                if (oRes == DialogResult.OK)
                {
                    // Cancel here leaves oRes not OK, so no board is updated and the method goes
                    // straight to re-enabling and CloseUpdater.
                    oRes = MessageBox.Show("Important!\n\nYou must close all currently running programs before continuing.\nDisregarding this warning can lead to corrupted firmware.", "MIL Firmware Updater Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }

            if (oRes == DialogResult.OK)
            {
                // Disables the controls one by one as well, so they stay disabled after
                // Enable(true) until EnableWindowComponents(true) is queued.
                EnableWindowComponents(false);
                m_BoardList.UpdateSelectedBoards(m_Silent);

                // A requested shutdown runs without asking. Otherwise, outside silent mode, the
                // reboot dialog decides whether to shut down and close.
                if (m_BoardList.ShutdownWhenComplete)
                {
                    m_BoardList.Shutdown();
                }
                else if (!m_Silent)
                {
                    RebootDialog oReboot = new RebootDialog();
                    DialogResult res = oReboot.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        m_BoardList.Shutdown();
                        bExit = true;
                    }
                }
                // Both calls are queued on the UI thread in this order, so the controls are
                // re-enabled before the form and before any close.
                EnableWindowComponents(true);
            }
            Enable(true);
            CloseUpdater(bExit);
        }

        private delegate void EnableWindowComponentsDelegate(bool bEnable);
        /// <summary>
        /// tableLayoutPanel1 holds the grid and the check-all and uncheck-all buttons, so disabling
        /// it covers them.
        /// </summary>
        private void EnableWindowComponents(bool bEnable)
        {
            if (Program.IsRunningOnMainThread())
            {
                tableLayoutPanel1.Enabled = bEnable;
                CloseBtn.Enabled = bEnable;
                UpdateBtn.Enabled = bEnable;
                ShutdownChk.Enabled = bEnable;
            }
            else
            {
                EnableWindowComponentsDelegate d = new EnableWindowComponentsDelegate(EnableWindowComponents);
                BeginInvoke(d, new object[] { bEnable });
            }
        }

        /// <summary>
        /// Also fires when UpdateItems sets Checked, which writes back the value already in
        /// m_BoardList.
        /// </summary>
        private void ShutdownChk_CheckedChanged(object sender, EventArgs e)
        {
            m_BoardList.ShutdownWhenComplete = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Commits the edit as soon as a checkbox is toggled, so CellValueChanged fires at once
        /// instead of when the cell loses focus. Mono raises only CellContentClick for a toggled
        /// checkbox, without marking the cell dirty, so that event comes here too.
        /// </summary>
        private void BoardListDGV_CurrentCellDirtyStateChange(object sender, EventArgs e)
        {
            // The edit-mode test covers the Mono path, where the cell is not marked dirty.
            if (BoardListDGV.IsCurrentCellDirty || BoardListDGV.IsCurrentCellInEditMode)
            {
                BoardListDGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void BoardListDGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 for the row or column, so they are ignored.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // ColumnIndex is the collection index, so user column reordering does not change it.
                if (e.ColumnIndex == UpdateFirmwareChk.Index)
                {
                    DataGridViewCell oCell;
                    bool bCheckRelatedBoards;
                    bool bCheckRelatedBoardsValue;

                    // Each board whose name matches the edited row takes the cell's value. For an
                    // M_SYSTEM_ORION_HD board the value also goes to SetBoardUpdate with its
                    // descriptor, and UpdateItems writes it into the rows. Those writes raise
                    // CellValueChanged again, which stops once UpdateItem finds every cell already
                    // holds the right value.
                    foreach (BoardInfo oBoard in m_BoardList)
                    {
                        oCell = BoardListDGV.Rows[e.RowIndex].Cells["BoardName"];
                        bCheckRelatedBoards = false;
                        bCheckRelatedBoardsValue = false;
                        
                        if (oCell.Value != null && oCell.Value.ToString() == oBoard.BoardName)
                        {
                            // The Orion-HD series is a special case. The four boards share the same flash memory. 
                            // Thus if one Orion board is checked, all four need to be checked.
                            if (oBoard.BoardDescriptor == "M_SYSTEM_ORION_HD")
                            {
                                bCheckRelatedBoards = true;
                                // The cast requires a bool, which UpdateItem always writes into
                                // this column.
                                bCheckRelatedBoardsValue = (bool)BoardListDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                            }

                            oBoard.UpdateChecked = (bool)BoardListDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        }

                        if (bCheckRelatedBoards)
                        {
                            m_BoardList.SetBoardUpdate(bCheckRelatedBoardsValue, oBoard.BoardDescriptor);

                            // Update UI
                            this.UpdateItems();
                        }
                    }

                    // Update update button enable status
                    bool bEnable = false;
                    // UpdateBtn is enabled as soon as any row is checked. With no rows checked it
                    // stays disabled.
                    foreach(DataGridViewRow oRow in BoardListDGV.Rows)
                    {
                        if ((bool)oRow.Cells["UpdateFirmwareChk"].Value)
                        {
                            bEnable = true;
                            break;
                        }
                    }
                    UpdateBtn.Enabled = bEnable;
                }
            }
        }

        private void BoardListDGV_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing on every selection change keeps any row from showing as selected.
            BoardListDGV.ClearSelection();
        }

        private void CheckAllBtn_Click(object sender, EventArgs e)
        {
            // The change is made on the BoardInfo objects, and UpdateItems then shows it in the
            // grid, where only rows that require an update appear checked.
            m_BoardList.SetBoardUpdate(true, "");
            this.UpdateItems();
        }

        private void UncheckAllBtn_Click(object sender, EventArgs e)
        {
            m_BoardList.SetBoardUpdate(false, "");
            this.UpdateItems();
        }

        #endregion

        #region Functions used to update board information...

        /// <summary>
        /// CP_NOCLOSE_BUTTON is added to the window class style to disable the title-bar close
        /// button, leaving CloseBtn and CloseUpdater to close the form.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parameters = base.CreateParams;
                const int CP_NOCLOSE_BUTTON = 0x200;
                parameters.ClassStyle = parameters.ClassStyle | CP_NOCLOSE_BUTTON;
                return parameters;
            }
        }

        /// <summary>
        /// Compares every board with every row by name, and all matching rows are rewritten. When
        /// FillTable first calls it the grid has no rows yet, so only the shutdown checkbox and the
        /// repaint take effect.
        /// </summary>
        public void UpdateItems()
        {
            foreach (BoardInfo itBoard in m_BoardList)
            {
                // For each Mil board in BoardList.
                foreach (DataGridViewRow itBoardRow in BoardListDGV.Rows)
                {
                    // Find the corresponding row in the DataGridView
                    // (using the board name to do so)
                    if (itBoardRow.Cells["BoardName"].Value.ToString() == itBoard.BoardName)
                    {
                        // Update the row.
                        UpdateItem(itBoard, itBoardRow, false);
                    }
                }
            }
            // Update shutdown checkbox
            ShutdownChk.Checked = m_BoardList.ShutdownWhenComplete;
            // The row updates skip their own refresh, so one repaint here covers them all.
            this.Refresh();
        }

        private void UpdateItem(BoardInfo bInfo, DataGridViewRow bRow, bool? bRefresh = true)
        {
            // A row shows as checked only if the board needs an update and was selected. The cell is
            // written only when that changes: Mono raises CellValueChanged even for the same value.
            if (!Equals(bRow.Cells["UpdateFirmwareChk"].Value, bInfo.UpdateRequired && bInfo.UpdateChecked))
                bRow.Cells["UpdateFirmwareChk"].Value = (bInfo.UpdateRequired && bInfo.UpdateChecked);
            // Example: UpdateRequired false with UpdateChecked true gives an unchecked cell, and
            // the row is then made read-only so it cannot be checked.
            SetBoardStatus(bRow, bInfo.Status);
            bRow.Cells["BoardName"].Value = bInfo.BoardName;
            bRow.Cells["SerialNb"].Value = bInfo.SerialNb;
            if (bRefresh == true)
                bRow.DataGridView.Refresh();
            // Set last, so boards that need no update cannot be toggled from the grid.
            bRow.ReadOnly = !bInfo.UpdateRequired;
        }

        /// <summary>
        /// Changes only the Status cell of each row whose name matches; the other cells are left as
        /// they are.
        /// </summary>
        private void UpdateBoardStatus(string boardName, UpdateStatus status)
        {
            // For each row in BoardListDGV.
            foreach (DataGridViewRow itBoardRow in BoardListDGV.Rows)
            {
                // Find the corresponding row in the DataGridView
                // (using the board name to do so)
                if (itBoardRow.Cells["BoardName"].Value.ToString() == boardName)
                {
                    // Update status cell.
                    SetBoardStatus(itBoardRow, status);
                }
            }
        }
        /// <summary>
        /// UPDATING leaves the previous back color in place, and any status without a case leaves
        /// the cell unchanged.
        /// </summary>
        private void SetBoardStatus(DataGridViewRow bRow, UpdateStatus status)
        {
            DataGridViewCell c = bRow.Cells["Status"];
            switch (status)
            {
                case UpdateStatus.REQUIRE_UPDATE:
                    c.Value = "Update Required";
                    c.Style.BackColor = Color.Red;
                    break;
                case UpdateStatus.UP_TO_DATE:
                    c.Value = "Up-to-date";
                    c.Style.BackColor = Color.Lime;
                    break;
                case UpdateStatus.UPDATED:
                    c.Value = "Updated";
                    c.Style.BackColor = Color.Orange;
                    break;
                case UpdateStatus.UPDATING:
                    c.Value = "Updating ...";
                    break;
            }
        }

        /// <summary>
        /// The list must be generated before rows are added. The final UpdateItems pass rewrites
        /// every row from the finished list.
        /// </summary>
        private void FillTable()
        {
            UpdateItems();
            m_BoardList.GenerateBoardList(m_OutputList);

            foreach (BoardInfo itBoard in m_BoardList)
            {
                // Adds one empty row at the end, which UpdateItem fills next.
                BoardListDGV.Rows.Insert(BoardListDGV.Rows.Count, 1);

                // Uses the default bRefresh, so the grid repaints after each row is filled.
                UpdateItem(itBoard, BoardListDGV.Rows[BoardListDGV.Rows.Count - 1]);
            }

            // Update serial numbers.
            UpdateItems();
        }

        #endregion

        // Override dispose
        #region Windows Forms Designer generated function...

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing and not null; the base class then frees
            // the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
