/*
 * Holds a stored, instrument-free copy of one channel's settings, with defaults set in the
 * constructor. Offset, Scale and Rescale_b store raw values but return scaled ones: probe
 * attenuation is applied first, then invert and rescale. Reading one of them back after a write
 * therefore gives the written value only when the factor is 1 and invert and rescale are off.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Controller.DS5600
{
    public class ChannelSetup : IChannel, ISetup
    {
        private decimal offset;
        private decimal scale;
        private decimal rescale_b;

        public ChannelSetup()
        {
            Display = ON_OFF.On;
            Offset = 0;
            Scale = 0.1m;
            Invert = ON_OFF.Off;
            Rescale = ON_OFF.Off;
            Rescale_a = 1.0m;
            Rescale_b = 0m;
        }

        [Hidden]
        public ON_OFF Display { get; set; }
        [Unit("V")]
        [Digit(3)]
        public decimal Offset { get { var value = offset * ProbeValue; if (Invert == ON_OFF.On) { value *= -1.0m; } if (Rescale == ON_OFF.On) { value = value * Rescale_a - Rescale_b; } return value; } set { offset = value; } }
        [Unit("V/div")]
        [Digit(3)]
        public decimal Scale { get { var value = scale * ProbeValue; if (Rescale == ON_OFF.On) { value = value * Rescale_a; } return value; } set { scale = value; } }
        [Hidden]
        public decimal ProbeValue { get { return Channel.GetProbeAtten(Probe); } }
        public Probe Probe { get; set; }
        public ON_OFF Invert { get; set; }
        public ON_OFF Rescale { get; set; }
        [Exponent(0.01, 1, -6, 3, 2)]
        [DisplayName("Rescale a")]
        public decimal Rescale_a { get; set; }
        [Unit("V")]
        [Digit(3)]
        [DisplayName("Rescale b")]
        public decimal Rescale_b { get { var value = rescale_b * Rescale_a * Channel.GetProbeAtten(Probe); if (Invert == ON_OFF.On) { value *= -1.0m; } return value; } set { rescale_b = value; } }
    }
}
