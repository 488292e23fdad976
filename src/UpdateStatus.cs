namespace FirmwareUpdater
{
    /// <summary>
    /// The firmware state of a board, as its row in the board list shows it.
    /// </summary>
    public enum UpdateStatus
    {
        REQUIRE_UPDATE,
        UP_TO_DATE,
        UPDATED,
        UPDATING
    }
}
