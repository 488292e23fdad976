using System.Windows.Forms;

namespace FirmwareUpdater
{
    /// <summary>
    /// Lists the other programs that have MIL loaded; OK goes on with the update, Cancel stops it.
    /// </summary>
    public partial class AppRunning : Form
    {
        #region Constructor...

        public AppRunning()
        {
            InitializeComponent();
            ProgramsLst.Items.AddRange(Program.ListProgramsRunningMil().ToArray());
        }

        #endregion
    }
}
