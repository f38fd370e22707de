/*
 * The main form keeps the connection state and wires its panels to instrument communication.
 * Console commands go through Write and Query on the long-lived myScope session. File-panel
 * commands and folder listings instead go through ConnectAndWrite, ConnectAndQuery and
 * GetFileList. Each of those first probes the address with testConnect over a raw socket, requires
 * firmware 1.15 or later via testVersionCompatibility, and only then opens a temporary
 * ScopeController on GetConnectResource, which it disconnects in a finally block. Probe outcomes
 * are pushed into canConnect, which updates the toolbar icon. The static thread functions run
 * binary transfers and report through a shared CommThreadParams object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CS8KSimpleRemote.Properties;
using Company;
using Common;
using LANVOVIK;
using Talvolia;

namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
		//-------------------
		#region 受け渡し変数

		private EnumEntity<CTW_YT> _TargetYTType = new EnumEntity<CTW_YT>(CTW_YT.NONE);
		/// <summary>
		/// Starts at ALL. The constructor binds cbCSFileFilter's SelectedIndex to this instance's
		/// ListIndex, so the combo box and this object stay in step.
		/// </summary>
		private EnumEntity<FILE_FILTER> _CSFileFilter = new EnumEntity<FILE_FILTER>(FILE_FILTER.ALL);

		/// <summary>
		/// cbYT is bound to the instance held here when the constructor runs. The binding keeps
		/// that object, so a later assignment through this setter is not seen by the combo box.
		/// </summary>
		public EnumEntity<CTW_YT> TargetYTType
		{
			get { return _TargetYTType; }
			set { _TargetYTType = value; }
		}

		/// <summary>
		/// Like TargetYTType, this is bound to csFileFilterBinding at construction. Replacing the
		/// instance afterwards detaches it from cbCSFileFilter.
		/// </summary>
		private EnumEntity<FILE_FILTER> CSFileFilter
		{
			get { return _CSFileFilter; }
			set { _CSFileFilter = value; }
		}

		#endregion

		//-------------------
		#region メンバ変数

        private Binding csFileFilterBinding;

        /// <summary>
        /// Backing field for canConnect. Writes should go through the property so the toolbar icon
        /// is updated with it.
        /// </summary>
        Connectability _canConnect;

        /// <summary>
        /// Created over tcMain in the constructor, after InitializeComponent has built the tab
        /// control.
        /// </summary>
        private TabPageManager tabPageManager;

        /// <summary>
        /// The persistent session used by the console's Write and Query handlers. The per-call
        /// helpers never touch it and build their own temporary ScopeController instead.
        /// </summary>
        Talvolia.ScopeController myScope = new Talvolia.ScopeController();

        /// <summary>
        /// SCPI identity reply: manufacturer, model, serial and firmware version.
        /// </summary>
        private static readonly string RegexPatternTalvolia
            = @"(?<Manufacturer>TALVOLIA),(?<Model>[^,]+),(?<Serial>[^,]+),(?<Version>[^,]+)";

        /// <summary>
        /// Model names of the CS-8xxx series.
        /// </summary>
        private static readonly string RegexPatternCS8K = @"^CS-8\d{3}$";

        /// <summary>
        /// Firmware version: major and minor number, then any further text.
        /// </summary>
        private static readonly string RegexPatternVersion = @"^(?<Major>\d+)\.(?<Minor>\d+)(?<Info>.+)?";

		#endregion

		//-------------------
		#region コントロール

        private IContainer components;
        /// <summary>
        /// Designer-style control fields. The constructor reads several of them, so none may be
        /// used before InitializeComponent has run.
        /// </summary>
        private ToolTip toolTip1;
        private LogPanel pnlLog;
        private SplitContainer scHorizontalBase;
        private TabControl tcMain;
        private TabPage tabConsole;
        private Label lblTimeout;
        private Label lblMsec;
        private LANVOVIK.ValueBox vbTimeout;
        private GroupBox groupBox3;
        private TextBox tbRecvPrefix;
        private TextBox tbSendPrefix;
        private CheckBox cbRecvLog;
        private CheckBox cbSendLog;
        private Button butDisconnect;
        private Button butConnect;
        private SimpleReadWritePanel pnlConsole;
        private TabPage tabScreenCapture;
        private SplitContainer scImage;
        private SelectFolderPanel pnlImageFolder;
        private TabControl tcImage;
        private TabPage tabPage1;
        private GroupBox gbFormat;
        private RadioButton rbJPEG;
        private RadioButton rbPNG;
        private RadioButton rbBMP;
        private GroupBox gbBackground;
        private RadioButton rbWhite;
        private RadioButton rbBlack;
        private GroupBox gbColor;
        private RadioButton rbGray;
        private RadioButton rbColor;
        private Label lblImageFileheader;
        private CheckBox cbCapturePopup;
        private FileNamePanel pnlImageFilename;
        private Button butCaptureScreen;
        private TabPage tabPage2;
        private FileListView flvImage;
        private Panel pnlImageBottom;
        private Button butView;
        private TabPage tabSetup;
        private GroupBox groupBox4;
        private RadioButton rbREPEAT;
        private RadioButton rbSTOP;
        private RadioButton rbSINGLE;
        private Button butSaveTemplate;
        private Label lblImageFolder;
        private SplitContainer scTemplate;
        private SelectFolderPanel pnlTemplateFolder;
        private TabControl tcTemplate;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Label lblTemplateFolder;
        private FileNamePanel pnlTemplateFilename;
        private TextBox tbReplaceComment;
        private CheckBox cbReplaceComment;
        private Label lblTemplateFileheader;
        private Panel pnlTemplateBottom;
        private Button butRecallTemplate;
        private FileListView flvTemplate;
        private TabPage tabWaveform;
        private SplitContainer scWaveform;
        private Label lblWaveformFolder;
        private SelectFolderPanel pnlWaveformFolder;
        private TabControl tcWaveform;
        private TabPage tabSaveWaveform;
        private TabPage tabRecallWaveform;
        private Panel pnlWaveformBottom;
        private FileListView flvBinaryWaveform;
        private FileNamePanel pnlWaveformFilename;
        private Label lblWaveformFileheader;
        private Button butSaveWaveform;
        private GroupBox gbBINYT;
        private ComboBox cbYT;
        private Button butYTTitleReloadDisplayed;
        private Panel pnlDisplayedYTChannels;
        private Label lblGB;
        private Label lblCURRENT;
        private Label lvlVOLTAGE;
        private Label lblDC;
        private CheckBox cbGBCurrDisplayed;
        private CheckBox cbDCCurrDisplayed;
        private CheckBox cbGBVoltDisplayed;
        private CheckBox cbDCVoltDisplayed;
        private Panel pnlAllYTChannels;
        private Label lblGBAll;
        private Label lblCurreneAll;
        private Label lblVOLTAGEAll;
        private Label lblDCAll;
        private CheckBox cbGBCurrAll;
        private CheckBox cbDCCurrAll;
        private CheckBox cbGBVoltAll;
        private CheckBox cbDCVoltAll;
        private Button butYTTitleReloadAll;
        private Button butRecallWaveform;
        private ToolStrip tsTopMenu;
        private ToolStripLabel lblIPAddress;
        private ToolStripTextBox tbIPAddress;
        private ToolStripButton butTestConnection;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton butHelp;
        private ToolStripButton butAbout;
        private ImageList imageList1;
        private TabPage tabXYCSV;
        private TabPage tabYTCSV;
        private Button butEditTemplate;
        private LANVOVIK.ValueBox vbXYCSVSecondaryIndex;
        private CheckBox cbCondition;
        private Button butSaveXYCSV;
        private GroupBox gbXYCSVSecondaryIndex;
        private RadioButton rbXYCSVSecondaryIndexSelected;
        private RadioButton rbXYCSVSecondaryIndexALL;
        private GroupBox gbYTCSVPrimaryIndex;
        private RadioButton rbYTCSVPrimaryIndexSelected;
        private RadioButton rbYTCSVPrimaryIndexALL;
        private LANVOVIK.ValueBox vbYTCSVPrimaryIndex;
        private GroupBox gbYTCSVSecondaryIndex;
        private RadioButton rbYTCSVSecondaryIndexSelected;
        private RadioButton rbYTCSVSecondaryIndexALL;
        private LANVOVIK.ValueBox vbYTCSVSecondaryIndex;
        private Label lblXYCSVFilename;
        private FileNamePanel pnlXYCSVFilename;
        private GroupBox gbYTCSVYT;
        private Label lvlYTCSVGB;
        private Button butYTCSVTitleReload;
        private Label lvlYTCSVCurr;
        private Label lvlYTCSVVolt;
        private Label lvlYTCSVDC;
        private CheckBox cbYTCSVGBCurr;
        private CheckBox cbYTCSVDCCurr;
        private CheckBox cbYTCSVGBVolt;
        private CheckBox cbYTCSVDCVolt;
        private GroupBox gbXYCSVFormat;
        private RadioButton rbXYCSVExcel;
        private RadioButton rbXYCSVCSV;
        private Label lblYTCSVFilename;
        private FileNamePanel pnlYTCSVFilename;
        private Button butSaveYTCSV;
        private GroupBox gbYTCSVFormat;
        private RadioButton rbYTCSVExcel;
        private RadioButton rbYTCSVCSV;
        private TabPage tabFILE;
        private CSFolderPanel pnlCSFolder;
        private CSFileListView flvCSFile;
        private SplitContainer scFileHorizontal;
        private SplitContainer scFilePC;
        private SelectFolderPanel pnlPCFolder;
        private FileListView flvPCFile;
        private Panel pnlFileControl;
        private SplitContainer scFileCS;
        private Button butUpload;
        private Button butDownload;
        private Panel pnlCSFileFilter;
        private Company.Windows.Forms.ComboBoxEx cbCSFileFilter;
        private Panel pnlCSFolderLabel;
        private Label lblCSFolder;
        private Label lblPCFolder;
        private Label lblSEAll;
        private CheckBox cbSECurrAll;
        private Label lblSMUAll;
        private CheckBox cbSMUCurrAll;
        private CheckBox cbSMUVoltAll;
        private Label lblSE;
        private CheckBox cbSECurrDisplayed;
        private Label lblSMU;
        private CheckBox cbSMUCurrDisplayed;
        private CheckBox cbSMUVoltDisplayed;
        private GroupBox gbXYCSVTarget;
        private CheckBox cbXYCSVMATH;
        private Label lblXYCSVSE;
        private CheckBox cbXYCSVSECurr;
        private Label lblXYCSVSMU;
        private CheckBox cbXYCSVSMUCurr;
        private CheckBox cbXYCSVSMUVolt;
        private Label lblXYCSVGB;
        private Button butXYCSVTitleReload;
        private Label label4;
        private Label label5;
        private Label lblXYCSVDC;
        private CheckBox cbXYCSVGBCurr;
        private CheckBox cbXYCSVDCCurr;
        private CheckBox cbXYCSVGBVolt;
        private CheckBox cbXYCSVDCVolt;
        private Label lblYTCSVSE;
        private CheckBox cbYTCSVSECurr;
        private Label lblYTCSVSMU;
        private CheckBox cbYTCSVSMUCurr;
        private CheckBox cbYTCSVSMUVolt;
        private RadioButton rbYTCSVPrimaryIndexRange;
        private LANVOVIK.ValueBox vbYTCSVPrimaryIndexStart;
        private LANVOVIK.ValueBox vbYTCSVPrimaryIndexEnd;
        private CheckBox cbXYCSVConstant;
        private CheckBox cbXYCSVSout;
        private CheckBox cbXYCSVPout;
        private GroupBox gbYTCSVTimeBase;
        private RadioButton rbYTCSVTimeBaseTimeStamp;
        private RadioButton rbYTCSVTimeBaseNumber;
        private TabPage tabReference;
        private SplitContainer scReference;
        private SelectFolderPanel pnlReferenceFolder;
        private Label lblReferenceFolder;
        private TabControl tcReference;
        private TabPage tpRefCapture;
        private Button butGetReference;
        private FileNamePanel pnlReferenceFilename;
        private FilenameBox tbFilename;
        private FilenameBox filenameBox1;
        private FilenameBox filenameBox2;
        private Label lblReferenceHeader;
        private TabPage tpRefApplyTo;
        private FileListView flvReference;
        private Panel pnlReferenceBottom;
        private Label lblApplyTo;
        private Button butRefToDisp;
        private Button butRefToHigh;
        private Button butRefToLow;
        private Button butRefToMath;
        private LANVOVIK.ValueBox vbReferenceSecondaryIndex;
        private Label label1;
        private ToolStripComboBox cbMeasMode;
        private ToolStripLabel lblMeasureMode;
        private ToolStripSeparator toolStripSeparator2;
        private TabPage tabCVWaveform;
        private SplitContainer scCVWaveform;
        private SelectFolderPanel pnlCVWaveformFolder;
        private Label lblCVWaveform;
        private TabControl tcCVWaveform;
        private TabPage tabCVSaveWaveform;
        private FileNamePanel pnlCVWaveformFilename;
        private Button btnCVWaveformSave;
        private Label lblCVWaveformFilename;
        private TabPage tabCVRecallWaveform;
        private FileListView flvCVBinaryWaveform;
        private Panel pnlCVWaveformRecall;
        private Button btnCVWaveformRecall;
        private TabPage tabCVExport;
        private GroupBox gbCVCSVReport;
        private CheckBox cbCVCSVReportCondition;
        private GroupBox gbCVCSVReportFormat;
        private RadioButton rbCVCSVReportExcel;
        private RadioButton rbCVCSVReportCSV;
        private Button btnCVSaveXYReport;
        private Label lblCVCSVReportFilename;
        private FileNamePanel pnlCVCSVReportFilename;
        private CheckBox cbCVCSVReportCgsCds;
        private GroupBox gbCVCSVText;
        private Label lblCVCSVTextFilename;
        private FileNamePanel pnlCVCSVTextFilename;
        private GroupBox gbCVCSVTextFormat;
        private RadioButton rbCVCSVTextExcel;
        private RadioButton rbCVCSVTextCSV;
        private Label lblCVCSVTextTarget;
        private Button btnCVSaveXYText;
        private ComboBox cbCVCSVTextTarget;
        private CheckBox cbCVCSVTextCondition;
        private FilenameBox filenameBox23;

		#endregion

		//-------------------
		#region プロパティ

        public bool isfactory { get; set; }

        /// <summary>
        /// The getter returns the stored state. The setter also picks the icon of butTestConnection
        /// from imageList1: index 0 for UNKNOWN, 1 for VALID, 2 for INVALID.
        /// </summary>
        public Connectability canConnect
        {
            get { return _canConnect; }
            set
            {
                _canConnect = value;
                // The field is stored before the switch, so the getter reports the new state even
                // when no icon case matches.
                switch (_canConnect)
                {
                    case Connectability.UNKNOWN:
                        butTestConnection.ImageIndex = 0;
                        break;
                    case Connectability.VALID:
                        butTestConnection.ImageIndex = 1;
                        break;
                    case Connectability.INVALID:
                        butTestConnection.ImageIndex = 2;
                        break;
                    // Any other enum value keeps whatever icon was shown before.
                    default:
                        break;
                }
            }
        }

		#endregion

		//-------------------
		#region 初期化

		public MainForm()
		{
			// Must come first: every statement below dereferences controls that only exist after
			// this call.
			InitializeComponent();

            // Without this, the ImageIndex values assigned by the canConnect setter would not
            // resolve to any image.
            tsTopMenu.ImageList = imageList1;
            // The box keeps the width laid out for it; Mono's tool strip ignores the item's size.
            tbIPAddress.TextBox.MinimumSize = new System.Drawing.Size(tbIPAddress.Width, 0);
            // With OnPropertyChanged, Settings.Default.IPaddress follows each edit. testConnect
            // and GetConnectResource both read tbIPAddress.Text at call time, so a change takes
            // effect on the next operation.
            tbIPAddress.TextBox.DataBindings.Add(new Binding("Text", Settings.Default, "IPaddress", true, DataSourceUpdateMode.OnPropertyChanged));

            // Console traffic is routed to the shared myScope session. A reported error reaches
            // CommunicationError, which tears that session down as if Disconnect had been clicked.
            pnlConsole.OnCmdSend += Write;
            pnlConsole.OnQuery += Query;
            pnlConsole.OnPutLog += pnlLog.AddLog;
            pnlConsole.OnError += CommunicationError;

            // These log options are copied once, from the state the controls have just after
            // InitializeComponent.
            pnlConsole.SendLog = cbSendLog.Checked;
            pnlConsole.RecvLog = cbRecvLog.Checked;
            pnlConsole.SendLogPrefix = tbSendPrefix.Text;
            pnlConsole.RecvLogPrefix = tbRecvPrefix.Text;

            // Every folder panel writes its messages into the same log panel.
            pnlWaveformFolder.OnPutLog += pnlLog.AddLog;
            pnlImageFolder.OnPutLog += pnlLog.AddLog;
            pnlTemplateFolder.OnPutLog += pnlLog.AddLog;
            pnlPCFolder.OnPutLog += pnlLog.AddLog;

            // Commands from the instrument's folder panel open and close a connection per call, so
            // they work even when the console session is not connected.
            pnlCSFolder.OnCommand += ConnectAndWrite;
            pnlCSFolder.OnQuery += ConnectAndQuery;

            // The instrument file list is filled by GetFileList, which performs one LIST query
            // plus one INFO query per file.
            flvCSFile.OnGetFileInfoList += GetFileList;

            tabPageManager = new TabPageManager(tcMain);

            //  設定ファイルから、元の設定情報を復旧する
            cbMeasMode.SelectedIndex = Settings.Default.MeasModeIndex;

            // The combo box lists the enum names, and its SelectedIndex is bound two-way to
            // TargetYTType.ListIndex. The list index and the combo index must therefore refer to
            // the same ordering of names.
            cbYT.DataSource = EnumEntity<CTW_YT>.Names;
            cbYT.DataBindings.Add(new Binding("SelectedIndex", TargetYTType, "ListIndex", false, DataSourceUpdateMode.OnPropertyChanged));

            // Filled the same way as cbYT, but through a kept Binding object so its
            // BindingComplete event can be handled.
            cbCSFileFilter.DataSource = EnumEntity<FILE_FILTER>.Names;
            csFileFilterBinding = new Binding("SelectedIndex", CSFileFilter, "ListIndex", true, DataSourceUpdateMode.OnPropertyChanged);
            // Mono's Binding drops the formattingEnabled argument of this constructor, and without
            // it raises no BindingComplete.
            csFileFilterBinding.FormattingEnabled = true;
            // The handler is attached before the binding is added to the control, so the
            // BindingComplete raised when Add first binds is not missed.
            csFileFilterBinding.BindingComplete += csFileFilter_BindingComplete;
            cbCSFileFilter.DataBindings.Add(csFileFilterBinding);
        }

		#endregion

		//-------------------

		#region 共通通信処理

		private string Write(string wrtStr, ref string strDummy) {

            // Returns an empty string on success, or "Write Error - " plus the exception message.
            // The ref argument is only there to fit the console's delegate shape and is never
            // written.
            string errStr = string.Empty;
            try
            {
                myScope.SendCommand(wrtStr);
            }
            catch (System.Exception e)
            {
                errStr = string.Format("Write Error - {0}", e.Message);
            }
            
			return errStr;
		}

		// 引数STR、戻り値STRのみ
		private string Query(string wrtStr, ref string rdStr) {

            // On success rdStr receives the reply and the result is empty. On an exception rdStr
            // keeps whatever the caller passed in, and the message is prefixed with "Query Error -
            // ".
            string errStr = string.Empty;

            try
            {
                rdStr = myScope.SendQuery(wrtStr);
            }
            catch (System.Exception e)
            {
                errStr = string.Format("Query Error - {0}", e.Message);
            }

			return errStr;
		}

        /// <summary>
        /// Both arguments are ignored. The console session is closed by reusing the Disconnect
        /// button's click handler, and an empty string is always returned.
        /// </summary>
        private string CommunicationError(string strIn, ref string strOut)
        {
            butDisconnect_Click(this, new EventArgs());
            return string.Empty;
        }

        /// <summary>
        /// The result string is always empty; failures are reported only through pnlLog and
        /// canConnect. If the probe and version check pass but Connect returns false within 1000
        /// ms, nothing is sent and nothing is logged.
        /// </summary>
        private string ConnectAndWrite(string wrtStr, ref string strDummy)
        {
            string errStr = string.Empty;
            // Constructed up front but only connected once the probe and the version check have
            // both passed.
            Talvolia.ScopeController tmpController = new ScopeController();
            string connect_resource = GetConnectResource();

            string strVersion = string.Empty;
            CS8K_MODEL type = CS8K_MODEL.UNKNOWN;

            // The probe always opens its own short raw socket, so each command costs two
            // connections to the instrument.
            if (testConnect(tbIPAddress.Text, ref strVersion, ref type))
            {
                // Needs at least 1.15. For example, "1.14" fails, while "1.15" and "2.0" pass.
                if (testVersionCompatibility(strVersion, 1, 15))
                {
                    canConnect = Connectability.VALID;
                    try
                    {
                        if (tmpController.Connect(connect_resource, 1000))
                        {
                            tmpController.SendCommand(wrtStr);
                        }
                    }
                    finally
                    {
                        // Disconnect runs even if SendCommand throws. That exception is not caught
                        // here and reaches the caller after the disconnect.
                        tmpController.Disconnect();
                    }
                }
                else
                {
                    // A too-old firmware leaves canConnect as it was, because the address itself
                    // did answer.
                    pnlLog.AddLog(Resources.RSLT_ERR_VERSION);
                }
            }
            else
            {
                pnlLog.AddLog(Resources.RSLT_ERR_CONNECT);
                // Marks the address unreachable, which switches the toolbar icon to image 2.
                canConnect = Connectability.INVALID;
            }

            return errStr;
        }

        /// <summary>
        /// Follows the same steps as ConnectAndWrite. rdStr is written only when Connect succeeds
        /// and SendQuery returns; every other path leaves the caller's value untouched.
        /// </summary>
        private string ConnectAndQuery(string wrtStr, ref string rdStr)
        {
            string errStr = string.Empty;
            Talvolia.ScopeController tmpController = new ScopeController();
            string connect_resource = GetConnectResource();

            string strVersion = string.Empty;
            CS8K_MODEL type = CS8K_MODEL.UNKNOWN;

            if (testConnect(tbIPAddress.Text, ref strVersion, ref type))
            {
                if (testVersionCompatibility(strVersion, 1, 15))
                {
                    canConnect = Connectability.VALID;
                    try
                    {
                        if (tmpController.Connect(connect_resource, 1000))
                        {
                            rdStr = tmpController.SendQuery(wrtStr);
                        }
                    }
                    finally
                    {
                        tmpController.Disconnect();
                    }
                }
                else
                {
                    pnlLog.AddLog(Resources.RSLT_ERR_VERSION);
                }
            }
            else
            {
                pnlLog.AddLog(Resources.RSLT_ERR_CONNECT);
                canConnect = Connectability.INVALID;
            }

            return errStr;
        }

        /// <summary>
        /// Lists files in an instrument folder given as "INTERNAL/..." or "USB/...". For "USB/data"
        /// the path becomes "USB/data/", the root becomes "USB" and the subpath "/data/". The
        /// result is one CSFileInfo per file whose INFO reply parses. An empty array comes back
        /// when the root is unknown, the probe or version check fails, or the folder is empty.
        /// </summary>
        private CSFileInfo[] GetFileList (string folderPath, string filter)
        {
            List<CSFileInfo> ret = new List<CSFileInfo>();

            // The trailing slash makes strPath end in "/", so each listed name can be appended
            // directly to form the INFO query path.
            if (!folderPath.EndsWith("/"))
            {
                folderPath += "/";
            }
            string[] tmpPath = folderPath.Split(new char[1] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Paths such as "" or "/" split into no segments, which gives an empty result.
            if (tmpPath.Length == 0)
            {
                return ret.ToArray();
            }

            string strFolder;
            // The root segment is compared case-sensitively, so "usb/data" is treated as an
            // unknown root and returns empty.
            if (tmpPath[0].Equals("INTERNAL"))
            {
                strFolder = "INTERNAL";
            }
            else if (tmpPath[0].Equals("USB"))
            {
                strFolder = "USB";
            }
            else
            {
                return ret.ToArray();
            }

            // Strips the root name from the front. "INTERNAL/a/" becomes "/a/", and that remainder
            // is sent as the quoted path argument.
            string strPath = folderPath.Remove(0, strFolder.Length);

            Talvolia.ScopeController tmpController = new ScopeController();
            string connect_resource = GetConnectResource();

            string strVersion = string.Empty;
            CS8K_MODEL type = CS8K_MODEL.UNKNOWN;

            if (testConnect(tbIPAddress.Text, ref strVersion, ref type))
            {
                if (testVersionCompatibility(strVersion, 1, 15))
                {
                    canConnect = Connectability.VALID;
                    try
                    {
                        if (tmpController.Connect(connect_resource, 1000))
                        {
                            // The reply is expected to be a comma-separated list of quoted names.
                            // The filter argument is inserted into the command exactly as given.
                            string cmdqry = string.Format(":FILE:LIST? {0},{1},{2}", strFolder, Funcs.Str2QuotedStr(strPath, "\""), filter);
                            string ans = tmpController.SendQuery(cmdqry);
                            // Returning from inside the try block still runs the finally block, so
                            // the temporary connection is closed on this path too.
                            if (string.IsNullOrEmpty(ans))
                            {
                                return ret.ToArray();
                            }
                            string[] files = Funcs.SplitQuotedString(ans, ",");
                            for (int i = 0; i < files.Length; ++i)
                            {
                                // Each name is unquoted in place, so the array then holds plain
                                // filenames.
                                Funcs.QuotedStr2Str(files[i], out files[i], "\"");
                            }
                            // A reply that unquotes to a single empty item is treated as an empty
                            // folder, not as a file with no name.
                            if (files.Length == 1 && string.IsNullOrEmpty(files[0]))
                            {
                                return ret.ToArray();
                            }

                            // Every INFO query reuses the same temporary connection, so a folder
                            // of N files costs N+1 round trips.
                            foreach(string filename in files)
                            {
                                cmdqry = string.Format(":FILE:INFO? {0},{1}", strFolder, Funcs.Str2QuotedStr(strPath + filename, "\""));
                                ans = tmpController.SendQuery(cmdqry);
                                string [] info = Funcs.SplitQuotedString(ans, ",");
                                long filesize;
                                // A file is kept only when the reply has exactly two fields and
                                // the first parses as a long size. Any other reply drops that file
                                // silently.
                                if (info.Length == 2 && long.TryParse(info[0],out filesize))
                                {
                                    DateTime datetime;
                                    string strTime;
                                    Funcs.QuotedStr2Str(info[1], out strTime, "\"");
                                    try
                                    {
                                        // The timestamp must follow this exact pattern once its
                                        // quotes are removed. A file whose date fails to parse is
                                        // skipped, not reported.
                                        datetime = DateTime.ParseExact(strTime, "yyyy-MM-dd HH:mm:ss", null);
                                    }
                                    catch(System.FormatException)
                                    {
                                        continue;
                                    }
                                    ret.Add(new CSFileInfo(filename, filesize, datetime));
                                }
                            }
                        }
                    }
                    finally
                    {
                        tmpController.Disconnect();
                    }
                }
                else
                {
                    pnlLog.AddLog(Resources.RSLT_ERR_VERSION);
                }
            }
            else
            {
                pnlLog.AddLog(Resources.RSLT_ERR_CONNECT);
                canConnect = Connectability.INVALID;
            }

            // Also reached after failed probes and version checks, which then yield an empty array
            // alongside the log message.
            return ret.ToArray();
        }

        /// <summary>
        /// Probes the instrument with a raw TCP connection on port 5198 before any ScopeController
        /// session is opened. It returns true only when the *IDN? reply matches RegexPatternTalvolia
        /// and its model field matches RegexPatternCS8K. An unparseable address, a connect that
        /// does not finish within 500 ms, or a refused connect all return false, and strVersion is
        /// left unchanged.
        /// </summary>
        private bool testConnect(string strAddress, ref string strVersion, ref CS8K_MODEL model, int timeout = 500)
        {
            // Set before any check, so every early return leaves the model as UNTESTED. Later
            // values are INVALID (identity not a CS-8xxx), a specific model, or UNKNOWN.
            model = CS8K_MODEL.UNTESTED;

            IPAddress ip;
            if (!IPAddress.TryParse(strAddress, out ip))
                return false;

            Socket s = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // The probe uses the same port 5198 that GetConnectResource puts into the
            // ScopeController resource string.
            IAsyncResult result = s.BeginConnect(ip, 5198, null, null);
            // The connect wait is fixed at 500 ms and ignores the timeout parameter, which
            // applies only to the reply wait below.
            if (!result.AsyncWaitHandle.WaitOne(500))
            {
                s.Close();
                return false;
            }
            try
            {
                s.EndConnect(result);
            }
            catch(SocketException)
            {
                return false;
            }
            catch(ObjectDisposedException)
            {
                return false;
            }
            if (!s.Connected)
            {
                return false;
            }

            // A newline-terminated identity query, sent without checking how many bytes Send
            // reports.
            byte[] sendbuf = Encoding.UTF8.GetBytes("*IDN?\n");
            s.Send(sendbuf);

            byte[] readbuf = new byte[1024];
            // Only a single Receive into a 1024-byte buffer is done. A reply longer than that, or
            // one split across packets, is parsed from whatever arrived first. If the device never
            // answers, Receive gives up after the timeout parameter and the probe returns false.
            s.ReceiveTimeout = timeout;
            int nbytes;
            try
            {
                nbytes = s.Receive(readbuf);
            }
            catch (SocketException)
            {
                s.Close();
                return false;
            }
            // Trim removes the reply's line terminator. If the peer closes without sending
            // anything, nbytes is 0, buf is empty, and the match below fails.
            string buf = Encoding.UTF8.GetString(readbuf, 0, nbytes).Trim();

            // The manufacturer pattern is not anchored, so text before "TALVOLIA" does not prevent
            // a match. For example, "TALVOLIA,CS-8200,123,1.20" gives Model "CS-8200" and Version
            // "1.20".
            Regex reg = new Regex(RegexPatternTalvolia);
            Match m = reg.Match(buf);
            bool result_flg = false;
            if (m.Success)
            {
                string strType = m.Groups["Model"].Value;
                // The version is written as soon as the identity matches, even if the model check
                // below then fails.
                strVersion = m.Groups["Version"].Value;

                reg = new Regex(RegexPatternCS8K);
                m = reg.Match(strType);
                // Any CS-8 model with three digits passes. For example, "CS-8100" returns true
                // with model UNKNOWN, while "CS-820" or "XY-100" returns false with model INVALID.
                if (m.Success)
                {
                    result_flg = true;
                    if (strType.Equals("CS-8200"))
                    {
                        model = CS8K_MODEL.CS8200;
                    }
                    else if (strType.Equals("CS-8020"))
                    {
                        model = CS8K_MODEL.CS8020;
                    }
                    else if (strType.Equals("CS-8500"))
                    {
                        model = CS8K_MODEL.CS8500;
                    }
                    else
                    {
                        model = CS8K_MODEL.UNKNOWN;
                    }
                }
                else
                {
                    model = CS8K_MODEL.INVALID;
                }
            }
            // Reached on both matching and non-matching replies, so the socket is shut down and
            // closed whenever a reply was received.
            s.Shutdown(SocketShutdown.Both);
            s.Close();

            return result_flg;
        }

        /// <summary>
        /// Compares the leading "major.minor" numbers as integers. "1.9" is below 1.15 because 9
        /// &lt; 15, and "1.15a" passes with trailing text in Info. A string that does not start
        /// with digits, a dot and digits, such as "" or "V1.15", returns false.
        /// </summary>
        private bool testVersionCompatibility(string strVersion, int tgtMajor, int tgtMinor)
        {
            bool ret = false;

            Regex reg = new Regex(RegexPatternVersion);
            Match m = reg.Match(strVersion);
            if (m.Success)
            {
                string strMajor = m.Groups["Major"].Value;
                string strMinor = m.Groups["Minor"].Value;

                int major = int.Parse(strMajor);
                int minor = int.Parse(strMinor);

                if ((major > tgtMajor) || ((major == tgtMajor) && (minor >= tgtMinor)))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Connects the given controller with a 5000 ms timeout and leaves it connected for the
        /// caller on every path where Connect succeeded. Firmware 5.0 or later is asked for its
        /// mode, and several reply spellings count as a match. Older firmware cannot report a mode,
        /// so STANDARD is accepted unchecked while CV yields ERR_VERSION.
        /// </summary>
        private COMM_RESULT testMeasModeCompatibility(ScopeController scope,string strVersion, string strResource)
        {
            COMM_RESULT ret = COMM_RESULT.SUCCESS;
            string mode = "";
            // The selected item's display text decides the branch. Any text other than "STANDARD"
            // or "CV" falls through to the default case and passes.
            string select_mode = cbMeasMode.SelectedItem.ToString();

            if (scope.Connect(strResource, 5000))
            {
                if (testVersionCompatibility(strVersion, 5, 0))
                {
                    // The reply is compared exactly as returned, so the accepted spellings below
                    // must match it character for character.
                    mode = scope.SendQuery(":CONF:MMOD?");
                    switch (select_mode)
                    {
                        case "STANDARD":
                            if (mode != "STANDARD" && mode != "MAIN")
                            {
                                return COMM_RESULT.ERR_MEASMODE;
                            }
                            break;
                        case "CV":
                            if (mode != "CV" && mode != "CV_MEASURE" && mode != "CV MEASURE")
                            {
                                return COMM_RESULT.ERR_MEASMODE;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    if (select_mode == "CV")
                    {
                        return COMM_RESULT.ERR_VERSION;
                    }
                }
            }
            else
            {
                ret = COMM_RESULT.ERR_CONNECT;
            }

            return ret;
        }

        /// <summary>
        /// Both timeouts go onto the given controller. The receive value is the first parameter and
        /// the send value the second, the reverse of the assignment order.
        /// </summary>
        public void SetTimeout(ScopeController scope,int receive_timeout_ms, int send_timeout_ms)
        {
            scope.SendTimeout = send_timeout_ms;
            scope.ReceiveTimeout = receive_timeout_ms;
        }

        /// <summary>
        /// Thread entry for a binary read. On success the reply bytes go into data_array; any
        /// exception is caught and becomes ERR_COMM. rslt is written only on failure, so the caller
        /// must set its starting value. A parameter that is not a CommThreadParams is ignored
        /// silently.
        /// </summary>
        private static void BinaryReadThreadFunc(object _prms)
        {
            CommThreadParams prms = _prms as CommThreadParams;
            if (prms != null)
            {
                try
                {
                    prms.data_array = prms.comm_device.SendQueryBytes(prms.cmdqry);
                }
                catch
                {
                    prms.rslt = COMM_RESULT.ERR_COMM;
                }
            }
        }

        /// <summary>
        /// Thread entry for a binary write. After the data block, an "*ESR?" query is sent and its
        /// reply discarded; the thread therefore ends only once the instrument has answered a query
        /// issued after the block. Any exception in either call becomes ERR_COMM.
        /// </summary>
        private static void BinaryWriteThreadFunc(object _prms)
        {
            CommThreadParams prms = _prms as CommThreadParams;
            if (prms != null)
            {
                try
                {
                    prms.comm_device.SendCommandBytes(prms.cmdqry, prms.data_array);
                    prms.comm_device.SendQuery("*ESR?");
                }
                catch
                {
                    prms.rslt = COMM_RESULT.ERR_COMM;
                }
            }
        }

        /// <summary>
        /// Builds the ScopeController resource string from the current text box contents, without
        /// validation. An address text A gives "TCP,A,5198,utf-8". The probe has already checked
        /// that the same text parses as an IP address.
        /// </summary>
        private string GetConnectResource()
        {
            return string.Format("TCP,{0},5198,utf-8", tbIPAddress.Text);
        }

		#endregion
	}
}
