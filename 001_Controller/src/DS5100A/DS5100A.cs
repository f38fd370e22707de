/*
 * Models one oscilloscope as a TestInstrument whose settings are split into nine subsystem
 * objects, each built with a reference back to this instance. Static EnumInfo tables convert enum
 * values to and from strings for those subsystems. CheckDevice confirms that the connected device
 * answers an identification query in the expected format. The command and query overrides can send
 * a key-unlock command after each exchange, and GetSetup copies state only while the trigger
 * reports STOP.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Controller.RemoteInterfaces;
using Controller.TestInstruments;

namespace Controller.DS5100A
{
	public class DS5100A : TestInstrument, IDS5100A, ISetup
	{
		#region Class Definitions
		/// <summary>
		/// Each subsystem property is set once in the constructor and has a private setter; the
		/// expandable converter lets a property grid open it as a nested object.
		/// </summary>
		[Category("System")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ISystem System { get; private set; }

		[Category("Acquire")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IAcquire Acquire { get; private set; }

		[Category("Display")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IDisplay Display { get; private set; }

		[Category("Channels")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IChannels Channels { get; private set; }

		[Category("Timebase")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ITimebase Timebase { get; private set; }

		[Category("Trigger")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ITrigger Trigger { get; private set; }

		[Category("Waveform"), Hidden]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IWaveform Waveform { get; private set; }

		[Category("Measure")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IMeasure Measure { get; private set; }

		[Category("Storage")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IStorage Storage { get; private set; }
		#endregion

		#region EnumInfo tables

		/// <summary>
		/// These static tables are shared by every instance; property classes such as FFT and Math
		/// call FromString and ToString on them to convert between enum values and strings. Some
		/// tables take a second string array alongside the first.
		/// </summary>
		internal static EnumInfo<ON_OFF> ON_OFF_Info = new EnumInfo<ON_OFF>(
			new string[] { $"ON", $"OFF" });
		internal static EnumInfo<COUPLING> COUPLING_Info = new EnumInfo<COUPLING>(
			new string[] { $"DC", $"AC", $"GND" });
		internal static EnumInfo<VERNIER> VERNIER_Info = new EnumInfo<VERNIER>(
			new string[] { $"ON", $"OFF" },
			new string[] { $"Fine", $"Coarse" });
		internal static EnumInfo<DISPTYPE> DISPTYPE_Info = new EnumInfo<DISPTYPE>
			(new string[] { $"Vectors", $"Dots" });
		internal static EnumInfo<GRID> GRID_Info = new EnumInfo<GRID>(
			new string[] { $"Full", $"Half", $"None" });

		internal static EnumInfo<ACQTYPE> ACQTYPE_Info = new EnumInfo<ACQTYPE>(
			new string[] { $"Normal", $"Average", $"PeakDetect" },
			new string[] { $"Normal", $"Average", $"Peak Detect" });
		internal static EnumInfo<ACQMODE> ACQMODE_Info = new EnumInfo<ACQMODE>(
			new string[] { $"RTIMe", $"ETIMe" },
			new string[] { $"Real_Time", $"Equal_Time" });

		internal static EnumInfo<TIMEMODE> TIMEMODE_Info = new EnumInfo<TIMEMODE>(
			new string[] { $"Main", $"Delayed" });

		internal static EnumInfo<TIMEFORMAT> TIMEFORMAT_Info = new EnumInfo<TIMEFORMAT>(
			new string[] { $"XY", $"YT", $"Scanning" },
			new string[] { $"X-Y", $"Y-T", $"Scanning" });

		internal static EnumInfo<TRIGMODE> TRIGMODE_Info = new EnumInfo<TRIGMODE>(
			new string[] { $"Edge", $"Pulse", $"Video" });
		internal static EnumInfo<TRIGSOURCE> TRIGSOURCE_Info = new EnumInfo<TRIGSOURCE>(
			new string[] { $"Channel1", $"Channel2", $"Ext", $"ACLine" },
			new string[] { $"CH1", $"CH2", $"Ext", $"ACLine" });
		internal static EnumInfo<TRIGSWEEP> TRIGSWEEP_Info = new EnumInfo<TRIGSWEEP>(
			new string[] { $"Auto", $"Normal", $"Single" });
		internal static EnumInfo<TRIGCOUPLING> TRIGCOUPLING_Info = new EnumInfo<TRIGCOUPLING>(
			new string[] { $"DC", $"AC", $"HF", $"LF" });
		internal static EnumInfo<TRIGSTATUS> TRIGSTATUS_Info = new EnumInfo<TRIGSTATUS>(
			new string[] { $"RUN", $"STOP", $"T'D", $"WAIT", $"SCAN", $"AUTO" });

		internal static EnumInfo<TRIGSLOPE> TRIGSLOPE_Info = new EnumInfo<TRIGSLOPE>(
			new string[] { $"Positive", $"Negative" });

		internal static EnumInfo<TRIGPULSEMODE> TRIGPULSEMODE_Info = new EnumInfo<TRIGPULSEMODE>(
			new string[] { $"+GREaterthan", $"+LESSthan", $"+EQUal", $"-GREaterthan", $"-LESSthan", $"-EQUal" },
			new string[] { $"+GREATER THAN", $"+LESS THAN", $"+EQUAL", $"-GREATER THAN", $"-LESS THAN", $"-EQUAL" });
		internal static EnumInfo<TRIGVIDEOMODE> TRIGVIDEOMODE_Info = new EnumInfo<TRIGVIDEOMODE>(
			new string[] { $"OddField", $"EvenField", $"Line", $"AllLines" },
			new string[] { $"ODD FIELD", $"EVEN FIELD", $"LINE", $"ALL LINES" });
		internal static EnumInfo<TRIGVIDEOPOLARITY> TRIGVIDEOPOLARITY_Info = new EnumInfo<TRIGVIDEOPOLARITY>(
			new string[] { $"Positive", $"Negative" });
		internal static EnumInfo<TRIGVIDEOSTANDARD> TRIGVIDEOSTANDARD_Info = new EnumInfo<TRIGVIDEOSTANDARD>(
			new string[] { $"NTSC", $"PalSecam" },
			new string[] { $"NTSC", $"PAL/SECAM" });

		internal static EnumInfo<WAVESOURCE> WAVESOURCE_Info = new EnumInfo<WAVESOURCE>(
			new string[] { $"Channel1", $"Channel2", $"Math", $"FFT" });

		internal static EnumInfo<MEASURESOURCE> MEASURESOURCE_Info = new EnumInfo<MEASURESOURCE>(
					new string[] { $"Channel1", $"Channel2" });

		internal static EnumInfo<MATHOPERATE> MATHOPERATE_Info = new EnumInfo<MATHOPERATE>(
			new string[] { $"A+B", $"A-B", $"AB", $"FFT" },
			new string[] { $"A+B", $"A-B", $"A*B", $"FFT" });
		#endregion

		/// <summary>
		/// Subsystems are created before RemoteInterface is assigned, so the instrument has no
		/// interface while their constructors run.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		internal DS5100A(RemoteInterface remoteInterface)
		{
			System = new System(this);
			Acquire = new Acquire(this);
			Display = new Display(this);
			Channels = new Channels(this);
			Timebase = new Timebase(this);
			Trigger = new Trigger(this);
			Waveform = new Waveform(this);
			Measure = new Measure(this);
			Storage = new Storage(this);

			RemoteInterface = remoteInterface;
		}

		/// <summary>
		/// Opens the interface, sends an identification query and returns true only if the reply
		/// matches the expected pattern. It returns false without querying when there is no
		/// interface or Open fails.
		/// </summary>
		internal override bool CheckDevice()
		{
			bool result = false;
			if (RemoteInterface != null && RemoteInterface.Open())
			{
				try
				{
					string response = string.Empty;
					RemoteInterface.SendQuery(("*IDN?"), out response);
					// The pattern needs a fixed manufacturer field, then a model field of a fixed
					// prefix, two digits and an optional A or B, then two more comma-free fields.
					// IsMatch accepts the pattern anywhere in the reply, so trailing text such as
					// a line terminator still passes.
					result = global::System.Text.RegularExpressions.Regex.IsMatch(response, "TALVOLIA,DS-51\\d\\d[AB]?,[^,]+,[^,]+");
				}
				catch (ArgumentNullException)
				{
					result = false;
				}
				finally
				{
					RemoteInterface.Close(CloseReason.CheckDevice);
				}
			}
			return result;
		}

		public override string ToString() => System.Model;

		#region Sendcommand and Sendquery
		[Hidden]
		public static Functions Functions => Functions.ReturnToLocal;

		/// <summary>
		/// Returns the current local time on each read; nothing is stored.
		/// </summary>
		[Hidden]
		public DateTime TimeStamp => DateTime.Now;

		/// <summary>
		/// When RemoteReturnToLocal is set, every command is followed by Unlock, and the result is
		/// true only if both sends succeed.
		/// </summary>
		internal override bool SendCommand(string command)
		{
			if (!RemoteReturnToLocal)
			{
				return base.SendCommand(command);
			}
			else
			{
				bool result0 = base.SendCommand(command);
				// Unlock runs whatever result0 was, so the keys are released even when the command
				// itself failed.
				bool result1 = Unlock();
				return result0 & result1;
			}
		}
		/// <summary>
		/// Uses the same unlock wrapping as SendCommand; length is whatever the base query reports,
		/// even when the unlock send fails.
		/// </summary>
		internal override bool SendQuery(string query, byte[] buffer, out int length)
		{
			if (!RemoteReturnToLocal)
			{
				return base.SendQuery(query, buffer, out length);
			}
			else
			{
				bool result0 = base.SendQuery(query, buffer, out length);
				bool result1 = Unlock();
				return result0 & result1;
			}
		}
		internal override bool SendQuery(string query, out string response)
		{
			if (!RemoteReturnToLocal)
			{
				return base.SendQuery(query, out response);
			}
			else
			{
				bool result0 = base.SendQuery(query, out response);
				bool result1 = Unlock();
				return result0 & result1;
			}
		}

		[Hidden]
		public bool RemoteReturnToLocal { get; set; }
		/// <summary>
		/// Calls base.SendCommand rather than this class's override, so unlocking never triggers
		/// another unlock and cannot recurse.
		/// </summary>
		private bool Unlock() => base.SendCommand(":KEY:LOCK DISable");
		#endregion
		#region GetSetup
		/// <summary>
		/// Fills another setup object from this instrument; passing the instrument itself returns
		/// true at once.
		/// </summary>
		public override bool GetSetup(ISetup setup)
		{
			if (setup == this)
			{
				return true;
			}
			// Any IModel target gets the model name before the trigger check, so it is written
			// even when the method then returns false.
			if (setup is IModel)
			{
				(setup as IModel).Model = System.Model;
			}
			// Trigger.Status is read first; when it is not STOP, && skips base.GetSetup and
			// nothing further is copied.
			return (Trigger.Status == TRIGSTATUS.STOP && base.GetSetup(setup));
		}
		#endregion
	}
}
