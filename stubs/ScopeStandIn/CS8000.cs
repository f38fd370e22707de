// Stand-in for a TALVOLIA oscilloscope.
namespace ScopeStandIn
{
    internal sealed partial class CS8000 : Instrument
    {
        public CS8000(string model) : base(model, 2) { }
    }
}
