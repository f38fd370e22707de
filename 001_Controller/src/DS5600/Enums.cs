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

    [Enum(new[] { "DC", "AC", "GND" })]
    public enum Coupling
    {
        DC,
        AC,
        GND,
    }

    [Enum(new[] { "Full", "20MHz" })]
    public enum BandWidth
    {
        Full,
        _20MHz,
    }

    [Enum(new[] { "V", "A", "W", "C" })]
    public enum Unit
    {
        V,
        A,
        W,
        C,
    }

    [Enum(new[] { "Normal", "Peak Detect", "Average", "High Resolution" })]
    public enum AcqMode
    {
        Normal,
        PeakDetect,
        Average,
        HighResolution,
    }

    [Enum(new[] { "1k", "10k", "100k", "1M" })]
    public enum MaxMemory
    {
        _1k,
        _10k,
        _100k,
        _1M,
    }

    [Enum(new[] { "2", "4", "8", "16", "32", "64", "128", "256" })]
    public enum AverageCount
    {
        _2,
        _4,
        _8,
        _16,
        _32,
        _64,
        _128,
        _256,
    }

    [Enum(new[] { "Full", "Grid", "Cross", "Frame" })]
    public enum Graticule
    {
        Full,
        Grid,
        Cross,
        Frame,
    }

    [Enum(new[] { "Off", "Infinite" })]
    public enum Persist
    {
        Off,
        Infinite,
    }

    [Enum(new[] { "Off", "On" })]
    public enum ColorGradation
    {
        Off,
        On,
    }

    /// <summary>
    /// Time/div.
    /// </summary>
    [Enum(new[] { "500s", "200s", "100s", "50s", "20s", "10s", "5s", "2s", "1s", "500ms", "200ms", "100ms", "50ms", "20ms", "10ms", "5ms", "2ms", "1ms", "500us", "200us", "100us", "50us", "20us", "10us", "5us", "2us", "1us", "500ns", "200ns", "100ns", "50ns", "20ns", "10ns", "5ns" })]
    public enum Time
    {
        _500s,
        _200s,
        _100s,
        _50s,
        _20s,
        _10s,
        _5s,
        _2s,
        _1s,
        _500ms,
        _200ms,
        _100ms,
        _50ms,
        _20ms,
        _10ms,
        _5ms,
        _2ms,
        _1ms,
        _500us,
        _200us,
        _100us,
        _50us,
        _20us,
        _10us,
        _5us,
        _2us,
        _1us,
        _500ns,
        _200ns,
        _100ns,
        _50ns,
        _20ns,
        _10ns,
        _5ns,
    }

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

    [Enum(new[] { "Off", "Time", "Amplitude", "Time & Amplitude", "Value at Cursor" })]
    public enum YtCursorType
    {
        Off,
        Time,
        Amplitude,
        Time_Amplitude,
        ValueAtCursor,
    }

    [Enum(new[] { "Off", "Amplitude X", "Amplitude Y", "Amplitude X & Y" })]
    public enum XyCursorType
    {
        Off,
        Amplitude_X,
        Amplitude_Y,
        Amplitude_X_Y,
    }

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

    [Enum(new[] { "CH1", "CH2", "CH3", "CH4", "Ext", "Ext10", "Line" })]
    public enum TriggerSource
    {
        CH1,
        CH2,
        CH3,
        CH4,
        Ext,
        Ext10,
        Line,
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

    [Enum(new[] { "Start", "Stop", "Data", "Parity Error" })]
    public enum UARTType
    {
        Start,
        Stop,
        Data,
        ParityError,
    }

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

    [Enum(new[] { "CS Low", "CS High", "Timeout" })]
    public enum SPICSType
    {
        LowActive,
        HighActive,
        Timeout,
    }
}
