using System;
using System.IO;
using System.Text;

namespace Controller.Tests
{
    /// <summary>
    /// Builds DS-5xxx waveform files: setup text, [END OF SETUP], 0x00, the big-endian header and the banks.
    /// Channel 1: offset 1 div at 1 V/div, probe 10:1, rescale a = 2, b = 0.5 V, samples 0, 1, 2 ... from
    /// address 3; channel 2: holds data but is not displayed; channel 3 (of four): probe 1:1, detected 5:1. 10 points at 1 us a sample, 1 us/div, no delay.
    /// </summary>
    static class WaveformFiles
    {
        public static byte[] Build(string model)
        {
            var newLayout = model.StartsWith("DS-56") || model.EndsWith("A");
            var text = "ModelName = TALVOLIA " + model + "\n[Channel1]\nProbe = 10:1\nDisplay = On\nRescale = On\n"
                + "Rescale(a) = +2.000e+0\nRescale(b) = +500mV\n[Channel2]\nProbe = Auto\nAuto Probe = 1:1\nDisplay = Off\n"
                + "[Channel3]\nDisplay = On\nProbe = 1:1\nAuto Probe = 5:1\n[Trigger]\nHoldoff = Off\n[END OF SETUP]";
            var channelBase = newLayout ? 60 : 56;
            var header = new byte[channelBase + 32];
            Put(header, 28, 10);                                // mleng
            Put(header, 32, 16);                                // BankSize
            header[newLayout ? 49 : 45] = 1;                       // wvinf: normal
            header[newLayout ? 50 : 48] = 23;                      // tim: 1 us/div
            header[newLayout ? 51 : 49] = (byte)(newLayout ? 30 : 24);// spclk: 1 us
            Put(header, channelBase, 3200);                        // CH1 offset: 1 div
            header[channelBase + 4] = 3;                           // 1 V/div
            header[channelBase + 5] = 1;
            header[channelBase + 8 + 4] = 3;
            header[channelBase + 8 + 5] = 1;
            header[channelBase + 16 + 4] = 3;
            header[channelBase + 16 + 5] = 1;
            var stream = new MemoryStream();
            stream.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
            stream.WriteByte(0);
            stream.Write(header, 0, header.Length);
            for (int ch = 0; ch < int.Parse(model.Substring(6, 1)); ch++)
                for (int i = 0; i < 16; i++)
                    stream.WriteByte((byte)(i - 3));
            return stream.ToArray();
        }

        /// <summary>Volts of channel 1 at point i, and its time.</summary>
        public static double Volts(int i) => ((i / 32.0 - 1) + 0.5) * 2 * 10;
        /// <summary>Volts of channel 3: a 1:1 probe on a DS-56xx stands for the detected 5:1.</summary>
        public static double Volts3(int i, bool ds56) => i / 32.0 * (ds56 ? 5 : 1);
        public static double Time(int i) => (-6 + i) * 1e-6;

        static void Put(byte[] data, int index, int value)
        {
            for (int i = 0; i < 4; i++)
                data[index + i] = (byte)(value >> (24 - 8 * i));
        }
    }
}
