namespace FirmwareUpdater
{
    partial class AppRunning
    {
        private System.Windows.Forms.Label MessageLbl;
        private System.Windows.Forms.ListBox ProgramsLst;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageLbl = new System.Windows.Forms.Label();
            this.ProgramsLst = new System.Windows.Forms.ListBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLbl
            // 
            this.MessageLbl.Location = new System.Drawing.Point(12, 9);
            this.MessageLbl.Name = "MessageLbl";
            this.MessageLbl.Size = new System.Drawing.Size(360, 30);
            this.MessageLbl.Text = "These programs use MIL. Close them before the firmware is updated.";
            // 
            // ProgramsLst
            // 
            this.ProgramsLst.Location = new System.Drawing.Point(12, 42);
            this.ProgramsLst.Name = "ProgramsLst";
            this.ProgramsLst.Size = new System.Drawing.Size(360, 95);
            this.ProgramsLst.TabIndex = 2;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(216, 146);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "&OK";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(297, 146);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "&Cancel";
            // 
            // AppRunning
            // 
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(384, 181);
            this.Controls.Add(this.MessageLbl);
            this.Controls.Add(this.ProgramsLst);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppRunning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Programs Using MIL";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
