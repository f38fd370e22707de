/*
 * Reads a saved oscilloscope record and turns it into channel settings, CSV text and screen
 * points. The record starts with a text setup section of per-channel probe, display, invert and
 * rescale lines, ended by a marker. After the marker come a big-endian binary header struct and
 * then one raw sample block per channel. CreateInstance is the only way to build an instance. It
 * parses the text, byte-swaps the header into Swavinfo, checks its table indices and slices the
 * sample blocks into Waveforms. The other public members read that shared state. ExportCsv and
 * ToPoint both use GetStartAddressAndTime to find which samples fall inside the ten-division
 * screen window around the trigger delay.
 */
using Controller;
using Controller.DS5400;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ScopeViewer.DS5400
{
    /// <summary>
    /// Holds the parsed setup arrays, the decoded header and the sample blocks of one record. Every
    /// time and voltage value is kept as a long in the femto unit, and tables turn the header's
    /// small indices into real values.
    /// </summary>
    internal class Firmware
    {
        /// <summary>
        /// This is 1e15, so table entries hold seconds times 1e15 (femtoseconds);
        /// 1 s gives 1000000000000000, and every time value in this class uses that unit.
        /// </summary>
        private const decimal femto = 1000000000000000m;
        /// <summary>
        /// Divisor that turns a channel's raw header offset into divisions, which GetOffset then
        /// multiplies by volts per division. For example, a raw offset of 6400 is 2 divisions.
        /// </summary>
        private const long SVMNG_DEF_OFS_DIV = 3200;
        /// <summary>
        /// Drawing area in pixels. The width sets the time per pixel in ToPoint, and the height
        /// sets the vertical range used by the pixel accessors.
        /// </summary>
        private readonly Size canvasSize = new Size(500, 400);
        /// <summary>
        /// Sample period per TbaseInfo.spclk index, in femto units, falling from 1 s at index 0 to
        /// 10 ps at the last index. Its 45 entries line up one-to-one with WDP_DivRate.
        /// </summary>
        private readonly long[] spclkTable =
        {
            (long)(1 * femto),
            (long)(0.5m * femto),
            (long)(0.4m * femto),
            (long)(0.2m * femto),
            (long)(0.1m * femto),
            (long)(0.05m * femto),
            (long)(0.04m * femto),
            (long)(0.02m * femto),
            (long)(0.01m * femto),
            (long)(0.005m * femto),
            (long)(0.004m * femto),
            (long)(0.002m * femto),
            (long)(0.001m * femto),
            (long)(0.0005m * femto),
            (long)(0.0004m * femto),
            (long)(0.0002m * femto),
            (long)(0.0001m * femto),
            (long)(0.00005m * femto),
            (long)(0.00004m * femto),
            (long)(0.00002m * femto),
            (long)(0.00001m * femto),
            (long)(0.000005m * femto),
            (long)(0.000004m * femto),
            (long)(0.000002m * femto),
            (long)(0.000001m * femto),
            (long)(0.0000005m * femto),
            (long)(0.0000004m * femto),
            (long)(0.0000002m * femto),
            (long)(0.0000001m * femto),
            (long)(0.00000005m * femto),
            (long)(0.00000004m * femto),
            (long)(0.00000002m * femto),
            (long)(0.00000001m * femto),
            (long)(0.000000005m * femto),
            (long)(0.000000004m * femto),
            (long)(0.000000002m * femto),
            (long)(0.000000001m * femto),
            (long)(0.0000000005m * femto),
            (long)(0.0000000004m * femto),
            (long)(0.0000000002m * femto),
            (long)(0.0000000001m * femto),
            (long)(0.00000000005m * femto),
            (long)(0.00000000004m * femto),
            (long)(0.00000000002m * femto),
            (long)(0.00000000001m * femto),
            };
        /// <summary>
        /// Time per division per TbaseInfo.tim index, in a 1-2-5 sequence from 50 s down to 0.5 ns.
        /// For example, index 14 is 1 ms.
        /// </summary>
        private readonly long[] timTable =
        {
            (long)(50 * femto),
            (long)(20 * femto),
            (long)(10 * femto),
            (long)(5 * femto),
            (long)(2 * femto),
            (long)(1 * femto),
            (long)(0.5m * femto),
            (long)(0.2m * femto),
            (long)(0.1m * femto),
            (long)(0.05m * femto),
            (long)(0.02m * femto),
            (long)(0.01m * femto),
            (long)(0.005m * femto),
            (long)(0.002m * femto),
            (long)(0.001m * femto),
            (long)(0.0005m * femto),
            (long)(0.0002m * femto),
            (long)(0.0001m * femto),
            (long)(0.00005m * femto),
            (long)(0.00002m * femto),
            (long)(0.00001m * femto),
            (long)(0.000005m * femto),
            (long)(0.000002m * femto),
            (long)(0.000001m * femto),
            (long)(0.0000005m * femto),
            (long)(0.0000002m * femto),
            (long)(0.0000001m * femto),
            (long)(0.00000005m * femto),
            (long)(0.00000002m * femto),
            (long)(0.00000001m * femto),
            (long)(0.000000005m * femto),
            (long)(0.000000002m * femto),
            (long)(0.000000001m * femto),
            (long)(0.0000000005m * femto)
        };
        /// <summary>
        /// Volts per division per channel vdiv index, from 10 V at index 0 down to 2 mV at index
        /// 11. It is stored in the same femto unit, so GetScale divides by femto.
        /// </summary>
        private long[] vdivTable =
        {
            (long)(10 * femto),
            (long)(5 * femto),
            (long)(2 * femto),
            (long)(1 * femto),
            (long)(0.5m * femto),
            (long)(0.2m * femto),
            (long)(0.1m * femto),
            (long)(0.05m * femto),
            (long)(0.02m * femto),
            (long)(0.01m * femto),
            (long)(0.005m * femto),
            (long)(0.002m * femto)
        };
        /// <summary>
        /// Divide rate looked up with the same spclk index as spclkTable. GetStartAddressAndTime
        /// divides the trigger skew by it, unless equivalent sampling replaces it with 100.
        /// </summary>
        private readonly ushort[] WDP_DivRate =
        {
            372, 372, 298, 298, 298, 298, 476, 476, 476, 476, 381, 381, //5G
            381, 381, 305, 305, 305, 305, 488, 488, 488, 488, 390, 390,	//4G
            390, 390, 312, 312, 312, 312, 500, 500, 500, 500, 400, 200, //2.5G(6.25)
            100, 50, 100, 100, 100, 100, 100, 100, 100			//500M,200M,100M
            };
        /// <summary>
        /// Acquisition-mode bits from the header's wvinf word. Several can be set at once, so every
        /// test goes through IsFlags rather than an equality check.
        /// </summary>
        [Flags]
        private enum XWAV_DEF_INF : ushort
        {
            XWAV_DEF_INF_NOACQ = 0, /* No Acquistion          */
            XWAV_DEF_INF_NORM = 1, /* Normal           */
            XWAV_DEF_INF_PEAK = 2, /* Peakdetect         */
            XWAV_DEF_INF_EQU = 4, /* Equivalant sampling  */
            XWAV_DEF_INF_AVG = 8, /* Average           */
            XWAV_DEF_INF_ROLL = 16, /* Roll          */
            XWAV_DEF_INF_ILV = 32, /* 2CH Interleave on   */
        }

        /// <summary>
        /// Bank-size code read from the header as a 4-byte int and byte-swapped as a whole in
        /// Endianness.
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
            IWDP_ENM_BANKS_MAXNO, /* 20 個 */
        } ;
        
        /// <summary>
        /// Per-channel header block. Sequential layout with default alignment means PtrToStructure
        /// reads the fields in declared order with padding after the two bytes, so the file bytes
        /// must match that layout. vdiv indexes vdivTable. A BuffEnb of 1 marks a channel whose
        /// data is shown and exported.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XWAV_TDE_WAVEINF_CH
        {
            public int offset;          /* オフセットデータ */
            public sbyte vdiv;      /* 垂直軸スケール */
            public byte BuffEnb;		  /* BufEnb */
        }
        /// <summary>
        /// Only year spans two bytes and needs swapping; month and day are single bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SVMNG_TDE_DATE
        {
            public ushort year;      /* 年 */
            public byte month;          /* 月 */
            public byte day;        /* 日 */
        }
        [StructLayout(LayoutKind.Sequential)]
        private struct SVMNG_TDE_TIME
        {
            public byte hour;        /* 時 */
            public byte min;          /* 分 */
            public byte sec;           /* 秒 */
        }
        /// <summary>
        /// Acquisition timestamp. CreateDateTime turns it into a DateTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XWAV_TDE_TSTAMP
        {
            public SVMNG_TDE_DATE date;              /* 収集日付                       */
            public SVMNG_TDE_TIME time;              /* 収集時間                       */
            public byte msec;                  /* [IMPORTANT] ミリ秒                       */
        };

        /// <summary>
        /// Trigger delay split into three unsigned parts plus a sign byte. The delay property
        /// combines them into one femto value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SVMNG_TDE_TRGDLY
        {
            public sbyte sgn;       /* [IMPORTANT] 符号 -1:遅延 正:前 */
            public uint sec;           /* [IMPORTANT] ピコ秒①             */
            public uint us;         /* [IMPORTANT] ピコ秒②             */
            public uint ps;         /* [IMPORTANT] ピコ秒③             */
        }
        
        /// <summary>
        /// Timebase part of the header. Its multi-byte fields arrive big-endian and are swapped in
        /// Endianness.NetworkToHostOrder. The one-byte fields, such as the tim and spclk indices,
        /// WavSkew and RdmInitVal, are used as read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XWAV_TDE_WAVEINF_TBASE
        {
            public SVMNG_TDE_TRGDLY delay;     /* ディレイ情報保存エリア         */
            public XWAV_TDE_TSTAMP Tstamp;   /* Timestampデータ                */
            public IWDP_TDE_BANKS BkSzNo;    /* バンクサイズNo.                */
            public uint mleng;      /* 波形長の保存用(ワード数)       */
            public uint BankSize;      /* バンクサイズ情報       */
            public uint TrgSkew;    /* トリガスキュー情報             */
            public uint WavValidAdr;   /* 波形データ最小位置情報         */
            public XWAV_DEF_INF wvinf;  /* Waveform Info                  */
            public ushort AvgTimes;  /* アベレージ回数                 */
            public sbyte tim;       /* Time/Div現在値                 */
            public sbyte spclk;     /* サンプリングクロック現在値     */
            public byte RdmInitVal;    /* ランダム初期値 (skew timeの為) */
            public byte WavSkew;   /* 波形ディレイ 0<=WavSkew<=10    */
            public byte maxmem;     /* Max メモリー長                 */
            public ushort MaskBank;  /* マスクバンクビットマップ他     */
        }
        /// <summary>
        /// Whole binary header. CreateInstance reads it starting one byte past the end-of-setup
        /// marker, and the sample blocks follow right after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XWAV_TDE_WAVEINF
        {
            public XWAV_TDE_WAVEINF_TBASE TbaseInfo;    /* タイムベース関連情報 */
            public XWAV_TDE_WAVEINF_CH ChInfo1;   /* CH1の情報 */
            public XWAV_TDE_WAVEINF_CH ChInfo2;   /* CH2の情報 */
            public XWAV_TDE_WAVEINF_CH ChInfo3;   /* CH3の情報 */
            public XWAV_TDE_WAVEINF_CH ChInfo4;   /* CH4の情報 */
        }

        /// <summary>
        /// Decoded header in host byte order. It is set once in CreateInstance, and every property
        /// and export method reads it.
        /// </summary>
        private XWAV_TDE_WAVEINF Swavinfo;

        /// <summary>
        /// Converts big-endian header fields to host order through IPAddress.NetworkToHostOrder.
        /// That call swaps bytes on a little-endian host and returns the value unchanged on a
        /// big-endian one. The struct overloads swap each multi-byte field and leave single bytes
        /// alone.
        /// </summary>
        class Endianness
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
            public static uint NetworkToHostOrder(uint network)
            {
                // The unsigned value is cast to the same-width signed type only to reach the
                // library call. The unchecked casts keep the bit pattern, so large values come
                // back intact.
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
            /// <summary>
            /// sgn is a single byte and needs no swap.
            /// </summary>
            public static SVMNG_TDE_TRGDLY NetworkToHostOrder(SVMNG_TDE_TRGDLY network)
            {
                network.sec = NetworkToHostOrder(network.sec);
                network.us = NetworkToHostOrder(network.us);
                network.ps = NetworkToHostOrder(network.ps);
                return network;
            }
            /// <summary>
            /// Only the year spans more than one byte in the timestamp.
            /// </summary>
            public static XWAV_TDE_TSTAMP NetworkToHostOrder(XWAV_TDE_TSTAMP network)
            {
                network.date.year = NetworkToHostOrder(network.date.year);
                return network;
            }
            /// <summary>
            /// The enum is swapped through its 4-byte int underlying type.
            /// </summary>
            public static IWDP_TDE_BANKS NetworkToHostOrder(IWDP_TDE_BANKS network)
            {
                return (IWDP_TDE_BANKS)IPAddress.NetworkToHostOrder((int)network);
            }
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
                // wvinf has a ushort underlying type, so it is swapped as a 2-byte value.
                network.wvinf = (XWAV_DEF_INF)NetworkToHostOrder((ushort)network.wvinf);
                return network;
            }
            public static XWAV_TDE_WAVEINF_CH NetworkToHostOrder(XWAV_TDE_WAVEINF_CH network)
            {
                network.offset = NetworkToHostOrder(network.offset);
                return network;
            }

            /// <summary>
            /// Swaps the timebase block and all four channel blocks, whatever the record's channel
            /// count.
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
        /// Private, so an instance exists only through CreateInstance after a successful parse.
        /// </summary>
        private Firmware()
        {
        }

        public int NumChannels { get; set; }
        /// <summary>
        /// This and the setting arrays below stay null until the model line is seen, and then they
        /// are sized to that line's channel count.
        /// </summary>
        private Probe[] Probe { get; set; }
        private Probe[] AutoProbe { get; set; }
        private ON_OFF[] Display { get; set; }
        private ON_OFF[] Invert { get; set; }
        private ON_OFF[] Rescale { get; set; }
        private decimal[] Rescale_a { get; set; }
        private decimal[] Rescale_b { get; set; }

        /// <summary>
        /// Matches the model-name line. Channels captures its last digit, which sizes every
        /// per-channel array, and Model captures the full model text returned to the caller.
        /// </summary>
        static private readonly string RegexPattern = "(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-54)(?<Bandwidth>\\d)(?<Channels>\\d))\\b";
        /// <summary>
        /// Also searched for as raw bytes to find where the binary header begins.
        /// </summary>
        static private readonly string EndOfSetup = "[END OF SETUP]";
        /// <summary>
        /// Opens a channel section; the digit is 1-based.
        /// </summary>
        static private readonly string channelPattern = "\\[Channel(?<Channel>\\d)]";
        /// <summary>
        /// Any other bracketed line closes the current channel section.
        /// </summary>
        static private readonly string categoryPattern = "^\\[.*]$";
        /// <summary>
        /// Probe ratios of one to four digits followed by ":1" are accepted here and by the next
        /// pattern.
        /// </summary>
        static private readonly string autoProbePattern = "^Auto Probe = (?<Probe>\\d{1,4}:1)";
        static private readonly string probePattern = "^Probe = (?<Probe>\\d{1,4}:1)";
        static private readonly string invertPattern = "^Invert = (?<Invert>On|Off)";
        static private readonly string rescalePattern = "^Rescale = (?<Rescale>On|Off)";
        /// <summary>
        /// Accepts only a signed mantissa with a signed one-digit exponent, for example
        /// "+1.000e+0". Other forms leave the default of 1.
        /// </summary>
        static private readonly string rescale_aPattern = "^Rescale\\(a\\) = (?<Rescale_a>[+-][0-9.]+[eE][+-][0-9])";
        /// <summary>
        /// The optional SI prefix stays inside the captured value for Controller.Convert.ToDecimal.
        /// A trailing unit letter falls outside the group.
        /// </summary>
        static private readonly string rescale_bPattern = "^Rescale\\(b\\) = (?<Rescale_b>[+-]?[0-9.]+[fpnumkMGT]?)[VAWC]?";
        static private readonly string displayPattern = "^Display = (?<Display>On|Off)";

        /// <summary>
        /// One channel's volts per division and offset as written to the CSV header. Probe scaling
        /// comes first, then rescaling, then probe scaling of the offset. For example, vdiv 0.5,
        /// probe 10, rescale a=2, b=0.2 and offset 1 give vdiv 0.5*10*2 = 10 and offset
        /// (1-0.2)*2*10 = 16.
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
                    this.offset = (this.offset - rescale_b) * rescale_a;
                }
                this.offset *= probe;
            }
        }

        /// <summary>
        /// A probe set to Auto falls back to the auto-detected ratio. That ratio itself stays Auto
        /// when no "Auto Probe" line was read for the channel.
        /// </summary>
        public Probe ProbeValue(int index)
        {
            if (this.Probe[index] == Controller.DS5400.Probe.Auto)
            {
                return this.AutoProbe[index];
            }
            return this.Probe[index];
        }

        /// <summary>
        /// Returns null when the marker bytes are not found, no model line was parsed, the header
        /// does not fit, a table index is out of range, or the sample blocks overrun the array. The
        /// out parameters keep whatever the text parse set, even when null is returned.
        /// </summary>
        static public Firmware CreateInstance(byte[] array, out string model, out int numChannels)
        {
            model = string.Empty;
            numChannels = 0;
            Firmware instance = new Firmware();
            // Byte form of the marker, used to locate the binary part inside the raw array.
            byte[] string2Search = Encoding.ASCII.GetBytes(EndOfSetup);

            // -1 means the reader is outside any channel section, so setting lines are ignored.
            int channel = -1;
            instance.Probe = null;
            instance.AutoProbe = null;
            instance.Invert = null;
            instance.Rescale = null;
            instance.Rescale_a = null;
            instance.Rescale_b = null;

            string line = string.Empty;
            // The text reader runs over the whole array, binary part included, so lines past the
            // setup text may contain binary bytes.
            using (MemoryStream ms = new MemoryStream(array))
            {
                using (StreamReader sr = new StreamReader(ms))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine();
                        Regex regex = new Regex(RegexPattern);
                        Match match = regex.Match(line);
                        // A model line allocates fresh arrays with defaults, so any settings
                        // parsed before it are dropped, and a repeated model line resets them
                        // again.
                        if (match.Success && int.TryParse(match.Groups["Channels"].Value, out numChannels))
                        {
                            model = match.Groups["Model"].Value;
                            instance.Probe = new Probe[numChannels];
                            instance.AutoProbe = new Probe[numChannels];
                            instance.Invert = new ON_OFF[numChannels];
                            instance.Display = new ON_OFF[numChannels];
                            instance.Rescale = new ON_OFF[numChannels];
                            instance.Rescale_a = new decimal[numChannels];
                            instance.Rescale_b = new decimal[numChannels];
                            // Defaults give an unscaled channel: Auto probe, hidden, not inverted,
                            // and rescale a=1, b=0, which leaves values unchanged.
                            for (int ch = 0; ch < numChannels; ch++)
                            {
                                instance.Probe[ch] = Controller.DS5400.Probe.Auto;
                                instance.AutoProbe[ch] = Controller.DS5400.Probe.Auto;
                                instance.Invert[ch] = ON_OFF.Off;
                                instance.Display[ch] = ON_OFF.Off;
                                instance.Rescale[ch] = ON_OFF.Off;
                                instance.Rescale_a[ch] = 1.0m;
                                instance.Rescale_b[ch] = 0.0m;
                            }
                        }
                        regex = new Regex(channelPattern);
                        match = regex.Match(line);
                        // Converts the 1-based section number to an array index. "[Channel0]"
                        // gives -1, so its lines are ignored.
                        if (match.Success && int.TryParse(match.Groups["Channel"].Value, out channel))
                        {
                            channel -= 1;
                        }
                        else
                        {
                            regex = new Regex(categoryPattern);
                            match = regex.Match(line);
                            if (match.Success)
                            {
                                channel = -1;
                            }
                            else
                            {
                                // Each setting pattern is tried on its own against the same line,
                                // and the length checks drop sections numbered above the channel
                                // count.
                                if (channel >= 0)
                                {
                                    regex = new Regex(probePattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Probe != null)
                                        {
                                            if (channel < instance.Probe.Length)
                                            {
                                                instance.Probe[channel] = EnumAttribute.Parse<Probe>(match.Groups["Probe"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(autoProbePattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.AutoProbe != null)
                                        {
                                            if (channel < instance.AutoProbe.Length)
                                            {
                                                instance.AutoProbe[channel] = EnumAttribute.Parse<Probe>(match.Groups["Probe"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(displayPattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Display != null)
                                        {
                                            if (channel < instance.Display.Length)
                                            {
                                                instance.Display[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Display"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(invertPattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Invert != null)
                                        {
                                            if (channel < instance.Invert.Length)
                                            {
                                                instance.Invert[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Invert"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(rescalePattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Rescale != null)
                                        {
                                            if (channel < instance.Rescale.Length)
                                            {
                                                instance.Rescale[channel] = EnumAttribute.Parse<ON_OFF>(match.Groups["Rescale"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(rescale_aPattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Rescale_a != null)
                                        {
                                            if (channel < instance.Rescale_a.Length)
                                            {
                                                instance.Rescale_a[channel] = Controller.Convert.ToDecimalE(match.Groups["Rescale_a"].Value);
                                            }
                                        }
                                    }

                                    regex = new Regex(rescale_bPattern);
                                    match = regex.Match(line);
                                    if (match.Success)
                                    {
                                        if (instance.Rescale_b != null)
                                        {
                                            if (channel < instance.Rescale_b.Length)
                                            {
                                                instance.Rescale_b[channel] = Controller.Convert.ToDecimal(match.Groups["Rescale_b"].Value);
                                            }
                                        }
                                    }
                                }
                                if (string.Compare(line, EndOfSetup) == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // A negative result is treated as marker not found.
            int setupEndIndex = ArrayUtilities.BinarySearch(array, string2Search);
            if (setupEndIndex < 0 || string.IsNullOrEmpty(model)) { return null; }
            // Skips the marker and one further byte, so the header is read starting just after
            // that separator byte.
            setupEndIndex += string2Search.Length;
            setupEndIndex += 1;
            // Marshalled size of the header, padding included, which is how far the read pointer
            // moves before the sample data.
            int waveInfoSize = Marshal.SizeOf(typeof(XWAV_TDE_WAVEINF));
            // The sum is taken as long so that a huge index cannot wrap around and pass the bounds
            // test.
            if ((long)setupEndIndex + waveInfoSize > array.Length) { return null; }
            // Pinning keeps the array's address fixed while PtrToStructure reads through a raw
            // pointer. The finally block always releases the pin.
            GCHandle handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                long addr = handle.AddrOfPinnedObject().ToInt64() + setupEndIndex;
                IntPtr ptr = new IntPtr(addr);
                instance.Swavinfo = (XWAV_TDE_WAVEINF)Marshal.PtrToStructure(ptr, typeof(XWAV_TDE_WAVEINF));
                instance.Swavinfo = Endianness.NetworkToHostOrder(instance.Swavinfo);
                // Runs before any table-backed property such as spclk or tim is read, so later
                // lookups stay within the tables.
                if (!instance.HasValidTableIndices()) { return null; }
                // BankSize is the byte length of one channel's block. In averaging mode samples
                // are 16-bit, so it doubles; for example, 1000 becomes 2000 bytes.
                uint blockLength = instance.Swavinfo.TbaseInfo.BankSize;
                if (IsFlags(instance.Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
                {
                    blockLength *= 2;
                }
                // Always four slots, so code can index Waveforms by channel 0-3. Slots at or past
                // numChannels stay null.
                instance.Waveforms = new byte[4][];
                long offset = setupEndIndex + waveInfoSize;
                // Rejects more than four channels, or blocks that would run past the end of the
                // array, before any copy starts.
                if (numChannels > instance.Waveforms.Length || (long)blockLength * numChannels > array.Length - offset)
                {
                    return null;
                }
                for (int i = 0; i < numChannels; i++)
                {
                    instance.Waveforms[i] = new byte[blockLength];
                    Array.Copy(array, offset, instance.Waveforms[i], 0, blockLength);
                    offset += blockLength;
                }
            }
            finally
            {
                handle.Free();
            }
            return instance;
        }

        /// <summary>
        /// A channel shows as displayed only when the header says its buffer is enabled and the
        /// setup text turned Display on.
        /// </summary>
        public void CreateChannelSetup(int index, ChannelSetup channel)
        {
            channel.Display = (GetChInfo(index).BuffEnb == 1 && Display[index] == ON_OFF.On) ? ON_OFF.On : ON_OFF.Off;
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
            // Converts femto units back to seconds; for example, tim index 14 gives 0.001.
            timebase.Scale = (decimal)tim / femto;
            timebase.Offset = (decimal)delay / femto;
        }

        /// <summary>
        /// Builds the time from the header as read. The DateTime constructor throws
        /// ArgumentOutOfRangeException on impossible values such as month 0.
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
        /// Counts the samples from the first visible sample up to time zero, rounding up. With
        /// start_time -2500 and spclk 1000, it gives 2 plus 1 for the remainder, so 3. A window
        /// that starts after zero gives a negative count, for example -1 for 1500.
        /// </summary>
        private long TrigAdr
        {
            get
            {
                GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time);
                long sample_cnt = -(start_time / spclk);
                if ((-start_time) % spclk > 0)
                {
                    sample_cnt++;
                }
                return sample_cnt;
            }
        }
        /// <summary>
        /// Turns a negative trigger address into a text message instead of a number.
        /// </summary>
        private string TrigAdrStr
        {
            get
            {
                long addr = TrigAdr;
                if (addr < 0)
                {
                    return "out of data address";
                }
                return addr.ToString();
            }
        }

        /// <summary>
        /// Optionally writes a header block first, then one row per sample with four
        /// comma-separated columns. Channels that are not displayed get empty fields. probe holds
        /// the caller's multiplier per channel and is indexed 0-3 in the sample loop. Each value is
        /// raw divisions times volts per division minus the offset, then rescaled, then multiplied
        /// by the probe factor.
        /// </summary>
        public string ExportCsv(string model, int numChannels, decimal[] probe)
        {
            // The export writes mleng + 2 rows, starting at the first visible sample from
            // GetStartAddressAndTime.
            uint memLength = Swavinfo.TbaseInfo.mleng + 2;
            char separator = ',';
            StringBuilder sb = new StringBuilder();
            GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time);
            if (Properties.Settings.Default.CsvWithHeader)
            {
                sb.Append(string.Format("ModelName{0}{1}\n", separator, model));
                sb.Append(string.Format("Acquisition Time{0}{1}\n", separator, CreateDateTime()));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Time/div(second){0}{1}\n", separator, (decimal)tim / femto));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Delay(second){0}{1}\n", separator, (decimal)delay / femto));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "Delta(second){0}{1}\n", separator, (decimal)spclk / femto));
                string name = "Acquisition Mode";
                string value = string.Empty;
                // Modes are tested in the order Normal, Peak Detect, Average, and the first set
                // bit decides the label.
                if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_NORM))
                {
                    value = "Normal";
                }
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_PEAK))
                {
                    value = "Peak Detect";
                }
                else if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
                {
                    value = "Average";
                }
                else
                {
                    value = "Others";
                }
                sb.AppendFormat("{0}{1}{2}", name, separator, value);
                // Averaging adds its average count as a third field on the mode line.
                if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
                {
                    sb.AppendFormat("{0}{1}", separator, Swavinfo.TbaseInfo.AvgTimes);
                }
                sb.Append("\n");
                sb.Append(string.Format("Trigger Address{0}{1}\n", separator, TrigAdrStr));
                // Header channel details are built only for 2- or 4-channel records.
                ChInfo[] ch_info = null;
                if (numChannels == 2)
                {
                    ch_info = new ChInfo[]
                    {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]),
                    };
                }
                if (numChannels == 4)
                {
                    ch_info = new ChInfo[]
                    {
                        new ChInfo("CH1", GetScale(0), GetOffset(0), probe[0], GetRescale(0), Rescale_a[0], Rescale_b[0]),
                        new ChInfo("CH2", GetScale(1), GetOffset(1), probe[1], GetRescale(1), Rescale_a[1], Rescale_b[1]),
                        new ChInfo("CH3", GetScale(2), GetOffset(2), probe[2], GetRescale(2), Rescale_a[2], Rescale_b[2]),
                        new ChInfo("CH4", GetScale(3), GetOffset(3), probe[3], GetRescale(3), Rescale_a[3], Rescale_b[3]),
                    };
                }
                name = "Volt/div";
                foreach (var info in ch_info)
                {
                    if (info == null) { continue; }
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", info.CH, name, separator, info.vdiv));
                }
                name = "Offset";
                foreach (var info in ch_info)
                {
                    if (info == null) { continue; }
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}\n", info.CH, name, separator, info.offset));
                }
                sb.Append(string.Format("Points{0}{1}\n", separator, memLength));
                if (numChannels == 2)
                {
                    sb.Append(string.Format("Ch1 {0}Ch2 {0}\n", separator));
                }
                else
                {
                    sb.Append(string.Format("Ch1 {0}Ch2 {0}Ch3 {0}Ch4\n", separator));
                }
            }
            // Averaged records store 16-bit samples, so both the byte stride and the decoding
            // change.
            int interval = 1;
            Func<byte[], int, decimal> accessor = dint8Accessor;
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                interval = 2;
                accessor = dint16Accessor;
            }
            for (int i = 0; i < memLength; i++)
            {
                for (int ch = 0; ch < 4; ch++)
                {
                    if (GetChInfo(ch).BuffEnb == 1 && Display[ch] == ON_OFF.On)
                    {
                        // Sample index i + start_addr is turned into a byte offset by the stride.
                        decimal value = accessor(Waveforms[ch], (i + start_addr) * interval);
                        value = value * GetScale(ch) - GetOffset(ch);
                        if (Rescale[ch] == ON_OFF.On)
                        {
                            value = (value + Rescale_b[ch]) * Rescale_a[ch];
                        }
                        value *= probe[ch];
                        sb.Append(value.ToString(CultureInfo.InvariantCulture));
                    }
                    // A separator goes after each of the first three columns, so every row has
                    // exactly four fields.
                    if (ch != 3)
                    {
                        sb.Append(separator);
                    }
                }
                sb.Append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks every header index used for table lookups: spclk against both tables that share
        /// it, tim, and all four channels' vdiv, even on 2-channel records.
        /// </summary>
        private bool HasValidTableIndices()
        {
            int spclkIndex = Swavinfo.TbaseInfo.spclk;
            int timIndex = Swavinfo.TbaseInfo.tim;
            if (spclkIndex < 0 || spclkIndex >= spclkTable.Length || spclkIndex >= WDP_DivRate.Length) { return false; }
            if (timIndex < 0 || timIndex >= timTable.Length) { return false; }
            for (int ch = 0; ch < 4; ch++)
            {
                int vdivIndex = GetChInfo(ch).vdiv;
                if (vdivIndex < 0 || vdivIndex >= vdivTable.Length) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Maps a 0-3 index onto the four fixed channel fields. Any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private XWAV_TDE_WAVEINF_CH GetChInfo(int index)
        {
            XWAV_TDE_WAVEINF_CH[] chs =
            {
                        Swavinfo.ChInfo1,
                        Swavinfo.ChInfo2,
                        Swavinfo.ChInfo3,
                        Swavinfo.ChInfo4
                    };
            return chs[index];
        }
        /// <summary>
        /// Volts per division for the channel; for example, vdiv index 4 gives 0.5.
        /// </summary>
        private decimal GetScale(int index)
        {
            return (decimal)vdivTable[GetChInfo(index).vdiv] / femto;
        }
        private decimal GetOffset(int index)
        {
            // The raw offset is converted to decimal before dividing, so fractions survive. For
            // example, 3200 at 0.5 V/div gives 1 division, or 0.5.
            return (decimal)GetChInfo(index).offset / SVMNG_DEF_OFS_DIV * GetScale(index);
        }
        private bool GetRescale(int index)
        {
            return Rescale[index] == ON_OFF.On;
        }

        /// <summary>
        /// 正しくBITフラグ値と比較するヘルパー。
        /// ビット演算自身でAND値を求めるように修正。
        /// </summary>
        private static bool IsFlags(XWAV_DEF_INF value, params XWAV_DEF_INF[] flags)
        {
            // Every listed flag must be set; with no flags given the result is true.
            foreach (XWAV_DEF_INF flag in flags)
            {
                if ((value & flag) != flag)
                {
                    return false;
                }
            }
            return true;
        }
        private bool GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time)
        {
            // Divisor for the waveform skew in the overload. Interleave sets it to 50, and
            // equivalent sampling is checked last so it sets it back to 100.
            long kei = 100;
            XWAV_DEF_INF flag = Swavinfo.TbaseInfo.wvinf;
            int org_addr = 4;
            uint timeSkew = Swavinfo.TbaseInfo.TrgSkew;
            // Divide rate for the current sampling clock, used to scale the trigger skew. For
            // example, a skew of 10 at a 1 ms period (1e12) with a rate of 100 gives a delay of
            // 1e11.
            ushort spclkdiv = WDP_DivRate[Swavinfo.TbaseInfo.spclk];
            long sample_term = spclk;
            if (IsFlags(flag, XWAV_DEF_INF.XWAV_DEF_INF_PEAK))
            {
                timeSkew *= 2;
            }
            if (IsFlags(flag, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
            {
                spclkdiv = 100;
                sample_term = 1000000;
            }
            // Trigger skew is converted to femto-units using the divide rate for the sampling
            // clock; with peak detect the skew counts double, and with equivalent sampling a fixed
            // divisor of 100 and a term of 1000000 are used.
            long cal_dly = (timeSkew * sample_term) / spclkdiv;
            if (IsFlags(flag, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                kei = 100;
            }
            if (IsFlags(flag, XWAV_DEF_INF.XWAV_DEF_INF_ILV))
            {
                kei = 50;
            }
            if (IsFlags(flag, XWAV_DEF_INF.XWAV_DEF_INF_EQU))
            {
                kei = 100;
            }
            // Address of the first valid sample, offset by the fixed org_addr of 4, which the
            // overload treats as the origin.
            int valid_addr = (int)Swavinfo.TbaseInfo.WavValidAdr + org_addr;
            // The acquisition centre is the negated trigger delay, and the visible window runs
            // from Left to Right with no extra deskew.
            return this.GetStartAddressAndTime(spclk, cal_dly, Swavinfo.TbaseInfo.WavSkew, kei, valid_addr, -this.delay, Swavinfo.TbaseInfo.mleng, Left, Right, 0, out start_addr, out end_addr, out start_time);
        }


        /// <summary>
        /// csvの出力開始アドレスを取得する
        /// </summary>
        /// <param name="start_addr">掲載データ先頭</param>
        /// <param name="end_addr">掲載データ最終</param>
        /// <param name="start_time">掲載データ先頭時刻(rightマイナス)</param>
        /// <returns>表示範囲データ存在有無</returns>
        private bool GetStartAddressAndTime(long sample_term, long data_delay, byte WaveSkew, long kei, int org_addr, long AcqCenterTime, uint MemoryLength, long begin_time, long end_time, int deskew, out int start_addr, out int end_addr, out long start_time)
        {
            // Waveform skew counts in hundredths of a sample, or fiftieths when kei is 50. For
            // example, WaveSkew 10, a period of 1000 and kei 100 give 100.
            long Skew_dly = (long)WaveSkew * sample_term;
            Skew_dly = Skew_dly / kei;
            data_delay += Skew_dly;
            data_delay += deskew;
            long d_dly;
            long m_dly;
            // Splits the total delay into a whole-sample count rounded toward minus infinity and a
            // remainder in the range 0 to period-1. For example, -2500 with a period of 1000 gives
            // -3 samples and a remainder of 500.
            if (data_delay < 0)
            {
                data_delay *= -1;
                d_dly = -1 * (data_delay / sample_term);
                m_dly = data_delay % sample_term;
                if (m_dly > 0)
                {
                    d_dly--;
                    m_dly = sample_term - m_dly;
                }
            }
            else
            {
                d_dly = data_delay / sample_term;
                m_dly = data_delay % sample_term;
            }
            // Moves the origin back by the whole-sample delay and then one more sample.
            org_addr -= (int)d_dly;
            org_addr--;
            // Time of the sample at org_addr: the centre minus half the memory length in samples,
            // minus one sample, minus a further half sample for odd lengths, plus the sub-sample
            // remainder. For example, centre 0, length 1000, period 1000 and remainder 0 give
            // -501000.
            long org_timestamp = AcqCenterTime;
            long memory_center = MemoryLength / 2;
            org_timestamp -= memory_center * sample_term;
            org_timestamp -= sample_term;
            if (MemoryLength % 2 != 0)
            {
                org_timestamp -= sample_term / 2;
            }
            org_timestamp += m_dly;
            // First sample index at or after the window's left edge, clamped so it never falls
            // before the origin.
            int begin_addr = (int)this.GetLeftDataOffset(org_timestamp, begin_time, sample_term);
            if (begin_addr < 0)
            {
                begin_addr = 0;
            }
            // Sample count needed to reach the right edge, capped at one past the memory length.
            long RightDat = GetRightDataOffset(org_timestamp, end_time, sample_term);
            if (RightDat > MemoryLength + 1)
            {
                RightDat = MemoryLength + 1;
            }
            end_addr = org_addr + (int)RightDat;
            start_addr = org_addr + begin_addr;
            start_time = org_timestamp + (begin_addr * sample_term);
            // False means the data and the window do not overlap. The callers here discard this
            // result and use the addresses anyway.
            if (org_timestamp + (RightDat * sample_term) < begin_time || start_time > end_time)
            {
                return false;
            }
            return true;
        }

        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            return GetLeftDataOffset(org_timestamp, timestamp, SamplingPeriod, true);
        }

        /// <summary>
        /// In the forward case the result is the whole number of periods, stepped back one when the
        /// distance is an exact multiple and correction is on. For example, org 0 and period 1000
        /// give 2 for a timestamp of 3000 and 3 for 3500. In the backward case, -2500 gives 2, plus
        /// 1 for correction, so -3.
        /// </summary>
        private long GetLeftDataOffset(long org_timestamp, long timestamp, long SamplingPeriod, bool correction)
        {
            long ret;
            if (org_timestamp < timestamp)
            {
                ret = (timestamp - org_timestamp) / SamplingPeriod;
                long mod = (timestamp - org_timestamp) % SamplingPeriod;
                if (correction && (mod == 0))
                {
                    ret--;
                }
            }
            else
            {
                ret = (org_timestamp - timestamp) / SamplingPeriod;
                if (correction)
                {
                    ret++;
                }
                ret = ret * -1;
            }
            return ret;
        }

        /// <summary>
        /// Rounds up in the forward case and truncates in the backward case; for example, 3500
        /// gives 4 and -2500 gives -2 with a period of 1000.
        /// </summary>
        private long GetRightDataOffset(long org_timestamp, long timestamp, long SamplingPeriod)
        {
            long ret;
            if (org_timestamp < timestamp)
            {
                ret = (timestamp - org_timestamp) / SamplingPeriod;
                if ((timestamp - org_timestamp) % SamplingPeriod > 0)
                {
                    ret++;
                }
            }
            else
            {
                ret = (org_timestamp - timestamp) / SamplingPeriod;
                ret = ret * -1;
            }
            return ret;
        }

        private long delay
        {
            get
            {
                // Fields are summed as picoseconds, with us counting 1e6 ps and sec 1e12 ps, then
                // multiplied by 1000 into the femto-units of the tables; a negative sgn flips the
                // sign.
                long dt = Swavinfo.TbaseInfo.delay.ps;
                dt += (long)(Swavinfo.TbaseInfo.delay.us * 1.0E+06);
                dt += (long)(Swavinfo.TbaseInfo.delay.sec * 1.0E+12);
                if (Swavinfo.TbaseInfo.delay.sgn < 0)
                {
                    dt *= -1;
                }
                // For example, us 2 and ps 500 give 2000500 ps, returned as 2000500000 femto
                // units, or 2.0005 µs.
                return dt * 1000;
            }
        }

        /// <summary>
        /// Sample period in femto units. It relies on HasValidTableIndices having passed during
        /// CreateInstance.
        /// </summary>
        private long spclk
        {
            get
            {
                return spclkTable[Swavinfo.TbaseInfo.spclk];
            }
        }
        private long tim
        {
            get
            {
                return timTable[Swavinfo.TbaseInfo.tim];
            }
        }
        /// <summary>
        /// Five divisions, half the ten-division screen width.
        /// </summary>
        private long tim5
        {
            get
            {
                return tim * 5;
            }
        }
        private long tim10
        {
            get
            {
                return tim5 + tim5;
            }
        }
        /// <summary>
        /// The screen spans from -delay - 5 div to -delay + 5 div. For example, delay 0 at 1 ms/div
        /// gives Left -5 ms and Right +5 ms in femto units.
        /// </summary>
        private long Left
        {
            get
            {
                return -delay - tim5;
            }     // [sec単位 縦左座標]
        }
        private long Right
        {
            get
            {
                return -delay + tim5;
            }     // [sec単位 縦右座標]
        }

        /// <summary>
        /// Raw sample bytes for each channel, four slots long; slots past the channel count are
        /// null.
        /// </summary>
        public byte[][] Waveforms { get; private set; }

        /// <summary>
        /// Maps one channel's samples to canvas points. x is the sample time measured from the left
        /// edge, and y is the scaled sample, flipped when invert is set. Averaged records are read
        /// as 16-bit values with a two-byte stride.
        /// </summary>
        public Point[] ToPoint(byte[] data, bool invert)
        {

            List<Point> points = new List<Point>();
            Func<byte[], int, int> accessor = int8ToPixelAccessor;
            int interval = 1;
            if (IsFlags(Swavinfo.TbaseInfo.wvinf, XWAV_DEF_INF.XWAV_DEF_INF_AVG))
            {
                accessor = int16ToPixelAccessor;
                interval = 2;
            }
            int index = 0;
            GetStartAddressAndTime(out int start_addr, out int end_addr, out long start_time);
            // One screen pixel in femto-units: ten divisions of tim spread over the 500-pixel
            // canvas width, e.g. 1 ms/div gives 10 ms / 500 = 20 µs per pixel.
            long dot_time = this.tim10 / this.canvasSize.Width;
            long time_stamp = start_time;
            // The loop stops at end_addr or at the end of the sample buffer, whichever comes first,
            // unless the Right check below ends it sooner.
            while (index + start_addr <= end_addr && (index + start_addr + 1) * interval <= data.Length)
            {
                // For example, with Left at -5 ms and 20 µs per pixel, a sample at -5 ms gives x 0
                // and one at 0 gives x 250.
                int x = (int)((-this.Left + time_stamp) / dot_time);
                int y;
                if (invert)
                {
                    y = this.canvasSize.Height - accessor(data, (index + start_addr) * interval);
                }
                else
                {
                    y = accessor(data, (index + start_addr) * interval);
                }
                index++;
                points.Add(new Point(x, y));
                // The first sample past the right edge is still added before the loop stops, so
                // the line reaches the edge of the screen.
                if (Right < time_stamp)
                {
                    break;
                }
                time_stamp += this.spclk;
            }
            return points.ToArray();
        }

        /// <summary>
        /// The byte is read as signed and negated, so +127 maps to y 0 at the top and -128 to the
        /// full height. Integer maths: 0 gives 127*400/255 = 199.
        /// </summary>
        private int int8ToPixelAccessor(byte[] array, int index)
        {
            return (((sbyte)this.int8Accessor(array, index) * -1) + 127) * this.canvasSize.Height / (0x80 + 0x7F);
        }

        private int int8Accessor(byte[] array, int index)
        {
            return (array[index]);
        }

        /// <summary>
        /// Divides by 32 so that ExportCsv can treat the result as divisions and multiply by volts
        /// per division. For example, 0x40 (64) gives 2.
        /// </summary>
        private decimal dint8Accessor(byte[] array, int index)
        {
            return (decimal)(sbyte)this.int8Accessor(array, index) / 32;
        }

        /// <summary>
        /// Same mapping over the 16-bit range: +32767 gives 0 and -32768 gives 65535*400/65535 =
        /// 400.
        /// </summary>
        private int int16ToPixelAccessor(byte[] array, int index)
        {
            return ((this.int16Accessor(array, index) * -1) + 0x7FFF) * this.canvasSize.Height / (0x8000 + 0x7FFF);
        }

        private int int16Accessor(byte[] array, int index)
        {
            // Reverses the two bytes before BitConverter, which reads in host order, so on a
            // little-endian host the sample is taken high byte first. The index must leave room
            // for index + 1.
            return (BitConverter.ToInt16(new byte[] { array[index + 1], array[index] }, 0));
        }

        private decimal dint16Accessor(byte[] array, int index)
        {
            // Divides by 8192 to get divisions for the 16-bit averaged data; for example, 16384
            // gives 2.
            return (decimal)this.int16Accessor(array, index) / 8192;
        }
    }
}
