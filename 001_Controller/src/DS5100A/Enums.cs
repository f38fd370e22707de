/*
 * Enumerations for the DS-51xx settings, covering channels, display, acquisition, time base,
 * trigger, waveform, measurement and math.
 */
namespace Controller.DS5100A
{
    // Members in the order of their words in the EnumInfo tables of DS5100A.

    public enum ON_OFF { ON, OFF }

    public enum COUPLING { DC, AC, GND }

    public enum VERNIER { Fine, Coarse }

    public enum DISPTYPE { Vectors, Dots }

    public enum GRID { Full, Half, None }

    /// <summary>
    /// A new AcquireSetup, left unset, starts at Normal and Real_Time, the first members here.
    /// </summary>
    public enum ACQTYPE { Normal, Average, PeakDetect }

    public enum ACQMODE { Real_Time, Equal_Time }

    public enum TIMEMODE { Main, Delayed }

    public enum TIMEFORMAT { XY, YT, Scanning }

    public enum TRIGMODE { Edge, Pulse, Video }

    public enum TRIGSOURCE { Channel1, Channel2, Ext, ACLine }

    public enum TRIGSWEEP { Auto, Normal, Single }

    public enum TRIGCOUPLING { DC, AC, HF, LF }

    public enum TRIGSTATUS { RUN, STOP, TD, WAIT, SCAN, AUTO }

    public enum TRIGSLOPE { Positive, Negative }

    public enum TRIGPULSEMODE { PGreaterThan, PLessThan, PEqual, NGreaterThan, NLessThan, NEqual }

    public enum TRIGVIDEOMODE { OddField, EvenField, Line, AllLines }

    public enum TRIGVIDEOPOLARITY { Positive, Negative }

    public enum TRIGVIDEOSTANDARD { NTSC, PalSecam }

    public enum WAVESOURCE { Channel1, Channel2, Math, FFT }

    public enum MEASURESOURCE { Channel1, Channel2 }

    public enum MATHOPERATE { APlusB, AMinusB, ATimesB, FFT }
}
