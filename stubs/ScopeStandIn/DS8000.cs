// Stand-in for a TALVOLIA oscilloscope.
namespace ScopeStandIn
{
    internal sealed partial class DS8000 : Instrument
    {
        public DS8000(string model, int channels) : base(model, channels) { }
    }
}
