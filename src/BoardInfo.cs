namespace FirmwareUpdater
{
    /// <summary>
    /// One MIL board installed in the PC, and whether its firmware is to be updated.
    /// </summary>
    public class BoardInfo
    {
        #region Public properties...

        /// <summary>
        /// Unique per board: the form matches its rows to the boards by name.
        /// </summary>
        public string BoardName { get; set; }
        /// <summary>
        /// The MIL system descriptor, such as M_SYSTEM_ORION_HD.
        /// </summary>
        public string BoardDescriptor { get; set; }
        public long DeviceNumber { get; set; }
        public string SerialNb { get; set; }
        public bool UpdateRequired { get; set; }
        public bool UpdateChecked { get; set; }
        public UpdateStatus Status { get; set; }

        #endregion

        #region Constructor...

        /// <summary>
        /// A board that needs an update starts checked.
        /// </summary>
        public BoardInfo(string sDescriptor, long lDeviceNumber, string sSerialNb, bool bUpdateRequired)
        {
            BoardDescriptor = sDescriptor;
            DeviceNumber = lDeviceNumber;
            BoardName = sDescriptor + " M_DEV" + lDeviceNumber;
            SerialNb = sSerialNb;
            UpdateRequired = bUpdateRequired;
            UpdateChecked = bUpdateRequired;
            Status = bUpdateRequired ? UpdateStatus.REQUIRE_UPDATE : UpdateStatus.UP_TO_DATE;
        }

        #endregion
    }
}
