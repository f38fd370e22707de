/*
 * Each enum carries one word per member through the Enum attribute, and the words pair with the
 * members by position, so a member added, removed or moved needs the same change in the word list.
 * A member whose word is not a valid name is renamed: a leading underscore goes before a digit,
 * and an underscore stands for a space or "&". The first member has the value 0, so it is also the
 * default of its type.
 */
namespace Controller
{
    // Enums that the DS-54xx, DS-54xxA, DS-55xx and DS-56xx drivers share. The words of each are the
    // ones the instrument takes in its commands and writes in its setup text ($$SET?), in the order
    // the members are declared.

    [Enum(new[] { "DC", "AC", "GND" })]
    public enum Coupling
    {
        DC,
        AC,
        GND,
    }

    /// <summary>
    /// _20MHz is written "20MHz" to the instrument.
    /// </summary>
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

    /// <summary>
    /// The members count 2 to 256 in powers of two, but their numeric values run 0 to 7 (_16 is 3),
    /// so the integer value is not the count.
    /// </summary>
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
        // There are 34 steps in a 1-2-5 sequence, and the numeric value rises as time/div gets
        // shorter: _500s is 0, _1s is 8 and _1ms is 17.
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

    /// <summary>
    /// Time_Amplitude is written "Time &amp; Amplitude", and ValueAtCursor is written "Value at
    /// Cursor".
    /// </summary>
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
}
