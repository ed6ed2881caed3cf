using System.Collections.Specialized;
using System.Configuration;

namespace Telvizo.DalteTro.LogViewer.Properties
{
    /// <summary>
    /// Per-user settings of LogViewer, kept across restarts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized serializes access to this one instance; Default always hands out this
        /// wrapper.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Default of 50 until the user saves another value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("50")]
        public int TailBuffer
        {
            get { return (int)this["TailBuffer"]; }
            set { this["TailBuffer"] = value; }
        }

        /// <summary>
        /// The licence fields are read together in frmMain's constructor and passed to
        /// CLicense.CheckRegisterStatus before any file opens.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string szLicensee
        {
            get { return (string)this["szLicensee"]; }
            set { this["szLicensee"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int nLicenseKey1
        {
            // The five keys are stored as plain ints and each defaults to 0 until saved.
            get { return (int)this["nLicenseKey1"]; }
            set { this["nLicenseKey1"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int nLicenseKey2
        {
            get { return (int)this["nLicenseKey2"]; }
            set { this["nLicenseKey2"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int nLicenseKey3
        {
            get { return (int)this["nLicenseKey3"]; }
            set { this["nLicenseKey3"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int nLicenseKey4
        {
            get { return (int)this["nLicenseKey4"]; }
            set { this["nLicenseKey4"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int nLicenseKey5
        {
            get { return (int)this["nLicenseKey5"]; }
            set { this["nLicenseKey5"] = value; }
        }

        /// <summary>
        /// How many opened files the File menu remembers (0 to 100).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")]
        public int RecentFileCount
        {
            // Nothing here enforces the stated range. AddRecent treats a negative count as 0, and
            // FillRecentMenu then shows no entries.
            get { return (int)this["RecentFileCount"]; }
            set { this["RecentFileCount"] = value; }
        }

        /// <summary>
        /// How many tailed files the File menu remembers (0 to 100).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")]
        public int RecentTailCount
        {
            get { return (int)this["RecentTailCount"]; }
            set { this["RecentTailCount"] = value; }
        }

        /// <summary>
        /// Recently opened files, newest first.
        /// </summary>
        [UserScopedSetting]
        public StringCollection RecentFiles
        {
            // Without a DefaultSettingValue this is null until AddRecent first stores a list, so
            // every reader checks for null.
            get { return (StringCollection)this["RecentFiles"]; }
            set { this["RecentFiles"] = value; }
        }

        /// <summary>
        /// Recently tailed files, newest first.
        /// </summary>
        [UserScopedSetting]
        public StringCollection RecentTailedFiles
        {
            // Also null until the first tail, like RecentFiles.
            get { return (StringCollection)this["RecentTailedFiles"]; }
            set { this["RecentTailedFiles"] = value; }
        }
    }
}
