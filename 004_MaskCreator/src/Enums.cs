namespace MaskCreator
{
    /// <summary>
    /// The edit a HistoryItem records.
    /// </summary>
    public enum Operation { New, Insert, Move, Remove, Flip }

    /// <summary>
    /// What the next click on the panel does: select and drag, insert a vertex into the selected
    /// mask, or place a new mask.
    /// </summary>
    public enum Mode { Normal, AddPoint, AddMask }

    /// <summary>
    /// Outcome of one transfer. None stays when the dialog closes before a transfer ran.
    /// </summary>
    public enum TransferResult { None, SendOK, ReceiveOK, Cancelled, ConnectionFailed, CommunicationError, VersionError }

    public enum RemoteInterfaces { None, USB, COM, TCP }
}
