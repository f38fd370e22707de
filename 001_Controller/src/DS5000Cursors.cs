/*
 * Cursor groups read each cursor from the setup rows in the "Cursors" category through
 * GetDecimalValue, turn raw counts into divisions, and write back with HCUR or VCUR, which carry
 * both cursors of a pair. CursorPositionBase holds the command table and the two raw conversions.
 * YtCursorPosition_DHDV defines the four positions, and every other class derives from it, hiding
 * some with getter-only [Hidden] overrides or, for XY, reading the X and Y amplitude rows. Reads
 * only see what the last refresh of the setup rows stored.
 */
namespace Controller
{
    // The cursor positions of the DS-53xx, DS-54xx and DS-54xxA: as those of the DS-56xx.

    public class CursorPositionBase : PropertyContainerDS5000<DS5000>
    {
        public CursorPositionBase(DS5000 instrument)
            : base(instrument, "Cursors")
        {
            // Both commands take two positions, so a change to one cursor sends the other as well;
            // the getters below read the setup rows rather than these queries.
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "Time", new CommandInfo("HCUR {0},{1}", "HCUR?") },
                                 { "Amplitude", new CommandInfo("VCUR {0},{1}", "VCUR?") },
                             };
        }
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// A time cursor in divisions from the centre, as the instrument counts it (hundredths
        /// of a division from the left edge).
        /// </summary>
        protected static string TimeRaw(decimal division)
        {
            // Example: −5 divisions gives 0, the centre gives 500, and 2.5 divisions gives 750.
            return Convert.ToString((division + 5) * 100);
        }

        /// <summary>
        /// An amplitude cursor in divisions, as the instrument counts it (48 a division).
        /// </summary>
        protected static string AmplitudeRaw(decimal division)
        {
            // Example: 1.5 divisions gives 72, and −2 gives −96.
            return Convert.ToString(division * 48);
        }
    }

    /// <summary>
    /// Each getter undoes TimeRaw or AmplitudeRaw on the stored count, and each setter sends the
    /// pair with the other cursor taken from its own getter.
    /// </summary>
    public class YtCursorPosition_DHDV : CursorPositionBase
    {
        public YtCursorPosition_DHDV(DS5000 instrument)
            : base(instrument)
        { }

        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Time C1")]
        [NoPrefix(2)]
        public virtual decimal HorizontalC1 { get { return (DSO.GetDecimalValue(Category, "Time C1") / 100) - 5; } set { SetValue("Time", TimeRaw(value), TimeRaw(HorizontalC2)); } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Time C2")]
        [NoPrefix(2)]
        public virtual decimal HorizontalC2 { get { return (DSO.GetDecimalValue(Category, "Time C2") / 100) - 5; } set { SetValue("Time", TimeRaw(HorizontalC1), TimeRaw(value)); } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Amp. C1")]
        [NoPrefix(2)]
        public virtual decimal VerticalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude C1") / 48; } set { SetValue("Amplitude", AmplitudeRaw(value), AmplitudeRaw(VerticalC2)); } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Amp. C2")]
        [NoPrefix(2)]
        public virtual decimal VerticalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude C2") / 48; } set { SetValue("Amplitude", AmplitudeRaw(VerticalC1), AmplitudeRaw(value)); } }
    }

    /// <summary>
    /// Hides the amplitude cursors by overriding only their getters; their setters are still
    /// inherited.
    /// </summary>
    public class YtCursorPosition_DH : YtCursorPosition_DHDV
    {
        public YtCursorPosition_DH(DS5000 instrument)
            : base(instrument)
        { }

        [Hidden]
        public override decimal VerticalC1 { get { return base.VerticalC1; } }
        [Hidden]
        public override decimal VerticalC2 { get { return base.VerticalC2; } }
    }

    /// <summary>
    /// Also hides time C2, leaving time C1 alone shown.
    /// </summary>
    public class VatCursorPosition : YtCursorPosition_DH
    {
        public VatCursorPosition(DS5000 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }

    /// <summary>
    /// Hides both time cursors.
    /// </summary>
    public class YtCursorPosition_DV : YtCursorPosition_DHDV
    {
        public YtCursorPosition_DV(DS5000 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC1 { get { return base.HorizontalC1; } }
        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }

    /// <summary>
    /// Reads the X and Y amplitude rows at 48 counts a division; only getters are overridden, so
    /// setting still uses the HCUR and VCUR setters inherited from YtCursorPosition_DHDV.
    /// </summary>
    public class XyCursorPosition_DHDV : YtCursorPosition_DHDV
    {
        public XyCursorPosition_DHDV(DS5000 instrument) : base(instrument) { }

        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("X C1")]
        [NoPrefix(2)]
        public override decimal HorizontalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude(X) C1") / 48; } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("X C2")]
        [NoPrefix(2)]
        public override decimal HorizontalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude(X) C2") / 48; } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Y C1")]
        [NoPrefix(2)]
        public override decimal VerticalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude(Y) C1") / 48; } }
        [Editable]
        [Unit("div")]
        [System.ComponentModel.DisplayName("Y C2")]
        [NoPrefix(2)]
        public override decimal VerticalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude(Y) C2") / 48; } }
    }

    /// <summary>
    /// Hides the Y cursors.
    /// </summary>
    public class XyCursorPosition_DH : XyCursorPosition_DHDV
    {
        public XyCursorPosition_DH(DS5000 instrument) : base(instrument) { }

        [Hidden]
        public override decimal VerticalC1 { get { return base.VerticalC1; } }
        [Hidden]
        public override decimal VerticalC2 { get { return base.VerticalC2; } }
    }

    /// <summary>
    /// Hides the X cursors.
    /// </summary>
    public class XyCursorPosition_DV : XyCursorPosition_DHDV
    {
        public XyCursorPosition_DV(DS5000 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC1 { get { return base.HorizontalC1; } }
        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }
}
