using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Matrox.MatroxImagingLibrary;

namespace FirmwareUpdater
{
    /// <summary>
    /// The MIL boards installed in the PC, and the firmware update of those the user checked.
    /// </summary>
    public class BoardList : List<BoardInfo>
    {
        #region Private variables...

        private MILFirmwareUpdater.FirmwareUpdater m_Form;

        #endregion

        #region Public properties...

        public bool ShutdownWhenComplete { get; set; }

        #endregion

        #region Constructor...

        public BoardList(MILFirmwareUpdater.FirmwareUpdater oForm)
        {
            m_Form = oForm;
        }

        #endregion

        #region Public functions...

        /// <summary>
        /// Asks MIL for every device of every installed system but the host, with its serial number and
        /// whether its firmware needs updating. With bOutputList, each board is also written to standard
        /// output, one a line.
        /// </summary>
        public void GenerateBoardList(bool bOutputList)
        {
            long lAppId = MIL.M_NULL;
            long lSystemCount = 0;

            Clear();
            MIL.MappAlloc(MIL.M_DEFAULT, ref lAppId);
            MIL.MappInquire(lAppId, MIL.M_INSTALLED_SYSTEM_COUNT, ref lSystemCount);

            for (long iSystem = 0; iSystem < lSystemCount; iSystem++)
            {
                StringBuilder oDescriptor = new StringBuilder();
                long lDeviceCount = 0;

                MIL.MappInquire(lAppId, MIL.M_INSTALLED_SYSTEM_DESCRIPTOR + iSystem, oDescriptor);
                if (oDescriptor.ToString() == MIL.M_SYSTEM_HOST)
                {
                    continue;
                }
                MIL.MappInquire(lAppId, MIL.M_INSTALLED_SYSTEM_DEVICE_COUNT + iSystem, ref lDeviceCount);

                for (long iDevice = 0; iDevice < lDeviceCount; iDevice++)
                {
                    long lSysId = MIL.M_NULL;
                    long lUpdateRequired = MIL.M_NO;
                    StringBuilder oSerialNb = new StringBuilder();

                    MIL.MsysAlloc(oDescriptor.ToString(), MIL.M_DEV0 + iDevice, MIL.M_DEFAULT, ref lSysId);
                    MIL.MsysInquire(lSysId, MIL.M_SERIAL_NUMBER, oSerialNb);
                    MIL.MsysInquire(lSysId, MIL.M_FIRMWARE_UPDATE_REQUIRED, ref lUpdateRequired);
                    MIL.MsysFree(lSysId);

                    BoardInfo oBoard = new BoardInfo(oDescriptor.ToString(), iDevice, oSerialNb.ToString(), lUpdateRequired == MIL.M_YES);
                    Add(oBoard);
                    if (bOutputList)
                    {
                        Console.WriteLine("{0}\t{1}\t{2}", oBoard.BoardName, oBoard.SerialNb, oBoard.Status);
                    }
                }
            }
            MIL.MappFree(lAppId);
        }

        /// <summary>
        /// Checks or unchecks the boards of the given system descriptor, or every board when it is "".
        /// </summary>
        public void SetBoardUpdate(bool bUpdate, string sDescriptor)
        {
            foreach (BoardInfo oBoard in this)
            {
                if (sDescriptor == "" || oBoard.BoardDescriptor == sDescriptor)
                {
                    oBoard.UpdateChecked = bUpdate;
                }
            }
        }

        /// <summary>
        /// Runs on the update thread: writes the firmware of each checked board that needs it, showing
        /// its status in the form as it goes. The boards whose write failed are named in a message box,
        /// or on standard error in silent mode.
        /// </summary>
        public void UpdateSelectedBoards(bool bSilent)
        {
            long lAppId = MIL.M_NULL;
            List<string> oFailedBoards = new List<string>();

            MIL.MappAlloc(MIL.M_DEFAULT, ref lAppId);
            // The boards are chosen first: the form unchecks an updated board's Orion HD group meanwhile.
            foreach (BoardInfo oBoard in FindAll(oChecked => oChecked.UpdateChecked && oChecked.UpdateRequired))
            {
                long lSysId = MIL.M_NULL;

                oBoard.Status = UpdateStatus.UPDATING;
                m_Form.Invoke(new MethodInvoker(m_Form.UpdateItems));

                MIL.MsysAlloc(oBoard.BoardDescriptor, MIL.M_DEV0 + oBoard.DeviceNumber, MIL.M_DEFAULT, ref lSysId);
                if (lSysId == MIL.M_NULL)
                {
                    oBoard.Status = UpdateStatus.REQUIRE_UPDATE;
                    oFailedBoards.Add(oBoard.BoardName);
                }
                else
                {
                    MIL.MsysControl(lSysId, MIL.M_FIRMWARE_UPDATE, MIL.M_DEFAULT);
                    MIL.MsysFree(lSysId);
                    oBoard.Status = UpdateStatus.UPDATED;
                    oBoard.UpdateRequired = false;
                }
                m_Form.Invoke(new MethodInvoker(m_Form.UpdateItems));
            }
            MIL.MappFree(lAppId);

            if (oFailedBoards.Count > 0)
            {
                string sMessage = "The firmware of these boards could not be updated:\n" + string.Join("\n", oFailedBoards);
                if (bSilent)
                {
                    Console.Error.WriteLine(sMessage);
                }
                else
                {
                    MessageBox.Show(sMessage, "MIL Firmware Updater Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Asks the system to shut the PC down now.
        /// </summary>
        public void Shutdown()
        {
            ProcessStartInfo oStartInfo = new ProcessStartInfo("shutdown", "/s /t 0");
            oStartInfo.UseShellExecute = false;
            Process.Start(oStartInfo);
        }

        #endregion
    }
}
