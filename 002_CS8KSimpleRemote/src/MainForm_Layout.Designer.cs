namespace CS8KSimpleRemote {
	partial class MainForm {
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.scHorizontalBase = new System.Windows.Forms.SplitContainer();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tabWaveform = new System.Windows.Forms.TabPage();
			this.scWaveform = new System.Windows.Forms.SplitContainer();
			this.pnlWaveformFolder = new Talvolia.SelectFolderPanel();
			this.lblWaveformFolder = new System.Windows.Forms.Label();
			this.tcWaveform = new System.Windows.Forms.TabControl();
			this.tabSaveWaveform = new System.Windows.Forms.TabPage();
			this.butSaveWaveform = new System.Windows.Forms.Button();
			this.gbBINYT = new System.Windows.Forms.GroupBox();
			this.cbYT = new System.Windows.Forms.ComboBox();
			this.pnlAllYTChannels = new System.Windows.Forms.Panel();
			this.lblSEAll = new System.Windows.Forms.Label();
			this.cbSECurrAll = new System.Windows.Forms.CheckBox();
			this.lblSMUAll = new System.Windows.Forms.Label();
			this.cbSMUCurrAll = new System.Windows.Forms.CheckBox();
			this.cbSMUVoltAll = new System.Windows.Forms.CheckBox();
			this.butYTTitleReloadAll = new System.Windows.Forms.Button();
			this.lblGBAll = new System.Windows.Forms.Label();
			this.lblCurreneAll = new System.Windows.Forms.Label();
			this.lblVOLTAGEAll = new System.Windows.Forms.Label();
			this.lblDCAll = new System.Windows.Forms.Label();
			this.cbGBCurrAll = new System.Windows.Forms.CheckBox();
			this.cbDCCurrAll = new System.Windows.Forms.CheckBox();
			this.cbGBVoltAll = new System.Windows.Forms.CheckBox();
			this.cbDCVoltAll = new System.Windows.Forms.CheckBox();
			this.pnlDisplayedYTChannels = new System.Windows.Forms.Panel();
			this.lblSE = new System.Windows.Forms.Label();
			this.cbSECurrDisplayed = new System.Windows.Forms.CheckBox();
			this.lblSMU = new System.Windows.Forms.Label();
			this.cbSMUCurrDisplayed = new System.Windows.Forms.CheckBox();
			this.cbSMUVoltDisplayed = new System.Windows.Forms.CheckBox();
			this.lblGB = new System.Windows.Forms.Label();
			this.butYTTitleReloadDisplayed = new System.Windows.Forms.Button();
			this.lblCURRENT = new System.Windows.Forms.Label();
			this.lvlVOLTAGE = new System.Windows.Forms.Label();
			this.lblDC = new System.Windows.Forms.Label();
			this.cbGBCurrDisplayed = new System.Windows.Forms.CheckBox();
			this.cbDCCurrDisplayed = new System.Windows.Forms.CheckBox();
			this.cbGBVoltDisplayed = new System.Windows.Forms.CheckBox();
			this.cbDCVoltDisplayed = new System.Windows.Forms.CheckBox();
			this.pnlWaveformFilename = new Talvolia.FileNamePanel();
			this.lblWaveformFileheader = new System.Windows.Forms.Label();
			this.tabRecallWaveform = new System.Windows.Forms.TabPage();
			this.flvBinaryWaveform = new Talvolia.FileListView(this.components);
			this.pnlWaveformBottom = new System.Windows.Forms.Panel();
			this.butRecallWaveform = new System.Windows.Forms.Button();
			this.tabXYCSV = new System.Windows.Forms.TabPage();
			this.gbXYCSVTarget = new System.Windows.Forms.GroupBox();
			this.cbXYCSVConstant = new System.Windows.Forms.CheckBox();
			this.cbXYCSVSout = new System.Windows.Forms.CheckBox();
			this.cbXYCSVPout = new System.Windows.Forms.CheckBox();
			this.cbXYCSVMATH = new System.Windows.Forms.CheckBox();
			this.lblXYCSVSE = new System.Windows.Forms.Label();
			this.cbXYCSVSECurr = new System.Windows.Forms.CheckBox();
			this.lblXYCSVSMU = new System.Windows.Forms.Label();
			this.cbXYCSVSMUCurr = new System.Windows.Forms.CheckBox();
			this.cbXYCSVSMUVolt = new System.Windows.Forms.CheckBox();
			this.lblXYCSVGB = new System.Windows.Forms.Label();
			this.butXYCSVTitleReload = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblXYCSVDC = new System.Windows.Forms.Label();
			this.cbXYCSVGBCurr = new System.Windows.Forms.CheckBox();
			this.cbXYCSVDCCurr = new System.Windows.Forms.CheckBox();
			this.cbXYCSVGBVolt = new System.Windows.Forms.CheckBox();
			this.cbXYCSVDCVolt = new System.Windows.Forms.CheckBox();
			this.gbXYCSVFormat = new System.Windows.Forms.GroupBox();
			this.rbXYCSVExcel = new System.Windows.Forms.RadioButton();
			this.rbXYCSVCSV = new System.Windows.Forms.RadioButton();
			this.lblXYCSVFilename = new System.Windows.Forms.Label();
			this.butSaveXYCSV = new System.Windows.Forms.Button();
			this.gbXYCSVSecondaryIndex = new System.Windows.Forms.GroupBox();
			this.rbXYCSVSecondaryIndexSelected = new System.Windows.Forms.RadioButton();
			this.rbXYCSVSecondaryIndexALL = new System.Windows.Forms.RadioButton();
			this.vbXYCSVSecondaryIndex = new LANVOVIK.ValueBox();
			this.cbCondition = new System.Windows.Forms.CheckBox();
			this.pnlXYCSVFilename = new Talvolia.FileNamePanel();
			this.tabYTCSV = new System.Windows.Forms.TabPage();
			this.gbYTCSVFormat = new System.Windows.Forms.GroupBox();
			this.rbYTCSVExcel = new System.Windows.Forms.RadioButton();
			this.rbYTCSVCSV = new System.Windows.Forms.RadioButton();
			this.lblYTCSVFilename = new System.Windows.Forms.Label();
			this.butSaveYTCSV = new System.Windows.Forms.Button();
			this.gbYTCSVYT = new System.Windows.Forms.GroupBox();
			this.lblYTCSVSE = new System.Windows.Forms.Label();
			this.cbYTCSVSECurr = new System.Windows.Forms.CheckBox();
			this.lblYTCSVSMU = new System.Windows.Forms.Label();
			this.cbYTCSVSMUCurr = new System.Windows.Forms.CheckBox();
			this.cbYTCSVSMUVolt = new System.Windows.Forms.CheckBox();
			this.lvlYTCSVGB = new System.Windows.Forms.Label();
			this.butYTCSVTitleReload = new System.Windows.Forms.Button();
			this.lvlYTCSVCurr = new System.Windows.Forms.Label();
			this.lvlYTCSVVolt = new System.Windows.Forms.Label();
			this.lvlYTCSVDC = new System.Windows.Forms.Label();
			this.cbYTCSVGBCurr = new System.Windows.Forms.CheckBox();
			this.cbYTCSVDCCurr = new System.Windows.Forms.CheckBox();
			this.cbYTCSVGBVolt = new System.Windows.Forms.CheckBox();
			this.cbYTCSVDCVolt = new System.Windows.Forms.CheckBox();
			this.gbYTCSVTimeBase = new System.Windows.Forms.GroupBox();
			this.rbYTCSVTimeBaseTimeStamp = new System.Windows.Forms.RadioButton();
			this.rbYTCSVTimeBaseNumber = new System.Windows.Forms.RadioButton();
			this.gbYTCSVPrimaryIndex = new System.Windows.Forms.GroupBox();
			this.rbYTCSVPrimaryIndexRange = new System.Windows.Forms.RadioButton();
			this.vbYTCSVPrimaryIndexStart = new LANVOVIK.ValueBox();
			this.vbYTCSVPrimaryIndexEnd = new LANVOVIK.ValueBox();
			this.rbYTCSVPrimaryIndexSelected = new System.Windows.Forms.RadioButton();
			this.rbYTCSVPrimaryIndexALL = new System.Windows.Forms.RadioButton();
			this.vbYTCSVPrimaryIndex = new LANVOVIK.ValueBox();
			this.gbYTCSVSecondaryIndex = new System.Windows.Forms.GroupBox();
			this.rbYTCSVSecondaryIndexSelected = new System.Windows.Forms.RadioButton();
			this.rbYTCSVSecondaryIndexALL = new System.Windows.Forms.RadioButton();
			this.vbYTCSVSecondaryIndex = new LANVOVIK.ValueBox();
			this.pnlYTCSVFilename = new Talvolia.FileNamePanel();
			this.tabCVWaveform = new System.Windows.Forms.TabPage();
			this.scCVWaveform = new System.Windows.Forms.SplitContainer();
			this.pnlCVWaveformFolder = new Talvolia.SelectFolderPanel();
			this.lblCVWaveform = new System.Windows.Forms.Label();
			this.tcCVWaveform = new System.Windows.Forms.TabControl();
			this.tabCVSaveWaveform = new System.Windows.Forms.TabPage();
			this.pnlCVWaveformFilename = new Talvolia.FileNamePanel();
			this.btnCVWaveformSave = new System.Windows.Forms.Button();
			this.lblCVWaveformFilename = new System.Windows.Forms.Label();
			this.tabCVRecallWaveform = new System.Windows.Forms.TabPage();
			this.flvCVBinaryWaveform = new Talvolia.FileListView(this.components);
			this.pnlCVWaveformRecall = new System.Windows.Forms.Panel();
			this.btnCVWaveformRecall = new System.Windows.Forms.Button();
			this.tabCVExport = new System.Windows.Forms.TabPage();
			this.gbCVCSVReport = new System.Windows.Forms.GroupBox();
			this.cbCVCSVReportCondition = new System.Windows.Forms.CheckBox();
			this.gbCVCSVReportFormat = new System.Windows.Forms.GroupBox();
			this.rbCVCSVReportExcel = new System.Windows.Forms.RadioButton();
			this.rbCVCSVReportCSV = new System.Windows.Forms.RadioButton();
			this.btnCVSaveXYReport = new System.Windows.Forms.Button();
			this.lblCVCSVReportFilename = new System.Windows.Forms.Label();
			this.pnlCVCSVReportFilename = new Talvolia.FileNamePanel();
			this.cbCVCSVReportCgsCds = new System.Windows.Forms.CheckBox();
			this.gbCVCSVText = new System.Windows.Forms.GroupBox();
			this.lblCVCSVTextFilename = new System.Windows.Forms.Label();
			this.pnlCVCSVTextFilename = new Talvolia.FileNamePanel();
			this.gbCVCSVTextFormat = new System.Windows.Forms.GroupBox();
			this.rbCVCSVTextExcel = new System.Windows.Forms.RadioButton();
			this.rbCVCSVTextCSV = new System.Windows.Forms.RadioButton();
			this.lblCVCSVTextTarget = new System.Windows.Forms.Label();
			this.btnCVSaveXYText = new System.Windows.Forms.Button();
			this.cbCVCSVTextTarget = new System.Windows.Forms.ComboBox();
			this.cbCVCSVTextCondition = new System.Windows.Forms.CheckBox();
			this.tabSetup = new System.Windows.Forms.TabPage();
			this.scTemplate = new System.Windows.Forms.SplitContainer();
			this.lblTemplateFolder = new System.Windows.Forms.Label();
			this.pnlTemplateFolder = new Talvolia.SelectFolderPanel();
			this.tcTemplate = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.lblTemplateFileheader = new System.Windows.Forms.Label();
			this.pnlTemplateFilename = new Talvolia.FileNamePanel();
			this.tbReplaceComment = new System.Windows.Forms.TextBox();
			this.cbReplaceComment = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rbREPEAT = new System.Windows.Forms.RadioButton();
			this.rbSTOP = new System.Windows.Forms.RadioButton();
			this.rbSINGLE = new System.Windows.Forms.RadioButton();
			this.butSaveTemplate = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.flvTemplate = new Talvolia.FileListView(this.components);
			this.pnlTemplateBottom = new System.Windows.Forms.Panel();
			this.butEditTemplate = new System.Windows.Forms.Button();
			this.butRecallTemplate = new System.Windows.Forms.Button();
			this.tabReference = new System.Windows.Forms.TabPage();
			this.scReference = new System.Windows.Forms.SplitContainer();
			this.pnlReferenceFolder = new Talvolia.SelectFolderPanel();
			this.lblReferenceFolder = new System.Windows.Forms.Label();
			this.tcReference = new System.Windows.Forms.TabControl();
			this.tpRefCapture = new System.Windows.Forms.TabPage();
			this.vbReferenceSecondaryIndex = new LANVOVIK.ValueBox();
			this.butGetReference = new System.Windows.Forms.Button();
			this.pnlReferenceFilename = new Talvolia.FileNamePanel();
			this.tbFilename = new Talvolia.FilenameBox(this.components);
			this.filenameBox1 = new Talvolia.FilenameBox(this.components);
			this.filenameBox2 = new Talvolia.FilenameBox(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.lblReferenceHeader = new System.Windows.Forms.Label();
			this.tpRefApplyTo = new System.Windows.Forms.TabPage();
			this.flvReference = new Talvolia.FileListView(this.components);
			this.pnlReferenceBottom = new System.Windows.Forms.Panel();
			this.lblApplyTo = new System.Windows.Forms.Label();
			this.butRefToDisp = new System.Windows.Forms.Button();
			this.butRefToHigh = new System.Windows.Forms.Button();
			this.butRefToLow = new System.Windows.Forms.Button();
			this.butRefToMath = new System.Windows.Forms.Button();
			this.tabScreenCapture = new System.Windows.Forms.TabPage();
			this.scImage = new System.Windows.Forms.SplitContainer();
			this.lblImageFolder = new System.Windows.Forms.Label();
			this.pnlImageFolder = new Talvolia.SelectFolderPanel();
			this.tcImage = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.gbFormat = new System.Windows.Forms.GroupBox();
			this.rbJPEG = new System.Windows.Forms.RadioButton();
			this.rbPNG = new System.Windows.Forms.RadioButton();
			this.rbBMP = new System.Windows.Forms.RadioButton();
			this.gbBackground = new System.Windows.Forms.GroupBox();
			this.rbWhite = new System.Windows.Forms.RadioButton();
			this.rbBlack = new System.Windows.Forms.RadioButton();
			this.gbColor = new System.Windows.Forms.GroupBox();
			this.rbGray = new System.Windows.Forms.RadioButton();
			this.rbColor = new System.Windows.Forms.RadioButton();
			this.lblImageFileheader = new System.Windows.Forms.Label();
			this.cbCapturePopup = new System.Windows.Forms.CheckBox();
			this.pnlImageFilename = new Talvolia.FileNamePanel();
			this.butCaptureScreen = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.flvImage = new Talvolia.FileListView(this.components);
			this.pnlImageBottom = new System.Windows.Forms.Panel();
			this.butView = new System.Windows.Forms.Button();
			this.tabFILE = new System.Windows.Forms.TabPage();
			this.scFileHorizontal = new System.Windows.Forms.SplitContainer();
			this.scFileCS = new System.Windows.Forms.SplitContainer();
			this.pnlCSFolder = new LANVOVIK.WAVERUNNER.UTILITY.CSFolderPanel();
			this.pnlCSFolderLabel = new System.Windows.Forms.Panel();
			this.lblCSFolder = new System.Windows.Forms.Label();
			this.flvCSFile = new LANVOVIK.WAVERUNNER.UTILITY.CSFileListView(this.components);
			this.pnlCSFileFilter = new System.Windows.Forms.Panel();
			this.cbCSFileFilter = new Company.Windows.Forms.ComboBoxEx();
			this.pnlFileControl = new System.Windows.Forms.Panel();
			this.lblPCFolder = new System.Windows.Forms.Label();
			this.butUpload = new System.Windows.Forms.Button();
			this.butDownload = new System.Windows.Forms.Button();
			this.scFilePC = new System.Windows.Forms.SplitContainer();
			this.pnlPCFolder = new Talvolia.SelectFolderPanel();
			this.flvPCFile = new Talvolia.FileListView(this.components);
			this.tabConsole = new System.Windows.Forms.TabPage();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.lblMsec = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tbRecvPrefix = new System.Windows.Forms.TextBox();
			this.tbSendPrefix = new System.Windows.Forms.TextBox();
			this.cbRecvLog = new System.Windows.Forms.CheckBox();
			this.cbSendLog = new System.Windows.Forms.CheckBox();
			this.butDisconnect = new System.Windows.Forms.Button();
			this.butConnect = new System.Windows.Forms.Button();
			this.vbTimeout = new LANVOVIK.ValueBox();
			this.pnlConsole = new Talvolia.SimpleReadWritePanel();
			this.pnlLog = new Talvolia.LogPanel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tsTopMenu = new System.Windows.Forms.ToolStrip();
			this.lblIPAddress = new System.Windows.Forms.ToolStripLabel();
			this.tbIPAddress = new System.Windows.Forms.ToolStripTextBox();
			this.butTestConnection = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.lblMeasureMode = new System.Windows.Forms.ToolStripLabel();
			this.cbMeasMode = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.butHelp = new System.Windows.Forms.ToolStripButton();
			this.butAbout = new System.Windows.Forms.ToolStripButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.filenameBox23 = new Talvolia.FilenameBox(this.components);
			( ( System.ComponentModel.ISupportInitialize )( this.scHorizontalBase ) ).BeginInit();
			this.scHorizontalBase.Panel1.SuspendLayout();
			this.scHorizontalBase.Panel2.SuspendLayout();
			this.scHorizontalBase.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tabWaveform.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scWaveform ) ).BeginInit();
			this.scWaveform.Panel1.SuspendLayout();
			this.scWaveform.Panel2.SuspendLayout();
			this.scWaveform.SuspendLayout();
			this.tcWaveform.SuspendLayout();
			this.tabSaveWaveform.SuspendLayout();
			this.gbBINYT.SuspendLayout();
			this.pnlAllYTChannels.SuspendLayout();
			this.pnlDisplayedYTChannels.SuspendLayout();
			this.tabRecallWaveform.SuspendLayout();
			this.pnlWaveformBottom.SuspendLayout();
			this.tabXYCSV.SuspendLayout();
			this.gbXYCSVTarget.SuspendLayout();
			this.gbXYCSVFormat.SuspendLayout();
			this.gbXYCSVSecondaryIndex.SuspendLayout();
			this.tabYTCSV.SuspendLayout();
			this.gbYTCSVFormat.SuspendLayout();
			this.gbYTCSVYT.SuspendLayout();
			this.gbYTCSVTimeBase.SuspendLayout();
			this.gbYTCSVPrimaryIndex.SuspendLayout();
			this.gbYTCSVSecondaryIndex.SuspendLayout();
			this.tabCVWaveform.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scCVWaveform ) ).BeginInit();
			this.scCVWaveform.Panel1.SuspendLayout();
			this.scCVWaveform.Panel2.SuspendLayout();
			this.scCVWaveform.SuspendLayout();
			this.tcCVWaveform.SuspendLayout();
			this.tabCVSaveWaveform.SuspendLayout();
			this.tabCVRecallWaveform.SuspendLayout();
			this.pnlCVWaveformRecall.SuspendLayout();
			this.tabCVExport.SuspendLayout();
			this.gbCVCSVReport.SuspendLayout();
			this.gbCVCSVReportFormat.SuspendLayout();
			this.gbCVCSVText.SuspendLayout();
			this.gbCVCSVTextFormat.SuspendLayout();
			this.tabSetup.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scTemplate ) ).BeginInit();
			this.scTemplate.Panel1.SuspendLayout();
			this.scTemplate.Panel2.SuspendLayout();
			this.scTemplate.SuspendLayout();
			this.tcTemplate.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.pnlTemplateBottom.SuspendLayout();
			this.tabReference.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scReference ) ).BeginInit();
			this.scReference.Panel1.SuspendLayout();
			this.scReference.Panel2.SuspendLayout();
			this.scReference.SuspendLayout();
			this.tcReference.SuspendLayout();
			this.tpRefCapture.SuspendLayout();
			this.pnlReferenceFilename.SuspendLayout();
			this.tpRefApplyTo.SuspendLayout();
			this.pnlReferenceBottom.SuspendLayout();
			this.tabScreenCapture.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scImage ) ).BeginInit();
			this.scImage.Panel1.SuspendLayout();
			this.scImage.Panel2.SuspendLayout();
			this.scImage.SuspendLayout();
			this.tcImage.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.gbFormat.SuspendLayout();
			this.gbBackground.SuspendLayout();
			this.gbColor.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlImageBottom.SuspendLayout();
			this.tabFILE.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scFileHorizontal ) ).BeginInit();
			this.scFileHorizontal.Panel1.SuspendLayout();
			this.scFileHorizontal.Panel2.SuspendLayout();
			this.scFileHorizontal.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scFileCS ) ).BeginInit();
			this.scFileCS.Panel1.SuspendLayout();
			this.scFileCS.Panel2.SuspendLayout();
			this.scFileCS.SuspendLayout();
			this.pnlCSFolderLabel.SuspendLayout();
			this.pnlCSFileFilter.SuspendLayout();
			this.pnlFileControl.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.scFilePC ) ).BeginInit();
			this.scFilePC.Panel1.SuspendLayout();
			this.scFilePC.Panel2.SuspendLayout();
			this.scFilePC.SuspendLayout();
			this.tabConsole.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tsTopMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// scHorizontalBase
			// 
			resources.ApplyResources( this.scHorizontalBase, "scHorizontalBase" );
			this.scHorizontalBase.Name = "scHorizontalBase";
			// 
			// scHorizontalBase.Panel1
			// 
			this.scHorizontalBase.Panel1.Controls.Add( this.tcMain );
			// 
			// scHorizontalBase.Panel2
			// 
			this.scHorizontalBase.Panel2.Controls.Add( this.pnlLog );
			this.scHorizontalBase.TabStop = false;
			// 
			// tcMain
			// 
			resources.ApplyResources( this.tcMain, "tcMain" );
			this.tcMain.Controls.Add( this.tabWaveform );
			this.tcMain.Controls.Add( this.tabCVWaveform );
			this.tcMain.Controls.Add( this.tabSetup );
			this.tcMain.Controls.Add( this.tabReference );
			this.tcMain.Controls.Add( this.tabScreenCapture );
			this.tcMain.Controls.Add( this.tabFILE );
			this.tcMain.Controls.Add( this.tabConsole );
			this.tcMain.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "MainTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.tcMain.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.MainTabIndex;
			this.tcMain.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.tcMain_DrawItem );
			this.tcMain.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler( this.tcMain_Deselecting );
			// 
			// tabWaveform
			// 
			this.tabWaveform.Controls.Add( this.scWaveform );
			resources.ApplyResources( this.tabWaveform, "tabWaveform" );
			this.tabWaveform.Name = "tabWaveform";
			this.tabWaveform.UseVisualStyleBackColor = true;
			// 
			// scWaveform
			// 
			resources.ApplyResources( this.scWaveform, "scWaveform" );
			this.scWaveform.Name = "scWaveform";
			// 
			// scWaveform.Panel1
			// 
			this.scWaveform.Panel1.Controls.Add( this.pnlWaveformFolder );
			this.scWaveform.Panel1.Controls.Add( this.lblWaveformFolder );
			// 
			// scWaveform.Panel2
			// 
			this.scWaveform.Panel2.Controls.Add( this.tcWaveform );
			this.scWaveform.TabStop = false;
			// 
			// pnlWaveformFolder
			// 
			resources.ApplyResources( this.pnlWaveformFolder, "pnlWaveformFolder" );
			this.pnlWaveformFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlWaveformFolder.Name = "pnlWaveformFolder";
			this.pnlWaveformFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformFolder;
			this.pnlWaveformFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlWaveformFolder_PathChanged );
			// 
			// lblWaveformFolder
			// 
			resources.ApplyResources( this.lblWaveformFolder, "lblWaveformFolder" );
			this.lblWaveformFolder.Name = "lblWaveformFolder";
			// 
			// tcWaveform
			// 
			this.tcWaveform.Controls.Add( this.tabSaveWaveform );
			this.tcWaveform.Controls.Add( this.tabRecallWaveform );
			this.tcWaveform.Controls.Add( this.tabXYCSV );
			this.tcWaveform.Controls.Add( this.tabYTCSV );
			this.tcWaveform.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tcWaveform, "tcWaveform" );
			this.tcWaveform.Name = "tcWaveform";
			this.tcWaveform.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformTabIndex;
			// 
			// tabSaveWaveform
			// 
			resources.ApplyResources( this.tabSaveWaveform, "tabSaveWaveform" );
			this.tabSaveWaveform.Controls.Add( this.butSaveWaveform );
			this.tabSaveWaveform.Controls.Add( this.gbBINYT );
			this.tabSaveWaveform.Controls.Add( this.pnlWaveformFilename );
			this.tabSaveWaveform.Controls.Add( this.lblWaveformFileheader );
			this.tabSaveWaveform.Name = "tabSaveWaveform";
			this.tabSaveWaveform.UseVisualStyleBackColor = true;
			// 
			// butSaveWaveform
			// 
			resources.ApplyResources( this.butSaveWaveform, "butSaveWaveform" );
			this.butSaveWaveform.Name = "butSaveWaveform";
			this.toolTip1.SetToolTip( this.butSaveWaveform, resources.GetString( "butSaveWaveform.ToolTip" ) );
			this.butSaveWaveform.UseVisualStyleBackColor = true;
			this.butSaveWaveform.Click += new System.EventHandler( this.butSaveWaveform_Click );
			// 
			// gbBINYT
			// 
			this.gbBINYT.Controls.Add( this.cbYT );
			this.gbBINYT.Controls.Add( this.pnlAllYTChannels );
			this.gbBINYT.Controls.Add( this.pnlDisplayedYTChannels );
			resources.ApplyResources( this.gbBINYT, "gbBINYT" );
			this.gbBINYT.Name = "gbBINYT";
			this.gbBINYT.TabStop = false;
			// 
			// cbYT
			// 
			this.cbYT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbYT.FormattingEnabled = true;
			this.cbYT.Items.AddRange( new object[] {
            resources.GetString( "cbYT.Items" ),
            resources.GetString( "cbYT.Items1" ),
            resources.GetString( "cbYT.Items2" )} );
			resources.ApplyResources( this.cbYT, "cbYT" );
			this.cbYT.Name = "cbYT";
			this.cbYT.SelectedIndexChanged += new System.EventHandler( this.cbYT_SelectedIndexChanged );
			// 
			// pnlAllYTChannels
			// 
			this.pnlAllYTChannels.Controls.Add( this.lblSEAll );
			this.pnlAllYTChannels.Controls.Add( this.cbSECurrAll );
			this.pnlAllYTChannels.Controls.Add( this.lblSMUAll );
			this.pnlAllYTChannels.Controls.Add( this.cbSMUCurrAll );
			this.pnlAllYTChannels.Controls.Add( this.cbSMUVoltAll );
			this.pnlAllYTChannels.Controls.Add( this.butYTTitleReloadAll );
			this.pnlAllYTChannels.Controls.Add( this.lblGBAll );
			this.pnlAllYTChannels.Controls.Add( this.lblCurreneAll );
			this.pnlAllYTChannels.Controls.Add( this.lblVOLTAGEAll );
			this.pnlAllYTChannels.Controls.Add( this.lblDCAll );
			this.pnlAllYTChannels.Controls.Add( this.cbGBCurrAll );
			this.pnlAllYTChannels.Controls.Add( this.cbDCCurrAll );
			this.pnlAllYTChannels.Controls.Add( this.cbGBVoltAll );
			this.pnlAllYTChannels.Controls.Add( this.cbDCVoltAll );
			resources.ApplyResources( this.pnlAllYTChannels, "pnlAllYTChannels" );
			this.pnlAllYTChannels.Name = "pnlAllYTChannels";
			resources.ApplyResources( this.lblSEAll, "lblSEAll" );
			this.lblSEAll.Name = "lblSEAll";
			resources.ApplyResources( this.cbSECurrAll, "cbSECurrAll" );
			this.cbSECurrAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTSECurr;
			this.cbSECurrAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTSECurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbSECurrAll.Name = "cbSECurrAll";
			this.cbSECurrAll.UseVisualStyleBackColor = true;
			// 
			// lblSMUAll
			// 
			resources.ApplyResources( this.lblSMUAll, "lblSMUAll" );
			this.lblSMUAll.Name = "lblSMUAll";
			// 
			// cbSMUCurrAll
			// 
			resources.ApplyResources( this.cbSMUCurrAll, "cbSMUCurrAll" );
			this.cbSMUCurrAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTSMUCurr;
			this.cbSMUCurrAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTSMUCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbSMUCurrAll.Name = "cbSMUCurrAll";
			this.cbSMUCurrAll.UseVisualStyleBackColor = true;
			// 
			// cbSMUVoltAll
			// 
			resources.ApplyResources( this.cbSMUVoltAll, "cbSMUVoltAll" );
			this.cbSMUVoltAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTSMUVolt;
			this.cbSMUVoltAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTSMUVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbSMUVoltAll.Name = "cbSMUVoltAll";
			this.cbSMUVoltAll.UseVisualStyleBackColor = true;
			// 
			// butYTTitleReloadAll
			// 
			this.butYTTitleReloadAll.Image = global::CS8KSimpleRemote.Properties.Resources.Refresh;
			resources.ApplyResources( this.butYTTitleReloadAll, "butYTTitleReloadAll" );
			this.butYTTitleReloadAll.Name = "butYTTitleReloadAll";
			this.toolTip1.SetToolTip( this.butYTTitleReloadAll, resources.GetString( "butYTTitleReloadAll.ToolTip" ) );
			this.butYTTitleReloadAll.UseVisualStyleBackColor = true;
			this.butYTTitleReloadAll.Click += new System.EventHandler( this.butNameReloadAll_Click );
			// 
			// lblGBAll
			// 
			resources.ApplyResources( this.lblGBAll, "lblGBAll" );
			this.lblGBAll.Name = "lblGBAll";
			// 
			// lblCurreneAll
			// 
			resources.ApplyResources( this.lblCurreneAll, "lblCurreneAll" );
			this.lblCurreneAll.Name = "lblCurreneAll";
			// 
			// lblVOLTAGEAll
			// 
			resources.ApplyResources( this.lblVOLTAGEAll, "lblVOLTAGEAll" );
			this.lblVOLTAGEAll.Name = "lblVOLTAGEAll";
			// 
			// lblDCAll
			// 
			resources.ApplyResources( this.lblDCAll, "lblDCAll" );
			this.lblDCAll.Name = "lblDCAll";
			// 
			// cbGBCurrAll
			// 
			resources.ApplyResources( this.cbGBCurrAll, "cbGBCurrAll" );
			this.cbGBCurrAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTGBCurr;
			this.cbGBCurrAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTGBCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbGBCurrAll.Name = "cbGBCurrAll";
			this.cbGBCurrAll.UseVisualStyleBackColor = true;
			// 
			// cbDCCurrAll
			// 
			resources.ApplyResources( this.cbDCCurrAll, "cbDCCurrAll" );
			this.cbDCCurrAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTDCCurr;
			this.cbDCCurrAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTDCCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbDCCurrAll.Name = "cbDCCurrAll";
			this.cbDCCurrAll.UseVisualStyleBackColor = true;
			// 
			// cbGBVoltAll
			// 
			resources.ApplyResources( this.cbGBVoltAll, "cbGBVoltAll" );
			this.cbGBVoltAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTGBVolt;
			this.cbGBVoltAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTGBVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbGBVoltAll.Name = "cbGBVoltAll";
			this.cbGBVoltAll.UseVisualStyleBackColor = true;
			// 
			// cbDCVoltAll
			// 
			resources.ApplyResources( this.cbDCVoltAll, "cbDCVoltAll" );
			this.cbDCVoltAll.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTDCVolt;
			this.cbDCVoltAll.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTDCVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbDCVoltAll.Name = "cbDCVoltAll";
			this.cbDCVoltAll.UseVisualStyleBackColor = true;
			// 
			// pnlDisplayedYTChannels
			// 
			this.pnlDisplayedYTChannels.Controls.Add( this.lblSE );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbSECurrDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.lblSMU );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbSMUCurrDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbSMUVoltDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.lblGB );
			this.pnlDisplayedYTChannels.Controls.Add( this.butYTTitleReloadDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.lblCURRENT );
			this.pnlDisplayedYTChannels.Controls.Add( this.lvlVOLTAGE );
			this.pnlDisplayedYTChannels.Controls.Add( this.lblDC );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbGBCurrDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbDCCurrDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbGBVoltDisplayed );
			this.pnlDisplayedYTChannels.Controls.Add( this.cbDCVoltDisplayed );
			resources.ApplyResources( this.pnlDisplayedYTChannels, "pnlDisplayedYTChannels" );
			this.pnlDisplayedYTChannels.Name = "pnlDisplayedYTChannels";
			resources.ApplyResources( this.lblSE, "lblSE" );
			this.lblSE.Name = "lblSE";
			// 
			// cbSECurrDisplayed
			// 
			resources.ApplyResources( this.cbSECurrDisplayed, "cbSECurrDisplayed" );
			this.cbSECurrDisplayed.Name = "cbSECurrDisplayed";
			this.cbSECurrDisplayed.UseVisualStyleBackColor = true;
			// 
			// lblSMU
			// 
			resources.ApplyResources( this.lblSMU, "lblSMU" );
			this.lblSMU.Name = "lblSMU";
			// 
			// cbSMUCurrDisplayed
			// 
			resources.ApplyResources( this.cbSMUCurrDisplayed, "cbSMUCurrDisplayed" );
			this.cbSMUCurrDisplayed.Name = "cbSMUCurrDisplayed";
			this.cbSMUCurrDisplayed.UseVisualStyleBackColor = true;
			// 
			// cbSMUVoltDisplayed
			// 
			resources.ApplyResources( this.cbSMUVoltDisplayed, "cbSMUVoltDisplayed" );
			this.cbSMUVoltDisplayed.Name = "cbSMUVoltDisplayed";
			this.cbSMUVoltDisplayed.UseVisualStyleBackColor = true;
			// 
			// lblGB
			// 
			resources.ApplyResources( this.lblGB, "lblGB" );
			this.lblGB.Name = "lblGB";
			// 
			// butYTTitleReloadDisplayed
			// 
			this.butYTTitleReloadDisplayed.Image = global::CS8KSimpleRemote.Properties.Resources.Refresh;
			resources.ApplyResources( this.butYTTitleReloadDisplayed, "butYTTitleReloadDisplayed" );
			this.butYTTitleReloadDisplayed.Name = "butYTTitleReloadDisplayed";
			this.toolTip1.SetToolTip( this.butYTTitleReloadDisplayed, resources.GetString( "butYTTitleReloadDisplayed.ToolTip" ) );
			this.butYTTitleReloadDisplayed.UseVisualStyleBackColor = true;
			this.butYTTitleReloadDisplayed.Click += new System.EventHandler( this.butNameReloadAll_Click );
			// 
			// lblCURRENT
			// 
			resources.ApplyResources( this.lblCURRENT, "lblCURRENT" );
			this.lblCURRENT.Name = "lblCURRENT";
			// 
			// lvlVOLTAGE
			// 
			resources.ApplyResources( this.lvlVOLTAGE, "lvlVOLTAGE" );
			this.lvlVOLTAGE.Name = "lvlVOLTAGE";
			// 
			// lblDC
			// 
			resources.ApplyResources( this.lblDC, "lblDC" );
			this.lblDC.Name = "lblDC";
			// 
			// cbGBCurrDisplayed
			// 
			resources.ApplyResources( this.cbGBCurrDisplayed, "cbGBCurrDisplayed" );
			this.cbGBCurrDisplayed.Name = "cbGBCurrDisplayed";
			this.cbGBCurrDisplayed.UseVisualStyleBackColor = true;
			// 
			// cbDCCurrDisplayed
			// 
			resources.ApplyResources( this.cbDCCurrDisplayed, "cbDCCurrDisplayed" );
			this.cbDCCurrDisplayed.Name = "cbDCCurrDisplayed";
			this.cbDCCurrDisplayed.UseVisualStyleBackColor = true;
			// 
			// cbGBVoltDisplayed
			// 
			resources.ApplyResources( this.cbGBVoltDisplayed, "cbGBVoltDisplayed" );
			this.cbGBVoltDisplayed.Name = "cbGBVoltDisplayed";
			this.cbGBVoltDisplayed.UseVisualStyleBackColor = true;
			// 
			// cbDCVoltDisplayed
			// 
			resources.ApplyResources( this.cbDCVoltDisplayed, "cbDCVoltDisplayed" );
			this.cbDCVoltDisplayed.Name = "cbDCVoltDisplayed";
			this.cbDCVoltDisplayed.UseVisualStyleBackColor = true;
			// 
			// pnlWaveformFilename
			// 
			this.pnlWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlWaveformFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformFilename;
			this.pnlWaveformFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformFileNumber;
			this.pnlWaveformFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformFileSuffix;
			resources.ApplyResources( this.pnlWaveformFilename, "pnlWaveformFilename" );
			this.pnlWaveformFilename.Name = "pnlWaveformFilename";
			this.pnlWaveformFilename.strExt = ".CTW";
			// 
			// lblWaveformFileheader
			// 
			resources.ApplyResources( this.lblWaveformFileheader, "lblWaveformFileheader" );
			this.lblWaveformFileheader.Name = "lblWaveformFileheader";
			// 
			// tabRecallWaveform
			// 
			this.tabRecallWaveform.Controls.Add( this.flvBinaryWaveform );
			this.tabRecallWaveform.Controls.Add( this.pnlWaveformBottom );
			resources.ApplyResources( this.tabRecallWaveform, "tabRecallWaveform" );
			this.tabRecallWaveform.Name = "tabRecallWaveform";
			this.tabRecallWaveform.UseVisualStyleBackColor = true;
			// 
			// flvBinaryWaveform
			// 
			resources.ApplyResources( this.flvBinaryWaveform, "flvBinaryWaveform" );
			this.flvBinaryWaveform.CurrentPath = null;
			this.flvBinaryWaveform.FullRowSelect = true;
			this.flvBinaryWaveform.HideSelection = false;
			this.flvBinaryWaveform.MatchPattern = "\\.(ctw)$";
			this.flvBinaryWaveform.MultiSelect = false;
			this.flvBinaryWaveform.Name = "flvBinaryWaveform";
			this.flvBinaryWaveform.UseCompatibleStateImageBehavior = false;
			this.flvBinaryWaveform.View = System.Windows.Forms.View.Details;
			// 
			// pnlWaveformBottom
			// 
			resources.ApplyResources( this.pnlWaveformBottom, "pnlWaveformBottom" );
			this.pnlWaveformBottom.Controls.Add( this.butRecallWaveform );
			this.pnlWaveformBottom.Name = "pnlWaveformBottom";
			// 
			// butRecallWaveform
			// 
			resources.ApplyResources( this.butRecallWaveform, "butRecallWaveform" );
			this.butRecallWaveform.Name = "butRecallWaveform";
			this.toolTip1.SetToolTip( this.butRecallWaveform, resources.GetString( "butRecallWaveform.ToolTip" ) );
			this.butRecallWaveform.UseVisualStyleBackColor = true;
			this.butRecallWaveform.Click += new System.EventHandler( this.butRecallWaveform_Click );
			// 
			// tabXYCSV
			// 
			resources.ApplyResources( this.tabXYCSV, "tabXYCSV" );
			this.tabXYCSV.Controls.Add( this.gbXYCSVTarget );
			this.tabXYCSV.Controls.Add( this.gbXYCSVFormat );
			this.tabXYCSV.Controls.Add( this.lblXYCSVFilename );
			this.tabXYCSV.Controls.Add( this.butSaveXYCSV );
			this.tabXYCSV.Controls.Add( this.gbXYCSVSecondaryIndex );
			this.tabXYCSV.Controls.Add( this.cbCondition );
			this.tabXYCSV.Controls.Add( this.pnlXYCSVFilename );
			this.tabXYCSV.Name = "tabXYCSV";
			this.tabXYCSV.UseVisualStyleBackColor = true;
			// 
			// gbXYCSVTarget
			// 
			resources.ApplyResources( this.gbXYCSVTarget, "gbXYCSVTarget" );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVConstant );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVSout );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVPout );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVMATH );
			this.gbXYCSVTarget.Controls.Add( this.lblXYCSVSE );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVSECurr );
			this.gbXYCSVTarget.Controls.Add( this.lblXYCSVSMU );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVSMUCurr );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVSMUVolt );
			this.gbXYCSVTarget.Controls.Add( this.lblXYCSVGB );
			this.gbXYCSVTarget.Controls.Add( this.butXYCSVTitleReload );
			this.gbXYCSVTarget.Controls.Add( this.label4 );
			this.gbXYCSVTarget.Controls.Add( this.label5 );
			this.gbXYCSVTarget.Controls.Add( this.lblXYCSVDC );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVGBCurr );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVDCCurr );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVGBVolt );
			this.gbXYCSVTarget.Controls.Add( this.cbXYCSVDCVolt );
			this.gbXYCSVTarget.Name = "gbXYCSVTarget";
			this.gbXYCSVTarget.TabStop = false;
			// 
			// cbXYCSVConstant
			// 
			resources.ApplyResources( this.cbXYCSVConstant, "cbXYCSVConstant" );
			this.cbXYCSVConstant.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVConstant;
			this.cbXYCSVConstant.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVConstant", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVConstant.Name = "cbXYCSVConstant";
			this.cbXYCSVConstant.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVSout
			// 
			resources.ApplyResources( this.cbXYCSVSout, "cbXYCSVSout" );
			this.cbXYCSVSout.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVSout;
			this.cbXYCSVSout.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVSout", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVSout.Name = "cbXYCSVSout";
			this.cbXYCSVSout.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVPout
			// 
			resources.ApplyResources( this.cbXYCSVPout, "cbXYCSVPout" );
			this.cbXYCSVPout.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVPout;
			this.cbXYCSVPout.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVPout", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVPout.Name = "cbXYCSVPout";
			this.cbXYCSVPout.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVMATH
			// 
			resources.ApplyResources( this.cbXYCSVMATH, "cbXYCSVMATH" );
			this.cbXYCSVMATH.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVMATH;
			this.cbXYCSVMATH.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVMATH", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVMATH.Name = "cbXYCSVMATH";
			this.cbXYCSVMATH.UseVisualStyleBackColor = true;
			// 
			// lblXYCSVSE
			// 
			resources.ApplyResources( this.lblXYCSVSE, "lblXYCSVSE" );
			this.lblXYCSVSE.Name = "lblXYCSVSE";
			// 
			// cbXYCSVSECurr
			// 
			resources.ApplyResources( this.cbXYCSVSECurr, "cbXYCSVSECurr" );
			this.cbXYCSVSECurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVSECurr;
			this.cbXYCSVSECurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVSECurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVSECurr.Name = "cbXYCSVSECurr";
			this.cbXYCSVSECurr.UseVisualStyleBackColor = true;
			// 
			// lblXYCSVSMU
			// 
			resources.ApplyResources( this.lblXYCSVSMU, "lblXYCSVSMU" );
			this.lblXYCSVSMU.Name = "lblXYCSVSMU";
			// 
			// cbXYCSVSMUCurr
			// 
			resources.ApplyResources( this.cbXYCSVSMUCurr, "cbXYCSVSMUCurr" );
			this.cbXYCSVSMUCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVSMUCurr;
			this.cbXYCSVSMUCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVSMUCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVSMUCurr.Name = "cbXYCSVSMUCurr";
			this.cbXYCSVSMUCurr.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVSMUVolt
			// 
			resources.ApplyResources( this.cbXYCSVSMUVolt, "cbXYCSVSMUVolt" );
			this.cbXYCSVSMUVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVSMUVolt;
			this.cbXYCSVSMUVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVSMUVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVSMUVolt.Name = "cbXYCSVSMUVolt";
			this.cbXYCSVSMUVolt.UseVisualStyleBackColor = true;
			// 
			// lblXYCSVGB
			// 
			resources.ApplyResources( this.lblXYCSVGB, "lblXYCSVGB" );
			this.lblXYCSVGB.Name = "lblXYCSVGB";
			// 
			// butXYCSVTitleReload
			// 
			this.butXYCSVTitleReload.Image = global::CS8KSimpleRemote.Properties.Resources.Refresh;
			resources.ApplyResources( this.butXYCSVTitleReload, "butXYCSVTitleReload" );
			this.butXYCSVTitleReload.Name = "butXYCSVTitleReload";
			this.toolTip1.SetToolTip( this.butXYCSVTitleReload, resources.GetString( "butXYCSVTitleReload.ToolTip" ) );
			this.butXYCSVTitleReload.UseVisualStyleBackColor = true;
			this.butXYCSVTitleReload.Click += new System.EventHandler( this.butNameReloadAll_Click );
			// 
			// label4
			// 
			resources.ApplyResources( this.label4, "label4" );
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources( this.label5, "label5" );
			this.label5.Name = "label5";
			// 
			// lblXYCSVDC
			// 
			resources.ApplyResources( this.lblXYCSVDC, "lblXYCSVDC" );
			this.lblXYCSVDC.Name = "lblXYCSVDC";
			// 
			// cbXYCSVGBCurr
			// 
			resources.ApplyResources( this.cbXYCSVGBCurr, "cbXYCSVGBCurr" );
			this.cbXYCSVGBCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVGBCurr;
			this.cbXYCSVGBCurr.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbXYCSVGBCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVGBCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVGBCurr.Name = "cbXYCSVGBCurr";
			this.cbXYCSVGBCurr.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVDCCurr
			// 
			resources.ApplyResources( this.cbXYCSVDCCurr, "cbXYCSVDCCurr" );
			this.cbXYCSVDCCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVDCCurr;
			this.cbXYCSVDCCurr.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbXYCSVDCCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVDCCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVDCCurr.Name = "cbXYCSVDCCurr";
			this.cbXYCSVDCCurr.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVGBVolt
			// 
			resources.ApplyResources( this.cbXYCSVGBVolt, "cbXYCSVGBVolt" );
			this.cbXYCSVGBVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVGBVolt;
			this.cbXYCSVGBVolt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbXYCSVGBVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVGBVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVGBVolt.Name = "cbXYCSVGBVolt";
			this.cbXYCSVGBVolt.UseVisualStyleBackColor = true;
			// 
			// cbXYCSVDCVolt
			// 
			resources.ApplyResources( this.cbXYCSVDCVolt, "cbXYCSVDCVolt" );
			this.cbXYCSVDCVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCSVDCVolt;
			this.cbXYCSVDCVolt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbXYCSVDCVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCSVDCVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbXYCSVDCVolt.Name = "cbXYCSVDCVolt";
			this.cbXYCSVDCVolt.UseVisualStyleBackColor = true;
			// 
			// gbXYCSVFormat
			// 
			this.gbXYCSVFormat.Controls.Add( this.rbXYCSVExcel );
			this.gbXYCSVFormat.Controls.Add( this.rbXYCSVCSV );
			resources.ApplyResources( this.gbXYCSVFormat, "gbXYCSVFormat" );
			this.gbXYCSVFormat.Name = "gbXYCSVFormat";
			this.gbXYCSVFormat.TabStop = false;
			// 
			// rbXYCSVExcel
			// 
			resources.ApplyResources( this.rbXYCSVExcel, "rbXYCSVExcel" );
			this.rbXYCSVExcel.Name = "rbXYCSVExcel";
			this.rbXYCSVExcel.UseVisualStyleBackColor = true;
			// 
			// rbXYCSVCSV
			// 
			this.rbXYCSVCSV.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYFormatCSV;
			this.rbXYCSVCSV.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYFormatCSV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbXYCSVCSV, "rbXYCSVCSV" );
			this.rbXYCSVCSV.Name = "rbXYCSVCSV";
			this.rbXYCSVCSV.TabStop = true;
			this.rbXYCSVCSV.UseVisualStyleBackColor = true;
			this.rbXYCSVCSV.CheckedChanged += new System.EventHandler( this.rbFileFormat_CheckedChanged );
			// 
			// lblXYCSVFilename
			// 
			resources.ApplyResources( this.lblXYCSVFilename, "lblXYCSVFilename" );
			this.lblXYCSVFilename.Name = "lblXYCSVFilename";
			// 
			// butSaveXYCSV
			// 
			resources.ApplyResources( this.butSaveXYCSV, "butSaveXYCSV" );
			this.butSaveXYCSV.Name = "butSaveXYCSV";
			this.toolTip1.SetToolTip( this.butSaveXYCSV, resources.GetString( "butSaveXYCSV.ToolTip" ) );
			this.butSaveXYCSV.UseVisualStyleBackColor = true;
			this.butSaveXYCSV.Click += new System.EventHandler( this.butSaveXYCSV_Click );
			// 
			// gbXYCSVSecondaryIndex
			// 
			this.gbXYCSVSecondaryIndex.Controls.Add( this.rbXYCSVSecondaryIndexSelected );
			this.gbXYCSVSecondaryIndex.Controls.Add( this.rbXYCSVSecondaryIndexALL );
			this.gbXYCSVSecondaryIndex.Controls.Add( this.vbXYCSVSecondaryIndex );
			resources.ApplyResources( this.gbXYCSVSecondaryIndex, "gbXYCSVSecondaryIndex" );
			this.gbXYCSVSecondaryIndex.Name = "gbXYCSVSecondaryIndex";
			this.gbXYCSVSecondaryIndex.TabStop = false;
			// 
			// rbXYCSVSecondaryIndexSelected
			// 
			resources.ApplyResources( this.rbXYCSVSecondaryIndexSelected, "rbXYCSVSecondaryIndexSelected" );
			this.rbXYCSVSecondaryIndexSelected.Name = "rbXYCSVSecondaryIndexSelected";
			this.rbXYCSVSecondaryIndexSelected.UseVisualStyleBackColor = true;
			this.rbXYCSVSecondaryIndexSelected.CheckedChanged += new System.EventHandler( this.rbIndexEnabled_CheckedChanged );
			// 
			// rbXYCSVSecondaryIndexALL
			// 
			this.rbXYCSVSecondaryIndexALL.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYSecondaryAll;
			this.rbXYCSVSecondaryIndexALL.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYSecondaryAll", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbXYCSVSecondaryIndexALL, "rbXYCSVSecondaryIndexALL" );
			this.rbXYCSVSecondaryIndexALL.Name = "rbXYCSVSecondaryIndexALL";
			this.rbXYCSVSecondaryIndexALL.TabStop = true;
			this.rbXYCSVSecondaryIndexALL.UseVisualStyleBackColor = true;
			// 
			// vbXYCSVSecondaryIndex
			// 
			this.vbXYCSVSecondaryIndex.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "XYSecondaryIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbXYCSVSecondaryIndex.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbXYCSVSecondaryIndex, "vbXYCSVSecondaryIndex" );
			this.vbXYCSVSecondaryIndex.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbXYCSVSecondaryIndex.MaximumValue = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			this.vbXYCSVSecondaryIndex.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbXYCSVSecondaryIndex.Name = "vbXYCSVSecondaryIndex";
			this.vbXYCSVSecondaryIndex.OutputTextFormat = null;
			this.vbXYCSVSecondaryIndex.ShortcutsEnabled = false;
			this.vbXYCSVSecondaryIndex.Value = global::CS8KSimpleRemote.Properties.Settings.Default.XYSecondaryIndex;
			// 
			// cbCondition
			// 
			resources.ApplyResources( this.cbCondition, "cbCondition" );
			this.cbCondition.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.XYCondition;
			this.cbCondition.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "XYCondition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.cbCondition.Name = "cbCondition";
			this.cbCondition.UseVisualStyleBackColor = true;
			// 
			// pnlXYCSVFilename
			// 
			this.pnlXYCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "XYFileHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlXYCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "XYFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlXYCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "XYFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlXYCSVFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.XYFileHeader;
			this.pnlXYCSVFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.XYFileNumber;
			this.pnlXYCSVFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.XYFileSuffix;
			resources.ApplyResources( this.pnlXYCSVFilename, "pnlXYCSVFilename" );
			this.pnlXYCSVFilename.Name = "pnlXYCSVFilename";
			this.pnlXYCSVFilename.strExt = ".CSV";
			// 
			// tabYTCSV
			// 
			resources.ApplyResources( this.tabYTCSV, "tabYTCSV" );
			this.tabYTCSV.Controls.Add( this.gbYTCSVFormat );
			this.tabYTCSV.Controls.Add( this.lblYTCSVFilename );
			this.tabYTCSV.Controls.Add( this.butSaveYTCSV );
			this.tabYTCSV.Controls.Add( this.gbYTCSVYT );
			this.tabYTCSV.Controls.Add( this.gbYTCSVTimeBase );
			this.tabYTCSV.Controls.Add( this.gbYTCSVPrimaryIndex );
			this.tabYTCSV.Controls.Add( this.gbYTCSVSecondaryIndex );
			this.tabYTCSV.Controls.Add( this.pnlYTCSVFilename );
			this.tabYTCSV.Name = "tabYTCSV";
			this.tabYTCSV.UseVisualStyleBackColor = true;
			// 
			// gbYTCSVFormat
			// 
			this.gbYTCSVFormat.Controls.Add( this.rbYTCSVExcel );
			this.gbYTCSVFormat.Controls.Add( this.rbYTCSVCSV );
			resources.ApplyResources( this.gbYTCSVFormat, "gbYTCSVFormat" );
			this.gbYTCSVFormat.Name = "gbYTCSVFormat";
			this.gbYTCSVFormat.TabStop = false;
			// 
			// rbYTCSVExcel
			// 
			resources.ApplyResources( this.rbYTCSVExcel, "rbYTCSVExcel" );
			this.rbYTCSVExcel.Name = "rbYTCSVExcel";
			this.rbYTCSVExcel.UseVisualStyleBackColor = true;
			// 
			// rbYTCSVCSV
			// 
			this.rbYTCSVCSV.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTFormatCSV;
			this.rbYTCSVCSV.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTFormatCSV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbYTCSVCSV, "rbYTCSVCSV" );
			this.rbYTCSVCSV.Name = "rbYTCSVCSV";
			this.rbYTCSVCSV.TabStop = true;
			this.rbYTCSVCSV.UseVisualStyleBackColor = true;
			this.rbYTCSVCSV.CheckedChanged += new System.EventHandler( this.rbFileFormat_CheckedChanged );
			// 
			// lblYTCSVFilename
			// 
			resources.ApplyResources( this.lblYTCSVFilename, "lblYTCSVFilename" );
			this.lblYTCSVFilename.Name = "lblYTCSVFilename";
			// 
			// butSaveYTCSV
			// 
			resources.ApplyResources( this.butSaveYTCSV, "butSaveYTCSV" );
			this.butSaveYTCSV.Name = "butSaveYTCSV";
			this.toolTip1.SetToolTip( this.butSaveYTCSV, resources.GetString( "butSaveYTCSV.ToolTip" ) );
			this.butSaveYTCSV.UseVisualStyleBackColor = true;
			this.butSaveYTCSV.Click += new System.EventHandler( this.butSaveYTCSV_Click );
			// 
			// gbYTCSVYT
			// 
			this.gbYTCSVYT.Controls.Add( this.lblYTCSVSE );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVSECurr );
			this.gbYTCSVYT.Controls.Add( this.lblYTCSVSMU );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVSMUCurr );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVSMUVolt );
			this.gbYTCSVYT.Controls.Add( this.lvlYTCSVGB );
			this.gbYTCSVYT.Controls.Add( this.butYTCSVTitleReload );
			this.gbYTCSVYT.Controls.Add( this.lvlYTCSVCurr );
			this.gbYTCSVYT.Controls.Add( this.lvlYTCSVVolt );
			this.gbYTCSVYT.Controls.Add( this.lvlYTCSVDC );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVGBCurr );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVDCCurr );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVGBVolt );
			this.gbYTCSVYT.Controls.Add( this.cbYTCSVDCVolt );
			resources.ApplyResources( this.gbYTCSVYT, "gbYTCSVYT" );
			this.gbYTCSVYT.Name = "gbYTCSVYT";
			this.gbYTCSVYT.TabStop = false;
			// 
			// lblYTCSVSE
			// 
			resources.ApplyResources( this.lblYTCSVSE, "lblYTCSVSE" );
			this.lblYTCSVSE.Name = "lblYTCSVSE";
			// 
			// cbYTCSVSECurr
			// 
			this.cbYTCSVSECurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVSECurr;
			this.cbYTCSVSECurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVSECurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVSECurr, "cbYTCSVSECurr" );
			this.cbYTCSVSECurr.Name = "cbYTCSVSECurr";
			this.cbYTCSVSECurr.UseVisualStyleBackColor = true;
			// 
			// lblYTCSVSMU
			// 
			resources.ApplyResources( this.lblYTCSVSMU, "lblYTCSVSMU" );
			this.lblYTCSVSMU.Name = "lblYTCSVSMU";
			// 
			// cbYTCSVSMUCurr
			// 
			this.cbYTCSVSMUCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVSMUCurr;
			this.cbYTCSVSMUCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVSMUCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVSMUCurr, "cbYTCSVSMUCurr" );
			this.cbYTCSVSMUCurr.Name = "cbYTCSVSMUCurr";
			this.cbYTCSVSMUCurr.UseVisualStyleBackColor = true;
			// 
			// cbYTCSVSMUVolt
			// 
			this.cbYTCSVSMUVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVSMUVolt;
			this.cbYTCSVSMUVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVSMUVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVSMUVolt, "cbYTCSVSMUVolt" );
			this.cbYTCSVSMUVolt.Name = "cbYTCSVSMUVolt";
			this.cbYTCSVSMUVolt.UseVisualStyleBackColor = true;
			// 
			// lvlYTCSVGB
			// 
			resources.ApplyResources( this.lvlYTCSVGB, "lvlYTCSVGB" );
			this.lvlYTCSVGB.Name = "lvlYTCSVGB";
			// 
			// butYTCSVTitleReload
			// 
			this.butYTCSVTitleReload.Image = global::CS8KSimpleRemote.Properties.Resources.Refresh;
			resources.ApplyResources( this.butYTCSVTitleReload, "butYTCSVTitleReload" );
			this.butYTCSVTitleReload.Name = "butYTCSVTitleReload";
			this.toolTip1.SetToolTip( this.butYTCSVTitleReload, resources.GetString( "butYTCSVTitleReload.ToolTip" ) );
			this.butYTCSVTitleReload.UseVisualStyleBackColor = true;
			this.butYTCSVTitleReload.Click += new System.EventHandler( this.butNameReloadAll_Click );
			// 
			// lvlYTCSVCurr
			// 
			resources.ApplyResources( this.lvlYTCSVCurr, "lvlYTCSVCurr" );
			this.lvlYTCSVCurr.Name = "lvlYTCSVCurr";
			// 
			// lvlYTCSVVolt
			// 
			resources.ApplyResources( this.lvlYTCSVVolt, "lvlYTCSVVolt" );
			this.lvlYTCSVVolt.Name = "lvlYTCSVVolt";
			// 
			// lvlYTCSVDC
			// 
			resources.ApplyResources( this.lvlYTCSVDC, "lvlYTCSVDC" );
			this.lvlYTCSVDC.Name = "lvlYTCSVDC";
			// 
			// cbYTCSVGBCurr
			// 
			this.cbYTCSVGBCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVGBCurr;
			this.cbYTCSVGBCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVGBCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVGBCurr, "cbYTCSVGBCurr" );
			this.cbYTCSVGBCurr.Name = "cbYTCSVGBCurr";
			this.cbYTCSVGBCurr.UseVisualStyleBackColor = true;
			// 
			// cbYTCSVDCCurr
			// 
			this.cbYTCSVDCCurr.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVDCCurr;
			this.cbYTCSVDCCurr.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVDCCurr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVDCCurr, "cbYTCSVDCCurr" );
			this.cbYTCSVDCCurr.Name = "cbYTCSVDCCurr";
			this.cbYTCSVDCCurr.UseVisualStyleBackColor = true;
			// 
			// cbYTCSVGBVolt
			// 
			this.cbYTCSVGBVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVGBVolt;
			this.cbYTCSVGBVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVGBVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVGBVolt, "cbYTCSVGBVolt" );
			this.cbYTCSVGBVolt.Name = "cbYTCSVGBVolt";
			this.cbYTCSVGBVolt.UseVisualStyleBackColor = true;
			// 
			// cbYTCSVDCVolt
			// 
			this.cbYTCSVDCVolt.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTCSVDCVolt;
			this.cbYTCSVDCVolt.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTCSVDCVolt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbYTCSVDCVolt, "cbYTCSVDCVolt" );
			this.cbYTCSVDCVolt.Name = "cbYTCSVDCVolt";
			this.cbYTCSVDCVolt.UseVisualStyleBackColor = true;
			// 
			// gbYTCSVTimeBase
			// 
			this.gbYTCSVTimeBase.Controls.Add( this.rbYTCSVTimeBaseTimeStamp );
			this.gbYTCSVTimeBase.Controls.Add( this.rbYTCSVTimeBaseNumber );
			resources.ApplyResources( this.gbYTCSVTimeBase, "gbYTCSVTimeBase" );
			this.gbYTCSVTimeBase.Name = "gbYTCSVTimeBase";
			this.gbYTCSVTimeBase.TabStop = false;
			// 
			// rbYTCSVTimeBaseTimeStamp
			// 
			resources.ApplyResources( this.rbYTCSVTimeBaseTimeStamp, "rbYTCSVTimeBaseTimeStamp" );
			this.rbYTCSVTimeBaseTimeStamp.Name = "rbYTCSVTimeBaseTimeStamp";
			this.rbYTCSVTimeBaseTimeStamp.UseVisualStyleBackColor = true;
			this.rbYTCSVTimeBaseTimeStamp.CheckedChanged += new System.EventHandler( this.rbIndexEnabled_CheckedChanged );
			// 
			// rbYTCSVTimeBaseNumber
			// 
			this.rbYTCSVTimeBaseNumber.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTTimebaseNumber;
			this.rbYTCSVTimeBaseNumber.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTTimebaseNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbYTCSVTimeBaseNumber, "rbYTCSVTimeBaseNumber" );
			this.rbYTCSVTimeBaseNumber.Name = "rbYTCSVTimeBaseNumber";
			this.rbYTCSVTimeBaseNumber.TabStop = true;
			this.rbYTCSVTimeBaseNumber.UseVisualStyleBackColor = true;
			// 
			// gbYTCSVPrimaryIndex
			// 
			this.gbYTCSVPrimaryIndex.Controls.Add( this.rbYTCSVPrimaryIndexRange );
			this.gbYTCSVPrimaryIndex.Controls.Add( this.vbYTCSVPrimaryIndexStart );
			this.gbYTCSVPrimaryIndex.Controls.Add( this.vbYTCSVPrimaryIndexEnd );
			this.gbYTCSVPrimaryIndex.Controls.Add( this.rbYTCSVPrimaryIndexSelected );
			this.gbYTCSVPrimaryIndex.Controls.Add( this.rbYTCSVPrimaryIndexALL );
			this.gbYTCSVPrimaryIndex.Controls.Add( this.vbYTCSVPrimaryIndex );
			resources.ApplyResources( this.gbYTCSVPrimaryIndex, "gbYTCSVPrimaryIndex" );
			this.gbYTCSVPrimaryIndex.Name = "gbYTCSVPrimaryIndex";
			this.gbYTCSVPrimaryIndex.TabStop = false;
			// 
			// rbYTCSVPrimaryIndexRange
			// 
			resources.ApplyResources( this.rbYTCSVPrimaryIndexRange, "rbYTCSVPrimaryIndexRange" );
			this.rbYTCSVPrimaryIndexRange.Name = "rbYTCSVPrimaryIndexRange";
			this.rbYTCSVPrimaryIndexRange.UseVisualStyleBackColor = true;
			this.rbYTCSVPrimaryIndexRange.CheckedChanged += new System.EventHandler( this.rbIndexEnabled_CheckedChanged );
			// 
			// vbYTCSVPrimaryIndexStart
			// 
			this.vbYTCSVPrimaryIndexStart.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "YTPrimaryIndexStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbYTCSVPrimaryIndexStart.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbYTCSVPrimaryIndexStart, "vbYTCSVPrimaryIndexStart" );
			this.vbYTCSVPrimaryIndexStart.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbYTCSVPrimaryIndexStart.MaximumValue = new decimal( new int[] {
            40001,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndexStart.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndexStart.Name = "vbYTCSVPrimaryIndexStart";
			this.vbYTCSVPrimaryIndexStart.OutputTextFormat = null;
			this.vbYTCSVPrimaryIndexStart.ShortcutsEnabled = false;
			this.vbYTCSVPrimaryIndexStart.Value = global::CS8KSimpleRemote.Properties.Settings.Default.YTPrimaryIndexStart;
			// 
			// vbYTCSVPrimaryIndexEnd
			// 
			this.vbYTCSVPrimaryIndexEnd.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "YTPrimaryIndexEnd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbYTCSVPrimaryIndexEnd.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbYTCSVPrimaryIndexEnd, "vbYTCSVPrimaryIndexEnd" );
			this.vbYTCSVPrimaryIndexEnd.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbYTCSVPrimaryIndexEnd.MaximumValue = new decimal( new int[] {
            40001,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndexEnd.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndexEnd.Name = "vbYTCSVPrimaryIndexEnd";
			this.vbYTCSVPrimaryIndexEnd.OutputTextFormat = null;
			this.vbYTCSVPrimaryIndexEnd.ShortcutsEnabled = false;
			this.vbYTCSVPrimaryIndexEnd.Value = global::CS8KSimpleRemote.Properties.Settings.Default.YTPrimaryIndexEnd;
			// 
			// rbYTCSVPrimaryIndexSelected
			// 
			resources.ApplyResources( this.rbYTCSVPrimaryIndexSelected, "rbYTCSVPrimaryIndexSelected" );
			this.rbYTCSVPrimaryIndexSelected.Name = "rbYTCSVPrimaryIndexSelected";
			this.rbYTCSVPrimaryIndexSelected.UseVisualStyleBackColor = true;
			this.rbYTCSVPrimaryIndexSelected.CheckedChanged += new System.EventHandler( this.rbIndexEnabled_CheckedChanged );
			// 
			// rbYTCSVPrimaryIndexALL
			// 
			this.rbYTCSVPrimaryIndexALL.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTPrimaryAll;
			this.rbYTCSVPrimaryIndexALL.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTPrimaryAll", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbYTCSVPrimaryIndexALL, "rbYTCSVPrimaryIndexALL" );
			this.rbYTCSVPrimaryIndexALL.Name = "rbYTCSVPrimaryIndexALL";
			this.rbYTCSVPrimaryIndexALL.TabStop = true;
			this.rbYTCSVPrimaryIndexALL.UseVisualStyleBackColor = true;
			// 
			// vbYTCSVPrimaryIndex
			// 
			this.vbYTCSVPrimaryIndex.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "YTPrimaryIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbYTCSVPrimaryIndex.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbYTCSVPrimaryIndex, "vbYTCSVPrimaryIndex" );
			this.vbYTCSVPrimaryIndex.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbYTCSVPrimaryIndex.MaximumValue = new decimal( new int[] {
            40001,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndex.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbYTCSVPrimaryIndex.Name = "vbYTCSVPrimaryIndex";
			this.vbYTCSVPrimaryIndex.OutputTextFormat = null;
			this.vbYTCSVPrimaryIndex.ShortcutsEnabled = false;
			this.vbYTCSVPrimaryIndex.Value = global::CS8KSimpleRemote.Properties.Settings.Default.YTPrimaryIndex;
			// 
			// gbYTCSVSecondaryIndex
			// 
			this.gbYTCSVSecondaryIndex.Controls.Add( this.rbYTCSVSecondaryIndexSelected );
			this.gbYTCSVSecondaryIndex.Controls.Add( this.rbYTCSVSecondaryIndexALL );
			this.gbYTCSVSecondaryIndex.Controls.Add( this.vbYTCSVSecondaryIndex );
			resources.ApplyResources( this.gbYTCSVSecondaryIndex, "gbYTCSVSecondaryIndex" );
			this.gbYTCSVSecondaryIndex.Name = "gbYTCSVSecondaryIndex";
			this.gbYTCSVSecondaryIndex.TabStop = false;
			// 
			// rbYTCSVSecondaryIndexSelected
			// 
			resources.ApplyResources( this.rbYTCSVSecondaryIndexSelected, "rbYTCSVSecondaryIndexSelected" );
			this.rbYTCSVSecondaryIndexSelected.Name = "rbYTCSVSecondaryIndexSelected";
			this.rbYTCSVSecondaryIndexSelected.UseVisualStyleBackColor = true;
			this.rbYTCSVSecondaryIndexSelected.CheckedChanged += new System.EventHandler( this.rbIndexEnabled_CheckedChanged );
			// 
			// rbYTCSVSecondaryIndexALL
			// 
			this.rbYTCSVSecondaryIndexALL.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.YTSecondaryAll;
			this.rbYTCSVSecondaryIndexALL.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "YTSecondaryAll", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbYTCSVSecondaryIndexALL, "rbYTCSVSecondaryIndexALL" );
			this.rbYTCSVSecondaryIndexALL.Name = "rbYTCSVSecondaryIndexALL";
			this.rbYTCSVSecondaryIndexALL.TabStop = true;
			this.rbYTCSVSecondaryIndexALL.UseVisualStyleBackColor = true;
			// 
			// vbYTCSVSecondaryIndex
			// 
			this.vbYTCSVSecondaryIndex.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "YTSecondaryIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbYTCSVSecondaryIndex.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbYTCSVSecondaryIndex, "vbYTCSVSecondaryIndex" );
			this.vbYTCSVSecondaryIndex.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbYTCSVSecondaryIndex.MaximumValue = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			this.vbYTCSVSecondaryIndex.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbYTCSVSecondaryIndex.Name = "vbYTCSVSecondaryIndex";
			this.vbYTCSVSecondaryIndex.OutputTextFormat = null;
			this.vbYTCSVSecondaryIndex.ShortcutsEnabled = false;
			this.vbYTCSVSecondaryIndex.Value = global::CS8KSimpleRemote.Properties.Settings.Default.YTSecondaryIndex;
			// 
			// pnlYTCSVFilename
			// 
			this.pnlYTCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "YTFileHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlYTCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "YTFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlYTCSVFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "YTFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlYTCSVFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.YTFileHeader;
			this.pnlYTCSVFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.YTFileNumber;
			this.pnlYTCSVFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.YTFileSuffix;
			resources.ApplyResources( this.pnlYTCSVFilename, "pnlYTCSVFilename" );
			this.pnlYTCSVFilename.Name = "pnlYTCSVFilename";
			this.pnlYTCSVFilename.strExt = ".CSV";
			// 
			// tabCVWaveform
			// 
			this.tabCVWaveform.Controls.Add( this.scCVWaveform );
			resources.ApplyResources( this.tabCVWaveform, "tabCVWaveform" );
			this.tabCVWaveform.Name = "tabCVWaveform";
			this.tabCVWaveform.UseVisualStyleBackColor = true;
			// 
			// scCVWaveform
			// 
			resources.ApplyResources( this.scCVWaveform, "scCVWaveform" );
			this.scCVWaveform.Name = "scCVWaveform";
			// 
			// scCVWaveform.Panel1
			// 
			this.scCVWaveform.Panel1.Controls.Add( this.pnlCVWaveformFolder );
			this.scCVWaveform.Panel1.Controls.Add( this.lblCVWaveform );
			// 
			// scCVWaveform.Panel2
			// 
			this.scCVWaveform.Panel2.Controls.Add( this.tcCVWaveform );
			this.scCVWaveform.TabStop = false;
			// 
			// pnlCVWaveformFolder
			// 
			resources.ApplyResources( this.pnlCVWaveformFolder, "pnlCVWaveformFolder" );
			this.pnlCVWaveformFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVWaveformFolder.Name = "pnlCVWaveformFolder";
			this.pnlCVWaveformFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformFolder;
			this.pnlCVWaveformFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlWaveformFolder_PathChanged );
			// 
			// lblCVWaveform
			// 
			resources.ApplyResources( this.lblCVWaveform, "lblCVWaveform" );
			this.lblCVWaveform.Name = "lblCVWaveform";
			// 
			// tcCVWaveform
			// 
			this.tcCVWaveform.Controls.Add( this.tabCVSaveWaveform );
			this.tcCVWaveform.Controls.Add( this.tabCVRecallWaveform );
			this.tcCVWaveform.Controls.Add( this.tabCVExport );
			this.tcCVWaveform.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "WaveformTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tcCVWaveform, "tcCVWaveform" );
			this.tcCVWaveform.Name = "tcCVWaveform";
			this.tcCVWaveform.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.WaveformTabIndex;
			// 
			// tabCVSaveWaveform
			// 
			resources.ApplyResources( this.tabCVSaveWaveform, "tabCVSaveWaveform" );
			this.tabCVSaveWaveform.Controls.Add( this.pnlCVWaveformFilename );
			this.tabCVSaveWaveform.Controls.Add( this.btnCVWaveformSave );
			this.tabCVSaveWaveform.Controls.Add( this.lblCVWaveformFilename );
			this.tabCVSaveWaveform.Name = "tabCVSaveWaveform";
			this.tabCVSaveWaveform.UseVisualStyleBackColor = true;
			// 
			// pnlCVWaveformFilename
			// 
			this.pnlCVWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "CVWaveformFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "CVWaveformFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVWaveformFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "CVWaveformFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVWaveformFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.CVWaveformFilename;
			this.pnlCVWaveformFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.CVWaveformFileNumber;
			this.pnlCVWaveformFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.CVWaveformFileSuffix;
			resources.ApplyResources( this.pnlCVWaveformFilename, "pnlCVWaveformFilename" );
			this.pnlCVWaveformFilename.Name = "pnlCVWaveformFilename";
			this.pnlCVWaveformFilename.strExt = ".CVW";
			// 
			// btnCVWaveformSave
			// 
			resources.ApplyResources( this.btnCVWaveformSave, "btnCVWaveformSave" );
			this.btnCVWaveformSave.Name = "btnCVWaveformSave";
			this.toolTip1.SetToolTip( this.btnCVWaveformSave, resources.GetString( "btnCVWaveformSave.ToolTip" ) );
			this.btnCVWaveformSave.UseVisualStyleBackColor = true;
			this.btnCVWaveformSave.Click += new System.EventHandler( this.btnCVWaveformSave_Click );
			// 
			// lblCVWaveformFilename
			// 
			resources.ApplyResources( this.lblCVWaveformFilename, "lblCVWaveformFilename" );
			this.lblCVWaveformFilename.Name = "lblCVWaveformFilename";
			// 
			// tabCVRecallWaveform
			// 
			this.tabCVRecallWaveform.Controls.Add( this.flvCVBinaryWaveform );
			this.tabCVRecallWaveform.Controls.Add( this.pnlCVWaveformRecall );
			resources.ApplyResources( this.tabCVRecallWaveform, "tabCVRecallWaveform" );
			this.tabCVRecallWaveform.Name = "tabCVRecallWaveform";
			this.tabCVRecallWaveform.UseVisualStyleBackColor = true;
			// 
			// flvCVBinaryWaveform
			// 
			resources.ApplyResources( this.flvCVBinaryWaveform, "flvCVBinaryWaveform" );
			this.flvCVBinaryWaveform.CurrentPath = null;
			this.flvCVBinaryWaveform.FullRowSelect = true;
			this.flvCVBinaryWaveform.HideSelection = false;
			this.flvCVBinaryWaveform.MatchPattern = "\\.(cvw)$";
			this.flvCVBinaryWaveform.MultiSelect = false;
			this.flvCVBinaryWaveform.Name = "flvCVBinaryWaveform";
			this.flvCVBinaryWaveform.UseCompatibleStateImageBehavior = false;
			this.flvCVBinaryWaveform.View = System.Windows.Forms.View.Details;
			// 
			// pnlCVWaveformRecall
			// 
			resources.ApplyResources( this.pnlCVWaveformRecall, "pnlCVWaveformRecall" );
			this.pnlCVWaveformRecall.Controls.Add( this.btnCVWaveformRecall );
			this.pnlCVWaveformRecall.Name = "pnlCVWaveformRecall";
			// 
			// btnCVWaveformRecall
			// 
			resources.ApplyResources( this.btnCVWaveformRecall, "btnCVWaveformRecall" );
			this.btnCVWaveformRecall.Name = "btnCVWaveformRecall";
			this.toolTip1.SetToolTip( this.btnCVWaveformRecall, resources.GetString( "btnCVWaveformRecall.ToolTip" ) );
			this.btnCVWaveformRecall.UseVisualStyleBackColor = true;
			this.btnCVWaveformRecall.Click += new System.EventHandler( this.btnCVWaveformRecall_Click );
			// 
			// tabCVExport
			// 
			resources.ApplyResources( this.tabCVExport, "tabCVExport" );
			this.tabCVExport.Controls.Add( this.gbCVCSVReport );
			this.tabCVExport.Controls.Add( this.gbCVCSVText );
			this.tabCVExport.Name = "tabCVExport";
			this.tabCVExport.UseVisualStyleBackColor = true;
			// 
			// gbCVCSVReport
			// 
			resources.ApplyResources( this.gbCVCSVReport, "gbCVCSVReport" );
			this.gbCVCSVReport.Controls.Add( this.cbCVCSVReportCondition );
			this.gbCVCSVReport.Controls.Add( this.gbCVCSVReportFormat );
			this.gbCVCSVReport.Controls.Add( this.btnCVSaveXYReport );
			this.gbCVCSVReport.Controls.Add( this.lblCVCSVReportFilename );
			this.gbCVCSVReport.Controls.Add( this.pnlCVCSVReportFilename );
			this.gbCVCSVReport.Controls.Add( this.cbCVCSVReportCgsCds );
			this.gbCVCSVReport.Name = "gbCVCSVReport";
			this.gbCVCSVReport.TabStop = false;
			// 
			// cbCVCSVReportCondition
			// 
			this.cbCVCSVReportCondition.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.CVReportCondition;
			this.cbCVCSVReportCondition.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "CVReportCondition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbCVCSVReportCondition, "cbCVCSVReportCondition" );
			this.cbCVCSVReportCondition.Name = "cbCVCSVReportCondition";
			this.cbCVCSVReportCondition.UseVisualStyleBackColor = true;
			// 
			// gbCVCSVReportFormat
			// 
			this.gbCVCSVReportFormat.Controls.Add( this.rbCVCSVReportExcel );
			this.gbCVCSVReportFormat.Controls.Add( this.rbCVCSVReportCSV );
			resources.ApplyResources( this.gbCVCSVReportFormat, "gbCVCSVReportFormat" );
			this.gbCVCSVReportFormat.Name = "gbCVCSVReportFormat";
			this.gbCVCSVReportFormat.TabStop = false;
			// 
			// rbCVCSVReportExcel
			// 
			resources.ApplyResources( this.rbCVCSVReportExcel, "rbCVCSVReportExcel" );
			this.rbCVCSVReportExcel.Name = "rbCVCSVReportExcel";
			this.rbCVCSVReportExcel.UseVisualStyleBackColor = true;
			// 
			// rbCVCSVReportCSV
			// 
			this.rbCVCSVReportCSV.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.CVReportFormatCSV;
			this.rbCVCSVReportCSV.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "CVReportFormatCSV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbCVCSVReportCSV, "rbCVCSVReportCSV" );
			this.rbCVCSVReportCSV.Name = "rbCVCSVReportCSV";
			this.rbCVCSVReportCSV.TabStop = true;
			this.rbCVCSVReportCSV.UseVisualStyleBackColor = true;
			this.rbCVCSVReportCSV.CheckedChanged += new System.EventHandler( this.rbCVFileFormat_CheckedChanged );
			// 
			// btnCVSaveXYReport
			// 
			resources.ApplyResources( this.btnCVSaveXYReport, "btnCVSaveXYReport" );
			this.btnCVSaveXYReport.Name = "btnCVSaveXYReport";
			this.toolTip1.SetToolTip( this.btnCVSaveXYReport, resources.GetString( "btnCVSaveXYReport.ToolTip" ) );
			this.btnCVSaveXYReport.UseVisualStyleBackColor = true;
			this.btnCVSaveXYReport.Click += new System.EventHandler( this.btnCVSaveXYReport_Click );
			// 
			// lblCVCSVReportFilename
			// 
			resources.ApplyResources( this.lblCVCSVReportFilename, "lblCVCSVReportFilename" );
			this.lblCVCSVReportFilename.Name = "lblCVCSVReportFilename";
			// 
			// pnlCVCSVReportFilename
			// 
			this.pnlCVCSVReportFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVReportFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVReportFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVReportFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVReportFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVReportFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVReportFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVReportFilename;
			this.pnlCVCSVReportFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVReportFileNumber;
			this.pnlCVCSVReportFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVReportFileSuffix;
			resources.ApplyResources( this.pnlCVCSVReportFilename, "pnlCVCSVReportFilename" );
			this.pnlCVCSVReportFilename.Name = "pnlCVCSVReportFilename";
			this.pnlCVCSVReportFilename.strExt = ".CSV";
			// 
			// cbCVCSVReportCgsCds
			// 
			this.cbCVCSVReportCgsCds.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.CVReportCgsCds;
			this.cbCVCSVReportCgsCds.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "CVReportCgsCds", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbCVCSVReportCgsCds, "cbCVCSVReportCgsCds" );
			this.cbCVCSVReportCgsCds.Name = "cbCVCSVReportCgsCds";
			this.cbCVCSVReportCgsCds.UseVisualStyleBackColor = true;
			// 
			// gbCVCSVText
			// 
			resources.ApplyResources( this.gbCVCSVText, "gbCVCSVText" );
			this.gbCVCSVText.Controls.Add( this.lblCVCSVTextFilename );
			this.gbCVCSVText.Controls.Add( this.pnlCVCSVTextFilename );
			this.gbCVCSVText.Controls.Add( this.gbCVCSVTextFormat );
			this.gbCVCSVText.Controls.Add( this.lblCVCSVTextTarget );
			this.gbCVCSVText.Controls.Add( this.btnCVSaveXYText );
			this.gbCVCSVText.Controls.Add( this.cbCVCSVTextTarget );
			this.gbCVCSVText.Controls.Add( this.cbCVCSVTextCondition );
			this.gbCVCSVText.Name = "gbCVCSVText";
			this.gbCVCSVText.TabStop = false;
			// 
			// lblCVCSVTextFilename
			// 
			resources.ApplyResources( this.lblCVCSVTextFilename, "lblCVCSVTextFilename" );
			this.lblCVCSVTextFilename.Name = "lblCVCSVTextFilename";
			// 
			// pnlCVCSVTextFilename
			// 
			this.pnlCVCSVTextFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVTextFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVTextFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVTextFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVTextFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "CVCSVTextFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCVCSVTextFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVTextFilename;
			this.pnlCVCSVTextFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVTextFileNumber;
			this.pnlCVCSVTextFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.CVCSVTextFileSuffix;
			resources.ApplyResources( this.pnlCVCSVTextFilename, "pnlCVCSVTextFilename" );
			this.pnlCVCSVTextFilename.Name = "pnlCVCSVTextFilename";
			this.pnlCVCSVTextFilename.strExt = ".CSV";
			// 
			// gbCVCSVTextFormat
			// 
			this.gbCVCSVTextFormat.Controls.Add( this.rbCVCSVTextExcel );
			this.gbCVCSVTextFormat.Controls.Add( this.rbCVCSVTextCSV );
			resources.ApplyResources( this.gbCVCSVTextFormat, "gbCVCSVTextFormat" );
			this.gbCVCSVTextFormat.Name = "gbCVCSVTextFormat";
			this.gbCVCSVTextFormat.TabStop = false;
			// 
			// rbCVCSVTextExcel
			// 
			resources.ApplyResources( this.rbCVCSVTextExcel, "rbCVCSVTextExcel" );
			this.rbCVCSVTextExcel.Name = "rbCVCSVTextExcel";
			this.rbCVCSVTextExcel.UseVisualStyleBackColor = true;
			// 
			// rbCVCSVTextCSV
			// 
			this.rbCVCSVTextCSV.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.CVTextFormatCSV;
			this.rbCVCSVTextCSV.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "CVTextFormatCSV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbCVCSVTextCSV, "rbCVCSVTextCSV" );
			this.rbCVCSVTextCSV.Name = "rbCVCSVTextCSV";
			this.rbCVCSVTextCSV.TabStop = true;
			this.rbCVCSVTextCSV.UseVisualStyleBackColor = true;
			this.rbCVCSVTextCSV.CheckedChanged += new System.EventHandler( this.rbCVFileFormat_CheckedChanged );
			// 
			// lblCVCSVTextTarget
			// 
			resources.ApplyResources( this.lblCVCSVTextTarget, "lblCVCSVTextTarget" );
			this.lblCVCSVTextTarget.Name = "lblCVCSVTextTarget";
			// 
			// btnCVSaveXYText
			// 
			resources.ApplyResources( this.btnCVSaveXYText, "btnCVSaveXYText" );
			this.btnCVSaveXYText.Name = "btnCVSaveXYText";
			this.toolTip1.SetToolTip( this.btnCVSaveXYText, resources.GetString( "btnCVSaveXYText.ToolTip" ) );
			this.btnCVSaveXYText.UseVisualStyleBackColor = true;
			this.btnCVSaveXYText.Click += new System.EventHandler( this.btnCVSaveXYText_Click );
			// 
			// cbCVCSVTextTarget
			// 
			this.cbCVCSVTextTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCVCSVTextTarget.FormattingEnabled = true;
			this.cbCVCSVTextTarget.Items.AddRange( new object[] {
            resources.GetString( "cbCVCSVTextTarget.Items" ),
            resources.GetString( "cbCVCSVTextTarget.Items1" )} );
			resources.ApplyResources( this.cbCVCSVTextTarget, "cbCVCSVTextTarget" );
			this.cbCVCSVTextTarget.Name = "cbCVCSVTextTarget";
			// 
			// cbCVCSVTextCondition
			// 
			this.cbCVCSVTextCondition.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.CVTextCondition;
			this.cbCVCSVTextCondition.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "CVTextCondition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbCVCSVTextCondition, "cbCVCSVTextCondition" );
			this.cbCVCSVTextCondition.Name = "cbCVCSVTextCondition";
			this.cbCVCSVTextCondition.UseVisualStyleBackColor = true;
			// 
			// tabSetup
			// 
			this.tabSetup.Controls.Add( this.scTemplate );
			resources.ApplyResources( this.tabSetup, "tabSetup" );
			this.tabSetup.Name = "tabSetup";
			this.tabSetup.UseVisualStyleBackColor = true;
			// 
			// scTemplate
			// 
			resources.ApplyResources( this.scTemplate, "scTemplate" );
			this.scTemplate.Name = "scTemplate";
			this.scTemplate.Panel1.Controls.Add( this.lblTemplateFolder );
			this.scTemplate.Panel1.Controls.Add( this.pnlTemplateFolder );
			this.scTemplate.Panel2.Controls.Add( this.tcTemplate );
			this.scTemplate.TabStop = false;
			// 
			// lblTemplateFolder
			// 
			resources.ApplyResources( this.lblTemplateFolder, "lblTemplateFolder" );
			this.lblTemplateFolder.Name = "lblTemplateFolder";
			// 
			// pnlTemplateFolder
			// 
			resources.ApplyResources( this.pnlTemplateFolder, "pnlTemplateFolder" );
			this.pnlTemplateFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlTemplateFolder.Name = "pnlTemplateFolder";
			this.pnlTemplateFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateFolder;
			this.pnlTemplateFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlTemplateFolder_PathChanged );
			// 
			// tcTemplate
			// 
			this.tcTemplate.Controls.Add( this.tabPage3 );
			this.tcTemplate.Controls.Add( this.tabPage4 );
			this.tcTemplate.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tcTemplate, "tcTemplate" );
			this.tcTemplate.Name = "tcTemplate";
			this.tcTemplate.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateTabIndex;
			// 
			// tabPage3
			// 
			resources.ApplyResources( this.tabPage3, "tabPage3" );
			this.tabPage3.Controls.Add( this.lblTemplateFileheader );
			this.tabPage3.Controls.Add( this.pnlTemplateFilename );
			this.tabPage3.Controls.Add( this.tbReplaceComment );
			this.tabPage3.Controls.Add( this.cbReplaceComment );
			this.tabPage3.Controls.Add( this.groupBox4 );
			this.tabPage3.Controls.Add( this.butSaveTemplate );
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// lblTemplateFileheader
			// 
			resources.ApplyResources( this.lblTemplateFileheader, "lblTemplateFileheader" );
			this.lblTemplateFileheader.Name = "lblTemplateFileheader";
			// 
			// pnlTemplateFilename
			// 
			this.pnlTemplateFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlTemplateFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlTemplateFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlTemplateFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateFilename;
			this.pnlTemplateFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateFileNumber;
			this.pnlTemplateFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateFileSuffix;
			resources.ApplyResources( this.pnlTemplateFilename, "pnlTemplateFilename" );
			this.pnlTemplateFilename.Name = "pnlTemplateFilename";
			this.pnlTemplateFilename.strExt = ".CTT";
			// 
			// tbReplaceComment
			// 
			this.tbReplaceComment.DataBindings.Add( new System.Windows.Forms.Binding( "Text", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateComment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tbReplaceComment, "tbReplaceComment" );
			this.tbReplaceComment.Name = "tbReplaceComment";
			this.tbReplaceComment.Text = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateComment;
			// 
			// cbReplaceComment
			// 
			this.cbReplaceComment.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.TemplateReplaceComment;
			this.cbReplaceComment.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "TemplateReplaceComment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbReplaceComment, "cbReplaceComment" );
			this.cbReplaceComment.Name = "cbReplaceComment";
			this.cbReplaceComment.UseVisualStyleBackColor = true;
			this.cbReplaceComment.CheckedChanged += new System.EventHandler( this.cbReplaceComment_CheckedChanged );
			// 
			// groupBox4
			// 
			resources.ApplyResources( this.groupBox4, "groupBox4" );
			this.groupBox4.Controls.Add( this.rbREPEAT );
			this.groupBox4.Controls.Add( this.rbSTOP );
			this.groupBox4.Controls.Add( this.rbSINGLE );
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// rbREPEAT
			// 
			resources.ApplyResources( this.rbREPEAT, "rbREPEAT" );
			this.rbREPEAT.Name = "rbREPEAT";
			this.rbREPEAT.UseVisualStyleBackColor = true;
			// 
			// rbSTOP
			// 
			resources.ApplyResources( this.rbSTOP, "rbSTOP" );
			this.rbSTOP.Checked = true;
			this.rbSTOP.Name = "rbSTOP";
			this.rbSTOP.TabStop = true;
			this.rbSTOP.UseVisualStyleBackColor = true;
			// 
			// rbSINGLE
			// 
			resources.ApplyResources( this.rbSINGLE, "rbSINGLE" );
			this.rbSINGLE.Name = "rbSINGLE";
			this.rbSINGLE.UseVisualStyleBackColor = true;
			// 
			// butSaveTemplate
			// 
			resources.ApplyResources( this.butSaveTemplate, "butSaveTemplate" );
			this.butSaveTemplate.Name = "butSaveTemplate";
			this.toolTip1.SetToolTip( this.butSaveTemplate, resources.GetString( "butSaveTemplate.ToolTip" ) );
			this.butSaveTemplate.UseVisualStyleBackColor = true;
			this.butSaveTemplate.Click += new System.EventHandler( this.butSaveTemplate_Click );
			// 
			// tabPage4
			// 
			resources.ApplyResources( this.tabPage4, "tabPage4" );
			this.tabPage4.Controls.Add( this.flvTemplate );
			this.tabPage4.Controls.Add( this.pnlTemplateBottom );
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// flvTemplate
			// 
			this.flvTemplate.CurrentPath = null;
			resources.ApplyResources( this.flvTemplate, "flvTemplate" );
			this.flvTemplate.FullRowSelect = true;
			this.flvTemplate.HideSelection = false;
			this.flvTemplate.MatchPattern = "\\.(ctt)$";
			this.flvTemplate.MultiSelect = false;
			this.flvTemplate.Name = "flvTemplate";
			this.flvTemplate.UseCompatibleStateImageBehavior = false;
			this.flvTemplate.View = System.Windows.Forms.View.Details;
			this.flvTemplate.DoubleClick += new System.EventHandler( this.butEditTemplate_Click );
			this.flvTemplate.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.flvTemplate_KeyPress );
			// 
			// pnlTemplateBottom
			// 
			resources.ApplyResources( this.pnlTemplateBottom, "pnlTemplateBottom" );
			this.pnlTemplateBottom.Controls.Add( this.butEditTemplate );
			this.pnlTemplateBottom.Controls.Add( this.butRecallTemplate );
			this.pnlTemplateBottom.Name = "pnlTemplateBottom";
			// 
			// butEditTemplate
			// 
			resources.ApplyResources( this.butEditTemplate, "butEditTemplate" );
			this.butEditTemplate.Name = "butEditTemplate";
			this.toolTip1.SetToolTip( this.butEditTemplate, resources.GetString( "butEditTemplate.ToolTip" ) );
			this.butEditTemplate.UseVisualStyleBackColor = true;
			this.butEditTemplate.Click += new System.EventHandler( this.butEditTemplate_Click );
			// 
			// butRecallTemplate
			// 
			resources.ApplyResources( this.butRecallTemplate, "butRecallTemplate" );
			this.butRecallTemplate.Name = "butRecallTemplate";
			this.toolTip1.SetToolTip( this.butRecallTemplate, resources.GetString( "butRecallTemplate.ToolTip" ) );
			this.butRecallTemplate.UseVisualStyleBackColor = true;
			this.butRecallTemplate.Click += new System.EventHandler( this.butRecallTemplate_Click );
			// 
			// tabReference
			// 
			this.tabReference.Controls.Add( this.scReference );
			resources.ApplyResources( this.tabReference, "tabReference" );
			this.tabReference.Name = "tabReference";
			this.tabReference.UseVisualStyleBackColor = true;
			// 
			// scReference
			// 
			resources.ApplyResources( this.scReference, "scReference" );
			this.scReference.Name = "scReference";
			// 
			// scReference.Panel1
			// 
			this.scReference.Panel1.Controls.Add( this.pnlReferenceFolder );
			this.scReference.Panel1.Controls.Add( this.lblReferenceFolder );
			// 
			// scReference.Panel2
			// 
			this.scReference.Panel2.Controls.Add( this.tcReference );
			// 
			// pnlReferenceFolder
			// 
			resources.ApplyResources( this.pnlReferenceFolder, "pnlReferenceFolder" );
			this.pnlReferenceFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlReferenceFolder.Name = "pnlReferenceFolder";
			this.pnlReferenceFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceFolder;
			this.pnlReferenceFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlReferenceFolder_PathChanged );
			// 
			// lblReferenceFolder
			// 
			resources.ApplyResources( this.lblReferenceFolder, "lblReferenceFolder" );
			this.lblReferenceFolder.Name = "lblReferenceFolder";
			// 
			// tcReference
			// 
			this.tcReference.Controls.Add( this.tpRefCapture );
			this.tcReference.Controls.Add( this.tpRefApplyTo );
			this.tcReference.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tcReference, "tcReference" );
			this.tcReference.Name = "tcReference";
			this.tcReference.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceTabIndex;
			// 
			// tpRefCapture
			// 
			this.tpRefCapture.Controls.Add( this.vbReferenceSecondaryIndex );
			this.tpRefCapture.Controls.Add( this.butGetReference );
			this.tpRefCapture.Controls.Add( this.pnlReferenceFilename );
			this.tpRefCapture.Controls.Add( this.label1 );
			this.tpRefCapture.Controls.Add( this.lblReferenceHeader );
			resources.ApplyResources( this.tpRefCapture, "tpRefCapture" );
			this.tpRefCapture.Name = "tpRefCapture";
			this.tpRefCapture.UseVisualStyleBackColor = true;
			// 
			// vbReferenceSecondaryIndex
			// 
			this.vbReferenceSecondaryIndex.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceSecondaryIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbReferenceSecondaryIndex.DefaultValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbReferenceSecondaryIndex, "vbReferenceSecondaryIndex" );
			this.vbReferenceSecondaryIndex.InputNumberStyle = System.Globalization.NumberStyles.None;
			this.vbReferenceSecondaryIndex.MaximumValue = new decimal( new int[] {
            41,
            0,
            0,
            0} );
			this.vbReferenceSecondaryIndex.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbReferenceSecondaryIndex.Name = "vbReferenceSecondaryIndex";
			this.vbReferenceSecondaryIndex.OutputTextFormat = null;
			this.vbReferenceSecondaryIndex.ShortcutsEnabled = false;
			this.vbReferenceSecondaryIndex.Value = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceSecondaryIndex;
			// 
			// butGetReference
			// 
			resources.ApplyResources( this.butGetReference, "butGetReference" );
			this.butGetReference.Name = "butGetReference";
			this.toolTip1.SetToolTip( this.butGetReference, resources.GetString( "butGetReference.ToolTip" ) );
			this.butGetReference.UseVisualStyleBackColor = true;
			this.butGetReference.Click += new System.EventHandler( this.butGetReference_Click );
			// 
			// pnlReferenceFilename
			// 
			resources.ApplyResources( this.pnlReferenceFilename, "pnlReferenceFilename" );
			this.pnlReferenceFilename.Controls.Add( this.tbFilename );
			this.pnlReferenceFilename.Controls.Add( this.filenameBox1 );
			this.pnlReferenceFilename.Controls.Add( this.filenameBox2 );
			this.pnlReferenceFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlReferenceFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlReferenceFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "ReferenceFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlReferenceFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceFilename;
			this.pnlReferenceFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceFileNumber;
			this.pnlReferenceFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.ReferenceFileSuffix;
			this.pnlReferenceFilename.Name = "pnlReferenceFilename";
			this.pnlReferenceFilename.strExt = ".CSV";
			// 
			// tbFilename
			// 
			this.tbFilename.BlockInvalidChars = true;
			this.tbFilename.IsFile = true;
			resources.ApplyResources( this.tbFilename, "tbFilename" );
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.TestEachTextChange = false;
			// 
			// filenameBox1
			// 
			this.filenameBox1.BlockInvalidChars = true;
			this.filenameBox1.IsFile = true;
			resources.ApplyResources( this.filenameBox1, "filenameBox1" );
			this.filenameBox1.Name = "filenameBox1";
			this.filenameBox1.TestEachTextChange = false;
			// 
			// filenameBox2
			// 
			this.filenameBox2.BlockInvalidChars = true;
			this.filenameBox2.IsFile = true;
			resources.ApplyResources( this.filenameBox2, "filenameBox2" );
			this.filenameBox2.Name = "filenameBox2";
			this.filenameBox2.TestEachTextChange = false;
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// lblReferenceHeader
			// 
			resources.ApplyResources( this.lblReferenceHeader, "lblReferenceHeader" );
			this.lblReferenceHeader.Name = "lblReferenceHeader";
			// 
			// tpRefApplyTo
			// 
			this.tpRefApplyTo.Controls.Add( this.flvReference );
			this.tpRefApplyTo.Controls.Add( this.pnlReferenceBottom );
			resources.ApplyResources( this.tpRefApplyTo, "tpRefApplyTo" );
			this.tpRefApplyTo.Name = "tpRefApplyTo";
			this.tpRefApplyTo.UseVisualStyleBackColor = true;
			// 
			// flvReference
			// 
			this.flvReference.CurrentPath = null;
			resources.ApplyResources( this.flvReference, "flvReference" );
			this.flvReference.FullRowSelect = true;
			this.flvReference.HideSelection = false;
			this.flvReference.MatchPattern = "\\.(csv)$";
			this.flvReference.MultiSelect = false;
			this.flvReference.Name = "flvReference";
			this.flvReference.UseCompatibleStateImageBehavior = false;
			this.flvReference.View = System.Windows.Forms.View.Details;
			// 
			// pnlReferenceBottom
			// 
			resources.ApplyResources( this.pnlReferenceBottom, "pnlReferenceBottom" );
			this.pnlReferenceBottom.Controls.Add( this.lblApplyTo );
			this.pnlReferenceBottom.Controls.Add( this.butRefToDisp );
			this.pnlReferenceBottom.Controls.Add( this.butRefToHigh );
			this.pnlReferenceBottom.Controls.Add( this.butRefToLow );
			this.pnlReferenceBottom.Controls.Add( this.butRefToMath );
			this.pnlReferenceBottom.Name = "pnlReferenceBottom";
			// 
			// lblApplyTo
			// 
			resources.ApplyResources( this.lblApplyTo, "lblApplyTo" );
			this.lblApplyTo.Name = "lblApplyTo";
			// 
			// butRefToDisp
			// 
			resources.ApplyResources( this.butRefToDisp, "butRefToDisp" );
			this.butRefToDisp.Name = "butRefToDisp";
			this.toolTip1.SetToolTip( this.butRefToDisp, resources.GetString( "butRefToDisp.ToolTip" ) );
			this.butRefToDisp.UseVisualStyleBackColor = true;
			this.butRefToDisp.Click += new System.EventHandler( this.butRefToDisp_Click );
			// 
			// butRefToHigh
			// 
			resources.ApplyResources( this.butRefToHigh, "butRefToHigh" );
			this.butRefToHigh.Name = "butRefToHigh";
			this.toolTip1.SetToolTip( this.butRefToHigh, resources.GetString( "butRefToHigh.ToolTip" ) );
			this.butRefToHigh.UseVisualStyleBackColor = true;
			this.butRefToHigh.Click += new System.EventHandler( this.butRefToHigh_Click );
			// 
			// butRefToLow
			// 
			resources.ApplyResources( this.butRefToLow, "butRefToLow" );
			this.butRefToLow.Name = "butRefToLow";
			this.toolTip1.SetToolTip( this.butRefToLow, resources.GetString( "butRefToLow.ToolTip" ) );
			this.butRefToLow.UseVisualStyleBackColor = true;
			this.butRefToLow.Click += new System.EventHandler( this.butRefToLow_Click );
			// 
			// butRefToMath
			// 
			resources.ApplyResources( this.butRefToMath, "butRefToMath" );
			this.butRefToMath.Name = "butRefToMath";
			this.toolTip1.SetToolTip( this.butRefToMath, resources.GetString( "butRefToMath.ToolTip" ) );
			this.butRefToMath.UseVisualStyleBackColor = true;
			this.butRefToMath.Click += new System.EventHandler( this.butRefToMath_Click );
			// 
			// tabScreenCapture
			// 
			this.tabScreenCapture.Controls.Add( this.scImage );
			resources.ApplyResources( this.tabScreenCapture, "tabScreenCapture" );
			this.tabScreenCapture.Name = "tabScreenCapture";
			this.tabScreenCapture.UseVisualStyleBackColor = true;
			// 
			// scImage
			// 
			resources.ApplyResources( this.scImage, "scImage" );
			this.scImage.Name = "scImage";
			// 
			// scImage.Panel1
			// 
			this.scImage.Panel1.Controls.Add( this.lblImageFolder );
			this.scImage.Panel1.Controls.Add( this.pnlImageFolder );
			// 
			// scImage.Panel2
			// 
			this.scImage.Panel2.Controls.Add( this.tcImage );
			this.scImage.TabStop = false;
			// 
			// lblImageFolder
			// 
			resources.ApplyResources( this.lblImageFolder, "lblImageFolder" );
			this.lblImageFolder.Name = "lblImageFolder";
			// 
			// pnlImageFolder
			// 
			resources.ApplyResources( this.pnlImageFolder, "pnlImageFolder" );
			this.pnlImageFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlImageFolder.Name = "pnlImageFolder";
			this.pnlImageFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.ImageFolder;
			this.pnlImageFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlImageFolder_PathChanged );
			// 
			// tcImage
			// 
			this.tcImage.Controls.Add( this.tabPage1 );
			this.tcImage.Controls.Add( this.tabPage2 );
			this.tcImage.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedIndex", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageTabIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tcImage, "tcImage" );
			this.tcImage.Name = "tcImage";
			this.tcImage.SelectedIndex = global::CS8KSimpleRemote.Properties.Settings.Default.ImageTabIndex;
			// 
			// tabPage1
			// 
			resources.ApplyResources( this.tabPage1, "tabPage1" );
			this.tabPage1.Controls.Add( this.gbFormat );
			this.tabPage1.Controls.Add( this.gbBackground );
			this.tabPage1.Controls.Add( this.gbColor );
			this.tabPage1.Controls.Add( this.lblImageFileheader );
			this.tabPage1.Controls.Add( this.cbCapturePopup );
			this.tabPage1.Controls.Add( this.pnlImageFilename );
			this.tabPage1.Controls.Add( this.butCaptureScreen );
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// gbFormat
			// 
			resources.ApplyResources( this.gbFormat, "gbFormat" );
			this.gbFormat.Controls.Add( this.rbJPEG );
			this.gbFormat.Controls.Add( this.rbPNG );
			this.gbFormat.Controls.Add( this.rbBMP );
			this.gbFormat.Name = "gbFormat";
			this.gbFormat.TabStop = false;
			// 
			// rbJPEG
			// 
			resources.ApplyResources( this.rbJPEG, "rbJPEG" );
			this.rbJPEG.Name = "rbJPEG";
			this.rbJPEG.UseVisualStyleBackColor = true;
			this.rbJPEG.Click += new System.EventHandler( this.ImageFormatChanged );
			// 
			// rbPNG
			// 
			resources.ApplyResources( this.rbPNG, "rbPNG" );
			this.rbPNG.Checked = true;
			this.rbPNG.Name = "rbPNG";
			this.rbPNG.TabStop = true;
			this.rbPNG.UseVisualStyleBackColor = true;
			this.rbPNG.Click += new System.EventHandler( this.ImageFormatChanged );
			// 
			// rbBMP
			// 
			resources.ApplyResources( this.rbBMP, "rbBMP" );
			this.rbBMP.Name = "rbBMP";
			this.rbBMP.UseVisualStyleBackColor = true;
			this.rbBMP.Click += new System.EventHandler( this.ImageFormatChanged );
			// 
			// gbBackground
			// 
			resources.ApplyResources( this.gbBackground, "gbBackground" );
			this.gbBackground.Controls.Add( this.rbWhite );
			this.gbBackground.Controls.Add( this.rbBlack );
			this.gbBackground.Name = "gbBackground";
			this.gbBackground.TabStop = false;
			// 
			// rbWhite
			// 
			resources.ApplyResources( this.rbWhite, "rbWhite" );
			this.rbWhite.Name = "rbWhite";
			this.rbWhite.UseVisualStyleBackColor = true;
			// 
			// rbBlack
			// 
			this.rbBlack.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.ImageBackBlack;
			this.rbBlack.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageBackBlack", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbBlack, "rbBlack" );
			this.rbBlack.Name = "rbBlack";
			this.rbBlack.TabStop = true;
			this.rbBlack.UseVisualStyleBackColor = true;
			// 
			// gbColor
			// 
			resources.ApplyResources( this.gbColor, "gbColor" );
			this.gbColor.Controls.Add( this.rbGray );
			this.gbColor.Controls.Add( this.rbColor );
			this.gbColor.Name = "gbColor";
			this.gbColor.TabStop = false;
			// 
			// rbGray
			// 
			resources.ApplyResources( this.rbGray, "rbGray" );
			this.rbGray.Name = "rbGray";
			this.rbGray.UseVisualStyleBackColor = true;
			// 
			// rbColor
			// 
			this.rbColor.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.ImageColor;
			this.rbColor.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.rbColor, "rbColor" );
			this.rbColor.Name = "rbColor";
			this.rbColor.TabStop = true;
			this.rbColor.UseVisualStyleBackColor = true;
			// 
			// lblImageFileheader
			// 
			resources.ApplyResources( this.lblImageFileheader, "lblImageFileheader" );
			this.lblImageFileheader.Name = "lblImageFileheader";
			// 
			// cbCapturePopup
			// 
			this.cbCapturePopup.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.ImageViewPopup;
			this.cbCapturePopup.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageViewPopup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbCapturePopup, "cbCapturePopup" );
			this.cbCapturePopup.Name = "cbCapturePopup";
			this.cbCapturePopup.UseVisualStyleBackColor = true;
			// 
			// pnlImageFilename
			// 
			this.pnlImageFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileHeader", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlImageFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileNumber", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageFileNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlImageFilename.DataBindings.Add( new System.Windows.Forms.Binding( "FileSuffix", global::CS8KSimpleRemote.Properties.Settings.Default, "ImageFileSuffix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlImageFilename.FileHeader = global::CS8KSimpleRemote.Properties.Settings.Default.ImageFilename;
			this.pnlImageFilename.FileNumber = global::CS8KSimpleRemote.Properties.Settings.Default.ImageFileNumber;
			this.pnlImageFilename.FileSuffix = global::CS8KSimpleRemote.Properties.Settings.Default.ImageFileSuffix;
			resources.ApplyResources( this.pnlImageFilename, "pnlImageFilename" );
			this.pnlImageFilename.Name = "pnlImageFilename";
			this.pnlImageFilename.strExt = ".PNG";
			// 
			// butCaptureScreen
			// 
			resources.ApplyResources( this.butCaptureScreen, "butCaptureScreen" );
			this.butCaptureScreen.Name = "butCaptureScreen";
			this.toolTip1.SetToolTip( this.butCaptureScreen, resources.GetString( "butCaptureScreen.ToolTip" ) );
			this.butCaptureScreen.UseVisualStyleBackColor = true;
			this.butCaptureScreen.Click += new System.EventHandler( this.butCapt_Click );
			// 
			// tabPage2
			// 
			resources.ApplyResources( this.tabPage2, "tabPage2" );
			this.tabPage2.Controls.Add( this.flvImage );
			this.tabPage2.Controls.Add( this.pnlImageBottom );
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// flvImage
			// 
			this.flvImage.CurrentPath = null;
			resources.ApplyResources( this.flvImage, "flvImage" );
			this.flvImage.FullRowSelect = true;
			this.flvImage.HideSelection = false;
			this.flvImage.MatchPattern = "\\.(jpg|jpeg|png|bmp)$";
			this.flvImage.MultiSelect = false;
			this.flvImage.Name = "flvImage";
			this.flvImage.UseCompatibleStateImageBehavior = false;
			this.flvImage.View = System.Windows.Forms.View.Details;
			this.flvImage.DoubleClick += new System.EventHandler( this.butView_Click );
			this.flvImage.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.flvImage_KeyPress );
			// 
			// pnlImageBottom
			// 
			resources.ApplyResources( this.pnlImageBottom, "pnlImageBottom" );
			this.pnlImageBottom.Controls.Add( this.butView );
			this.pnlImageBottom.Name = "pnlImageBottom";
			// 
			// butView
			// 
			resources.ApplyResources( this.butView, "butView" );
			this.butView.Name = "butView";
			this.toolTip1.SetToolTip( this.butView, resources.GetString( "butView.ToolTip" ) );
			this.butView.UseVisualStyleBackColor = true;
			this.butView.Click += new System.EventHandler( this.butView_Click );
			// 
			// tabFILE
			// 
			this.tabFILE.Controls.Add( this.scFileHorizontal );
			resources.ApplyResources( this.tabFILE, "tabFILE" );
			this.tabFILE.Name = "tabFILE";
			this.tabFILE.UseVisualStyleBackColor = true;
			// 
			// scFileHorizontal
			// 
			resources.ApplyResources( this.scFileHorizontal, "scFileHorizontal" );
			this.scFileHorizontal.Name = "scFileHorizontal";
			// 
			// scFileHorizontal.Panel1
			// 
			this.scFileHorizontal.Panel1.Controls.Add( this.scFileCS );
			this.scFileHorizontal.Panel1.Controls.Add( this.pnlFileControl );
			// 
			// scFileHorizontal.Panel2
			// 
			this.scFileHorizontal.Panel2.Controls.Add( this.scFilePC );
			this.scFileHorizontal.TabStop = false;
			// 
			// scFileCS
			// 
			resources.ApplyResources( this.scFileCS, "scFileCS" );
			this.scFileCS.Name = "scFileCS";
			// 
			// scFileCS.Panel1
			// 
			this.scFileCS.Panel1.Controls.Add( this.pnlCSFolder );
			this.scFileCS.Panel1.Controls.Add( this.pnlCSFolderLabel );
			// 
			// scFileCS.Panel2
			// 
			this.scFileCS.Panel2.Controls.Add( this.flvCSFile );
			this.scFileCS.Panel2.Controls.Add( this.pnlCSFileFilter );
			this.scFileCS.TabStop = false;
			// 
			// pnlCSFolder
			// 
			resources.ApplyResources( this.pnlCSFolder, "pnlCSFolder" );
			this.pnlCSFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "FileIOCSFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlCSFolder.Name = "pnlCSFolder";
			this.pnlCSFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.FileIOCSFolder;
			this.pnlCSFolder.PathChanged += new LANVOVIK.WAVERUNNER.UTILITY.CSFolderPanel.PathChangedHandler( this.pnlCSFolder_PathChanged );
			// 
			// pnlCSFolderLabel
			// 
			this.pnlCSFolderLabel.Controls.Add( this.lblCSFolder );
			resources.ApplyResources( this.pnlCSFolderLabel, "pnlCSFolderLabel" );
			this.pnlCSFolderLabel.Name = "pnlCSFolderLabel";
			// 
			// lblCSFolder
			// 
			resources.ApplyResources( this.lblCSFolder, "lblCSFolder" );
			this.lblCSFolder.Name = "lblCSFolder";
			// 
			// flvCSFile
			// 
			this.flvCSFile.CurrentPath = null;
			resources.ApplyResources( this.flvCSFile, "flvCSFile" );
			this.flvCSFile.FileFilter = "";
			this.flvCSFile.FullRowSelect = true;
			this.flvCSFile.HideSelection = false;
			this.flvCSFile.MatchPattern = "";
			this.flvCSFile.MultiSelect = false;
			this.flvCSFile.Name = "flvCSFile";
			this.flvCSFile.UseCompatibleStateImageBehavior = false;
			this.flvCSFile.View = System.Windows.Forms.View.Details;
			// 
			// pnlCSFileFilter
			// 
			this.pnlCSFileFilter.Controls.Add( this.cbCSFileFilter );
			resources.ApplyResources( this.pnlCSFileFilter, "pnlCSFileFilter" );
			this.pnlCSFileFilter.Name = "pnlCSFileFilter";
			// 
			// cbCSFileFilter
			// 
			this.cbCSFileFilter.FormattingEnabled = true;
			resources.ApplyResources( this.cbCSFileFilter, "cbCSFileFilter" );
			this.cbCSFileFilter.Name = "cbCSFileFilter";
			// 
			// pnlFileControl
			// 
			this.pnlFileControl.Controls.Add( this.lblPCFolder );
			this.pnlFileControl.Controls.Add( this.butUpload );
			this.pnlFileControl.Controls.Add( this.butDownload );
			resources.ApplyResources( this.pnlFileControl, "pnlFileControl" );
			this.pnlFileControl.Name = "pnlFileControl";
			// 
			// lblPCFolder
			// 
			resources.ApplyResources( this.lblPCFolder, "lblPCFolder" );
			this.lblPCFolder.Name = "lblPCFolder";
			// 
			// butUpload
			// 
			this.butUpload.Image = global::CS8KSimpleRemote.Properties.Resources.Upload;
			resources.ApplyResources( this.butUpload, "butUpload" );
			this.butUpload.Name = "butUpload";
			this.toolTip1.SetToolTip( this.butUpload, resources.GetString( "butUpload.ToolTip" ) );
			this.butUpload.UseVisualStyleBackColor = true;
			this.butUpload.Click += new System.EventHandler( this.butUpload_Click );
			// 
			// butDownload
			// 
			this.butDownload.Image = global::CS8KSimpleRemote.Properties.Resources.Download;
			resources.ApplyResources( this.butDownload, "butDownload" );
			this.butDownload.Name = "butDownload";
			this.toolTip1.SetToolTip( this.butDownload, resources.GetString( "butDownload.ToolTip" ) );
			this.butDownload.UseVisualStyleBackColor = true;
			this.butDownload.Click += new System.EventHandler( this.butDownload_Click );
			// 
			// scFilePC
			// 
			resources.ApplyResources( this.scFilePC, "scFilePC" );
			this.scFilePC.Name = "scFilePC";
			// 
			// scFilePC.Panel1
			// 
			this.scFilePC.Panel1.Controls.Add( this.pnlPCFolder );
			// 
			// scFilePC.Panel2
			// 
			this.scFilePC.Panel2.Controls.Add( this.flvPCFile );
			this.scFilePC.TabStop = false;
			// 
			// pnlPCFolder
			// 
			resources.ApplyResources( this.pnlPCFolder, "pnlPCFolder" );
			this.pnlPCFolder.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedPath", global::CS8KSimpleRemote.Properties.Settings.Default, "FileIOLocalFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.pnlPCFolder.Name = "pnlPCFolder";
			this.pnlPCFolder.SelectedPath = global::CS8KSimpleRemote.Properties.Settings.Default.FileIOLocalFolder;
			this.pnlPCFolder.PathChanged += new Talvolia.SelectFolderPanel.PathChangedHandler( this.pnlPCFolder_PathChanged );
			// 
			// flvPCFile
			// 
			this.flvPCFile.CurrentPath = null;
			resources.ApplyResources( this.flvPCFile, "flvPCFile" );
			this.flvPCFile.FullRowSelect = true;
			this.flvPCFile.HideSelection = false;
			this.flvPCFile.MatchPattern = "";
			this.flvPCFile.MultiSelect = false;
			this.flvPCFile.Name = "flvPCFile";
			this.flvPCFile.UseCompatibleStateImageBehavior = false;
			this.flvPCFile.View = System.Windows.Forms.View.Details;
			// 
			// tabConsole
			// 
			resources.ApplyResources( this.tabConsole, "tabConsole" );
			this.tabConsole.Controls.Add( this.lblTimeout );
			this.tabConsole.Controls.Add( this.lblMsec );
			this.tabConsole.Controls.Add( this.groupBox3 );
			this.tabConsole.Controls.Add( this.butDisconnect );
			this.tabConsole.Controls.Add( this.butConnect );
			this.tabConsole.Controls.Add( this.vbTimeout );
			this.tabConsole.Controls.Add( this.pnlConsole );
			this.tabConsole.Name = "tabConsole";
			this.tabConsole.UseVisualStyleBackColor = true;
			// 
			// lblTimeout
			// 
			resources.ApplyResources( this.lblTimeout, "lblTimeout" );
			this.lblTimeout.Name = "lblTimeout";
			// 
			// lblMsec
			// 
			resources.ApplyResources( this.lblMsec, "lblMsec" );
			this.lblMsec.Name = "lblMsec";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add( this.tbRecvPrefix );
			this.groupBox3.Controls.Add( this.tbSendPrefix );
			this.groupBox3.Controls.Add( this.cbRecvLog );
			this.groupBox3.Controls.Add( this.cbSendLog );
			resources.ApplyResources( this.groupBox3, "groupBox3" );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// tbRecvPrefix
			// 
			this.tbRecvPrefix.DataBindings.Add( new System.Windows.Forms.Binding( "Text", global::CS8KSimpleRemote.Properties.Settings.Default, "ConsoleRecvPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tbRecvPrefix, "tbRecvPrefix" );
			this.tbRecvPrefix.Name = "tbRecvPrefix";
			this.tbRecvPrefix.Text = global::CS8KSimpleRemote.Properties.Settings.Default.ConsoleRecvPrefix;
			this.tbRecvPrefix.TextChanged += new System.EventHandler( this.tbRecvPrefix_TextChanged );
			// 
			// tbSendPrefix
			// 
			this.tbSendPrefix.DataBindings.Add( new System.Windows.Forms.Binding( "Text", global::CS8KSimpleRemote.Properties.Settings.Default, "ConsoleSendPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.tbSendPrefix, "tbSendPrefix" );
			this.tbSendPrefix.Name = "tbSendPrefix";
			this.tbSendPrefix.Text = global::CS8KSimpleRemote.Properties.Settings.Default.ConsoleSendPrefix;
			this.tbSendPrefix.TextChanged += new System.EventHandler( this.tbSendPrefix_TextChanged );
			// 
			// cbRecvLog
			// 
			this.cbRecvLog.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.ConsoleRecvLog;
			this.cbRecvLog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecvLog.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "ConsoleRecvLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbRecvLog, "cbRecvLog" );
			this.cbRecvLog.Name = "cbRecvLog";
			this.cbRecvLog.UseVisualStyleBackColor = true;
			this.cbRecvLog.CheckedChanged += new System.EventHandler( this.cbRecvLog_CheckStateChanged );
			// 
			// cbSendLog
			// 
			this.cbSendLog.Checked = global::CS8KSimpleRemote.Properties.Settings.Default.ConsoleSendLog;
			this.cbSendLog.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", global::CS8KSimpleRemote.Properties.Settings.Default, "ConsoleSendLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			resources.ApplyResources( this.cbSendLog, "cbSendLog" );
			this.cbSendLog.Name = "cbSendLog";
			this.cbSendLog.UseVisualStyleBackColor = true;
			this.cbSendLog.CheckedChanged += new System.EventHandler( this.cbSendLog_CheckStateChanged );
			// 
			// butDisconnect
			// 
			resources.ApplyResources( this.butDisconnect, "butDisconnect" );
			this.butDisconnect.Name = "butDisconnect";
			this.toolTip1.SetToolTip( this.butDisconnect, resources.GetString( "butDisconnect.ToolTip" ) );
			this.butDisconnect.UseVisualStyleBackColor = true;
			this.butDisconnect.Click += new System.EventHandler( this.butDisconnect_Click );
			// 
			// butConnect
			// 
			resources.ApplyResources( this.butConnect, "butConnect" );
			this.butConnect.Name = "butConnect";
			this.toolTip1.SetToolTip( this.butConnect, resources.GetString( "butConnect.ToolTip" ) );
			this.butConnect.UseVisualStyleBackColor = true;
			this.butConnect.Click += new System.EventHandler( this.butConnect_Click );
			// 
			// vbTimeout
			// 
			this.vbTimeout.DataBindings.Add( new System.Windows.Forms.Binding( "Value", global::CS8KSimpleRemote.Properties.Settings.Default, "Timeout", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.vbTimeout.DefaultValue = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			resources.ApplyResources( this.vbTimeout, "vbTimeout" );
			this.vbTimeout.InputNumberStyle = System.Globalization.NumberStyles.Integer;
			this.vbTimeout.MaximumValue = new decimal( new int[] {
            3600000,
            0,
            0,
            0} );
			this.vbTimeout.MinimumValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.vbTimeout.Name = "vbTimeout";
			this.vbTimeout.OutputTextFormat = null;
			this.vbTimeout.ShortcutsEnabled = false;
			this.vbTimeout.Value = global::CS8KSimpleRemote.Properties.Settings.Default.Timeout;
			// 
			// pnlConsole
			// 
			resources.ApplyResources( this.pnlConsole, "pnlConsole" );
			this.pnlConsole.Name = "pnlConsole";
			this.pnlConsole.RecvByRead = true;
			this.pnlConsole.RecvLog = false;
			this.pnlConsole.RecvLogPrefix = null;
			this.pnlConsole.SendLog = false;
			this.pnlConsole.SendLogPrefix = null;
			// 
			// pnlLog
			// 
			resources.ApplyResources( this.pnlLog, "pnlLog" );
			this.pnlLog.IsLogging = false;
			this.pnlLog.Name = "pnlLog";
			// 
			// tsTopMenu
			// 
			this.tsTopMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsTopMenu.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.tsTopMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.lblIPAddress,
            this.tbIPAddress,
            this.butTestConnection,
            this.toolStripSeparator1,
            this.lblMeasureMode,
            this.cbMeasMode,
            this.toolStripSeparator2,
            this.butHelp,
            this.butAbout} );
			resources.ApplyResources( this.tsTopMenu, "tsTopMenu" );
			this.tsTopMenu.Name = "tsTopMenu";
			this.tsTopMenu.TabStop = true;
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.Name = "lblIPAddress";
			resources.ApplyResources( this.lblIPAddress, "lblIPAddress" );
			// 
			// tbIPAddress
			// 
			resources.ApplyResources( this.tbIPAddress, "tbIPAddress" );
			this.tbIPAddress.Name = "tbIPAddress";
			this.tbIPAddress.Text = global::CS8KSimpleRemote.Properties.Settings.Default.IPAddress;
			this.tbIPAddress.TextChanged += new System.EventHandler( this.tbIPAddress_TextChanged );
			// 
			// butTestConnection
			// 
			this.butTestConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butTestConnection.Image = global::CS8KSimpleRemote.Properties.Resources.check_untested;
			resources.ApplyResources( this.butTestConnection, "butTestConnection" );
			this.butTestConnection.Name = "butTestConnection";
			this.butTestConnection.Click += new System.EventHandler( this.butTestConnection_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			// 
			// lblMeasureMode
			// 
			this.lblMeasureMode.Name = "lblMeasureMode";
			resources.ApplyResources( this.lblMeasureMode, "lblMeasureMode" );
			// 
			// cbMeasMode
			// 
			this.cbMeasMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMeasMode.Items.AddRange( new object[] {
            resources.GetString( "cbMeasMode.Items" ),
            resources.GetString( "cbMeasMode.Items1" )} );
			this.cbMeasMode.Name = "cbMeasMode";
			resources.ApplyResources( this.cbMeasMode, "cbMeasMode" );
			this.cbMeasMode.SelectedIndexChanged += new System.EventHandler( this.cbMeasMode_SelectedIndexChanged );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
			// 
			// butHelp
			// 
			this.butHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butHelp.Image = global::CS8KSimpleRemote.Properties.Resources.Help;
			resources.ApplyResources( this.butHelp, "butHelp" );
			this.butHelp.Name = "butHelp";
			this.butHelp.Click += new System.EventHandler( this.butHelp_Click );
			// 
			// butAbout
			// 
			this.butAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butAbout.Image = global::CS8KSimpleRemote.Properties.Resources.Information;
			resources.ApplyResources( this.butAbout, "butAbout" );
			this.butAbout.Name = "butAbout";
			this.butAbout.Click += new System.EventHandler( this.aboutToolStripMenuItem_Click );
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "check_untested.png" );
			this.imageList1.Images.SetKeyName( 1, "check_ok.png" );
			this.imageList1.Images.SetKeyName( 2, "check_ng.png" );
			// 
			// filenameBox23
			// 
			this.filenameBox23.BlockInvalidChars = true;
			this.filenameBox23.IsFile = true;
			resources.ApplyResources( this.filenameBox23, "filenameBox23" );
			this.filenameBox23.Name = "filenameBox23";
			this.filenameBox23.TestEachTextChange = false;
			// 
			// MainForm
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.tsTopMenu );
			this.Controls.Add( this.scHorizontalBase );
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
			this.Load += new System.EventHandler( this.MainForm_Load );
			this.scHorizontalBase.Panel1.ResumeLayout( false );
			this.scHorizontalBase.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scHorizontalBase ) ).EndInit();
			this.scHorizontalBase.ResumeLayout( false );
			this.tcMain.ResumeLayout( false );
			this.tabWaveform.ResumeLayout( false );
			this.scWaveform.Panel1.ResumeLayout( false );
			this.scWaveform.Panel1.PerformLayout();
			this.scWaveform.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scWaveform ) ).EndInit();
			this.scWaveform.ResumeLayout( false );
			this.tcWaveform.ResumeLayout( false );
			this.tabSaveWaveform.ResumeLayout( false );
			this.tabSaveWaveform.PerformLayout();
			this.gbBINYT.ResumeLayout( false );
			this.pnlAllYTChannels.ResumeLayout( false );
			this.pnlAllYTChannels.PerformLayout();
			this.pnlDisplayedYTChannels.ResumeLayout( false );
			this.pnlDisplayedYTChannels.PerformLayout();
			this.tabRecallWaveform.ResumeLayout( false );
			this.tabRecallWaveform.PerformLayout();
			this.pnlWaveformBottom.ResumeLayout( false );
			this.tabXYCSV.ResumeLayout( false );
			this.tabXYCSV.PerformLayout();
			this.gbXYCSVTarget.ResumeLayout( false );
			this.gbXYCSVTarget.PerformLayout();
			this.gbXYCSVFormat.ResumeLayout( false );
			this.gbXYCSVFormat.PerformLayout();
			this.gbXYCSVSecondaryIndex.ResumeLayout( false );
			this.gbXYCSVSecondaryIndex.PerformLayout();
			this.tabYTCSV.ResumeLayout( false );
			this.tabYTCSV.PerformLayout();
			this.gbYTCSVFormat.ResumeLayout( false );
			this.gbYTCSVFormat.PerformLayout();
			this.gbYTCSVYT.ResumeLayout( false );
			this.gbYTCSVYT.PerformLayout();
			this.gbYTCSVTimeBase.ResumeLayout( false );
			this.gbYTCSVTimeBase.PerformLayout();
			this.gbYTCSVPrimaryIndex.ResumeLayout( false );
			this.gbYTCSVPrimaryIndex.PerformLayout();
			this.gbYTCSVSecondaryIndex.ResumeLayout( false );
			this.gbYTCSVSecondaryIndex.PerformLayout();
			this.tabCVWaveform.ResumeLayout( false );
			this.scCVWaveform.Panel1.ResumeLayout( false );
			this.scCVWaveform.Panel1.PerformLayout();
			this.scCVWaveform.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scCVWaveform ) ).EndInit();
			this.scCVWaveform.ResumeLayout( false );
			this.tcCVWaveform.ResumeLayout( false );
			this.tabCVSaveWaveform.ResumeLayout( false );
			this.tabCVRecallWaveform.ResumeLayout( false );
			this.tabCVRecallWaveform.PerformLayout();
			this.pnlCVWaveformRecall.ResumeLayout( false );
			this.tabCVExport.ResumeLayout( false );
			this.gbCVCSVReport.ResumeLayout( false );
			this.gbCVCSVReport.PerformLayout();
			this.gbCVCSVReportFormat.ResumeLayout( false );
			this.gbCVCSVReportFormat.PerformLayout();
			this.gbCVCSVText.ResumeLayout( false );
			this.gbCVCSVText.PerformLayout();
			this.gbCVCSVTextFormat.ResumeLayout( false );
			this.gbCVCSVTextFormat.PerformLayout();
			this.tabSetup.ResumeLayout( false );
			this.scTemplate.Panel1.ResumeLayout( false );
			this.scTemplate.Panel1.PerformLayout();
			this.scTemplate.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scTemplate ) ).EndInit();
			this.scTemplate.ResumeLayout( false );
			this.tcTemplate.ResumeLayout( false );
			this.tabPage3.ResumeLayout( false );
			this.tabPage3.PerformLayout();
			this.groupBox4.ResumeLayout( false );
			this.groupBox4.PerformLayout();
			this.tabPage4.ResumeLayout( false );
			this.pnlTemplateBottom.ResumeLayout( false );
			this.tabReference.ResumeLayout( false );
			this.scReference.Panel1.ResumeLayout( false );
			this.scReference.Panel1.PerformLayout();
			this.scReference.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scReference ) ).EndInit();
			this.scReference.ResumeLayout( false );
			this.tcReference.ResumeLayout( false );
			this.tpRefCapture.ResumeLayout( false );
			this.tpRefCapture.PerformLayout();
			this.pnlReferenceFilename.ResumeLayout( false );
			this.pnlReferenceFilename.PerformLayout();
			this.tpRefApplyTo.ResumeLayout( false );
			this.pnlReferenceBottom.ResumeLayout( false );
			this.tabScreenCapture.ResumeLayout( false );
			this.scImage.Panel1.ResumeLayout( false );
			this.scImage.Panel1.PerformLayout();
			this.scImage.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scImage ) ).EndInit();
			this.scImage.ResumeLayout( false );
			this.tcImage.ResumeLayout( false );
			this.tabPage1.ResumeLayout( false );
			this.tabPage1.PerformLayout();
			this.gbFormat.ResumeLayout( false );
			this.gbFormat.PerformLayout();
			this.gbBackground.ResumeLayout( false );
			this.gbBackground.PerformLayout();
			this.gbColor.ResumeLayout( false );
			this.gbColor.PerformLayout();
			this.tabPage2.ResumeLayout( false );
			this.pnlImageBottom.ResumeLayout( false );
			this.tabFILE.ResumeLayout( false );
			this.scFileHorizontal.Panel1.ResumeLayout( false );
			this.scFileHorizontal.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scFileHorizontal ) ).EndInit();
			this.scFileHorizontal.ResumeLayout( false );
			this.scFileCS.Panel1.ResumeLayout( false );
			this.scFileCS.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scFileCS ) ).EndInit();
			this.scFileCS.ResumeLayout( false );
			this.pnlCSFolderLabel.ResumeLayout( false );
			this.pnlCSFolderLabel.PerformLayout();
			this.pnlCSFileFilter.ResumeLayout( false );
			this.pnlFileControl.ResumeLayout( false );
			this.pnlFileControl.PerformLayout();
			this.scFilePC.Panel1.ResumeLayout( false );
			this.scFilePC.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.scFilePC ) ).EndInit();
			this.scFilePC.ResumeLayout( false );
			this.tabConsole.ResumeLayout( false );
			this.tabConsole.PerformLayout();
			this.groupBox3.ResumeLayout( false );
			this.groupBox3.PerformLayout();
			this.tsTopMenu.ResumeLayout( false );
			this.tsTopMenu.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion
	}
}
