/*
 * Exposes the scope's factory-settings load as a command table entry under the :STORage:FACTory
 * header, with a set string only.
 */
#pragma warning disable 1591

namespace Controller.DS5100A
{
	/// <summary>
	/// ストレージの制御クラス
	/// </summary>
	public class Storage
		: PropertyContainer, IStorage, ISetup
	{
		#region コンストラクタ
		public Storage(TestInstrument instrument) : base(instrument)
		{
			//コマンドヘッダ
			string baseMarker = ":STORage:FACTory";

			//プロパティとコマンドの対応辞書にコマンドを追加
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "FactoryLoad", new CommandInfo( baseMarker, ":LOAD", string.Empty ) },
			};
		}
		#endregion
	}
}
#pragma warning restore 1591
