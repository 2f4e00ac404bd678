/*
 * Per-user settings kept through ApplicationSettingsBase: serial link values, the drive address as
 * four EIPIP_text parts, a network name and a last-path string per *_lastPath key. One
 * synchronized instance, Default, is shared by all callers. Each property reads or writes the base
 * indexer by a key string that must equal the property name, since that name is what the settings
 * system registers. Assigned values live in memory only until Save, which re-marks every user
 * value and then lets the base class write them.
 */
namespace VFD_Soft.Properties {
    
    
    /// <summary>
    /// The user settings (user.config), saved when the main window closes. Defaults select an item of
    /// the combo each key fills in Com_Port; the drive address defaults to this machine.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so indexer reads and writes take a lock; it is built
        /// once, when the class is first touched.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Callers should go through Default: another new Settings() would keep its own copy of the
        /// values and save them separately.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Mono writes a user setting that this run has not changed as empty, so each one is set
        /// again to its value before it is saved.
        /// </summary>
        public override void Save() {
            // Properties also lists application-scoped settings such as Version; the attribute
            // test limits the rewrite to user-scoped ones, which are the ones with setters.
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                if (property.Attributes[typeof(global::System.Configuration.UserScopedSettingAttribute)] != null) {
                    // Reading the value and writing it back goes through the setter, which marks
                    // the value changed, so the base save includes it.
                    this[property.Name] = this[property.Name];
                }
            }
            // Runs only after the loop, so every user value is already marked when it is written.
            base.Save();
        }
        
        /// <summary>The program's version, part of the user folder's name.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3.0.1")]
        public string Version {
            get {
                // No setter: an application-scoped value comes from the application config, or
                // from the default when absent, and is not saved per user.
                return ((string)(this["Version"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string vfdup_lastPath {
            get {
                // Empty by default, so callers get an empty string, not null, until a path is
                // stored; the other *_lastPath keys behave the same.
                return ((string)(this["vfdup_lastPath"]));
            }
            set {
                // Only changes the in-memory value; it reaches disk on the next Save.
                this["vfdup_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string kpu_lastPath {
            get {
                return ((string)(this["kpu_lastPath"]));
            }
            set {
                this["kpu_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ncu_lastPath {
            get {
                return ((string)(this["ncu_lastPath"]));
            }
            set {
                this["ncu_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string xls_lastPath {
            get {
                return ((string)(this["xls_lastPath"]));
            }
            set {
                this["xls_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scope_lastPath {
            get {
                return ((string)(this["scope_lastPath"]));
            }
            set {
                this["scope_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scope_jpg_lastPath {
            get {
                return ((string)(this["scope_jpg_lastPath"]));
            }
            set {
                this["scope_jpg_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string scope_wave_lastPath {
            get {
                return ((string)(this["scope_wave_lastPath"]));
            }
            set {
                this["scope_wave_lastPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string VFD_ID {
            get {
                // Held as text with the default 1, so a caller wanting a number must parse it.
                return ((string)(this["VFD_ID"]));
            }
            set {
                this["VFD_ID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PortName {
            get {
                // Empty by default, unlike the other link settings, so no port name is known until
                // one is stored.
                return ((string)(this["PortName"]));
            }
            set {
                this["PortName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RTU")]
        public string ASCII_RTU {
            get {
                // Stored as free text; the setter accepts any string, not just RTU or another mode
                // name.
                return ((string)(this["ASCII_RTU"]));
            }
            set {
                this["ASCII_RTU"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("USB")]
        public string Protocol {
            get {
                return ((string)(this["Protocol"]));
            }
            set {
                this["Protocol"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("19200")]
        public int BaudRate {
            get {
                // The default text 19200 is converted to int by the settings system, so the
                // indexer returns a boxed int that this cast unboxes.
                return ((int)(this["BaudRate"]));
            }
            set {
                this["BaudRate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int DataBits {
            get {
                return ((int)(this["DataBits"]));
            }
            set {
                this["DataBits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Parity {
            get {
                // Kept as a plain int with default 0; any mapping to a port parity value is left
                // to the caller.
                return ((int)(this["Parity"]));
            }
            set {
                this["Parity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int StopBits {
            get {
                return ((int)(this["StopBits"]));
            }
            set {
                this["StopBits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127")]
        public string EIPIP_text1 {
            get {
                // One of four strings, one per dotted part of the address. Each part is saved on
                // its own, and the setters store any text as given, so a part outside 0 to 255 is
                // not caught here.
                return ((string)(this["EIPIP_text1"]));
            }
            set {
                this["EIPIP_text1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string EIPIP_text2 {
            get {
                return ((string)(this["EIPIP_text2"]));
            }
            set {
                this["EIPIP_text2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string EIPIP_text3 {
            get {
                return ((string)(this["EIPIP_text3"]));
            }
            set {
                this["EIPIP_text3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string EIPIP_text4 {
            get {
                return ((string)(this["EIPIP_text4"]));
            }
            set {
                this["EIPIP_text4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NetworkName {
            get {
                // Empty by default, like the path keys, so an unset name reads as an empty string.
                return ((string)(this["NetworkName"]));
            }
            set {
                this["NetworkName"] = value;
            }
        }
    }
}
