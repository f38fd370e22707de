using System;
using System.ComponentModel;
using System.Drawing;

namespace Controller
{
    /// <summary>
    /// An offline setup that is filled from the instrument's waveform file ($$WFM?).
    /// </summary>
    internal interface IWaveformFile
    {
        int NumChannels { set; }
        byte[] bytes { set; }
    }

    /// <summary>
    /// Offline values of one channel of a DS-5xxx. Offset, Scale and Rescale b are kept as the
    /// waveform file holds them and shown with probe, invert and rescale. The first member of
    /// each model's ON_OFF is On.
    /// </summary>
    public class ChannelSetupBase<TOnOff, TProbe> : ISetup where TOnOff : struct, Enum where TProbe : struct, Enum
    {
        private static readonly TOnOff On = default(TOnOff);
        private static readonly TOnOff Off = (TOnOff)Enum.GetValues(typeof(TOnOff)).GetValue(1);
        private decimal offset;
        private decimal scale;
        private decimal rescale_b;

        public ChannelSetupBase()
        {
            Display = On;
            Scale = 0.1m;
            Invert = Off;
            Rescale = Off;
            Rescale_a = 1.0m;
        }

        [Hidden]
        public TOnOff Display { get; set; }
        [Unit("V")]
        [Digit(3)]
        public decimal Offset { get { var value = offset * ProbeValue; if (Invert.Equals(On)) { value *= -1.0m; } if (Rescale.Equals(On)) { value = value * Rescale_a - Rescale_b; } return value; } set { offset = value; } }
        [Unit("V/div")]
        [Digit(3)]
        public decimal Scale { get { var value = scale * ProbeValue; if (Rescale.Equals(On)) { value = value * Rescale_a; } return value; } set { scale = value; } }
        /// <summary>
        /// The probe's ratio ("10:1" gives 10); 1 for a probe without one.
        /// </summary>
        [Hidden]
        public decimal ProbeValue { get { var ratio = EnumAttribute.ToString(Probe).Split(':'); return ratio.Length == 2 ? Convert.ToDecimal(ratio[0]) : 1; } }
        public TProbe Probe { get; set; }
        public TOnOff Invert { get; set; }
        public TOnOff Rescale { get; set; }
        [Exponent(0.01, 1, -6, 3, 2)]
        [DisplayName("Rescale a")]
        public decimal Rescale_a { get; set; }
        [Unit("V")]
        [Digit(3)]
        [DisplayName("Rescale b")]
        public decimal Rescale_b { get { var value = rescale_b * Rescale_a * ProbeValue; if (Invert.Equals(On)) { value *= -1.0m; } return value; } set { rescale_b = value; } }
    }

    /// <summary>
    /// The channels of an offline setup; channels 3 and 4 stay null until the setup has four.
    /// </summary>
    public class ChannelsSetupBase<TChannel> : ISetup where TChannel : new()
    {
        public ChannelsSetupBase()
        {
            Channel1 = new TChannel();
            Channel2 = new TChannel();
        }

        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        public TChannel Channel1 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        public TChannel Channel2 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        public TChannel Channel3 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        public TChannel Channel4 { get; set; }
    }

    /// <summary>
    /// Offline time base: offset and time per division, 0 s and 100 ns/div at first.
    /// </summary>
    public class TimebaseSetupBase : ISetup
    {
        public TimebaseSetupBase()
        {
            Scale = 0.0000001000m;
        }

        [Unit("s")]
        [Digit(5)]
        public decimal Offset { get; set; }
        [Unit("s/div")]
        [Digit(3)]
        public decimal Scale { get; set; }
    }

    /// <summary>
    /// The sample bank of each channel, as the waveform file holds it.
    /// </summary>
    public class WaveformSetupBase : ISetup
    {
        public byte[] Channel1 { get; set; }
        public byte[] Channel2 { get; set; }
        public byte[] Channel3 { get; set; }
        public byte[] Channel4 { get; set; }
    }

    /// <summary>
    /// Offline copy of a DS-5xxx: its channels, time base, display and waveforms, and the waveform
    /// file they come from.
    /// </summary>
    public class DS5000Setup<TChannels, TChannel, TTimebase, TWaveform, TDisplay> : ISetup, IModel, IWaveformFile
        where TChannels : ChannelsSetupBase<TChannel>, new() where TChannel : new() where TTimebase : new() where TWaveform : new() where TDisplay : new()
    {
        private int numChannels = 2;

        public DS5000Setup()
        {
            Channels = new TChannels();
            Timebase = new TTimebase();
            Waveform = new TWaveform();
            Display = new TDisplay();
        }

        public string Model { get; set; }
        /// <summary>
        /// Setting 4 creates channels 3 and 4 where they are missing.
        /// </summary>
        [Hidden]
        public int NumChannels
        {
            get { return numChannels; }
            set
            {
                numChannels = value;
                if (numChannels == 4)
                {
                    if (Channels.Channel3 == null) { Channels.Channel3 = new TChannel(); }
                    if (Channels.Channel4 == null) { Channels.Channel4 = new TChannel(); }
                }
            }
        }
        public TChannels Channels { get; set; }
        public TTimebase Timebase { get; set; }
        [Hidden]
        public TWaveform Waveform { get; set; }
        [Hidden]
        public DateTime TimeStamp { get; set; }
        [Hidden]
        public byte[] bytes { get; set; }
        [Hidden]
        public TDisplay Display { get; set; }

        public override string ToString() { return Model; }
    }

    /// <summary>
    /// A screen image of a DS-5xxx.
    /// </summary>
    public class DS5000Copy : ISetup, IHardCopy, IModel
    {
        public DS5000Copy(string model) { Model = model; }
        [Hidden]
        public Image HardCopy { get; set; }

        public string Model { set; get; }

        public override string ToString() { return Model; }
    }
}
