/*
 * A Windows Forms control that shows a scope's colors as clickable swatch panels and converts them
 * to and from an ArgbSetup. Reading Setup packs each swatch's BackColor into an ARGB integer.
 * Writing Setup paints the swatches and, from the length of the channel array, decides whether two
 * or four channel swatches are shown. Clicking a swatch edits only that panel, so changes reach an
 * ArgbSetup only when Setup is read again. The numChannels field, set by the setter, decides how
 * many channel colors the getter returns and which defaults Reset applies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ScopeViewer {
    /// <summary>
    /// Panel for viewing and editing color schemes.
    /// </summary>
    public class ColorSchemePanel : UserControl {
        public ColorSchemePanel() {
            // Builds the swatches and wires their Click events before any Setup value can be
            // applied to them.
            InitializeComponent();
        }

        /// <summary>
        /// Complete existing argb setup for this panel.
        /// </summary>
        public ArgbSetup Setup {
            get {
                // Channels 1 and 2 are always returned. Channels 3 and 4 are added only when
                // numChannels is 4, so a new panel whose Setup was never set returns two channel
                // colors.
                List<Int32> channelArgb = new List<Int32>();
                channelArgb.AddRange(new Int32[] { ch1ColorPanel.BackColor.ToArgb(), ch2ColorPanel.BackColor.ToArgb() } );
                if( numChannels == 4 ) {
                    channelArgb.AddRange(new Int32[] { ch3ColorPanel.BackColor.ToArgb(), ch4ColorPanel.BackColor.ToArgb() });
                }
                return new ArgbSetup(foreColorPanel.BackColor.ToArgb(),
                    gridLinesPanel.BackColor.ToArgb(), backColorPanel.BackColor.ToArgb(), cursorsColorPanel.BackColor.ToArgb(), channelArgb.ToArray());
            }
            set {
                backColorPanel.BackColor = Color.FromArgb( value.BackArgb );
                foreColorPanel.BackColor = Color.FromArgb( value.ForeArgb );
                gridLinesPanel.BackColor = Color.FromArgb( value.GridArgb );
                cursorsColorPanel.BackColor = Color.FromArgb(value.CursorsArgb);

                // A null channel array leaves numChannels and the channel swatches as they were.
                if( value.ChannelArgb != null ) {
                    numChannels = value.ChannelArgb.Length;
                    
                    ch1ColorLabel.Visible = true;
                    ch1ColorPanel.Visible = true;
                    ch1ColorPanel.BackColor = Color.FromArgb( value.ChannelArgb[ 0 ] );
                    ch2ColorLabel.Visible = true;
                    ch2ColorPanel.Visible = true;
                    ch2ColorPanel.BackColor = Color.FromArgb( value.ChannelArgb[ 1 ] );
                    // Any length other than 4 fills only the first two swatches. For example, a
                    // 4-element array shows and fills all four swatches, and a later get returns
                    // those four values.
                    if( numChannels == 4 ) {
                        ch3ColorLabel.Visible = true;
                        ch3ColorPanel.Visible = true;
                        ch3ColorPanel.BackColor = Color.FromArgb( value.ChannelArgb[ 2 ] );
                        ch4ColorLabel.Visible = true;
                        ch4ColorPanel.Visible = true;
                        ch4ColorPanel.BackColor = Color.FromArgb( value.ChannelArgb[ 3 ] );
                    }
                }
            }
        }

        /// <summary>
        /// Reset colors to defaults of this panel.
        /// </summary>
        public void Reset() {
            ArgbSetup defaultArgbSetup = new ArgbSetup();
            // Keeps the current channel count: a four-channel panel gets ArgbSetup.ChannelArgb4 in
            // place of the default array, so Reset does not fall back to two channels.
            if( numChannels == 4 ) {
                defaultArgbSetup.ChannelArgb = ArgbSetup.ChannelArgb4;
            }
            // Assigning through Setup re-applies swatch colors, visibility and numChannels.
            Setup = defaultArgbSetup;
        }

        /// <summary>
        /// Handles Click for all eight swatch panels. The dialog opens on the panel's current
        /// color, and on cancel the panel is left unchanged.
        /// </summary>
        private void colorPanel_Click(object sender, EventArgs e) {
            Panel panel = sender as Panel;
            if( panel != null ) {
                using( ColorDialog cd = new ColorDialog() ) {
                    cd.Color = panel.BackColor;
                    cd.FullOpen = true;
                    if( cd.ShowDialog() == DialogResult.OK ) {
                        panel.BackColor = cd.Color;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox generalGroupBox;
        private System.Windows.Forms.Panel foreColorPanel;
        private System.Windows.Forms.Panel backColorPanel;
        private System.Windows.Forms.Label foreColorLabel;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.GroupBox gridAreaGroupBox;
        private System.Windows.Forms.Panel cursorsColorPanel;
        private System.Windows.Forms.Panel gridLinesPanel;
        private System.Windows.Forms.Label gridLinesColorLabel;
        private System.Windows.Forms.Label cursorColorLabel;
        private System.Windows.Forms.GroupBox tracesGroupBox;
        private System.Windows.Forms.Panel ch2ColorPanel;
        private System.Windows.Forms.Label ch1ColorLabel;
        private System.Windows.Forms.Label ch2ColorLabel;
        /// <summary>
        /// Stays 0 until Setup is given a non-null channel array.
        /// </summary>
        int numChannels;
        private System.Windows.Forms.Panel ch1ColorPanel;
        private System.Windows.Forms.Panel ch4ColorPanel;
        private System.Windows.Forms.Label ch3ColorLabel;
        private System.Windows.Forms.Label ch4ColorLabel;
        private System.Windows.Forms.Panel ch3ColorPanel;

        /// <summary>
        /// Position, size and text for each control come from the resource file under the control's
        /// name.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSchemePanel));
			this.generalGroupBox = new System.Windows.Forms.GroupBox();
			this.foreColorPanel = new System.Windows.Forms.Panel();
			this.backColorPanel = new System.Windows.Forms.Panel();
			this.foreColorLabel = new System.Windows.Forms.Label();
			this.backColorLabel = new System.Windows.Forms.Label();
			this.gridAreaGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorsColorPanel = new System.Windows.Forms.Panel();
			this.gridLinesPanel = new System.Windows.Forms.Panel();
			this.gridLinesColorLabel = new System.Windows.Forms.Label();
			this.cursorColorLabel = new System.Windows.Forms.Label();
			this.tracesGroupBox = new System.Windows.Forms.GroupBox();
			this.ch4ColorPanel = new System.Windows.Forms.Panel();
			this.ch3ColorLabel = new System.Windows.Forms.Label();
			this.ch4ColorLabel = new System.Windows.Forms.Label();
			this.ch3ColorPanel = new System.Windows.Forms.Panel();
			this.ch2ColorPanel = new System.Windows.Forms.Panel();
			this.ch1ColorLabel = new System.Windows.Forms.Label();
			this.ch2ColorLabel = new System.Windows.Forms.Label();
			this.ch1ColorPanel = new System.Windows.Forms.Panel();
			this.generalGroupBox.SuspendLayout();
			this.gridAreaGroupBox.SuspendLayout();
			this.tracesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// generalGroupBox
			// 
			this.generalGroupBox.Controls.Add(this.foreColorPanel);
			this.generalGroupBox.Controls.Add(this.backColorPanel);
			this.generalGroupBox.Controls.Add(this.foreColorLabel);
			this.generalGroupBox.Controls.Add(this.backColorLabel);
			resources.ApplyResources(this.generalGroupBox, "generalGroupBox");
			this.generalGroupBox.Name = "generalGroupBox";
			this.generalGroupBox.TabStop = false;
			// 
			// foreColorPanel
			// 
			this.foreColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.foreColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.foreColorPanel, "foreColorPanel");
			this.foreColorPanel.Name = "foreColorPanel";
			this.foreColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// backColorPanel
			// 
			this.backColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.backColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.backColorPanel, "backColorPanel");
			this.backColorPanel.Name = "backColorPanel";
			this.backColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// foreColorLabel
			// 
			resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
			this.foreColorLabel.Name = "foreColorLabel";
			// 
			// backColorLabel
			// 
			resources.ApplyResources(this.backColorLabel, "backColorLabel");
			this.backColorLabel.Name = "backColorLabel";
			// 
			// gridAreaGroupBox
			// 
			this.gridAreaGroupBox.Controls.Add(this.cursorsColorPanel);
			this.gridAreaGroupBox.Controls.Add(this.gridLinesPanel);
			this.gridAreaGroupBox.Controls.Add(this.gridLinesColorLabel);
			this.gridAreaGroupBox.Controls.Add(this.cursorColorLabel);
			resources.ApplyResources(this.gridAreaGroupBox, "gridAreaGroupBox");
			this.gridAreaGroupBox.Name = "gridAreaGroupBox";
			this.gridAreaGroupBox.TabStop = false;
			// 
			// cursorsColorPanel
			// 
			this.cursorsColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cursorsColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cursorsColorPanel, "cursorsColorPanel");
			this.cursorsColorPanel.Name = "cursorsColorPanel";
			this.cursorsColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// gridLinesPanel
			// 
			this.gridLinesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridLinesPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.gridLinesPanel, "gridLinesPanel");
			this.gridLinesPanel.Name = "gridLinesPanel";
			this.gridLinesPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// gridLinesColorLabel
			// 
			resources.ApplyResources(this.gridLinesColorLabel, "gridLinesColorLabel");
			this.gridLinesColorLabel.Name = "gridLinesColorLabel";
			// 
			// cursorColorLabel
			// 
			resources.ApplyResources(this.cursorColorLabel, "cursorColorLabel");
			this.cursorColorLabel.Name = "cursorColorLabel";
			// 
			// tracesGroupBox
			// 
			this.tracesGroupBox.Controls.Add(this.ch4ColorPanel);
			this.tracesGroupBox.Controls.Add(this.ch3ColorLabel);
			this.tracesGroupBox.Controls.Add(this.ch4ColorLabel);
			this.tracesGroupBox.Controls.Add(this.ch3ColorPanel);
			this.tracesGroupBox.Controls.Add(this.ch2ColorPanel);
			this.tracesGroupBox.Controls.Add(this.ch1ColorLabel);
			this.tracesGroupBox.Controls.Add(this.ch2ColorLabel);
			this.tracesGroupBox.Controls.Add(this.ch1ColorPanel);
			resources.ApplyResources(this.tracesGroupBox, "tracesGroupBox");
			this.tracesGroupBox.Name = "tracesGroupBox";
			this.tracesGroupBox.TabStop = false;
			// 
			// ch4ColorPanel
			// 
			this.ch4ColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ch4ColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.ch4ColorPanel, "ch4ColorPanel");
			this.ch4ColorPanel.Name = "ch4ColorPanel";
			this.ch4ColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// ch3ColorLabel
			// 
			resources.ApplyResources(this.ch3ColorLabel, "ch3ColorLabel");
			this.ch3ColorLabel.Name = "ch3ColorLabel";
			// 
			// ch4ColorLabel
			// 
			resources.ApplyResources(this.ch4ColorLabel, "ch4ColorLabel");
			this.ch4ColorLabel.Name = "ch4ColorLabel";
			// 
			// ch3ColorPanel
			// 
			this.ch3ColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ch3ColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.ch3ColorPanel, "ch3ColorPanel");
			this.ch3ColorPanel.Name = "ch3ColorPanel";
			this.ch3ColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// ch2ColorPanel
			// 
			this.ch2ColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ch2ColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.ch2ColorPanel, "ch2ColorPanel");
			this.ch2ColorPanel.Name = "ch2ColorPanel";
			this.ch2ColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// ch1ColorLabel
			// 
			resources.ApplyResources(this.ch1ColorLabel, "ch1ColorLabel");
			this.ch1ColorLabel.Name = "ch1ColorLabel";
			// 
			// ch2ColorLabel
			// 
			resources.ApplyResources(this.ch2ColorLabel, "ch2ColorLabel");
			this.ch2ColorLabel.Name = "ch2ColorLabel";
			// 
			// ch1ColorPanel
			// 
			this.ch1ColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ch1ColorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.ch1ColorPanel, "ch1ColorPanel");
			this.ch1ColorPanel.Name = "ch1ColorPanel";
			this.ch1ColorPanel.Click += new System.EventHandler(this.colorPanel_Click);
			// 
			// ColorSchemePanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.generalGroupBox);
			this.Controls.Add(this.gridAreaGroupBox);
			this.Controls.Add(this.tracesGroupBox);
			this.Name = "ColorSchemePanel";
			this.generalGroupBox.ResumeLayout(false);
			this.generalGroupBox.PerformLayout();
			this.gridAreaGroupBox.ResumeLayout(false);
			this.gridAreaGroupBox.PerformLayout();
			this.tracesGroupBox.ResumeLayout(false);
			this.tracesGroupBox.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
