/*
 * Declares enums for measurement status, channels and CTW output scope, and tags each member with
 * a Common.Text display label.
 */
namespace CS8KSimpleRemote
{
    public enum MEAS_STATUS
    {
        [Common.Text("SINGLE")]
        SINGLE,
        [Common.Text("REPEAT")]
        REPEAT,
        [Common.Text("STOP")]
        STOP,
    }

    /// <summary>
    /// There are no explicit values, so the members number 0 to 3 in declaration order and
    /// reordering them changes their integers.
    /// </summary>
    public enum CS_CH
    {
        [Common.Text("Drain/Collector VOLTAGE")]
        DRAIN_V,
        [Common.Text("Drain/Collector CURRENT")]
        DRAIN_I,
        [Common.Text("Gate/Base VOLTAGE")]
        GATE_V,
        [Common.Text("Gate/Base CURRENT")]
        GATE_I
    }

    public enum CTW_YT
    {
        [Common.Text("NONE")]
        NONE,
        [Common.Text("DISPLAYED")]
        DISPLAYED,
        [Common.Text("ALL")]
        ALL
    }

}
