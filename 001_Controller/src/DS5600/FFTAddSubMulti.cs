/*
 * Exposes FFTBase unchanged, including both math sources.
 */
namespace Controller.DS5600
{
    public class FFTAddSubMulti : FFTBase
    {
        public FFTAddSubMulti(DS5600 instrument)
            : base(instrument) { }
    }
}
