#pragma warning disable 1591
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// システム情報を保持するクラス
	/// </summary>
	public class SystemSetup
		: ISystem, ISetup
	{
		/// <summary>
		/// Every field starts as an empty string, so readers of a fresh setup never see null before
		/// values are filled in.
		/// </summary>
		public SystemSetup()
		{
			Manufacturer   = string.Empty;
			Model          = string.Empty;
			SerialNumber   = string.Empty;
			RevisionNumber = string.Empty;
		}

		/// <summary>
		/// 製造メーカ
		/// </summary>
		public string Manufacturer{ get; set; }

		/// <summary>
		/// モデル名
		/// </summary>
		public string Model{ get; set; }

		/// <summary>
		/// シリアル番号
		/// </summary>
		[DisplayName("Serial")]
		public string SerialNumber{ get; set; }

		/// <summary>
		/// リビジョン番号
		/// </summary>
		[DisplayName("Revision")]
		public string RevisionNumber{ get; set; }
	}
}
#pragma warning restore 1591
