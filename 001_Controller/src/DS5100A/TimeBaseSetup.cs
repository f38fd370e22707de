/*
 * Holds timebase settings as plain values. The defaults are main mode, YT format, zero offset and
 * 100 ns/div for both the main and zoom scales.
 */
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// タイムベース情報を格納するクラス
	/// </summary>
	[DisplayName("TimeBase")]
	public class TimebaseSetup
		: ITimebase, ISetup
	{
		#region コンストラクタ
		public TimebaseSetup()
		{
			Mode        = TIMEMODE.Main;
			Offset      = 0.000m;
			// 1000e-10 equals 1e-7, which is 100 ns per division.
			Scale       = 1000e-10m;
			Format      = TIMEFORMAT.YT;

			ZoomOffset  = 0.0000m;
			ZoomScale   = 1000e-10m;
		}
		#endregion

		#region プロパティ
#pragma warning disable 1591
		public TIMEMODE Mode{ get; set; }

		[Unit("s")]
		[Digit( 7 )]
		public decimal Offset{ get; set; }

		[Unit("s/div")]
		public decimal Scale{ get; set; }

		public TIMEFORMAT Format{ get; set; }

		[Unit("s")]
		[Hidden]
		public decimal ZoomOffset{ get; set; }

		[Unit("s/div")]
		[Hidden]
		public decimal ZoomScale{ get; set; }
#pragma warning restore 1591
		#endregion
	}
}
