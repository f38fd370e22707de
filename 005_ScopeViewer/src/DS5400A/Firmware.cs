/*
 * Reads a saved waveform file with two parts: a text setup section, then a binary header and raw
 * sample banks. CreateInstance scans the setup text line by line for the model, the channel count
 * and each channel's probe, display, invert and rescale settings. It then finds the "[END OF
 * SETUP]" marker in the raw bytes, reads the big-endian header struct that follows it, and copies
 * one sample bank per channel. Header fields hold indexes into femto-scaled tables of sampling
 * period, time/div and volt/div. GetStartAddressAndTime turns the header's delay and skew values
 * into the sample range and start time of the ten-division window, which ToPoint, ExportCsv and
 * the trigger address all use.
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
using ScopeViewer.Properties;
using Controller;
using Controller.DS5400A;

namespace ScopeViewer.DS5400A
{
    // ReSharper disable InconsistentNaming
    internal class Firmware
    {
        /// <summary>
        /// Instances come only from CreateInstance, which fills every field the other members read.
        /// </summary>
        private Firmware() { }

        /// <summary>
        /// Header after byte swapping; every scale, delay, timestamp and sample-range calculation
        /// reads its fields.
        /// </summary>
        private XWAV_TDE_WAVEINF Swavinfo;
        /// <summary>
        /// Raw channel offsets count in these units per division; for example an offset of 6400 is
        /// two divisions, which GetOffset multiplies by volts/div.
        /// </summary>
        private const long SVMNG_DEF_OFS_DIV = 3200;
        public int NumChannels { get; set; }
        /// <summary>
        /// Per-channel setup arrays use zero-based channel indexes and are sized from the digit in
        /// the model line.
        /// </summary>
        private Probe[] Probe { get; set; }
        private Probe[] AutoProbe { get; set; }
        private ON_OFF[] Display { get; set; }
        private ON_OFF[] Invert { get; set; }
        private ON_OFF[] Rescale { get; set; }
        private decimal[] Rescale_a { get; set; }
        private decimal[] Rescale_b { get; set; }

        public Probe ProbeValue(int index)
        {
            // A channel set to auto probe reports the ratio found on its "Auto Probe" line;
            // otherwise the fixed "Probe" setting wins.
            return Probe[index] == Controller.DS5400A.Probe.PROBEAUTO ? AutoProbe[index] : Probe[index];
        }

        /// <summary>
        /// List of the samplng period in seconds (10^-15 multiplied) in the order of
        ///  1,000,000,000,000,000, 1,250,000,000,000,000, 500,000,000,000,000,
        ///    400,000,000,000,000,   200,000,000,000,000, 100,000,000,000,000,
        ///    125,000,000,000,000,    50,000,000,000,000,  40,000,000,000,000,
        ///     20,000,000,000,000,    10,000,000,000,000,  12,500,000,000,000,
        ///      5,000,000,000,000,     4,000,000,000,000,   2,000,000,000,000,
        ///      1,000,000,000,000,     1,250,000,000,000,     500,000,000,000,
        ///        400,000,000,000,       200,000,000,000,     100,000,000,000,
        ///        125,000,000,000,        50,000,000,000,      40,000,000,000,
        ///         20,000,000,000,        10,000,000,000,      12,500,000,000,
        ///          5,000,000,000,         4,000,000,000,       2,000,000,000,
        ///          1,000,000,000,         1,250,000,000,         500,000,000,
        ///            400,000,000,           200,000,000,         100,000,000,
        ///            125,000,000,            50,000,000,          40,000,000,
        ///             20,000,000,            10,000,000,          12,500,000,
        ///              5,000,000,             4,000,000,           2,000,000,
        ///              1,000,000,             1,250,000,             500,000,
        ///                400,000,               200,000,             100,000,
        ///                125,000,                50,000,              40,000,
        ///                 20,000,                10,000
        /// </summary>
        private readonly long[] spclkTable = {
            1000000000000000, 1250000000000000, 500000000000000, 400000000000000, 200000000000000, 100000000000000
           ,  125000000000000,  50000000000000,  40000000000000,  20000000000000,  10000000000000,  12500000000000
           ,    5000000000000,    4000000000000,    2000000000000,    1000000000000,    1250000000000,     500000000000
           ,      400000000000,      200000000000,      100000000000,       125000000000,        50000000000
           ,       40000000000,       20000000000,       10000000000,        12500000000,         5000000000
           ,        4000000000,        2000000000,        1000000000,         1250000000,          500000000
           ,         400000000,         200000000,         100000000,          125000000,           50000000
           ,          40000000,          20000000,          10000000,           12500000,            5000000
           ,           4000000,           2000000,           1000000,            1250000,             500000
           ,            400000,            200000,            100000,             125000,              50000
           ,             40000,             20000,             10000
        };

        /// <summary>
        /// List of the time scale in seconds (10^-15 multiplied) in the order of
        /// 50,000,000,000,000,000, 20,000,000,000,000,000, 10,000,000,000,000,000
        ///   5,000,000,000,000,000,  2,000,000,000,000,000,  1,000,000,000,000,000
        ///     500,000,000,000,000,    200,000,000,000,000,    100,000,000,000,000
        ///      50,000,000,000,000,     20,000,000,000,000,     10,000,000,000,000
        ///       5,000,000,000,000,      2,000,000,000,000,      1,000,000,000,000
        ///         500,000,000,000,        200,000,000,000,        100,000,000,000
        ///          50,000,000,000,         20,000,000,000,         10,000,000,000
        ///           5,000,000,000,          2,000,000,000,          1,000,000,000
        ///             500,000,000,            200,000,000,            100,000,000
        ///              50,000,000,             20,000,000,             10,000,000
        ///               5,000,000,              2,000,000,              1,000,000
        ///                 500,000
        /// </summary>
        private readonly long[] timTable = {
            50000000000000000, 20000000000000000, 10000000000000000,  5000000000000000, 2000000000000000, 1000000000000000
           ,  500000000000000,   200000000000000,   100000000000000,    50000000000000,   20000000000000,   10000000000000
           ,    5000000000000,     2000000000000,     1000000000000,      500000000000,     200000000000,     100000000000
           ,      50000000000,       20000000000,       10000000000,        5000000000,       2000000000,       1000000000
           ,        500000000,         200000000,         100000000,         50000000,         20000000,         10000000
           ,       5000000,           2000000,           1000000, 500000
        };

        /// <summary>
        /// List of the volt scale in volts (10^-15 multiplied) in the order of
        /// 10,000, 5,000, 2,000, 1,000, 500, 200 100, 50, 20, 10, 5, 2 (mV)
        /// </summary>
        private long[] vdivTable = {
            10000000000000000,  5000000000000000,  2000000000000000,  1000000000000000,   500000000000000,   200000000000000
            ,  100000000000000,    50000000000000,    20000000000000,    10000000000000,     5000000000000,     2000000000000
        };

        /// <summary>
        /// Indexed by the same header spclk index as spclkTable; GetStartAddressAndTime divides the
        /// trigger skew time by the selected entry.
        /// </summary>
        private readonly ushort[] WDP_DivRate = {
                       372, 298, 372, 298, 298, 298, 476, 298, 476, 476, 476, 381, 476, 381, 381, 381, 305, 381, 305, 305
                     , 305, 488, 305, 488, 488, 488, 390, 488, 390, 390, 390, 312, 390, 312, 312, 312, 500, 312, 500, 500
                     , 500, 400, 500, 400, 200, 100, 100,  50, 100, 100, 100, 100, 100, 100, 100, 100
                    };

        /// <summary>
        /// Divisor that turns the femto-scaled table values and delay into seconds or volts; for
        /// example 1,000,000,000 becomes 1e-6.
        /// </summary>
        const decimal femto = 1000000000000000;

        /// <summary>
        /// Returns null when the marker bytes are absent, no model line matched, or the header
        /// would run past the end of the array; model and numChannels carry the parsed values out.
        /// </summary>
        public static Firmware CreateInstance(byte[] array, out string model, out int numChannels)
        {
            // The out values are set first so a caller still sees an empty model and zero channels
            // on any null return.
            model = string.Empty;
            numChannels = 0;

            var firmware = new Firmware();

            // The marker is needed as bytes because the binary header position is found by
            // searching the raw array, not through the reader, which buffers ahead.
            var bytes = Encoding.ASCII.GetBytes(EndOfSetup);
            // A value of -1 means no "[ChannelN]" section is open, so setting lines are ignored.
            var channel = -1;
            // The arrays stay null until the model line is seen, and each setting below checks for
            // null, so settings that come before the model line are dropped.
            firmware.Probe = null;
            firmware.AutoProbe = null;
            firmware.Invert = null;
            firmware.Rescale = null;
            firmware.Rescale_a = null;
            firmware.Rescale_b = null;

            var line = string.Empty;
            using (var ms = new MemoryStream(array))
            {
                using (var streamReader = new StreamReader(ms))
                {
                    while (!streamReader.EndOfStream)
                    {
                        line = streamReader.ReadLine();
                        var regex = new Regex(RegexPattern);
                        var match = regex.Match(line);
                        // The model line both sets the channel count and allocates fresh arrays;
                        // if it appears again, any settings read earlier are discarded.
                        if (match.Success && int.TryParse(match.Groups["Channels"].Value, out numChannels))
                        {
                            model = match.Groups["Model"].Value;

                            firmware.Probe = new Probe[numChannels];
                            firmware.AutoProbe = new Probe[numChannels];
                            firmware.Invert = new ON_OFF[numChannels];
                            firmware.Display = new ON_OFF[numChannels];
                            firmware.Rescale = new ON_OFF[numChannels];
                            firmware.Rescale_a = new decimal[numChannels];
                            firmware.Rescale_b = new decimal[numChannels];

                            // 初期値設定
                            for (var i = 0; i < numChannels; i++)
                            {
                                // Defaults: auto probe, display and invert off, rescale off with
                                // factor 1 and shift 0, so an unmentioned channel passes values
                                // through unchanged.
                                firmware.Probe[i] = Controller.DS5400A.Probe.PROBEAUTO;
                                firmware.AutoProbe[i] = Controller.DS5400A.Probe.PROBEAUTO;
                                firmware.Invert[i] = ON_OFF.Off;
                                firmware.Display[i] = ON_OFF.Off;
                                firmware.Rescale[i] = ON_OFF.Off;
                                firmware.Rescale_a[i] = 1.0m;
                                firmware.Rescale_b[i] = 0.0m;
                            }
                        }

                        // Tested before the category pattern because "[Channel1]" would also match
                        // that pattern and close the section.
                        var regex_ch = new Regex(channelPattern);
                        match = regex_ch.Match(line);
                        // For example "[Channel2]" gives index 1. The header line holds no
                        // setting, so the loop moves on.
                        if (match.Success && int.TryParse(match.Groups["Channel"].Value, out channel)) { channel--; continue; }

                        var regex_cat = new Regex(categoryPattern);
                        match = regex_cat.Match(line);
                        // Any other bracketed line closes the channel section, so settings under
                        // other categories are not applied to a channel.
                        if (match.Success) { channel = -1; continue; }

                        if (channel < 0) continue;

                        var regex_p = new Regex(probePattern);
                        match = regex_p.Match(line);
                        // Each assignment is bounds-checked, so for example a "[Channel5]" section
                        // in a four-channel file changes nothing.
                        if (match.Success && firmware.Probe != null && channel < firmware.Probe.Length)
                            firmware.Probe[channel] = EnumAttribute.Parse<Probe>(match.Groups["Probe"].Value);

                        var regex_ap = new Regex(autoProbePattern);
                        match = regex_ap.Match(line);
                        if (match.Success && firmware.AutoProbe != null && channel < firmware.AutoProbe.Length)
                            firmware.AutoProbe[channel] = EnumAttribute.Parse<Probe>(match.Groups["Probe"].Value);

                        var regex_dis = new Regex(displayPattern);
                        match = regex_dis.Match(line);
                        if (match.Success && firmware.Display != null && channel < firmware.Display.Length)
                            firmware.Display[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Display"].Value);

                        var regex_inv = new Regex(invertPattern);
                        match = regex_inv.Match(line);
                        if (match.Success && firmware.Invert != null && channel < firmware.Invert.Length)
                            firmware.Invert[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Invert"].Value);

                        var regex_res = new Regex(rescalePattern);
                        match = regex_res.Match(line);
                        if (match.Success && firmware.Rescale != null && channel < firmware.Rescale.Length)
                            firmware.Rescale[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Rescale"].Value);

                        var regex_rsa = new Regex(rescale_aPattern);
                        match = regex_rsa.Match(line);
                        // Only a signed mantissa with a one-digit signed exponent matches; any
                        // other form leaves the default factor of 1.
                        if (match.Success && firmware.Rescale_a != null && channel < firmware.Rescale_a.Length)
                            firmware.Rescale_a[channel] = match.Groups["Rescale_a"].Value.ToDecimalE();

                        var regex_rsb = new Regex(rescale_bPattern);
                        match = regex_rsb.Match(line);
                        // The value may carry an SI prefix letter and a unit letter; only the
                        // number and the prefix are captured for ToDecimal.
                        if (match.Success && firmware.Rescale_b != null && channel < firmware.Rescale_b.Length)
                            firmware.Rescale_b[channel] = match.Groups["Rescale_b"].Value.ToDecimal();

                        if (line.CompareTo(EndOfSetup) == 0)
                            break;
                    }
                }
            }


            // Gives the byte offset of the first occurrence of the marker; a negative value means
            // it was not found.
            var index = ArrayUtilities.BinarySearch(array, bytes);
            if (index < 0 || string.IsNullOrEmpty(model)) return null;

            // Skips the marker and a single terminator byte, so the header must start right after
            // a one-byte line ending.
            index += bytes.Length + 1 /* line terminater */;
            // The sum is done in long so a large index cannot overflow before the length check.
            if ((long)index + Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF)) > array.Length) return null;

            // Pinning keeps the array's address fixed while PtrToStructure reads from a raw
            // pointer into it.
            var handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                var ptr = handle.AddrOfPinnedObject().ToInt64() + index;
                var headerPtr = new IntPtr(ptr);
                // The marshaller uses the default sequential layout of the structs below, so their
                // field order, types and padding define how the header bytes are read.
                firmware.Swavinfo = (XWAV_TDE_WAVEINF)Marshal.PtrToStructure(headerPtr, typeof(XWAV_TDE_WAVEINF));
                // Multi-byte header fields are stored big-endian; the Endianness helpers swap them
                // into host order.
                firmware.Swavinfo = Endianness.NetworkToHostOrder(firmware.Swavinfo);
                var bankSize = firmware.Swavinfo.TbaseInfo.BankSize;
                // In average mode each sample is 16 bits, so a bank of 1000 samples occupies 2000
                // bytes.
                if ((firmware.Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
                {
                    bankSize *= 2;
                }
                firmware.Waveforms = new byte[4][];
                // The banks follow the header back to back in channel order, each bankSize bytes
                // long.
                var pointer = index + Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF));
                for (var i = 0; i < numChannels; i++)
                {
                    firmware.Waveforms[i] = new byte[bankSize];
                    Array.Copy(array, pointer, firmware.Waveforms[i], 0, (long)bankSize);
                    pointer += (int)bankSize;
                }
            }
            finally
            {
                // Runs even if marshalling or copying throws, so the array never stays pinned.
                handle.Free();
            }

            return firmware;
        }

        public void CreateChannelSetup(int index, ChannelSetup channel)
        {
            // A channel counts as shown only when the header marks its AD buffer present (0x01)
            // and the setup says Display On; ExportCsv applies the same test per column.
            channel.Display = GetChInfo(index).BuffEnb == 0x01 && Display[index] == ON_OFF.On ? ON_OFF.On : ON_OFF.Off;
            channel.Scale = GetScale(index);
            channel.Offset = GetOffset(index);
            channel.Probe = ProbeValue(index);
            channel.Invert = Invert[index];
            channel.Rescale = Rescale[index];
            channel.Rescale_a = Rescale_a[index];
            channel.Rescale_b = Rescale_b[index];
        }

        public void CreateTimebaseSetup(TimebaseSetup timebase)
        {
            // For example, a table value of 1,000,000,000 becomes 0.000001 s/div.
            timebase.Scale = ((decimal)tim) / femto;
            timebase.Offset = ((decimal)delay) / femto;
        }

        public DateTime CreateDateTime()
        {
            var year = Swavinfo.TbaseInfo.Tstamp.date.year;
            var month = Swavinfo.TbaseInfo.Tstamp.date.month;
            var day = Swavinfo.TbaseInfo.Tstamp.date.day;
            var hour = Swavinfo.TbaseInfo.Tstamp.time.hour;
            var minute = Swavinfo.TbaseInfo.Tstamp.time.min;
            var second = Swavinfo.TbaseInfo.Tstamp.time.sec;
            var msecond = Swavinfo.TbaseInfo.Tstamp.msec;
            // The DateTime constructor throws if the stored fields are out of range, for example a
            // month of 0.
            return new DateTime(year, month, day, hour, minute, second, msecond);
        }

        // Trigger Address = - ( TRGP / SamplingPeriod )
        private long TrigAdr
        {
            get
            {
                int start_addr, end_addr;
                long start_time;
                GetStartAddressAndTime(out start_addr, out end_addr, out start_time);

                // Counts sampling periods from the first displayed sample to time zero, rounding
                // up. For example, a start_time of -2500 with a period of 1000 gives 2, and the
                // remainder of 500 raises it to 3. A positive start_time gives a negative address.
                var adr = (-start_time) / spclk;
                if ((-start_time) % spclk > 0) ++adr;
                return adr;
            }
        }

        private string TrigAdrStr
        {
            get
            {
                var adr = TrigAdr;
                // A negative address means the trigger falls before the first displayed sample.
                return adr < 0 ? "out of data address" : adr.ToString();
            }
        }

        /// <summary>
        /// The header block is written only when the CsvWithHeader setting is on. Data rows always
        /// have four comma-separated columns, and a column is left empty when its channel is not
        /// shown. The probe array holds multipliers indexed by channel.
        /// </summary>
        public string ExportCsv(string model, int numChannels, decimal[] probe)
        {
            // The row count used both for the "Points" line and for the data loop.
            var mleng = Swavinfo.TbaseInfo.mleng + 2;

            var separator = ',';
            var sb = new StringBuilder();
            int start_addr, end_addr;
            long start_time;
            GetStartAddressAndTime(out start_addr, out end_addr, out start_time);

            if (Settings.Default.CsvWithHeader)
            {
                sb.Append(string.Format("ModelName{0}{1}\n", separator, model));
                sb.Append(string.Format("Acquisition Time{0}{1}\n", separator, CreateDateTime()));
                // The invariant culture keeps '.' as the decimal mark, so numbers never clash with
                // the comma separator under other locales.
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Time/div(second){0}{1}\n", separator, ((decimal)tim) / femto));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Delay(second){0}{1}\n", separator, ((decimal)delay) / femto));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Delta(second){0}{1}\n", separator, ((decimal)spclk) / femto));

                var head = "Acquisition Mode";
                var data = string.Empty;
                // The first matching flag wins, in the order Normal, Peak Detect, Average; any
                // other mode is written as "Others".
                if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_NORM) == XWAV_DEF_INF.XWAV_DEF_INF_NORM)
                    data = "Normal";
                else if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_PEAK) == XWAV_DEF_INF.XWAV_DEF_INF_PEAK)
                    data = "Peak Detect";
                else if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
                    data = "Average";
                else
                    data = "Others";
                sb.AppendFormat("{0}{1}{2}", head, separator, data);
                // Average mode adds the averaging count as a third field on the same line.
                if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
                {
                    sb.AppendFormat("{0}{1}", separator, Swavinfo.TbaseInfo.AvgTimes);
                }
                sb.Append("\n");

                sb.Append(string.Format("Trigger Address{0}{1}\n", separator, TrigAdrStr));

                // Header values per channel are built only for two- and four-channel counts, using
                // the same probe and rescale transform as the sample rows.
                ChInfo[] ch = null;
                switch (numChannels)
                {
                    case 2:
                        ch = new ChInfo[2];
                        ch[0] = new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]);
                        ch[1] = new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]);
                        break;
                    case 4:
                        ch = new ChInfo[4];
                        ch[0] = new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]);
                        ch[1] = new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]);
                        ch[2] = new ChInfo("CH3", GetScale(2), GetOffset(2), probe[2], GetRescale(2), Rescale_a[2], Rescale_b[2]);
                        ch[3] = new ChInfo("CH4", GetScale(3), GetOffset(3), probe[3], GetRescale(3), Rescale_a[3], Rescale_b[3]);
                        break;
                }

                head = "Volt/div";
                data = string.Empty;
                foreach (var c in ch)
                {
                    if (c == null) continue;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", c.CH, head, separator, c.vdiv));
                }
                head = "Offset";
                data = string.Empty;
                foreach (var c in ch)
                {
                    if (c == null) continue;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", c.CH, head, separator, c.offset));
                }
                sb.Append(string.Format("Points{0}{1}\n", separator, mleng));
                // Column labels; the two-channel form still leaves trailing separators for the
                // empty columns.
                if (numChannels == 2) sb.Append(string.Format("Ch1 {0}Ch2 {0}\n", separator));
                else sb.Append(string.Format("Ch1 {0}Ch2 {0}Ch3 {0}Ch4\n", separator));
            }

            // Bytes per value and the decoder go together. Average data uses 16-bit big-endian
            // samples divided by 8192, and other modes use signed bytes divided by 32; both yield
            // divisions.
            var bpv = 1;
            Func<byte[], int, decimal> dint = dint8Accessor;
            if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
            {
                bpv = 2;
                dint = dint16Accessor;
            }
            // Every row writes all four columns, so each channel keeps the same column position
            // whether or not it is shown.
            for (var v = 0; v < mleng; v++)
            {
                for (var c = 0; c < 4; c++)
                {
                    if (GetChInfo(c).BuffEnb == 0x01 && Display[c] == ON_OFF.On)
                    {
                        // Reading starts at start_addr, which is the first sample inside the
                        // display window; the byte offset scales with the sample width.
                        var y = dint(Waveforms[c], (v + start_addr) * bpv);
                        // Divisions times volts/div, minus the offset in volts. For example, a raw
                        // byte of 64 is 2 divisions; at 0.5 V/div with a 0.25 V offset that gives
                        // 0.75 V.
                        y = y * GetScale(c) - GetOffset(c);
                        if (Rescale[c] == ON_OFF.On)
                            y = (y + Rescale_b[c]) * Rescale_a[c];
                        // The probe multiplier is applied last, as it is to the header's Volt/div
                        // and Offset.
                        y *= probe[c];
                        sb.Append(y.ToString(CultureInfo.InvariantCulture));
                    }
                    // No separator follows the fourth column.
                    if (c != 3) sb.Append(separator);
                }
                sb.Append("\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Holds one channel's header values in the same displayed units as the data rows.
        /// Volts/div is multiplied by the probe and, when rescale is on, by a. The offset is
        /// shifted by b and multiplied by a, then by the probe.
        /// </summary>
        private class ChInfo
        {
            public ChInfo(string CH, decimal vdiv, decimal offset, decimal probe, bool rescale,
                decimal rescale_a, decimal rescale_b)
            {
                this.CH = CH;
                this.vdiv = vdiv * probe;
                this.offset = offset;
                if (rescale)
                {
                    this.vdiv *= rescale_a;
                    this.offset = (this.offset - rescale_b) * rescale_a;
                }
                this.offset *= probe;
            }

            public string CH;
            public decimal vdiv;
            public decimal offset;
        }

        private XWAV_TDE_WAVEINF_CH GetChInfo(int index)
        {
            // The header always has four channel blocks, so an index outside 0 to 3 throws.
            var chInfo = new XWAV_TDE_WAVEINF_CH[] { Swavinfo.ChInfo1, Swavinfo.ChInfo2, Swavinfo.ChInfo3, Swavinfo.ChInfo4 };
            return chInfo[index];
        }

        /// <summary>
        /// The header vdiv field is an index into vdivTable; for example, index 3 gives 1e15 / 1e15
        /// = 1 V/div.
        /// </summary>
        private decimal GetScale(int index) { return (decimal)vdivTable[GetChInfo(index).vdiv] / femto; }

        /// <summary>
        /// For example, a raw offset of 3200 at 2 V/div gives 1 division, or 2 V.
        /// </summary>
        private decimal GetOffset(int index) { return ((decimal)GetChInfo(index).offset / SVMNG_DEF_OFS_DIV) * GetScale(index); }

        private bool GetRescale(int index) { return Rescale[index] == ON_OFF.On; }

        private long tim
        {
            // The header tim field is an index into timTable, not a time.
            get { return timTable[Swavinfo.TbaseInfo.tim]; }
        }

        /// <summary>
        /// Raw sample bytes per channel in file order, read by ToPoint callers and by ExportCsv.
        /// </summary>
        public byte[][] Waveforms { get; private set; }

        /// <summary>
        /// True only when every given flag is set in value; with no flags passed it returns true.
        /// </summary>
        private static bool IsFlags(XWAV_DEF_INF value, params XWAV_DEF_INF[] flags)
        {
            foreach (var flag in flags)
                if ((value & flag) != flag) return false;
            return true;
        }

        /// <summary>
        /// Collects header values as inputs for the general overload and passes the display window
        /// Left..Right in femtoseconds. It also returns the overlap flag from that overload.
        /// </summary>
        private bool GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time)
        {
            XWAV_DEF_INF wvinf = Swavinfo.TbaseInfo.wvinf;
            int MLENG = 4; /* sizeof(MLENG) */
            uint TrgSkew = Swavinfo.TbaseInfo.TrgSkew;

            // The rate divisor and sampling period are picked by the header spclk index;
            // equivalent-time mode replaces both with fixed values below.
            ushort WDP_DivRateValue = WDP_DivRate[Swavinfo.TbaseInfo.spclk];
            long SAMPLING_PERIOD_VALUE = spclk;
            if ((wvinf & XWAV_DEF_INF.XWAV_DEF_INF_PEAK) == XWAV_DEF_INF.XWAV_DEF_INF_PEAK) /* P_DETECT */
            {
                // The trigger skew is doubled in peak-detect mode before it is turned into a time.
                TrgSkew *= 2;
            }
            if ((wvinf & XWAV_DEF_INF.XWAV_DEF_INF_EQU) == XWAV_DEF_INF.XWAV_DEF_INF_EQU) /* EQUIVALENT */
            {
                WDP_DivRateValue = 100;
                SAMPLING_PERIOD_VALUE = 1000 * 1000;
            }

            // Skew samples become a time: for example, a skew of 10 at a period of 1,000,000,000
            // with a divisor of 500 gives 20,000,000.
            long TrgStatemntAdr = TrgSkew * SAMPLING_PERIOD_VALUE;
            TrgStatemntAdr /= WDP_DivRateValue;

            // Divides the WavSkew time in the general overload. It is 50 when the interleave flag
            // is set and 100 otherwise; the equivalent flag is checked last, so it forces 100 even
            // with interleave.
            long kei1 = 100;
            if ((wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
            {
                kei1 = 100;
            }
            if ((wvinf & XWAV_DEF_INF.XWAV_DEF_INF_ILV) == XWAV_DEF_INF.XWAV_DEF_INF_ILV)
            {
                kei1 = 50;
            }
            if ((wvinf & XWAV_DEF_INF.XWAV_DEF_INF_EQU) == XWAV_DEF_INF.XWAV_DEF_INF_EQU)
            {
                kei1 = 100;
            }

            // The origin address is the valid-data address plus the 4 bytes counted for the length
            // field.
            var ADCnt = Swavinfo.TbaseInfo.WavValidAdr + MLENG;
            // The negated delay is the time of the memory center, and the deskew is zero.
            return GetStartAddressAndTime(
                spclk, TrgStatemntAdr
                , Swavinfo.TbaseInfo.WavSkew, kei1
                , (int)ADCnt, -delay, Swavinfo.TbaseInfo.mleng
                , Left, Right
                , 0, out start_addr, out end_addr, out start_time);
        }

        /// <summary>
        /// Splits the total delay into whole samples and a remainder. It moves the origin address
        /// back by the whole samples, then finds the time of the first memory sample, and finally
        /// turns the window edges into sample offsets from that origin. It returns false when the
        /// data span and the window do not overlap.
        /// </summary>
        private bool GetStartAddressAndTime(
            long sample_term, long data_delay, /* SAMPLING_PERIOD */
            byte WaveSkew, long kei, /* IN-value undefined */
            int org_addr, /* org_addr */
            long AcqCenterTime, /* Time of current the center of memory */ // old p4
            uint MemoryLength, /* Memory Length */
            long begin_time, long end_time, /* time range */
            int deskew
            , out int start_addr, /* top of disk array to display */
            out int end_addr, /* end of  disk array to display */
            out long start_time /* top time to display */
            )
        {
            // Adds the waveform skew, scaled by the sampling period and divided by kei, to the
            // delay.
            long ofstime = WaveSkew * sample_term;
            ofstime /= kei; /* IN-value */
            data_delay += ofstime; /* ADCnt + Waveskew */

            data_delay += deskew;

            long CDELAY;
            long CDELAY2;
            // Floor division keeps the remainder in 0..sample_term−1. For example, −2500 with a
            // term of 1000 gives a quotient of −3 and a remainder of 500, because −3·1000 + 500 =
            // −2500.
            if (data_delay < 0)
            {
                data_delay *= (-1);
                CDELAY = (-1) * (data_delay / sample_term);
                CDELAY2 = (data_delay % sample_term);
                if (CDELAY2 > 0)
                {
                    CDELAY--;
                    CDELAY2 = (sample_term - CDELAY2);
                }
            }
            else
            {
                CDELAY = data_delay / sample_term;
                CDELAY2 = (data_delay % sample_term);
            }

            // The origin moves back by the whole-sample delay and then one more address.
            org_addr -= (int)CDELAY;
            org_addr--;
            long O_CTime = AcqCenterTime;// old p0
            var memlen_div = MemoryLength / 2; // old W_dummy
            // The first sample's time is the center minus half the memory length in samples, minus
            // one more sample. For example, 1001 samples at 1000 from a center of 0 give −501,000,
            // and the odd length subtracts another 500, giving −501,500.
            O_CTime -= (memlen_div * sample_term); // old p0
            O_CTime -= sample_term;
            if (MemoryLength % 2 != 0)
                O_CTime -= (sample_term / 2);
            // The sub-sample remainder shifts the origin time forward.
            O_CTime += CDELAY2;
            int start;
            start = (int)(GetLeftDataOffset(O_CTime, begin_time, sample_term));
            // A window that begins before the data starts at the first sample.
            if (start < 0) start = 0;

            int iCount;
            iCount = (int)(GetRightDataOffset(O_CTime, end_time, sample_term));

            // At most MemoryLength + 1 samples past the origin are used.
            if (iCount > MemoryLength + 1)
                iCount = (int)MemoryLength + 1;
            end_addr = org_addr + iCount;
            start_addr = org_addr + start;
            // The time of the first returned sample is snapped to the sample grid.
            start_time = O_CTime + start * sample_term;

            // False when the whole data span ends before the window begins, or the first sample
            // lies after the window end.
            return (O_CTime + iCount * sample_term < begin_time || start_time > end_time) ? false : true;
        }

        /// <summary>
        /// Uses correction by default, which is how the window's left edge is computed.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod) { return GetLeftDataOffset(org_timestamp, timestamp, SamplingPeriod, true); }

        /// <summary>
        /// Sample offset from org_timestamp to timestamp. With correction on, an exact hit steps
        /// one sample back: origin 0, timestamp 3000, period 1000 gives 2, while 3500 gives 3.
        /// Before the origin it steps one further out: −2500 gives −3.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod, bool correction)
        {
            long count;
            if (org_timestamp < timestamp)
            {
                count = (timestamp - org_timestamp) / SamplingPeriod;
                var mod = (timestamp - org_timestamp) % SamplingPeriod;
                if (correction)
                {
                    if (mod == 0)
                        --count;
                }
            }
            else
            {
                count = (org_timestamp - timestamp) / SamplingPeriod;
                if (correction)
                    ++count;
                count *= (-1);
            }
            return count;
        }

        /// <summary>
        /// After the origin the count rounds up, so 3500 gives 4 and 3000 gives 3 with a period of
        /// 1000. Before the origin it truncates toward zero, so −2500 gives −2.
        /// </summary>
        private long GetRightDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            long count;
            if (org_timestamp < timestamp)
            {
                count = (timestamp - org_timestamp) / SamplingPeriod;
                var mod = (timestamp - org_timestamp) % SamplingPeriod;
                if (mod > 0)
                    ++count;
            }
            else
            {
                count = (org_timestamp - timestamp) / SamplingPeriod;
                count *= (-1);
            }
            return count;
        }

        /// <summary>
        /// Maps one channel's samples to points on the fixed canvas. X is the time since the
        /// window's left edge divided by the time per pixel, and Y is the sample level, flipped
        /// vertically when invert is set.
        /// </summary>
        public Point[] ToPoint(byte[] data, bool invert)
        {
            var ps = new List<Point>();
            var bpv = 1;
            var s8Pixel = (Func<byte[], int, int>)int8ToPixelAccessor;
            if ((Swavinfo.TbaseInfo.wvinf & XWAV_DEF_INF.XWAV_DEF_INF_AVG) == XWAV_DEF_INF.XWAV_DEF_INF_AVG)
            {
                s8Pixel = int16ToPixelAccessor;
                bpv = 2;
            }

            var cp = 0;
            int start_addr, end_addr;
            long start_time;
            GetStartAddressAndTime(out start_addr, out end_addr, out start_time);
            int x, y;
            // The time per pixel covers ten divisions across the canvas width. For example, a tim
            // of 1e9 fs gives 1e10 / 500 = 2e7 fs per pixel.
            var pixelTime = tim10 / canvasSize.Width;
            // The loop stops at end_addr or at the end of the data array, whichever comes first.
            for (var ts = start_time; (cp + start_addr) * bpv <= end_addr * bpv && (cp + start_addr + 1) * bpv <= data.Length;)
            {
                x = (int)((-Left + ts) / pixelTime);
                y = invert ? canvasSize.Height - s8Pixel(data, (cp + start_addr) * bpv) : s8Pixel(data, (cp + start_addr) * bpv);
                cp++;
                ps.Add(new Point(x, y));
                // The point just past the right edge is added before the break, so the trace
                // reaches the canvas edge.
                if (Right < ts) break;
                ts += spclk;
            }
            return ps.ToArray();
        }

        private long delay
        {
            get
            {
                // Seconds, microseconds and picoseconds are summed in picoseconds, then multiplied
                // by 1000 to give femtoseconds. For example, 2 µs and 500 ps give 2,000,500 ps, or
                // 2,000,500,000 fs.
                long dly = Swavinfo.TbaseInfo.delay.ps;
                var us = Swavinfo.TbaseInfo.delay.us;
                dly += (long)(us * 1E6);
                var sec = Swavinfo.TbaseInfo.delay.sec;
                dly += (long)(sec * 1E12);
                if (Swavinfo.TbaseInfo.delay.sgn < 0) dly *= (-1);
                return dly * 1000;
            }
        }

        private long spclk
        {
            get { return spclkTable[Swavinfo.TbaseInfo.spclk]; }
        }

        private long tim5
        {
            // Half of the ten-division screen, in femtoseconds.
            get { return tim * 5; }
        }

        private long tim10
        {
            get { return tim5 + tim5; }
        }

        private long Left
        {
            // The window is centered at the negated delay and spans five divisions each side. For
            // example, a delay of 0 with tim 1e9 gives −5e9 to +5e9.
            get { return -delay - tim5; }
        }

        private long Right
        {
            get { return -delay + tim5; }
        }

        /// <summary>
        /// Treats the byte as signed and maps 127 to the top and −128 to the bottom: (127 −
        /// s)·400/255, so −128 gives 400.
        /// </summary>
        private int int8ToPixelAccessor(byte[] array, int index) { return ((sbyte)int8Accessor(array, index) * -1 + 127) * canvasSize.Height / 255; }
        private int int8Accessor(byte[] array, int index) { return array[index]; }
        /// <summary>
        /// Divides by 32 to give divisions; for example, a raw value of 64 is 2 divisions.
        /// </summary>
        private decimal dint8Accessor(byte[] array, int index) { return ((decimal)(sbyte)int8Accessor(array, index)) / 32; }
        /// <summary>
        /// Maps 32767 to 0 and −32768 to the full height: (32767 − v)·400/65535. The product stays
        /// within int range.
        /// </summary>
        private int int16ToPixelAccessor(byte[] array, int index) { return (-int16Accessor(array, index) + 32767) * canvasSize.Height / 65535; }
        /// <summary>
        /// Swaps the two bytes so the big-endian sample reads correctly through BitConverter on a
        /// little-endian host.
        /// </summary>
        private int int16Accessor(byte[] array, int index) { return BitConverter.ToInt16(new[] { array[index + 1], array[index] }, 0); }
        /// <summary>
        /// Divides by 8192 to give divisions, the 16-bit counterpart of the 8-bit scale.
        /// </summary>
        private decimal dint16Accessor(byte[] array, int index) { return ((decimal)int16Accessor(array, index)) / 8192; }

        /// <summary>
        /// Pixel mapping always uses this fixed size, whatever the size of the surface that draws
        /// the points.
        /// </summary>
        private readonly Size canvasSize = new Size(500, 400);

        /// <summary>
        /// The Channels group is the last digit before the trailing letter of the model, and it
        /// decides every per-channel array size.
        /// </summary>
        private static readonly string RegexPattern = @"(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-54)(?<Bandwidth>\d)(?<Channels>\d)A)";

        private static readonly string EndOfSetup =
            "[END OF SETUP]";

        /// <summary>
        /// Only single-digit channel numbers match.
        /// </summary>
        private static readonly string channelPattern = @"\[Channel(?<Channel>\d)]";
        private static readonly string categoryPattern = @"^\[.*]$";
        private static readonly string autoProbePattern = @"^Auto Probe = (?<Probe>\d{1,4}:1)";
        private static readonly string probePattern = @"^Probe = (?<Probe>\d{1,4}:1)";
        private static readonly string invertPattern = @"^Invert = (?<Invert>On|Off)";
        private static readonly string rescalePattern = @"^Rescale = (?<Rescale>On|Off)";
        /// <summary>
        /// Needs an explicit sign and a one-digit signed exponent.
        /// </summary>
        private static readonly string rescale_aPattern = @"^Rescale\(a\) = (?<Rescale_a>[+-][0-9.]+[eE][+-][0-9])";
        /// <summary>
        /// Allows an optional sign, an optional SI prefix and an optional trailing unit letter,
        /// which is not captured.
        /// </summary>
        private static readonly string rescale_bPattern = @"^Rescale\(b\) = (?<Rescale_b>[+-]?[0-9.]+[fpnumkMGT]?)[VAWC]?";
        private static readonly string displayPattern = @"^Display = (?<Display>On|Off)";

        /// <summary>
        /// Swaps big-endian header fields into host order with IPAddress.NetworkToHostOrder.
        /// Unsigned values are cast through signed types of the same width, which keeps their bits.
        /// Single-byte fields are left alone because they have no byte order.
        /// </summary>
        private class Endianness
        {
            public static int NetworkToHostOrder(int network) { return IPAddress.NetworkToHostOrder(network); }
            public static long NetworkToHostOrder(long network) { return IPAddress.NetworkToHostOrder(network); }
            public static short NetworkToHostOrder(short network) { return IPAddress.NetworkToHostOrder(network); }
            public static uint NetworkToHostOrder(uint network) { return (uint)IPAddress.NetworkToHostOrder((int)network); }
            public static ulong NetworkToHostOrder(ulong network) { return (ulong)IPAddress.NetworkToHostOrder((long)network); }
            public static ushort NetworkToHostOrder(ushort network) { return (ushort)IPAddress.NetworkToHostOrder((short)network); }

            public static SVMNG_TDE_TRGDLY NetworkToHostOrder(SVMNG_TDE_TRGDLY network)
            {
                network.sec = NetworkToHostOrder(network.sec);
                network.us = NetworkToHostOrder(network.us);
                network.ps = NetworkToHostOrder(network.ps);
                return network;
            }

            public static XWAV_TDE_TSTAMP NetworkToHostOrder(XWAV_TDE_TSTAMP network)
            {
                // Year is the only multi-byte field in the timestamp.
                network.date.year = NetworkToHostOrder(network.date.year);
                return network;
            }
            /// <summary>
            /// The enum is swapped as a 4-byte int, its underlying type.
            /// </summary>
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
                // The mode flags are 16 bits and are swapped as a ushort.
                network.wvinf = (XWAV_DEF_INF)NetworkToHostOrder((ushort)network.wvinf);
                return network;
            }

            public static XWAV_TDE_WAVEINF_CH NetworkToHostOrder(XWAV_TDE_WAVEINF_CH network)
            {
                // Only the offset needs swapping; vdiv and BuffEnb are single bytes.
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
        /// The sign plus seconds, microseconds and picoseconds of the trigger delay; the delay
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

        private struct XWAV_TDE_TSTAMP
        {
            public SVMNG_TDE_DATE date;
            public SVMNG_TDE_TIME time;
            public byte msec;
        }

        /// <summary>
        /// Stored in the header as a 4-byte int.
        /// </summary>
        private enum IWDP_TDE_BANKS
        {
            IWDP_ENM_BANKS_8W,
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
            IWDP_ENM_BANKS_8MW,
            IWDP_ENM_BANKS_MAXNO
        }

        /// <summary>
        /// Acquisition mode bits. NOACQ is zero, so a masked equality test against it is true for
        /// any value.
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
            XWAV_DEF_INF_ILV = 0x0020,
            XWAV_DEF_INF_HIRES = 0x0040,
            XWAV_DEF_INF_WORD = (XWAV_DEF_INF_AVG | XWAV_DEF_INF_HIRES)
        }

        /// <summary>
        /// Default sequential layout applies, so alignment padding between these fields is part of
        /// the header format that is read. Reordering or retyping a field changes the offsets of
        /// everything after it and the position of the sample banks.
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
            public uint AvgTimes;

            public XWAV_DEF_INF wvinf;

            /// <summary>
            /// tim and spclk are table indexes, not times.
            /// </summary>
            public sbyte tim; /* triger time */
            public sbyte spclk; /* sample clock */

            /* word */
            public byte RdmInitVal;
            /// <summary>
            /// Multiplied by the sampling period and divided by kei to give a time shift of the
            /// memory.
            /// </summary>
            public byte WavSkew; /* (ch1~4) Memory Offset by Absolute  */
            /* word */
            public byte maxmem; /* maximum pre/post trigger length */
            /* byte */
            public ushort MaskBank;
            /* word */
            public sbyte ChCombOn; /* channel combination */
        }

        /// <summary>
        /// offset counts in 3200ths of a division, vdiv indexes vdivTable, and BuffEnb is 0x01 when
        /// the channel has data.
        /// </summary>
        private struct XWAV_TDE_WAVEINF_CH
        {
            public int offset;

            public sbyte vdiv;

            public byte BuffEnb; /* AD buffer exist */
        }

        /// <summary>
        /// Always has four channel blocks, even for two-channel models, and the sample banks begin
        /// right after this struct.
        /// </summary>
        private struct XWAV_TDE_WAVEINF
        {
            public XWAV_TDE_WAVEINF_TBASE TbaseInfo;
            public XWAV_TDE_WAVEINF_CH ChInfo1;
            public XWAV_TDE_WAVEINF_CH ChInfo2;
            public XWAV_TDE_WAVEINF_CH ChInfo3;
            public XWAV_TDE_WAVEINF_CH ChInfo4;
        }
    }
    // ReSharper restore InconsistentNaming
}
