using System;
using System.Xml;
using System.Windows.Forms;

namespace Telvizo.DalteTro.LogViewer {

	public class LicenseEntry {
		public string szLicensee;
		public int nLicenseKey1;
		public int nLicenseKey2;
		public int nLicenseKey3;
		public int nLicenseKey4;
		public int nLicenseKey5;
		public bool bValid;

		public LicenseEntry() {
			szLicensee = "";
			bValid = false;
		}

		public string GetLicenseStatusAsString() {
			if (bValid)
				return "Licensed to '" + szLicensee + "'";
			else
				return "Invalid License!";
		}

		// this function reads the license key attributes from the xml snippet
		public bool ParseFromXml(System.Xml.XmlNode myNode) {
			try {
				if (myNode != null) {
					// Only the attributes of the first child of the node are read. Names are
					// compared in lower case, and unknown attributes are ignored.
					foreach (XmlAttribute atr in myNode.ChildNodes[0].Attributes) {
						string name = atr.Name.ToLower();
						switch (name) {
							case "key1":
								nLicenseKey1 = Int32.Parse(atr.InnerText);
								break;
							case "key2":
								nLicenseKey2 = Int32.Parse(atr.InnerText);
								break;
							case "key3":
								nLicenseKey3 = Int32.Parse(atr.InnerText);
								break;
							case "key4":
								nLicenseKey4 = Int32.Parse(atr.InnerText);
								break;
							case "key5":
								nLicenseKey5 = Int32.Parse(atr.InnerText);
								break;
							case "licname":
								szLicensee = atr.InnerText;
								break;
							default:
								break;
						}
					}
					// True even if no key attribute was present. A parse failure returns false,
					// but fields set before the failure keep their values.
					return true;
				}
				else
					return false;
			}
			catch (Exception) {
				return false;
			}
		}

	}

	public partial class CLicense {
		public static long VERSION_MAJOR = 1;

		public static int RandomCode = 31;
		public static int RandomCalc = 19;
		public static int ProductCode = 367;
		public static int LicCountCode = 151;
		public static int Dummy3 = 521;
		public static int Dummy4 = 43;
		public static int Dummy5 = 719;

		public static bool bLicensed = false;

		public CLicense()
		{
			// constructor
		}

		public static LicenseEntry AddLicenseFromClipboard() {
			IDataObject clipData = Clipboard.GetDataObject();
			if (clipData.GetDataPresent(DataFormats.Text)) {
				// if license found, parse its content into licenses
				string szData = (string)(clipData.GetData(DataFormats.Text));
				XmlDocument myXmlDoc = new XmlDocument();
				// With no resolver, loading the clipboard XML fetches no external entities or
				// DTDs.
				myXmlDoc.XmlResolver = null;
				try {
					myXmlDoc.LoadXml(szData);

					XmlNodeList myList = myXmlDoc.GetElementsByTagName("TelvizoLicenseKeys");

					LicenseEntry myEntry = new LicenseEntry();
					// Item(0) is null when the tag is absent, and ParseFromXml then returns false.
					if (myEntry.ParseFromXml(myList.Item(0))) {
						CheckRegisterStatus(myEntry);
						return myEntry;
					}
					else
						return null;
				}
				catch (XmlException) {	// this is normal if in clipboard is no XML
					return null;		// there was no XML license in clipboard
				}
				catch (Exception e) {
					Misc.ShowSimpleErrorDialog("Error while adding license from clipboard", e.ToString());
					return null;
				}
			}
			else
				return null;
		}	// Method AddLicenseFromClipboard

		public static string GetLicenseStatusAsString() {
			if (bLicensed)
				return "Licensed version";
			else
				return "No valid license entered - Freeware mode";
		}

		public static void CheckRegisterStatus(LicenseEntry myEntry) {
			// Only key 1 is checked, against ProductCode; any positive result counts as valid.
			if (myEntry != null && CheckLicenseKey(myEntry.nLicenseKey1, CLicense.ProductCode, myEntry) > 0) {
				myEntry.bValid = true;
				if (!bLicensed) {
					bLicensed = true;
				}
			}
			else {
				// A rejected entry clears the global licensed flag, even if an earlier entry had
				// set it.
				bLicensed = false;
			}
		}

		// This check function is differenet for each application that implements
		// licensing. The builder tells you what to write into this function.
		private static int CheckLicenseKey(long nMyLicKey, long nMyMagic, LicenseEntry myEntry) {
			// The key must be a nonzero multiple of RandomCode, and the licensee name must not be
			// empty.
			if (nMyLicKey == 0 || myEntry.szLicensee == "")
				return 0;

			if (nMyLicKey % CLicense.RandomCode != 0)
				return 0;
			long nRes;
            long nVersion = nMyLicKey / CLicense.RandomCode;

            // The name-derived ID is subtracted, so a key only passes for the licensee name it was
            // made for.
            nRes = nVersion - CLicense.GetCustID(myEntry.szLicensee);
			long nRes2 = nRes / nMyMagic;
			if (nRes % nMyMagic != 0)
				return 0;

			nRes2 = nRes2 / CLicense.RandomCalc;

			// The version range check applies only when the magic equals RandomCode; otherwise the
			// quotient is returned unchecked.
			if (nMyMagic == CLicense.RandomCode) {
				if (nRes2 < CLicense.VERSION_MAJOR || nRes2 > CLicense.VERSION_MAJOR + 5)
					return 0;
				else
					return (int)nRes2;
			}
			else
				return (int)nRes2;
		}

		private static long GetCustID(string myString) {
			// calculate cust ID from Customer Name
			// this could be defined here, but I suggest that this function should never
			// be changed, as it will result in problems with all versions issued.
			long nRes = 0;
			int nMul = 1;
			int nI = 0;

			char[] cArr = myString.ToCharArray();
			for (nI=0; nI < myString.Length; ++nI){
				// Character codes are weighted alternately by 1 and 3. For example, "Ab" gives 65
				// * 1 + 98 * 3 = 359. Case and order change the result.
				nRes += cArr[nI] * nMul;
				if (nMul == 1)
					nMul = 3;
				else
					nMul = 1;
			}

			return nRes;
		}
	}	// class CLicense
}
