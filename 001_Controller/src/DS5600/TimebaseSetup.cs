/*
 * Plain holder for a timebase offset and scale with no link to the instrument. A new instance
 * starts at a 0 s offset and 0.0000001 s, that is 100 ns, per division.
 */
#region Using Directives


#endregion

namespace Controller.DS5600
{
    public class TimebaseSetup :  ITimebase, ISetup
    {
        public TimebaseSetup()
        {           
            this.Offset = 0.000m;
            this.Scale = 0.0000001000m;
        }


        #region ITimebase メンバ

        [Unit("s")]
        [Digit(5)]
        public decimal Offset
        {
            get;
            set;
        }

        [Unit("s/div")]
        [Digit(3)]
        public decimal Scale
        {
            get;
            set;
        }

        #endregion
    }
 

}
