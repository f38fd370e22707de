namespace ScopeViewer.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ScopeViewer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap AddItems {
            get {
                object obj = ResourceManager.GetObject("AddItems", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Allow {
            get {
                object obj = ResourceManager.GetObject("Allow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AutoRefresh {
            get {
                object obj = ResourceManager.GetObject("AutoRefresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BuilderDialog_movedown {
            get {
                object obj = ResourceManager.GetObject("BuilderDialog_movedown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BuilderDialog_moveup {
            get {
                object obj = ResourceManager.GetObject("BuilderDialog_moveup", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CAN_NOT_DISPLAY {
            get {
                return ResourceManager.GetString("CAN_NOT_DISPLAY", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ChooseColor {
            get {
                object obj = ResourceManager.GetObject("ChooseColor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Connect {
            get {
                object obj = ResourceManager.GetObject("Connect", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DIALOG_CANNOT_OPEN {
            get {
                return ResourceManager.GetString("DIALOG_CANNOT_OPEN", resourceCulture);
            }
        }
        
        internal static string DIALOG_CSV_ERROR {
            get {
                return ResourceManager.GetString("DIALOG_CSV_ERROR", resourceCulture);
            }
        }
        
        internal static string DIALOG_DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DIALOG_DEVICE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DIALOG_EXIT {
            get {
                return ResourceManager.GetString("DIALOG_EXIT", resourceCulture);
            }
        }
        
        internal static string DIALOG_FAILED_TO_ADD_ITEMS {
            get {
                return ResourceManager.GetString("DIALOG_FAILED_TO_ADD_ITEMS", resourceCulture);
            }
        }
        
        internal static string DIALOG_FAILED_TO_SAVE {
            get {
                return ResourceManager.GetString("DIALOG_FAILED_TO_SAVE", resourceCulture);
            }
        }
        
        internal static string DIALOG_FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("DIALOG_FILE_NOT_EXIST", resourceCulture);
            }
        }
        
        internal static string DIALOG_FORMAT_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("DIALOG_FORMAT_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string DIALOG_ITEMS_NOT_SELECTED {
            get {
                return ResourceManager.GetString("DIALOG_ITEMS_NOT_SELECTED", resourceCulture);
            }
        }
        
        internal static string DIALOG_NO_PERMISSION_TO_READ {
            get {
                return ResourceManager.GetString("DIALOG_NO_PERMISSION_TO_READ", resourceCulture);
            }
        }
        
        internal static string DIALOG_NO_PERMISSION_TO_WRITE {
            get {
                return ResourceManager.GetString("DIALOG_NO_PERMISSION_TO_WRITE", resourceCulture);
            }
        }
        
        internal static string DIALOG_RESTART_APP {
            get {
                return ResourceManager.GetString("DIALOG_RESTART_APP", resourceCulture);
            }
        }
        
        internal static string DIALOG_SAVE {
            get {
                return ResourceManager.GetString("DIALOG_SAVE", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Disconnect {
            get {
                object obj = ResourceManager.GetObject("Disconnect", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Dso {
            get {
                object obj = ResourceManager.GetObject("Dso", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FILE_NAME_DEFAULT_SETUP {
            get {
                return ResourceManager.GetString("FILE_NAME_DEFAULT_SETUP", resourceCulture);
            }
        }
        
        internal static string FILE_NAME_HELP {
            get {
                return ResourceManager.GetString("FILE_NAME_HELP", resourceCulture);
            }
        }
        
        internal static string FILTER_CSV {
            get {
                return ResourceManager.GetString("FILTER_CSV", resourceCulture);
            }
        }
        
        internal static string FILTER_D51 {
            get {
                return ResourceManager.GetString("FILTER_D51", resourceCulture);
            }
        }
        
        internal static string FILTER_D53 {
            get {
                return ResourceManager.GetString("FILTER_D53", resourceCulture);
            }
        }
        
        internal static string FILTER_D54 {
            get {
                return ResourceManager.GetString("FILTER_D54", resourceCulture);
            }
        }
        
        internal static string FILTER_D54A {
            get {
                return ResourceManager.GetString("FILTER_D54A", resourceCulture);
            }
        }
        
        internal static string FILTER_D55 {
            get {
                return ResourceManager.GetString("FILTER_D55", resourceCulture);
            }
        }
        
        internal static string FILTER_D56 {
            get {
                return ResourceManager.GetString("FILTER_D56", resourceCulture);
            }
        }
        
        internal static string FILTER_IMAGE {
            get {
                return ResourceManager.GetString("FILTER_IMAGE", resourceCulture);
            }
        }
        
        internal static string FILTER_SET {
            get {
                return ResourceManager.GetString("FILTER_SET", resourceCulture);
            }
        }
        
        internal static string FILTER_SETUP {
            get {
                return ResourceManager.GetString("FILTER_SETUP", resourceCulture);
            }
        }
        
        internal static string FILTER_WFM {
            get {
                return ResourceManager.GetString("FILTER_WFM", resourceCulture);
            }
        }
        
        internal static string NAME_HARD_COPY {
            get {
                return ResourceManager.GetString("NAME_HARD_COPY", resourceCulture);
            }
        }
        
        internal static string NOTE_DEFAULT {
            get {
                return ResourceManager.GetString("NOTE_DEFAULT", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap NewWindow {
            get {
                object obj = ResourceManager.GetObject("NewWindow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OpenFolder {
            get {
                object obj = ResourceManager.GetObject("OpenFolder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PrintPreview {
            get {
                object obj = ResourceManager.GetObject("PrintPreview", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PrintSetup {
            get {
                object obj = ResourceManager.GetObject("PrintSetup", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Recall {
            get {
                object obj = ResourceManager.GetObject("Recall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RemoveItem {
            get {
                object obj = ResourceManager.GetObject("RemoveItem", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string STATUS_COM {
            get {
                return ResourceManager.GetString("STATUS_COM", resourceCulture);
            }
        }
        
        internal static string STATUS_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("STATUS_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        internal static string STATUS_OFFLINE {
            get {
                return ResourceManager.GetString("STATUS_OFFLINE", resourceCulture);
            }
        }
        
        internal static string STATUS_TCP {
            get {
                return ResourceManager.GetString("STATUS_TCP", resourceCulture);
            }
        }
        
        internal static string STATUS_USB {
            get {
                return ResourceManager.GetString("STATUS_USB", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SaveAll {
            get {
                object obj = ResourceManager.GetObject("SaveAll", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SaveBitmap {
            get {
                object obj = ResourceManager.GetObject("SaveBitmap", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SaveTable {
            get {
                object obj = ResourceManager.GetObject("SaveTable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TOOLTIP_CONNECT {
            get {
                return ResourceManager.GetString("TOOLTIP_CONNECT", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_DISCONNECT {
            get {
                return ResourceManager.GetString("TOOLTIP_DISCONNECT", resourceCulture);
            }
        }
    }
}
