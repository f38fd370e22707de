/*
 * Parses a saved waveform file from a DS-53 series oscilloscope and turns it into channel and
 * timebase settings, CSV text and screen points. CreateInstance first reads the text setup section
 * line by line to get the model, the channel count and the per-channel probe settings. It then
 * finds the end-of-setup marker in the raw bytes, reads the big-endian binary header after it into
 * Swavinfo and copies one sample bank per channel into Waveforms. Every later member reads
 * Swavinfo, using lookup tables to turn its indexes into integer values scaled by 10^15.
 * GetStartAddressAndTime works out which samples fall in the ten-division window around the
 * trigger delay, and the CSV, point and trigger-address code all build on that window.
 */
using Controller;
namespace ScopeViewer.DS5300
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using Controller.DS5300;
    using ScopeViewer.Properties;

    /// <summary>
    /// Holds one parsed capture: the header in Swavinfo, the sample banks in Waveforms and the two
    /// probe arrays. Every scale, time and address is recomputed from these on each call.
    /// </summary>
    internal class Firmware
    {
        /// <summary>
        /// Int-sized enum, so it takes four bytes in the marshalled header and is byte-swapped as
        /// an int.
        /// </summary>
        private enum IWDP_TDE_BANKS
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
            IWDP_ENM_BANKS_MAXNO = 20,
        }

        /// <summary>
        /// Trigger delay stored as a sign plus seconds, microseconds and picoseconds; the delay
        /// property combines them into signed femtoseconds.
        /// </summary>
        private struct SVMNG_TDE_TRGDLY
        {
            public sbyte sgn;
            public uint sec;
            public uint us;
            public uint ps;
        }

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

        /// <summary>
        /// Per-channel header block: offset is in units of 1/3200 of the channel's volts/div (see
        /// GetOffset), vdiv is an index into vdivTable, and BuffEnb equal to 1 marks a channel with
        /// captured data.
        /// </summary>
        private struct XWAV_TDE_WAVEINF_CH
        {
            public int offset;
            public sbyte vdiv;
            public byte BuffEnb;
        }

        /// <summary>
        /// Acquisition-mode bits from the header's wvinf field, tested with IsFlags; several bits
        /// may be set at once, and the AVG bit switches samples from one byte to two.
        /// </summary>
        [Flags]
        private enum XWAV_DEF_INF : ushort
        {
            XWAV_DEF_INF_NOACQ = 0x00,
            XWAV_DEF_INF_NORM = 0x01,
            XWAV_DEF_INF_PEAK = 0x02,
            XWAV_DEF_INF_EQU = 0x04,
            XWAV_DEF_INF_AVG = 0x08,
            XWAV_DEF_INF_ROLL = 0x10,
            XWAV_DEF_INF_ILV = 0x20,
        }

        /// <summary>
        /// Capture timestamp; only the two-byte year needs byte swapping, because the other fields
        /// are single bytes.
        /// </summary>
        private struct XWAV_TDE_TSTAMP
        {
            public SVMNG_TDE_DATE date;
            public SVMNG_TDE_TIME time;
            public byte msec;
        }

        /// <summary>
        /// Timebase block of the binary header, marshalled in declaration order from the bytes
        /// after the setup text, so field order and types must match the file layout. tim indexes
        /// timTable, spclk indexes spclkTable and WDP_DivRate, mleng is the memory length in
        /// samples, and BankSize is the per-channel byte count before AVG doubling.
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
        /// Whole binary header: the timebase block followed by four channel blocks, which are
        /// always present whatever the model's channel count.
        /// </summary>
        private struct XWAV_TDE_WAVEINF
        {
            public XWAV_TDE_WAVEINF_TBASE TbaseInfo;
            public XWAV_TDE_WAVEINF_CH ChInfo1;
            public XWAV_TDE_WAVEINF_CH ChInfo2;
            public XWAV_TDE_WAVEINF_CH ChInfo3;
            public XWAV_TDE_WAVEINF_CH ChInfo4;
        }

        /// <summary>
        /// Converts header fields from big-endian file order to host order. Each struct overload
        /// swaps only its multi-byte fields and returns the changed copy, because structs are
        /// passed by value; single-byte fields are left as they are.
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
            /// Unsigned values are cast to signed for the swap and back, which keeps the bit
            /// pattern; e.g. 0x01000000 becomes 1 on a little-endian host.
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
            /// Byte-sized fields such as tim, spclk and WavSkew need no swap; the nested structs
            /// are handed to their own overloads.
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

            /// <summary>
            /// Only offset is four bytes wide; vdiv and BuffEnb are single bytes.
            /// </summary>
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
        /// Offset divisor: a raw channel offset of 3200 equals one division of that channel's
        /// scale.
        /// </summary>
        private const long SVMNG_DEF_OFS_DIV = 3200L;
        /// <summary>
        /// Table values are integers scaled by 10^15, so dividing by this gives seconds or volts;
        /// e.g. 1000000000000 / femto = 0.001.
        /// </summary>
        private readonly static decimal femto = 1_000_000_000_000_000;
        /// <summary>
        /// Matches the setup line that names the model; a Model of "DS-5324" would give Bandwidth
        /// "2" and Channels "4". Channels sets the number of probe slots and waveform banks.
        /// </summary>
        private readonly static string RegexPattern = @"(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-53)(?<Bandwidth>\d)(?<Channels>\d))";
        /// <summary>
        /// Text line that ends the setup section; its ASCII bytes are also searched for in the raw
        /// array to locate the binary header.
        /// </summary>
        private readonly static string EndOfSetup = "[END OF SETUP]";
        /// <summary>
        /// Drawing area used by ToPoint: 500 pixels span ten divisions horizontally and 400 pixels
        /// span the full sample range vertically.
        /// </summary>
        private readonly Size canvasSize = new Size(500, 400);
        /// <summary>
        /// Section header such as "[Channel2]"; Probe and Auto Probe lines after it apply to that
        /// channel.
        /// </summary>
        private readonly static string channelPattern = @"\[Channel(?<Channel>\d)]";
        /// <summary>
        /// Both probe patterns are anchored at the start of the line, so an "Auto Probe = 10:1"
        /// line never also matches probePattern; ratios may have up to four digits.
        /// </summary>
        private readonly static string autoProbePattern = @"^Auto Probe = (?<Probe>\d{1,4}:1)";
        private readonly static string probePattern = @"^Probe = (?<Probe>\d{1,4}:1)";

        /// <summary>
        /// Sample interval per spclk index in femtoseconds, from 1 s down to 10 ps. It has 45
        /// entries, the same as WDP_DivRate, which is read with the same index.
        /// </summary>
        private readonly long[] spclkTable =
        {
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

        // tim/div
        private readonly long[] timTable =
        {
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

        // v/div
        private long[] vdivTable =
        {
                /*10V*/ 10000000000000000L,
                /*5V*/  5000000000000000L,
                /*2V*/  2000000000000000L,
                /*1V*/  1000000000000000L,
                /*500mV*/500000000000000L,
                /*200mV*/200000000000000L,
                /*100mV*/100000000000000L,
                /*50mV*/ 50000000000000L,
                /*20mV*/ 20000000000000L,
                /*10mV*/ 10000000000000L,
                /*5mV*/  5000000000000L,
                /*2mV*/  2000000000000L,
            };

        /// <summary>
        /// Divisor per spclk index, applied to TrgSkew in GetStartAddressAndTime; EQU mode replaces
        /// it with 100.
        /// </summary>
        private readonly ushort[] WDP_DivRate =
        {
             372,  372,
             298,  298,  298,  298,  476,  476,  476,  476,  381,  381,  381,  381,   305, 305, 305, 305,  488, 488, 488, 488,   390, 390,   390, 390, 312, 312, 312, 312,  500, 500,  500,  500,  400,  200 ,100,  50,
             100,  100,  100,  100,  100,  100,  100,
        };

        /// <summary>
        /// Header after byte swapping; it is filled once by CreateInstance and read by every other
        /// member.
        /// </summary>
        private XWAV_TDE_WAVEINF Swavinfo;

        /// <summary>
        /// Private, so instances come only from CreateInstance, which fills Swavinfo and Waveforms.
        /// </summary>
        private Firmware()
        {
        }

        public int NumChannels
        {
            get;
            set;
        }

        /// <summary>
        /// Probe ratio configured per channel in the setup text; an entry of AutoProbe means the
        /// detected ratio in AutoProbe applies instead. Both arrays hold one entry per channel and
        /// stay null until the model line is read.
        /// </summary>
        private Controller.DS5300.Probe[] Probe
        {
            get; set;
        }

        private Controller.DS5300.Probe[] AutoProbe
        {
            get; set;
        }

        /// <summary>
        /// Returns the effective probe for a channel: the configured ratio, or the auto-detected
        /// one when the configuration says AutoProbe. index must be below the channel count from
        /// the model line.
        /// </summary>
        public Controller.DS5300.Probe ProbeValue(int index)
        {
            if (Probe[index] == Controller.DS5300.Probe.AutoProbe)
            {
                return AutoProbe[index];
            }

            return Probe[index];
        }

        /// <summary>
        /// Returns null when the model line or the end marker is missing, when the header would not
        /// fit in the array, when more than four channels are reported, or when the sample banks
        /// would run past the end of the array. model and numChannels may already be set from the
        /// text even when null is returned.
        /// </summary>
        public static Firmware CreateInstance(byte[] array, out string model, out int numChannels)
        {
            model = string.Empty;
            numChannels = 0;
            Firmware firmware = new Firmware();
            // Encoded as ASCII for the raw byte search below, while the setup text itself is read
            // through a StreamReader with its default encoding.
            byte[] endOfSetupBytes = Encoding.ASCII.GetBytes(EndOfSetup);
            int headerOffset;

            int channel = -1;

            firmware.Probe = null;
            firmware.AutoProbe = null;

            string data = string.Empty;

            using (var stream = new MemoryStream(array))
            using (var reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    data = reader.ReadLine();
                    // If the marker line is absent, the text pass runs to the end of the array and
                    // the byte search below then fails.
                    var regex = new Regex(RegexPattern);
                    var match = regex.Match(data);
                    // On the model line the probe arrays are created and every slot starts as
                    // AutoProbe, so a channel without its own Probe line keeps that value.
                    if (match.Success && int.TryParse(match.Groups["Channels"].Value, out numChannels))
                    {
                        model = match.Groups["Model"].Value;

                        firmware.Probe = new Controller.DS5300.Probe[numChannels];
                        firmware.AutoProbe = new Controller.DS5300.Probe[numChannels];

                        for (int d = 0; d < numChannels; d++)
                        {
                            firmware.Probe[d] = Controller.DS5300.Probe.AutoProbe;
                            firmware.AutoProbe[d] = Controller.DS5300.Probe.AutoProbe;

                        }
                    }

                    /*
                    Channel
                    */
                    var channelRegex = new Regex(channelPattern);
                    match = channelRegex.Match(data);
                    if (match.Success && int.TryParse(match.Groups["Channel"].Value, out channel))
                    {
                        // Section numbers are 1-based in the text and array slots are 0-based, so
                        // "[Channel1]" selects slot 0.
                        channel--;
                    }

                    /*
                    Probe
                    */
                    var probeRegex = new Regex(probePattern);
                    match = probeRegex.Match(data);
                    // Probe lines before the model line are skipped because the arrays are still
                    // null; the ratio text such as "10:1" is handed to EnumAttribute.Parse.
                    if (match.Success && firmware.Probe != null)
                    {
                        if (channel < firmware.Probe.Length)
                        {
                            firmware.Probe[channel] = EnumAttribute.Parse<Controller.DS5300.Probe>(match.Groups["Probe"].Value);
                        }
                    }

                    /*
                    AutoProbe
                    */
                    var autoProbeRegex = new Regex(autoProbePattern);
                    match = autoProbeRegex.Match(data);
                    if (match.Success && firmware.AutoProbe != null)
                    {
                        if (channel < firmware.AutoProbe.Length)
                        {
                            firmware.AutoProbe[channel] = EnumAttribute.Parse<Controller.DS5300.Probe>(match.Groups["Probe"].Value);
                        }
                    }

                    // Stops at the marker line so that the binary part after it is not read as
                    // text.
                    if (data.CompareTo(EndOfSetup) == 0)
                    {
                        break;
                    }
                }
            }

            // 和データの終端をサーチ
            headerOffset = ArrayUtilities.BinarySearch(array, endOfSetupBytes);
            // A negative result from ArrayUtilities.BinarySearch is treated as marker not found.
            if (headerOffset < 0 || string.IsNullOrEmpty(model))
            {
                return null;
            }

            headerOffset += endOfSetupBytes.Length; // [END OF SETUP]の長さ分を加算
            headerOffset++; // 0x00多い

            // At this point headerOffset points past the marker and the one byte after it, where
            // the header starts. Marshal.SizeOf gives the full marshalled header size, including
            // any padding from the default sequential layout, so the whole header must fit in the
            // array.
            if (headerOffset > array.Length - Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF)))
            {
                return null;
            }

            // Pinning keeps the array from moving while its address is used for PtrToStructure;
            // the finally block releases the pin on every path, including the early return.
            var pinnedHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                /* ヘッダを退避 */
                long headerAddress = pinnedHandle.AddrOfPinnedObject().ToInt64() + headerOffset;
                IntPtr headerPtr = new IntPtr(headerAddress);
                firmware.Swavinfo = (XWAV_TDE_WAVEINF)Marshal.PtrToStructure(headerPtr, typeof(XWAV_TDE_WAVEINF));
                // Must run before any field is used, because the file stores multi-byte values
                // big-endian.
                firmware.Swavinfo = Endianness.NetworkToHostOrder(firmware.Swavinfo);

                uint BankSize = firmware.Swavinfo.TbaseInfo.BankSize;
                // In AVG mode each sample is two bytes, so the bank in bytes is twice the header's
                // BankSize; the accessors use the same factor of two.
                if (IsFlags(firmware.Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
                {
                    BankSize *= 2;
                }

                /* データ本体の格納（確保したメモリサイズも通知）*/
                firmware.Waveforms = new byte[4][];

                // Sample banks follow the header directly, one per channel in channel order.
                long waveOffset = headerOffset + Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF));

                // Example: with BankSize 1000 after doubling, two channels and waveOffset 600, the
                // array needs at least 2600 bytes, otherwise null is returned. Waveforms has four
                // slots, so more than four channels is rejected, and slots beyond numChannels stay
                // null.
                if (numChannels > firmware.Waveforms.Length
                    || waveOffset + (long)BankSize * numChannels > array.Length)
                {
                    return null;
                }

                for (int i = 0; i < numChannels; i++)
                {
                    firmware.Waveforms[i] = new byte[BankSize];
                    Array.Copy(array, waveOffset, firmware.Waveforms[i], 0, BankSize);
                    waveOffset += BankSize;
                }

            }
            finally
            {
                pinnedHandle.Free();
            }

            return firmware;
        }

        /// <summary>
        /// Per-channel values for the CSV header, already multiplied by the probe ratio.
        /// </summary>
        private class ChInfo
        {
            public string CH;

            public decimal vdiv;
            public decimal offset;

            public ChInfo(string CH, decimal vdiv, decimal offset, decimal probe)
            {
                this.CH = CH;
                this.vdiv = vdiv * probe;
                this.offset = offset * probe;
            }

        }

        /// <summary>
        /// Fills a ChannelSetup from header slot index; Display is ON only when BuffEnb is exactly
        /// 1.
        /// </summary>
        public void CreateChannelSetup(int index, ChannelSetup channel)
        {
            channel.Display = GetChInfo(index).BuffEnb == 1 ? ON_OFF.ON : ON_OFF.OFF;
            channel.Scale = GetScale(index);
            channel.Offset = GetOffset(index);
            channel.Probe = ProbeValue(index);
        }

        /// <summary>
        /// Converts table values to seconds: Scale is the time per division and Offset is the
        /// trigger delay.
        /// </summary>
        public void CreateTimebaseSetup(TimebaseSetup timebase)
        {
            timebase.Scale = tim / femto;
            timebase.Offset = delay / femto;
        }

        /// <summary>
        /// Builds the capture time from the header timestamp; the DateTime constructor throws if
        /// any field is out of range, such as a zero month.
        /// </summary>
        public DateTime CreateDateTime()
        {
            ushort year = Swavinfo.TbaseInfo.Tstamp.date.year;
            int month = Swavinfo.TbaseInfo.Tstamp.date.month;
            int day = Swavinfo.TbaseInfo.Tstamp.date.day;
            int hour = Swavinfo.TbaseInfo.Tstamp.time.hour;
            int minute = Swavinfo.TbaseInfo.Tstamp.time.min;
            int second = Swavinfo.TbaseInfo.Tstamp.time.sec;
            int milisecond = Swavinfo.TbaseInfo.Tstamp.msec;
            return new DateTime(year, month, day, hour, minute, second, milisecond);
        }

        /// <summary>
        /// Trigger position in samples, counted from the first sample of the window, as the ceiling
        /// of -start_time / spclk. Example: a start time of -2500 fs with spclk 1000 fs gives 2
        /// with remainder 500, so the result is 3. A start time after zero gives a negative result.
        /// </summary>
        private long TrigAdr
        {
            get
            {
                // 波形始点からの位置を求める
                // 0が波形始点
                GetStartAddressAndTime(out int bank, out int dummy, out long time);
                var ofs = -time / spclk;

                if ((-time) % spclk > 0) ofs++;

                return ofs;
            }
        }

        /// <summary>
        /// A negative position means the trigger comes before the first sample in the window, so
        /// text is written instead of a number.
        /// </summary>
        private string TrigAdrStr
        {
            get
            {
                long value = TrigAdr;

                if (value < 0)
                {
                    return "out of data address";
                }

                return value.ToString();
            }
        }

        /// <summary>
        /// Builds CSV text: optional header lines, controlled by Settings.Default.CsvWithHeader,
        /// then mleng + 2 rows of four comma-separated columns, with the column left empty for any
        /// channel whose BuffEnb is not 1. probe holds a numeric ratio per channel slot and needs
        /// an entry for every enabled channel.
        /// </summary>
        public string ExportCsv(string model, int numChannels, decimal[] probe)
        {
            // mleng + 2 rows cover sample indexes 0 to mleng + 1, the same upper limit to which
            // GetStartAddressAndTime clamps offset_end.
            uint leng = Swavinfo.TbaseInfo.mleng + 2;

            char sep = ',';
            StringBuilder sb = new StringBuilder();

            // Only the start address is needed, because row i reads sample bank + i.
            GetStartAddressAndTime(out int bank, out _, out _);

            // Numbers in the header use the invariant culture, except the acquisition time, which
            // is formatted with the current culture.
            if (Settings.Default.CsvWithHeader)
            {
                sb.Append($"ModelName{sep}{model}\n");
                sb.Append($"Acquisition Time{sep}{CreateDateTime()}\n");
                sb.Append(FormattableString.Invariant($"Time/div(second){sep}{tim / femto}\n"));
                sb.Append(FormattableString.Invariant($"Delay(second){sep}{delay / femto}\n"));
                sb.Append(FormattableString.Invariant($"Delta(second){sep}{spclk / femto}\n"));

                var infType = "Acquisition Mode";
                var infValue = string.Empty;

                // The modes are checked in this order, so a value with both NORM and AVG set is
                // reported as Normal, while the average count is still appended below.
                if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_NORM }))
                {
                    infValue = "Normal";
                }
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_PEAK }))
                {
                    infValue = "Peak Detect";
                }
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
                {
                    infValue = "Average";
                }
                else
                {
                    infValue = "Others";
                }

                sb.AppendFormat("{0}{1}{2}", infType, sep, infValue);

                if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
                {
                    sb.AppendFormat("{0}{1}", sep, Swavinfo.TbaseInfo.AvgTimes);
                }

                sb.Append("\n");

                // Uses the same start time as the data rows, so it gives the index of the first
                // row at or after time zero.
                sb.Append($"Trigger Address{sep}{TrigAdrStr}\n");

                // Only two- and four-channel models get per-channel lines here.
                ChInfo[] ch = null;
                if (numChannels == 2)
                {
                    ch = new ChInfo[]
                    {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1])
                    };
                }
                if (numChannels == 4)
                {
                    ch = new ChInfo[]
                    {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1]),
                        new ChInfo("CH3", GetScale(2), GetOffset(2), probe[2]),
                        new ChInfo("CH4", GetScale(3), GetOffset(3), probe[3])
                    };
                }

                infType = "Volt/div";
                foreach (var c in ch)
                {
                    if (c != null)
                    {
                        sb.Append(FormattableString.Invariant($"{c.CH} {infType}{sep}{c.vdiv}\n"));
                    }
                }

                infType = "Offset";
                foreach (var c in ch)
                {
                    if (c != null)
                    {
                        sb.Append(FormattableString.Invariant($"{c.CH} {infType}{sep}{c.offset}\n"));
                    }
                }

                sb.Append($"Points{sep}{leng}\n");

                if (numChannels == 2)
                {
                    sb.Append($"Ch1 {sep}"
                            + $"Ch2 {sep}\n");
                }
                else
                {
                    sb.Append($"Ch1 {sep}"
                            + $"Ch2 {sep}"
                            + $"Ch3 {sep}"
                            + $"Ch4\n");
                }
            }

            // AVG data is 16-bit big-endian, read at byte offset 2 × sample index with 8192 counts
            // per division; other modes are signed bytes with 32 counts per division.
            int ratio = 1;
            Func<byte[], int, decimal> accessor = dint8Accessor;
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
            {
                ratio = 2;
                accessor = dint16Accessor;
            }

            for (int i = 0; i < leng; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (GetChInfo(j).BuffEnb == 1)
                    {
                        // Waveforms[j] must exist for every channel whose BuffEnb is 1.
                        decimal value = accessor(Waveforms[j], (i + bank) * ratio);

                        // Example: a raw byte of 64 is 2 divisions; at 1 V/div with a raw offset
                        // of 3200 (1 V) this gives 2 − 1 = 1 V, and a probe ratio of 10 then gives
                        // 10 V.
                        value = value * GetScale(j) - GetOffset(j);
                        // プローブ倍率
                        value *= probe[j];

                        sb.Append(value.ToString(CultureInfo.InvariantCulture));
                    }
                    // The separator is written even for disabled channels, so every row keeps four
                    // columns.
                    if (j != 3)
                        sb.Append(sep);
                }
                sb.Append("\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a copy of the channel block for slots 0 to 3; any other index throws.
        /// </summary>
        private XWAV_TDE_WAVEINF_CH GetChInfo(int index) =>
            new XWAV_TDE_WAVEINF_CH[]
            {
                        Swavinfo.ChInfo1,
                        Swavinfo.ChInfo2,
                        Swavinfo.ChInfo3,
                        Swavinfo.ChInfo4
            }[index];

        /// <summary>
        /// Volts per division; e.g. vdiv index 4 gives 500000000000000 / 10^15 = 0.5.
        /// </summary>
        private decimal GetScale(int index) =>
            vdivTable[GetChInfo(index).vdiv] / femto;

        /// <summary>
        /// Offset in volts; e.g. a raw offset of 6400 at 0.5 V/div gives 6400 / 3200 × 0.5 = 1 V.
        /// </summary>
        private decimal GetOffset(int index) =>
            (decimal)GetChInfo(index).offset / SVMNG_DEF_OFS_DIV * GetScale(index);

        /// <summary>
        /// Time per division in femtoseconds.
        /// </summary>
        private long tim => timTable[Swavinfo.TbaseInfo.tim];

        /// <summary>
        /// Raw sample bank per channel slot; there are four slots, filled only for the first
        /// numChannels.
        /// </summary>
        public byte[][] Waveforms { get; private set; }

        /// <summary>
        /// True when every given flag bit is set in value; with no flags, or only NOACQ (zero), it
        /// is always true.
        /// </summary>
        private static bool IsFlags(XWAV_DEF_INF value, params XWAV_DEF_INF[] flags)
        {
            foreach (var f in flags)
            {
                if ((value & f) != f)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 波形始点のアドレスと時間を取得
        /// </summary>
        /// <param name="start_addr">波形始点データの配列</param>
        /// <param name="end_addr">波形終点データの配列</param>
        /// <param name="start_time">波形始点データの時刻</param>
        private bool GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time)
        {
            // kei divides WavSkew × sample interval in the inner overload. It is 100 by default,
            // 50 when ILV is set, and back to 100 when EQU is set, because EQU is checked last.
            var kei = 100L;
            var wvinf = Swavinfo.TbaseInfo.wvinf;
            var skew = 4;

            var TrgSkew = Swavinfo.TbaseInfo.TrgSkew;
            // Uses the same spclk index as spclkTable.
            var spclkDiv = WDP_DivRate[Swavinfo.TbaseInfo.spclk];
            var sample_term = spclk;

            // Peak detect doubles the trigger skew count before it is turned into time.
            if (IsFlags(wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_PEAK }))
            {
                TrgSkew *= 2;
            }

            if (IsFlags(wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_EQU }))
            {
                spclkDiv = 100;
                sample_term = 1000000;
            }

            // Trigger skew in femtoseconds; e.g. TrgSkew 744 with sample_term 1000 and divisor 372
            // gives 2000.
            var data_delay = TrgSkew * sample_term / spclkDiv;

            if (IsFlags(wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
            {
                kei = 100;
            }
            if (IsFlags(wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_ILV }))
            {
                kei = 50;
            }
            if (IsFlags(wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_EQU }))
            {
                kei = 100;
            }

            // This address is shifted in the inner overload by the whole-sample part of the total
            // skew.
            var org_addr = Swavinfo.TbaseInfo.WavValidAdr + skew/*ヘッダインク*/;

            // The centre time is -delay and the window runs from Left to Right, ten divisions
            // wide; deskew is passed as 0.
            return GetStartAddressAndTime(spclk, data_delay, Swavinfo.TbaseInfo.WavSkew, kei, (int)org_addr, -delay, Swavinfo.TbaseInfo.mleng, Left, Right, 0, out start_addr, out end_addr, out start_time);
        }

        /// <summary>
        /// Finds the samples that cover [begin_time, end_time]: start_addr and end_addr are sample
        /// indexes, and start_time is the time of start_addr, all in femtoseconds. Returns false
        /// when the data and the window do not overlap; callers in this class ignore the result.
        /// </summary>
        private bool GetStartAddressAndTime(
            long sample_term,       /* HBRT_TIM */
            long data_delay,        /* data skew (2/kei) */
            byte WaveSkew,          /* クロックタイミング差補正値 */
            long kei,               /* 波形係数除算値 */
            int org_addr,           /* org address */
            long AcqCenterTime,     /* center time */
            uint MemoryLength,      /* MemoryLength */
            long begin_time,        /* LEFT accuracy */
            long end_time,          /* RIGHT accuracy */
            int deskew,             /* deskew */
            out int start_addr, out int end_addr, out long start_time)
        {
            // WaveSkew
            long delta = WaveSkew * sample_term;
            // Example: WaveSkew 3, sample_term 1000 and kei 100 add 30 fs to data_delay.
            delta /= kei;
            data_delay += delta;

            // deskew
            data_delay += deskew;

            // address offset
            long addr_ofs;
            long offset;
            // Splits data_delay into whole samples (addr_ofs) and a remainder (offset) with 0 ≤
            // offset < sample_term, rounding down for negative values. Example: −2500 with
            // sample_term 1000 gives addr_ofs −3 and offset 500, since −3 × 1000 + 500 = −2500.
            if (data_delay < 0)
            {
                data_delay *= -1;

                // minus
                addr_ofs = -1 * (data_delay / sample_term);
                offset = (data_delay % sample_term);

                if (offset > 0)
                {
                    addr_ofs--;
                    offset = sample_term - offset;
                }
            }
            else
            {
                // plus
                addr_ofs = (data_delay / sample_term);
                offset = (data_delay % sample_term);
            }

            // The whole-sample skew moves the address, while the remainder shifts the time further
            // below.
            org_addr -= (int)addr_ofs;
            org_addr--; // base=0


            // Timeの補正値
            long timeBase = AcqCenterTime;
            // Sample 0 sits half the memory length plus one interval before the centre; e.g.
            // centre 0, MemoryLength 1000 and interval 1000 give −501000, and an odd length moves
            // it another half interval earlier.
            timeBase -= (MemoryLength / 2) * sample_term;   // 時間の中心側
            timeBase -= sample_term;        // 先頭から
            if ((MemoryLength % 2) != 0)
            {
                timeBase -= sample_term / 2;    // 奇数なら半周期分ずれている
            }

            // data_delayの端数分をずらす
            timeBase += offset;


            // begin_time
            int offset_begin = (int)GetLeftDataOffset(timeBase, begin_time, sample_term);
            // Clamped so the window never starts before org_addr.
            if (offset_begin < 0) offset_begin = 0;

            // end_time
            int offset_end = (int)GetRightDataOffset(timeBase, end_time, sample_term);

            // offset_endがMemoryLengthを超える場合はMemoryLengthに丸める
            if ((offset_end > MemoryLength + 1))
            {
                // The end is clamped to MemoryLength + 1, the highest sample index that is read.
                offset_end = (int)MemoryLength + 1;
            }

            //再構成中のデータ領域のアドレス
            end_addr = org_addr + offset_end;
            start_addr = org_addr + offset_begin;

            //データの始点時刻
            start_time = timeBase + (offset_begin * sample_term);

            // False when the data ends before begin_time or starts after end_time.
            if (timeBase + (offset_end * sample_term) < begin_time || start_time > end_time)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The default form applies the correction.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            return GetLeftDataOffset(org_timestamp, timestamp, SamplingPeriod, true);
        }

        /// <summary>
        /// With correction, returns the index of the last sample strictly before timestamp, counted
        /// from org_timestamp. With origin 0 and period 1000: 3500 gives 3, 3000 gives 2, −2500
        /// gives −3, and 0 gives −1. Without correction it is the distance truncated toward zero.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod, bool correction)
        {
            long reception_dat;
            if (org_timestamp < timestamp)
            {
                reception_dat = (timestamp - org_timestamp) / SamplingPeriod;
                long amari = (timestamp - org_timestamp) % SamplingPeriod;
                if (correction && amari == 0)
                {
                    reception_dat = reception_dat - 1;
                }
            }
            else
            {
                reception_dat = (org_timestamp - timestamp) / SamplingPeriod;
                if (correction)
                {
                    reception_dat++;
                }
                reception_dat *= -1;
            }
            return reception_dat;

        }

        /// <summary>
        /// Index of the first sample at or after timestamp; with origin 0 and period 1000: 3500
        /// gives 4, 3000 gives 3, and −2500 gives −2.
        /// </summary>
        private long GetRightDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            long reception_dat;
            if (org_timestamp < timestamp)
            {
                reception_dat = (timestamp - org_timestamp) / SamplingPeriod;
                if (((timestamp - org_timestamp) % SamplingPeriod) > 0)
                {
                    reception_dat++;
                }
            }
            else
            {
                reception_dat = (org_timestamp - timestamp) / SamplingPeriod;
                reception_dat *= -1;
            }
            return reception_dat;
        }

        /// <summary>
        /// Converts one channel bank to screen points. x comes from the sample time across the
        /// 500-pixel width of the ten-division window, and y from the sample value, with the
        /// maximum at the top edge; data is expected to be one of Waveforms.
        /// </summary>
        public Point[] ToPoint(byte[] data)
        {
            List<Point> points = new List<Point>();
            Func<byte[], int, int> accessor = int8ToPixelAccessor;
            var ratio = 1;
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, new[] { XWAV_DEF_INF.XWAV_DEF_INF_AVG }))
            {
                accessor = int16ToPixelAccessor;
                ratio = 2;
            }

            int index = 0;
            GetStartAddressAndTime(out int begin, out int end, out long time);
            // Femtoseconds per pixel; e.g. 1 ms/div gives 10^13 / 500 = 2 × 10^10.
            long tim10_width = tim10 / canvasSize.Width;

            // Stops at end_addr, or when the next sample would run past the array; in AVG mode the
            // second test makes sure both bytes of the sample exist.
            while ((index + begin) * ratio <= end * ratio && (index + begin + 1) * ratio <= data.Length)
            {
                // Pixel 0 is Left and pixel 500 is Right; the first sample can lie slightly before
                // Left and so map to a negative x.
                int h = (int)((-Left + time) / tim10_width);

                int v = accessor(data, (index + begin) * ratio);
                index++;

                points.Add(new Point(h, v));

                // The first sample past Right is still added, so the trace reaches the right edge.
                if (Right < time) break;

                time += spclk;
            }

            return points.ToArray();
        }

        /// <summary>
        /// Signed trigger delay in femtoseconds; e.g. sgn −1, sec 0, us 2 and ps 500 give 2000500
        /// ps, which becomes −2000500000 fs.
        /// </summary>
        private long delay
        {
            get
            {
                long t = Swavinfo.TbaseInfo.delay.ps;
                // us × 10^6 and sec × 10^12 bring both to picoseconds; the products are computed
                // in double and truncated to long.
                t += (long)(Swavinfo.TbaseInfo.delay.us * 1E+6);
                t += (long)(Swavinfo.TbaseInfo.delay.sec * 1E+12);

                if (Swavinfo.TbaseInfo.delay.sgn < 0)
                {
                    t *= -1;
                }

                return t * 1000;
            }
        }

        /// <summary>
        /// Sample interval in femtoseconds.
        /// </summary>
        private long spclk => spclkTable[Swavinfo.TbaseInfo.spclk];

        /// <summary>
        /// Half of the ten-division screen width.
        /// </summary>
        private long tim5 => tim * 5;

        private long tim10 => tim5 + tim5;

        /// <summary>
        /// The window edges lie five divisions either side of −delay.
        /// </summary>
        private long Left => -delay - tim5;

        private long Right => -delay + tim5;

        /// <summary>
        /// Maps a signed byte to y on the 400-pixel canvas: 127 gives 0, 0 gives 199, and −128
        /// gives 400.
        /// </summary>
        private int int8ToPixelAccessor(byte[] array, int index) => ((sbyte)int8Accessor(array, index) * -1 + 127) * canvasSize.Height / 255;

        private int int8Accessor(byte[] array, int index) => array[index];

        /// <summary>
        /// 32 counts per division; e.g. a raw value of 64 gives 2.
        /// </summary>
        private decimal dint8Accessor(byte[] array, int index) => (sbyte)int8Accessor(array, index) / 32m;

        /// <summary>
        /// 32767 gives y 0 and −32768 gives y 400.
        /// </summary>
        private int int16ToPixelAccessor(byte[] array, int index) => (-int16Accessor(array, index) + 32767) * canvasSize.Height / 65535;

        /// <summary>
        /// Reads the byte at index as the high byte and index + 1 as the low byte on a
        /// little-endian host; e.g. bytes 0x01 0x00 give 256.
        /// </summary>
        private int int16Accessor(byte[] array, int index) => BitConverter.ToInt16(new byte[] { array[index + 1], array[index] }, 0);

        /// <summary>
        /// 8192 counts per division; e.g. 16384 gives 2.
        /// </summary>
        private decimal dint16Accessor(byte[] array, int index) => int16Accessor(array, index) / 8192m;
    }
}
