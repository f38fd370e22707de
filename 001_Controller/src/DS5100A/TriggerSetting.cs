namespace Controller.DS5100A
{
	/// <summary>
	/// トリガ設定情報
	/// </summary>
	public class TriggerSettings
	{
		/// <summary>
		/// トリガ情報
		/// </summary>
		protected ITrigger Trigger;

		/// <summary>
		/// トリガ設定情報
		/// </summary>
		/// <param name="trigger">トリガ情報</param>
		public TriggerSettings(ITrigger trigger)
		{
			// The wrapper keeps a reference, not a copy: its setters change the ITrigger it was
			// given.
			this.Trigger = trigger;
		}

		/// <summary>
		/// 文字列表現を取得する
		/// </summary>
		/// <returns>文字列表現</returns>
		public override string ToString()
		{
			// The base type returns an empty string, so a wrapper shows no summary text of its
			// own.
			return string.Empty;
		}
	}

	#region エッジトリガ
	/// <summary>
	/// エッジトリガの設定情報
	/// </summary>
	public class EdgeTriggerBase : TriggerSettings
	{
		/// <summary>
		/// エッジトリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public EdgeTriggerBase(ITrigger trigger) : base(trigger)
		{
		}


		/// <summary>
		/// スロープ
		/// </summary>
		public virtual TRIGSLOPE Slope
		{
			// Slope is read from and written to the shared trigger, so the edge wrapper and
			// TriggerSetup always agree.
			get { return this.Trigger.Slope; }
			set { this.Trigger.Slope = value; }
		}
	}

	/// <summary>
	/// エッジトリガの設定情報
	/// </summary>
	public class EdgeTrigger : EdgeTriggerBase
	{
		/// <summary>
		/// エッジトリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public EdgeTrigger(ITrigger trigger) : base(trigger){}


		/// <summary>
		/// スロープ
		/// </summary>
#pragma warning disable 1591
		[Editable]
		public override TRIGSLOPE Slope{ get { return base.Slope; } set { base.Slope = value; } }
#pragma warning restore 1591
	}
	#endregion

	#region パルストリガ
	/// <summary>
	/// パルストリガの設定情報
	/// </summary>
	public class PulseTriggerBase : TriggerSettings
	{
		/// <summary>
		/// パルストリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public PulseTriggerBase(ITrigger trigger) : base(trigger) {}
		/// <summary>
		/// トリガ方式
		/// </summary>
		public virtual TRIGPULSEMODE Mode
		{
			// Mode here is the pulse condition stored in PulseMode, not the trigger type held in
			// ITrigger.Mode.
			get { return this.Trigger.PulseMode; }
			set { this.Trigger.PulseMode = value; }
		}

		/// <summary>
		/// パルス幅
		/// </summary>
		[Unit("s")]
		public virtual decimal Width
		{
			// Width is passed through with no range check; any decimal, including zero or a
			// negative value, is stored.
			get { return this.Trigger.Width; }	
			set { this.Trigger.Width = value; }	
		}
	}

	/// <summary>
	/// パルストリガの設定情報
	/// </summary>
	public class PulseTrigger : PulseTriggerBase
	{
		/// <summary>
		/// パルストリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public PulseTrigger(ITrigger trigger) : base(trigger){}

		/// <summary>
		/// トリガ方式
		/// </summary>
#pragma warning disable 1591
		[Editable]
		public override TRIGPULSEMODE Mode{ get { return base.Mode; } set { base.Mode = value; } }

		/// <summary>
		/// パルス幅
		/// </summary>
		[Editable]
		[Unit("s")]
		public override decimal Width{ get { return base.Width; } set { base.Width = value; } }
#pragma warning restore 1591
	}
	#endregion

	#region ビデオトリガ
	/// <summary>
	/// ビデオトリガの設定情報
	/// </summary>
	public class VideoTriggerBase : TriggerSettings
	{
		/// <summary>
		/// ビデオトリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public VideoTriggerBase(ITrigger trigger) : base(trigger){}

		/// <summary>
		/// 操作モード
		/// </summary>
		public virtual TRIGVIDEOMODE Mode
		{
			// Video Mode maps to ITrigger.VideoMode, separate from the trigger type.
			get{ return this.Trigger.VideoMode; }
			set{ this.Trigger.VideoMode = value; }
		}

		/// <summary>
		/// 極性
		/// </summary>
		public virtual TRIGVIDEOPOLARITY Polarity
		{
			get{ return this.Trigger.Polarity; }
			set{ this.Trigger.Polarity = value; }
		}

		/// <summary>
		/// ビデオ標準規格
		/// </summary>
		public virtual TRIGVIDEOSTANDARD Standard
		{
			get{ return this.Trigger.Standard; }
			set{ this.Trigger.Standard = value; }
		}

		/// <summary>
		/// 指定ライン番号
		/// </summary>
		public virtual int Line
		{
			// Line is stored without bounds; nothing here checks it against the selected Standard.
			get{ return this.Trigger.Line; }
			set{ this.Trigger.Line = value; }
		}
	}

	/// <summary>
	/// ビデオトリガの設定情報
	/// </summary>
	public class VideoTrigger : VideoTriggerBase
	{
		/// <summary>
		/// ビデオトリガの設定情報
		/// </summary>
		/// <param name="trigger">トリガ設定情報</param>
		public VideoTrigger(ITrigger trigger) : base(trigger){}

		/// <summary>
		/// 操作モード
		/// </summary>
#pragma warning disable 1591
		[Editable]
		public override TRIGVIDEOMODE Mode{ get{ return base.Mode; } set{ base.Mode = value; } }

		/// <summary>
		/// 極性
		/// </summary>
		[Editable]
		public override TRIGVIDEOPOLARITY Polarity{ get{ return base.Polarity; } set{ base.Polarity = value; } }

		/// <summary>
		/// ビデオ標準規格
		/// </summary>
		[Editable]
		public override TRIGVIDEOSTANDARD Standard{ get{ return base.Standard; } set{ base.Standard = value; } }

		/// <summary>
		/// 指定ライン番号
		/// </summary>
		[Editable]
		public override int Line{ get{ return base.Line; } set{ base.Line = value; } }
#pragma warning restore 1591
	}
	#endregion
}
