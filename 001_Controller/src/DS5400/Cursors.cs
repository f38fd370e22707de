/*
 * Holds the cursor settings. Type reads a single "Type" string and parses it against the YT or XY
 * cursor enum, depending on the current Display type. Position uses Type to pick a cursor position
 * object. Both getters consult Display.Type, so changing the display mode changes how the same
 * cursor reading is read.
 */
namespace Controller.DS5400
{
	public class Cursors : PropertyContainerDS5400, ISetup
	{
		public Cursors(DS5400 instrument)
			: base(instrument, "Cursors")
		{
			Properties = new System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "Type", new CommandInfo("CURM {0}", "CURM?") },
				{ "Time", new CommandInfo("HCUR {0},{1}", "HCUR?") },
				{ "Amplitude", new CommandInfo("VCUR {0},{1}", "VCUR?") },
			};
		}

		[Editable]
		public System.Enum Type
		{
			get
			{
				// The boxed result is a YtCursorType in YT mode and an XyCursorType otherwise.
				// Position relies on this when it casts.
				return DSO.Display.Type == DisplayType.YT ?
					(System.Enum)EnumAttribute.Parse<YtCursorType>(DSO.GetString(Category, "Type")) :
					EnumAttribute.Parse<XyCursorType>(DSO.GetString(Category, "Type"));
			}
			set
			{
				SetValue("Type", EnumAttribute.ToString(value));
			}
		}

		public CursorPositionBase Position
		{
			get
			{
				if (DSO.Display.Type == DisplayType.YT)
				{
					// Type is read again here, after the display check, so both reads see the same
					// mode only if nothing changes in between.
					switch ((YtCursorType)Type)
					{
						case YtCursorType.Time:
							return new YtCursorPosition_DH(DSO);

						case YtCursorType.Amplitude:
							return new YtCursorPosition_DV(DSO);

						case YtCursorType.Time_Amplitude:
							return new YtCursorPosition_DHDV(DSO);

						case YtCursorType.ValueAtCursor:
							return new VatCursorPosition(DSO);
					}
				}
				else
				{
					switch ((XyCursorType)Type)
					{
						case XyCursorType.Amplitude_X:
							return new XyCursorPosition_DH(DSO);

						case XyCursorType.Amplitude_Y:
							return new XyCursorPosition_DV(DSO);

						case XyCursorType.Amplitude_X_Y:
							return new XyCursorPosition_DHDV(DSO);
					}
				}

				// Any cursor type not matched above falls through to the base position object.
				return new CursorPositionBase(DSO);
			}
		}
	}
}
