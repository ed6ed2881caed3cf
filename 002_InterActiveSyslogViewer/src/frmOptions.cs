/*
 * Builds the options dialog in code, fills each control from the stored settings, and on OK writes
 * them back, saves, and asks the main form to apply them. The License tab checks an entry typed in
 * or taken from the clipboard at once and stores it in the settings only when it passes, apart
 * from OK. Int settings map to check boxes as 1 or 0, while the tray icon option is a bool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer;

namespace InterActiveSyslogViewer
{
	/// <summary>
	/// The options dialog: General, View, Receiver, Confirmations and License tabs. OK saves the
	/// settings and applies them to the main form; Cancel leaves them.
	/// </summary>
	public class frmOptions : Form
	{
		/// <summary>
		/// Tab shown when the dialog opens; 4 is License.
		/// </summary>
		public int iDefaultTabIndex = 0;

		private TabControl tcOptions;
		private CheckBox chkAutoStart;
		private CheckBox chkTrayIcon;
		private CheckBox chkCycleRowColors;
		private CheckBox chkShowReadCheck;
		private CheckBox chkDisplayCounter;
		private CheckBox chkResolveRealSource;
		private CheckBox chkShowControlCharacters;
		private CheckBox chkUdpListener;
		private CheckBox chkTcpListener;
		private NumericUpDown nudBufferSize;
		private CheckBox chkAskReload;
		private CheckBox chkAskManyRecords;
		private TextBox txtLicensee;
		/// <summary>
		/// The five key boxes, in the order of nLicenseKey1 to nLicenseKey5.
		/// </summary>
		private TextBox[] txtKeys = new TextBox[5];
		private Label lblLicenseState;

		public frmOptions()
		{
			Text = "Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 300);

			tcOptions = new TabControl();
			tcOptions.SetBounds(8, 8, 444, 248);
			Controls.Add(tcOptions);

			TabPage tpPage = AddPage("General");
			chkAutoStart = AddCheckBox(tpPage, 0, "Start the syslog server when the program starts");
			chkTrayIcon = AddCheckBox(tpPage, 1, "Show a tray icon (closing the window hides it)");

			tpPage = AddPage("View");
			chkCycleRowColors = AddCheckBox(tpPage, 0, "Alternate the row colours");
			chkShowReadCheck = AddCheckBox(tpPage, 1, "Show the Read column");
			chkDisplayCounter = AddCheckBox(tpPage, 2, "Show the message counter column");
			chkResolveRealSource = AddCheckBox(tpPage, 3, "Show the RealSource column (and export it)");
			chkShowControlCharacters = AddCheckBox(tpPage, 4, "Show line breaks in messages");

			tpPage = AddPage("Receiver");
			chkUdpListener = AddCheckBox(tpPage, 0, "Listen for UDP syslog messages");
			chkTcpListener = AddCheckBox(tpPage, 1, "Listen for TCP syslog messages (one a line)");
			AddLabel(tpPage, "Messages kept in the grid (0 = no limit):", 12, 88, 260);
			nudBufferSize = new NumericUpDown();
			// The minimum stays at NumericUpDown's default of 0, so the range runs from the
			// setting's 0 for no limit up to a million.
			nudBufferSize.Maximum = 1000000;
			nudBufferSize.SetBounds(276, 86, 100, 20);
			tpPage.Controls.Add(nudBufferSize);

			tpPage = AddPage("Confirmations");
			chkAskReload = AddCheckBox(tpPage, 0, "Ask before the program reloads");
			chkAskManyRecords = AddCheckBox(tpPage, 1, "Warn before reading many database records");

			tpPage = AddPage("License");
			AddLabel(tpPage, "Licensee:", 12, 16, 80);
			txtLicensee = new TextBox();
			txtLicensee.SetBounds(96, 14, 320, 20);
			tpPage.Controls.Add(txtLicensee);
			AddLabel(tpPage, "Keys:", 12, 48, 80);
			for (int i = 0; i < txtKeys.Length; i++)
			{
				txtKeys[i] = new TextBox();
				// Boxes are 60 wide with a 6-pixel gap: the fifth starts at x 96 + 4 * 66 = 360
				// and ends at 420.
				txtKeys[i].SetBounds(96 + i * 66, 46, 60, 20);
				tpPage.Controls.Add(txtKeys[i]);
			}
			Button cmdApply = AddButton(tpPage, "Apply", 96, 80, 100);
			cmdApply.Click += new EventHandler(cmdApply_Click);
			Button cmdFromClipboard = AddButton(tpPage, "Add from clipboard", 204, 80, 140);
			cmdFromClipboard.Click += new EventHandler(cmdFromClipboard_Click);
			// The state label starts with the overall licence status and is replaced after each
			// Apply or clipboard attempt.
			lblLicenseState = AddLabel(tpPage, CLicense.GetLicenseStatusAsString(), 12, 120, 404);

			// OK has no DialogResult of its own; cmdOK_Click sets it after saving, which closes
			// the modal form.
			Button cmdOK = AddButton(this, "OK", 288, 266, 76);
			cmdOK.Click += new EventHandler(cmdOK_Click);
			Button cmdCancel = AddButton(this, "Cancel", 372, 266, 76);
			// Cancel closes with no handler, so nothing on the other tabs is saved; a licence
			// already applied stays in the settings.
			cmdCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;

			Properties.Settings mySettings = Properties.Settings.Default;
			// Each int option counts as on only when it is exactly 1; any other stored value shows
			// unchecked.
			chkAutoStart.Checked = mySettings.nAutoStartSyslogServer == 1;
			chkTrayIcon.Checked = mySettings.nEnableTrayIcon;
			chkCycleRowColors.Checked = mySettings.nCycleRowColors == 1;
			chkShowReadCheck.Checked = mySettings.nShowReadCheck == 1;
			chkDisplayCounter.Checked = mySettings.nDisplaySyslogCounterGrid == 1;
			chkResolveRealSource.Checked = mySettings.nResolveRealSource == 1;
			chkShowControlCharacters.Checked = mySettings.nShowControlCharacters == 1;
			chkUdpListener.Checked = mySettings.nEnableUdpListener == 1;
			chkTcpListener.Checked = mySettings.nEnableTcpListener == 1;
			// Setting Value outside Minimum and Maximum throws, so the stored size is clamped
			// first: 2000000 shows as 1000000 and -5 as 0.
			nudBufferSize.Value = Math.Max(0, Math.Min(mySettings.nMessageBufferSize, (int)nudBufferSize.Maximum));
			chkAskReload.Checked = mySettings.nShowAlwaysReloadApplication == 1;
			chkAskManyRecords.Checked = mySettings.nShowManyRecordsWarning == 1;
			SetLicenseFields(mySettings.szLicensee, new int[] { mySettings.nLicenseKey1, mySettings.nLicenseKey2, mySettings.nLicenseKey3, mySettings.nLicenseKey4, mySettings.nLicenseKey5 });

			CMisc.SetFlatStyleToSystem(Controls);
			// The tab is chosen on Load rather than here, so a value set on iDefaultTabIndex after
			// construction but before showing still takes effect.
			Load += delegate { tcOptions.SelectedIndex = iDefaultTabIndex; };
		}

		private TabPage AddPage(string szText)
		{
			TabPage tpPage = new TabPage(szText);
			tcOptions.TabPages.Add(tpPage);
			return tpPage;
		}

		private CheckBox AddCheckBox(TabPage tpPage, int iRow, string szText)
		{
			CheckBox chkBox = new CheckBox();
			chkBox.Text = szText;
			// Rows are 28 pixels apart from y 12: row 4 is at y 124.
			chkBox.SetBounds(12, 12 + iRow * 28, 404, 24);
			tpPage.Controls.Add(chkBox);
			return chkBox;
		}

		private Label AddLabel(Control myParent, string szText, int x, int y, int w)
		{
			Label lblNew = new Label();
			lblNew.Text = szText;
			lblNew.SetBounds(x, y, w, 20);
			myParent.Controls.Add(lblNew);
			return lblNew;
		}

		private Button AddButton(Control myParent, string szText, int x, int y, int w)
		{
			Button cmdNew = new Button();
			cmdNew.Text = szText;
			cmdNew.SetBounds(x, y, w, 24);
			myParent.Controls.Add(cmdNew);
			return cmdNew;
		}

		private void SetLicenseFields(string szLicensee, int[] nKeys)
		{
			txtLicensee.Text = szLicensee;
			for (int i = 0; i < txtKeys.Length; i++)
				txtKeys[i].Text = nKeys[i].ToString();
		}

		/// <summary>
		/// Checks the entry; a valid one is stored in the settings, a wrong one only reported.
		/// </summary>
		private void ApplyLicense(LicenseEntry myEntry)
		{
			CLicense.CheckRegisterStatus(myEntry);
			if (myEntry.bValid)
			{
				Properties.Settings mySettings = Properties.Settings.Default;
				mySettings.szLicensee = myEntry.szLicensee;
				mySettings.nLicenseKey1 = myEntry.nLicenseKey1;
				mySettings.nLicenseKey2 = myEntry.nLicenseKey2;
				mySettings.nLicenseKey3 = myEntry.nLicenseKey3;
				mySettings.nLicenseKey4 = myEntry.nLicenseKey4;
				mySettings.nLicenseKey5 = myEntry.nLicenseKey5;
			}
			// The label shows the entry's own status, then the program's overall licence status.
			lblLicenseState.Text = myEntry.GetLicenseStatusAsString() + " - " + CLicense.GetLicenseStatusAsString();
		}

		private void cmdApply_Click(object sender, EventArgs e)
		{
			LicenseEntry myEntry = new LicenseEntry();
			myEntry.szLicensee = txtLicensee.Text;
			// A box that does not parse leaves its key 0, since TryParse sets the out value to 0
			// on failure; the entry is still checked.
			Int32.TryParse(txtKeys[0].Text, out myEntry.nLicenseKey1);
			Int32.TryParse(txtKeys[1].Text, out myEntry.nLicenseKey2);
			Int32.TryParse(txtKeys[2].Text, out myEntry.nLicenseKey3);
			Int32.TryParse(txtKeys[3].Text, out myEntry.nLicenseKey4);
			Int32.TryParse(txtKeys[4].Text, out myEntry.nLicenseKey5);
			ApplyLicense(myEntry);
		}

		private void cmdFromClipboard_Click(object sender, EventArgs e)
		{
			LicenseEntry myEntry = CLicense.AddLicenseFromClipboard();
			// A null entry means the clipboard held no licence; the boxes and settings are left as
			// they were.
			if (myEntry == null)
			{
				lblLicenseState.Text = "No license found in the clipboard";
				return;
			}
			// The entry is shown in the boxes before the check, so the user sees what was checked
			// even when it fails.
			SetLicenseFields(myEntry.szLicensee, new int[] { myEntry.nLicenseKey1, myEntry.nLicenseKey2, myEntry.nLicenseKey3, myEntry.nLicenseKey4, myEntry.nLicenseKey5 });
			ApplyLicense(myEntry);
		}

		/// <summary>
		/// Saves every option and lets the main form apply them at once.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			Properties.Settings mySettings = Properties.Settings.Default;
			// Licence fields are not written here; ApplyLicense stores them, and the Save below
			// writes them to disk together with the options.
			mySettings.nAutoStartSyslogServer = chkAutoStart.Checked ? 1 : 0;
			// The tray option is a bool setting, copied without the 1 or 0 mapping.
			mySettings.nEnableTrayIcon = chkTrayIcon.Checked;
			mySettings.nCycleRowColors = chkCycleRowColors.Checked ? 1 : 0;
			mySettings.nShowReadCheck = chkShowReadCheck.Checked ? 1 : 0;
			mySettings.nDisplaySyslogCounterGrid = chkDisplayCounter.Checked ? 1 : 0;
			mySettings.nResolveRealSource = chkResolveRealSource.Checked ? 1 : 0;
			mySettings.nShowControlCharacters = chkShowControlCharacters.Checked ? 1 : 0;
			mySettings.nEnableUdpListener = chkUdpListener.Checked ? 1 : 0;
			mySettings.nEnableTcpListener = chkTcpListener.Checked ? 1 : 0;
			// The control's range keeps this between 0 and 1000000.
			mySettings.nMessageBufferSize = (int)nudBufferSize.Value;
			mySettings.nShowAlwaysReloadApplication = chkAskReload.Checked ? 1 : 0;
			mySettings.nShowManyRecordsWarning = chkAskManyRecords.Checked ? 1 : 0;
			mySettings.Save();
			// The main form applies the values once they are saved; with no main form registered,
			// the settings are only saved.
			if (CMisc.myMainForm != null)
				CMisc.myMainForm.SetMainFormOptions();
			DialogResult = DialogResult.OK;
		}
	}
}
