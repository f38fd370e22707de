// Stand-in for a TALVOLIA oscilloscope: the signals its inputs see, computed from the time.
using System;

namespace ScopeStandIn
{
    internal static class Signal
    {
        /// <summary>
        /// The voltage at the probe tip of a channel (1-based) at time t in seconds; t = 0 is the
        /// rising zero crossing of channel 1, where the trigger sits.
        /// CH1: 1 kHz sine, 1 V peak; CH2: 1 kHz square, 0.5 V peak; CH3: 2 kHz triangle, 0.8 V peak;
        /// CH4: 500 Hz sawtooth, 0.6 V peak; CH5 and up: sines of n kHz, 0.5 V peak.
        /// </summary>
        public static double Volts(int channel, double t)
        {
            switch (channel)
            {
                case 1:
                    return Math.Sin(2 * Math.PI * 1000 * t);
                case 2:
                    return Phase(1000, t) < 0.5 ? 0.5 : -0.5;
                case 3:
                    var p = Phase(2000, t);
                    return 0.8 * (p < 0.5 ? 4 * p - 1 : 3 - 4 * p);
                case 4:
                    return 0.6 * (2 * Phase(500, t) - 1);
                default:
                    return 0.5 * Math.Sin(2 * Math.PI * 1000 * channel * t);
            }
        }

        /// <summary>The largest absolute value of a channel's signal.</summary>
        public static double Peak(int channel)
        {
            switch (channel)
            {
                case 1: return 1.0;
                case 2: return 0.5;
                case 3: return 0.8;
                case 4: return 0.6;
                default: return 0.5;
            }
        }

        /// <summary>The frequency of a channel's signal in Hz.</summary>
        public static double Frequency(int channel)
        {
            switch (channel)
            {
                case 1: return 1000;
                case 2: return 1000;
                case 3: return 2000;
                case 4: return 500;
                default: return 1000.0 * channel;
            }
        }

        private static double Phase(double frequency, double t)
        {
            var cycles = frequency * t;
            return cycles - Math.Floor(cycles);
        }
    }
}
