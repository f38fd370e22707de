using Controller;

namespace Talvolia {
    /// <summary>
    /// Reply of the DISP? query.
    /// </summary>
    [Enum(new[] { "On", "Off" }, new[] { "ON", "OFF" })]
    enum ON_OFF {
        On,
        Off
    }
}
