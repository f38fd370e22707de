namespace MaskCreator.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MaskCreator.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string DIALOG_FAILED_TO_OPEN {
            get {
                return ResourceManager.GetString("DIALOG_FAILED_TO_OPEN", resourceCulture);
            }
        }
        
        internal static string DIALOG_FAILED_TO_SAVE {
            get {
                return ResourceManager.GetString("DIALOG_FAILED_TO_SAVE", resourceCulture);
            }
        }
        
        internal static string DIALOG_INVALID_FILE_NAME {
            get {
                return ResourceManager.GetString("DIALOG_INVALID_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string DIALOG_LANGUAGE {
            get {
                return ResourceManager.GetString("DIALOG_LANGUAGE", resourceCulture);
            }
        }
        
        internal static string DIALOG_NO_PERMISSION_TO_WRITE {
            get {
                return ResourceManager.GetString("DIALOG_NO_PERMISSION_TO_WRITE", resourceCulture);
            }
        }
        
        internal static string DIALOG_SAVE {
            get {
                return ResourceManager.GetString("DIALOG_SAVE", resourceCulture);
            }
        }
        
        internal static string DSO_MODEL_NAME {
            get {
                return ResourceManager.GetString("DSO_MODEL_NAME", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN_FILTER {
            get {
                return ResourceManager.GetString("FILE_OPEN_FILTER", resourceCulture);
            }
        }
        
        internal static string FILE_SAVE_FILTER {
            get {
                return ResourceManager.GetString("FILE_SAVE_FILTER", resourceCulture);
            }
        }
        
        internal static string FILE_UNTITLED {
            get {
                return ResourceManager.GetString("FILE_UNTITLED", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_CANCELLED {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_CANCELLED", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_COMPLETE {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_COMPLETE", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_COM_ERROR {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_COM_ERROR", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_CONNECTED {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_CONNECTED", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_INIT {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_INIT", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_NOT_FOUND {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_TRANSFERING {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_TRANSFERING", resourceCulture);
            }
        }
        
        internal static string REMOTE_STATUS_VER_ERROR {
            get {
                return ResourceManager.GetString("REMOTE_STATUS_VER_ERROR", resourceCulture);
            }
        }
    }
}
