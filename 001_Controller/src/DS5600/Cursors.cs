/*
 * Cursors reads the cursor mode and returns it as either YtCursorType or XyCursorType, depending
 * on the display type at the time of the call. Position builds a new position object on every
 * read, choosing a subclass from the display type and cursor mode. YT subclasses convert between
 * divisions and the instrument's counts: time counts are hundredths of a division from the left
 * edge, and amplitude counts are 48 per division. Subclasses hide the axes that are not used by
 * overriding only the getter with Hidden, so the inherited setters stay in place. Every setter
 * sends both cursors of an axis in one command, reading the other cursor's current value.
 */
using System;

namespace Controller.DS5600
{
    public class Cursors : PropertyContainerDS5600, ISetup
    {
        public Cursors(DS5600 instrument)
            : base(instrument, "Cursors")
        {
            // Time and Amplitude take two values, {0} for cursor 1 and {1} for cursor 2.
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "Type", new CommandInfo("CURM {0}", "CURM?") },
                                 { "Time", new CommandInfo("HCUR {0},{1}", "HCUR?") },
                                 { "Amplitude", new CommandInfo("VCUR {0},{1}", "VCUR?") },
                             };
        }

        [Editable]
        public global::System.Enum Type { get { if (DSO.Display.Type == DisplayType.YT) { return EnumAttribute.Parse<YtCursorType>(DSO.GetString(Category, "Type")); } else { return EnumAttribute.Parse<XyCursorType>(DSO.GetString(Category, "Type")); } } set { SetValue("Type", EnumAttribute.ToString(value)); } }
        /// <summary>
        /// Display.Type is read again here and matches the one Type uses, so the casts match the
        /// parsed enum. Modes with no match get a bare CursorPositionBase, which has no cursor
        /// properties.
        /// </summary>
        public CursorPositionBase Position { get { if (DSO.Display.Type == DisplayType.YT) { var type = (YtCursorType)Type; if (type == YtCursorType.Time) { return new YtCursorPosition_DH(DSO); } if (type == YtCursorType.Amplitude) { return new YtCursorPosition_DV(DSO); } if (type == YtCursorType.Time_Amplitude) { return new YtCursorPosition_DHDV(DSO); } if (type == YtCursorType.ValueAtCursor) { return new VatCursorPosition(DSO); } return new CursorPositionBase(DSO); } else { var type = (XyCursorType)Type; if (type == XyCursorType.Amplitude_X) { return new XyCursorPosition_DH(DSO); } if (type == XyCursorType.Amplitude_Y) { return new XyCursorPosition_DV(DSO); } if (type == XyCursorType.Amplitude_X_Y) { return new XyCursorPosition_DHDV(DSO); } return new CursorPositionBase(DSO); } } }
    }

    public class CursorPositionBase : PropertyContainerDS5600
    {
        public CursorPositionBase(DS5600 instrument)
            : base(instrument, "Cursors")
        {
            // Repeats the Time and Amplitude entries from Cursors so that each position object can
            // call SetValue itself.
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "Time", new CommandInfo("HCUR {0},{1}", "HCUR?") },
                                 { "Amplitude", new CommandInfo("VCUR {0},{1}", "VCUR?") },
                             };
        }
        /// <summary>
        /// Returns empty text.
        /// </summary>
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
            // Example: -5 div gives 0, 0 gives 500 and 2.5 gives 750.
            return Convert.ToString((division + 5) * 100);
        }

        /// <summary>
        /// An amplitude cursor in divisions, as the instrument counts it (48 a division).
        /// </summary>
        protected static string AmplitudeRaw(decimal division)
        {
            // Example: 1.5 div gives 72 and -2 gives -96.
            return Convert.ToString(division * 48);
        }
    }

    public class YtCursorPosition_DHDV : CursorPositionBase
    {
        public YtCursorPosition_DHDV(DS5600 instrument)
            : base(instrument)
        { }

        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Time C1")]
        [NoPrefix(2)]
        public virtual decimal HorizontalC1 { get { return (DSO.GetDecimalValue(Category, "Time C1") / 100) - 5; } set { SetValue("Time", TimeRaw(value), TimeRaw(HorizontalC2)); } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Time C2")]
        [NoPrefix(2)]
        public virtual decimal HorizontalC2 { get { return (DSO.GetDecimalValue(Category, "Time C2") / 100) - 5; } set { SetValue("Time", TimeRaw(HorizontalC1), TimeRaw(value)); } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Amp. C1")]
        [NoPrefix(2)]
        public virtual decimal VerticalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude C1") / 48; } set { SetValue("Amplitude", AmplitudeRaw(value), AmplitudeRaw(VerticalC2)); } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Amp. C2")]
        [NoPrefix(2)]
        public virtual decimal VerticalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude C2") / 48; } set { SetValue("Amplitude", AmplitudeRaw(VerticalC1), AmplitudeRaw(value)); } }
    }

    /// <summary>
    /// Time only. The amplitude getters are overridden just to add Hidden, and their setters are
    /// inherited.
    /// </summary>
    public class YtCursorPosition_DH : YtCursorPosition_DHDV
    {
        public YtCursorPosition_DH(DS5600 instrument)
            : base(instrument)
        { }

        [Hidden]
        public override decimal VerticalC1 { get { return base.VerticalC1; } }
        [Hidden]
        public override decimal VerticalC2 { get { return base.VerticalC2; } }
    }

    /// <summary>
    /// Value-at-cursor shows a single time cursor. It inherits the hidden amplitude pair and also
    /// hides C2.
    /// </summary>
    public class VatCursorPosition : YtCursorPosition_DH
    {
        public VatCursorPosition(DS5600 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }

    public class YtCursorPosition_DV : YtCursorPosition_DHDV
    {
        public YtCursorPosition_DV(DS5600 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC1 { get { return base.HorizontalC1; } }
        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }

    /// <summary>
    /// Getters read the X and Y amplitude labels at 48 counts a division. Setters are inherited, so
    /// writes still go through the "Time" and "Amplitude" keys with TimeRaw and AmplitudeRaw. The
    /// virtual getters they call for the other cursor resolve to these XY overrides.
    /// </summary>
    public class XyCursorPosition_DHDV : YtCursorPosition_DHDV
    {
        public XyCursorPosition_DHDV(DS5600 instrument) : base(instrument) { }

        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("X C1")]
        [NoPrefix(2)]
        public override decimal HorizontalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude(X) C1") / 48; } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("X C2")]
        [NoPrefix(2)]
        public override decimal HorizontalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude(X) C2") / 48; } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Y C1")]
        [NoPrefix(2)]
        public override decimal VerticalC1 { get { return DSO.GetDecimalValue(Category, "Amplitude(Y) C1") / 48; } }
        [Editable]
        [Unit("div")]
        [global::System.ComponentModel.DisplayName("Y C2")]
        [NoPrefix(2)]
        public override decimal VerticalC2 { get { return DSO.GetDecimalValue(Category, "Amplitude(Y) C2") / 48; } }
    }

    /// <summary>
    /// X only; the Y pair is hidden.
    /// </summary>
    public class XyCursorPosition_DH : XyCursorPosition_DHDV
    {
        public XyCursorPosition_DH(DS5600 instrument) : base(instrument) { }

        [Hidden]
        public override decimal VerticalC1 { get { return base.VerticalC1; } }
        [Hidden]
        public override decimal VerticalC2 { get { return base.VerticalC2; } }
    }

    /// <summary>
    /// Y only; the X pair is hidden.
    /// </summary>
    public class XyCursorPosition_DV : XyCursorPosition_DHDV
    {
        public XyCursorPosition_DV(DS5600 instrument) : base(instrument) { }

        [Hidden]
        public override decimal HorizontalC1 { get { return base.HorizontalC1; } }
        [Hidden]
        public override decimal HorizontalC2 { get { return base.HorizontalC2; } }
    }
}
