/*
 * Declares the add-in's per-user settings on ApplicationSettingsBase. Each property reads and
 * writes the base indexer under nameof its own name, so the property name is also the stored key,
 * and renaming a property changes which stored value it finds. A single instance is shared through
 * Default.
 */
using System.Configuration;

namespace Alea.Properties
{
    /// <summary>The user's settings: the recent files and folders of the dialogs, and the options.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a thread-safe wrapper around the new instance. The cast is needed
        /// because that method is typed to return SettingsBase.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The string settings without a path in their default start as empty strings until a value
        /// is stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ArxmlImportRecentFile { get => (string)this[nameof(ArxmlImportRecentFile)]; set => this[nameof(ArxmlImportRecentFile)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ArxmlExportRecentFolder { get => (string)this[nameof(ArxmlExportRecentFolder)]; set => this[nameof(ArxmlExportRecentFolder)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ALRteXmlImportRecentFile { get => (string)this[nameof(ALRteXmlImportRecentFile)]; set => this[nameof(ALRteXmlImportRecentFile)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ALRteXmlExportRecentFile { get => (string)this[nameof(ALRteXmlExportRecentFile)]; set => this[nameof(ALRteXmlExportRecentFile)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string NewModelRecentFolder { get => (string)this[nameof(NewModelRecentFolder)]; set => this[nameof(NewModelRecentFolder)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SystemResourcesRecentFilename { get => (string)this[nameof(SystemResourcesRecentFilename)]; set => this[nameof(SystemResourcesRecentFilename)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VisioSynchronizeRecentFolder { get => (string)this[nameof(VisioSynchronizeRecentFolder)]; set => this[nameof(VisioSynchronizeRecentFolder)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentDxlScriptFilePath { get => (string)this[nameof(RecentDxlScriptFilePath)]; set => this[nameof(RecentDxlScriptFilePath)] = value; }

        /// <summary>
        /// The default is one fixed install path, so an installation elsewhere needs this setting
        /// changed.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue(@"C:\Program Files\IBM\Rational\DOORS\9.6\bin\doors.exe")]
        public string DoorsExecutablePath { get => (string)this[nameof(DoorsExecutablePath)]; set => this[nameof(DoorsExecutablePath)] = value; }

        /// <summary>
        /// The default text "False" is converted to a bool when the setting is first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreNamingConventions { get => (bool)this[nameof(IgnoreNamingConventions)]; set => this[nameof(IgnoreNamingConventions)] = value; }
    }
}
