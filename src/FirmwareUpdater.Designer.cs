namespace MILFirmwareUpdater
{
    partial class FirmwareUpdater
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView BoardListDGV;
        private System.Windows.Forms.CheckBox ShutdownChk;
        private System.Windows.Forms.Button UpdateBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button CheckAllBtn;
        private System.Windows.Forms.Button UncheckAllBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn UpdateFirmwareChk;
        private System.Windows.Forms.DataGridViewTextBoxColumn BoardName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNb;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdater));
            this.BoardListDGV = new System.Windows.Forms.DataGridView();
            this.UpdateFirmwareChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BoardName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShutdownChk = new System.Windows.Forms.CheckBox();
            this.UpdateBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.CheckAllBtn = new System.Windows.Forms.Button();
            this.UncheckAllBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.BoardListDGV)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BoardListDGV
            // 
            this.BoardListDGV.AllowUserToAddRows = false;
            this.BoardListDGV.AllowUserToDeleteRows = false;
            this.BoardListDGV.AllowUserToOrderColumns = true;
            this.BoardListDGV.AllowUserToResizeRows = false;
            this.BoardListDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BoardListDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.BoardListDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UpdateFirmwareChk,
            this.BoardName,
            this.SerialNb,
            this.Status});
            this.tableLayoutPanel1.SetColumnSpan(this.BoardListDGV, 3);
            this.BoardListDGV.Location = new System.Drawing.Point(3, 3);
            this.BoardListDGV.MinimumSize = new System.Drawing.Size(425, 125);
            this.BoardListDGV.MultiSelect = false;
            this.BoardListDGV.Name = "BoardListDGV";
            this.BoardListDGV.RowHeadersVisible = false;
            this.BoardListDGV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BoardListDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.BoardListDGV.Size = new System.Drawing.Size(781, 265);
            this.BoardListDGV.StandardTab = true;
            this.BoardListDGV.TabIndex = 0;
            this.BoardListDGV.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.BoardListDGV_CellValueChanged);
            this.BoardListDGV.CurrentCellDirtyStateChanged += new System.EventHandler(this.BoardListDGV_CurrentCellDirtyStateChange);
            this.BoardListDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.BoardListDGV_CurrentCellDirtyStateChange);
            this.BoardListDGV.SelectionChanged += new System.EventHandler(this.BoardListDGV_SelectionChanged);
            // 
            // UpdateFirmwareChk
            // 
            this.UpdateFirmwareChk.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.UpdateFirmwareChk.HeaderText = "Update Firmware?";
            this.UpdateFirmwareChk.MinimumWidth = 75;
            this.UpdateFirmwareChk.Name = "UpdateFirmwareChk";
            this.UpdateFirmwareChk.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.UpdateFirmwareChk.Width = 75;
            // 
            // BoardName
            // 
            this.BoardName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.BoardName.HeaderText = "Board Name";
            this.BoardName.MinimumWidth = 150;
            this.BoardName.Name = "BoardName";
            this.BoardName.ReadOnly = true;
            // 
            // SerialNb
            // 
            this.SerialNb.HeaderText = "Serial #";
            this.SerialNb.MinimumWidth = 100;
            this.SerialNb.Name = "SerialNb";
            this.SerialNb.ReadOnly = true;
            this.SerialNb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SerialNb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.MinimumWidth = 100;
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ShutdownChk
            // 
            this.ShutdownChk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ShutdownChk.AutoSize = true;
            this.ShutdownChk.Location = new System.Drawing.Point(455, 306);
            this.ShutdownChk.Name = "ShutdownChk";
            this.ShutdownChk.Size = new System.Drawing.Size(155, 17);
            this.ShutdownChk.TabIndex = 3;
            this.ShutdownChk.Text = "&Shutdown when completed";
            this.ShutdownChk.UseVisualStyleBackColor = true;
            this.ShutdownChk.CheckedChanged += new System.EventHandler(this.ShutdownChk_CheckedChanged);
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdateBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.UpdateBtn.Enabled = false;
            this.UpdateBtn.Location = new System.Drawing.Point(616, 302);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(75, 23);
            this.UpdateBtn.TabIndex = 0;
            this.UpdateBtn.Text = "&Update...";
            this.UpdateBtn.UseVisualStyleBackColor = true;
            this.UpdateBtn.Click += new System.EventHandler(this.UpgradeBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(697, 302);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 1;
            this.CloseBtn.Text = "&Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // CheckAllBtn
            // 
            this.CheckAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckAllBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CheckAllBtn.Location = new System.Drawing.Point(3, 275);
            this.CheckAllBtn.Name = "CheckAllBtn";
            this.CheckAllBtn.Size = new System.Drawing.Size(74, 23);
            this.CheckAllBtn.TabIndex = 1;
            this.CheckAllBtn.Text = "Check&All";
            this.CheckAllBtn.UseVisualStyleBackColor = true;
            this.CheckAllBtn.Click += new System.EventHandler(this.CheckAllBtn_Click);
            // 
            // UncheckAllBtn
            // 
            this.UncheckAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UncheckAllBtn.Location = new System.Drawing.Point(83, 275);
            this.UncheckAllBtn.Name = "UncheckAllBtn";
            this.UncheckAllBtn.Size = new System.Drawing.Size(74, 23);
            this.UncheckAllBtn.TabIndex = 2;
            this.UncheckAllBtn.Text = "Uncheck All";
            this.UncheckAllBtn.UseVisualStyleBackColor = true;
            this.UncheckAllBtn.Click += new System.EventHandler(this.UncheckAllBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.BoardListDGV, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.CheckAllBtn, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.UncheckAllBtn, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-2, -1);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(425, 150);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(787, 301);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // FirmwareUpdater
            // 
            this.AcceptButton = this.UpdateBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(784, 337);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.UpdateBtn);
            this.Controls.Add(this.ShutdownChk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(475, 275);
            this.Name = "FirmwareUpdater";
            this.Text = "MIL Firmware Updater";
            this.Shown += new System.EventHandler(this.FirmwareUpdater_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.BoardListDGV)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
