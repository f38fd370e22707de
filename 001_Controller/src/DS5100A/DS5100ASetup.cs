/*
 * Describes a DS5100A oscilloscope's settings in two forms that share interfaces: ChannelSetup,
 * DisplaySetup and DS5100ASetup hold values in memory with fixed starting values, while Channels,
 * Channel and Display read and write each value through a TestInstrument. Each live class fills a
 * Properties table in its constructor, keyed by property name, with a CommandInfo made of a
 * command root, a set template and a query. Its getters pass that name to GetValue and parse the
 * returned text with the matching *_Info helper. Its setters format the value with the same helper
 * and pass it to SetValue. The names used in the getters and setters must match the table keys
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// Live view of the instrument's two channels; the Channel objects get indexes 0 and 1, which
	/// Channel turns into the roots :CHANnel1 and :CHANnel2.
	/// </summary>
	public class Channels : PropertyContainer, IChannels, ISetup
	{
		public Channels(TestInstrument instrument)
			: base(instrument)
		{
			Channel1 = new Channel(instrument, 0);
			Channel2 = new Channel(instrument, 1);
		}

		#region IChannels implementation

		/// <summary>
		/// ExpandableObjectConverter lets a property grid expand this entry to show the channel's
		/// own properties underneath it.
		/// </summary>
		[Category("Channels")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IChannel Channel1 { get; private set; }

		[Category("Channels")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IChannel Channel2 { get; private set; }
		
		#endregion
	}

	#region Channels

	/// <summary>
	/// In-memory channel settings that never touch an instrument; the constructor supplies every
	/// starting value.
	/// </summary>
	public class ChannelSetup : IChannel, ISetup
	{
		public ChannelSetup()
		{
			BWL = ON_OFF.OFF;
			Coupling = COUPLING.DC;
			Display = ON_OFF.ON;
			Invert = ON_OFF.OFF;
			Offset = 0;
			Probe = 1;
			Filter = ON_OFF.OFF;
			Scale = 0.1000m;
			MemoryDepth = 8192;
			Vernier = VERNIER.Coarse;
		}

		public ON_OFF BWL { get; set; }
		public COUPLING Coupling { get; set; }
		public ON_OFF Display { get; set; }
		public ON_OFF Invert { get; set; }
		[Unit("V")] public decimal Offset { get; set; }
		public int Probe { get; set; }
		public ON_OFF Filter { get; set; }
		[Unit("V/div")] public decimal Scale { get; set; }
		/// <summary>
		/// Unlike Channel, which can only read MemoryDepth, this in-memory form also has a setter.
		/// </summary>
		[Unit("S"), Hidden] public int MemoryDepth { get; set; }
		public VERNIER Vernier { get; set; }
	}

	public class Channel : PropertyContainer, IChannel, ISetup
	{
		/// <summary>
		/// The index is 0-based and picks which channel root every command in the table uses.
		/// </summary>
		public Channel(TestInstrument instrument, int index)
			: base(instrument)
		{
			// Adds one to the index because the command root is 1-based, so index 0 gives
			// ":CHANnel1".
			string channel = string.Format(":CHANnel{0}", index + 1);
			// Every entry shares the channel root, so the same key reaches a different channel for
			// each index; the {0} in a set template is where the formatted value goes.
			Properties = new Dictionary<string, CommandInfo>()
			{
				{ "BWL", new CommandInfo(channel, ":BWLimit {0}", ":BWLimit?") },
				{ "Coupling", new CommandInfo(channel, ":COUPling {0}", ":COUPling?") },
				{ "Display", new CommandInfo(channel, ":DISPlay {0}", ":DISPlay?") },
				{ "Invert", new CommandInfo(channel, ":INVert {0}", ":INVert?") },
				{ "Offset", new CommandInfo(channel, ":OFFSet {0}", ":OFFSet?") },
				{ "Probe", new CommandInfo(channel, ":PROBe {0}", ":PROBE?") },
				{ "Scale", new CommandInfo(channel, ":SCALe {0}", ":SCALe?") },
				{ "Filter", new CommandInfo(channel, ":FILTer {0}", ":FilTer?") },
				{ "MemoryDepth", new CommandInfo(channel, string.Empty, ":MEMoryDepth?") },
				{ "Vernier", new CommandInfo(channel, ":VERNier {0}", ":VERNier?") },
			};
		}

		#region IChannel Members
		/// <summary>
		/// Reads ask the instrument through GetValue each time, and writes go out through SetValue
		/// at once; no value is held in this object.
		/// </summary>
		[Editable] public ON_OFF BWL
		{
			get { return ON_OFF_Info.FromString(GetValue("BWL")); }
			set { SetValue("BWL", ON_OFF_Info.ToString(value)); }
		}
		[Editable] public COUPLING Coupling
		{
			get { return COUPLING_Info.FromString(GetValue("Coupling")); }
			set { SetValue("Coupling", COUPLING_Info.ToString(value)); }
		}
		[Editable] public ON_OFF Display
		{
			get { return ON_OFF_Info.FromString(GetValue("Display")); }
			set { SetValue("Display", ON_OFF_Info.ToString(value)); }
		}
		[Editable] public ON_OFF Invert
		{
			get { return ON_OFF_Info.FromString(GetValue("Invert")); }
			set { SetValue("Invert", ON_OFF_Info.ToString(value)); }
		}
		[Editable, Unit("V")] public decimal Offset
		{
			// Offset and Scale go through DecimalInfo, so they stay decimal with no binary
			// floating-point rounding on the way in or out.
			get { return DecimalInfo.FromString(GetValue("Offset")); }
			set { SetValue("Offset", DecimalInfo.ToString(value)); }
		}
		[Editable] public int Probe
		{
			get { return IntInfo.FromString(GetValue("Probe")); }
			set { SetValue("Probe", IntInfo.ToString(value)); }
		}
		[Editable] public ON_OFF Filter
		{
			get { return ON_OFF_Info.FromString(GetValue("Filter")); }
			set { SetValue("Filter", ON_OFF_Info.ToString(value)); }
		}
		[Editable, Unit("V/div")] public decimal Scale
		{
			get { return DecimalInfo.FromString(GetValue("Scale")); }
			set { SetValue("Scale", DecimalInfo.ToString(value)); }
		}
		/// <summary>
		/// There is no setter, which matches the empty set template for MemoryDepth, so this value
		/// can only be queried.
		/// </summary>
		[Unit("S"), Hidden] public int MemoryDepth
		{
			get { return IntInfo.FromString(GetValue("MemoryDepth")); }
		}
		[Editable] public VERNIER Vernier
		{
			get { return VERNIER_Info.FromString(GetValue("Vernier")); }
			set { SetValue("Vernier", VERNIER_Info.ToString(value)); }
		}

		#endregion
	}

	#endregion

	#region Display

	/// <summary>
	/// In-memory display settings; the constructor gives Brightness 8 and Intensity 16 as starting
	/// values.
	/// </summary>
	public class DisplaySetup : IDisplay, ISetup
	{
		public DisplaySetup()
		{
			Type = DISPTYPE.Vectors;
			Grid = GRID.Full;
			Persist = ON_OFF.OFF;
			MenuStatus = ON_OFF.OFF;
			Brightness = 8;
			Intensity = 16;
		}

		public DISPTYPE Type { get; set; }
		public GRID Grid { get; set; }
		public ON_OFF Persist { get; set; }
		public ON_OFF MenuStatus { get; set; }
		public int Brightness { get; set; }
		public int Intensity { get; set; }
	}

	/// <summary>
	/// Live display settings; every command in the table shares the ":DISPlay" root.
	/// </summary>
	public class Display : PropertyContainer, IDisplay, ISetup
	{
		public Display(TestInstrument instrument)
			: base(instrument)
		{
			string root = ":DISPlay";

			// The Clear entry has a set template with no {0} slot and an empty query, so it can be
			// sent but not read back.
			Properties = new Dictionary<string, CommandInfo>() {
				{ "Type", new CommandInfo(root, ":TYPE {0}", ":TYPE?") },
				{ "Grid", new CommandInfo(root, ":GRID {0}", ":GRID?") },
				{ "Persist", new CommandInfo(root, ":PERSist {0}", ":PERSist?") },
				{ "MenuDisplay",new CommandInfo(root, ":MNUDisplay {0}", ":MNUDisplay?")},
				{ "MenuStatus",new CommandInfo(root, ":MNUStatus {0}", ":MNUStatus?")},
				{ "Clear",new CommandInfo(root, ":CLEar", string.Empty)},
				{ "Brightness",new CommandInfo(root, ":BRIGhtness {0}", ":BRIGhtness?")},
				{ "Intensity",new CommandInfo(root, ":INTensity {0}", ":INTensity?")},
			};
		}

		#region IDisplay - Members

		[Editable]
		public DISPTYPE Type
		{
			get { return DISPTYPE_Info.FromString(GetValue("Type")); }
			set { SetValue("Type", DISPTYPE_Info.ToString(value)); }
		}
		[Editable]
		public GRID Grid
		{
			get { return GRID_Info.FromString(GetValue("Grid")); }
			set { SetValue("Grid", GRID_Info.ToString(value)); }
		}
		[Editable]
		public ON_OFF Persist
		{
			get { return ON_OFF_Info.FromString(GetValue("Persist")); }
			set { SetValue("Persist", ON_OFF_Info.ToString(value)); }
		}
		[Editable]
		public ON_OFF MenuStatus
		{
			get { return ON_OFF_Info.FromString(GetValue("MenuStatus")); }
			set { SetValue("MenuStatus", ON_OFF_Info.ToString(value)); }
		}
		/// <summary>
		/// Clear passes an empty value to SetValue; its template has no {0} slot, so the value
		/// plays no part in the command sent.
		/// </summary>
		[Editable]
		public void Clear() { SetValue("Clear", ""); }
		[Editable]
		public int Brightness
		{
			get { return IntInfo.FromString(GetValue("Brightness")); }
			set { SetValue("Brightness", IntInfo.ToString(value)); }
		}
		[Editable]
		public int Intensity
		{
			get { return IntInfo.FromString(GetValue("Intensity")); }
			set { SetValue("Intensity", IntInfo.ToString(value)); }
		}

		#endregion
	}

	#endregion

	/// <summary>
	/// Groups one in-memory setup per subsystem; the constructor creates all nine, so none of them
	/// starts null.
	/// </summary>
	public class DS5100ASetup : IDS5100A, ISetup, IModel
	{
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DS5100ASetup()
		{
			System = new SystemSetup();
			Acquire = new AcquireSetup();
			Display = new DisplaySetup();
			Channels = new ChannelsSetup();
			Timebase = new TimebaseSetup();
			Trigger = new TriggerSetup();
			Waveform = new WaveformSetup();
			Measure = new MeasureSetup();
			Storage = new StorageSetup();
		}

		/// <summary>
		/// The constructor does not set Model, so ToString returns null until Model is assigned.
		/// </summary>
		public string Model { get; set; }

		public override string ToString() { return Model; }

		#region IDS5100A - Members

		/// <summary>
		/// Each explicit interface member returns the matching concrete property. Callers that use
		/// IDS5100A see only interface types, while code that holds a DS5100ASetup can reach or
		/// replace each concrete setup.
		/// </summary>
		[Category("System"), TypeConverter(typeof(ExpandableObjectConverter))]
		ISystem IDS5100A.System { get { return System; } }
		public SystemSetup System { get; set; }
		[Category("Acquire"), TypeConverter(typeof(ExpandableObjectConverter))]
		IAcquire IDS5100A.Acquire { get { return Acquire; } }
		public AcquireSetup Acquire { get; set; }
		[Category("Display"), TypeConverter(typeof(ExpandableObjectConverter))]
		IDisplay IDS5100A.Display { get { return Display; } }
		public DisplaySetup Display { get; set; }
		[Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
		IChannels IDS5100A.Channels { get { return Channels; } }
		public ChannelsSetup Channels { get; set; }
		[Category("Timebase"), TypeConverter(typeof(ExpandableObjectConverter))]
		ITimebase IDS5100A.Timebase { get { return Timebase; } }
		public TimebaseSetup Timebase { get; set; }
		[Category("Trigger"), TypeConverter(typeof(ExpandableObjectConverter))]
		ITrigger IDS5100A.Trigger { get { return Trigger; } }
		public TriggerSetup Trigger { get; set; }
		[Category("Waveform"), TypeConverter(typeof(ExpandableObjectConverter))]
		IWaveform IDS5100A.Waveform { get { return Waveform; } }
		[Hidden] public WaveformSetup Waveform { get; set; }

		[Category("Measure"), TypeConverter(typeof(ExpandableObjectConverter))]
		IMeasure IDS5100A.Measure { get { return Measure; } }
		public MeasureSetup Measure { get; set; }
		[Category("Storage"), TypeConverter(typeof(ExpandableObjectConverter))]
		IStorage IDS5100A.Storage { get { return Storage; } }
		public StorageSetup Storage { get; set; }
		/// <summary>
		/// The constructor does not set TimeStamp, so it stays at default(DateTime), which is
		/// DateTime.MinValue, until it is assigned.
		/// </summary>
		[Hidden] public DateTime TimeStamp { get; set; }

		#endregion
	}
}
