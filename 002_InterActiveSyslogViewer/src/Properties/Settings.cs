/*
 * Holds the viewer's per-user settings, each property reading and writing one named entry of
 * ApplicationSettingsBase and falling back to its DefaultSettingValue until a value is stored.
 * Other classes reach one shared instance through Default, and changes reach disk only when Save
 * is called, as the options dialog's OK does.
 */
using System.Configuration;

namespace InterActiveSyslogViewer.Properties
{
	/// <summary>
	/// Per-user settings of the syslog viewer, kept across restarts. A value of 1 switches an int
	/// option on.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that the settings can be read and written from more
		/// than one thread.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Client size of the main window in the Normal state.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("800, 600")]
		public System.Drawing.Size frmMain_Size
		{
			// The default string "800, 600" is turned into a Size by its type converter; the cast
			// unboxes and needs the stored value to be exactly a Size.
			get { return (System.Drawing.Size)this["frmMain_Size"]; }
			set { this["frmMain_Size"] = value; }
		}

		/// <summary>
		/// The default "Normal" is parsed into the FormWindowState member of that name.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("Normal")]
		public System.Windows.Forms.FormWindowState frmMain_WindowState
		{
			get { return (System.Windows.Forms.FormWindowState)this["frmMain_WindowState"]; }
			set { this["frmMain_WindowState"] = value; }
		}

		/// <summary>
		/// Unlike the int options, this one and nEnableTrayIcon are bools, so they are used
		/// directly rather than compared with 1.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool nAlwaysOnTop
		{
			get { return (bool)this["nAlwaysOnTop"]; }
			set { this["nAlwaysOnTop"] = value; }
		}

		/// <summary>
		/// Shows the tray icon; closing the window then only hides it.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool nEnableTrayIcon
		{
			get { return (bool)this["nEnableTrayIcon"]; }
			set { this["nEnableTrayIcon"] = value; }
		}

		/// <summary>
		/// Index into the toolbar's encoding list.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("0")]
		public int nLastEncoding
		{
			// The index follows EncodingType's order; passed to CSyslogReceiver.SetEncoding, 3
			// gives UTF-8 without a preamble, and a value outside 0 to 4 gives Encoding.Default.
			get { return (int)this["nLastEncoding"]; }
			set { this["nLastEncoding"] = value; }
		}

		/// <summary>
		/// The receiver binds both its UDP and its TCP socket to the one port it is given.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("514")]
		public int nLastSyslogPort
		{
			get { return (int)this["nLastSyslogPort"]; }
			set { this["nLastSyslogPort"] = value; }
		}

		/// <summary>
		/// Rows read from the database, 0 for all.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("500")]
		public int nLimitRecords
		{
			get { return (int)this["nLimitRecords"]; }
			set { this["nLimitRecords"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public int nSavePassword
		{
			get { return (int)this["nSavePassword"]; }
			set { this["nSavePassword"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public int nAutoStartSyslogServer
		{
			get { return (int)this["nAutoStartSyslogServer"]; }
			set { this["nAutoStartSyslogServer"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public int nCycleRowColors
		{
			get { return (int)this["nCycleRowColors"]; }
			set { this["nCycleRowColors"] = value; }
		}

		/// <summary>
		/// Rows the live grid keeps, 0 for no limit.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("1000")]
		public int nMessageBufferSize
		{
			// The options dialog clamps a stored value into 0 to 1000000 before showing it.
			get { return (int)this["nMessageBufferSize"]; }
			set { this["nMessageBufferSize"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public int nEnableUdpListener
		{
			// Both listeners may be on at once; with both at 0 the receiver thread runs but only
			// sleeps in 100 ms turns.
			get { return (int)this["nEnableUdpListener"]; }
			set { this["nEnableUdpListener"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public int nEnableTcpListener
		{
			get { return (int)this["nEnableTcpListener"]; }
			set { this["nEnableTcpListener"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public int nShowAlwaysReloadApplication
		{
			get { return (int)this["nShowAlwaysReloadApplication"]; }
			set { this["nShowAlwaysReloadApplication"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public int nShowManyRecordsWarning
		{
			get { return (int)this["nShowManyRecordsWarning"]; }
			set { this["nShowManyRecordsWarning"] = value; }
		}

		/// <summary>
		/// Shows the RealSource column and exports it.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("0")]
		public int nResolveRealSource
		{
			get { return (int)this["nResolveRealSource"]; }
			set { this["nResolveRealSource"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public int nShowControlCharacters
		{
			// The options dialog labels this option as showing line breaks in messages.
			get { return (int)this["nShowControlCharacters"]; }
			set { this["nShowControlCharacters"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public int nShowReadCheck
		{
			get { return (int)this["nShowReadCheck"]; }
			set { this["nShowReadCheck"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public int nDisplaySyslogCounterGrid
		{
			get { return (int)this["nDisplaySyslogCounterGrid"]; }
			set { this["nDisplaySyslogCounterGrid"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("")]
		public string szSystemDSN
		{
			get { return (string)this["szSystemDSN"]; }
			set { this["szSystemDSN"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("")]
		public string szDbUsername
		{
			get { return (string)this["szDbUsername"]; }
			set { this["szDbUsername"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("")]
		public string szDbPassword
		{
			get { return (string)this["szDbPassword"]; }
			set { this["szDbPassword"] = value; }
		}

		/// <summary>
		/// The licensee and the five keys are read by CLicense.LoadAllLicenses and written by the
		/// options dialog only for an entry whose check marked it valid.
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
			// A key the options dialog cannot parse reaches the check as 0.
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
	}
}
