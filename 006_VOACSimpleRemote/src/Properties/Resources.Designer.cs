namespace VOACSimpleRemote.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder によって自動的に生成されました
    // クラスのメンバを変更または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VOACSimpleRemote.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup の
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DIALOG_ABOUT {
            get {
                return ResourceManager.GetString("DIALOG_ABOUT", resourceCulture);
            }
        }
        
        internal static string DIALOG_VERSION {
            get {
                return ResourceManager.GetString("DIALOG_VERSION", resourceCulture);
            }
        }
        
        internal static string FILTER_BMP {
            get {
                return ResourceManager.GetString("FILTER_BMP", resourceCulture);
            }
        }
        
        internal static string FILTER_CAL {
            get {
                return ResourceManager.GetString("FILTER_CAL", resourceCulture);
            }
        }
        
        internal static string FILTER_FIRMWARE {
            get {
                return ResourceManager.GetString("FILTER_FIRMWARE", resourceCulture);
            }
        }
        
        internal static string FILTER_LOG {
            get {
                return ResourceManager.GetString("FILTER_LOG", resourceCulture);
            }
        }
        
        internal static string FILTER_PNG {
            get {
                return ResourceManager.GetString("FILTER_PNG", resourceCulture);
            }
        }
        
        internal static string FILTER_SETUP {
            get {
                return ResourceManager.GetString("FILTER_SETUP", resourceCulture);
            }
        }
        
        internal static string FILTER_TIFF {
            get {
                return ResourceManager.GetString("FILTER_TIFF", resourceCulture);
            }
        }
        
        internal static string MSG_CONF_LOG {
            get {
                return ResourceManager.GetString("MSG_CONF_LOG", resourceCulture);
            }
        }
        
        internal static string MSG_CONF_WRITEFROM {
            get {
                return ResourceManager.GetString("MSG_CONF_WRITEFROM", resourceCulture);
            }
        }
        
        internal static string MSG_ERR_READLOG {
            get {
                return ResourceManager.GetString("MSG_ERR_READLOG", resourceCulture);
            }
        }
        
        internal static string MSG_ERR_SAVELOG {
            get {
                return ResourceManager.GetString("MSG_ERR_SAVELOG", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_CAPTURE {
            get {
                return ResourceManager.GetString("RSLT_ERR_CAPTURE", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_CONNECT {
            get {
                return ResourceManager.GetString("RSLT_ERR_CONNECT", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_EXPORT {
            get {
                return ResourceManager.GetString("RSLT_ERR_EXPORT", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_EXPORT_EMPTY {
            get {
                return ResourceManager.GetString("RSLT_ERR_EXPORT_EMPTY", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_GETCAL {
            get {
                return ResourceManager.GetString("RSLT_ERR_GETCAL", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_SETCAL {
            get {
                return ResourceManager.GetString("RSLT_ERR_SETCAL", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_SETUPRECALL {
            get {
                return ResourceManager.GetString("RSLT_ERR_SETUPRECALL", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_SETUPSAVE {
            get {
                return ResourceManager.GetString("RSLT_ERR_SETUPSAVE", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_UPDATE {
            get {
                return ResourceManager.GetString("RSLT_ERR_UPDATE", resourceCulture);
            }
        }
        
        internal static string RSLT_ERR_WRITEFROM {
            get {
                return ResourceManager.GetString("RSLT_ERR_WRITEFROM", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_CAPTURE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_CAPTURE", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_EXPORT {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_EXPORT", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_GETCAL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_GETCAL", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_SETCAL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_SETCAL", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_SETUPRECALL {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_SETUPRECALL", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_SETUPSAVE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_SETUPSAVE", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_UPDATE {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_UPDATE", resourceCulture);
            }
        }
        
        internal static string RSLT_SUCCESS_WRITEFROM {
            get {
                return ResourceManager.GetString("RSLT_SUCCESS_WRITEFROM", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_FROMWRITE {
            get {
                return ResourceManager.GetString("TIP_BUT_FROMWRITE", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_GETCAL {
            get {
                return ResourceManager.GetString("TIP_BUT_GETCAL", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_OPENCAL {
            get {
                return ResourceManager.GetString("TIP_BUT_OPENCAL", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_SETCAL {
            get {
                return ResourceManager.GetString("TIP_BUT_SETCAL", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_UPDATE_EXEC {
            get {
                return ResourceManager.GetString("TIP_BUT_UPDATE_EXEC", resourceCulture);
            }
        }
        
        internal static string TIP_BUT_UPDATE_OPEN {
            get {
                return ResourceManager.GetString("TIP_BUT_UPDATE_OPEN", resourceCulture);
            }
        }
        
        internal static string TIP_TB_IPADDR {
            get {
                return ResourceManager.GetString("TIP_TB_IPADDR", resourceCulture);
            }
        }
        
        internal static string TIP_TB_SN {
            get {
                return ResourceManager.GetString("TIP_TB_SN", resourceCulture);
            }
        }
    }
}
