using System;

namespace Controller
{
    /// <summary>
    /// The instrument families the drivers serve.
    /// </summary>
    [Enum(new[] { "DS-5100A", "DS-5300", "DS-5400", "DS-5400A", "DS-5500", "DS-5600" })]
    public enum Models
    {
        DS5100A,
        DS5300,
        DS5400,
        DS5400A,
        DS5500,
        DS5600,
    }

    /// <summary>
    /// What a model's driver can do.
    /// </summary>
    [Flags]
    public enum Functions
    {
        None = 0,
        ReturnToLocal = 0x0001,
        HardCopy = 0x0002,
        OpenWFM = 0x0004,
        SaveWFM = 0x0008,
        RecallWFM = 0x0010,
        SaveSET = 0x0020,
        RecallSET = 0x0040,
        AutoRefresh = 0x0080,
    }

    /// <summary>
    /// The links over which a model can be reached.
    /// </summary>
    [Flags]
    public enum RemoteCompatibility
    {
        None = 0,
        USB = 0x01,
        TCP = 0x02,
        RS232 = 0x04,
    }
}
