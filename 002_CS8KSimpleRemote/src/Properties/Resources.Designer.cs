#pragma warning disable 1591

namespace CS8KSimpleRemote.Properties {
    using System;
    
    
    /// <summary>
    ///   String resources for the application
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS8KSimpleRemote.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string CAPTION_CONFIRM {
            get {
                return ResourceManager.GetString("CAPTION_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap check_ng {
            get {
                object obj = ResourceManager.GetObject("check_ng", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap check_ok {
            get {
                object obj = ResourceManager.GetObject("check_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap check_untested {
            get {
                object obj = ResourceManager.GetObject("check_untested", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string DIALOG_ABOUT {
            get {
                return ResourceManager.GetString("DIALOG_ABOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string DIALOG_VERSION {
            get {
                return ResourceManager.GetString("DIALOG_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Download {
            get {
                object obj = ResourceManager.GetObject("Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_BMP {
            get {
                return ResourceManager.GetString("FILTER_BMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_IMAGEFILES {
            get {
                return ResourceManager.GetString("FILTER_IMAGEFILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_JPEG {
            get {
                return ResourceManager.GetString("FILTER_JPEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_PNG {
            get {
                return ResourceManager.GetString("FILTER_PNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_TEMPLATE {
            get {
                return ResourceManager.GetString("FILTER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FILTER_WAVEFORM {
            get {
                return ResourceManager.GetString("FILTER_WAVEFORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string HELP_FILENAME {
            get {
                return ResourceManager.GetString("HELP_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string HELP_NOTFOUND {
            get {
                return ResourceManager.GetString("HELP_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Information {
            get {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string MSG_CONF_OVERWRITE {
            get {
                return ResourceManager.GetString("MSG_CONF_OVERWRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string MSG_INVALID_ADDRESS {
            get {
                return ResourceManager.GetString("MSG_INVALID_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string MSG_VALID_ADDRESS {
            get {
                return ResourceManager.GetString("MSG_VALID_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NewFolderHS {
            get {
                object obj = ResourceManager.GetObject("NewFolderHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_CONNECT {
            get {
                return ResourceManager.GetString("RSLT_CONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_DISCONNECT {
            get {
                return ResourceManager.GetString("RSLT_DISCONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_EDIT_TEMPLATE {
            get {
                return ResourceManager.GetString("RSLT_EDIT_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_ABORT {
            get {
                return ResourceManager.GetString("RSLT_ERR_ABORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_CAPTURE {
            get {
                return ResourceManager.GetString("RSLT_ERR_CAPTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_COMM {
            get {
                return ResourceManager.GetString("RSLT_ERR_COMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_CONNECT {
            get {
                return ResourceManager.GetString("RSLT_ERR_CONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_DOWNLOAD {
            get {
                return ResourceManager.GetString("RSLT_ERR_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_EMPTY {
            get {
                return ResourceManager.GetString("RSLT_ERR_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_EXCEL {
            get {
                return ResourceManager.GetString("RSLT_ERR_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_FILENOTFOUND {
            get {
                return ResourceManager.GetString("RSLT_ERR_FILENOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_FILEREAD {
            get {
                return ResourceManager.GetString("RSLT_ERR_FILEREAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_FILEWRITE {
            get {
                return ResourceManager.GetString("RSLT_ERR_FILEWRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_MEASMODE {
            get {
                return ResourceManager.GetString("RSLT_ERR_MEASMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_READ_FINFO {
            get {
                return ResourceManager.GetString("RSLT_ERR_READ_FINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_REFRECALL {
            get {
                return ResourceManager.GetString("RSLT_ERR_REFRECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_REFSAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_REFSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_REPLACE_COMMENT {
            get {
                return ResourceManager.GetString("RSLT_ERR_REPLACE_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_SETUPRECALL {
            get {
                return ResourceManager.GetString("RSLT_ERR_SETUPRECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_SETUPSAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_SETUPSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_SIZEZERO {
            get {
                return ResourceManager.GetString("RSLT_ERR_SIZEZERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_TITLERELOAD {
            get {
                return ResourceManager.GetString("RSLT_ERR_TITLERELOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_TOOMANY {
            get {
                return ResourceManager.GetString("RSLT_ERR_TOOMANY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_UNKNOWN {
            get {
                return ResourceManager.GetString("RSLT_ERR_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_UPLOAD {
            get {
                return ResourceManager.GetString("RSLT_ERR_UPLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_VERSION {
            get {
                return ResourceManager.GetString("RSLT_ERR_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_WAVERECALL {
            get {
                return ResourceManager.GetString("RSLT_ERR_WAVERECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_WAVESAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_WAVESAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_XYSAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_XYSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_ERR_YTSAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_YTSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_CAPTURE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_CAPTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_DOWNLOAD {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_REFRECALL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_REFRECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_REFSAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_REFSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_SETUPRECALL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_SETUPRECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_SETUPSAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_SETUPSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_TITLERELOAD {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_TITLERELOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_UPLOAD {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_UPLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_WAVERECALL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_WAVERECALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_WAVESAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_WAVESAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_XYSAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_XYSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string RSLT_SUCCESS_YTSAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_YTSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Upload {
            get {
                object obj = ResourceManager.GetObject("Upload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
