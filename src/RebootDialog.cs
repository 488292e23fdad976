using System.Windows.Forms;

namespace FirmwareUpdater
{
    /// <summary>
    /// Says that the new firmware takes effect once the PC is shut down; OK shuts it down now, Cancel
    /// leaves that for later.
    /// </summary>
    public partial class RebootDialog : Form
    {
        #region Constructor...

        public RebootDialog()
        {
            InitializeComponent();
        }

        #endregion
    }
}
