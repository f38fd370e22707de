/*
 * Placeholder settings type that satisfies IStorage and ISetup and holds no data.
 */
#pragma warning disable 1591

namespace Controller.DS5100A
{
	/// <summary>
	/// ストレージの設定を保持するクラス
	/// </summary>
	public class StorageSetup
		: IStorage, ISetup
	{
		public StorageSetup()
		{
		}
	}
}
#pragma warning restore 1591
