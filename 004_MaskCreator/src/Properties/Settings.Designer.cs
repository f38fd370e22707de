namespace MaskCreator.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseSystemLCID {
            get {
                return ((bool)(this["UseSystemLCID"]));
            }
            set {
                this["UseSystemLCID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127")]
        public int LCID {
            get {
                return ((int)(this["LCID"]));
            }
            set {
                this["LCID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMinorGrid {
            get {
                return ((bool)(this["ShowMinorGrid"]));
            }
            set {
                this["ShowMinorGrid"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 16")]
        public global::System.Drawing.Size MinorGridSpacing {
            get {
                return ((global::System.Drawing.Size)(this["MinorGridSpacing"]));
            }
            set {
                this["MinorGridSpacing"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SnapToMinorGrid {
            get {
                return ((bool)(this["SnapToMinorGrid"]));
            }
            set {
                this["SnapToMinorGrid"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TrasferFromDso {
            get {
                return ((bool)(this["TrasferFromDso"]));
            }
            set {
                this["TrasferFromDso"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("USB")]
        public global::MaskCreator.RemoteInterfaces RemoteInterface {
            get {
                return ((global::MaskCreator.RemoteInterfaces)(this["RemoteInterface"]));
            }
            set {
                this["RemoteInterface"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string TcpHost {
            get {
                return ((string)(this["TcpHost"]));
            }
            set {
                this["TcpHost"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
    }
}
