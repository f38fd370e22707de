/*
 * FFT math view on FFTBase with the second source hidden from the editor; reads and writes still
 * go through the base member.
 */
namespace Controller.DS5600
{
    public class FFT : FFTBase
    {
        public FFT(DS5600 instrument)
            : base(instrument) { }
           
        [Hidden]
        public override MathSource Source2
        {
            get
            {
                return base.Source2;
            }
            set
            {
                base.Source2 = value;
            }
        }
    }
}
