/*
 * Reads and writes the oscilloscope's horizontal timebase. Each property converts between its
 * typed value and command text through a matching _Info or DecimalInfo helper. It then calls
 * GetValue or SetValue with the property's key from the table built in the constructor.
 */
#pragma warning disable 1591
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// タイムベースの制御クラス
	/// </summary>
	[DisplayName("TimeBase")]
	public class Timebase : PropertyContainer, ITimebase, ISetup
	{
		#region コンストラクタ
		public Timebase(TestInstrument instrument) : base(instrument)
		{
			//コマンドヘッダ
			string baseMarker = ":TIMebase";
			// The zoom entries reuse the same :OFFSet and :SCALe templates under this longer
			// header, so ZoomOffset and Offset differ only in their header.
			string zoomMarker = baseMarker + ":DELayed";

			//プロパティとコマンドの対応辞書にコマンドを追加
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "Mode",       new CommandInfo( baseMarker, ":MODE {0}",   ":MODE?"         ) },
				{ "Offset",     new CommandInfo( baseMarker, ":OFFSet {0}", ":OFFSet?"       ) },
				{ "Scale",      new CommandInfo( baseMarker, ":SCALe {0}",  ":SCALe?"        ) },
				{ "Format",     new CommandInfo( baseMarker, ":FORMat {0}", ":FORMat?"       ) },
				{ "ZoomOffset", new CommandInfo( zoomMarker, ":OFFSet {0}", ":OFFSet?"       ) },
				{ "ZoomScale",  new CommandInfo( zoomMarker, ":SCALe {0}",  ":SCALe?"        ) },
			};
		}
		#endregion

		#region プロパティ 
		/// <summary>
		/// 操作モード [MAIN or XY or ROLL or ZOOM]
		/// </summary>
		[Editable]
		public TIMEMODE Mode
		{
			// Mode and Format use enum helpers to map between the enum and the instrument's text
			// in both directions.
			get { return TIMEMODE_Info.FromString( GetValue( "Mode" ) ); }
			set { SetValue( "Mode", TIMEMODE_Info.ToString( value ) ); }
		}

		/// <summary>
		/// タイムベースのオフセット（中心から水平位置までの時間 左方向が－）
		/// </summary>
		[Editable]
		[Unit("s")]
		[Digit(7)]
		public decimal Offset
		{
			// Offset, Scale and the zoom values use DecimalInfo, so the decimal type is kept from
			// property to command string and back.
			get { return DecimalInfo.FromString( GetValue( "Offset" ) ); }
			set { SetValue( "Offset", DecimalInfo.ToString( value ) ); }
		}

		/// <summary>
		/// x軸スケール
		/// </summary>
		[Editable]
		[Unit("s/div")]
		public decimal Scale
		{
			get { return DecimalInfo.FromString( GetValue( "Scale" ) ); }
			set { SetValue( "Scale", DecimalInfo.ToString( value ) ); }
		}

		/// <summary>
		/// 波形の表示形式 [YT or XY or FRF or ROLL]　XYとROLLはMainのみ
		/// </summary>
		[Editable]
		public TIMEFORMAT Format
		{
			get { return TIMEFORMAT_Info.FromString( GetValue( "Format" ) ); }
			set { SetValue( "Format", TIMEFORMAT_Info.ToString( value ) ); }
		}

		/// <summary>
		/// 拡大ウィンドウタイムベースのオフセット
		/// </summary>
		[Editable]
		[Unit("s")]
		[Hidden]
		public decimal ZoomOffset
		{
			get { return DecimalInfo.FromString( GetValue( "ZoomOffset" ) ); }
			set { SetValue( "ZoomOffset", DecimalInfo.ToString( value ) ); }
		}

		/// <summary>
		/// 拡大ウィンドウタイムベースのスケール
		/// </summary>
		[Editable]
		[Unit("s/div")]
		[Hidden]
		public decimal ZoomScale
		{
			get { return DecimalInfo.FromString( GetValue( "ZoomScale" ) ); }
			set { SetValue( "ZoomScale", DecimalInfo.ToString( value ) ); }
		}
		#endregion
	}
}
#pragma warning restore 1591
