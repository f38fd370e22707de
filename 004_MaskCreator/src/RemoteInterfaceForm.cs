/*
 * Modal dialog that lets the user pick a USB or TCP remote interface and enter a host address for
 * TCP. The constructor seeds the radio buttons and the host from the caller's values. The shared
 * CheckedChanged handler enables the host fields only while TCP is selected. After the dialog
 * closes, the caller reads RemoteInterface and Host.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MaskCreator
{
    public class RemoteInterfaceForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        public RemoteInterfaceForm(RemoteInterfaces remoteInterface, string host)
        {
            InitializeComponent();

            usbRadioButton.Visible = true;
            usbRadioButton.Enabled = true;
            // The designer starts with USB checked; a TCP argument unchecks it here and TCP is
            // checked a few lines below.
            usbRadioButton.Checked = (remoteInterface == RemoteInterfaces.USB);
            tcpRadioButton.Visible = true;
            tcpRadioButton.Enabled = true;
            hostaddressBox.Visible = true;
            hostLabel.Visible = true;
            // If the argument is neither USB nor TCP, both buttons end up unchecked and
            // RemoteInterface reports USB.
            tcpRadioButton.Checked = (remoteInterface == RemoteInterfaces.TCP);

            this.Host = host;
        }
        public RemoteInterfaces RemoteInterface
        {
            get
            {
                if (this.tcpRadioButton.Checked)
                {
                    return RemoteInterfaces.TCP;
                }
                else
                {
                    return RemoteInterfaces.USB;
                }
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
                Regex hostRegex = new Regex(@"(?<A1>\d{1,3})\.(?<A2>\d{1,3})\.(?<A3>\d{1,3})\.(?<A4>\d{1,3})");
                if (hostRegex.Match(value).Success)
                {
                    hostaddressBox.Text = value;
                }
                else
                {
                    hostaddressBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs on either change and reads only the
        /// TCP state.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            var enable = this.tcpRadioButton.Checked;
            this.hostaddressBox.Enabled = enable;
            this.hostLabel.Enabled = enable;
            this.ResumeLayout();
        }

        #region コードで生成

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private AddressBox hostaddressBox;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.RadioButton tcpRadioButton;
        private System.Windows.Forms.RadioButton usbRadioButton;
        private System.Windows.Forms.GroupBox remoteInterfaceGroupBox;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteInterfaceForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.hostLabel = new System.Windows.Forms.Label();
            this.tcpRadioButton = new System.Windows.Forms.RadioButton();
            this.usbRadioButton = new System.Windows.Forms.RadioButton();
            this.remoteInterfaceGroupBox = new System.Windows.Forms.GroupBox();
            this.hostaddressBox = new MaskCreator.AddressBox();
            this.remoteInterfaceGroupBox.SuspendLayout();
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
            // usbRadioButton
            // 
            resources.ApplyResources(this.usbRadioButton, "usbRadioButton");
            this.usbRadioButton.Checked = true;
            this.usbRadioButton.Name = "usbRadioButton";
            this.usbRadioButton.TabStop = true;
            this.usbRadioButton.UseVisualStyleBackColor = true;
            this.usbRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // remoteInterfaceGroupBox
            // 
            this.remoteInterfaceGroupBox.Controls.Add(this.tcpRadioButton);
            this.remoteInterfaceGroupBox.Controls.Add(this.hostaddressBox);
            this.remoteInterfaceGroupBox.Controls.Add(this.usbRadioButton);
            this.remoteInterfaceGroupBox.Controls.Add(this.hostLabel);
            resources.ApplyResources(this.remoteInterfaceGroupBox, "remoteInterfaceGroupBox");
            this.remoteInterfaceGroupBox.Name = "remoteInterfaceGroupBox";
            this.remoteInterfaceGroupBox.TabStop = false;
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
            this.Controls.Add(this.remoteInterfaceGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteInterfaceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.remoteInterfaceGroupBox.ResumeLayout(false);
            this.remoteInterfaceGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
