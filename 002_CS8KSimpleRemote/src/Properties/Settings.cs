using System.Configuration;

namespace CS8KSimpleRemote.Properties {
    internal sealed partial class Settings {
        public Settings() {
            // Mono writes a setting that still holds its default as a blank value, which then
            // reads back as blank text; each value is assigned again before saving, so that it is
            // written as it is.
            this.SettingsSaving += (sender, e) => {
                foreach (SettingsProperty property in this.Properties) {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
