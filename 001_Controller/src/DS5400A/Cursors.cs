/*
 * Exposes the scope's cursor mode and builds the matching cursor-position object. Both members
 * depend on the display mode read from DSO.Display. In Yt mode the stored cursor mode parses as
 * YtCursorType, and in any other mode it parses as XyCursorType. Position reads Type and the
 * display mode afresh on each access and returns a new object every time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Controller.DS5400A
{
    public class Cursors : PropertyContainerDS5400A, ISetup
	{
		public Cursors(DS5400A instrument)
            : base(instrument, "Cursors")
		{
            Properties = new Dictionary<string, CommandInfo>	            
			{
                {"Type", new CommandInfo("CURM {0}", "CURM?")},
                {"Time", new CommandInfo("HCUR {0},{1}", "HCUR?")},
                {"Amplitude", new CommandInfo("VCUR {0},{1}", "VCUR?")},
			};
		}
		
        [Editable]
        public Enum Type
        {
            get 
            {
                // The cast to Enum gives both branches one return type, and callers cast back to
                // the type that matches the current display mode, as Position does.
                return DSO.Display.Type == DisplayType.Yt ?
                    (Enum)EnumAttribute.Parse<YtCursorType>(DSO.GetString(Category, "Type")) :
                    EnumAttribute.Parse<XyCursorType>(DSO.GetString(Category, "Type"));
            }
            set { SetValue("Type", EnumAttribute.ToString(value)); }
        }
        public CursorPositionBase Position
        {
            get
            {
                // The display type is read again here, separately from the read inside Type.
                if (DSO.Display.Type == DisplayType.Yt)
                {
                    YtCursorType type = (YtCursorType)Type;

                    if (type == YtCursorType.Time)
                        return new YtCursorPosition_DH(DSO);
                    else if (type == YtCursorType.Amplitude)
                        return new YtCursorPosition_DV(DSO);
                    else if (type == YtCursorType.Time_Amplitude)
                        return new YtCursorPosition_DHDV(DSO);
                    else if (type == YtCursorType.ValueAtCursor)
                        return new VatCursorPosition(DSO);
                }
                else
                {
                    XyCursorType type = (XyCursorType)Type;

                    if (type == XyCursorType.Amplitude_X)
                        return new XyCursorPosition_DH(DSO);
                    else if (type == XyCursorType.Amplitude_Y)
                        return new XyCursorPosition_DV(DSO);
                    else if (type == XyCursorType.Amplitude_X_Y)
                        return new XyCursorPosition_DHDV(DSO);
                }
                // Any cursor type not matched above, in either mode, falls back to the base
                // position object.
                return new CursorPositionBase(DSO);
            }
        }
	}
}
