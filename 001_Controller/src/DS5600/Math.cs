namespace Controller.DS5600
{
    /// <summary>
    /// The math trace. Settings returns the FFT view that fits its sources: one source, or two
    /// sources combined before the FFT.
    /// </summary>
    public class Math : PropertyContainerDS5600, ISetup
    {
        FFT fft;
        FFTAddSubMulti fftAddSubMulti;

        public Math(DS5600 instrument)
            : base(instrument, "Math")
        {
            fft = new FFT(instrument);
            fftAddSubMulti = new FFTAddSubMulti(instrument);
        }

        public FFTBase Settings { get { return fft.Source2 == MathSource.None ? (FFTBase)fft : fftAddSubMulti; } }
    }

    /// <summary>
    /// Measurements.
    /// </summary>
    public class Measure : PropertyContainerDS5600, ISetup
    {
        public Measure(DS5600 instrument)
            : base(instrument, "Measure")
        {
        }
    }
}
