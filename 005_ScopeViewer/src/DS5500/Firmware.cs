/*
 * Reads a saved oscilloscope file, which holds text setup lines, an end-of-setup marker, a binary
 * header and one block of raw samples per channel, and turns it into channel and timebase
 * settings, screen points or CSV text. CreateInstance must run first. It fills the per-channel
 * setup arrays, unpacks the big-endian header into Swavinfo and copies the sample blocks. Every
 * later call reads that shared state. Times are integer femtoseconds taken from lookup tables
 * indexed by header codes, and GetStartAddressAndTime maps the ten-division visible window onto
 * sample addresses for ToPoint, TrigAdr and ExportCsv.
 */
using Controller;
namespace ScopeViewer.DS5500;

using Controller.DS5500;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

internal class Firmware
{
    /// <summary>
    /// Acquisition-mode bits from the header's wvinf field, tested with IsFlags; NOACQ is zero, so
    /// IsFlags treats it as always set.
    /// </summary>
    [Flags]
    private enum XWAV_DEF_INF : ushort
    {
        XWAV_DEF_INF_NOACQ = 0x0000,
        XWAV_DEF_INF_NORM = 0x0001,
        XWAV_DEF_INF_PEAK = 0x0002,
        XWAV_DEF_INF_EQU = 0x0004,
        XWAV_DEF_INF_AVG = 0x0008,
        XWAV_DEF_INF_ROLL = 0x0010,
        XWAV_DEF_INF_ILV = 0x0020
    }

    /// <summary>
    /// Bank-size code; with an int underlying type it marshals as a 4-byte field and is
    /// byte-swapped as one int.
    /// </summary>
    private enum IWDP_TDE_BANKS
    {
        IWDP_ENM_BANKS_8W = 0,
        IWDP_ENM_BANKS_16W,
        IWDP_ENM_BANKS_32W,
        IWDP_ENM_BANKS_64W,
        IWDP_ENM_BANKS_128W,
        IWDP_ENM_BANKS_256W,
        IWDP_ENM_BANKS_512W,
        IWDP_ENM_BANKS_1KW,
        IWDP_ENM_BANKS_2KW,
        IWDP_ENM_BANKS_4KW,
        IWDP_ENM_BANKS_8KW,
        IWDP_ENM_BANKS_16KW,
        IWDP_ENM_BANKS_32KW,
        IWDP_ENM_BANKS_64KW,
        IWDP_ENM_BANKS_128KW,
        IWDP_ENM_BANKS_256KW,
        IWDP_ENM_BANKS_512KW,
        IWDP_ENM_BANKS_1MW,
        IWDP_ENM_BANKS_2MW,
        IWDP_ENM_BANKS_4MW,
        IWDP_ENM_BANKS_MAXNO
    };

    private struct SVMNG_TDE_DATE
    {
        public ushort year;
        public byte month;
        public byte day;
    }

    private struct SVMNG_TDE_TIME
    {
        public byte hour;
        public byte min;
        public byte sec;
    }
    private struct XWAV_TDE_TSTAMP
    {
        public SVMNG_TDE_DATE date;
        public SVMNG_TDE_TIME time;
        public byte msec;
    }
    /// <summary>
    /// Trigger delay stored as a sign byte plus seconds, microseconds and picoseconds magnitudes;
    /// the delay property folds these into one signed femtosecond count.
    /// </summary>
    private struct SVMNG_TDE_TRGDLY
    {
        public sbyte sgn;
        public uint sec;
        public uint us;
        public uint ps;
    }
    /// <summary>
    /// Timebase part of the binary header; field order and types must match the file bytes, since
    /// Marshal.PtrToStructure reads them sequentially and only multi-byte fields are later
    /// byte-swapped.
    /// </summary>
    private struct XWAV_TDE_WAVEINF_TBASE
    {
        public SVMNG_TDE_TRGDLY delay;
        public XWAV_TDE_TSTAMP Tstamp;
        public IWDP_TDE_BANKS BkSzNo;
        public uint mleng;
        public uint BankSize;
        public uint TrgSkew;
        public uint WavValidAdr;
        public XWAV_DEF_INF wvinf;
        public ushort AvgTimes;
        public sbyte tim;
        public sbyte spclk;
        public byte RdmInitVal;
        public byte WavSkew;
        public byte maxmem;
        public ushort MaskBank;
    }

    /// <summary>
    /// Per-channel header entry: offset is a raw count converted by GetOffset, vdiv indexes
    /// vdivTable, and BuffEnb equal to 1 marks a channel whose samples are exported and shown.
    /// </summary>
    private struct XWAV_TDE_WAVEINF_CH
    {
        public int offset;
        public sbyte vdiv;
        public byte BuffEnb;
    }

    private struct XWAV_TDE_WAVEINF
    {
        public XWAV_TDE_WAVEINF_TBASE TbaseInfo;
        public XWAV_TDE_WAVEINF_CH ChInfo1;
        public XWAV_TDE_WAVEINF_CH ChInfo2;
        public XWAV_TDE_WAVEINF_CH ChInfo3;
        public XWAV_TDE_WAVEINF_CH ChInfo4;
    }
    /// <summary>
    /// Filled once by CreateInstance and converted to host byte order there; all scaling, timing
    /// and export members read it afterwards.
    /// </summary>
    private XWAV_TDE_WAVEINF Swavinfo;

    /// <summary>
    /// Per-channel header values for the CSV preamble, with probe and rescale applied. For vdiv
    /// 0.5, offset 0.3, probe 10, a 2 and b 0.1 this gives vdiv 0.5·10·2 = 10 and offset
    /// (0.3−0.1)·2·10 = 4.
    /// </summary>
    private class ChInfo
    {
        public string CH;
        public decimal vdiv;
        public decimal offset;
        public ChInfo(string CH, decimal vdiv, decimal offset, decimal probe, bool rescale, decimal rescale_a, decimal rescale_b)
        {
            this.CH = CH;
            this.vdiv = vdiv * probe;
            this.offset = offset;
            if (rescale)
            {
                this.vdiv *= rescale_a;
                // The rescale gain multiplies only after b is subtracted, and the probe factor on
                // the next line is applied last in both cases.
                this.offset = (this.offset - rescale_b) * rescale_a;
            }
            this.offset *= probe;
        }
    }

    /// <summary>
    /// Converts the big-endian header into host order field by field through
    /// IPAddress.NetworkToHostOrder, which reverses bytes on a little-endian host and returns them
    /// unchanged on a big-endian one. Single-byte fields need no change, so adding any multi-byte
    /// field to the structs also needs a line here.
    /// </summary>
    private class Endianness
    {
        public static int NetworkToHostOrder(int network)
        {
            return IPAddress.NetworkToHostOrder(network);
        }

        public static long NetworkToHostOrder(long network)
        {
            return IPAddress.NetworkToHostOrder(network);
        }

        public static short NetworkToHostOrder(short network)
        {
            return IPAddress.NetworkToHostOrder(network);
        }

        /// <summary>
        /// Unsigned overloads reinterpret the bits as the signed type of the same width, swap, and
        /// cast back, so no value is lost.
        /// </summary>
        public static uint NetworkToHostOrder(uint network)
        {
            return (uint)IPAddress.NetworkToHostOrder((int)network);
        }

        public static ulong NetworkToHostOrder(ulong network)
        {
            return (ulong)IPAddress.NetworkToHostOrder((long)network);
        }

        public static ushort NetworkToHostOrder(ushort network)
        {
            return (ushort)IPAddress.NetworkToHostOrder((short)network);
        }

        public static SVMNG_TDE_TRGDLY NetworkToHostOrder(SVMNG_TDE_TRGDLY network)
        {
            network.sec = NetworkToHostOrder(network.sec);
            network.us = NetworkToHostOrder(network.us);
            network.ps = NetworkToHostOrder(network.ps);
            return network;
        }

        /// <summary>
        /// Only year is wider than one byte; month, day, time fields and msec stay as read.
        /// </summary>
        public static XWAV_TDE_TSTAMP NetworkToHostOrder(XWAV_TDE_TSTAMP network)
        {
            network.date.year = NetworkToHostOrder(network.date.year);
            return network;
        }

        public static IWDP_TDE_BANKS NetworkToHostOrder(IWDP_TDE_BANKS network)
        {
            return (IWDP_TDE_BANKS)IPAddress.NetworkToHostOrder((int)network);
        }

        /// <summary>
        /// Every multi-byte field of the timebase struct is swapped here. The tim, spclk, WavSkew
        /// and other byte-sized table indexes are used as read.
        /// </summary>
        public static XWAV_TDE_WAVEINF_TBASE NetworkToHostOrder(XWAV_TDE_WAVEINF_TBASE network)
        {
            network.AvgTimes = NetworkToHostOrder(network.AvgTimes);
            network.BankSize = NetworkToHostOrder(network.BankSize);
            network.BkSzNo = NetworkToHostOrder(network.BkSzNo);
            network.delay = NetworkToHostOrder(network.delay);
            network.MaskBank = NetworkToHostOrder(network.MaskBank);
            network.mleng = NetworkToHostOrder(network.mleng);
            network.TrgSkew = NetworkToHostOrder(network.TrgSkew);
            network.Tstamp = NetworkToHostOrder(network.Tstamp);
            network.WavValidAdr = NetworkToHostOrder(network.WavValidAdr);
            network.wvinf = (XWAV_DEF_INF)NetworkToHostOrder((ushort)network.wvinf);
            return network;
        }

        public static XWAV_TDE_WAVEINF_CH NetworkToHostOrder(XWAV_TDE_WAVEINF_CH network)
        {
            network.offset = NetworkToHostOrder(network.offset);
            return network;
        }

        public static XWAV_TDE_WAVEINF NetworkToHostOrder(XWAV_TDE_WAVEINF network)
        {
            network.TbaseInfo = NetworkToHostOrder(network.TbaseInfo);
            network.ChInfo1 = NetworkToHostOrder(network.ChInfo1);
            network.ChInfo2 = NetworkToHostOrder(network.ChInfo2);
            network.ChInfo3 = NetworkToHostOrder(network.ChInfo3);
            network.ChInfo4 = NetworkToHostOrder(network.ChInfo4);
            return network;
        }
    }

    /// <summary>
    /// Time and scale table entries are kept in integer femto units; dividing by this constant
    /// yields seconds or whole units, e.g. 1000000000000L / femto = 0.001.
    /// </summary>
    private static readonly decimal femto = 1000000000000000;
    /// <summary>
    /// Matches the model line. The second digit after the series prefix is captured as the channel
    /// count that sizes all per-channel arrays.
    /// </summary>
    private static readonly string RegexPattern = "(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-55)(?<Bandwidth>\\d)(?<Channels>\\d)A*)";
    private static readonly string EndOfSetup = "[END OF SETUP]";
    /// <summary>
    /// A section header with one digit names the channel whose key lines follow; "[Channel3]"
    /// selects index 2.
    /// </summary>
    private static readonly string channelPattern = @"\[Channel(?<Channel>\d)]";
    private static readonly string categoryPattern = "^\\[.*]$";
    private static readonly string autoProbePattern = "^Auto Probe = (?<Probe>\\d{1,4}:1)";
    private static readonly string probePattern = "^Probe = (?<Probe>\\d{1,4}:1)";
    private static readonly string invertPattern = "^Invert = (?<Invert>On|Off)";
    private static readonly string rescalePattern = "^Rescale = (?<Rescale>On|Off)";
    /// <summary>
    /// The gain must carry an explicit sign and a one-digit exponent, e.g. "+2.0e+0"; the number
    /// form is then parsed by Controller.Convert.ToDecimalE.
    /// </summary>
    private static readonly string rescale_aPattern = @"^Rescale\(a\) = (?<Rescale_a>[+-][0-9.]+[eE][+-][0-9])";
    /// <summary>
    /// The offset may carry an SI prefix letter and an optional unit letter. Only the number and
    /// prefix are captured for Controller.Convert.ToDecimal.
    /// </summary>
    private static readonly string rescale_bPattern = @"^Rescale\(b\) = (?<Rescale_b>[+-]?[0-9.]+[fpnumkMGT]?)[VAWC]?";
    private static readonly string displayPattern = "^Display = (?<Display>On|Off)";
    private Firmware()
    {
    }

    public int NumChannels { get; set; }
    private Probe[] Probe { get; set; }
    private Probe[] AutoProbe { get; set; }
    private ON_OFF[] Display { get; set; }
    private ON_OFF[] Invert { get; set; }
    private ON_OFF[] Rescale { get; set; }
    private decimal[] Rescale_a { get; set; }
    private decimal[] Rescale_b { get; set; }

    /// <summary>
    /// A channel left at the Default probe reports its auto-detected probe instead; both arrays
    /// exist only after CreateInstance has seen the model line.
    /// </summary>
    public Probe ProbeValue(int index)
    {
        return Probe[index] == Controller.DS5500.Probe.Default ? AutoProbe[index] : Probe[index];
    }

    /// <summary>
    /// Returns null when the model line or the end-of-setup marker is missing, or when the header
    /// would run past the array. model and numChannels hold the values parsed from the model line,
    /// even on a null return.
    /// </summary>
    public static Firmware CreateInstance(byte[] array, out string model, out int numChannels)
    {
        model = string.Empty;
        numChannels = 0;

        var firmware = new Firmware();

        var keyword = Encoding.ASCII.GetBytes(EndOfSetup);

        // Current channel section as a zero-based index; -1 means key lines belong to no channel
        // and are ignored.
        var channel = -1;

        firmware.Probe = null;
        firmware.AutoProbe = null;
        firmware.Invert = null;
        firmware.Rescale = null;
        firmware.Rescale_a = null;
        firmware.Rescale_b = null;

        var line = string.Empty;
        using (var ms = new MemoryStream(array))
        using (var sr = new StreamReader(ms))
        {
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();

                // Matching the model line (re)allocates every per-channel array with neutral
                // defaults: Default probes, everything Off, gain 1 and offset 0. Values from lines
                // before it are therefore discarded.
                var regex = new Regex(RegexPattern);
                var match = regex.Match(line);
                if (match.Success)
                {
                    if (int.TryParse(match.Groups["Channels"].Value, out numChannels))
                    {
                        model = match.Groups["Model"].Value;

                        firmware.Probe = new Controller.DS5500.Probe[numChannels];
                        firmware.AutoProbe = new Controller.DS5500.Probe[numChannels];
                        firmware.Invert = new ON_OFF[numChannels];
                        firmware.Display = new ON_OFF[numChannels];
                        firmware.Rescale = new ON_OFF[numChannels];
                        firmware.Rescale_a = new decimal[numChannels];
                        firmware.Rescale_b = new decimal[numChannels];
                        for (var i = 0; i < numChannels; i++)
                        {
                            firmware.Probe[i] = Controller.DS5500.Probe.Default;
                            firmware.AutoProbe[i] = Controller.DS5500.Probe.Default;
                            firmware.Invert[i] = ON_OFF.Off;
                            firmware.Display[i] = ON_OFF.Off;
                            firmware.Rescale[i] = ON_OFF.Off;
                            firmware.Rescale_a[i] = 1.0m;
                            firmware.Rescale_b[i] = 0.0m;
                        }
                    }
                }

                regex = new Regex(channelPattern);
                match = regex.Match(line);
                // The channel digit is one-based in the file, so it is decremented; "[Channel0]"
                // yields -1 and its lines are skipped.
                if (match.Success && int.TryParse(match.Groups["Channel"].Value, out channel))
                {
                    channel--;
                }
                else
                {
                    // Any other bracketed section line ends the current channel section.
                    regex = new Regex(categoryPattern);
                    match = regex.Match(line);
                    if (match.Success)
                    {
                        channel = -1;
                    }
                    else
                    {
                        if (channel >= 0)
                        {
                            regex = new Regex(probePattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                // Each key is stored only when the arrays exist and the channel
                                // index fits the model's channel count, so a setup without a model
                                // line, or a higher channel section, is silently ignored.
                                if (firmware.Probe is not null && channel < firmware.Probe.Length)
                                {
                                    firmware.Probe[channel] = EnumAttribute.Parse<Controller.DS5500.Probe>(match.Groups["Probe"].Value);
                                }
                            }

                            regex = new Regex(autoProbePattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.AutoProbe is not null && channel < firmware.AutoProbe.Length)
                                {
                                    firmware.AutoProbe[channel] = EnumAttribute.Parse<Controller.DS5500.Probe>(match.Groups["Probe"].Value);
                                }
                            }

                            regex = new Regex(displayPattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.Display is not null && channel < firmware.Display.Length)
                                {
                                    firmware.Display[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Display"].Value);
                                }
                            }

                            regex = new Regex(invertPattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.Invert is not null && channel < firmware.Invert.Length)
                                {
                                    firmware.Invert[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Invert"].Value);
                                }
                            }

                            regex = new Regex(rescalePattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.Rescale is not null && channel < firmware.Rescale.Length)
                                {
                                    firmware.Rescale[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Rescale"].Value);
                                }
                            }

                            regex = new Regex(rescale_aPattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.Rescale_a is not null && channel < firmware.Rescale_a.Length)
                                {
                                    firmware.Rescale_a[channel] = Controller.Convert.ToDecimalE(match.Groups["Rescale_a"].Value);
                                }
                            }

                            regex = new Regex(rescale_bPattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                if (firmware.Rescale_b is not null && channel < firmware.Rescale_b.Length)
                                {
                                    firmware.Rescale_b[channel] = Controller.Convert.ToDecimal(match.Groups["Rescale_b"].Value);
                                }
                            }
                        }

                        if (line.CompareTo(EndOfSetup) == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // Locates the marker bytes within the raw array; a negative result means the marker is
        // absent.
        var index = ArrayUtilities.BinarySearch(array, keyword);
        if (index < 0 || string.IsNullOrEmpty(model))
        {
            return null;
        }

        // skip EndOfSetup
        index += keyword.Length;
        // One more byte after the marker text is skipped before the binary header begins.
        index++;

        // Checked in long so that a large index cannot overflow before the comparison with the
        // array length.
        if ((long)index + Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF)) > array.Length)
        {
            return null;
        }

        // Pinning keeps the array from moving while PtrToStructure reads through the raw address;
        // the handle is released in finally even if marshaling throws.
        var handle = GCHandle.Alloc(array, GCHandleType.Pinned);
        try
        {
            var ptr = handle.AddrOfPinnedObject().ToInt64() + index;
            var structPtr = new IntPtr(ptr);

            firmware.Swavinfo = (XWAV_TDE_WAVEINF)Marshal.PtrToStructure(structPtr, typeof(XWAV_TDE_WAVEINF));
            firmware.Swavinfo = Endianness.NetworkToHostOrder(firmware.Swavinfo);

            var bankSize = firmware.Swavinfo.TbaseInfo.BankSize;
            // Average mode stores 16-bit samples, so each channel block is twice BankSize bytes.
            if (IsFlags(firmware.Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                bankSize *= 2;
            }

            firmware.Waveforms = new byte[4][];

            // Sample blocks follow the header back to back, one per parsed channel. The length
            // check above covers only the header, so a block running past the array end makes
            // Array.Copy throw.
            long offset = index + Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF));
            for (var i = 0; i < numChannels; i++)
            {
                firmware.Waveforms[i] = new byte[bankSize];
                Array.Copy(array, offset, firmware.Waveforms[i], 0, bankSize);
                offset += bankSize;
            }
        }
        finally
        {
            handle.Free();
        }

        return firmware;
    }

    /// <summary>
    /// Requires CreateInstance to have filled the setup arrays for index. Display is On only when
    /// the header marks the buffer enabled (BuffEnb 1) and the setup line also said On.
    /// </summary>
    public void CreateChannelSetup(int index, ChannelSetup channel)
    {
        channel.Display = GetChInfo(index).BuffEnb == 1 && Display[index] == ON_OFF.On ? ON_OFF.On : ON_OFF.Off;
        channel.Scale = GetScale(index);
        channel.Offset = GetOffset(index);
        channel.Probe = ProbeValue(index);
        channel.Invert = Invert[index];
        channel.Rescale = Rescale[index];
        channel.Rescale_a = Rescale_a[index];
        channel.Rescale_b = Rescale_b[index];
    }

    /// <summary>
    /// Converts femtosecond values to seconds. Table entry 1000000000000000L gives 1 s/div, and a 2
    /// µs delay gives 0.000002 s.
    /// </summary>
    public void CreateTimebaseSetup(TimebaseSetup timebase)
    {
        timebase.Scale = tim / femto;
        timebase.Offset = delay / femto;
    }

    /// <summary>
    /// Builds the time from the header stamp; DateTime throws ArgumentOutOfRangeException if any
    /// stored field is out of range, e.g. month 0 or msec above 999.
    /// </summary>
    public DateTime CreateDateTime()
    {
        var year = Swavinfo.TbaseInfo.Tstamp.date.year;
        var month = Swavinfo.TbaseInfo.Tstamp.date.month;
        var day = Swavinfo.TbaseInfo.Tstamp.date.day;

        var hour = Swavinfo.TbaseInfo.Tstamp.time.hour;
        var min = Swavinfo.TbaseInfo.Tstamp.time.min;
        var sec = Swavinfo.TbaseInfo.Tstamp.time.sec;
        var msec = Swavinfo.TbaseInfo.Tstamp.msec;


        return new DateTime(year, month, day, hour, min, sec, msec);
    }

    /// <summary>
    /// Pixel space used by ToPoint and the sample-to-pixel accessors: 500 columns for ten divisions
    /// and 400 rows for the full sample range.
    /// </summary>
    private readonly Size canvasSize = new(500, 400);
    /// <summary>
    /// Sample period in femtoseconds, indexed by the header's spclk byte; it has 45 entries, the
    /// same count as WDP_DivRate.
    /// </summary>
    private readonly long[] spclkTable = new[]{
    1000000000000000L,
     500000000000000L,
     400000000000000L,
     200000000000000L,
     100000000000000L,
      50000000000000L,
      40000000000000L,
      20000000000000L,
      10000000000000L,
       5000000000000L,
       4000000000000L,
       2000000000000L,
       1000000000000L,
        500000000000L,
        400000000000L,
        200000000000L,
        100000000000L,
         50000000000L,
         40000000000L,
         20000000000L,
         10000000000L,
          5000000000L,
          4000000000L,
          2000000000L,
          1000000000L,
           500000000L,
           400000000L,
           200000000L,
           100000000L,
            50000000L,
            40000000L,
            20000000L,
            10000000L,
             5000000L,
             4000000L,
             2000000L,
             1000000L,
              500000L,
              400000L,
              200000L,
              100000L,
               50000L,
               40000L,
               20000L,
               10000L,
    };
    /// <summary>
    /// Time per division in femtoseconds, indexed by the header's tim byte.
    /// </summary>
    private readonly long[] timTable = new[]{
          50000000000000000L,
          20000000000000000L,
          10000000000000000L,
           5000000000000000L,
           2000000000000000L,
           1000000000000000L,
            500000000000000L,
            200000000000000L,
            100000000000000L,
             50000000000000L,
             20000000000000L,
             10000000000000L,
              5000000000000L,
              2000000000000L,
              1000000000000L,
               500000000000L,
               200000000000L,
               100000000000L,
                50000000000L,
                20000000000L,
                10000000000L,
                 5000000000L,
                 2000000000L,
                 1000000000L,
                  500000000L,
                  200000000L,
                  100000000L,
                   50000000L,
                   20000000L,
                   10000000L,
                    5000000L,
                    2000000L,
                    1000000L,
                     500000L,
 };
    /// <summary>
    /// Divisor that turns a raw channel offset count into divisions in GetOffset.
    /// </summary>
    private const long SVMNG_DEF_OFS_DIV = 3200;
    /// <summary>
    /// Volts-per-division in femto units, indexed by the channel's vdiv byte; an index above 11 or
    /// a negative one throws.
    /// </summary>
    private long[] vdivTable = new[]{
          10000000000000000L,
           5000000000000000L,
           2000000000000000L,
           1000000000000000L,
            500000000000000L,
            200000000000000L,
            100000000000000L,
             50000000000000L,
             20000000000000L,
             10000000000000L,
              5000000000000L,
              2000000000000L,
};
    /// <summary>
    /// Skew divisor indexed by the same spclk byte as spclkTable, used by GetStartAddressAndTime to
    /// turn TrgSkew into time.
    /// </summary>
    private readonly ushort[] WDP_DivRate = new ushort[]{
        372,    372,    298,    298,    298,    298,    476,    476,
        476,    476,    381,    381,    381,    381,    305,    305,
        305,    305,    488,    488,    488,    488,    390,    390,
        390,    390,    312,    312,    312,    312,    500,    500,
        500,    500,    400,    200,    100,     50,    100,    100,
        100,    100,    100,    100,    100
    };

    private long tim => timTable[Swavinfo.TbaseInfo.tim];

    public byte[][] Waveforms { get; private set; }

    /// <summary>
    /// True only when every given flag bit is set in value; with a zero flag or no flags it returns
    /// true.
    /// </summary>
    private static bool IsFlags(XWAV_DEF_INF value, params XWAV_DEF_INF[] flags)
    {
        foreach (var flag in flags)
        {
            if ((value & flag) != flag)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Prepares the device-specific inputs for the general address calculation. Peak mode doubles
    /// TrgSkew, and equivalent-time mode replaces the period and divisor with fixed values. For
    /// spclk index 36 (period 1000000, divisor 100) and skew 3, data_delay is 3·1000000/100 = 30000
    /// fs.
    /// </summary>
    private bool GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time)
    {
        var kei = 100L;
        var infsetting = Swavinfo.TbaseInfo.wvinf;
        var org_addr = 4;
        var skew = Swavinfo.TbaseInfo.TrgSkew;
        var skewperiod = WDP_DivRate[Swavinfo.TbaseInfo.spclk];
        var period = spclk;
        if (IsFlags(infsetting, XWAV_DEF_INF.XWAV_DEF_INF_PEAK))
        {
            skew *= 2;
        }
        if (IsFlags(infsetting, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
        {
            skewperiod = 100;
            period = 1000000;
        }
        var data_delay = (long)skew * period / skewperiod;
        // kei ends at 50 only for interleave without equivalent-time; the later EQU test takes
        // precedence and restores 100.
        if (IsFlags(infsetting, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
        {
            kei = 100;
        }
        if (IsFlags(infsetting, XWAV_DEF_INF.XWAV_DEF_INF_ILV))
        {
            kei = 50;
        }
        if (IsFlags(infsetting, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
        {
            kei = 100;
        }
        // Sample addresses start 4 past the header's valid-data address.
        org_addr += (int)Swavinfo.TbaseInfo.WavValidAdr;

        // The trigger sits at time zero, so the acquisition centre is -delay. The visible window
        // runs from Left to Right, with no extra deskew.
        return GetStartAddressAndTime(spclk, data_delay, Swavinfo.TbaseInfo.WavSkew, kei, org_addr, -delay, Swavinfo.TbaseInfo.mleng, Left, Right, 0, out start_addr, out end_addr, out start_time);
    }

    /// <summary>
    /// Finds the first and last sample addresses that cover [begin_time, end_time] and the time of
    /// the first one. Returns false when the stored record lies wholly outside that window, while
    /// still setting the out values.
    /// </summary>
    private bool GetStartAddressAndTime(
        long sample_term,
         long data_delay,
         byte WaveSkew,
         long kei,
         int org_addr,
         long AcqCenterTime,
         uint MemoryLength,
         long begin_time,
         long end_time,
         int deskew,
         out int start_addr,
         out int end_addr,
         out long start_time)
    {
        // スキュー補正
        var wk = (long)WaveSkew * sample_term;
        // WaveSkew is scaled by the sample period and divided by kei. For period 100, skew 5 and
        // kei 50 this adds 10 fs.
        wk /= kei;

        data_delay += wk;
        data_delay += deskew;

        long del;
        long frac;

        // Splits the delay into whole samples (del) and a non-negative remainder (frac) using
        // floor division. For -250 with period 100, del becomes -3 and frac 50, since -3·100 + 50
        // = -250.
        if (data_delay < 0)
        {
            data_delay *= -1;
            del = -1 * (data_delay / sample_term);
            frac = data_delay % sample_term;
            if (frac > 0)
            {
                del--;
                frac = sample_term - frac;
            }
        }
        else
        {
            del = data_delay / sample_term;
            frac = data_delay % sample_term;
        }

        // The shift by del moves the address origin, and one further step back matches
        // center_time's extra sample below.
        org_addr -= (int)del;
        org_addr--;

        //トリガ時間
        var center_time = AcqCenterTime;


        //波形取得開始時間
        var begin_ofs = (long)MemoryLength / 2 * sample_term;
        // center_time becomes the time of the sample at org_addr. For MemoryLength 1000, period
        // 100, centre 0 and frac 0 it is 0 − 50000 − 100 = −50100. An odd length shifts half a
        // sample more.
        center_time -= begin_ofs;
        center_time -= sample_term;
        if (MemoryLength % 2 != 0)
        {
            center_time -= sample_term / 2;
        }
        center_time += frac;

        //表示範囲内のデータ数
        var disp_start = GetLeftDataOffset(center_time, begin_time, sample_term);
        // Offsets are clamped to the stored record: never before its first sample and at most
        // MemoryLength+1 samples after org_addr.
        if (disp_start < 0)
        {
            disp_start = 0;
        }
        var disp_end = GetRightDataOffset(center_time, end_time, sample_term);
        if (disp_end > MemoryLength + 1)
        {
            disp_end = MemoryLength + 1;
        }

        //開始／終了アドレス・時間を求める
        end_addr = org_addr + (int)disp_end;
        // The false case covers a record that ends before begin_time or starts after end_time.
        start_addr = org_addr + (int)disp_start;
        start_time = center_time + disp_start * sample_term;
        if (center_time + disp_end * sample_term < begin_time || start_time > end_time)
        {
            return false;
        }

        return true;
    }

    // 0から見て左側の保存データ数を求め、時刻を求める
    /* org_timestamp:原点となるデータの時刻
       timestamp:こちらの値が原点となる
       SamplingPeriod:サンプリングレート
       correction:ちょうど原点と等しい場合に補正を行うか？
    */
    private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
    {
        // With correction on, the result is the offset of the last sample strictly earlier than
        // timestamp. For origin 0, period 100, timestamp 250 gives 2, 200 gives 1 and −250 gives
        // −3.
        return GetLeftDataOffset(org_timestamp, timestamp, SamplingPeriod, true);
    }
    private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod, bool correction)
    {
        long offset;
        if (org_timestamp < timestamp)
        {
            offset = (timestamp - org_timestamp) / SamplingPeriod;
            var remainder = (timestamp - org_timestamp) % SamplingPeriod;
            if (correction && remainder == 0)
            {
                offset--;
            }
        }
        else
        {
            offset = (org_timestamp - timestamp) / SamplingPeriod;
            if (correction)
            {
                offset++;
            }
            offset *= -1;
        }

        return offset;
    }

    //0から見て右側の保存データ数を求め、時刻を求める
    /* org_timestamp:原点となるデータの時刻
       timestamp:こちらの値が原点となる
       SamplingPeriod:サンプリングレート
    */
    private long GetRightDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
    {
        long offset;
        if (org_timestamp < timestamp)
        {
            offset = (timestamp - org_timestamp) / SamplingPeriod;
            if ((timestamp - org_timestamp) % SamplingPeriod > 0)
            {
                offset++;
            }
        }
        else
        {
            offset = (org_timestamp - timestamp) / SamplingPeriod;
            offset *= -1;
        }
        return offset;
    }

    /// <summary>
    /// data is one entry of Waveforms. x spans 500 pixels across ten divisions from Left, and y
    /// comes from the 8-bit or 16-bit accessor. The loop stops at end, at the data's end or after
    /// the first point past Right, so one point may lie beyond the canvas.
    /// </summary>
    public Point[] ToPoint(byte[] data, bool invert)
    {
        var list = new List<Point>();

        var func = new Func<byte[], int, int>(int8ToPixelAccessor);
        var step = 1;

        if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
        {
            func = new Func<byte[], int, int>(int16ToPixelAccessor);
            step = 2;
        }

        var count = 0;
        GetStartAddressAndTime(out var start, out var end, out var start_time);
        // Femtoseconds per pixel; for 1 ms/div (1000000000000 fs) this is 10000000000000/500 =
        // 20000000000 fs.
        var pixelTime = tim10 / canvasSize.Width;

        var nowTime = start_time;

        while ((count + start) * step <= end * step && (count + start + 1) * step <= data.Length)
        {
            var x = (int)((-Left + nowTime) / pixelTime);
            int y;
            if (invert)
            {
                y = canvasSize.Height - func(data, (count + start) * step);
            }
            else
            {
                y = func(data, (count + start) * step);
            }
            count++;

            list.Add(new Point(x, y));
            if (Right < nowTime)
            {
                break;
            }
            nowTime += spclk;
        }

        return list.ToArray();
    }

    /// <summary>
    /// Combines the delay parts into picoseconds (sec·10^12 + us·10^6 + ps), applies the sign, then
    /// multiplies by 1000 to give femtoseconds.
    /// </summary>
    private long delay
    {
        get
        {
            long d = Swavinfo.TbaseInfo.delay.ps;
            d += (long)(Swavinfo.TbaseInfo.delay.us * 1e6);
            d += (long)(Swavinfo.TbaseInfo.delay.sec * 1e12);
            if (Swavinfo.TbaseInfo.delay.sgn < 0)
            {
                d *= -1;
            }
            return d * 1000;
        }
    }
    private long spclk => spclkTable[Swavinfo.TbaseInfo.spclk];
    private long tim5 => tim * 5;
    private long tim10 => tim5 + tim5;
    /// <summary>
    /// The screen spans ten divisions centred on −delay. For 1 ms/div and zero delay, Left is −5 ms
    /// and Right +5 ms in femtoseconds.
    /// </summary>
    private long Left => -delay - tim5;
    private long Right => -delay + tim5;

    /// <summary>
    /// Maps a signed 8-bit sample to a row with positive values upward: 127 gives 0, 0 gives 199
    /// and −128 gives 400.
    /// </summary>
    private int int8ToPixelAccessor(byte[] array, int index)
    {
        return ((sbyte)int8Accessor(array, index) * -1 + 127) * canvasSize.Height / 255;//-128-127=255
    }

    private int int8Accessor(byte[] array, int index)
    {
        return array[index];
    }

    private decimal dint8Accessor(byte[] array, int index)
    {
        return (sbyte)int8Accessor(array, index) / 32m;
    }

    /// <summary>
    /// Same mapping for 16-bit samples: 32767 gives row 0 and −32768 gives 400; the largest
    /// product, 65535·400, still fits in an int.
    /// </summary>
    private int int16ToPixelAccessor(byte[] array, int index)
    {
        return (-int16Accessor(array, index) + 32767) * canvasSize.Height / 65535;//-32768-32767=65535
    }

    private int int16Accessor(byte[] array, int index)
    {
        // Reverses the two bytes before BitConverter reads them, so on a little-endian host
        // array[index] is the high byte.
        return BitConverter.ToInt16(new[] { array[index + 1], array[index] }, 0);
    }
    /// <summary>
    /// Divisors keep both sample widths on one scale: 8-bit 64 and 16-bit 16384 both give 2.0, in
    /// divisions before GetScale is applied.
    /// </summary>
    private decimal dint16Accessor(byte[] array, int index)
    {
        return int16Accessor(array, index) / 8192m;
    }

    private string TrigAdrStr
    {
        get
        {
            var trigAdr = TrigAdr;
            return trigAdr < 0 ? "out of data address" : trigAdr.ToString();
        }
    }

    /// <summary>
    /// Samples from the first displayed sample up to time zero, rounded up. For start_time −250 and
    /// period 100 this is 3. A start at or after zero gives zero or a negative count, which
    /// TrigAdrStr reports as out of range.
    /// </summary>
    private long TrigAdr
    {
        get
        {
            GetStartAddressAndTime(out _, out _, out var start_time);
            var address = -start_time / spclk;
            if (-start_time % spclk > 0)
            {
                address++;
            }
            return address;
        }
    }

    /// <summary>
    /// probe supplies the per-channel multipliers applied to both the header values and every
    /// sample. The header part needs Rescale_a and Rescale_b for each listed channel. Each data row
    /// always has four comma-separated cells, left empty for channels not displayed.
    /// </summary>
    public string ExportCsv(string model, int numChannels, decimal[] probe)
    {
        var usePoints = Swavinfo.TbaseInfo.mleng + 2;

        var delimiter = ',';

        var sb = new StringBuilder();

        GetStartAddressAndTime(out var start, out _, out _);

        if (Properties.Settings.Default.CsvWithHeader)
        {
            sb.Append($"ModelName{delimiter}{model}\n");
            sb.Append($"Acquisition Time{delimiter}{CreateDateTime()}\n");
            sb.Append(FormattableString.Invariant($"Time/div(second){delimiter}{tim / femto}\n"));
            sb.Append(FormattableString.Invariant($"Delay(second){delimiter}{delay / femto}\n"));
            sb.Append(FormattableString.Invariant($"Delta(second){delimiter}{spclk / femto}\n"));

            var s = "Acquisition Mode";
            var method = string.Empty;
            // Modes are tested in the order Normal, Peak, Average, so a value with several bits
            // set reports the first that matches.
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_NORM))
            {
                method = "Normal";
            }
            else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_PEAK))
            {
                method = "Peak Detect";
            }
            else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                method = "Average";
            }
            else
            {
                method = "Others";
            }
            sb.AppendFormat("{0}{1}{2}", s, delimiter, method);
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                sb.AppendFormat("{0}{1}", delimiter, Swavinfo.TbaseInfo.AvgTimes);
            }
            sb.Append("\n");

            sb.Append($"Trigger Address{delimiter}{TrigAdrStr}\n");

            ChInfo[] infos = null;
            // The Volt/div and Offset lines are built only for two- or four-channel models.
            if (numChannels == 2)
            {
                infos = new ChInfo[] {
                    new ("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]),
                    new ("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1])
                };
            }
            if (numChannels == 4)
            {
                infos = new ChInfo[] {
                    new ("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0],Rescale_b[0]),
                    new ("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1],Rescale_b[1]),
                    new ("CH3", GetScale(2), GetOffset(2), probe[2], GetRescale(2), Rescale_a[2],Rescale_b[2]),
                    new ("CH4", GetScale(3), GetOffset(3), probe[3], GetRescale(3), Rescale_a[3],Rescale_b[3])
                };
            }

            s = "Volt/div";
            foreach (var chInfo in infos)
            {
                if (chInfo is not null)
                {
                    sb.Append(FormattableString.Invariant($"{chInfo.CH} {s}{delimiter}{chInfo.vdiv}\n"));
                }
            }

            s = "Offset";
            foreach (var chInfo in infos)
            {
                if (chInfo is not null)
                {
                    sb.Append(FormattableString.Invariant($"{chInfo.CH} {s}{delimiter}{chInfo.offset}\n"));
                }
            }

            sb.Append($"Points{delimiter}{usePoints}\n");
            if (numChannels == 2)
            {
                sb.Append($"Ch1 {delimiter}Ch2 {delimiter}\n");
            }
            else
            {
                sb.Append($"Ch1 {delimiter}Ch2 {delimiter}Ch3 {delimiter}Ch4\n");
            }
        }

        var step = 1;

        var func = new Func<byte[], int, decimal>(dint8Accessor);

        if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
        {
            step = 2;
            func = new Func<byte[], int, decimal>(dint16Accessor);
        }

        // Reads mleng+2 rows starting at the first address of the visible window.
        for (var i = 0; i < usePoints; i++)
        {
            for (var j = 0; j < 4; j++)
            {
                if (GetChInfo(j).BuffEnb == 1 && Display[j] == ON_OFF.On)
                {
                    var v = func(Waveforms[j], (i + start) * step);
                    // Each value is scaled, offset, optionally rescaled, then probed. Raw 8-bit 64
                    // gives 2.0; with scale 1 and offset 0.5 that is 1.5, with a 2 and b 0.1 it is
                    // 3.2, and probe 10 gives 32.
                    v = v * GetScale(j) - GetOffset(j);
                    if (Rescale[j] == ON_OFF.On)
                    {
                        v = (v + Rescale_b[j]) * Rescale_a[j];
                    }
                    v *= probe[j];
                    sb.Append(v.ToString(CultureInfo.InvariantCulture));
                }
                if (j != 3)
                {
                    sb.Append(delimiter);
                }
            }
            sb.Append("\n");
        }
        return sb.ToString();
    }
    /// <summary>
    /// Lets callers index the four fixed channel fields; an index outside 0–3 throws.
    /// </summary>
    private XWAV_TDE_WAVEINF_CH GetChInfo(int index)
    {
        return new[] { Swavinfo.ChInfo1, Swavinfo.ChInfo2, Swavinfo.ChInfo3, Swavinfo.ChInfo4 }[index];
    }

    private decimal GetScale(int index)
    {
        // Volts per division for the channel; vdiv index 3 gives 1000000000000000/femto = 1.
        return vdivTable[GetChInfo(index).vdiv] / femto;
    }
    private decimal GetOffset(int index)
    {
        // The raw offset is measured in 1/3200 of a division. An offset of 6400 at 1 V/div gives
        // 6400/3200·1 = 2.
        return (decimal)GetChInfo(index).offset / SVMNG_DEF_OFS_DIV * GetScale(index);
    }
    private bool GetRescale(int index)
    {
        return Rescale[index] == ON_OFF.On;
    }
}
