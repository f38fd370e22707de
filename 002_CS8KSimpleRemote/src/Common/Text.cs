/*
 * Declares enums for serial-port settings and tags each member with a TextAttribute display label.
 * Members that need specific numbers are given explicit values, so the underlying integer can be
 * used directly as the setting.
 */
using System.Windows.Forms;


namespace Common
{
    /// <summary>
    /// Each value equals the rate in bits per second. For example, BR19200 casts to 19200 while its
    /// label reads 19.2kbps.
    /// </summary>
    public enum BIT_RATE
    {
        [TextAttribute("300bps")]
        BR300 = 300,
        [TextAttribute("600bps")]
        BR600 = 600,
        [TextAttribute("1200bps")]
        BR1200 = 1200,
        [TextAttribute("2400bps")]
        BR2400 = 2400,
        [TextAttribute("4800bps")]
        BR4800 = 4800,
        [TextAttribute("9600bps")]
        BR9600 = 9600,
        [TextAttribute("19.2kbps")]
        BR19200 = 19200,
        [TextAttribute("38.4kbps")]
        BR38400 = 38400,
        [TextAttribute("57.6kbps")]
        BR57600 = 57600,
        [TextAttribute("115.2kbps")]
        BR115200 = 115200,
    }

    public enum BIT_LENGTH
    {
        [TextAttribute("7bit")]
        BL_7BIT = 7,
        [TextAttribute("8bit")]
        BL_8BIT = 8
    }

    /// <summary>
    /// The numbers follow System.IO.Ports.StopBits rather than label order, so 1.5 bits is 3 and
    /// sorting by value puts it after 2 bits.
    /// </summary>
    public enum STOP_BITS
    {
        [TextAttribute("1bit")]
        SB_1BIT = 1,
        [TextAttribute("1.5bit")]
        SB_1_5BIT = 3,
        [TextAttribute("2bit")]
        SB_2BIT = 2
    }

    /// <summary>
    /// Values are explicit and not in declaration order: Odd is 1 and Even is 2.
    /// </summary>
    public enum PARITY
    {
        [TextAttribute("None")]
        NONE = 0,
        [TextAttribute("Even")]
        EVEN = 2,
        [TextAttribute("Odd")]
        ODD = 1,
        [TextAttribute("Always 1")]
        MARK = 3,
        [TextAttribute("Always 0")]
        SPACE = 4
    }

    public enum DELIM
    {
        [TextAttribute("None")]
        NONE = 0,
        [TextAttribute("CR Only")]
        CR = 1,
        [TextAttribute("LF Only")]
        LF = 2,
        [TextAttribute("CR + LF")]
        CRLF = 3,
        [TextAttribute("LF + CR")]
        LFCR = 4
    }

    public enum FLOW_CONTROL
    {
        [TextAttribute("None")]
        NONE = 0,
        [TextAttribute("RTS / CTS")]
        RTS_CTS = 2,
        [TextAttribute("Xon / Xoff")]
        XON_XOFF=1,
        [TextAttribute("DTR / DSR")]
        BOTH = 3
    }

}
