/*
 * Drives the main window's Database tab against a live ODBC data source. Each test reseeds
 * SystemEvents through its own connection with Events, types the connection details and a record
 * limit into the toolbar boxes, and calls the refresh handler directly by reflection. Checks then
 * read the database grid, the record label and the filter bar, or compare it with the live grid's
 * columns. Modal boxes are answered by timers that Answer and ErrorTitle arm, so those must be
 * called before the refresh or click that shows the box. Window setup, settings reset and teardown
 * come from SyslogWindow.
 */
extern alias syslog;
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using S = syslog::InterActiveSyslogViewer;
using Settings = syslog::InterActiveSyslogViewer.Properties.Settings;

namespace Tests
{
	/// <summary>
	/// The Database tab against the MariaDB DSN SyslogTest (tests/odbc.ini, see README).
	/// </summary>
	public class SyslogDatabaseTests : SyslogWindow
	{
		/// <summary>
		/// Used for seeding and checking outside the form; Refresh types the same DSN, user and
		/// default password into the form, so both sides reach the same database.
		/// </summary>
		const string szConn = "DSN=SyslogTest;UID=syslog;PWD=syslog";
		/// <summary>
		/// Row i from Events is stamped this time plus i hours, so the last argument is the newest
		/// event and, with the grid's newest-first order, becomes row 0.
		/// </summary>
		static readonly DateTime dtFirst = new DateTime(2024, 5, 1, 10, 0, 0);
		/// <summary>
		/// Set by Answer's callback when the many-records box really appeared; Answer clears it on
		/// arming, so after a refresh it tells whether that refresh asked.
		/// </summary>
		bool bAsked;

		/// <summary>
		/// Hides the base Open with new; once the form is shown it selects page 1 of TBSyslogPages,
		/// the Database tab, before any test touches its boxes.
		/// </summary>
		new void Open()
		{
			base.Open();
			F<TabControl>("TBSyslogPages").SelectedIndex = 1;
		}

		DataGridView Grid { get { return F<S.CustomDataGridView>("DGDatabaseView"); } }
		DataGridView LiveGrid { get { return F<S.CustomDataGridView>("DGSyslogView"); } }
		/// <summary>
		/// Convert.ToString gives an empty string for a null or DBNull cell, so missing values
		/// compare as "".
		/// </summary>
		string Cell(int row, string col) { return Convert.ToString(Grid.Rows[row].Cells[col].Value); }
		string Records { get { return F<ToolStripStatusLabel>("lblRecord").Text; } }
		ToolStripTextBox Box(string name) { return F<ToolStripTextBox>(name); }

		/// <summary>
		/// Replaces the events with one per "facility|priority|host|message", each an hour newer.
		/// </summary>
		static void Events(params string[] aRows)
		{
			using (OdbcConnection c = new OdbcConnection(szConn))
			{
				c.Open();
				new OdbcCommand("DELETE FROM SystemEvents", c).ExecuteNonQuery();
				for (int i = 0; i < aRows.Length; i++)
				{
					// "16|5|hostD|newest" gives facility 16, priority 5, host hostD and message
					// newest; a message holding '|' would lose its text after that character,
					// since only v[3] is kept.
					string[] v = aRows[i].Split('|');
					// ODBC binds ? placeholders by position, so the parameter names below are
					// ignored and the AddWithValue order must match the column list.
					OdbcCommand cmd = new OdbcCommand("INSERT INTO SystemEvents (DeviceReportedTime, Facility, Priority, FromHost, Message) VALUES (?, ?, ?, ?, ?)", c);
					cmd.Parameters.AddWithValue("t", dtFirst.AddHours(i));
					cmd.Parameters.AddWithValue("f", short.Parse(v[0]));
					cmd.Parameters.AddWithValue("p", short.Parse(v[1]));
					cmd.Parameters.AddWithValue("h", v[2]);
					cmd.Parameters.AddWithValue("m", v[3]);
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// The password defaults to the one in szConn, and any other value makes the form's login
		/// fail. The limit is typed as text, as a user would type it.
		/// </summary>
		void Refresh(string szLimit, string szPassword = "syslog")
		{
			Box("txtSystemDSN").Text = "SyslogTest";
			Box("txtUsername").Text = "syslog";
			Box("txtPassword").Text = szPassword;
			Box("txtLimitRecords").Text = szLimit;
			Click("cmdRefreshDB_Click");
		}

		/// <summary>
		/// Answers the next many-records question, ticking "do not ask again" when told.
		/// </summary>
		void Answer(DialogResult myRes, bool bDontAsk = false)
		{
			bAsked = false;
			// The title comes from the form's own resource manager, so the match follows whichever
			// resources the form loaded.
			string szTitle = F<ComponentResourceManager>("myResources").GetString("szManyRecordsWarning");
			// Only arms a timer; the box it waits for appears during the caller's next Refresh,
			// and the callback runs on that box's modal loop.
			Ui.WhenShown(f => f.Text == szTitle, f =>
			{
				bAsked = true;
				// Single throws unless the box holds exactly one checkbox, which fails the test
				// instead of ticking the wrong control.
				f.Controls.OfType<CheckBox>().Single().Checked = bDontAsk;
				// Setting DialogResult on a modal form closes it and makes that the value its
				// ShowDialog returns.
				f.DialogResult = myRes;
			});
		}

		/// <summary>
		/// Returns a function giving the title of the next message box, which it closes.
		/// </summary>
		static Func<string> ErrorTitle()
		{
			string szTitle = null;
			Ui.WhenShown(f => f.GetType().Name == "MessageBoxForm", f => { szTitle = f.Text; f.Close(); });
			// Read after the click returns; by then the timer has recorded the title and closed
			// the box, and if no box opened the title is still null.
			return () => szTitle;
		}

		[Fact]
		public void RefreshShowsTheNewestEventsFirstWithNamesCountFilterBarAndLiveColumns()
		{
			using (OdbcConnection c = new OdbcConnection(szConn))
			{
				// The first refresh creates the helper tables again.
				c.Open();
				new OdbcCommand("DROP TABLE IF EXISTS HelperPriorities, HelperFacilities", c).ExecuteNonQuery();
			}
			// Four events an hour apart; with a limit of 3 the oldest, hostA, is cut and hostD
			// comes first.
			Events("4|2|hostA|oldest", "1|6|hostB|second", "3|3|hostC|third", "16|5|hostD|newest");
			Open();
			Assert.False(F<ToolStrip>("tsFilter").Visible);
			Refresh("3");
			Assert.Equal(3, Grid.Rows.Count);
			Assert.Equal("3", Records);
			Assert.True(F<ToolStrip>("tsFilter").Visible);
			// The refresh left no connection open: this one is its user's only one.
			using (OdbcConnection c = new OdbcConnection(szConn))
			{
				c.Open();
				Assert.Equal(1, Convert.ToInt32(new OdbcCommand("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = 'syslog'", c).ExecuteScalar()));
			}
			// Facility 16 shows as local0 and priority 5 as Notice, read back through the helper
			// tables.
			Assert.Equal(new[] { "Notice", "local0", "hostD", "newest" }, new[] { Cell(0, "PriorityName"), Cell(0, "FacilityName"), Cell(0, "FromHost"), Cell(0, "Message") });
			Assert.Equal(new[] { "Error", "daemon", "hostC", "third" }, new[] { Cell(1, "PriorityName"), Cell(1, "FacilityName"), Cell(1, "FromHost"), Cell(1, "Message") });
			Assert.Equal(new[] { "Info", "user", "second" }, new[] { Cell(2, "PriorityName"), Cell(2, "FacilityName"), Cell(2, "Message") });
			// The cell holds a DateTime value, not text, equal to the newest stamp of three hours
			// after dtFirst.
			Assert.Equal(dtFirst.AddHours(3), Grid.Rows[0].Cells["DeviceReportedTime"].Value);
			string[] aLive = { "Priority", "Facility", "DateTime", "Source", "Message" };
			string[] aDb = { "PriorityName", "FacilityName", "DeviceReportedTime", "FromHost", "Message" };
			for (int i = 0; i < aLive.Length; i++)
			{
				DataGridViewColumn live = LiveGrid.Columns[aLive[i]], db = Grid.Columns[aDb[i]];
				Assert.Equal(live.HeaderText, db.HeaderText);
				Assert.Equal(live.AutoSizeMode, db.AutoSizeMode);
				// Widths are compared only for fixed columns, since an autosized column's width
				// follows its content.
				if (live.AutoSizeMode == DataGridViewAutoSizeColumnMode.None)
					Assert.Equal(live.Width, db.Width);
			}
		}

		[Fact]
		public void AllOrOver10000RecordsAsksFirstUntilToldNotToAndOptionsAskAgain()
		{
			Events("1|6|h|a", "1|6|h|b", "1|6|h|c");
			Open();
			Refresh("2");
			object myShown = Grid.DataSource;
			Answer(DialogResult.No);
			// A limit of 0 asks first; answering No keeps the two rows and the same DataSource
			// object.
			Refresh("0");
			Assert.True(bAsked);
			Assert.Same(myShown, Grid.DataSource);
			Assert.Equal(2, Grid.Rows.Count);
			Assert.Equal("2", Records);

			Answer(DialogResult.Yes);
			// 10001 is over 10000, so this asks too; Yes loads all three events.
			Refresh("10001");
			Assert.True(bAsked);
			Assert.Equal("3", Records);

			// Ticking "do not ask again" with Yes stores 0 in nShowManyRecordsWarning.
			Answer(DialogResult.Yes, true);
			Refresh("0");
			Assert.True(bAsked);
			Assert.Equal(0, Settings.Default.nShowManyRecordsWarning);
			// Armed but never triggered: no box appears, bAsked stays false, and the waiting timer
			// is replaced when Answer is next armed.
			Answer(DialogResult.No);
			Refresh("0");
			Assert.False(bAsked);
			Assert.Equal("3", Records);

			// The options dialog shows the stored 0 as an unticked box; ticking it and pressing OK
			// makes the next unlimited refresh ask again.
			S.frmOptions options = new S.frmOptions();
			CheckBox chkAsk = Ui.Field<CheckBox>(options, "chkAskManyRecords");
			Assert.False(chkAsk.Checked);
			chkAsk.Checked = true;
			Ui.Click(options, "cmdOK_Click");
			options.Dispose();
			Answer(DialogResult.No);
			Refresh("0");
			Assert.True(bAsked);
			Assert.Equal("3", Records);
		}

		[Fact]
		public void AWrongPasswordShowsTheErrorAndNoRecords()
		{
			Events("1|6|h|a");
			Open();
			// A successful refresh first, so the drop to "0" below comes from the failed login and
			// not from an empty start.
			Refresh("10");
			Assert.Equal("1", Records);
			Func<string> title = ErrorTitle();
			Refresh("10", "wrong");
			Assert.Equal("Error in cmdRefresh_Click frmMain", title());
			Assert.Equal("0", Records);
		}

		[Fact]
		public void HighlightColoursMatchesPriorityAndFacilityHideRowsAndResetShowsAllInWhite()
		{
			// Newest first, the rows are hostD (daemon, Error), hostC (facility 9, Info), hostB
			// (auth, Critical) and hostA (auth, Info); "failed" matches rows 0 and 2, with case
			// ignored for "FAILED".
			Events("4|6|hostA|noise", "4|2|hostB|login failed", "9|6|hostC|ok", "3|3|hostD|disk FAILED");
			Open();
			Refresh("10");
			// Any message box that highlighting or reset shows is closed and recorded; the last
			// assert requires that none appeared.
			Func<bool> box = Ui.CloseMessageBox();
			Func<int, Color> colour = r => Grid.Rows[r].Cells[4].Style.BackColor;
			Func<bool[]> visible = () => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible).ToArray();

			Box("txtSearch").Text = "failed";
			Click("cmdHighlight_Click");
			Assert.True(Grid.Rows[0].Cells.Cast<DataGridViewCell>().All(c => c.Style.BackColor == Color.Yellow));
			Assert.Equal(new[] { Color.Yellow, Color.White, Color.Yellow, Color.White }, Enumerable.Range(0, 4).Select(colour));
			Assert.Equal(new[] { true, true, true, true }, visible());

			// The first row holds the grid's current position.
			F<ToolStripComboBox>("cbPriorities").SelectedItem = "Info";
			Click("cmdHighlight_Click");
			// Priority Info hides rows 0 and 2, the current row included, and leaves the Info rows
			// 1 and 3.
			Assert.Equal(new[] { false, true, false, true }, visible());
			F<ToolStripComboBox>("cbFacilities").SelectedItem = "auth";
			Click("cmdHighlight_Click");
			// Filters combine: facility auth also hides hostC, leaving only hostA, which is both
			// auth and Info.
			Assert.Equal(new[] { false, false, false, true }, visible());

			Click("cmdResetFilters_Click");
			Assert.Equal(new[] { true, true, true, true }, visible());
			Assert.Equal(new[] { Color.White, Color.White, Color.White, Color.White }, Enumerable.Range(0, 4).Select(colour));
			Assert.Equal("--", F<ToolStripComboBox>("cbPriorities").Text);
			Assert.False(box());
		}

		[Fact]
		public void SavePasswordKeepsItAcrossRestartsAndUntickedClearsIt()
		{
			Open();
			Box("txtSystemDSN").Text = "SyslogTest";
			Box("txtUsername").Text = "syslog";
			Box("txtPassword").Text = "syslog";
			foreach (bool bSave in new[] { true, false })
			{
				F<ToolStripButton>("cmdSavePass").Checked = bSave;
				Click("cmdSavePass_Click");
				// Quit's saving part, then a new start.
				Ui.Call(main, "SaveFormSettingsStuff");
				// Disposing and then reloading drops anything held only in memory, so the new form
				// sees just what was saved.
				main.Dispose();
				Settings.Default.Reload();
				Open();
				Assert.Equal(bSave, F<ToolStripButton>("cmdSavePass").Checked);
				// Unticked clears the stored password, while the DSN and user name are kept in
				// both rounds.
				Assert.Equal(bSave ? "syslog" : "", Box("txtPassword").Text);
				Assert.Equal("SyslogTest|syslog", Box("txtSystemDSN").Text + "|" + Box("txtUsername").Text);
			}
		}

		[Fact]
		public void DoubleClickShowsTheDetailsOfADatabaseRow()
		{
			// Newest first, row 0 is the hostC event, so cell (1, 0) lies inside it.
			Events("4|2|hostA|older", "9|6|hostC|cron ran");
			Open();
			Refresh("10");
			Ui.Call(main, "DGDatabaseView_CellDoubleClick", Grid, new DataGridViewCellEventArgs(1, 0));
			S.frmDetails details = main.OwnedForms.OfType<S.frmDetails>().Single();
			Ui.WaitFor(() => details.Visible);
			string text = Ui.Field<TextBox>(details, "txtDetails").Text;
			// The details text uses the live grid's headers, one "header: value" line per field,
			// each ended by CRLF.
			Assert.Contains(LiveGrid.Columns["Priority"].HeaderText + ": Info\r\n", text);
			Assert.Contains(LiveGrid.Columns["Source"].HeaderText + ": hostC\r\n", text);
			Assert.Contains(LiveGrid.Columns["Message"].HeaderText + ": cron ran\r\n", text);
		}

		[Fact]
		public void OdbcAdminWithoutOdbcad32ReportsTheError()
		{
			Open();
			Func<string> title = ErrorTitle();
			Click("cmdOdbcAdmin_Click");
			Assert.Equal("Error in cmdOdbcAdmin_Click frmMain", title());
		}
	}
}
