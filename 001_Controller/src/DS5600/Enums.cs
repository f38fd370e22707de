/*
 * Declares the DS-56xx enums, each paired with the words that go with its members. The match is by
 * position: the n-th member takes the n-th word of its attribute. The member list and the word
 * list must stay the same length and in the same order, because a member added without its word
 * shifts every mapping after it.
 */
namespace Controller.DS5600
{
    // The words of each enum are the ones the instrument takes in its commands and writes in its
    // setup text ($$SET?), in the order the members are declared.

    [Enum(new[] { "On", "Off" })]
    public enum ON_OFF
    {
        On,
        Off,
    }

    /// <summary>
    /// Probe ratio; x1 stands for the probe the instrument detects itself (Auto Probe).
    /// </summary>
    [Enum(new[] { "1:1", "5:1", "10:1", "20:1", "50:1", "100:1", "200:1", "500:1", "1000:1", "2000:1" })]
    public enum Probe
    {
        // Unlike the other models' Probe lists, this one has no "Auto" word, so the first member,
        // x1, maps to "1:1".
        x1,
        _5,
        _10,
        _20,
        _50,
        _100,
        _200,
        _500,
        _1000,
        _2000,
    }

    /// <summary>
    /// None comes first, at index 0. Math.Settings checks Source2 against None to choose between
    /// the single-source FFT view and the combined one.
    /// </summary>
    [Enum(new[] { "None", "CH1", "CH2", "CH3", "CH4" })]
    public enum MathSource
    {
        None,
        CH1,
        CH2,
        CH3,
        CH4,
    }

    [Enum(new[] { "Rectangular", "Hanning", "Hamming", "Blackman" })]
    public enum FFTWindow
    {
        Rectangular,
        Hanning,
        Hamming,
        Blackman,
    }

    /// <summary>
    /// 27 steps in a 1-2-5 sequence from 1 Hz to 500 MHz. For example, _1kHz is the tenth member
    /// and maps to "1kHz".
    /// </summary>
    [Enum(new[] { "1Hz", "2Hz", "5Hz", "10Hz", "20Hz", "50Hz", "100Hz", "200Hz", "500Hz", "1kHz", "2kHz", "5kHz", "10kHz", "20kHz", "50kHz", "100kHz", "200kHz", "500kHz", "1MHz", "2MHz", "5MHz", "10MHz", "20MHz", "50MHz", "100MHz", "200MHz", "500MHz" })]
    public enum FFTHzDiv
    {
        _1Hz,
        _2Hz,
        _5Hz,
        _10Hz,
        _20Hz,
        _50Hz,
        _100Hz,
        _200Hz,
        _500Hz,
        _1kHz,
        _2kHz,
        _5kHz,
        _10kHz,
        _20kHz,
        _50kHz,
        _100kHz,
        _200kHz,
        _500kHz,
        _1MHz,
        _2MHz,
        _5MHz,
        _10MHz,
        _20MHz,
        _50MHz,
        _100MHz,
        _200MHz,
        _500MHz,
    }

    [Enum(new[] { "1dBm", "2dBm", "5dBm", "10dBm", "20dBm" })]
    public enum FFTdBmDiv
    {
        _1dBm,
        _2dBm,
        _5dBm,
        _10dBm,
        _20dBm,
    }

    [Enum(new[] { "YT", "XY" })]
    public enum DisplayType
    {
        YT,
        XY,
    }

    /// <summary>
    /// Fifteen types in all. EdgeOR, the third member, maps to "EdgeOR", and the logic functions
    /// OR, NOR, AND and NAND are separate members.
    /// </summary>
    [Enum(new[] { "Edge", "EdgeALT", "EdgeOR", "Pulse", "Period", "Count", "Dropout", "TV", "OR", "NOR", "AND", "NAND", "UART", "SPI", "I2C" })]
    public enum TriggerType
    {
        Edge,
        EdgeALT,
        EdgeOR,
        Pulse,
        Period,
        Count,
        Dropout,
        TV,
        OR,
        NOR,
        AND,
        NAND,
        UART,
        SPI,
        I2C,
    }

    [Enum(new[] { "Auto", "Normal", "Single", "Stop" })]
    public enum TriggerMode
    {
        Auto,
        Normal,
        Single,
        Stop,
    }

    [Enum(new[] { "Rise", "Fall" })]
    public enum TriggerSlope
    {
        Rise,
        Fall,
    }

    [Enum(new[] { "DC", "AC", "GND" })]
    public enum TriggerCoupling
    {
        DC,
        AC,
        GND,
    }

    [Enum(new[] { "GreaterThan_m", "LessThan_m", "Between_m_n", "Outside_m_n" })]
    public enum PulseRange
    {
        GreaterThan_m,
        LessThan_m,
        Between_m_n,
        Outside_m_n,
    }

    [Enum(new[] { "GreaterThan_m", "LessThan_m" })]
    public enum IntervalRange
    {
        GreaterThan_m,
        LessThan_m,
    }

    /// <summary>
    /// X comes first, at index 0.
    /// </summary>
    [Enum(new[] { "X", "High", "Low", "Rise", "Fall" })]
    public enum LogicSlope
    {
        X,
        High,
        Low,
        Rise,
        Fall,
    }

    [Enum(new[] { "NTSC", "PAL", "Custom" })]
    public enum TVMode
    {
        NTSC,
        PAL,
        Custom,
    }

    /// <summary>
    /// The word for ParityError has a space, "Parity Error", so it differs from the member name.
    /// </summary>
    [Enum(new[] { "Start", "Stop", "Data", "Parity Error" })]
    public enum UARTType
    {
        Start,
        Stop,
        Data,
        ParityError,
    }

    /// <summary>
    /// Several words differ from the member names: NoAck is "No Ack", AddressData7 is "Addr7 Data"
    /// and AddressData10 is "Addr10 Data".
    /// </summary>
    [Enum(new[] { "Start", "Stop", "Restart", "No Ack", "Addr7 Data", "Addr10 Data", "EEPROM Read" })]
    public enum I2CType
    {
        Start,
        Stop,
        Restart,
        NoAck,
        AddressData7,
        AddressData10,
        EEPROMRead,
    }

    [Enum(new[] { "Write", "Read" })]
    public enum I2CReadWrite
    {
        Write,
        Read,
    }

    [Enum(new[] { "Equal", "Greater", "Less" })]
    public enum I2CEEPROMIf
    {
        Equal,
        Greater,
        Less,
    }

    /// <summary>
    /// LowActive maps to "CS Low" and HighActive to "CS High".
    /// </summary>
    [Enum(new[] { "CS Low", "CS High", "Timeout" })]
    public enum SPICSType
    {
        LowActive,
        HighActive,
        Timeout,
    }
}
