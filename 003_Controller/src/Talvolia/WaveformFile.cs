/*
 * Turns the bytes of a DS-5xxx waveform file into arrays of volts and times. The two static
 * instances, DS5300 and DS5600, hold the layout differences: header offsets, time base size,
 * sampling table, per-index divisor, and whether high resolution gives word samples. Read parses
 * the setup text for settings, reads the binary header to place the first sample, then scales the
 * samples of each enabled, displayed channel. Any parse or range failure yields a 1x1 array
 * instead of an exception.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Controller;

namespace Talvolia {
    /// <summary>
    /// The waveform file of the DS-5xxx scopes (the reply to $$WFM?, and the file it is saved to):
    /// the setup text up to "[END OF SETUP]", one 0x00, the big-endian header XWAV_TDE_WAVEINF (the
    /// time base part, then four channel parts of 8 bytes: offset, V/div index, buffer enabled) and
    /// one bank of samples a channel. Samples are signed bytes (32 a division), or big-endian words
    /// (8192 a division) when averaged or, on the DS5600 layout, in high resolution. Times are in
    /// femtoseconds.
    /// </summary>
    internal class WaveformFile {
        /// <summary>
        /// Times and V/div entries are held as integers scaled by this value, and dividing by it
        /// gives seconds and volts.
        /// </summary>
        private const decimal Femto = 1E15M;
        private const decimal OffsetPerDiv = 3200;
        /// <summary>
        /// Bits of the wave-info word read from the header; they choose the sample width and the
        /// timing corrections.
        /// </summary>
        private const int NORM = 0x01, PEAK = 0x02, EQU = 0x04, AVG = 0x08, ILV = 0x20, HIRES = 0x40;
        private static readonly string EndOfSetup = "[END OF SETUP]";
        /// <summary>
        /// Reads the series and the channel count from the model line, so a name ending DS-5604A
        /// gives series 6 and 4 channels.
        /// </summary>
        private static readonly Regex modelRegex = new Regex(@"^ModelName = TALVOLIA DS-5(?<Series>\d)\d(?<Channels>\d)A*");
        /// <summary>
        /// The key is taken lazily up to the first " = ", and the value is the rest of the line.
        /// </summary>
        private static readonly Regex rowRegex = new Regex(@"^(?<Key>[^=]+?) = (?<Value>.*)$");

        /// <summary>
        /// Indexed by the signed byte at timAt; the tim value taken from here only sets the left
        /// bound in Read.
        /// </summary>
        private static readonly long[] timTable = {
            50000000000000000L, 20000000000000000L, 10000000000000000L, 5000000000000000L, 2000000000000000L,
            1000000000000000L, 500000000000000L, 200000000000000L, 100000000000000L, 50000000000000L,
            20000000000000L, 10000000000000L, 5000000000000L, 2000000000000L, 1000000000000L,
            500000000000L, 200000000000L, 100000000000L, 50000000000L, 20000000000L,
            10000000000L, 5000000000L, 2000000000L, 1000000000L, 500000000L,
            200000000L, 100000000L, 50000000L, 20000000L, 10000000L,
            5000000L, 2000000L, 1000000L, 500000L,
        };

        /// <summary>
        /// Indexed by the signed V/div byte of a channel part, then divided by Femto to give volts
        /// per division.
        /// </summary>
        private static readonly long[] vdivTable = {
            10000000000000000L, 5000000000000000L, 2000000000000000L, 1000000000000000L,
            500000000000000L, 200000000000000L, 100000000000000L, 50000000000000L,
            20000000000000L, 10000000000000L, 5000000000000L, 2000000000000L,
        };

        /// <summary>
        /// DS5300, DS5400, DS5500: 16-bit AvgTimes after wvinf; a time base part of 56 bytes.
        /// </summary>
        internal static readonly WaveformFile DS5300 = new WaveformFile(44, 48, 56, false,
            new[] {
                1000000000000000L, 500000000000000L, 400000000000000L, 200000000000000L, 100000000000000L,
                50000000000000L, 40000000000000L, 20000000000000L, 10000000000000L, 5000000000000L,
                4000000000000L, 2000000000000L, 1000000000000L, 500000000000L, 400000000000L,
                200000000000L, 100000000000L, 50000000000L, 40000000000L, 20000000000L,
                10000000000L, 5000000000L, 4000000000L, 2000000000L, 1000000000L,
                500000000L, 400000000L, 200000000L, 100000000L, 50000000L,
                40000000L, 20000000L, 10000000L, 5000000L, 4000000L,
                2000000L, 1000000L, 500000L, 400000L, 200000L,
                100000L, 50000L, 40000L, 20000L, 10000L,
            },
            new ushort[] {
                372, 372, 298, 298, 298, 298, 476, 476, 476, 476, 381, 381, 381, 381, 305, 305, 305, 305, 488, 488, 488, 488,
                390, 390, 390, 390, 312, 312, 312, 312, 500, 500, 500, 500, 400, 200, 100, 50, 100, 100, 100, 100, 100, 100, 100,
            });

        /// <summary>
        /// DS5400A, DS5600: 32-bit AvgTimes before wvinf, ChCombOn at the end; a time base part of 60 bytes.
        /// </summary>
        internal static readonly WaveformFile DS5600 = new WaveformFile(48, 50, 60, true,
            new[] {
                1000000000000000L, 1250000000000000L, 500000000000000L, 400000000000000L, 200000000000000L,
                100000000000000L, 125000000000000L, 50000000000000L, 40000000000000L, 20000000000000L,
                10000000000000L, 12500000000000L, 5000000000000L, 4000000000000L, 2000000000000L,
                1000000000000L, 1250000000000L, 500000000000L, 400000000000L, 200000000000L,
                100000000000L, 125000000000L, 50000000000L, 40000000000L, 20000000000L,
                10000000000L, 12500000000L, 5000000000L, 4000000000L, 2000000000L,
                1000000000L, 1250000000L, 500000000L, 400000000L, 200000000L,
                100000000L, 125000000L, 50000000L, 40000000L, 20000000L,
                10000000L, 12500000L, 5000000L, 4000000L, 2000000L,
                1000000L, 1250000L, 500000L, 400000L, 200000L,
                100000L, 125000L, 50000L, 40000L, 20000L, 10000L,
            },
            new ushort[] {
                372, 298, 372, 298, 298, 298, 476, 298, 476, 476, 476, 381, 476, 381, 381, 381, 305, 381, 305, 305, 305, 488, 305, 488,
                488, 488, 390, 488, 390, 390, 390, 312, 390, 312, 312, 312, 500, 312, 500, 500, 500, 400, 500, 400, 200, 100, 100, 50,
                100, 100, 100, 100, 100, 100, 100, 100,
            });

        /// <summary>
        /// Offset, within the time base part, of the 16-bit wave-info word.
        /// </summary>
        private readonly int wvinfAt;
        /// <summary>
        /// Offset of the tim index byte; the spclk index follows it, and wavSkew sits three bytes
        /// on.
        /// </summary>
        private readonly int timAt;
        private readonly int timeBaseSize;
        private readonly bool hiRes;
        /// <summary>
        /// Sample period for each index, on the same scale as the times; divRate is indexed by the
        /// same index.
        /// </summary>
        private readonly long[] spclkTable;
        private readonly ushort[] divRate;

        private WaveformFile(int wvinfAt, int timAt, int timeBaseSize, bool hiRes, long[] spclkTable, ushort[] divRate) {
            this.wvinfAt = wvinfAt;
            this.timAt = timAt;
            this.timeBaseSize = timeBaseSize;
            this.hiRes = hiRes;
            this.spclkTable = spclkTable;
            this.divRate = divRate;
        }

        /// <summary>
        /// Size of the binary header.
        /// </summary>
        internal int HeaderSize {
            get { return this.timeBaseSize + 4 * 8; }
        }

        /// <summary>
        /// Returns [channel, sample] volts, with row 0 holding the times (s) and the channels one row
        /// down when withTimes is set; a channel that holds no data, or is not displayed, stays 0.
        /// triggerSkew is the time of the first sample from the trigger (s). Any failure returns a 1x1
        /// array.
        /// </summary>
        internal double[,] Read(byte[] file, bool withTimes, out double triggerSkew) {
            triggerSkew = 0;
            try {
                // Position of the end marker. A negative result counts as no marker, and the bytes
                // before the marker are the setup text.
                var end = ArrayUtilities.BinarySearch(file, Encoding.ASCII.GetBytes(EndOfSetup));
                if (end < 0) {
                    return new double[1, 1];
                }

                // Setup text: the channel count, and per channel its probe, display and rescale.
                var numChannels = 0;
                var ds56 = false;
                var channel = -1;
                var probe = new decimal[4];
                var autoProbe = new decimal[] { 1, 1, 1, 1 };
                var display = new[] { true, true, true, true };
                var rescale = new bool[4];
                var rescaleA = new decimal[] { 1, 1, 1, 1 };
                var rescaleB = new decimal[4];
                foreach (var line in Encoding.ASCII.GetString(file, 0, end).Split('\n')) {
                    var row = line.TrimEnd('\r');
                    var model = modelRegex.Match(row);
                    if (model.Success) {
                        numChannels = int.Parse(model.Groups["Channels"].Value);
                        ds56 = model.Groups["Series"].Value == "6";
                    }
                    // A section header such as [Channel2] selects channel index 1. Any other
                    // section sets -1, so its keys are skipped until the next channel section.
                    if (row.StartsWith("[")) {
                        var channelMatch = Regex.Match(row, @"^\[Channel(?<Channel>[1-4])\]");
                        channel = channelMatch.Success ? int.Parse(channelMatch.Groups["Channel"].Value) - 1 : -1;
                        continue;
                    }
                    var m = rowRegex.Match(row);
                    if (channel < 0 || !m.Success) {
                        continue;
                    }
                    var value = m.Groups["Value"].Value.Trim();
                    var ratio = Regex.Match(value, @"^(?<Probe>\d{1,4}):1");
                    switch (m.Groups["Key"].Value) {
                        case "Probe":
                            // A value such as "10:1" gives 10. Without a ratio the probe becomes
                            // 0, which later means the Auto Probe value is used instead.
                            probe[channel] = ratio.Success ? decimal.Parse(ratio.Groups["Probe"].Value) : 0;
                            break;
                        case "Auto Probe":
                            if (ratio.Success) {
                                autoProbe[channel] = decimal.Parse(ratio.Groups["Probe"].Value);
                            }
                            break;
                        case "Display":
                            // Any value other than "Off" counts as displayed, and displayed is
                            // also the default.
                            display[channel] = !value.Equals("Off");
                            break;
                        case "Rescale":
                            rescale[channel] = value.Equals("On");
                            break;
                        case "Rescale(a)":
                            rescaleA[channel] = Controller.Convert.ToDecimalE(value);
                            break;
                        case "Rescale(b)":
                            // Only the leading number, with an optional one-letter prefix, is
                            // converted; the rest of the value is ignored.
                            rescaleB[channel] = Controller.Convert.ToDecimal(Regex.Match(value, @"^[+-]?[0-9.]+[fpnumkMGT]?").Value);
                            break;
                    }
                }
                // Skips the marker and the single 0x00 byte that follows it.
                var start = end + EndOfSetup.Length + 1;
                if (numChannels == 0 || start + HeaderSize > file.Length) {
                    return new double[1, 1];
                }

                // Time base part of the header.
                var delay = (long)U32(file, start + 12) + U32(file, start + 8) * 1000000L + U32(file, start + 4) * 1000000000000L;
                // The delay magnitude is built from three big-endian words weighted by 10^12, 10^6
                // and 1. The top bit of the header's first byte gives its sign.
                if ((sbyte)file[start] < 0) {
                    delay = -delay;
                }
                // Multiplied by 1000 so that delay shares the scale of tim and spclk, which it is
                // combined with below.
                delay *= 1000;
                var mleng = U32(file, start + 28);
                var bankSize = U32(file, start + 32);
                long trgSkew = U32(file, start + 36);
                var wavValidAdr = U32(file, start + 40);
                var wvinf = (file[start + this.wvinfAt] << 8) | file[start + this.wvinfAt + 1];
                // Table indices are read as signed bytes. An index past either end of a table
                // throws, and the catch below then returns a 1x1 array.
                var tim = timTable[(sbyte)file[start + this.timAt]];
                var spclkIndex = (sbyte)file[start + this.timAt + 1];
                var spclk = this.spclkTable[spclkIndex];
                var wavSkew = file[start + this.timAt + 3];

                // Samples are words when averaged, or in high resolution on a layout built with
                // hiRes; coeff is then 2 bytes a sample.
                var word = (wvinf & AVG) != 0 || (this.hiRes && (wvinf & HIRES) != 0);
                var coeff = word ? 2 : 1;

                // Address and time of the first sample, as the scope's own firmware works them out.
                var sampleTerm = spclk;
                long div = this.divRate[spclkIndex];
                if ((wvinf & PEAK) != 0) {
                    trgSkew *= 2;
                }
                // With EQU set, the divisor and the sample term are fixed at 100 and 1000000 in
                // place of the per-index values.
                if ((wvinf & EQU) != 0) {
                    div = 100;
                    sampleTerm = 1000000;
                }
                long kei = (wvinf & ILV) != 0 && (wvinf & EQU) == 0 ? 50 : 100;
                var dataDelay = trgSkew * sampleTerm / div + wavSkew * spclk / kei;
                long addrOfs;
                long rest;
                // Splits dataDelay into whole samples (addrOfs) and a remainder (rest) with floor
                // division, so rest is never negative. For example, -250 with spclk 100 gives
                // addrOfs -3 and rest 50, since -3*100 + 50 = -250.
                if (dataDelay < 0) {
                    dataDelay = -dataDelay;
                    addrOfs = -(dataDelay / spclk);
                    rest = dataDelay % spclk;
                    if (rest > 0) {
                        addrOfs--;
                        rest = spclk - rest;
                    }
                } else {
                    addrOfs = dataDelay / spclk;
                    rest = dataDelay % spclk;
                }
                var orgAddr = wavValidAdr + 4 - addrOfs - 1;
                // Places the time of sample orgAddr half a record, plus one more sample, before
                // -delay. Odd lengths move it back a further half sample, then rest moves it
                // forward.
                var timeBase = -delay - (mleng / 2) * spclk - spclk;
                if (mleng % 2 != 0) {
                    timeBase -= spclk / 2;
                }
                timeBase += rest;
                // left is five tim steps before -delay, and samples earlier than it are skipped.
                var left = -delay - tim * 5;
                long first;
                // first counts whole samples from timeBase to left, minus one when left falls
                // exactly on a sample. A gap of 300 with spclk 100 gives 2, and a gap of 350 gives
                // 3.
                if (timeBase < left) {
                    first = (left - timeBase) / spclk;
                    if ((left - timeBase) % spclk == 0) {
                        first--;
                    }
                } else {
                    // This branch always gives -1 or less, which the clamp below turns into 0.
                    first = -((timeBase - left) / spclk + 1);
                }
                if (first < 0) {
                    first = 0;
                }
                var startAddr = orgAddr + first;
                var startTime = timeBase + first * spclk;
                // Femtoseconds to seconds: a startTime of -2000000000 becomes -2e-6.
                triggerSkew = (double)(startTime / Femto);

                // Samples: mleng + 2 from the first one, scaled to volts.
                var count = (int)mleng + 2;
                var row0 = withTimes ? 1 : 0;
                var waveform = new double[numChannels + row0, count];
                if (withTimes) {
                    for (var i = 0; i < count; i++) {
                        waveform[0, i] = (double)((startTime + i * spclk) / Femto);
                    }
                }
                var bank = start + HeaderSize;
                var bankBytes = (int)bankSize * coeff;
                // bank advances in the loop header, so a skipped channel still steps over its bank
                // and later channels stay aligned.
                for (var ch = 0; ch < numChannels; ch++, bank += bankBytes) {
                    var chInfo = start + this.timeBaseSize + ch * 8;
                    // Byte 5 of the channel part must be 1 and the channel must be displayed;
                    // otherwise its row stays 0.
                    if (file[chInfo + 5] != 1 || !display[ch]) {
                        continue;
                    }
                    var scale = vdivTable[(sbyte)file[chInfo + 4]] / Femto;
                    // The offset word is read as signed 32-bit, then turned into divisions and
                    // then volts. With a scale of 1 V/div, 3200 gives 1 V.
                    var offset = (int)U32(file, chInfo) / OffsetPerDiv * scale;
                    // A probe without a ratio is the detected one (Auto Probe); so is 1:1 on a DS-56xx.
                    var probeRatio = probe[ch] != 0 && !(ds56 && probe[ch] == 1) ? probe[ch] : autoProbe[ch];
                    for (var i = 0; i < count; i++) {
                        var at = bank + (startAddr + i) * coeff;
                        // A sample outside its channel's bank fails the whole read, not just this
                        // channel.
                        if (at < bank || at + coeff > bank + bankBytes) {
                            return new double[1, 1];
                        }
                        // Bytes give 32 counts a division and words give 8192. With 1 V/div and
                        // zero offset, byte 64 and word 16384 are both 2 V.
                        var v = word ? (short)((file[at] << 8) | file[at + 1]) / 8192m : (sbyte)file[at] / 32m;
                        v = v * scale - offset;
                        if (rescale[ch]) {
                            // Rescale adds b first and then multiplies by a; the probe ratio is
                            // applied after that.
                            v = (v + rescaleB[ch]) * rescaleA[ch];
                        }
                        waveform[ch + row0, i] = (double)(v * probeRatio);
                    }
                }
                return waveform;
            } catch (SystemException) {
            }
            // Reached only when a SystemException, such as a bad index or a failed number parse,
            // was caught above.
            return new double[1, 1];
        }

        private static uint U32(byte[] data, int index) {
            // Reads big-endian, so bytes 00 00 01 02 give 258.
            return (uint)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
        }
    }
}
