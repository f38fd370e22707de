/*
 * Turns a captured byte array into waveform data: a text setup section is scanned line by line for
 * the model line and per-channel probe, display, invert and rescale settings, then the bytes after
 * the "[END OF SETUP]" marker are read as a big-endian header struct followed by one block of
 * samples per channel. CreateInstance is the only way to get an instance and the only code that
 * fills the header, the setting arrays and Waveforms, so every other public method depends on it
 * having succeeded. Header indices select entries from the tables of sample steps, timebases and
 * volt/div values, which are kept as integers and divided by femto to give decimal values.
 * GetStartAddressAndTime turns the header's skew, delay and memory length into sample addresses
 * and a start time inside the visible window, and ExportCsv and ToPoint walk the sample arrays
 * from that start address to build CSV rows or pixel points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Controller;
using System.Linq;

namespace ScopeViewer.DS5600
{
    class Firmware
    {
        /// <summary>
        /// Private, so CreateInstance is the only way to obtain an instance, and every instance it
        /// returns has its header and Waveforms filled.
        /// </summary>
        Firmware()
        {
        }

        /// <summary>
        /// Matches the model line anywhere in a line; the single digit captured as Channels becomes
        /// the channel count, and Model takes series, bandwidth digit, channel digit and any
        /// trailing A characters, so a Model whose last two digits are 1 and 4 yields four
        /// channels.
        /// </summary>
        static readonly string RegexPattern = "(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-56)(?<Bandwidth>\\d)(?<Channels>\\d)A*)";

        /// <summary>
        /// Used twice: as the text line that stops the setup scan, and as the byte sequence
        /// searched for in the raw array to find where the binary header starts.
        /// </summary>
        static readonly string EndOfSetup = "[END OF SETUP]";
        
        /// <summary>
        /// Not anchored, so any line containing [Channel followed by one digit and ] starts a
        /// channel section; the digit is 1-based and is decremented to an array index.
        /// </summary>
        static readonly string channelPattern = "\\[Channel(?<Channel>\\d)" + "]";
        /// <summary>
        /// Matches any whole bracketed line; it is tested after the channel pattern, so only
        /// non-channel section lines reset the current channel to -1.
        /// </summary>
        static readonly string categoryPattern = "^\\[.*]$";
        /// <summary>
        /// Probe ratios are captured as text such as 10:1, with one to four digits before :1, and
        /// handed to EnumAttribute.Parse to get a Probe value.
        /// </summary>
        static readonly string autoProbePattern = "^Auto Probe = (?<Probe>\\d{1,4}:1)";
        static readonly string probePattern = "^Probe = (?<Probe>\\d{1,4}:1)"; 
        static readonly string invertPattern = "^Invert = (?<Invert>On|Off)";
        static readonly string rescalePattern = "^Rescale = (?<Rescale>On|Off)";
        /// <summary>
        /// Requires an explicit sign, a mantissa and a signed exponent whose captured part holds
        /// one digit, e.g. +2.5E+0; the captured text goes to ToDecimalE.
        /// </summary>
        static readonly string rescale_aPattern = "^Rescale\\(a\\) = (?<Rescale_a>[+-][0-9.]+[eE][+-][0-9])";
        /// <summary>
        /// The sign is optional and one SI prefix letter may follow the number inside the group,
        /// while a trailing unit letter stays outside the group, so only the number and prefix
        /// reach Controller.Convert.ToDecimal.
        /// </summary>
        static readonly string rescale_bPattern = "^Rescale\\(b\\) = (?<Rescale_b>[+-]?[0-9.]+[fpnumkMGT]?)[VAWC]?";
        static readonly string displayPattern = "^Display = (?<Display>On|Off)";

        /// <summary>
        /// Fixed slot count: Waveforms always has four entries and each CSV data row always has
        /// four columns, however many channels the model line declares.
        /// </summary>
        const int MaximumNumChannel = 4;

        /// <summary>
        /// Header read from the bytes after the setup marker and already swapped to host byte
        /// order; every table lookup, time calculation and channel query reads from it.
        /// </summary>
        XWAV_TDE_WAVEINF Swavinfo;

        /// <summary>
        /// Drawing area for ToPoint: the width spans the window from Left to Right and the height
        /// covers the full sample range.
        /// </summary>
        private readonly Size canvasSize = new Size(500, 400);

        /// <summary>
        /// Indexed by the header's spclk value and used as sample_term in the address calculation;
        /// divided by femto it gives the Delta line of the CSV. It has the same 56 entries as
        /// WDP_DivRate, which is indexed by the same header value.
        /// </summary>
        private readonly long[] spclkTable = new[]{
            1000000000000000L, // 0: 1000.0us
            1250000000000000L, // 1:  800.0us

            500000000000000L, // 2:  500.0us
            400000000000000L, // 3:  400.0us
            200000000000000L, // 4:  200.0us
            100000000000000L, // 5:  100.0us
            125000000000000L, // 6:   80.0us

            50000000000000L, //  7:   50.0us
            40000000000000L, //  8:   40.0us
            20000000000000L, //  9:   20.0us
            10000000000000L, // 10:   10.0us
            12500000000000L, // 11:    8.0us

            5000000000000L,  // 12:    5.0us
            4000000000000L,  // 13:    4.0us
            2000000000000L,  // 14:    2.0us
             1000000000000L, // 15:    1.0us
             1250000000000L, // 16:  800.0ns

             500000000000L,  // 17:  500.0ns
             400000000000L,  // 18:  400.0ns
             200000000000L,  // 19:  200.0ns
             100000000000L,  // 20:  100.0ns
             125000000000L,  // 21:   80.0ns

             50000000000L,   // 22:   50.0ns
             40000000000L,   // 23:   40.0ns
             20000000000L,   // 24:   20.0ns
             10000000000L,   // 25:   10.0ns
             12500000000L,   // 26:    8.0ns

             5000000000L,    // 27:    5.0ns
             4000000000L,    // 28:    4.0ns
             2000000000L,    // 29:    2.0ns
             1000000000L,    // 30:    1.0ns
             1250000000L,    // 31:  800.0ps

             500000000L,     // 32:  500.0ps
             400000000L,     // 33:  400.0ps 
             200000000L,     // 34:  200.0ps 
             100000000L,     // 35:  100.0ps 
             125000000L,     // 36:   80.0ps

             50000000L,      // 37:   50.0ps
             40000000L,      // 38:   40.0ps 
             20000000L,      // 39:   20.0ps 
             10000000L,      // 40:   10.0ps 
             12500000L,      // 41:    8.0ps

             5000000L,       // 42:    5.0ps
             4000000L,       // 43:    4.0ps 
             2000000L,       // 44:    2.0ps 
             1000000L,       // 45:    1.0ps 
             1250000L,       // 46:  800.0fs

             500000L,        // 47:  500.0fs
             400000L,        // 48:  400.0fs 
             200000L,        // 49:  200.0fs 
             100000L,        // 50:  100.0fs
             125000L,        // 51:   80.0fs

             50000L,         // 52:   50.0fs
             40000L,         // 53:   40.0fs 
             20000L,         // 54:   20.0fs 
             10000L,         // 55:   10.0fs 
        };

        /// <summary>
        /// Indexed by the header's tim value; tim5 and tim10 are five and ten times the entry and
        /// give the half and whole width of the window between Left and Right. Divided by femto it
        /// is the Time/div value of the timebase setup and CSV header.
        /// </summary>
        private readonly long[] timTable = new[] {

            50000000000000000L, //  0: 500s
            20000000000000000L, //  1: 200s
            10000000000000000L, //  2: 100s
             5000000000000000L, //  3:  50s
             2000000000000000L, //  4:  20s

             1000000000000000L, //  5:  10s
              500000000000000L, //  6:   5s
              200000000000000L, //  7:   2s
              100000000000000L, //  8:   1s
               50000000000000L, //  9: 500ms

               20000000000000L, // 10: 200ms
               10000000000000L, // 11: 100ms
                5000000000000L, // 12:  50ms
                2000000000000L, // 13:  20ms
                1000000000000L, // 14:  10ms

                 500000000000L, // 15:   5ms
                 200000000000L, // 16:   2ms
                 100000000000L, // 17:   1ms
                  50000000000L, // 18: 500us
                  20000000000L, // 19: 200us

                  10000000000L, // 20: 100us
                   5000000000L, // 21:  50us
                   2000000000L, // 22:  20us
                   1000000000L, // 23:  10us
                    500000000L, // 24:   5us

                    200000000L, // 25:   2us
                    100000000L, // 26:   1us
                     50000000L, // 27: 500ns
                     20000000L, // 28: 200ns
                     10000000L, // 29: 100ns

                      5000000L, // 30:  50ns
                      2000000L, // 31:  20ns
                      1000000L, // 32:  10ns
                       500000L, // 33:   5ns
            };

        /// <summary>
        /// Indexed by each channel's vdiv byte; divided by femto it gives the scale, e.g. index 3
        /// gives 1E15 / 1E15 = 1 and index 6 gives 0.1. An index outside 0 to 11 throws.
        /// </summary>
        private long[] vdivTable = new[] {

            10000000000000000L, // 00: 10V
             5000000000000000L, // 01:  5V
             2000000000000000L, // 02:  2V
             1000000000000000L, // 03:  1V
              500000000000000L, // 04: 500mV

              200000000000000L, // 05: 200mV
              100000000000000L, // 06: 100mV
               50000000000000L, // 07:  50mV
               20000000000000L, // 08:  20mV
               10000000000000L, // 09:  10mV

                5000000000000L, // 10:   5mV
                2000000000000L, // 11:   2mV
        };

        /// <summary>
        /// Divisor applied to TrgSkew when it is turned into data_delay, indexed by the same header
        /// spclk value as spclkTable; when the EQU flag is set it is replaced by 100.
        /// </summary>
        private readonly ushort[] WDP_DivRate = new ushort[] {

              372, //  0
              298, //  1
              372, //  2
              298, //  3
              298, //  4

              298, //  5
              476, //  6
              298, //  7
              476, //  8
              476, //  9

              476, // 10
              381, // 11
              476, // 12
              381, // 13
              381, // 14

              381, // 15
              305, // 16
              381, // 17
              305, // 18
              305, // 19

              305, // 20
              488, // 21
              305, // 22
              488, // 23
              488, // 24

              488, // 25
              390, // 26
              488, // 27
              390, // 28
              390, // 29

              390, // 30
              312, // 31
              390, // 32
              312, // 33
              312, // 34

              312, // 35
              500, // 36
              312, // 37
              500, // 38
              500, // 39

              500, // 40
              400, // 41
              500, // 42
              400, // 43
              200, // 44

              100, // 45
              100, // 46
               50, // 47
              100, // 48
              100, // 49

              100, // 50
              100, // 51
              100, // 52
              100, // 53
              100, // 54

              100, // 55
        };

        /// <summary>
        /// Per-channel Volt/div and Offset as printed in the CSV header, with probe and rescale
        /// already applied.
        /// </summary>
        class ChInfo
        {
            public string CH;
            public decimal vdiv;
            public decimal offset;

            /// <summary>
            /// Example: vdiv 1, offset 1, probe 10, rescale on with a = 2 and b = 0.5 gives vdiv 1
            /// * 10 * 2 = 20 and offset (1 - 0.5) * 2 * 10 = 10; with rescale off the offset is
            /// just 1 * 10.
            /// </summary>
            public ChInfo(string CH, decimal vdiv, decimal offset, decimal probe, bool rescale, decimal rescale_a, decimal rescale_b)
            {
                this.CH = CH;
                this.vdiv = vdiv * probe;
                this.offset = offset;
            
                if(rescale == true)
                {
                    this.vdiv *= rescale_a;
                    this.offset = (this.offset - rescale_b) * rescale_a;
                }
                this.offset *= probe;
            }
        }

        public int NumChannels { get; set; }

        /// <summary>
        /// Per-channel settings parsed from the setup text; each array has one slot per declared
        /// channel and stays null until the model line has been seen.
        /// </summary>
        Controller.DS5600.Probe[] Probe { get; set; }
        Controller.DS5600.Probe[] AutoProbe { get; set; }
        Controller.DS5600.ON_OFF[] Display { get; set; }
        Controller.DS5600.ON_OFF[] Invert { get; set; }

        /// <summary>
        /// Rescale_a defaults to 1.0 and Rescale_b to 0.0, so a channel with rescale on but without
        /// those lines keeps its values unchanged.
        /// </summary>
        Controller.DS5600.ON_OFF[] Rescale { get; set; }
        decimal[] Rescale_a { get; set; }
        decimal[] Rescale_b { get; set; }

        /// <summary>
        /// Returns null when the setup text never yields a model, when the marker bytes are absent,
        /// or when the header or the channel blocks would run past the end of the array; model and
        /// numChannels may already be set from the text in those cases.
        /// </summary>
        public static Firmware CreateInstance(byte[] array, out string model, out int numChannels)
        {
            model = String.Empty;
            numChannels = 0;

            var firmware = new Firmware();
            var target = Encoding.ASCII.GetBytes(Firmware.EndOfSetup);

            // Current channel index, -1 outside a channel section; setting lines are stored only
            // while it is 0 or more.
            int channel = -1;

            firmware.Probe = null;
            firmware.AutoProbe = null;
            firmware.Invert = null;
            firmware.Rescale = null;
            firmware.Rescale_a = null;
            firmware.Rescale_b = null;

            String line = String.Empty;

            using (MemoryStream stream = new MemoryStream(array))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                // The scan ends at the marker line or at end of stream; what follows the marker is
                // binary and is read separately below.
                while (!streamReader.EndOfStream)
                {
                    line = streamReader.ReadLine();

                    // A model line allocates every setting array for the declared channel count
                    // and resets each slot to its default, so setting lines met before it are
                    // never stored.
                    var hRegex = new Regex(RegexPattern);
                    var m = hRegex.Match(line);
                    if (m.Success == true)
                    {
                        if (int.TryParse(m.Groups["Channels"].Value, out numChannels) == true)
                        {
                            model = m.Groups["Model"].Value;
                            firmware.Probe   = new Controller.DS5600.Probe[numChannels  ];
                            firmware.AutoProbe = new Controller.DS5600.Probe[numChannels];
                            firmware.Invert  = new Controller.DS5600.ON_OFF[numChannels  ];
                            firmware.Display = new Controller.DS5600.ON_OFF[numChannels  ];
                            firmware.Rescale = new Controller.DS5600.ON_OFF[numChannels  ];
                            firmware.Rescale_a = new decimal[numChannels];
                            firmware.Rescale_b = new decimal[numChannels];

                            for(int i = 0 ; i < numChannels ; i++)
                            {
                                firmware.Probe[i] = Controller.DS5600.Probe.x1;
                                firmware.AutoProbe[i] = Controller.DS5600.Probe.x1;
                                firmware.Invert[i]  = Controller.DS5600.ON_OFF.Off;
                                firmware.Display[i] = Controller.DS5600.ON_OFF.Off;
                                firmware.Rescale[i] = Controller.DS5600.ON_OFF.Off;
                                firmware.Rescale_a[i] = 1.0M;
                                firmware.Rescale_b[i] = 0.0M;
                            }
                        }
                    }

                    // Checked before the category pattern because both match bracketed lines; e.g.
                    // [Channel2] sets channel to 1 and skips the setting checks, while [Channel0]
                    // yields -1, which the guard below treats as no channel.
                    var cRegex = new Regex(Firmware.channelPattern); 
                    m = cRegex.Match(line);
                    if (m.Success == true && int.TryParse(m.Groups["Channel"].Value, out channel) == true)
                    {
                        // チャンネルの区切り行を見つけた
                        channel--;
                        continue;
                    }

                    var caRegex = new Regex(Firmware.categoryPattern);
                    m = caRegex.Match(line);
                    if(m.Success == true)
                    {
                        // チャンネル以外の区切り行を見つけた
                        channel = -1;
                        continue;
                    }

                    // Lines outside a channel section carry no per-channel settings.
                    if(channel < 0)
                    {
                        continue;
                    }

                    // オートプローブを見つけた
                    var aRegex = new Regex(Firmware.autoProbePattern);
                    // Each setting pattern is tried on every line, and each store checks that the
                    // array exists and that the index fits, so a channel number above the declared
                    // count is ignored.
                    m = aRegex.Match(line);
                    if (m.Success == true
                        && firmware.AutoProbe != null && channel < firmware.AutoProbe.Length)
                    {
                        firmware.AutoProbe[channel] = Controller.EnumAttribute.Parse<Controller.DS5600.Probe>(m.Groups["Probe"].Value);
                    }

                    // プローブを見つけた
                    var pRegex = new Regex(probePattern);
                    m = pRegex.Match(line);
                    if (m.Success == true
                        && firmware.Probe != null && channel < firmware.Probe.Length)
                    {
                        firmware.Probe[channel] = Controller.EnumAttribute.Parse<Controller.DS5600.Probe>(m.Groups["Probe"].Value);
                    }

                    // Displayを見つけた
                    var dRegex = new Regex(Firmware.displayPattern);
                    m = dRegex.Match(line);
                    if (m.Success == true
                        && firmware.Display != null && channel < firmware.Display.Length)
                    {
                        firmware.Display[channel] = Controller.EnumAttribute.Parse<Controller.DS5600.ON_OFF>(m.Groups["Display"].Value);
                    }

                    // Invertを見つけた
                    var iRegex = new Regex(Firmware.invertPattern);
                    m = iRegex.Match(line);
                    if (m.Success == true
                        && firmware.Invert != null && channel < firmware.Invert.Length)
                    {
                        firmware.Invert[channel] = Controller.EnumAttribute.Parse<Controller.DS5600.ON_OFF>(m.Groups["Invert"].Value);
                    }

                    var rsRegex = new Regex(Firmware.rescalePattern);
                    m = rsRegex.Match(line);
                    if (m.Success == true
                        && firmware.Rescale != null && channel < firmware.Rescale.Length)
                    {
                        firmware.Rescale[channel] = Controller.EnumAttribute.Parse<Controller.DS5600.ON_OFF>(m.Groups["Rescale"].Value);
                    }

                    var ra = new Regex(Firmware.rescale_aPattern);
                    m = ra.Match(line);
                    if(m.Success == true
                       && firmware.Rescale_a != null && channel < firmware.Rescale_a.Length)
                    {
                        firmware.Rescale_a[channel] = Controller.Convert.ToDecimalE(m.Groups["Rescale_a"].Value);
                    }

                    var rb = new Regex(Firmware.rescale_bPattern);
                    m = rb.Match(line);
                    if(m.Success == true
                       && firmware.Rescale_b != null && channel < firmware.Rescale_b.Length)
                    {
                        firmware.Rescale_b[channel] = Controller.Convert.ToDecimal(m.Groups["Rescale_b"].Value);
                    }

                    if(line.CompareTo(Firmware.EndOfSetup) == 0)
                        break;
                }
            }

            // StreamReader reads ahead in blocks, so its stream position does not mark the end of
            // the marker line; the marker is located again in the raw bytes, and a negative result
            // or an empty model makes the load fail.
            var startIndex = Controller.ArrayUtilities.BinarySearch(array, target);
            if (startIndex < 0 || String.IsNullOrEmpty(model))
                return null;

            // Skips the marker text and, just below, exactly one line-ending byte, so the header
            // is taken to start right after a single newline character.
            startIndex += target.Length;

            // 改行コード分を1だけ加算している.
            startIndex++;

            // Marshal.SizeOf gives the unmanaged size of the struct with its default sequential
            // layout and alignment padding, so the bytes in the array must match that size and
            // field order.
            int headerSize = Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF));
            if (startIndex > (long)array.Length - headerSize)
                return null;

            // Pinned so the address stays fixed while PtrToStructure copies the header out; the
            // handle is freed in finally even when a size check returns null.
            var pin = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                var address = pin.AddrOfPinnedObject().ToInt64() + startIndex;
                var headerPtr = new IntPtr(address);

                firmware.Swavinfo = (XWAV_TDE_WAVEINF)Marshal.PtrToStructure(headerPtr, typeof(XWAV_TDE_WAVEINF));
                // The header is stored big-endian; every multi-byte field is swapped to host order
                // before any value is used, including BankSize just below.
                firmware.Swavinfo = Endianness.NetworkToHostOrder(firmware.Swavinfo);

                uint dataSize = firmware.Swavinfo.TbaseInfo.BankSize;
                // AVG and HIRES captures hold two bytes per sample, so each channel block is twice
                // BankSize, e.g. BankSize 1000 gives 2000 bytes per channel.
                if (IsFlags(firmware.Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG) || IsFlags(firmware.Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_HIRES)) { dataSize *= 2U; }

                long waveStart = startIndex + headerSize;
                // Blocks follow the header back to back, one per declared channel; with two
                // channels of 2000 bytes the array must reach at least 4000 bytes past the header
                // end.
                if (waveStart + (long)dataSize * numChannels > array.Length)
                    return null;

                // Four slots are allocated but only the first numChannels are filled; the rest
                // stay null.
                firmware.Waveforms = new byte[MaximumNumChannel][];
                for (int i = 0; i < numChannels; i++)
                {
                    firmware.Waveforms[i] = new byte[dataSize];

                    Array.Copy(array, waveStart, firmware.Waveforms[i], 0, dataSize);
                    waveStart += dataSize;
                }
            }
            finally
            {
                pin.Free();
            }

            return firmware;
        }

        /// <summary>
        /// Fills a controller setup object for one channel index; the channel shows as on only if
        /// the header marks its buffer enabled (BuffEnb 1) and the setup text turned Display on,
        /// and the probe is the effective one from ProbeValue.
        /// </summary>
        public void CreateChannelSetup(int index, Controller.DS5600.ChannelSetup channel)
        {
            channel.Display = (GetChInfo(index).BuffEnb == 1 && Display[index] == Controller.DS5600.ON_OFF.On) ? Controller.DS5600.ON_OFF.On : Controller.DS5600.ON_OFF.Off;
            channel.Scale  = GetScale (index);
            channel.Offset = GetOffset(index);
            channel.Probe  = ProbeValue(index);
            channel.Invert = Invert[index];
            channel.Rescale = Rescale[index];
            channel.Rescale_a = Rescale_a[index];
            channel.Rescale_b = Rescale_b[index];
        }

        /// <summary>
        /// Converts the header timebase entry and trigger delay to seconds by dividing by femto,
        /// e.g. a tim entry of 1E12 gives 0.001.
        /// </summary>
        public void CreateTimebaseSetup(Controller.DS5600.TimebaseSetup timebase)
        {
            timebase.Scale  = ((decimal)tim  / femto);
            timebase.Offset = ((decimal)delay / femto);  /* s */
        }

        /// <summary>
        /// Builds the acquisition timestamp from the header fields; DateTime throws
        /// ArgumentOutOfRangeException if any field is out of range, such as month 0 or day 0.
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
        /// Number of sample steps from the first exported sample time up to time zero, rounded up:
        /// start time -250 with spclk 100 gives 2 plus a remainder of 50, so 3. A start time of
        /// spclk or later makes it negative.
        /// </summary>
        long TrigAdr 
        { 
            get 
            {
                int sa;
                int ea;
                long lt;
                GetStartAddressAndTime(out sa, out ea, out lt);
                long t_adr = -lt / spclk;
                if((-lt % spclk) > 0)
                        t_adr++;

                return t_adr;
            }
        }

        /// <summary>
        /// Negative addresses are printed as text instead of a number in the CSV Trigger Address
        /// line.
        /// </summary>
        string TrigAdrStr 
        { 
            get 
            { 
                var adr = TrigAdr; 
                if(adr < 0) 
                    return "out of data address"; 
                else
                    return adr.ToString();
            } 
        }

        /// <summary>
        /// Builds CSV text: an optional header block controlled by the CsvWithHeader setting, then
        /// mleng + 2 rows of four columns. The probe argument supplies one multiplier per channel
        /// index and is applied after scale, offset and rescale.
        /// </summary>
        public string ExportCsv(string model, int numChannels, decimal[] probe)
        {
            // Row count is the header memory length plus two; rows begin at the start address
            // found below.
            uint recordCount = Swavinfo.TbaseInfo.mleng + 2;
            char seperator = ',';

            StringBuilder str = new StringBuilder();

            int start;
            int end;
            long time;
            GetStartAddressAndTime(out start, out end, out time);
            
            if (Properties.Settings.Default.CsvWithHeader == true)
            {
                str.Append(string.Format("ModelName{0}{1}\n", seperator, model));
                str.Append(string.Format("Acquisition Time{0}{1}\n", seperator, CreateDateTime()));
                str.Append(string.Format(CultureInfo.InvariantCulture, "Time/div(second){0}{1}\n", seperator, ((decimal)tim / femto)));
                str.Append(string.Format(CultureInfo.InvariantCulture, "Delay(second){0}{1}\n", seperator, ((decimal)delay / femto)));
                str.Append(string.Format(CultureInfo.InvariantCulture, "Delta(second){0}{1}\n", seperator, (decimal)spclk / femto));

                string item = "Acquisition Mode";
                string val = string.Empty;
                // Modes are tested in this order, so a word with several mode bits set reports the
                // first match, e.g. NORM and AVG together print Normal, while the average count is
                // still appended because that check is separate.
                if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_NORM) == true)
                    val = "Normal";
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_PEAK) == true)
                    val = "Peak Detect";
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG) == true)
                    val = "Average";
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_HIRES) == true)
                    val = "High Resolution";
                else
                    val = "Others";
                str.AppendFormat("{0}{1}{2}", item, seperator, val);

                if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG) == true)
                {
                    str.AppendFormat("{0}{1}",seperator, Swavinfo.TbaseInfo.AvgTimes);
                }
                str.Append("\n");

                str.Append(string.Format("Trigger Address{0}{1}\n", seperator, TrigAdrStr));

                // Header Volt/div and Offset lines are built for two or four channels, each CH
                // label being the index plus one; scale and offset come from the binary header,
                // rescale values from the setup text.
                ChInfo[] channel = null;

                if(numChannels == 2)
                {
                    channel = new ChInfo[] {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]),
                   };
                }
                else if(numChannels == 4)
                {
                    channel = new ChInfo[] {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]),
                        new ChInfo("CH3", GetScale(2), GetOffset(2), probe[2], GetRescale(2), Rescale_a[2], Rescale_b[2]),
                        new ChInfo("CH4", GetScale(3), GetOffset(3), probe[3], GetRescale(3), Rescale_a[3], Rescale_b[3]),
                    };
                }

                item = "Volt/div";
                foreach(var ch in channel)
                {
                    if(ch == null)
                        continue;

                    str.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", ch.CH, item, seperator, ch.vdiv));
                }

                item = "Offset";
                foreach(var ch in channel)
                {
                    if(ch == null)
                        continue;

                    str.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", ch.CH, item, seperator, ch.offset));
                }

                str.Append(string.Format("Points{0}{1}\n", seperator, recordCount));

                if(numChannels == 2)
                {
                    str.Append(string.Format("Ch1 {0}Ch2 {0}\n", seperator));
                }
                else
                {
                    str.Append(string.Format("Ch1 {0}Ch2 {0}Ch3 {0}Ch4\n", seperator));
                }
            }

            // AVG and HIRES data use 16-bit samples, so the sample index is doubled to a byte
            // offset and the 16-bit accessor is used; other modes read one signed byte per sample.
            int address_coeff = 1;
            Func<byte[], int, decimal> accessor = dint8Accessor;
            if(IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG) == true
                ||IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_HIRES) == true)
            {
                address_coeff = 2;
                accessor = dint16Accessor;
            }

            // Each row reads sample start + i of every channel; a channel not enabled in the
            // header or not displayed leaves an empty field but keeps its separator.
            for (int i = 0; i < recordCount; i++)
            {
                for (int m = 0; m < MaximumNumChannel; m++)
                {
                    if (GetChInfo(m).BuffEnb == 1)
                    {
                        if (Display[m] == Controller.DS5600.ON_OFF.On)
                        {
                            var voltage = accessor.Invoke(Waveforms[m], (i + start) * address_coeff);

                            // Example with the 8-bit accessor: byte 64 gives 64 / 32 = 2; scale
                            // 0.5 and offset 0.25 give 2 * 0.5 - 0.25 = 0.75; rescale with b =
                            // 0.25 and a = 2 gives 2; probe 10 gives 20.
                            voltage = voltage * GetScale(m) - GetOffset(m); 

                            if (Rescale[m] == Controller.DS5600.ON_OFF.On)
                            {
                                voltage = (voltage + Rescale_b[m]) * Rescale_a[m];
                            }

                            voltage = voltage * probe[m];

                            str.Append(voltage.ToString(CultureInfo.InvariantCulture));
                        }
                    }

                    // Separators go between the four slots only, so every data row has exactly
                    // three commas.
                    if (m != (MaximumNumChannel - 1))
                    {
                        str.Append(seperator);
                    }
                }

                str.Append("\n");
            }

            return str.ToString();
        }

        /// <summary>
        /// Gathers the four channel records of the header into an array on each call; an index
        /// outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        XWAV_TDE_WAVEINF_CH GetChInfo(int index)
        {
            var chInfos = new[] {
                    Swavinfo.ChInfo1, Swavinfo.ChInfo2,
                    Swavinfo.ChInfo3, Swavinfo.ChInfo4,
            };

            return chInfos[index];
        }

        /// <summary>
        /// Uses the channel's vdiv byte as an index into vdivTable, so a negative byte throws.
        /// </summary>
        decimal GetScale(int index)
        {
            return (decimal)vdivTable[(int)GetChInfo(index).vdiv] / femto;
        }

        /// <summary>
        /// Divides the header offset by SVMNG_DEF_OFS_DIV and multiplies by the scale, so 3200
        /// counts equal one scale step: offset 1600 at scale 2 gives 1600 / 3200 * 2 = 1.
        /// </summary>
        decimal GetOffset(int index)
        {
            return (decimal)GetChInfo(index).offset / SVMNG_DEF_OFS_DIV * GetScale(index);
        }

        bool GetRescale(int index)
        {
            return Rescale[index] == Controller.DS5600.ON_OFF.On;
        }

        /// <summary>
        /// Divisor that turns table entries and the delay into the decimal values used by setups
        /// and the CSV.
        /// </summary>
        const decimal femto = 1E15M;

        long tim { get { return timTable[(int)Swavinfo.TbaseInfo.tim]; } }

        /// <summary>
        /// Raw sample bytes per channel slot as copied by CreateInstance; two-byte samples are read
        /// high byte first by int16Accessor.
        /// </summary>
        public byte[][] Waveforms { get; private set; }

        /// <summary>
        /// True only when every given flag bit is set in value, so with no flags, or with the zero
        /// NOACQ flag, it returns true.
        /// </summary>
        static bool IsFlags(XWAV_DEF_INF value, params XWAV_DEF_INF[] flags)
        {
            foreach  (XWAV_DEF_INF f in flags)
            {
                if ((value & f) != f)
                {
                    return false;
                }
            }
            return true;
        }

        const long SVMNG_DEF_OFS_DIV = 3200;
        /// <summary>
        /// Derives the trigger data delay from the header skew and acquisition mode, then passes it
        /// to the general overload with the current Left/Right window, the header memory length and
        /// no deskew; the boolean result reports whether the data and the window overlap.
        /// </summary>
        bool GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time)
        {
            long kei = 100;

            XWAV_DEF_INF wvinf = Swavinfo.TbaseInfo.wvinf;
            int base_ofs = 4;
            uint TrgSkew = Swavinfo.TbaseInfo.TrgSkew;
            // Selected by the same header index as spclk; PEAK doubles TrgSkew, and EQU replaces
            // both this divisor and the sample period.
            ushort divRate = WDP_DivRate[(int)Swavinfo.TbaseInfo.spclk];
            long samplePeriod = spclk;
            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_PEAK))
            {
                TrgSkew *= 2;
            }

            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
            {
                divRate = 100;
                samplePeriod = 1000000;
            }

            // Example: TrgSkew 250, samplePeriod 1000000000 (spclk index 30) and divisor 390 give
            // 250 * 1000000000 / 390 = 641025641 after integer division.
            long data_delay = ((long)TrgSkew * samplePeriod / divRate);

            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG) || IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_HIRES))
            {
                kei = 100;
            }

            // kei stays 100 unless ILV sets 50; EQU is tested last, so EQU together with ILV still
            // gives 100. kei divides the WavSkew term in the other overload.
            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_ILV))
            {
                kei = 50;
            }

            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
            {
                kei = 100;
            }
            // The first valid address from the header, moved by base_ofs; the other overload then
            // shifts it by whole sample steps of delay.
            int org_addr = (int)Swavinfo.TbaseInfo.WavValidAdr + base_ofs;

            // AcqCenterTime is -delay, the same centre around which Left and Right are placed.
            return GetStartAddressAndTime(spclk, data_delay, Swavinfo.TbaseInfo.WavSkew, kei, org_addr, -delay, Swavinfo.TbaseInfo.mleng, Left, Right, 0, out start_addr, out end_addr, out start_time);
        }

        /// <summary>
        /// Splits the total delay into whole sample steps, which move org_addr, and a remainder,
        /// which moves the time of the first stored sample; then clips the window from begin_time
        /// to end_time to sample offsets from that time. start_addr and end_addr index the data
        /// arrays and start_time is the time of start_addr.
        /// </summary>
        bool GetStartAddressAndTime(long sample_term, long data_delay, byte WaveSkew, long kei, int org_addr, long AcqCenterTime, uint MemoryLength, long begin_time, long end_time, int deskew, out int start_addr, out int end_addr, out long start_time)
        {
            // Example: WaveSkew 3, sample_term 1000 and kei 50 add 3 * 1000 / 50 = 60 to
            // data_delay.
            long skew = WaveSkew * sample_term;
            skew /= kei;
            data_delay += skew;
            data_delay += deskew;

            long sub_value;
            long mod;
            // Negative delays are split with floor semantics so mod stays between 0 and
            // sample_term - 1: -250 with sample_term 100 gives sub_value -3 and mod 50, since -3 *
            // 100 + 50 = -250.
            if (data_delay < 0)
            {
                data_delay *= -1;
                sub_value = -1 * (data_delay / sample_term);
                mod = data_delay % sample_term;
                if (mod > 0)
                {
                    sub_value--;
                    mod = sample_term - mod;
                }
            }
            else
            {
                sub_value = data_delay / sample_term;
                mod = data_delay % sample_term;
            }

            // A positive delay moves the origin back by whole samples; the extra decrement moves
            // it one more step back.
            org_addr -= (int)sub_value;
            org_addr--;

            // Example: AcqCenterTime 0, MemoryLength 1000 and sample_term 100 give 0 - 500 * 100 -
            // 100 = -50100; an odd length such as 1001 also takes off half a step, giving -50150,
            // and mod is then added.
            long hanten_time = AcqCenterTime;
            long half_length = (long)MemoryLength / 2;

            hanten_time -= (half_length * sample_term);
            hanten_time -= sample_term;

            long half = MemoryLength / 2;
            long remainder = MemoryLength - (half * 2);
            if (remainder != 0)
            {
                hanten_time -= (sample_term / 2);
            }

            hanten_time += mod;

            // saki is the step count from hanten_time to begin_time, clamped at 0 so the start
            // address is never before org_addr.
            int saki = (int)GetLeftDataOffset(hanten_time, begin_time, sample_term);
            if (saki < 0)
            {
                saki = 0;
            }
            // kotira is the step count to end_time, clamped at MemoryLength + 1.
            long kotira = GetRightDataOffset(hanten_time, end_time, sample_term);
            if (kotira > (MemoryLength + 1))
            {
                kotira = MemoryLength + 1;
            }
            end_addr = (int)org_addr + (int)kotira;
            start_addr = (int)org_addr + (int)saki;
            start_time = hanten_time + (saki * sample_term);
            long s_time = hanten_time + (kotira * sample_term);
            // False when the last time reached stays before begin_time or the start time lies
            // after end_time, meaning data and window do not overlap; the out values are set
            // either way.
            if (s_time < begin_time)
            {
                return false;
            }

            if (start_time > end_time)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Default overload applies the correction, so a begin time lying exactly on a sample time
        /// selects the sample one step before it.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            return GetLeftDataOffset(org_timestamp, timestamp, SamplingPeriod, true);
        }

        /// <summary>
        /// With correction this is floor((timestamp - org_timestamp) / SamplingPeriod), one less
        /// when the gap is an exact multiple, zero included: with period 100 from 0, 250 gives 2,
        /// 200 gives 1, 0 gives -1, and from 250 back to 0 gives -3.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod, bool correction)
        {
            long offset;
            if (org_timestamp < timestamp)
            {
                offset = (timestamp - org_timestamp) / SamplingPeriod;
                long mod = (timestamp - org_timestamp) % SamplingPeriod;
                if ((correction == true) && (mod == 0))
                {
                    offset--;
                }
            }
            else
            {
                offset = (org_timestamp - timestamp) / SamplingPeriod;
                if (correction == true)
                {
                    offset++;
                }

                offset *= -1;
            }

            return offset;
        }

        /// <summary>
        /// Ceiling of (timestamp - org_timestamp) / SamplingPeriod: from 0 with period 100, 250
        /// gives 3 and 200 gives 2; from 250 back to 0 gives -2.
        /// </summary>
        private long GetRightDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            long offset;
            if (org_timestamp < timestamp)
            {
                offset = (timestamp - org_timestamp) / SamplingPeriod;
                if (((timestamp - org_timestamp) % SamplingPeriod) > 0)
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
        /// Maps the samples of one data array between the start and end addresses to canvas points:
        /// x from each sample's time relative to Left, y from the sample value scaled to the canvas
        /// height, with invert flipping y within the height.
        /// </summary>
        public System.Drawing.Point[] ToPoint(byte[] data, bool invert)
        {
            var points = new List<System.Drawing.Point>();

            Func<byte[], int, int> accessor = int8ToPixelAccessor;
            int address_coeff = 1;
            XWAV_DEF_INF wvinf = Swavinfo.TbaseInfo.wvinf;
            if (IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG)
                || IsFlags(wvinf, XWAV_DEF_INF.XWAV_DEF_INF_HIRES))
            {
                accessor = int16ToPixelAccessor;
                address_coeff = 2;
            }

            int offset = 0;
            int start;
            int end;
            long time;
            GetStartAddressAndTime(out start, out end, out time);
            // Time per pixel across ten tim steps: tim 1E12 gives 1E13 / 500 = 2E10, so a sample
            // at Left lands on x 0 and one at Right on x 500.
            var resolution = (tim * 10 / canvasSize.Width);
            long org_bg = time;
            // Stops at end_addr, when the next sample would read past the array (two bytes per
            // sample in 16-bit modes), or after the first point whose time is beyond Right, which
            // is still added.
            while ((offset + start) <= end && ((offset + start + 1) * address_coeff) <= data.Length)
            {
                int x = (int)((-this.Left + org_bg) / resolution);
                int y;
                if (invert)
                {
                    y = this.canvasSize.Height - accessor.Invoke(data, (offset + start) * address_coeff);
                }
                else
                {
                    y = accessor.Invoke(data, (offset + start) * address_coeff);
                }
                ++offset;

                points.Add(new System.Drawing.Point(x, y));

                if (this.Right < org_bg)
                {
                    break;
                }
                org_bg = org_bg + this.spclk;
            }

            return points.ToArray();
        }

        /// <summary>
        /// Trigger delay from the header's sign and three magnitude fields: ps + us * 1e6 + sec *
        /// 1e12, negated when sgn is negative, then times 1000 so femto divides it to seconds; e.g.
        /// us 5 alone gives 5000000 * 1000 = 5E9, which is 5E-6 after division.
        /// </summary>
        long delay
        {
            get
            {
                long value = Swavinfo.TbaseInfo.delay.ps;
                value += (long)(Swavinfo.TbaseInfo.delay.us * 1e6);
                value += (long)(Swavinfo.TbaseInfo.delay.sec * 1e12);
                if (Swavinfo.TbaseInfo.delay.sgn < 0)
                    value *= -1;
                return value * 1000;
            }
        }

        long spclk { get { return spclkTable[(int)Swavinfo.TbaseInfo.spclk]; } }
        long tim5 { get { return tim * 5; } }
        long tim10 { get { return (tim5 + tim5); } }

        /// <summary>
        /// Window around -delay, five tim steps each side; with delay 0 and tim 1E12 it runs from
        /// -5E12 to 5E12.
        /// </summary>
        long Left { get { return (-delay - tim5); } }
        long Right { get { return (-delay + tim5); } }

        /// <summary>
        /// Maps a signed byte to a row so 127 is at the top and -128 at the bottom: (127 - s) * 400
        /// / 255 gives 0 for 127, 400 for -128 and 199 for 0 after integer division.
        /// </summary>
        int int8ToPixelAccessor(byte[] array, int index) { return ((sbyte)int8Accessor(array, index) * -1 + 127) * canvasSize.Height / 255; }
        int int8Accessor(byte[] array, int index) { return array[index]; }
        /// <summary>
        /// Signed byte divided by 32, e.g. 64 gives 2 and 0xC0 (-64) gives -2; ExportCsv then
        /// multiplies by the scale.
        /// </summary>
        decimal dint8Accessor(byte[] array, int index) { return (decimal)(sbyte)int8Accessor(array, index)/32; }
        /// <summary>
        /// (32767 - v) * 400 / 65535 puts 32767 at row 0 and -32768 at row 400; the product stays
        /// within int range.
        /// </summary>
        int int16ToPixelAccessor(byte[] array, int index) { return (int16Accessor(array, index) * -1 + 32767) * this.canvasSize.Height / 65535; }
        /// <summary>
        /// Swaps the two bytes before BitConverter, so on a little-endian host the pair is read
        /// high byte first; index + 1 must lie inside the array.
        /// </summary>
        int int16Accessor(byte[] array, int index) { return BitConverter.ToInt16(new byte[] { array[index + 1], array[index] }, 0); }
        /// <summary>
        /// Signed 16-bit value divided by 8192, e.g. 16384 gives 2; ExportCsv then multiplies by
        /// the scale.
        /// </summary>
        decimal dint16Accessor(byte[] array, int index) { return(decimal)int16Accessor(array, index)/8192; }

        enum IWDP_TDE_BANKS
        {
            IWDP_ENM_BANKS_8W = 0,
            IWDP_ENM_BANKS_16W = 1,
            IWDP_ENM_BANKS_32W = 2,
            IWDP_ENM_BANKS_64W = 3,
            IWDP_ENM_BANKS_128W = 4,
            IWDP_ENM_BANKS_256W = 5,
            IWDP_ENM_BANKS_512W = 6,
            IWDP_ENM_BANKS_1KW = 7,
            IWDP_ENM_BANKS_2KW = 8,
            IWDP_ENM_BANKS_4KW = 9,
            IWDP_ENM_BANKS_8KW = 10,
            IWDP_ENM_BANKS_16KW = 11,
            IWDP_ENM_BANKS_32KW = 12,
            IWDP_ENM_BANKS_64KW = 13,
            IWDP_ENM_BANKS_128KW = 14,
            IWDP_ENM_BANKS_256KW = 15,
            IWDP_ENM_BANKS_512KW = 16,
            IWDP_ENM_BANKS_1MW = 17,
            IWDP_ENM_BANKS_2MW = 18,
            IWDP_ENM_BANKS_4MW = 19,
            IWDP_ENM_BANKS_8MW = 20,
            IWDP_ENM_BANKS_MAXNO = 21,
        };

        struct SVMNG_TDE_DATE
        {
            public ushort year;
            public byte month;
            public byte day;
        };

        struct SVMNG_TDE_TIME
        {
            public byte hour;
            public byte min;
            public byte sec;
        };

        /// <summary>
        /// Delay as a sign plus three magnitudes, combined by the delay property; sgn is a single
        /// byte and needs no swap.
        /// </summary>
        struct SVMNG_TDE_TRGDLY
        {
            public sbyte sgn;
            public uint sec;
            public uint us;
            public uint ps;
        };

        /// <summary>
        /// Bit flags; WORD (0x48) equals AVG | HIRES, and NOACQ is zero, so IsFlags treats it as
        /// always set.
        /// </summary>
        [Flags]
        enum XWAV_DEF_INF : ushort
        {
            XWAV_DEF_INF_NOACQ = 0x0000,
            XWAV_DEF_INF_NORM = 0x0001,
            XWAV_DEF_INF_PEAK = 0x0002,
            XWAV_DEF_INF_EQU = 0x0004,
            XWAV_DEF_INF_AVG = 0x0008,
            XWAV_DEF_INF_ROLL = 0x0010,
            XWAV_DEF_INF_ILV = 0x0020,
            XWAV_DEF_INF_HIRES = 0x0040,
            XWAV_DEF_INF_WORD = 0x0048,
        };

        struct XWAV_TDE_TSTAMP
        {
            public SVMNG_TDE_DATE date;
            public SVMNG_TDE_TIME time;
            public byte msec;
        };

        /// <summary>
        /// Field order and types define the header layout read by PtrToStructure, so reordering or
        /// retyping any field here or in the nested structs shifts every later field.
        /// </summary>
        struct XWAV_TDE_WAVEINF
        {
            public XWAV_TDE_WAVEINF_TBASE TbaseInfo;
            public XWAV_TDE_WAVEINF_CH ChInfo1;
            public XWAV_TDE_WAVEINF_CH ChInfo2;
            public XWAV_TDE_WAVEINF_CH ChInfo3;
            public XWAV_TDE_WAVEINF_CH ChInfo4;
        };

        /// <summary>
        /// Only offset is multi-byte; vdiv indexes vdivTable and BuffEnb 1 marks the channel as
        /// enabled.
        /// </summary>
        struct XWAV_TDE_WAVEINF_CH
        {
            public int offset;
            public sbyte vdiv;
            public byte BuffEnb;
        };

        /// <summary>
        /// The byte fields and the sbyte indices tim and spclk need no swap; every wider field is
        /// swapped in Endianness.
        /// </summary>
        struct XWAV_TDE_WAVEINF_TBASE
        {
            public SVMNG_TDE_TRGDLY delay;
            public XWAV_TDE_TSTAMP Tstamp;
            public IWDP_TDE_BANKS BkSzNo;
            public uint mleng;
            public uint BankSize;

            //
            // The TrgSkewVal can be obtained by multiplying this value by the timebase setting value frequency.<br/>
            // If the time base setting value is 800ns(Fs = 1250000000), the value of 2.5 is obtained.<br/>
            //    2.5 * 1250000000 = 3125000000 (25ns)<br/>
            // to determine TrgSkewVal.<br/>
            //
            public uint TrgSkew;

            public uint WavValidAdr;
            public uint AvgTimes;
            public XWAV_DEF_INF wvinf;
            public sbyte tim;
            public sbyte spclk;
            public byte RdmInitVal;
            public byte WavSkew;
            public byte maxmem;
            public ushort MaskBank;
            public sbyte ChCombOn;
        };

        /// <summary>
        /// Byte-order helpers built on IPAddress.NetworkToHostOrder, which reverses bytes on
        /// little-endian hosts and leaves values unchanged on big-endian ones; unsigned values are
        /// cast to the signed type of the same width and back, which keeps every bit.
        /// </summary>
        class Endianness
        {
            public static int NetworkToHostOrder(int network)     { return IPAddress.NetworkToHostOrder(network); }
            public static long NetworkToHostOrder(long network)     { return IPAddress.NetworkToHostOrder(network); }
            public static short NetworkToHostOrder(short network)     { return IPAddress.NetworkToHostOrder(network); }
            public static uint NetworkToHostOrder(uint network)     { return (uint)IPAddress.NetworkToHostOrder((int)network); }
            public static ulong NetworkToHostOrder(ulong network)     { return (ulong)IPAddress.NetworkToHostOrder((long)network); }
            public static ushort NetworkToHostOrder(ushort network)     { return (ushort)IPAddress.NetworkToHostOrder((short)network); }

            /// <summary>
            /// Struct overloads return a swapped copy because structs are passed by value, so each
            /// caller must assign the result back, as the callers here do.
            /// </summary>
            public static SVMNG_TDE_TRGDLY NetworkToHostOrder(SVMNG_TDE_TRGDLY network) 
            {
                network.sec = NetworkToHostOrder(network.sec);
                network.us = NetworkToHostOrder(network.us);
                network.ps = NetworkToHostOrder(network.ps);

                return network;
            }

            public static XWAV_TDE_TSTAMP NetworkToHostOrder(XWAV_TDE_TSTAMP network) 
            {
                network.date.year = NetworkToHostOrder(network.date.year);

                return network;
            }

            public static IWDP_TDE_BANKS NetworkToHostOrder(IWDP_TDE_BANKS network) { return (IWDP_TDE_BANKS)IPAddress.NetworkToHostOrder((int)network); }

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

            /// <summary>
            /// Used by CreateInstance on the whole header: swaps the time base part and all four
            /// channel records.
            /// </summary>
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
        /// The Probe setting wins unless it is x1, in which case the AutoProbe value is used; both
        /// default to x1.
        /// </summary>
        public Controller.DS5600.Probe ProbeValue(int index)
        {

            if (this.Probe[index] == Controller.DS5600.Probe.x1)
            {
                return this.AutoProbe[index];
            }
            else
            {
                return this.Probe[index];
            }
        }
    }
}
