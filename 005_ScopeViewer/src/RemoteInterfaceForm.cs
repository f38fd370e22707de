/*
 * Builds a dialog that offers only the remote links allowed by the caller's compatibility flags,
 * fills each control from the caller's current settings, and returns the user's choices through
 * read-only properties. The constructor decides which radio buttons and fields are shown. The
 * CheckedChanged handler, which all three radio buttons share, enables only the fields of the
 * checked link. Callers read the properties after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace ScopeViewer
{
	using Controller;

	/// <summary>
	/// Dialog for choosing the remote interface and its settings.
	/// </summary>
	public class RemoteInterfaceForm : System.Windows.Forms.Form
	{
		readonly string[] portNames;
		/// <summary>
		/// The baud rate combo box is bound to this array, so a selected index maps straight back
		/// to a rate.
		/// </summary>
		readonly int[] baudRates = { 300, 2400, 4800, 9600, 19200, 38400 };

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.RadioButton usbRadioButton;
		private System.Windows.Forms.RadioButton serialPortRadioButton;
		private System.Windows.Forms.ComboBox portComboBox;
		private System.Windows.Forms.ComboBox baudRateComboBox;
		private System.Windows.Forms.Label portLabel;
		private System.Windows.Forms.Label baudRateLabel;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label intervalLabel;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label msLabel;
		private System.Windows.Forms.NumericUpDown intervalNumericUpDown;
		private System.Windows.Forms.CheckBox returnToLocalCheckBox;
		private System.Windows.Forms.Label hostLabel;
		private System.Windows.Forms.RadioButton tcpRadioButton;
		private System.Windows.Forms.NumericUpDown autoRefreshIntervalNumericUpDown;
		private System.Windows.Forms.Label autoRefreshIntervalLabel;
		private System.Windows.Forms.Label autoRefreshIntervalLabel2;
		private AddressBox hostaddressBox;

		public RemoteInterfaceForm(
			RemoteCompatibility compatibility, RemoteInterfaces remoteInterface,
			string portName, int baudRate, string host,
			int interval, bool returnToLocal, bool showReturnToLocal,
			int autoRefreshInterval, bool showAutoRefresh)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// NumericUpDown rejects values outside its Minimum and Maximum, so the caller's
			// interval must fit the designer range, which has a maximum of 10000.
			intervalNumericUpDown.Value = interval;

			returnToLocalCheckBox.Visible = showReturnToLocal;
			returnToLocalCheckBox.Checked = returnToLocal;

			autoRefreshIntervalLabel.Visible = showAutoRefresh;
			autoRefreshIntervalNumericUpDown.Visible = showAutoRefresh;
			autoRefreshIntervalNumericUpDown.Value = autoRefreshInterval;
			autoRefreshIntervalLabel2.Visible = showAutoRefresh;

			// Taken once and kept, because PortName indexes this same array with the combo box
			// selection.
			portNames = SerialPort.GetPortNames();

			// The serial option appears only if the flag is set and at least one port exists;
			// otherwise its controls stay unset.
			if ((compatibility & RemoteCompatibility.RS232) != 0 && portNames.Length != 0)
			{
				portLabel.Visible = true;
				portComboBox.Visible = true;
				baudRateLabel.Visible = true;
				baudRateComboBox.Visible = true;

				serialPortRadioButton.Visible = true;
				serialPortRadioButton.Enabled = true;

				portComboBox.DataSource = portNames;
				baudRateComboBox.DataSource = baudRates;

				serialPortRadioButton.Checked = remoteInterface == RemoteInterfaces.COM;

				int portIndex = Array.IndexOf(portNames, portName);
				// A saved port that is no longer present falls back to the first listed port.
				this.portComboBox.SelectedIndex = portIndex >= 0 ? portIndex : 0;

				int baudRateIndex = Array.IndexOf(baudRates, baudRate);
				// An unknown rate falls back to index 3, which is 9600.
				this.baudRateComboBox.SelectedIndex = baudRateIndex >= 0 ? baudRateIndex : 3;
			}

			if ((compatibility & RemoteCompatibility.USB) != 0)
			{
				usbRadioButton.Visible = true;
				usbRadioButton.Enabled = true;

				usbRadioButton.Checked = remoteInterface == RemoteInterfaces.USB;
			}

			if ((compatibility & RemoteCompatibility.TCP) != 0)
			{
				tcpRadioButton.Visible = true;
				tcpRadioButton.Enabled = true;
				hostaddressBox.Visible = true;
				hostLabel.Visible = true;

				tcpRadioButton.Checked = remoteInterface == RemoteInterfaces.TCP;
				// Set through the private setter so that text which does not look like an address
				// is cleared.
				this.Host = host;
			}
		}

		public RemoteInterfaces RemoteInterface
		{
			get
			{
				if (serialPortRadioButton.Checked)
					return RemoteInterfaces.COM;

				if (tcpRadioButton.Checked)
					return RemoteInterfaces.TCP;

				// USB is the fallback whenever neither the serial nor the TCP button is checked.
				return RemoteInterfaces.USB;
			}
		}

		public string Host
		{
			get 
			{
				return hostaddressBox.Text;
			}
			private set
			{
				Regex r = new Regex(@"(?<A1>\d{1,3})\.(?<A2>\d{1,3})\.(?<A3>\d{1,3})\.(?<A4>\d{1,3})");
				if (r.Match(value).Success)
					hostaddressBox.Text = value;
				else
					hostaddressBox.Text = String.Empty;
			}
		}

		/// <summary>
		/// Valid only when the constructor filled the serial lists; with no selection,
		/// SelectedIndex is -1 and indexing the array throws.
		/// </summary>
		public string PortName { get { return portNames[portComboBox.SelectedIndex]; } }
		public int BaudRate { get { return baudRates[baudRateComboBox.SelectedIndex]; } }

		public int Interval { get { return decimal.ToInt32(intervalNumericUpDown.Value); } }

		public bool ReturnToLocal { get { return returnToLocalCheckBox.Checked; } }

		public int AutoRefreshInterval { get { return (int)autoRefreshIntervalNumericUpDown.Value; } }

		/// <summary>
		/// Shared by the USB, serial and TCP radio buttons. When USB is checked, both the host
		/// fields and the serial fields end up disabled.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Suspending layout batches the six Enabled changes into a single relayout at
			// ResumeLayout.
			this.SuspendLayout();

			bool enabled = tcpRadioButton.Checked;
			hostaddressBox.Enabled = enabled;
			hostLabel.Enabled = enabled;

			enabled = serialPortRadioButton.Checked;
			portLabel.Enabled = enabled;
			portComboBox.Enabled = enabled;
			baudRateLabel.Enabled = enabled;
			baudRateComboBox.Enabled = enabled;

			this.ResumeLayout();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteInterfaceForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.usbRadioButton = new System.Windows.Forms.RadioButton();
			this.serialPortRadioButton = new System.Windows.Forms.RadioButton();
			this.portComboBox = new System.Windows.Forms.ComboBox();
			this.baudRateComboBox = new System.Windows.Forms.ComboBox();
			this.portLabel = new System.Windows.Forms.Label();
			this.baudRateLabel = new System.Windows.Forms.Label();
			this.commentLabel = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.hostLabel = new System.Windows.Forms.Label();
			this.tcpRadioButton = new System.Windows.Forms.RadioButton();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.autoRefreshIntervalLabel = new System.Windows.Forms.Label();
			this.autoRefreshIntervalLabel2 = new System.Windows.Forms.Label();
			this.autoRefreshIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.returnToLocalCheckBox = new System.Windows.Forms.CheckBox();
			this.msLabel = new System.Windows.Forms.Label();
			this.intervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.intervalLabel = new System.Windows.Forms.Label();
			this.hostaddressBox = new ScopeViewer.AddressBox();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoRefreshIntervalNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// usbRadioButton
			// 
			resources.ApplyResources(this.usbRadioButton, "usbRadioButton");
			this.usbRadioButton.Checked = true;
			this.usbRadioButton.Name = "usbRadioButton";
			this.usbRadioButton.TabStop = true;
			this.usbRadioButton.UseVisualStyleBackColor = true;
			this.usbRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// serialPortRadioButton
			// 
			resources.ApplyResources(this.serialPortRadioButton, "serialPortRadioButton");
			this.serialPortRadioButton.Name = "serialPortRadioButton";
			this.serialPortRadioButton.UseVisualStyleBackColor = true;
			this.serialPortRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// portComboBox
			// 
			this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.portComboBox, "portComboBox");
			this.portComboBox.FormattingEnabled = true;
			this.portComboBox.Name = "portComboBox";
			// 
			// baudRateComboBox
			// 
			this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.baudRateComboBox, "baudRateComboBox");
			this.baudRateComboBox.FormattingEnabled = true;
			this.baudRateComboBox.Name = "baudRateComboBox";
			// 
			// portLabel
			// 
			resources.ApplyResources(this.portLabel, "portLabel");
			this.portLabel.Name = "portLabel";
			// 
			// baudRateLabel
			// 
			resources.ApplyResources(this.baudRateLabel, "baudRateLabel");
			this.baudRateLabel.Name = "baudRateLabel";
			// 
			// commentLabel
			// 
			resources.ApplyResources(this.commentLabel, "commentLabel");
			this.commentLabel.Name = "commentLabel";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage1);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.hostaddressBox);
			this.tabPage2.Controls.Add(this.hostLabel);
			this.tabPage2.Controls.Add(this.tcpRadioButton);
			this.tabPage2.Controls.Add(this.usbRadioButton);
			this.tabPage2.Controls.Add(this.commentLabel);
			this.tabPage2.Controls.Add(this.serialPortRadioButton);
			this.tabPage2.Controls.Add(this.baudRateComboBox);
			this.tabPage2.Controls.Add(this.baudRateLabel);
			this.tabPage2.Controls.Add(this.portLabel);
			this.tabPage2.Controls.Add(this.portComboBox);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// hostLabel
			// 
			resources.ApplyResources(this.hostLabel, "hostLabel");
			this.hostLabel.Name = "hostLabel";
			// 
			// tcpRadioButton
			// 
			resources.ApplyResources(this.tcpRadioButton, "tcpRadioButton");
			this.tcpRadioButton.Name = "tcpRadioButton";
			this.tcpRadioButton.UseVisualStyleBackColor = true;
			this.tcpRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.autoRefreshIntervalLabel);
			this.tabPage1.Controls.Add(this.autoRefreshIntervalLabel2);
			this.tabPage1.Controls.Add(this.autoRefreshIntervalNumericUpDown);
			this.tabPage1.Controls.Add(this.returnToLocalCheckBox);
			this.tabPage1.Controls.Add(this.msLabel);
			this.tabPage1.Controls.Add(this.intervalNumericUpDown);
			this.tabPage1.Controls.Add(this.intervalLabel);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// autoRefreshIntervalLabel
			// 
			resources.ApplyResources(this.autoRefreshIntervalLabel, "autoRefreshIntervalLabel");
			this.autoRefreshIntervalLabel.Name = "autoRefreshIntervalLabel";
			// 
			// autoRefreshIntervalLabel2
			// 
			resources.ApplyResources(this.autoRefreshIntervalLabel2, "autoRefreshIntervalLabel2");
			this.autoRefreshIntervalLabel2.Name = "autoRefreshIntervalLabel2";
			// 
			// autoRefreshIntervalNumericUpDown
			// 
			resources.ApplyResources(this.autoRefreshIntervalNumericUpDown, "autoRefreshIntervalNumericUpDown");
			this.autoRefreshIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.autoRefreshIntervalNumericUpDown.Name = "autoRefreshIntervalNumericUpDown";
			this.autoRefreshIntervalNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// returnToLocalCheckBox
			// 
			resources.ApplyResources(this.returnToLocalCheckBox, "returnToLocalCheckBox");
			this.returnToLocalCheckBox.Name = "returnToLocalCheckBox";
			this.returnToLocalCheckBox.UseVisualStyleBackColor = true;
			// 
			// msLabel
			// 
			resources.ApplyResources(this.msLabel, "msLabel");
			this.msLabel.Name = "msLabel";
			// 
			// intervalNumericUpDown
			// 
			this.intervalNumericUpDown.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			resources.ApplyResources(this.intervalNumericUpDown, "intervalNumericUpDown");
			this.intervalNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.intervalNumericUpDown.Name = "intervalNumericUpDown";
			this.intervalNumericUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// intervalLabel
			// 
			resources.ApplyResources(this.intervalLabel, "intervalLabel");
			this.intervalLabel.Name = "intervalLabel";
			// 
			// hostaddressBox
			// 
			this.hostaddressBox.BackColor = System.Drawing.SystemColors.Window;
			this.hostaddressBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.hostaddressBox, "hostaddressBox");
			this.hostaddressBox.Name = "hostaddressBox";
			// 
			// RemoteInterfaceForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoteInterfaceForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoRefreshIntervalNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
