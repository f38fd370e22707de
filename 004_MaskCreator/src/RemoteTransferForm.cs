/*
 * Modal dialog that moves mask data between this program and an instrument reached over USB or
 * TCP. The caller sets MaskAreas, calls ShowTransferDialog and then reads TransferResult and
 * Points. Start builds a TransferInfo from the saved settings and hands it to a BackgroundWorker.
 * DoWork connects, checks the instrument identity and firmware version in Transfer, then either
 * reads a DMSK block and parses it into points or serializes MaskAreas and sends them. Progress
 * and failure codes travel to the UI thread as ProgressMessages, and RunWorkerCompleted copies the
 * outcome from the same TransferInfo and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Talvolia;

namespace MaskCreator
{
    public class RemoteTransferForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Series is "DS-5" plus one digit, followed by one bandwidth digit, one channel digit and
        /// optional trailing A's. Version is everything up to the next comma. For
        /// "TALVOLIA,DS-5524A,X,4.06" this gives Series DS-55, Bandwidth 2, Channels 4 and Version
        /// 4.06.
        /// </summary>
        private static readonly string IdnRegexPattern = @"(?<Manufacturer>TALVOLIA),(?<Model>(?<Series>DS-5\d)(?<Bandwidth>\d)(?<Channels>\d)A*),(?<Serial>[^,]+),(?<Version>[^,]+)";
        /// <summary>
        /// Compared as a System.Version, so each dotted part is a number: "4.10" passes because 10
        /// exceeds 6, while "4.5" and "3.99" are rejected.
        /// </summary>
        public static readonly Version MinimumVersion = new Version("4.06");

        /// <summary>
        /// Carries one transfer request into the worker and its outcome back out; DoWork hands the
        /// same instance to RunWorkerCompleted through e.Result.
        /// </summary>
        public class TransferInfo
        {
            public TransferInfo(bool fromDso, string remoteInterface)
            {
                this.FromDso = fromDso;
                this.RemoteInterface = remoteInterface;
                // Stays None until Transfer records a success or ReportFailure records a failure.
                this.Result = TransferResult.None;
                this.Points = null;
            }

            public string RemoteInterface { get; private set; }
            public bool FromDso { get; private set; }
            public TransferResult Result { get; set; }
            public Point[][] Points { get; set; }
            public MaskArea[] MaskAreas { get; set; }
        }

        /// <summary>
        /// Serves both as the progress state passed to ReportProgress and as the failure code
        /// returned by Transfer.
        /// </summary>
        public enum ProgressMessages
        {
            REMOTE_STATUS_INIT,
            REMOTE_STATUS_CONNECTED,
            REMOTE_STATUS_TRANSFERING,
            REMOTE_STATUS_COMPLETE,
            REMOTE_STATUS_CANCELLED,
            REMOTE_STATUS_NOT_FOUND,
            REMOTE_STATUS_COM_ERROR,
            REMOTE_STATUS_VER_ERROR,
        }
        
        public RemoteTransferForm()
        {
            InitializeComponent();
            var setting = Properties.Settings.Default;
            UpdateInterfaceText();
            // Both buttons are set from one saved flag, so exactly one of them starts checked.
            this.dsoToPcRadioButton.Checked = setting.TrasferFromDso;
            this.pcToDsoradioButton.Checked = !setting.TrasferFromDso;
        }

        /// <summary>
        /// With no MaskAreas there is nothing to send, so the PC-to-instrument direction is
        /// disabled and receiving is forced. The return value is whatever RunWorkerCompleted
        /// stored, or the default TransferResult if the dialog closes before a transfer finishes.
        /// </summary>
        public TransferResult ShowTransferDialog()
        {
            if (this.MaskAreas == null)
            {
                this.pcToDsoradioButton.Enabled = false;
                this.dsoToPcRadioButton.Checked = true;
            }
            else
            {
                this.pcToDsoradioButton.Enabled = true;
            }
            ShowDialog();
            return this.TransferResult;
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            // The chosen direction is written to the settings first, and TransferInfo takes it
            // from there rather than from the buttons.
            setting.TrasferFromDso = dsoToPcRadioButton.Checked;
            this.directionPanel.Visible = false;
            // Disabling Start stops a second RunWorkerAsync while the worker is busy, which
            // BackgroundWorker rejects with an exception.
            this.startButton.Enabled = false;
            this.progressBar.Visible = true;
            string connectParameter = string.Empty;
            switch (setting.RemoteInterface)
            {
                case RemoteInterfaces.USB:
                    connectParameter = "USB";
                    break;
                case RemoteInterfaces.TCP:
                    connectParameter = string.Format("TCP,{0}", setting.TcpHost);
                    break;
                default:
                    break;
            }
            var transferInfo = new TransferInfo(setting.TrasferFromDso, connectParameter);
            transferInfo.MaskAreas = this.MaskAreas;
            this.backgroundWorker.RunWorkerAsync(transferInfo);
        }

        private void RemoteTransferForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close during a transfer is postponed: the close is cancelled, Cancel is greyed out
            // and cancellation is requested. RunWorkerCompleted later calls Close again. By then
            // the worker is no longer busy, so the form closes.
            if(this.backgroundWorker.IsBusy)
            {
                this.cancelButton.Enabled = false;
                e.Cancel = true;    // Cancel unless target is not working
                this.backgroundWorker.CancelAsync();
            }
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var transferInfo = e.Argument as TransferInfo;
            // Result is set before the null check, so the completion handler receives the argument
            // object on every path.
            e.Result = transferInfo;
            if (transferInfo == null)
            {
                return;
            }

            var setting = Properties.Settings.Default;
            ProgressMessages? failure = null;
            bool connect = false;
            ScopeController controller = null;
            try
            {
                this.backgroundWorker.ReportProgress(20, ProgressMessages.REMOTE_STATUS_INIT);
                controller = new ScopeController();
                // A false result is not acted on here; Transfer turns it into
                // REMOTE_STATUS_NOT_FOUND.
                connect = controller.Connect(transferInfo.RemoteInterface, 5000);
                this.backgroundWorker.ReportProgress(40, ProgressMessages.REMOTE_STATUS_CONNECTED);

                failure = this.Transfer(controller, connect, transferInfo);
            }
            finally
            {
                // Runs even if Transfer throws, so a connected instrument is sent *IDN? and GTL
                // and then disconnected.
                if (connect && controller != null)
                {
                    controller.SendQuery("*IDN?");
                    controller.SendCommand("GTL");
                    controller.Disconnect();
                    controller = null;
                }
            }

            // Failures are reported only after the connection has been closed.
            if (failure.HasValue)
            {
                this.ReportFailure(transferInfo, failure.Value);
            }
        }

        /// <summary>
        /// Returns null on success or a failure code otherwise. Checks run in a fixed order, each
        /// returning early: connection, cancellation, identity, version, then the transfer itself.
        /// </summary>
        private ProgressMessages? Transfer(ScopeController controller, bool connect, TransferInfo transferInfo)
        {
            bool result = false;

            if (!connect)
            {
                return ProgressMessages.REMOTE_STATUS_NOT_FOUND;
            }

            if (this.backgroundWorker.CancellationPending)
            {
                return ProgressMessages.REMOTE_STATUS_CANCELLED;
            }

            var idnResponse = controller.SendQuery("*IDN?");
            var idnRegex = new Regex(IdnRegexPattern);
            var idnMatch = idnRegex.Match(idnResponse);
            // Only series DS-55 and DS-56 are accepted. An identity such as
            // "TALVOLIA,DS-5724,X,4.06" matches the pattern but yields DS-57, so it is reported as
            // not found.
            if (!idnMatch.Success ||
                !(idnMatch.Groups["Series"].Value.Equals("DS-55") || idnMatch.Groups["Series"].Value.Equals("DS-56")))
            {
                return ProgressMessages.REMOTE_STATUS_NOT_FOUND;
            }

            var dsoVersion = idnMatch.Groups["Version"].Value;
            // A version string of exactly TRUNK skips the minimum-version check.
            if (!dsoVersion.Equals("TRUNK"))
            {
                try
                {
                    // Version throws ArgumentException for a single part such as "4",
                    // FormatException for text such as "4.x" and OverflowException for parts too
                    // large for int; each one becomes a version error.
                    var ver = new Version(dsoVersion);
                    if (MinimumVersion > ver)
                    {
                        return ProgressMessages.REMOTE_STATUS_VER_ERROR;
                    }
                }
                catch (ArgumentException)
                {
                    return ProgressMessages.REMOTE_STATUS_VER_ERROR;
                }
                catch (FormatException)
                {
                    return ProgressMessages.REMOTE_STATUS_VER_ERROR;
                }
                catch (OverflowException)
                {
                    return ProgressMessages.REMOTE_STATUS_VER_ERROR;
                }
            }

            if (transferInfo.FromDso)
            {
                this.backgroundWorker.ReportProgress(80, ProgressMessages.REMOTE_STATUS_TRANSFERING);
                var bytes = controller.SendQueryBytes("DMSK?");
                if (bytes == null)
                {
                    return ProgressMessages.REMOTE_STATUS_COM_ERROR;
                }

                if (this.backgroundWorker.CancellationPending)
                {
                    return ProgressMessages.REMOTE_STATUS_CANCELLED;
                }

                Point[][] points;
                // The second output of Recall is discarded. Cancellation is checked before the
                // parse result, so a cancel requested in the meantime takes precedence over a
                // parse failure.
                result = Setup.Recall(bytes, out points, out _);
                if (this.backgroundWorker.CancellationPending)
                {
                    return ProgressMessages.REMOTE_STATUS_CANCELLED;
                }
                if (!result)
                {
                    return ProgressMessages.REMOTE_STATUS_COM_ERROR;
                }

                transferInfo.Result = TransferResult.ReceiveOK;
                transferInfo.Points = points;
                this.backgroundWorker.ReportProgress(100, ProgressMessages.REMOTE_STATUS_COMPLETE);
                // The worker pauses 100 ms after reporting completion, which delays
                // RunWorkerCompleted and the Close it calls.
                System.Threading.Thread.Sleep(100);
            }
            else
            {
                byte[] data;
                Setup.Save(out data, transferInfo.MaskAreas, null);
                if (this.backgroundWorker.CancellationPending)
                {
                    return ProgressMessages.REMOTE_STATUS_CANCELLED;
                }

                this.backgroundWorker.ReportProgress(80, ProgressMessages.REMOTE_STATUS_TRANSFERING);
                // Cancellation is checked before the send result, so a cancelled send reports
                // Cancelled even if the send failed.
                result = controller.SendCommandBytes("DMSK", data);
                if (this.backgroundWorker.CancellationPending)
                {
                    return ProgressMessages.REMOTE_STATUS_CANCELLED;
                }
                if (!result)
                {
                    return ProgressMessages.REMOTE_STATUS_COM_ERROR;
                }

                // Points stays null for a send.
                transferInfo.Result = TransferResult.SendOK;
                this.backgroundWorker.ReportProgress(100, ProgressMessages.REMOTE_STATUS_COMPLETE);
            }
            return null;
        }

        /// <summary>
        /// Reports the failure with progress 0, which empties the bar, and maps it onto
        /// TransferResult; every code that Transfer can return has a case.
        /// </summary>
        private void ReportFailure(TransferInfo transferInfo, ProgressMessages failure)
        {
            this.backgroundWorker.ReportProgress(0, failure);
            switch (failure)
            {
                case ProgressMessages.REMOTE_STATUS_CANCELLED:
                    transferInfo.Result = TransferResult.Cancelled;
                    break;
                case ProgressMessages.REMOTE_STATUS_NOT_FOUND:
                    transferInfo.Result = TransferResult.ConnectionFailed;
                    break;
                case ProgressMessages.REMOTE_STATUS_COM_ERROR:
                    transferInfo.Result = TransferResult.CommunicationError;
                    break;
                case ProgressMessages.REMOTE_STATUS_VER_ERROR:
                    transferInfo.Result = TransferResult.VersionError;
                    break;
                default:
                    break;
            }
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. Points and TransferResult are copied only when
        /// the worker returned its TransferInfo.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var transfer = e.Result as TransferInfo;
            if (transfer != null)
            {
                this.Points = transfer.Points;
                this.TransferResult = transfer.Result;
            }
            Close();
        }

        public TransferResult TransferResult { get; private set; }

        public Point[][] Points { get; private set; }

        /// <summary>
        /// Input set by the caller before ShowTransferDialog; null disables sending to the
        /// instrument.
        /// </summary>
        public MaskArea[] MaskAreas { get; set; }

        /// <summary>
        /// Runs on the UI thread. Each code picks a resource string, and the not-found message is
        /// formatted with the model name resource.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var statusMessage = string.Empty;
            switch ((ProgressMessages)e.UserState)
            {
                case ProgressMessages.REMOTE_STATUS_INIT:
                    statusMessage = Properties.Resources.REMOTE_STATUS_INIT;
                    break;
                case ProgressMessages.REMOTE_STATUS_CONNECTED:
                    statusMessage = Properties.Resources.REMOTE_STATUS_CONNECTED;
                    break;
                case ProgressMessages.REMOTE_STATUS_TRANSFERING:
                    statusMessage = Properties.Resources.REMOTE_STATUS_TRANSFERING;
                    break;
                case ProgressMessages.REMOTE_STATUS_COMPLETE:
                    statusMessage = Properties.Resources.REMOTE_STATUS_COMPLETE;
                    break;
                case ProgressMessages.REMOTE_STATUS_CANCELLED:
                    statusMessage = Properties.Resources.REMOTE_STATUS_CANCELLED;
                    break;
                case ProgressMessages.REMOTE_STATUS_NOT_FOUND:
                    statusMessage = string.Format(Properties.Resources.REMOTE_STATUS_NOT_FOUND, Properties.Resources.DSO_MODEL_NAME);
                    break;
                case ProgressMessages.REMOTE_STATUS_COM_ERROR:
                    statusMessage = Properties.Resources.REMOTE_STATUS_COM_ERROR;
                    break;
                case ProgressMessages.REMOTE_STATUS_VER_ERROR:
                    statusMessage = Properties.Resources.REMOTE_STATUS_VER_ERROR;
                    break;
                default:
                    break;
            }
            this.messageLabel.Text = statusMessage;
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void changeButton_Click(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            // The dialog is seeded from the current settings. On OK both values are written back,
            // and Host is empty when the entered text failed the address check.
            using (var interfaceDialog = new RemoteInterfaceForm(setting.RemoteInterface, setting.TcpHost))
            {
                if (interfaceDialog.ShowDialog() == DialogResult.OK)
                {
                    setting.RemoteInterface = interfaceDialog.RemoteInterface;
                    setting.TcpHost = interfaceDialog.Host;
                    this.UpdateInterfaceText();
                }
            }
        }

        private void UpdateInterfaceText()
        {
            var setting = Properties.Settings.Default;
            // Any interface other than USB is shown as TCP/IP.
            if (setting.RemoteInterface == RemoteInterfaces.USB)
            {
                this.interfaceTextBox.Text = "USB";
            }
            else
            {
                this.interfaceTextBox.Text = "TCP/IP";
            }
        }

        #region コードで生成

#pragma warning disable 0169

        /// <summary>
        /// The designer enables progress reporting and cancellation on this worker; ReportProgress
        /// and CancelAsync rely on those settings.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Panel directionPanel;
        private System.Windows.Forms.RadioButton pcToDsoradioButton;
        private System.Windows.Forms.RadioButton dsoToPcRadioButton;
        private System.Windows.Forms.Button changeButton;
        private System.Windows.Forms.TextBox interfaceTextBox;
        private System.Windows.Forms.Label interfaceLabel;
        private System.Windows.Forms.Label directionLabel;

#pragma warning restore 0169

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteTransferForm));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.startButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.messageLabel = new System.Windows.Forms.Label();
            this.directionPanel = new System.Windows.Forms.Panel();
            this.directionLabel = new System.Windows.Forms.Label();
            this.interfaceTextBox = new System.Windows.Forms.TextBox();
            this.interfaceLabel = new System.Windows.Forms.Label();
            this.changeButton = new System.Windows.Forms.Button();
            this.pcToDsoradioButton = new System.Windows.Forms.RadioButton();
            this.dsoToPcRadioButton = new System.Windows.Forms.RadioButton();
            this.directionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // startButton
            // 
            this.startButton.AccessibleDescription = null;
            this.startButton.AccessibleName = null;
            resources.ApplyResources(this.startButton, "startButton");
            this.startButton.BackgroundImage = null;
            this.startButton.Font = null;
            this.startButton.Name = "startButton";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackgroundImage = null;
            this.progressBar.Font = null;
            this.progressBar.Name = "progressBar";
            // 
            // messageLabel
            // 
            this.messageLabel.AccessibleDescription = null;
            this.messageLabel.AccessibleName = null;
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Font = null;
            this.messageLabel.Name = "messageLabel";
            // 
            // directionPanel
            // 
            this.directionPanel.AccessibleDescription = null;
            this.directionPanel.AccessibleName = null;
            resources.ApplyResources(this.directionPanel, "directionPanel");
            this.directionPanel.BackgroundImage = null;
            this.directionPanel.Controls.Add(this.directionLabel);
            this.directionPanel.Controls.Add(this.interfaceTextBox);
            this.directionPanel.Controls.Add(this.interfaceLabel);
            this.directionPanel.Controls.Add(this.changeButton);
            this.directionPanel.Controls.Add(this.pcToDsoradioButton);
            this.directionPanel.Controls.Add(this.dsoToPcRadioButton);
            this.directionPanel.Font = null;
            this.directionPanel.Name = "directionPanel";
            // 
            // directionLabel
            // 
            this.directionLabel.AccessibleDescription = null;
            this.directionLabel.AccessibleName = null;
            resources.ApplyResources(this.directionLabel, "directionLabel");
            this.directionLabel.Font = null;
            this.directionLabel.Name = "directionLabel";
            // 
            // interfaceTextBox
            // 
            this.interfaceTextBox.AccessibleDescription = null;
            this.interfaceTextBox.AccessibleName = null;
            resources.ApplyResources(this.interfaceTextBox, "interfaceTextBox");
            this.interfaceTextBox.BackgroundImage = null;
            this.interfaceTextBox.Font = null;
            this.interfaceTextBox.Name = "interfaceTextBox";
            this.interfaceTextBox.ReadOnly = true;
            // 
            // interfaceLabel
            // 
            this.interfaceLabel.AccessibleDescription = null;
            this.interfaceLabel.AccessibleName = null;
            resources.ApplyResources(this.interfaceLabel, "interfaceLabel");
            this.interfaceLabel.Font = null;
            this.interfaceLabel.Name = "interfaceLabel";
            // 
            // changeButton
            // 
            this.changeButton.AccessibleDescription = null;
            this.changeButton.AccessibleName = null;
            resources.ApplyResources(this.changeButton, "changeButton");
            this.changeButton.BackgroundImage = null;
            this.changeButton.Font = null;
            this.changeButton.Name = "changeButton";
            this.changeButton.UseVisualStyleBackColor = true;
            this.changeButton.Click += new System.EventHandler(this.changeButton_Click);
            // 
            // pcToDsoradioButton
            // 
            this.pcToDsoradioButton.AccessibleDescription = null;
            this.pcToDsoradioButton.AccessibleName = null;
            resources.ApplyResources(this.pcToDsoradioButton, "pcToDsoradioButton");
            this.pcToDsoradioButton.BackgroundImage = null;
            this.pcToDsoradioButton.Font = null;
            this.pcToDsoradioButton.Name = "pcToDsoradioButton";
            this.pcToDsoradioButton.TabStop = true;
            this.pcToDsoradioButton.UseVisualStyleBackColor = true;
            // 
            // dsoToPcRadioButton
            // 
            this.dsoToPcRadioButton.AccessibleDescription = null;
            this.dsoToPcRadioButton.AccessibleName = null;
            resources.ApplyResources(this.dsoToPcRadioButton, "dsoToPcRadioButton");
            this.dsoToPcRadioButton.BackgroundImage = null;
            this.dsoToPcRadioButton.Font = null;
            this.dsoToPcRadioButton.Name = "dsoToPcRadioButton";
            this.dsoToPcRadioButton.TabStop = true;
            this.dsoToPcRadioButton.UseVisualStyleBackColor = true;
            // 
            // RemoteTransferForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.directionPanel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.startButton);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteTransferForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteTransferForm_FormClosing);
            this.directionPanel.ResumeLayout(false);
            this.directionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
