/*
 * Main MDI window of the oscilloscope viewer. It connects to an instrument through Controller over
 * COM, TCP or USB, opens waveform, hard-copy and control windows, and turns menu and toolbar items
 * on or off to match what the active window can do. Each child form holds an ISetup that is also
 * listed in the PropertiesPanel. ActiveChildForm is data-bound to the panel's selection, so
 * choosing a window selects its setup, and choosing a setup activates its window. A refresh reads
 * the instrument into a setup, then redraws the form, the panel and the control window. Window
 * bounds, language, interface choice and the paths of open documents are kept in Settings.Default
 * and saved when the main window closes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
	/// <summary>
	/// スコープ ビューワ メイン フォーム
	/// </summary>
	public class ScopeViewerForm : Form, INotifyPropertyChanged
	{
		/// <summary>
		/// Instrument model read from settings in the constructor. It decides which functions and
		/// remote interfaces are offered. Assign it through Model so the status-bar label stays in
		/// step.
		/// </summary>
		private Models model;
		/// <summary>
		/// Backing field for ActiveChildForm. It can hold the modeless ControlForm, which is owned
		/// rather than an MDI child, as well as any MDI child.
		/// </summary>
		private Form _activeform;
		
		/// <summary>
		/// Non-null only between a successful SetOnline(true) and SetOnline(false). IsOnline also
		/// requires its DSO to be open, so a controller whose interface has closed counts as
		/// offline.
		/// </summary>
		private Controller.Controller controller;
		
		/// <summary>
		/// Owned window for the connected instrument, created by ShowControlForm. Closing it runs
		/// ChildFormClosed, which takes the viewer offline.
		/// </summary>
		private ControlForm controlForm;
		/// <summary>
		/// Alias of the designer's propertiesPanel1. It lists the setup of every open document, the
		/// hard copy and the control window.
		/// </summary>
		private PropertiesPanel propertiesPanel;
		/// <summary>
		/// The hard-copy MDI child. A new one is made only when none exists or the last one is
		/// disposed. Auto refresh always reads into this form's setup.
		/// </summary>
		private CopyForm copyForm;
		
		/// <summary>
		/// Last client size and location seen while the window was Normal. FormClosed saves these,
		/// so a maximized window still saves its restore bounds.
		/// </summary>
		private Size clientSize;
		private Point location;
		/// <summary>
		/// Set when the user confirms Exit: the documents closed from then on are reopened at the
		/// next start.
		/// </summary>
		private bool exiting;
		
		/// <summary>
		/// Created on first use by ChangeStatusMessage. It clears the status text 5 seconds after
		/// the latest message.
		/// </summary>
		private System.Windows.Forms.Timer statusTimer;
		/// <summary>
		/// Created on first use by StartAutoRefresh. Whether it is running is the auto-refresh
		/// on/off state that IsAutoRefreshEnabled reports.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;
		
		private System.ComponentModel.IContainer components;
		
		#region " 初期化コード "
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ScopeViewerForm()
		{
			#region " 初期化 "
			// Settings.Default is one shared instance. Changes made through this local, such as
			// the interface fallback below, are the same ones FormClosed later saves.
			Settings settings = Settings.Default;
			this.InitializeComponent();
			
			this.propertiesPanel = this.propertiesPanel1;
			// The panel's refresh button reads the instrument into the selected setup through the
			// same handler that the control and hard-copy windows use.
			this.propertiesPanel.RefreshButtonClicked += new EventHandler<SetupEventArgs>(this.propertiesPanel_RefreshButtonClicked);
			
			this.Text = AboutBox.AssemblyTitle;
			
			// Exactly one language item ends up checked. System is checked when UseSystemLCID is
			// set, Japanese when the stored LCID is 1041, and English for any other LCID. For
			// example, UseSystemLCID false with LCID 127 gives english true.
			bool useSystemLCID = settings.UseSystemLCID;
			bool japanese = !useSystemLCID && settings.LCID == 1041;
			bool english = !(useSystemLCID || japanese);
			this.sysLangToolStripMenuItem.Checked = useSystemLCID;
			this.englishToolStripMenuItem.Checked = english;
			this.japaneseToolStripMenuItem.Checked = japanese;
			
			// With no active document, this disables every item that needs one before any child
			// exists.
			this.SetToolBarEnable(null);
			
			// Two-way binding: activating a form pushes its setup into the panel's SelectedSetup,
			// and selecting a setup in the panel activates its form. Format and Parse share
			// SetupFormCovert, which picks the direction from DesiredType.
			Binding binding = new Binding("ActiveChildForm", this.propertiesPanel, "SelectedSetup", true, DataSourceUpdateMode.OnPropertyChanged);
			binding.Format += this.SetupFormCovert;
			binding.Parse += this.SetupFormCovert;
			this.DataBindings.Add(binding);
			
			// Model must be set before the compatibility checks below, which read this.Model.
			this.Model = Settings.Default.Model;
			
			RemoteCompatibility remoteCompatibility = Controller.Controller.GetRemoteCompatibility(this.Model);
			// RemoteCompatibility is a flag set. A saved COM or TCP choice whose flag the model
			// lacks falls back to USB, so SetOnline never tries an interface the model does not
			// offer.
			if ((settings.RemoteInterface == RemoteInterfaces.COM  && (remoteCompatibility & RemoteCompatibility.RS232) == 0) || 
			    (settings.RemoteInterface == RemoteInterfaces.TCP  && (remoteCompatibility & RemoteCompatibility.TCP) == 0)) {
			    settings.RemoteInterface = RemoteInterfaces.USB;
			}
			
			// No controller exists yet, so this only puts every connection-dependent item into its
			// offline state.
			this.SetOnline(false);
			
			this.propertiesPanel.StatusMessageChanged += this.ChangeStatusMessage;
			
			this.aboutToolStripMenuItem.Text = string.Format(this.aboutToolStripMenuItem.Text, AboutBox.AssemblyTitle);
			
			// Importing a WFM file needs no connection, only model support, so it is decided once
			// here and not in SetToolBarEnable.
			bool importable = Controller.Controller.ConfirmCompatibility(this.Model, Functions.OpenWFM);
			this.importToolStripMenuItem.Enabled = importable;
			this.importWFMToolStripMenuItem.Enabled = importable;
			#endregion
		}
		#endregion
		
		
		#region " Properties プロパティ "
		public Models Model
		{
			get { return this.model; }
			
			set {
				this.model = value;
				this.modelToolStripStatusLabel.Text = EnumAttribute.GetDisplayName(this.model);
			}
		}
		#endregion
		
		#region " Browsable Methods ここからブラウザブル メソッド "
		/// <summary>
		/// メイン フォームが最初に読み込まれるときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScopeViewerForm_Load(object sender, EventArgs e)
		{
			// A zero-by-zero saved size means no layout has been saved yet. In that case the
			// window gets the centred default layout instead of the saved bounds.
			Size clientSize = Settings.Default.FormClientSize;
			if (clientSize.Height == 0 && clientSize.Width == 0) {
				this.ResetLayout();
			} else {
				ScopeViewerForm.SetBounds(this, Settings.Default.FormLocation, clientSize);
			}
			// WindowState is applied after the bounds, so the saved Normal bounds become the
			// restore bounds of a maximized window.
			this.WindowState = Settings.Default.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
			
			// Reopens the documents recorded when the app last closed. Paths whose files no longer
			// exist are skipped without a message.
			if (Settings.Default.SetupPaths != null) {
				foreach (string setupPath in Settings.Default.SetupPaths) {
					if (File.Exists(setupPath))
						this.NewForm(setupPath);
				}
			}
			
			this.propertiesPanel.Width = Settings.Default.LeftPaneWidth;
		}
		
		/// <summary>
		/// Sets the location first, then the client size. If the top-left corner lies outside the
		/// working area of the screen at that point, the window moves to that area's corner. Only
		/// the corner is tested, so the window can still reach past the right or bottom edge.
		/// </summary>
		internal static void SetBounds(Form form, Point location, Size clientSize)
		{
			form.Location = location;
			form.ClientSize = clientSize;
			
			// ウィンドウがパネルデバイスに収まらない場合は、パネルデバイスのレイアウトに修正する
			Rectangle workingArea = Screen.GetWorkingArea(form.Bounds.Location);
			if (!workingArea.Contains(form.Bounds.Location)) {
				form.Location = workingArea.Location;
			}
		}
		
		/// <summary>
		/// オンライン状態を指定します
		/// </summary>
		public bool IsOnline
		{
			// Both a controller and an open DSO are required. After the remote interface closes,
			// this reads false even before the controller is disposed.
			get {
				return this.controller != null && this.controller.DSO.IsOpen;
			}
			
			// Going online builds a new connection through SetOnline(true). Going offline only
			// closes the control window, and its FormClosed handler, ChildFormClosed, calls
			// SetOnline(false). With no control window open, setting false does nothing.
			set {
				if (value) {
					this.SetOnline(true);
				} else if (this.controlForm != null && !this.controlForm.IsDisposed) {
					this.controlForm.Close();
				}
			}
		}
		
		/// <summary>
		/// オンライン状態を指定します
		/// </summary>
		/// <param name="value"></param>
		private void SetOnline(bool value)
		{
			// The status text depends on the interface. It is shown only if a controller was
			// created; otherwise the label shows the offline text.
			string status = string.Empty;
			
			if (value) {
				Settings settings = Settings.Default;
				
				if (settings.RemoteInterface == RemoteInterfaces.COM) {
					this.controller = Controller.Controller.CreateInstance(this.model, settings.ComPortName, settings.ComBaudRate, settings.RemoteTimeoutInMilliSeconds);
					status = string.Format(Resources.STATUS_COM, settings.ComPortName);
				} else if (settings.RemoteInterface == RemoteInterfaces.TCP) {
					// The TCP connection uses the configured host and the fixed port 5198.
					this.controller = Controller.Controller.CreateInstanceTcp(this.model, settings.TcpHost, 5198, settings.RemoteTimeoutInMilliSeconds);
					status = string.Format(Resources.STATUS_TCP, settings.TcpHost);
				} else {
					this.controller = Controller.Controller.CreateInstance(this.model, settings.RemoteTimeoutInMilliSeconds);
					status = Resources.STATUS_USB;
				}
				// Applies the saved return-to-local setting to the new controller.
				// UpdateReturnToLocal checks for null itself, so it can run before the null test
				// below.
				this.UpdateReturnToLocal();
				
				// A null controller means no device of the selected model was found. The UI below
				// then stays offline.
				if (this.controller != null) {
					// Lets a dropped or failed interface close the control window and so take the
					// viewer offline.
					this.controller.DSO.RemoteInterfaceClosed += this.RemoteInterfaceClosed;
					// Reads the instrument's current state into the DSO object itself. The
					// ControlForm created next displays that object as its setup.
					this.controller.DSO.GetSetup(this.controller.DSO);
					
					this.ShowControlForm();
				} else {
					string model = EnumAttribute.GetDisplayName(this.Model);
					MessageBox.Show(string.Format(Resources.DIALOG_DEVICE_NOT_FOUND, model), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			} else if (this.controller != null) {
				// Disposing and then clearing the field is what makes IsOnline false for every
				// later check.
				this.controller.Dispose();
				this.controller = null;
			}
			// Both branches meet here: success is true only when a controller exists after
			// connecting.
			bool success = this.controller != null;
			bool printable = success && Controller.Controller.ConfirmCompatibility(this.Model, Functions.HardCopy);
			
			this.SuspendLayout();
			
			// The button shows the action a click would take (Disconnect while online), and the
			// status label shows the current state, so their images are swapped.
			this.onlineToolStripButton.Image = success ? Resources.Disconnect : Resources.Connect;
			this.onlineToolStripButton.ToolTipText = success ? Resources.TOOLTIP_DISCONNECT : Resources.TOOLTIP_CONNECT;
			this.onlineToolStripStatusLabel.Image = success ? Resources.Connect : Resources.Disconnect;
			this.onlineToolStripStatusLabel.Text = success ? status : Resources.STATUS_OFFLINE;
			
			this.connectToolStripMenuItem.Enabled = !success;
			this.disconnectToolStripMenuItem.Enabled = success;
			
			this.newToolStripMenuItem.Enabled = success;
			this.newWaveFormToolStripButton.Enabled = success;
			
			this.hardCopyToolStripMenuItem.Enabled = printable;
			this.hardCopyToolStripButton.Enabled = printable;
			
			// Refresh permission depends on IsOnline, so it is recomputed here for the active
			// child after each connect or disconnect.
			bool isRefreshEnabled = this.IsRefreshButtonEnabled(this.ActiveMdiChild);
			this.refreshToolStripButton.Enabled = isRefreshEnabled;
			this.refreshToolStripMenuItem.Enabled = isRefreshEnabled;
			
			bool isAutoRefreshEnabled = this.IsAutoRefreshButtonEnabled(this.ActiveMdiChild);
			// The auto-refresh item shows checked only if the active child allows auto refresh and
			// the refresh timer is actually running.
			this.autoRefreshToolStripButton.Checked = isAutoRefreshEnabled && this.IsAutoRefreshEnabled;
			this.autoRefreshToolStripButton.Enabled = isAutoRefreshEnabled;
			this.autoRefreshToolStripMenuItem.Checked = isAutoRefreshEnabled && this.IsAutoRefreshEnabled;
			this.autoRefreshToolStripMenuItem.Enabled = isAutoRefreshEnabled;
			
			this.propertiesPanel.IsOnline = success;
			
			this.ResumeLayout();
		}
		
		/// <summary>
		/// Closing the control window runs ChildFormClosed, which disposes the controller. Only a
		/// communication error also posts an error message to the status bar.
		/// </summary>
		private void RemoteInterfaceClosed(object sender, Controller.RemoteInterfaces.ClosedEventArgs e)
		{
			if (this.controlForm != null && !this.controlForm.IsDisposed) {
				this.controlForm.Close();
			}
			
			if (e.CloseReason == Controller.RemoteInterfaces.CloseReason.CommunicationError) {
				this.ChangeStatusMessage(sender, new StatusEventArgs(MessageBoxIcon.Error, Resources.STATUS_COMMUNICATION_ERROR));
			}
		}
		
		/// <summary>
		/// Only one control window exists at a time. The flag passed in is the ConfirmCompatibility
		/// result for SaveSET | RecallSET. Show(this) makes it owned by the main window, not an MDI
		/// child.
		/// </summary>
		private void ShowControlForm()
		{
			if (this.controlForm == null || this.controlForm.IsDisposed) {
				this.controlForm = new ControlForm(this.controller.DSO, Controller.Controller.ConfirmCompatibility(this.model, Functions.SaveSET | Functions.RecallSET));
				this.controlForm.FormClosed += this.ChildFormClosed;
				this.controlForm.Activated += this.controlForm_Activated;
				this.controlForm.StatusMessageChanged += this.ChangeStatusMessage;
				this.controlForm.RefreshButtonClicked += this.propertiesPanel_RefreshButtonClicked;
				
				this.controlForm.Show(this);
			}
		}
		
		/// <summary>
		/// The control window is not an MDI child, so MdiChildActivate never fires for it. This
		/// handler keeps ActiveChildForm and the panel selection in step. The comparison stops
		/// re-entry, because the setter calls Activate.
		/// </summary>
		private void controlForm_Activated(object sender, EventArgs e)
		{
			if (this.ActiveChildForm != this.controlForm) {
				this.ActiveChildForm = this.controlForm;
			}
		}
		
		/// <summary>
		/// When focus returns from the control window, the selection goes back to the active MDI
		/// child. If there is none, the setter ignores null and the selection stays.
		/// </summary>
		private void ScopeViewerForm_Activated(object sender, EventArgs e)
		{
			if (this.ActiveChildForm != this.ActiveMdiChild) {
				this.ActiveChildForm = this.ActiveMdiChild;
			}
		}
		
		/// <summary>
		/// Converts in both directions for the binding. A form is turned into its setup when
		/// DesiredType is ISetup, and a setup into its form when DesiredType is Form. A form that
		/// is not a SetupForm, or a setup with no open form, becomes null, which the
		/// ActiveChildForm setter ignores.
		/// </summary>
		private void SetupFormCovert(object sender, ConvertEventArgs e)
		{
			if (e.DesiredType == typeof(ISetup)) {
				SetupForm setupForm = e.Value as SetupForm;
				
				if (setupForm != null) {
					e.Value = setupForm.Setup;
				} else {
					e.Value = null;
				}
			} else if (e.DesiredType == typeof(Form)) {
				ISetup setup = e.Value as ISetup;
				if (setup != null) {
					e.Value = this.GetForm(setup);
				} else {
					e.Value = null;
				}
			}
		}
		
		/// <summary>
		/// The control window is checked first, then the MDI children in order. Setups are compared
		/// by reference, and the first match wins. Returns null if no window holds the setup.
		/// </summary>
		private SetupForm GetForm(ISetup setup)
		{
			SetupForm setupForm = null;
			
			if (this.controlForm != null && !this.controlForm.IsDisposed && this.controlForm.Setup == setup) {
				setupForm = this.controlForm;
			} else {
				foreach (Form childForm in this.MdiChildren) {
					SetupForm f = childForm as SetupForm;
					if (f != null && f.Setup == setup) {
						setupForm = f;
						break;
					}
				}
			}
			
			return setupForm;
		}
		
		/// <summary>
		/// Null and the current value are both ignored, so a panel selection with no window never
		/// clears the active form. Only a real change activates the form and raises the
		/// notifications.
		/// </summary>
		public Form ActiveChildForm
		{
			get {
				return this._activeform;
			}
			
			set {
				if (value != null && this._activeform != value) {
					// The field is set before Activate, which raises MdiChildActivate again under
					// Mono and comes back here with the same form.
					this._activeform = value;
					value.Activate();
					this.OnPropertyChanged("ActiveChildForm");
					// Mono's Binding listens for this event rather than for PropertyChanged.
					if (this.ActiveChildFormChanged != null) {
						this.ActiveChildFormChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		
		public event EventHandler ActiveChildFormChanged;
		
		/// <summary>
		/// 終了メニューをクリックしたときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close goes through Form_FormClosing with UserClosing, so the exit question is asked.
			this.Close();
		}
		
		/// <summary>
		/// Only a user close asks for confirmation; other reasons proceed at once. On confirmation,
		/// SetupPaths is emptied before the MDI children get FormClosed. Any paths recorded earlier
		/// in the session are dropped, and the list ends up holding only the documents still open
		/// at exit. Answering No cancels the close and leaves everything as it was.
		/// </summary>
		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			bool exitConfirmed = true;
			
			if (e.CloseReason == CloseReason.UserClosing) {
				exitConfirmed = MessageBox.Show(Resources.DIALOG_EXIT, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes;
			}
			
			if (exitConfirmed) {
				Settings settings = Settings.Default;
				if (settings.SetupPaths == null)
					settings.SetupPaths = new StringCollection();
				settings.SetupPaths.Clear();
				this.exiting = true;
			} else {
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Saves the tracked Normal bounds rather than the current ones, which could be maximized.
		/// Settings.Save also writes every other setting changed during the session, such as
		/// language, interface and SetupPaths.
		/// </summary>
		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.controller != null) {
				this.controller.Dispose();
			}
			
			Settings settings = Settings.Default;
			settings.FormLocation = this.location;
			settings.FormClientSize = this.clientSize;
			settings.Maximized = this.WindowState == FormWindowState.Maximized;
			settings.LeftPaneWidth = this.propertiesPanel.Width;
			settings.Save();
		}
		
		protected override void OnClientSizeChanged(EventArgs e)
		{
			// Size changes while maximized or minimized are ignored, so the last Normal size
			// survives.
			if (this.WindowState == FormWindowState.Normal) {
				this.clientSize = this.ClientSize;
			}
			base.OnClientSizeChanged(e);
		}
		
		protected override void OnLocationChanged(EventArgs e)
		{
			if (this.WindowState == FormWindowState.Normal) {
				this.location = this.Location;
			}
			base.OnLocationChanged(e);
		}
		
		/// <summary>
		/// 言語選択メニュー イベント ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void languagesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The clicked item alone decides the choice. Exactly one item ends checked.
			bool sys = sender == this.sysLangToolStripMenuItem;
			bool eng = sender == this.englishToolStripMenuItem;
			bool jpn = sender == this.japaneseToolStripMenuItem;
			
			this.sysLangToolStripMenuItem.Checked = sys;
			this.englishToolStripMenuItem.Checked = eng;
			this.japaneseToolStripMenuItem.Checked = jpn;
			
			Settings.Default.UseSystemLCID = sys;
			
			if (sys) {
				// With the system language chosen, the current UI culture's LCID is still stored,
				// but the constructor checks UseSystemLCID first.
				Settings.Default.LCID = Thread.CurrentThread.CurrentUICulture.LCID;
			} else if (eng) {
				// English is stored as LCID 127. The constructor reads any LCID other than 1041
				// back as English.
				Settings.Default.LCID = 127;
			} else if (jpn) {
				Settings.Default.LCID = 1041;
			}
			
			// The new language applies only after a restart. On No, the choice stays in memory and
			// is saved when the window closes. Application.Restart closes with a reason other than
			// UserClosing, so no exit question is asked.
			DialogResult result = MessageBox.Show(Resources.DIALOG_RESTART_APP, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result == DialogResult.Yes) {
				Application.Restart();
			}
		}
		
		/// <summary>
		/// アクティブドキュメントが切り替わるときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScopeViewerForm_MdiChildActivate(object sender, EventArgs e)
		{
			// ActiveMdiChild is null once the last child closes. The toolbar is then disabled,
			// while ActiveChildForm keeps its old value because the setter ignores null.
			SetupForm setupForm = this.ActiveMdiChild as SetupForm;
			this.SetToolBarEnable(setupForm);
			this.ActiveChildForm = this.ActiveMdiChild;
		}
		
		/// <summary>
		/// Each capability comes from an interface the form implements. Printing and page setup
		/// follow IExportImage because printing draws the form's bitmap. WFM export needs both a
		/// WaveformForm and model support for SaveWFM. The Export menu is on if any one of its
		/// entries is.
		/// </summary>
		private void SetToolBarEnable(Form form)
		{
			bool save = form != null && form is ISave;
			bool exportImage = form != null && form is IExportImage;
			bool exportCsv = form != null && form is IExportCsv;
			bool exportable = form != null && form is WaveformForm && Controller.Controller.ConfirmCompatibility(this.Model, Functions.SaveWFM);
			bool colorScheme = form != null && form is IColorScheme;
			bool refreshEnabled = this.IsRefreshButtonEnabled(form);
			bool autoRefreshEnabled = this.IsAutoRefreshButtonEnabled(form);
			
			this.SuspendLayout();
			
			this.onlineToolStripButton.Enabled = true;
			this.openToolStripButton.Enabled = true;
			
			this.saveToolStripButton.Enabled = save;
			this.saveToolStripMenuItem.Enabled = save;
			this.saveAsToolStripMenuItem.Enabled = save;
			this.saveAllToolStripButton.Enabled = save;
			this.saveAllToolStripMenuItem.Enabled = save;
			
			this.copyToolStripButton.Enabled = exportImage;
			this.copyToolStripMenuItem.Enabled = exportImage;
			
			this.exportToolStripMenuItem.Enabled = exportImage || exportCsv || exportable;
			this.exportWFMToolStripMenuItem.Enabled = exportable;
			this.exportImageToolStripButton.Enabled = exportImage;
			this.imageFileToolStripMenuItem.Enabled = exportImage;
			this.exportCsvToolStripButton.Enabled = exportCsv;
			this.cSVFileToolStripMenuItem.Enabled = exportCsv;
			this.exportationSetupToolStripMenuItem.Enabled = exportCsv;
			
			this.printToolStripButton.Enabled = exportImage;
			this.printToolStripMenuItem.Enabled = exportImage;
			this.pageSetupToolStripMenuItem.Enabled = exportImage;
			this.printPreviewToolStripMenuItem.Enabled = exportImage;
			
			this.colorSchemeToolStripButton.Enabled = colorScheme;
			this.colorSchemeToolStripMenuItem.Enabled = colorScheme;
			
			this.refreshToolStripButton.Enabled = refreshEnabled;
			this.refreshToolStripMenuItem.Enabled = refreshEnabled;
			
			this.autoRefreshToolStripButton.Checked = autoRefreshEnabled && this.IsAutoRefreshEnabled;
			this.autoRefreshToolStripButton.Enabled = autoRefreshEnabled;
			this.autoRefreshToolStripMenuItem.Checked = autoRefreshEnabled && this.IsAutoRefreshEnabled;
			this.autoRefreshToolStripMenuItem.Enabled = autoRefreshEnabled;
			
			this.ResumeLayout();
		}
		
		/// <summary>
		/// Refresh needs a connection and a SetupForm. The form also qualifies only if its setup is
		/// an IHardCopy, or if its setup's ToString text equals the DSO's, ignoring case. Any other
		/// document gets no refresh.
		/// </summary>
		private bool IsRefreshButtonEnabled(Form form)
		{
			bool isRefreshEnabled = false;
			SetupForm setupForm = form as SetupForm;
			
			if (this.IsOnline && setupForm != null) {
				isRefreshEnabled = setupForm.Setup is IHardCopy || string.Compare(controller.DSO.ToString(), setupForm.Setup.ToString(), true) == 0;
			}
			
			return isRefreshEnabled;
		}
		
		/// <summary>
		/// Auto refresh additionally needs the form to implement IAutoRefresh.
		/// </summary>
		private bool IsAutoRefreshButtonEnabled(Form form)
		{
			return form != null && form is IAutoRefresh && this.IsRefreshButtonEnabled(form);
		}
		
		/// <summary>
		/// ドキュメント新規作成メニューをクリックしたときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void newToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				// The clicked item gets false at the start. In finally it gets IsOnline, since a
				// new document needs a connection and the connection may have dropped meanwhile.
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				
				if (this.IsOnline) {
					// The new form's setup is filled from the instrument before NewForm adds it to
					// the panel. It is drawn only after it is shown. The bool that GetSetup
					// returns is not checked here.
					WaveformForm waveformForm = WaveformForm.CreateInstance(this.MdiChildren);
					this.controller.DSO.GetSetup(waveformForm.Setup);
					
					this.NewForm(waveformForm);
					waveformForm.RefreshMembers(DrawType.None);
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, this.IsOnline);
			}
		}
		
		private void hardcopyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				// A click while the hard-copy window is still open does nothing, so at most one
				// exists.
				if (this.IsOnline && (this.copyForm == null || this.copyForm.IsDisposed)) {
					string text = Resources.NAME_HARD_COPY;
					
					this.copyForm = new CopyForm(this.Model, text);
					this.copyForm.RefreshButtonClicked += this.propertiesPanel_RefreshButtonClicked;
					
					this.copyForm.MdiParent = this;
					this.copyForm.FormClosed += this.ChildFormClosed;
					this.copyForm.Show();
					
					this.propertiesPanel.Insert(this.copyForm.Setup, text, 4, 0);
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		/// <summary>
		/// An empty path gives a blank document. When loading a file fails, its message is shown
		/// and nothing is added to the window or the panel. Load and Open both call this once per
		/// path.
		/// </summary>
		private void NewForm(string inputUri)
		{
			WaveformForm waveformForm = null;
			if (!string.IsNullOrEmpty(inputUri)) {
				string message;
				waveformForm = WaveformForm.CreateInstance(inputUri, out message);
				if (waveformForm == null) {
					MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			} else {
				waveformForm = WaveformForm.CreateInstance(this.MdiChildren);
			}
			this.NewForm(waveformForm);
		}
		
		/// <summary>
		/// MdiParent must be set before Show. Deserialize runs before the panel entry is added, so
		/// the entry uses the Text and Setup as they are after loading. Cursor moves redraw only
		/// the cursors and never read the instrument.
		/// </summary>
		private void NewForm(WaveformForm waveformForm)
		{
			waveformForm.MdiParent = this;
			waveformForm.FormClosed += this.ChildFormClosed;
			waveformForm.StatusMessageChanged += this.ChangeStatusMessage;
			waveformForm.Deserialize();
			
			this.propertiesPanel.Add(waveformForm.Setup, waveformForm.Text, 5);
			
			waveformForm.Show();
			waveformForm.UpdateCursor += (sender, e) => { this.RefreshSetup(waveformForm.Setup, false, DrawType.Cursors); };
		}
		
		/// <summary>
		/// The entry is removed under the form's old Setup and added again under whatever Setup the
		/// form has after LoadSetup and Deserialize.
		/// </summary>
		private void OpenForm(string inputUri, WaveformForm waveformForm, IScope scope)
		{
			this.propertiesPanel.Remove(waveformForm.Setup);
			
			waveformForm.LoadSetup(scope);
			waveformForm.Deserialize();
			
			this.propertiesPanel.Add(waveformForm.Setup, waveformForm.Text, 5);
		}
		
		/// <summary>
		/// Closing the control window takes the viewer offline. A savable document asks to be saved
		/// if it has changes, or if it has a path whose file no longer exists. For example, an
		/// unchanged document whose file exists closes without a question, and so does an unchanged
		/// blank one. Every closed SetupForm leaves the panel.
		/// </summary>
		private void ChildFormClosed(object sender, FormClosedEventArgs e)
		{
			SetupForm setupForm = sender as SetupForm;
			if (setupForm != null) {
				if (setupForm is ControlForm) {
					this.SetOnline(false);
				} else {
					ISave saveForm = setupForm as ISave;
					
					if (saveForm != null) {
						if (!string.IsNullOrEmpty(saveForm.Path) || saveForm.Changed) {
							if (saveForm.Changed || !File.Exists(saveForm.Path)) {
								DialogResult result = MessageBox.Show(string.Format(Resources.DIALOG_SAVE, (setupForm).Text), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
								if (result == DialogResult.Yes) {
									this.Save(false, setupForm);
								}
							}
						}
						// A document closed by the user is forgotten. One closed by any other
						// reason, such as the main window closing, has its saved path recorded so
						// ScopeViewerForm_Load reopens it. Unsaved documents without an existing
						// file are not recorded. Mono reports UserClosing to the children that the
						// main window's closing closes, hence the exiting flag.
						if ((e.CloseReason != CloseReason.UserClosing || this.exiting) && File.Exists(saveForm.Path)) {
							Settings.Default.SetupPaths.Add(saveForm.Path);
							Settings.Default.Save();
						}
					}
				}
				
				this.propertiesPanel.Remove(setupForm.Setup);
			}
		}
		
		/// <summary>
		/// リフレッシュメニューをクリックした時のイベントハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			// Acts on the active MDI child only, never on the control window. It reads the
			// instrument and redraws everything.
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				SetupForm setupForm = this.ActiveMdiChild as SetupForm;
				if (setupForm != null) {
					this.RefreshSetup(setupForm.Setup);
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, this.IsOnline);
			}
		}
		
		/// <summary>
		/// Each selected file opens on its own, so one bad file shows its error while the others
		/// still open.
		/// </summary>
		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
					openFileDialog.Filter = WaveformForm.GetFileExtensionFilter(this.Model);
					openFileDialog.Multiselect = true;
					if (openFileDialog.ShowDialog() == DialogResult.OK) {
						foreach (string inputUri in openFileDialog.FileNames) {
							this.NewForm(inputUri);
						}
					}
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				// The sender decides the mode. Save and Save As act on the active child, and Save
				// All acts on every MDI child.
				if (sender.Equals(this.saveToolStripMenuItem) || sender.Equals(this.saveToolStripButton)) {
					this.Save(false, this.ActiveMdiChild);
				} else if (sender.Equals(this.saveAsToolStripMenuItem)) {
					this.Save(true, this.ActiveMdiChild);
				} else if (sender.Equals(this.saveAllToolStripMenuItem) || sender.Equals(this.saveAllToolStripButton)) {
					this.Save(false, this.MdiChildren);
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		/// <summary>
		/// With no active child, the array holds a single null, which fails the type test and is
		/// skipped. Each form is activated before it is saved, so any dialog and the panel
		/// selection refer to it. Its panel entry is renamed afterwards because saving may change
		/// its Text.
		/// </summary>
		private void Save(bool saveas, params Form[] forms)
		{
			foreach (Form form in forms) {
				if (form is ISave && form is SetupForm) {
					this.ActiveChildForm = form;
					(form as ISave).Save(saveas);
					this.propertiesPanel.Rename((form as SetupForm).Setup, form.Text);
				}
			}
		}
		
		private void exportImageToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				IExportImage form = this.ActiveMdiChild as IExportImage;
				if (form != null) {
					using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
						saveFileDialog.Filter = Resources.FILTER_IMAGE;
						// FilterIndex is 1-based: index 1 gives BMP and 2 gives PNG. This array's
						// order must match the entries in Resources.FILTER_IMAGE.
						ImageFormat[] image_formats = { ImageFormat.Bmp, ImageFormat.Png };
						if (saveFileDialog.ShowDialog() == DialogResult.OK) {
							form.ExportImage(saveFileDialog.FileName, image_formats[saveFileDialog.FilterIndex - 1]);
						}
					}
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void exportCsvToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				// The toolbar item is enabled for any IExportCsv form, but only a WaveformForm is
				// exported here.
				WaveformForm form = this.ActiveMdiChild as WaveformForm;
				if (form != null) {
					using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
						saveFileDialog.Filter = Resources.FILTER_CSV;
						if (saveFileDialog.ShowDialog() == DialogResult.OK) {
							form.ExportCsv(saveFileDialog.FileName);
						}
					}
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		#endregion
		
		#region INotifyPropertyChanged メンバー
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		
		#endregion
		
		#region " Methds その他 "
		/// <summary>
		/// Shared by the panel, the control window and the hard-copy window. A null setup is
		/// ignored.
		/// </summary>
		private void propertiesPanel_RefreshButtonClicked(object sender, SetupEventArgs e)
		{
			if (e.Setup != null) {
				this.RefreshSetup(e.Setup);
			}
		}
		
		/// <summary>
		/// Finds the window showing the setup. With readInstrument set and a controller present, it
		/// reads the instrument into that setup first. It then redraws that window, the panel list
		/// and, unless the refreshed window is the control window itself, the control window. A
		/// setup with no window still refreshes the panel and the control window.
		/// </summary>
		private void RefreshSetup(ISetup setup, bool readInstrument, DrawType drawType)
		{
			SetupForm setupForm = this.GetForm(setup);
			if (setupForm != null) {
				// When readInstrument is false, the instrument is not read and only the stored setup is
				// redrawn. A failed read still redraws, and shows a warning.
				if (this.controller != null && readInstrument) {
					if (!this.controller.DSO.GetSetup(setupForm.Setup)) {
						this.ChangeStatusMessage(this, new StatusEventArgs(MessageBoxIcon.Warning, Resources.CAN_NOT_DISPLAY));
					}
				}
				setupForm.RefreshMembers(drawType);
			}
			this.propertiesPanel.RefreshMembers();
			
			if (!(setupForm is ControlForm) && this.controlForm != null) {
				this.controlForm.RefreshMembers(drawType);
			}
		}
		
		private void RefreshSetup(ISetup setup)
		{
			// The default refresh reads the instrument and redraws every part.
			this.RefreshSetup(setup, true, DrawType.All);
		}
		
		/// <summary>
		/// オンラインメニューをクリックした時のイベントハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void onlineToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				// The getter reflects the real connection, so the toggle goes offline whenever the
				// DSO is open and online otherwise.
				this.IsOnline = !this.IsOnline;
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void comSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Settings settings = Settings.Default;
			
			// The dialog starts from the saved settings and from what the model supports for the
			// interfaces, return-to-local and auto refresh.
			using (RemoteInterfaceForm remoteInterfaceForm = new RemoteInterfaceForm(Controller.Controller.GetRemoteCompatibility(this.Model), settings.RemoteInterface, settings.ComPortName, settings.ComBaudRate, 
											settings.TcpHost, settings.RemoteIntervalInMilliSeconds, settings.RemoteReturnToLocal, Controller.Controller.ConfirmCompatibility(this.Model, Functions.ReturnToLocal), 
											settings.AutoRefreshIntervalInSeconds, Controller.Controller.ConfirmCompatibility(this.Model, Functions.AutoRefresh))) {
				if (remoteInterfaceForm.ShowDialog() == DialogResult.OK) {
					settings.RemoteInterface = remoteInterfaceForm.RemoteInterface;
					// Port and baud rate are stored only when COM is chosen, and the host only
					// when TCP is, so the other interface's saved values are kept. The interface
					// takes effect at the next connection.
					if (settings.RemoteInterface == RemoteInterfaces.COM) {
						settings.ComPortName = remoteInterfaceForm.PortName;
						settings.ComBaudRate = remoteInterfaceForm.BaudRate;
					}
					if (settings.RemoteInterface == RemoteInterfaces.TCP) {
						settings.TcpHost = remoteInterfaceForm.Host;
					}
					settings.RemoteIntervalInMilliSeconds = remoteInterfaceForm.Interval;
					settings.RemoteReturnToLocal = remoteInterfaceForm.ReturnToLocal;
					settings.AutoRefreshIntervalInSeconds = remoteInterfaceForm.AutoRefreshInterval;
					
					// Return-to-local is applied to a live connection at once. The auto-refresh
					// interval is read the next time StartAutoRefresh runs.
					this.UpdateReturnToLocal();
				}
			}
		}
		
		private void UpdateReturnToLocal()
		{
			Settings settings = Settings.Default;
			
			if (this.controller != null) {
				// Only a DS5100A controller has this option. With any other controller, or none,
				// the setting is only stored.
				Controller.DS5100A.DS5100A dso = this.controller.DSO as Controller.DS5100A.DS5100A;
				if (dso != null) {
					dso.RemoteReturnToLocal = settings.RemoteReturnToLocal;
				}
			}
		}
		
		/// <summary>
		/// 接続メニューをクリックしたときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void connectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.IsOnline = true;
		}
		
		/// <summary>
		/// 切断メニューをクリックしたときのイベント ハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.IsOnline = false;
		}
		
		private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Page settings live on the shared printDocument, so Print and Print Preview both use
			// them.
			pageSetupDialog.Document = printDocument;
			pageSetupDialog.PageSettings = printDocument.DefaultPageSettings;
			pageSetupDialog.PrinterSettings = printDocument.DefaultPageSettings.PrinterSettings;
			pageSetupDialog.ShowNetwork = false;
			if (pageSetupDialog.ShowDialog() == DialogResult.OK) {
				printDocument.DefaultPageSettings = pageSetupDialog.PageSettings;
				printDocument.PrinterSettings = pageSetupDialog.PrinterSettings;
			}
		}
		
		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				printDialog.AllowSomePages = true;
				printDialog.ShowHelp = true;
				printDialog.Document = printDocument;
				if (printDialog.ShowDialog() == DialogResult.OK) {
					printDocument.Print();
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			printPreviewDialog.Document = printDocument;
			printPreviewDialog.ShowDialog();
		}
		
		/// <summary>
		/// Prints the active child's bitmap as a single page. The source rectangle is the margin
		/// size in pixels from the top-left, drawn onto the margin bounds at one page unit per
		/// pixel. For example, margins of 650×900 take the bitmap's top-left 650×900 pixels.
		/// Anything beyond that is cut off, and a smaller bitmap leaves blank space.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			IExportImage form = this.ActiveMdiChild as IExportImage;
			if (form == null)
				return;
			using (Bitmap b = form.DrawToBitmap()) {
				Rectangle rect = new Rectangle(Point.Empty, e.MarginBounds.Size);
				e.Graphics.DrawImage(b, e.MarginBounds, rect, GraphicsUnit.Pixel);
			}
		}
		
		private void copyToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				IExportImage form = this.ActiveMdiChild as IExportImage;
				if (form == null)
					return;
				// The bitmap is left to the clipboard: under Mono the clipboard holds the object
				// itself and reads it only when another program asks for it.
				Bitmap b = form.DrawToBitmap();
				// The clipboard is cleared before the new image is set.
				Clipboard.Clear();
				Clipboard.SetImage(b);
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void colorSchemeToolStripButton_Click(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				// Uses ActiveChildForm, so with the control window active nothing happens. The
				// colours are written back to the setup, and everything is redrawn without reading
				// the instrument.
				WaveformForm waveformForm = this.ActiveChildForm as WaveformForm;
				if (waveformForm != null) {
					IScope scopeImpliments = waveformForm.Setup as IScope;
					if (scopeImpliments != null) {
						using (ColorSchemeForm form = new ColorSchemeForm()) {
							form.Setup = scopeImpliments.ArgbSetup;
							if (form.ShowDialog() == DialogResult.OK) {
								scopeImpliments.ArgbSetup = form.Setup;
								this.RefreshSetup(waveformForm.Setup, false, DrawType.All);
							}
						}
					}
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		/// <summary>
		/// ステータスメッセージを表示します
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">メッセージとアイコン</param>
		/// <remarks>
		/// MessageBoxIcon.Exclamation = 警告メッセージ
		/// MessageBoxIcon.Hand        = エラーメッセージ
		/// MessageBoxIcon.Asterisk    = 情報メッセージ
		/// </remarks>
		private void ChangeStatusMessage(object sender, StatusEventArgs e)
		{
			// Each new message stops and restarts the 5000 ms timer, so the latest message always
			// gets the full 5 seconds. MessageBoxIcon.Error has the same value as Hand and
			// Information the same as Asterisk, so those map here as well. Any other icon shows
			// text only.
			if (this.statusTimer == null) {
				this.statusTimer = new System.Windows.Forms.Timer();
				this.statusTimer.Interval = 5000;
				this.statusTimer.Tick += this.statusTimer_Tick;
			}
			this.statusTimer.Stop();
			
			Image image = null;
			switch (e.Icon) {
				case MessageBoxIcon.Exclamation:
					image = SystemIcons.Warning.ToBitmap();
					break;
				case MessageBoxIcon.Hand:
					image = SystemIcons.Error.ToBitmap();
					break;
				case MessageBoxIcon.Asterisk:
					image = SystemIcons.Information.ToBitmap();
					break;
				default:
					image = null;
					break;
			}
			
			this.statusToolStripStatusLabel.Image = image;
			this.statusToolStripStatusLabel.Text = e.Message;
			this.statusTimer.Start();
		}
		
		/// <summary>
		/// Clears both the icon and the text once the display time is over.
		/// </summary>
		private void statusTimer_Tick(object sender, EventArgs e)
		{
			this.statusToolStripStatusLabel.Image = null;
			this.statusToolStripStatusLabel.Text = string.Empty;
		}
		#endregion
		
		#region " オプション メニュー "
		private void exportationSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog starts from the stored export options. On OK, the new values go into
			// Settings.Default and are saved when the main window closes.
			using (ExportationSetup form = new ExportationSetup(Settings.Default.ImageWithReadoutPanels, Settings.Default.CsvWithHeader)) {
				if (form.ShowDialog() == DialogResult.OK) {
					Settings.Default.ImageWithReadoutPanels = form.ExportReadoutPanels;
					Settings.Default.CsvWithHeader = form.ExportHeader;
				}
			}
		}
		#endregion
		
		#region " ヘルプ メニュー "
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (AboutBox aboutbox = new AboutBox()) {
				aboutbox.ShowDialog();
			}
		}
		
		private void helpContentsToolStripMenuItem_Click(object sender, EventArgs ea)
		{
			try {
				// The help file is looked up in a Help folder under the application's startup
				// path. Process.Start opens it with the associated program.
				string path = Path.Combine("Help", Resources.FILE_NAME_HELP);
				path = Path.Combine(Application.StartupPath, path);
				// Listed failures, such as a missing file or no associated program, are swallowed,
				// so the menu item then does nothing.
				Process.Start(path);
			} catch (ArgumentException) {
			} catch (System.ComponentModel.Win32Exception) {
			} catch (ObjectDisposedException) {
			} catch (FileNotFoundException) {
			}
		}
		#endregion
		
		#region " Debug メニュー "
		private void selectDsoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Model is read from settings only in the constructor, so a new choice takes effect
			// only after a restart.
			using (ModelSelectorForm form = new ModelSelectorForm()) {
				if (form.ShowDialog() == DialogResult.OK) {
					DialogResult result = MessageBox.Show(Resources.DIALOG_RESTART_APP, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (result == DialogResult.Yes) {
						Application.Restart();
					}
				}
			}
		}
		
		private void wFMFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
				openFileDialog.Filter = string.Format(Resources.FILTER_WFM, EnumAttribute.GetDisplayName(Settings.Default.Model));
				if (openFileDialog.ShowDialog() == DialogResult.OK) {
					string message;
					// Importing needs no connection. A file that fails to load shows its message
					// and creates no window. Otherwise the loaded scope becomes a new document.
					IScope scope = WaveformForm.Deserialize(openFileDialog.FileName, out message, true);
					if (scope == null) {
						MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					WaveformForm waveformForm = WaveformForm.CreateInstance(this.MdiChildren, scope);
					this.NewForm(waveformForm);
					waveformForm.RefreshMembers(DrawType.None);
				}
			}
		}
		
		private void wFMToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WaveformForm waveformForm = this.ActiveMdiChild as WaveformForm;
			if (waveformForm == null)
				return;
			using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
				saveFileDialog.Filter = string.Format(Resources.FILTER_WFM, EnumAttribute.GetDisplayName(Settings.Default.Model));
				string message;
				if (saveFileDialog.ShowDialog() == DialogResult.OK) {
					// Writes the active waveform as a WFM file. A failed write shows the message
					// it returns.
					if (!waveformForm.Serialize(saveFileDialog.FileName, out message, true)) {
						MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		#endregion
		
		/// <summary>
		/// デフォルトクライアントスクリーンサイズを取得します
		/// </summary>
		public static Size DefaultClientSize
		{
			// Default client size for ResetLayout. ResetLayout shrinks the window to the primary
			// screen's working area if it does not fit.
			get { return new Size(1024, 800); }
		}
		
		#region " Window "
		/// <summary>
		/// レイアウトをリセットメニューをクリックした時のイベントハンドラです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void resetWindowLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Restores the default size and position and the default panel width of 210. The
			// control window also gets its default layout, and the MDI children are cascaded.
			this.ResetLayout();
			this.propertiesPanel.Width = 210;
			if (this.controlForm != null && !this.controlForm.IsDisposed) {
				this.controlForm.ResetLayout();
			}
			this.LayoutMdi(MdiLayout.Cascade);
		}
		
		/// <summary>
		/// The window is set to Normal first so the size applies. The outer size is clamped to the
		/// primary working area, and the window is centred. For example, in a 1920×1040 area, a
		/// 1040×850 window goes to x = 440, y = 95.
		/// </summary>
		private void ResetLayout()
		{
			this.WindowState = FormWindowState.Normal;
			
			this.ClientSize = ScopeViewerForm.DefaultClientSize;
			
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			if (this.Height > workingArea.Height) {
				this.Height = workingArea.Height;
			}
			if (this.Width > workingArea.Width) {
				this.Width = workingArea.Width;
			}
			
			int x = workingArea.X + (workingArea.Width - this.Width) / 2;
			int y = workingArea.Y + (workingArea.Height - this.Height) / 2;
			this.Location = new Point(x, y);
		}
		#endregion
		
		#region " Auto Refresh "
		/// <summary>
		/// The interval is in seconds, and zero or negative values become 1. For example, 3 gives
		/// 3000 ms. The timer is stopped before the interval changes, then restarted so the count
		/// starts fresh.
		/// </summary>
		private void StartAutoRefresh()
		{
			if (this.refreshTimer == null) {
				this.refreshTimer = new System.Windows.Forms.Timer();
				this.refreshTimer.Tick += this.refreshTimer_Tick;
			}
			this.refreshTimer.Stop();
			
			int interval = Settings.Default.AutoRefreshIntervalInSeconds;
			this.refreshTimer.Interval = (interval > 0 ? interval : 1) * 1000;
			
			this.refreshTimer.Start();
		}
		
		private void StopAutoRefresh()
		{
			if (this.refreshTimer != null) {
				this.refreshTimer.Stop();
			}
		}
		
		private bool IsAutoRefreshEnabled
		{
			get { return this.refreshTimer != null && this.refreshTimer.Enabled; }
		}
		
		/// <summary>
		/// The timer is stopped during a refresh, so the next interval counts from when the refresh
		/// ends. It restarts only while the hard-copy window is open and the viewer is online;
		/// otherwise auto refresh stays off until turned on again.
		/// </summary>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			if (this.refreshTimer != null) {
				bool enabled = this.refreshTimer.Enabled;
				this.refreshTimer.Stop();
				
				if (enabled && this.copyForm != null && !this.copyForm.IsDisposed && this.IsOnline) {
					this.RefreshSetup(this.copyForm.Setup);
					this.refreshTimer.Start();
				}
			}
		}
		
		private void autoRefreshToolStripButton_CheckedChanged(object sender, EventArgs e)
		{
			try {
				ToolStripItemUtils.EnableToolStripButton(sender, false);
				
				bool newValue = this.autoRefreshToolStripButton.Checked;
				
				// Acts only when the active child supports auto refresh and the timer state
				// differs from the button. It then copies the state to the menu item. The menu
				// item's handler finds the two equal and stops there, so the pair never loops.
				if (this.ActiveMdiChild is IAutoRefresh && this.IsAutoRefreshEnabled != newValue) {
					if (newValue) {
						StartAutoRefresh();
					} else {
						StopAutoRefresh();
					}
					
					if (this.autoRefreshToolStripMenuItem.Checked != this.autoRefreshToolStripButton.Checked) {
						this.autoRefreshToolStripMenuItem.Checked = this.autoRefreshToolStripButton.Checked;
					}
				}
			} finally {
				ToolStripItemUtils.EnableToolStripButton(sender, true);
			}
		}
		
		private void autoRefreshToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			// The menu item only mirrors the button, and the button's handler starts or stops the
			// timer.
			if (this.autoRefreshToolStripButton.Checked != this.autoRefreshToolStripMenuItem.Checked) {
				this.autoRefreshToolStripButton.Checked = this.autoRefreshToolStripMenuItem.Checked;
			}
		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when it has been set.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region ScopeViewerForm.cs 用に Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScopeViewerForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hardCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importWFMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportWFMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportationSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sysLangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.colorSchemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.comSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.selectDsoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoRefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.resetWindowLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomStatusStrip = new System.Windows.Forms.StatusStrip();
			this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.modelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.onlineToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.newWaveFormToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.hardCopyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveAllToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.exportImageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.exportCsvToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.colorSchemeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.onlineToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.autoRefreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.splitter = new System.Windows.Forms.Splitter();
			this.propertiesPanel1 = new ScopeViewer.PropertiesPanel();
			this.menuStrip1.SuspendLayout();
			this.bottomStatusStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.editToolStripMenuItem,
									this.viewToolStripMenuItem,
									this.communicationToolStripMenuItem,
									this.toolStripMenuItem1,
									this.helpToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// fileToolStripMenuItem
			// 
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.newToolStripMenuItem,
									this.hardCopyToolStripMenuItem,
									this.openToolStripMenuItem,
									this.saveToolStripMenuItem,
									this.saveAsToolStripMenuItem,
									this.saveAllToolStripMenuItem,
									this.toolStripSeparator2,
									this.importToolStripMenuItem,
									this.exportToolStripMenuItem,
									this.toolStripSeparator4,
									this.pageSetupToolStripMenuItem,
									this.printToolStripMenuItem,
									this.printPreviewToolStripMenuItem,
									this.toolStripSeparator5,
									this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// newToolStripMenuItem
			// 
			resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
			this.newToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.NewWindow;
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripButton_Click);
			// 
			// hardCopyToolStripMenuItem
			// 
			resources.ApplyResources(this.hardCopyToolStripMenuItem, "hardCopyToolStripMenuItem");
			this.hardCopyToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.hardCopyToolStripMenuItem.Name = "hardCopyToolStripMenuItem";
			this.hardCopyToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.hardCopyToolStripMenuItem.Click += new System.EventHandler(this.hardcopyToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.OpenFolder;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// saveToolStripMenuItem
			// 
			resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
			this.saveToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Save;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// saveAllToolStripMenuItem
			// 
			resources.ApplyResources(this.saveAllToolStripMenuItem, "saveAllToolStripMenuItem");
			this.saveAllToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.SaveAll;
			this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
			this.saveAllToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// importToolStripMenuItem
			// 
			resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
			this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.importWFMToolStripMenuItem});
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// importWFMToolStripMenuItem
			// 
			resources.ApplyResources(this.importWFMToolStripMenuItem, "importWFMToolStripMenuItem");
			this.importWFMToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.importWFMToolStripMenuItem.Name = "importWFMToolStripMenuItem";
			this.importWFMToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.importWFMToolStripMenuItem.Click += new System.EventHandler(this.wFMFileToolStripMenuItem_Click);
			// 
			// exportToolStripMenuItem
			// 
			resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
			this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.exportWFMToolStripMenuItem,
									this.imageFileToolStripMenuItem,
									this.cSVFileToolStripMenuItem,
									this.exportationSetupToolStripMenuItem});
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// exportWFMToolStripMenuItem
			// 
			resources.ApplyResources(this.exportWFMToolStripMenuItem, "exportWFMToolStripMenuItem");
			this.exportWFMToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.exportWFMToolStripMenuItem.Name = "exportWFMToolStripMenuItem";
			this.exportWFMToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.exportWFMToolStripMenuItem.Click += new System.EventHandler(this.wFMToolStripMenuItem_Click);
			// 
			// imageFileToolStripMenuItem
			// 
			resources.ApplyResources(this.imageFileToolStripMenuItem, "imageFileToolStripMenuItem");
			this.imageFileToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.SaveBitmap;
			this.imageFileToolStripMenuItem.Name = "imageFileToolStripMenuItem";
			this.imageFileToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.imageFileToolStripMenuItem.Click += new System.EventHandler(this.exportImageToolStripButton_Click);
			// 
			// cSVFileToolStripMenuItem
			// 
			resources.ApplyResources(this.cSVFileToolStripMenuItem, "cSVFileToolStripMenuItem");
			this.cSVFileToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.SaveTable;
			this.cSVFileToolStripMenuItem.Name = "cSVFileToolStripMenuItem";
			this.cSVFileToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.cSVFileToolStripMenuItem.Click += new System.EventHandler(this.exportCsvToolStripButton_Click);
			// 
			// exportationSetupToolStripMenuItem
			// 
			resources.ApplyResources(this.exportationSetupToolStripMenuItem, "exportationSetupToolStripMenuItem");
			this.exportationSetupToolStripMenuItem.Name = "exportationSetupToolStripMenuItem";
			this.exportationSetupToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.exportationSetupToolStripMenuItem.Click += new System.EventHandler(this.exportationSetupToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// pageSetupToolStripMenuItem
			// 
			resources.ApplyResources(this.pageSetupToolStripMenuItem, "pageSetupToolStripMenuItem");
			this.pageSetupToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.PrintSetup;
			this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
			this.pageSetupToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
			// 
			// printToolStripMenuItem
			// 
			resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
			this.printToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Print;
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// printPreviewToolStripMenuItem
			// 
			resources.ApplyResources(this.printPreviewToolStripMenuItem, "printPreviewToolStripMenuItem");
			this.printPreviewToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.PrintPreview;
			this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			this.printPreviewToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// exitToolStripMenuItem
			// 
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.copyToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// copyToolStripMenuItem
			// 
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Copy;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripButton_Click);
			// 
			// viewToolStripMenuItem
			// 
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.languagesToolStripMenuItem,
									this.colorSchemeToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// languagesToolStripMenuItem
			// 
			resources.ApplyResources(this.languagesToolStripMenuItem, "languagesToolStripMenuItem");
			this.languagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.sysLangToolStripMenuItem,
									this.englishToolStripMenuItem,
									this.japaneseToolStripMenuItem});
			this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
			this.languagesToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// sysLangToolStripMenuItem
			// 
			resources.ApplyResources(this.sysLangToolStripMenuItem, "sysLangToolStripMenuItem");
			this.sysLangToolStripMenuItem.Name = "sysLangToolStripMenuItem";
			this.sysLangToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.sysLangToolStripMenuItem.Click += new System.EventHandler(this.languagesToolStripMenuItem_Click);
			// 
			// englishToolStripMenuItem
			// 
			resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			this.englishToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.englishToolStripMenuItem.Click += new System.EventHandler(this.languagesToolStripMenuItem_Click);
			// 
			// japaneseToolStripMenuItem
			// 
			resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
			this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
			this.japaneseToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.languagesToolStripMenuItem_Click);
			// 
			// colorSchemeToolStripMenuItem
			// 
			resources.ApplyResources(this.colorSchemeToolStripMenuItem, "colorSchemeToolStripMenuItem");
			this.colorSchemeToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.ChooseColor;
			this.colorSchemeToolStripMenuItem.Name = "colorSchemeToolStripMenuItem";
			this.colorSchemeToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.colorSchemeToolStripMenuItem.Click += new System.EventHandler(this.colorSchemeToolStripButton_Click);
			// 
			// communicationToolStripMenuItem
			// 
			resources.ApplyResources(this.communicationToolStripMenuItem, "communicationToolStripMenuItem");
			this.communicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.connectToolStripMenuItem,
									this.disconnectToolStripMenuItem,
									this.comSetupToolStripMenuItem,
									this.toolStripSeparator3,
									this.selectDsoToolStripMenuItem,
									this.toolStripSeparator6,
									this.refreshToolStripMenuItem,
									this.autoRefreshToolStripMenuItem});
			this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
			this.communicationToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// connectToolStripMenuItem
			// 
			resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
			this.connectToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Connect;
			this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
			this.connectToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
			// 
			// disconnectToolStripMenuItem
			// 
			resources.ApplyResources(this.disconnectToolStripMenuItem, "disconnectToolStripMenuItem");
			this.disconnectToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Disconnect;
			this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
			this.disconnectToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
			// 
			// comSetupToolStripMenuItem
			// 
			resources.ApplyResources(this.comSetupToolStripMenuItem, "comSetupToolStripMenuItem");
			this.comSetupToolStripMenuItem.Name = "comSetupToolStripMenuItem";
			this.comSetupToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.comSetupToolStripMenuItem.Click += new System.EventHandler(this.comSetupToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// selectDsoToolStripMenuItem
			// 
			resources.ApplyResources(this.selectDsoToolStripMenuItem, "selectDsoToolStripMenuItem");
			this.selectDsoToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.selectDsoToolStripMenuItem.Name = "selectDsoToolStripMenuItem";
			this.selectDsoToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.selectDsoToolStripMenuItem.Click += new System.EventHandler(this.selectDsoToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// refreshToolStripMenuItem
			// 
			resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
			this.refreshToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.Refresh;
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// autoRefreshToolStripMenuItem
			// 
			resources.ApplyResources(this.autoRefreshToolStripMenuItem, "autoRefreshToolStripMenuItem");
			this.autoRefreshToolStripMenuItem.CheckOnClick = true;
			this.autoRefreshToolStripMenuItem.Name = "autoRefreshToolStripMenuItem";
			this.autoRefreshToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.autoRefreshToolStripMenuItem.CheckedChanged += new System.EventHandler(this.autoRefreshToolStripMenuItem_CheckedChanged);
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.resetWindowLayoutToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.ShortcutKeyDisplayString = null;
			// 
			// resetWindowLayoutToolStripMenuItem
			// 
			resources.ApplyResources(this.resetWindowLayoutToolStripMenuItem, "resetWindowLayoutToolStripMenuItem");
			this.resetWindowLayoutToolStripMenuItem.Name = "resetWindowLayoutToolStripMenuItem";
			this.resetWindowLayoutToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.resetWindowLayoutToolStripMenuItem.Click += new System.EventHandler(this.resetWindowLayoutToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.helpContentsToolStripMenuItem,
									this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// helpContentsToolStripMenuItem
			// 
			resources.ApplyResources(this.helpContentsToolStripMenuItem, "helpContentsToolStripMenuItem");
			this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
			this.helpContentsToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// bottomStatusStrip
			// 
			resources.ApplyResources(this.bottomStatusStrip, "bottomStatusStrip");
			this.bottomStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.statusToolStripStatusLabel,
									this.modelToolStripStatusLabel,
									this.onlineToolStripStatusLabel});
			this.bottomStatusStrip.Name = "bottomStatusStrip";
			// 
			// statusToolStripStatusLabel
			// 
			resources.ApplyResources(this.statusToolStripStatusLabel, "statusToolStripStatusLabel");
			this.statusToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
			this.statusToolStripStatusLabel.Spring = true;
			// 
			// modelToolStripStatusLabel
			// 
			resources.ApplyResources(this.modelToolStripStatusLabel, "modelToolStripStatusLabel");
			this.modelToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.modelToolStripStatusLabel.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.modelToolStripStatusLabel.Name = "modelToolStripStatusLabel";
			// 
			// onlineToolStripStatusLabel
			// 
			resources.ApplyResources(this.onlineToolStripStatusLabel, "onlineToolStripStatusLabel");
			this.onlineToolStripStatusLabel.Name = "onlineToolStripStatusLabel";
			// 
			// toolStrip
			// 
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.newWaveFormToolStripButton,
									this.hardCopyToolStripButton,
									this.openToolStripButton,
									this.saveToolStripButton,
									this.saveAllToolStripButton,
									this.toolStripSeparator1,
									this.printToolStripButton,
									this.exportImageToolStripButton,
									this.exportCsvToolStripButton,
									this.copyToolStripButton,
									this.colorSchemeToolStripButton,
									this.toolStripSeparator7,
									this.onlineToolStripButton,
									this.refreshToolStripButton,
									this.autoRefreshToolStripButton});
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// newWaveFormToolStripButton
			// 
			resources.ApplyResources(this.newWaveFormToolStripButton, "newWaveFormToolStripButton");
			this.newWaveFormToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newWaveFormToolStripButton.Image = global::ScopeViewer.Properties.Resources.NewWindow;
			this.newWaveFormToolStripButton.Name = "newWaveFormToolStripButton";
			this.newWaveFormToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
			// 
			// hardCopyToolStripButton
			// 
			resources.ApplyResources(this.hardCopyToolStripButton, "hardCopyToolStripButton");
			this.hardCopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.hardCopyToolStripButton.Image = global::ScopeViewer.Properties.Resources.Dso;
			this.hardCopyToolStripButton.Name = "hardCopyToolStripButton";
			this.hardCopyToolStripButton.Click += new System.EventHandler(this.hardcopyToolStripMenuItem_Click);
			// 
			// openToolStripButton
			// 
			resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = global::ScopeViewer.Properties.Resources.OpenFolder;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// saveToolStripButton
			// 
			resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = global::ScopeViewer.Properties.Resources.Save;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// saveAllToolStripButton
			// 
			resources.ApplyResources(this.saveAllToolStripButton, "saveAllToolStripButton");
			this.saveAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveAllToolStripButton.Image = global::ScopeViewer.Properties.Resources.SaveAll;
			this.saveAllToolStripButton.Name = "saveAllToolStripButton";
			this.saveAllToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// printToolStripButton
			// 
			resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
			this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.printToolStripButton.Image = global::ScopeViewer.Properties.Resources.Print;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// exportImageToolStripButton
			// 
			resources.ApplyResources(this.exportImageToolStripButton, "exportImageToolStripButton");
			this.exportImageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.exportImageToolStripButton.Image = global::ScopeViewer.Properties.Resources.SaveBitmap;
			this.exportImageToolStripButton.Name = "exportImageToolStripButton";
			this.exportImageToolStripButton.Click += new System.EventHandler(this.exportImageToolStripButton_Click);
			// 
			// exportCsvToolStripButton
			// 
			resources.ApplyResources(this.exportCsvToolStripButton, "exportCsvToolStripButton");
			this.exportCsvToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.exportCsvToolStripButton.Image = global::ScopeViewer.Properties.Resources.SaveTable;
			this.exportCsvToolStripButton.Name = "exportCsvToolStripButton";
			this.exportCsvToolStripButton.Click += new System.EventHandler(this.exportCsvToolStripButton_Click);
			// 
			// copyToolStripButton
			// 
			resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
			this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyToolStripButton.Image = global::ScopeViewer.Properties.Resources.Copy;
			this.copyToolStripButton.Name = "copyToolStripButton";
			this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
			// 
			// colorSchemeToolStripButton
			// 
			resources.ApplyResources(this.colorSchemeToolStripButton, "colorSchemeToolStripButton");
			this.colorSchemeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.colorSchemeToolStripButton.Image = global::ScopeViewer.Properties.Resources.ChooseColor;
			this.colorSchemeToolStripButton.Name = "colorSchemeToolStripButton";
			this.colorSchemeToolStripButton.Click += new System.EventHandler(this.colorSchemeToolStripButton_Click);
			// 
			// toolStripSeparator7
			// 
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// onlineToolStripButton
			// 
			resources.ApplyResources(this.onlineToolStripButton, "onlineToolStripButton");
			this.onlineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.onlineToolStripButton.Image = global::ScopeViewer.Properties.Resources.Connect;
			this.onlineToolStripButton.Name = "onlineToolStripButton";
			this.onlineToolStripButton.Click += new System.EventHandler(this.onlineToolStripButton_Click);
			// 
			// refreshToolStripButton
			// 
			resources.ApplyResources(this.refreshToolStripButton, "refreshToolStripButton");
			this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.refreshToolStripButton.Image = global::ScopeViewer.Properties.Resources.Refresh;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// autoRefreshToolStripButton
			// 
			resources.ApplyResources(this.autoRefreshToolStripButton, "autoRefreshToolStripButton");
			this.autoRefreshToolStripButton.CheckOnClick = true;
			this.autoRefreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.autoRefreshToolStripButton.Image = global::ScopeViewer.Properties.Resources.AutoRefresh;
			this.autoRefreshToolStripButton.Name = "autoRefreshToolStripButton";
			this.autoRefreshToolStripButton.CheckedChanged += new System.EventHandler(this.autoRefreshToolStripButton_CheckedChanged);
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// printPreviewDialog
			// 
			resources.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
			this.printPreviewDialog.Name = "printPreviewDialog1";
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// splitter
			// 
			resources.ApplyResources(this.splitter, "splitter");
			this.splitter.Name = "splitter";
			this.splitter.TabStop = false;
			// 
			// propertiesPanel1
			// 
			resources.ApplyResources(this.propertiesPanel1, "propertiesPanel1");
			this.propertiesPanel1.IsOnline = false;
			this.propertiesPanel1.Name = "propertiesPanel1";
			this.propertiesPanel1.ReadOnly = false;
			this.propertiesPanel1.SelectedSetup = null;
			this.propertiesPanel1.SplitterDistance = 25;
			this.propertiesPanel1.SplitterOrientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// ScopeViewerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.propertiesPanel1);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.bottomStatusStrip);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "ScopeViewerForm";
			this.Load += new System.EventHandler(this.ScopeViewerForm_Load);
			this.Activated += new System.EventHandler(this.ScopeViewerForm_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.MdiChildActivate += new System.EventHandler(this.ScopeViewerForm_MdiChildActivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.bottomStatusStrip.ResumeLayout(false);
			this.bottomStatusStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.StatusStrip bottomStatusStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languagesToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripMenuItem japaneseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sysLangToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripButton printToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton exportImageToolStripButton;
		private System.Windows.Forms.ToolStripButton exportCsvToolStripButton;
		private System.Windows.Forms.ToolStripStatusLabel onlineToolStripStatusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem comSetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cSVFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton copyToolStripButton;
		private System.Windows.Forms.ToolStripButton colorSchemeToolStripButton;
		private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
		private System.Windows.Forms.ToolStripMenuItem exportationSetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorSchemeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton saveAllToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importWFMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportWFMToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem selectDsoToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel modelToolStripStatusLabel;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem resetWindowLayoutToolStripMenuItem;
		/// <summary>
		/// Designer instance of the properties panel. The rest of the class reaches it through the
		/// propertiesPanel field.
		/// </summary>
		private PropertiesPanel propertiesPanel1;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.ToolStripButton newWaveFormToolStripButton;
		private System.Windows.Forms.ToolStripButton hardCopyToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton onlineToolStripButton;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem hardCopyToolStripMenuItem;
		/// <summary>
		/// The toolbar button and the menu item below both use CheckOnClick. Their CheckedChanged
		/// handlers copy state to each other, and only the button's handler drives the timer.
		/// </summary>
		private System.Windows.Forms.ToolStripButton autoRefreshToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem autoRefreshToolStripMenuItem;
		#endregion
	}
}
