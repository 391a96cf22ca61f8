/*
 * Holds the user's saved settings on top of ApplicationSettingsBase, reached through the one
 * shared Default instance. Each property reads and writes its value by name in the settings store.
 * All but tmpPath start as empty text, and a change is kept across runs once Save is called on
 * Default.
 */
namespace ZenneNo.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user's saved settings: the working folder of the open log (tmpPath), the header
    /// defaults of the new-log wizard and the folder its save dialog starts in.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that its settings can be used from more than one
        /// thread.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// With no default value this reads as null until set; the main window sets it back to null
        /// when a log closes.
        /// </summary>
        [UserScopedSetting]
        public string tmpPath
        {
            // The key must match the property name, or the settings base finds no such setting and
            // throws.
            get { return (string)this["tmpPath"]; }
            set { this["tmpPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Company
        {
            get { return (string)this["Company"]; }
            set { this["Company"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Client
        {
            get { return (string)this["Client"]; }
            set { this["Client"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Location
        {
            get { return (string)this["Location"]; }
            set { this["Location"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Project
        {
            get { return (string)this["Project"]; }
            set { this["Project"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Operator
        {
            get { return (string)this["Operator"]; }
            set { this["Operator"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DefaultDirectory
        {
            get { return (string)this["DefaultDirectory"]; }
            set { this["DefaultDirectory"] = value; }
        }
    }
}
