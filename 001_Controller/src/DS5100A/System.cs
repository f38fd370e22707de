/*
 * Controls the oscilloscope as a whole. It parses the *IDN? reply into identity fields and sends
 * bare run, stop, auto-setup, force-trigger and 50% level commands. The constructor builds the
 * key-to-command table, properties read *IDN? through GetInfoFromIDN, and each action method sends
 * its key through SetValue with no value.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// オシロスコープ本体の制御クラス
	/// </summary>
	public class System : PropertyContainer, ISystem, ISetup
	{
		#region コンストラクタ
		/// <summary>
		/// The header is empty, so each command string in the table is used as written, including
		/// the leading-asterisk common commands.
		/// </summary>
		public System(TestInstrument instrument) : base(instrument)
		{
			//コマンドヘッダ
			string baseMarker = string.Empty;

			//プロパティとコマンドの対応辞書にコマンドを追加
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "*IDN?",         new CommandInfo( baseMarker, string.Empty, "*IDN?" ) },
				{ "*RST",          new CommandInfo( baseMarker, "*RST",       string.Empty ) },
				{ "Run",           new CommandInfo( baseMarker, ":RUN",       string.Empty ) },
				{ "Stop",          new CommandInfo( baseMarker, ":STOP",      string.Empty ) },
				{ "Auto",          new CommandInfo( baseMarker, ":AUTO",      string.Empty ) },
				{ "ForceTrigger",  new CommandInfo( baseMarker, ":FORCetrig", string.Empty ) },
				{ "FindLevel",     new CommandInfo( baseMarker, ":Trig%50",   string.Empty ) },
				{ "HardCopy",      new CommandInfo( baseMarker, ":HARDcopy",  string.Empty ) },
			};
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 製造メーカ
		/// </summary>
		public string Manufacturer { get { return GetInfoFromIDN( 0 ); } }

		/// <summary>
		/// モデル名
		/// </summary>
		public string Model{ get{ return GetInfoFromIDN( 1 ); } }

		/// <summary>
		/// シリアル番号
		/// </summary>
		[DisplayName("Serial")]
		public string SerialNumber{ get{ return GetInfoFromIDN( 2 ); } }

		/// <summary>
		/// リビジョン番号
		/// </summary>
		[DisplayName("Revision")]
		public string RevisionNumber{ get{ return GetInfoFromIDN( 3 ); } }

		#region プライベート メソッド
		/// <summary>
		/// *IDN?の結果から指定したインデックスの情報を取り出す
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>情報があれば、それ以外は空文字列</returns>
		private string GetInfoFromIDN( int index )
		{
			// Each call queries *IDN? again through GetValue and splits the reply on commas; for a
			// reply "A,B,C,D", index 2 yields "C".
			string[] idn = GetValue( "*IDN?" ).Split( ',' );
			
			// If the reply has fewer fields than the index needs, including an empty reply, the
			// result is an empty string rather than an exception.
			return (idn.Length > index) ? idn[ index ] : string.Empty;
		}
		#endregion プライベート メソッド
		#endregion プロパティ

		#region メソッド
		/// <summary>
		/// オシロスコープを実行させる
		/// </summary>
		[Editable]
		public void Run()
		{
			// SetValue is given only the key. These commands take no argument, and their table
			// entries have no query string.
			SetValue( "Run" );
		}

		/// <summary>
		/// オシロスコープを停止させる
		/// </summary>
		[Editable]
		public void Stop()
		{
			SetValue( "Stop" );
		}

		/// <summary>
		/// タイムベースや軸スケールを自動調整する
		/// </summary>
		[Editable]
		public void Auto()
		{
			SetValue( "Auto" );
		}

		/// <summary>
		/// 強制的にトリガをかける
		/// </summary>
		[Editable]
		public void ForceTrigger()
		{
			SetValue( "ForceTrigger" );
		}

		/// <summary>
		/// 正弦波状信号がstopモード時に画面に表示されない場合、最大50%のレベルの中間点でトリガし実行
		/// </summary>
		[Editable]
		public void FindLevel()
		{
			SetValue( "FindLevel" );
		}
		#endregion
	}
}
#pragma warning restore 1591
