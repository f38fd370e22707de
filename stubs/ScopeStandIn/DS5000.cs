// Stand-in for a TALVOLIA oscilloscope: the DS-53xx, DS-54xx(A), DS-55xx and DS-56xx(A) models.
using System;

namespace ScopeStandIn
{
    internal sealed partial class DS5000 : Instrument
    {
        private byte[] mask = new byte[0];

        public DS5000(string model, int channels)
            : base(model, channels)
        {
            // The pass/fail mask: kept as it was sent, given back on the query.
            this.OnBlock("DMSK", c => { this.mask = c.Block ?? new byte[0]; return null; });
            this.On("DMSK?", c => this.mask);
        }
    }
}
