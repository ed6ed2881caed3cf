using System.Collections.Generic;

namespace Telvizo.DalteTro.LogViewer
{
	/// <summary>
	/// The part of the licence check only the syslog viewer uses: its stored licence and the
	/// sender limit of an unlicensed copy.
	/// </summary>
	public partial class CLicense
	{
		/// <summary>
		/// True only under a trial licence; nothing in this program issues one.
		/// </summary>
		public static bool bTrial = false;

		/// <summary>
		/// Limits the distinct senders; created by InitLicenseSettings.
		/// </summary>
		public static CLicenseHelper LicenseHelper = null;

		/// <summary>
		/// Starts unlicensed, with the sender limit in force.
		/// </summary>
		public static void InitLicenseSettings()
		{
			bLicensed = false;
			bTrial = false;
			LicenseHelper = new CLicenseHelper();
		}

		/// <summary>
		/// Checks the licence stored in the program's settings.
		/// </summary>
		public static void LoadAllLicenses()
		{
			InterActiveSyslogViewer.Properties.Settings mySettings = InterActiveSyslogViewer.Properties.Settings.Default;
			LicenseEntry myEntry = new LicenseEntry();
			myEntry.szLicensee = mySettings.szLicensee;
			myEntry.nLicenseKey1 = mySettings.nLicenseKey1;
			myEntry.nLicenseKey2 = mySettings.nLicenseKey2;
			myEntry.nLicenseKey3 = mySettings.nLicenseKey3;
			myEntry.nLicenseKey4 = mySettings.nLicenseKey4;
			myEntry.nLicenseKey5 = mySettings.nLicenseKey5;
			CheckRegisterStatus(myEntry);
		}
	}

	/// <summary>
	/// Remembers the sender addresses seen and refuses those beyond the first GetMaxLicenses().
	/// </summary>
	public class CLicenseHelper
	{
		private List<string> aSenders = new List<string>();
		private bool bIsEnabled = true;

		public int GetMaxLicenses()
		{
			return 5;
		}

		/// <summary>
		/// Disabled, every sender is accepted.
		/// </summary>
		public void SetIsEnabled(bool bEnabled)
		{
			bIsEnabled = bEnabled;
		}

		/// <summary>
		/// Adds szIP to the senders seen; false when it is beyond the limit.
		/// </summary>
		public bool CheckAndAddEntry(string szIP)
		{
			if (!bIsEnabled)
				return true;
			int i = aSenders.IndexOf(szIP);
			if (i < 0)
			{
				aSenders.Add(szIP);
				i = aSenders.Count - 1;
			}
			return i < GetMaxLicenses();
		}
	}
}
