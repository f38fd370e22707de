// Stand-in for a TALVOLIA oscilloscope.
namespace ScopeStandIn
{
    internal sealed partial class DS5100A : Instrument
    {
        public DS5100A(string model) : base(model, 2) { }
    }
}
