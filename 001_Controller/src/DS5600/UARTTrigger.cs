/*
 * Splits the UART trigger into two settings objects. UARTTrigger, chosen for non-Data conditions,
 * marks the inherited bit count and data Hidden. UARTDataTrigger keeps them as UARTTriggerBase
 * declares them.
 */
using Properties;

namespace Controller.DS5600
{
    public class UARTTrigger : UARTTriggerBase
    {
        public UARTTrigger(DS5600 instrument)
            : base(instrument)
        {
        }

        [Hidden]
        public override int NumBits
        {
            get { return base.NumBits; }
            set { base.NumBits = value; }
        }

        [Hidden]
        public override string Data
        {
            get { return base.Data; }
            set { base.Data = value; }
        }
    }

    public class UARTDataTrigger : UARTTriggerBase
    {
        public UARTDataTrigger(DS5600 instrument)
            : base(instrument)
        {
        }
    }
}
