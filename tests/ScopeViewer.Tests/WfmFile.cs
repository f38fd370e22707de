using System;
using System.IO;
using System.Net;
using System.Text;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// Writes a native waveform file with known values: the setup text up to [END OF SETUP], one
    /// 0x00, the big-endian header (88 bytes for DS-53xx/54xx/55xx, 92 for DS-54xxA/56xx) and one
    /// bank of int8 samples a channel. Two channels: CH1 500 mV/div, offset 1600 (half a
    /// division), probe 10:1, every sample 32 (one division); CH2 1 V/div, no offset, probe 1:1,
    /// every sample -64. Time/div index 20 and sampling index 28 (88 bytes) or 35 (92 bytes),
    /// which are 10 us/div and 100 ns in both tables; 1000 points; delay +2 us; time stamp
    /// 2026-12-13 10:20:30.040.
    /// </summary>
    static class WfmFile
    {
        public const int Points = 1000;
        const int BankSize = 1100;

        public static byte[] Build(string model, bool long92)
        {
            var text = new StringBuilder();
            text.Append("ModelName = TALVOLIA " + model + "\n");
            foreach (var probe in new[] { "10:1", "1:1" })
            {
                text.Append("[Channel" + (probe == "10:1" ? 1 : 2) + "]\n");
                text.Append("Display = On\nProbe = " + probe + "\nAuto Probe = 1:1\nInvert = Off\nRescale = Off\n");
                text.Append("Rescale(a) = +1.00E+0\nRescale(b) = +0V\n");
            }
            text.Append("[END OF SETUP]");

            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes(text.ToString()));
            w.Write((byte)0);
            // delay: sign, three bytes of padding, seconds, microseconds, picoseconds
            w.Write((sbyte)1); w.Write(new byte[3]); w.Write(Be(0)); w.Write(Be(0)); w.Write(Be(2000000));
            // time stamp
            w.Write(Be16(2026)); w.Write((byte)12); w.Write((byte)13); w.Write((byte)10); w.Write((byte)20); w.Write((byte)30); w.Write((byte)40);
            w.Write(Be(13)); w.Write(Be(Points)); w.Write(Be(BankSize)); w.Write(Be(0)); w.Write(Be(0));
            if (long92)
            {
                w.Write(Be(0));                     // AvgTimes
                w.Write(Be16(1));                   // wvinf: normal
                w.Write((sbyte)20); w.Write((sbyte)35);
                w.Write(new byte[4]);               // RdmInitVal, WavSkew, maxmem, padding
                w.Write(Be16(0)); w.Write((sbyte)0); w.Write((byte)0);  // MaskBank, ChCombOn, padding
            }
            else
            {
                w.Write(Be16(1)); w.Write(Be16(0)); // wvinf: normal; AvgTimes
                w.Write((sbyte)20); w.Write((sbyte)28);
                w.Write(new byte[4]);
                w.Write(Be16(0));
            }
            var channels = new[] { new { Offset = 1600, Vdiv = 4, On = 1 }, new { Offset = 0, Vdiv = 3, On = 1 }, new { Offset = 0, Vdiv = 3, On = 0 }, new { Offset = 0, Vdiv = 3, On = 0 } };
            foreach (var ch in channels)
            {
                w.Write(Be(ch.Offset)); w.Write((sbyte)ch.Vdiv); w.Write((byte)ch.On); w.Write(new byte[2]);
            }
            w.Write(Fill(32)); w.Write(Fill(-64));
            return stream.ToArray();
        }

        static byte[] Be(int value) { return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)); }

        static byte[] Be16(short value) { return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)); }

        static byte[] Fill(int sample)
        {
            var bank = new byte[BankSize];
            for (int i = 0; i < bank.Length; i++)
                bank[i] = (byte)(sbyte)sample;
            return bank;
        }
    }
}
