namespace CS8KSimpleRemote.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CVCSVReportFileNumber {
            get { return ((int)(this["CVCSVReportFileNumber"])); }
            set { this["CVCSVReportFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CVCSVReportFileSuffix {
            get { return ((string)(this["CVCSVReportFileSuffix"])); }
            set { this["CVCSVReportFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CVREPORT")]
        public string CVCSVReportFilename {
            get { return ((string)(this["CVCSVReportFilename"])); }
            set { this["CVCSVReportFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CVCSVTextFileNumber {
            get { return ((int)(this["CVCSVTextFileNumber"])); }
            set { this["CVCSVTextFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CVCSVTextFileSuffix {
            get { return ((string)(this["CVCSVTextFileSuffix"])); }
            set { this["CVCSVTextFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CVTEXT")]
        public string CVCSVTextFilename {
            get { return ((string)(this["CVCSVTextFilename"])); }
            set { this["CVCSVTextFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CVReportCgsCds {
            get { return ((bool)(this["CVReportCgsCds"])); }
            set { this["CVReportCgsCds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CVReportCondition {
            get { return ((bool)(this["CVReportCondition"])); }
            set { this["CVReportCondition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CVReportFormatCSV {
            get { return ((bool)(this["CVReportFormatCSV"])); }
            set { this["CVReportFormatCSV"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CVTextCondition {
            get { return ((bool)(this["CVTextCondition"])); }
            set { this["CVTextCondition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CVTextFormatCSV {
            get { return ((bool)(this["CVTextFormatCSV"])); }
            set { this["CVTextFormatCSV"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CVTextTarget {
            get { return ((int)(this["CVTextTarget"])); }
            set { this["CVTextTarget"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CVWaveformFileNumber {
            get { return ((int)(this["CVWaveformFileNumber"])); }
            set { this["CVWaveformFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CVWaveformFileSuffix {
            get { return ((string)(this["CVWaveformFileSuffix"])); }
            set { this["CVWaveformFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CVWAVE")]
        public string CVWaveformFilename {
            get { return ((string)(this["CVWaveformFilename"])); }
            set { this["CVWaveformFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ConsoleRecvLog {
            get { return ((bool)(this["ConsoleRecvLog"])); }
            set { this["ConsoleRecvLog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<<")]
        public string ConsoleRecvPrefix {
            get { return ((string)(this["ConsoleRecvPrefix"])); }
            set { this["ConsoleRecvPrefix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConsoleSendLog {
            get { return ((bool)(this["ConsoleSendLog"])); }
            set { this["ConsoleSendLog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(">>")]
        public string ConsoleSendPrefix {
            get { return ((string)(this["ConsoleSendPrefix"])); }
            set { this["ConsoleSendPrefix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileIOCSFolder {
            get { return ((string)(this["FileIOCSFolder"])); }
            set { this["FileIOCSFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileIOLocalFolder {
            get { return ((string)(this["FileIOLocalFolder"])); }
            set { this["FileIOLocalFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string IPAddress {
            get { return ((string)(this["IPAddress"])); }
            set { this["IPAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ImageBackBlack {
            get { return ((bool)(this["ImageBackBlack"])); }
            set { this["ImageBackBlack"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ImageColor {
            get { return ((bool)(this["ImageColor"])); }
            set { this["ImageColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageFileNumber {
            get { return ((int)(this["ImageFileNumber"])); }
            set { this["ImageFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageFileSuffix {
            get { return ((string)(this["ImageFileSuffix"])); }
            set { this["ImageFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IMAGE")]
        public string ImageFilename {
            get { return ((string)(this["ImageFilename"])); }
            set { this["ImageFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageFolder {
            get { return ((string)(this["ImageFolder"])); }
            set { this["ImageFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageFormat {
            get { return ((int)(this["ImageFormat"])); }
            set { this["ImageFormat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageTabIndex {
            get { return ((int)(this["ImageTabIndex"])); }
            set { this["ImageTabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ImageViewPopup {
            get { return ((bool)(this["ImageViewPopup"])); }
            set { this["ImageViewPopup"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainTabIndex {
            get { return ((int)(this["MainTabIndex"])); }
            set { this["MainTabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MeasModeIndex {
            get { return ((int)(this["MeasModeIndex"])); }
            set { this["MeasModeIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReferenceFileNumber {
            get { return ((int)(this["ReferenceFileNumber"])); }
            set { this["ReferenceFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReferenceFileSuffix {
            get { return ((string)(this["ReferenceFileSuffix"])); }
            set { this["ReferenceFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("REF")]
        public string ReferenceFilename {
            get { return ((string)(this["ReferenceFilename"])); }
            set { this["ReferenceFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReferenceFolder {
            get { return ((string)(this["ReferenceFolder"])); }
            set { this["ReferenceFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal ReferenceSecondaryIndex {
            get { return ((decimal)(this["ReferenceSecondaryIndex"])); }
            set { this["ReferenceSecondaryIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReferenceTabIndex {
            get { return ((int)(this["ReferenceTabIndex"])); }
            set { this["ReferenceTabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TemplateComment {
            get { return ((string)(this["TemplateComment"])); }
            set { this["TemplateComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TemplateFileNumber {
            get { return ((int)(this["TemplateFileNumber"])); }
            set { this["TemplateFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TemplateFileSuffix {
            get { return ((string)(this["TemplateFileSuffix"])); }
            set { this["TemplateFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SETUP")]
        public string TemplateFilename {
            get { return ((string)(this["TemplateFilename"])); }
            set { this["TemplateFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TemplateFolder {
            get { return ((string)(this["TemplateFolder"])); }
            set { this["TemplateFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TemplateRecallMeasureStatus {
            get { return ((int)(this["TemplateRecallMeasureStatus"])); }
            set { this["TemplateRecallMeasureStatus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TemplateReplaceComment {
            get { return ((bool)(this["TemplateReplaceComment"])); }
            set { this["TemplateReplaceComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TemplateTabIndex {
            get { return ((int)(this["TemplateTabIndex"])); }
            set { this["TemplateTabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public decimal Timeout {
            get { return ((decimal)(this["Timeout"])); }
            set { this["Timeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get { return ((bool)(this["UpgradeRequired"])); }
            set { this["UpgradeRequired"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WaveformFileNumber {
            get { return ((int)(this["WaveformFileNumber"])); }
            set { this["WaveformFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WaveformFileSuffix {
            get { return ((string)(this["WaveformFileSuffix"])); }
            set { this["WaveformFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WAVE")]
        public string WaveformFilename {
            get { return ((string)(this["WaveformFilename"])); }
            set { this["WaveformFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WaveformFolder {
            get { return ((string)(this["WaveformFolder"])); }
            set { this["WaveformFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WaveformTabIndex {
            get { return ((int)(this["WaveformTabIndex"])); }
            set { this["WaveformTabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WaveformYTType {
            get { return ((int)(this["WaveformYTType"])); }
            set { this["WaveformYTType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVConstant {
            get { return ((bool)(this["XYCSVConstant"])); }
            set { this["XYCSVConstant"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYCSVDCCurr {
            get { return ((bool)(this["XYCSVDCCurr"])); }
            set { this["XYCSVDCCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYCSVDCVolt {
            get { return ((bool)(this["XYCSVDCVolt"])); }
            set { this["XYCSVDCVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYCSVGBCurr {
            get { return ((bool)(this["XYCSVGBCurr"])); }
            set { this["XYCSVGBCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYCSVGBVolt {
            get { return ((bool)(this["XYCSVGBVolt"])); }
            set { this["XYCSVGBVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVMATH {
            get { return ((bool)(this["XYCSVMATH"])); }
            set { this["XYCSVMATH"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVPout {
            get { return ((bool)(this["XYCSVPout"])); }
            set { this["XYCSVPout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVSECurr {
            get { return ((bool)(this["XYCSVSECurr"])); }
            set { this["XYCSVSECurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVSMUCurr {
            get { return ((bool)(this["XYCSVSMUCurr"])); }
            set { this["XYCSVSMUCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVSMUVolt {
            get { return ((bool)(this["XYCSVSMUVolt"])); }
            set { this["XYCSVSMUVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCSVSout {
            get { return ((bool)(this["XYCSVSout"])); }
            set { this["XYCSVSout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XYCondition {
            get { return ((bool)(this["XYCondition"])); }
            set { this["XYCondition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("XY")]
        public string XYFileHeader {
            get { return ((string)(this["XYFileHeader"])); }
            set { this["XYFileHeader"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int XYFileNumber {
            get { return ((int)(this["XYFileNumber"])); }
            set { this["XYFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string XYFileSuffix {
            get { return ((string)(this["XYFileSuffix"])); }
            set { this["XYFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYFormatCSV {
            get { return ((bool)(this["XYFormatCSV"])); }
            set { this["XYFormatCSV"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XYSecondaryAll {
            get { return ((bool)(this["XYSecondaryAll"])); }
            set { this["XYSecondaryAll"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal XYSecondaryIndex {
            get { return ((decimal)(this["XYSecondaryIndex"])); }
            set { this["XYSecondaryIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTCSVDCCurr {
            get { return ((bool)(this["YTCSVDCCurr"])); }
            set { this["YTCSVDCCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTCSVDCVolt {
            get { return ((bool)(this["YTCSVDCVolt"])); }
            set { this["YTCSVDCVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTCSVGBCurr {
            get { return ((bool)(this["YTCSVGBCurr"])); }
            set { this["YTCSVGBCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTCSVGBVolt {
            get { return ((bool)(this["YTCSVGBVolt"])); }
            set { this["YTCSVGBVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTCSVSECurr {
            get { return ((bool)(this["YTCSVSECurr"])); }
            set { this["YTCSVSECurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTCSVSMUCurr {
            get { return ((bool)(this["YTCSVSMUCurr"])); }
            set { this["YTCSVSMUCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTCSVSMUVolt {
            get { return ((bool)(this["YTCSVSMUVolt"])); }
            set { this["YTCSVSMUVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTDCCurr {
            get { return ((bool)(this["YTDCCurr"])); }
            set { this["YTDCCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTDCVolt {
            get { return ((bool)(this["YTDCVolt"])); }
            set { this["YTDCVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YT")]
        public string YTFileHeader {
            get { return ((string)(this["YTFileHeader"])); }
            set { this["YTFileHeader"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int YTFileNumber {
            get { return ((int)(this["YTFileNumber"])); }
            set { this["YTFileNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string YTFileSuffix {
            get { return ((string)(this["YTFileSuffix"])); }
            set { this["YTFileSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTFormatCSV {
            get { return ((bool)(this["YTFormatCSV"])); }
            set { this["YTFormatCSV"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTGBCurr {
            get { return ((bool)(this["YTGBCurr"])); }
            set { this["YTGBCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTGBVolt {
            get { return ((bool)(this["YTGBVolt"])); }
            set { this["YTGBVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTPrimaryAll {
            get { return ((bool)(this["YTPrimaryAll"])); }
            set { this["YTPrimaryAll"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal YTPrimaryIndex {
            get { return ((decimal)(this["YTPrimaryIndex"])); }
            set { this["YTPrimaryIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal YTPrimaryIndexEnd {
            get { return ((decimal)(this["YTPrimaryIndexEnd"])); }
            set { this["YTPrimaryIndexEnd"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal YTPrimaryIndexStart {
            get { return ((decimal)(this["YTPrimaryIndexStart"])); }
            set { this["YTPrimaryIndexStart"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTSECurr {
            get { return ((bool)(this["YTSECurr"])); }
            set { this["YTSECurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTSMUCurr {
            get { return ((bool)(this["YTSMUCurr"])); }
            set { this["YTSMUCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YTSMUVolt {
            get { return ((bool)(this["YTSMUVolt"])); }
            set { this["YTSMUVolt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTSecondaryAll {
            get { return ((bool)(this["YTSecondaryAll"])); }
            set { this["YTSecondaryAll"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal YTSecondaryIndex {
            get { return ((decimal)(this["YTSecondaryIndex"])); }
            set { this["YTSecondaryIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YTTimebaseNumber {
            get { return ((bool)(this["YTTimebaseNumber"])); }
            set { this["YTTimebaseNumber"] = value; }
        }
    }
}
