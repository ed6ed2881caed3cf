/*
 * Holds the shared base that both test classes in this document derive from, plus the live-receive
 * tests. SyslogWindow resets settings and static flags in its constructor, so a test sets any
 * setting it needs before calling Open, which builds a fresh frmMain. Dispose stops the receiver,
 * waits for its thread, and disposes owned forms and then the main form. Live tests either send
 * real UDP or TCP packets to a port that Start hands out, or skip the network with Feed, which
 * calls the message handler and the grid fill the receiver would. Private handlers and fields are
 * reached by name through Ui.
 */
extern alias syslog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;
using S = syslog::InterActiveSyslogViewer;
using SL = syslog::Telvizo.DalteTro.LogViewer;
using Settings = syslog::InterActiveSyslogViewer.Properties.Settings;

namespace Tests
{
	/// <summary>
	/// Opens frmMain with default settings, unlicensed, and closes it after each test.
	/// </summary>
	public abstract class SyslogWindow : IDisposable
	{
		/// <summary>
		/// Null until Open runs, so Dispose does nothing for a test that never opened the window.
		/// </summary>
		protected S.frmMain main;

		/// <summary>
		/// xUnit builds a new instance for each test, so this reset runs before each one; the flags
		/// are static and would otherwise carry one test's values into the next.
		/// </summary>
		protected SyslogWindow()
		{
			Settings.Default.Reset();
			S.CMisc.bUseCustomPort = false;
			S.CMisc.bWindowPos = false;
			S.CMisc.bAutoStart = false;
			SL.CLicense.bLicensed = false;
		}

		public void Dispose()
		{
			if (main == null)
				return;
			S.CSyslogReceiver r = Receiver;
			// Waits up to the WaitFor default for the receiver thread to go idle; the result is
			// ignored, so a thread still busy does not fail teardown.
			r.StopSyslogListener();
			Ui.WaitFor(() => !r.GetThreadBusy());
			// Owned forms, such as details or options windows, are disposed before their owner.
			foreach (Form f in main.OwnedForms)
				f.Dispose();
			main.Dispose();
			Application.DoEvents();
		}

		protected void Open()
		{
			// A new form each time, so it reads whatever Settings holds at that moment.
			main = new S.frmMain();
			main.Show();
			// Show alone may leave the form not yet visible; WaitFor pumps the message loop until
			// it is.
			Ui.WaitFor(() => main.Visible);
		}

		protected T F<T>(string name) { return Ui.Field<T>(main, name); }
		protected void Click(string handler) { Ui.Click(main, handler); }
		protected S.CSyslogReceiver Receiver { get { return F<S.CSyslogReceiver>("mySyslogReceiver"); } }
	}

	public class SyslogViewerTests : SyslogWindow
	{
		/// <summary>
		/// Static, so successive Start calls across all tests in the process get distinct ports and
		/// none reuses a port an earlier test bound.
		/// </summary>
		static int nNextPort = 15514;
		/// <summary>
		/// The text a year-less timestamp like the ones sent below is expected to show: the current
		/// year, formatted in the current culture.
		/// </summary>
		readonly string szDate = new DateTime(DateTime.Now.Year, 10, 11, 22, 14, 15).ToString();

		DataGridView Grid { get { return F<S.CustomDataGridView>("DGSyslogView"); } }
		string Cell(int row, string col) { return Convert.ToString(Grid.Rows[row].Cells[col].Value); }
		string Res(string name) { return F<ComponentResourceManager>("myResources").GetString(name); }
		string Running { get { return F<ToolStripStatusLabel>("lblRunning").Text; } }

		void WaitIdle()
		{
			// Both must hold, the receiver thread idle and TimerButtons stopped; the assert fails
			// the test if that takes longer than the WaitFor default.
			Assert.True(Ui.WaitFor(() => !Receiver.GetThreadBusy() && !F<Timer>("TimerButtons").Enabled));
		}

		int Start()
		{
			int port = nNextPort++;
			F<ToolStripTextBox>("txtPort").Text = port.ToString();
			Click("cmdStart_Click");
			WaitIdle();
			Assert.True(Receiver.GetRunning());
			return port;
		}

		static void Send(int port, string msg, Encoding enc = null)
		{
			using (UdpClient u = new UdpClient())
			{
				// UTF-8 unless a test passes another encoding to check that the receiver decodes
				// with the one chosen in cbEncoding.
				byte[] b = (enc ?? Encoding.UTF8).GetBytes(msg);
				u.Send(b, b.Length, "127.0.0.1", port);
			}
		}

		/// <summary>
		/// Hands a message to frmMain as the receiver does, and fills the grid.
		/// </summary>
		void Feed(string ip, string msg)
		{
			// Arguments follow the receiver's event: the same address for both source values, the
			// text and a trailing 0. FillDataGrid then shows the message, so rows appear with no
			// network and no waiting.
			Ui.Call(main, "ProcessSyslogMessage", main, EventArgs.Empty, ip, ip, msg, 0);
			Ui.Call(main, "FillDataGrid");
		}

		void SelectAll()
		{
			foreach (DataGridViewRow row in Grid.Rows)
				row.Selected = true;
		}

		[Fact]
		public void StartOpensTheLiveTabStoppedWithSavedValuesRestored()
		{
			// Set before Open because the form reads them when it is built and loaded.
			Settings.Default.frmMain_Size = new Size(640, 480);
			Settings.Default.nLastEncoding = 3;
			Settings.Default.nLastSyslogPort = 1514;
			Open();
			Assert.Equal(new Size(640, 480), main.ClientSize);
			Assert.Equal(0, F<TabControl>("TBSyslogPages").SelectedIndex);
			Assert.True(F<ToolStrip>("MainTBS").Visible && F<ToolStrip>("tsFiltering").Visible);
			Assert.Equal(0, Grid.Rows.Count);
			Assert.Equal(Res("lblRunning_stopped"), Running);
			Assert.Equal(3, F<ToolStripComboBox>("cbEncoding").SelectedIndex);
			Assert.Equal("1514", F<ToolStripTextBox>("txtPort").Text);
			ToolStripStatusLabel lic = F<ToolStripStatusLabel>("lblLicenseStatus");
			Assert.True(lic.IsLink);
			Assert.Equal(SL.CLicense.GetLicenseStatusAsString(), lic.Text);
		}

		[Fact]
		public void CommandLineSetsPortWindowAndAutoStart()
		{
			int port = nNextPort++;
			Type program = typeof(S.frmMain).Assembly.GetType("InterActiveSyslogViewer.Program");
			// Program's static parser, called on the type itself; the arguments set the port, the
			// window's position and size, and autostart.
			Ui.Call(program, "ParseCommandLine", new object[] { new[] { "-port", port.ToString(), "-window", "100", "50", "900", "650", "-autostart" } });
			Open();
			Assert.Equal(port.ToString(), F<ToolStripTextBox>("txtPort").Text);
			Assert.Equal(new Point(100, 50), main.Location);
			Assert.Equal(new Size(800, 600), main.Size);
			// Autostart starts the receiver without a click; wait until it is idle before
			// checking.
			WaitIdle();
			Assert.True(Receiver.GetRunning());
			Assert.Equal(port, Receiver.GetSyslogPort());
		}

		[Fact]
		public void LiveReceiveParsesUdpAndTcpNewestFirstThenPausesResumesAndStops()
		{
			Settings.Default.nResolveRealSource = 1;
			Settings.Default.nEnableTcpListener = 1;
			Open();
			int port = Start();
			Assert.Equal(Res("lblRunning_running") + " " + port, Running);

			// Newest first, this first datagram ends in row 3. PRI 34 is facility 4 times 8 plus
			// severity 2, shown as auth and Critical; the year-less date takes the current year.
			Send(port, "<34>Oct 11 22:14:15 mymachine su: 'su root' failed");
			// PRI 165 is 20 times 8 plus 5, local4 and Notice; this versioned form keeps its own
			// year, takes the host as source and "text", after the nil "-" structured data, as the
			// message.
			Send(port, "<165>1 2003-10-11T22:14:15.003Z host app 123 ID47 - text");
			// Without a PRI the priority is empty and the source falls back to the sender's
			// address.
			Send(port, "no pri here");
			// With RealSource resolving on, the quoted value goes to its own column and is cut out
			// of the message, leaving the double space in "app: fwd  y".
			Send(port, "<13>Oct 11 22:14:15 relay app: fwd RealSource:\"x\" y");
			Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 4));
			Assert.Equal(new[] { "Critical", "auth", szDate, "mymachine", "su: 'su root' failed" },
				new[] { Cell(3, "Priority"), Cell(3, "Facility"), Cell(3, "DateTime"), Cell(3, "Source"), Cell(3, "Message") });
			Assert.IsAssignableFrom<Image>(Grid.Rows[3].Cells["Category"].Value);
			Assert.Equal(new[] { "Notice", "local4", new DateTime(2003, 10, 11, 22, 14, 15).ToString(), "host", "text" },
				new[] { Cell(2, "Priority"), Cell(2, "Facility"), Cell(2, "DateTime"), Cell(2, "Source"), Cell(2, "Message") });
			Assert.Equal(new[] { "", "127.0.0.1", "no pri here" }, new[] { Cell(1, "Priority"), Cell(1, "Source"), Cell(1, "Message") });
			Assert.Equal(new[] { "relay", "x", "app: fwd  y" }, new[] { Cell(0, "Source"), Cell(0, "RealSource"), Cell(0, "Message") });
			Assert.True(Grid.Columns["RealSource"].Visible);
			// Rows alternate background colours, with the newest row in ControlLight.
			Assert.Equal(SystemColors.ControlLight, Grid.Rows[0].DefaultCellStyle.BackColor);
			Assert.Equal(SystemColors.ControlLightLight, Grid.Rows[1].DefaultCellStyle.BackColor);

			using (TcpClient tcp = new TcpClient("127.0.0.1", port))
			{
				// One TCP stream with CRLF and LF endings gives two rows, six in all, with "tcp
				// two" newest.
				byte[] b = Encoding.UTF8.GetBytes("tcp one\r\ntcp two\n");
				tcp.GetStream().Write(b, 0, b.Length);
				Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 6));
			}
			Assert.Equal("tcp two", Cell(0, "Message"));

			Click("cmdPause_Click");
			WaitIdle();
			Assert.Equal(Res("lblRunning_paused"), Running);
			Send(port, "dropped");
			// Pumps for about 800 ms with a condition that never holds, giving a wrongly accepted
			// packet time to show up.
			Ui.WaitFor(() => false, 800);
			Assert.Equal(6, Grid.Rows.Count);

			// Start while paused resumes on the same port, so the next datagram appears again.
			Click("cmdStart_Click");
			WaitIdle();
			Send(port, "after");
			Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 7));
			Assert.Equal("after", Cell(0, "Message"));

			Click("cmdStop_Click");
			WaitIdle();
			Assert.Equal(Res("lblRunning_stopped"), Running);
			Assert.False(Receiver.GetRunning() || Receiver.GetPaused());
		}

		[Fact]
		public void EachStartDecodesTheEncodingShownAndAPortInUseAborts()
		{
			Open();
			ToolStripComboBox enc = F<ToolStripComboBox>("cbEncoding");
			// With index 2 the receiver decodes the UTF-16 little-endian bytes that
			// Encoding.Unicode sends; the encoding is taken at each start, as the second round
			// with index 0 and Encoding.Default shows.
			enc.SelectedIndex = 2;
			Send(Start(), "<14>grüße", Encoding.Unicode);
			Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 1));
			Assert.Equal("grüße", Cell(0, "Message"));
			Click("cmdStop_Click");
			WaitIdle();
			enc.SelectedIndex = 0;
			int port = Start();
			Send(port, "<14>grüße", Encoding.Default);
			Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 2));
			Assert.Equal("grüße", Cell(0, "Message"));

			// A second receiver on the port the form already holds cannot bind; it raises
			// SyslogReceiverAborted with a reason and ends neither running nor busy.
			S.CSyslogReceiver second = new S.CSyslogReceiver();
			second.SetSyslogPort(port);
			string reason = null;
			second.SyslogReceiverAborted += (s, e, r) => reason = r;
			second.StartSyslogListener();
			Assert.True(Ui.WaitFor(() => reason != null));
			Assert.False(second.GetRunning() || second.GetThreadBusy());
		}

		[Fact]
		public void ParsingTakesStructuredDataWholeAndOnlyADigitAndASpaceAsAVersion()
		{
			Open();
			// Rows fill newest first, so this entry ends in row 2. Its structured data, including
			// the escaped "\]" inside a quoted value, is skipped whole, and only the text after it
			// is the message.
			Feed("10.0.0.1", "<165>1 2003-10-11T22:14:15.003Z mymachine evntslog - ID47 [exampleSDID@32473 iut=\"3\" eventSource=\"Application\" eventID=\"1011\"][x@1 a=\"b \\] c\"] An application event log entry");
			// The character after the PRI is a digit, but the next one is not a space, so it is
			// not taken as a version and the whole text stays in the message.
			Feed("10.0.0.1", "<13>2024-01-15T10:00:00+01:00 myhost app: hello");
			// "45:" is two digits, not one digit and a space, so it is not read as a version
			// either and the text after the PRI is kept unchanged.
			Feed("10.0.0.1", "<189>45: *Mar  1 00:00:45: %SYS-5-CONFIG_I: Configured");
			Assert.Equal(new[] { "45: *Mar  1 00:00:45: %SYS-5-CONFIG_I: Configured", "2024-01-15T10:00:00+01:00 myhost app: hello", "An application event log entry" },
				new[] { Cell(0, "Message"), Cell(1, "Message"), Cell(2, "Message") });
			Assert.Equal("mymachine", Cell(2, "Source"));
			// A nil structured data that ends the message leaves an empty message.
			Feed("10.0.0.1", "<165>1 2003-10-11T22:14:15.003Z host2 evntslog - ID47 -");
			Assert.Equal(new[] { "host2", "" }, new[] { Cell(0, "Source"), Cell(0, "Message") });
		}

		[Fact]
		public void FiltersFillAsMessagesArriveAndMatchWildcardsLiterally()
		{
			Open();
			// PRI 34 is auth Critical and 14 is user Info; hostA sends two of the three messages,
			// and the filter boxes gain values as they arrive.
			Feed("10.0.0.1", "<34>Oct 11 22:14:15 hostA a*b");
			Feed("10.0.0.2", "<14>Oct 11 22:14:15 hostB plain");
			Feed("10.0.0.1", "<14>Oct 11 22:14:15 hostA [x] 50%");
			ToolStripComboBox pri = F<ToolStripComboBox>("cbPriority");
			ToolStripComboBox src = F<ToolStripComboBox>("cbSource");
			Assert.Contains("Critical", pri.Items.Cast<object>());
			Assert.Contains("hostB", src.Items.Cast<object>());

			pri.SelectedItem = "Critical";
			Assert.Equal(1, Grid.Rows.Count);
			// Index 0 lifts the priority filter, as the count of two hostA rows that follows
			// shows.
			pri.SelectedIndex = 0;
			src.SelectedItem = "hostA";
			Assert.Equal(2, Grid.Rows.Count);
			src.SelectedIndex = 0;

			ToolStripTextBox txt = F<ToolStripTextBox>("txtMessageFilter");
			Func<bool> box = Ui.CloseMessageBox();
			// Characters that act as wildcards in pattern syntaxes must match as plain text: each
			// appears in exactly one message. The KeyUp handler is called directly, as typing
			// would call it.
			foreach (string text in new[] { "*", "[x]", "%", "]" })
			{
				txt.Text = text;
				Ui.Call(main, "txtMessageFilter_KeyUp", txt, new KeyEventArgs(Keys.A));
				Assert.Equal(1, Grid.Rows.Count);
				Assert.Contains(text, Cell(0, "Message"));
			}
			Assert.False(box());
		}

		[Fact]
		public void ClearReadClearAllAndTheRingBufferKeepsTheNewest()
		{
			// Messages without a PRI; newest first, the rows are m3, m2 and m1.
			Settings.Default.nMessageBufferSize = 5;
			Open();
			for (int i = 1; i <= 3; i++)
				Feed("10.0.0.1", "m" + i);
			// Clicking the Read cell of row 1 marks m2, so clearing read messages leaves m3 and
			// m1.
			Grid.CurrentCell = Grid.Rows[1].Cells["Read"];
			Click("DGSyslogView_Click");
			Click("cmdClearRead_Click");
			Assert.Equal(new[] { "m3", "m1" }, new[] { Cell(0, "Message"), Cell(1, "Message") });
			Click("cmdClear_Click");
			Assert.Equal(0, Grid.Rows.Count);

			// Eight messages in five slots: the three oldest, n1 to n3, are dropped.
			for (int i = 1; i <= 8; i++)
				Feed("10.0.0.1", "n" + i);
			Assert.Equal(5, Grid.Rows.Count);
			Assert.Equal(new[] { "n8", "n4" }, new[] { Cell(0, "Message"), Cell(4, "Message") });
		}

		[Fact]
		public void TheRingBufferKeepsItsSizeAfterABurstAndTheSelectionKeepsItsMessagesUnderAFilter()
		{
			Open();
			for (int i = 1; i <= 70; i++)
				Ui.Call(main, "ProcessSyslogMessage", main, EventArgs.Empty, "10.0.0.1", "10.0.0.1", (i % 10 == 0 ? "<10>m" : "<14>m") + i, 0);
			Ui.Call(main, "FillDataGrid");
			Feed("10.0.0.1", "<14>m71");
			// Unlicensed, the buffer is held at 60, as the trial test checks, so after 71 messages
			// m12 through m71 remain.
			Assert.Equal(60, Grid.Rows.Count);
			Assert.Equal(new[] { "m71", "m12" }, new[] { Cell(0, "Message"), Cell(59, "Message") });

			// Scrolled down before the filter leaves fewer rows than that.
			Grid.FirstDisplayedScrollingRowIndex = 59;
			// Of the kept messages only m20 to m70 are Critical, six rows, far fewer than the
			// scroll position of 59 set before.
			F<ToolStripComboBox>("cbPriority").SelectedItem = "Critical";
			// Under the filter row 0 is m70 and row 1 is m60; the two Info messages that follow
			// are hidden by the filter, and the selection must stay on m60.
			Grid.CurrentCell = Grid.Rows[1].Cells["Message"];
			Feed("10.0.0.1", "<14>info");
			Feed("10.0.0.1", "<14>info");
			Assert.Equal(new[] { "m60" }, Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => Cell(r.Index, "Message")));
		}

		[Fact]
		public void SortingByDateTimeOrNumberFollowsTimeAndNumberAndKeepsTheText()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			// A fixed culture makes the formatted date text predictable; finally restores it even
			// when an assert fails.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			try
			{
				Open();
				int port = Start();
				string[] aTimes = { "2026-01-01T10:00:00Z", "2026-01-01T14:00:00Z", "2026-01-01T09:00:00Z", "2025-12-31T10:00:00Z" };
				// Math.Min maps m1 to m3 onto the first three times and m4 to m10 onto the last
				// one, the earliest, so an ascending time sort puts those seven first and then m3,
				// m1 and m2.
				for (int i = 1; i <= 10; i++)
					Send(port, "<14>1 " + aTimes[Math.Min(i, 4) - 1] + " h a - - - m" + i);
				Assert.True(Ui.WaitFor(() => Grid.Rows.Count == 10));
				Grid.Sort(Grid.Columns["Num"], ListSortDirection.Ascending);
				// Sorted as numbers, 10 comes last, where a text sort would put it right after 1.
				Assert.Equal(new object[] { "1", "2", "10" }, new[] { 0, 1, 9 }.Select(r => Grid.Rows[r].Cells["Num"].FormattedValue));
				Grid.Sort(Grid.Columns["DateTime"], ListSortDirection.Ascending);
				Assert.Equal(new[] { "m3", "m1", "m2" }, new[] { Cell(7, "Message"), Cell(8, "Message"), Cell(9, "Message") });
				// The sort follows the time value, while the cell keeps its en-US text, with 14:00
				// shown in 12-hour form.
				Assert.Equal("1/1/2026 2:00:00 PM", Grid.Rows[9].Cells["DateTime"].FormattedValue);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void CopySelectionPutsTabSeparatedRowsOnTheClipboard()
		{
			Open();
			Feed("10.0.0.1", "<34>Oct 11 22:14:15 hostA one");
			Feed("10.0.0.1", "<14>Oct 11 22:14:15 hostB two");
			SelectAll();
			Click("cmdCopySel_Click");
			string text = Clipboard.GetText();
			Assert.Contains("Critical\tauth\t" + szDate + "\thostA\tone\r\n", text);
			Assert.Contains("Info\tuser\t" + szDate + "\thostB\ttwo\r\n", text);
		}

		[Fact]
		public void CopyAndExportGiveEveryLineTheRealSourceFieldAndEachEncodingItsByteOrderMark()
		{
			Settings.Default.nResolveRealSource = 1;
			Open();
			// Set after Open, because the base constructor has cleared it, so the copy and export
			// calls below run licensed.
			SL.CLicense.bLicensed = true;
			Feed("10.0.0.1", "<34>Oct 11 22:14:15 gw app RealSource:\"10.1.2.3\" m");
			Feed("10.0.0.1", "<14>Oct 11 22:14:15 gw2 plain");
			SelectAll();
			Click("cmdCopySel_Click");
			// A row without a RealSource keeps an empty field, so every line has the same number
			// of tab-separated fields.
			Assert.Contains("Info\tuser\t" + szDate + "\tgw2\t\tplain\r\n", Clipboard.GetText());
			// Format 2 gives a header line, comma-and-space separators and a quoted message;
			// format 1 below gives tabs with a trailing tab. In both, the RealSource text is cut
			// out of the message, leaving "app  m".
			string csv = (string)Ui.Call(main, "GetSelectionString", 2, Grid.SelectedRows);
			Assert.StartsWith("Priority, Facility, Date and Time, Source, RealSource, Message\r\n", csv);
			Assert.Contains("Critical, auth, " + szDate + ", gw, 10.1.2.3, \"app  m\"\r\n", csv);
			Assert.Contains("Info, user, " + szDate + ", gw2, , \"plain\"\r\n", csv);
			string txt = (string)Ui.Call(main, "GetSelectionString", 1, Grid.SelectedRows);
			Assert.Contains("Critical\tauth\t" + szDate + "\tgw\t10.1.2.3\tapp  m\t\r\n", txt);

			S.SaveFileDialogWithEncoding dialog = F<S.SaveFileDialogWithEncoding>("SFDiagEvents");
			// A GUID in the name keeps the file unique in the shared temp folder.
			string path = Path.Combine(Path.GetTempPath(), "svexport" + Guid.NewGuid().ToString("N") + ".txt");
			// Each encoding is paired with the exact bytes expected for "ä"; the Ansi bytes come
			// from Encoding.Default at run time, so they follow the host's code page.
			var expected = new[] {
				Tuple.Create(S.EncodingType.UnicodeBig, new byte[] { 0xFE, 0xFF, 0x00, 0xE4 }),
				Tuple.Create(S.EncodingType.UnicodeLittle, new byte[] { 0xFF, 0xFE, 0xE4, 0x00 }),
				Tuple.Create(S.EncodingType.UTF8WithPreamble, new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xA4 }),
				Tuple.Create(S.EncodingType.UTF8, new byte[] { 0xC3, 0xA4 }),
				Tuple.Create(S.EncodingType.Ansi, Encoding.Default.GetBytes("ä")) };
			foreach (var e in expected)
			{
				dialog.EncodingType = e.Item1;
				// File.Create truncates, so each round reads only that encoding's output.
				using (FileStream fs = File.Create(path))
					Ui.Call(main, "SaveToExportFile", e.Item1, "ä", fs);
				Assert.Equal(e.Item2, File.ReadAllBytes(path));
			}
			File.Delete(path);
		}

		[Fact]
		public void DetailsShowEveryTextColumnOfTheRowAndNothingForTheHeader()
		{
			Open();
			Feed("10.0.0.1", "<34>Oct 11 22:14:15 hostA detail text");
			// Row -1 is the header; a double click there still opens a details window, but an
			// empty one.
			Ui.Call(main, "DGSyslogView_CellDoubleClick", Grid, new DataGridViewCellEventArgs(0, 0));
			Ui.Call(main, "DGSyslogView_CellDoubleClick", Grid, new DataGridViewCellEventArgs(0, -1));
			Form[] details = main.OwnedForms.Where(f => f is S.frmDetails).ToArray();
			Assert.Equal(2, details.Length);
			Ui.WaitFor(() => details.All(f => f.Visible));
			string text = Ui.Field<TextBox>(details[0], "txtDetails").Text;
			Assert.Contains(Grid.Columns["Message"].HeaderText + ": detail text\r\n", text);
			Assert.Contains(Grid.Columns["Priority"].HeaderText + ": Critical\r\n", text);
			Assert.Equal("", Ui.Field<TextBox>(details[1], "txtDetails").Text);
		}

		[Fact]
		public void OptionsTakeEffectOnOkPersistAndTheLicenseTabRefusesAWrongKey()
		{
			Open();
			S.frmOptions options = new S.frmOptions();
			Ui.Field<CheckBox>(options, "chkShowReadCheck").Checked = false;
			Ui.Field<CheckBox>(options, "chkDisplayCounter").Checked = true;
			Ui.Field<CheckBox>(options, "chkResolveRealSource").Checked = true;
			Ui.Field<CheckBox>(options, "chkTrayIcon").Checked = true;
			Ui.Field<CheckBox>(options, "chkTcpListener").Checked = true;
			Ui.Field<NumericUpDown>(options, "nudBufferSize").Value = 30;
			// OK applies the choices to the open main window at once, as the grid and tray checks
			// show, and saves them, as the reload shows.
			Ui.Click(options, "cmdOK_Click");
			Assert.Equal(DialogResult.OK, options.DialogResult);
			options.Dispose();
			Assert.False(Grid.Columns["Read"].Visible);
			Assert.True(Grid.Columns["Num"].Visible && Grid.Columns["RealSource"].Visible);
			Assert.True(main.myIconTray.Visible);
			Settings.Default.Reload();
			Assert.Equal(new[] { 1, 30 }, new[] { Settings.Default.nEnableTcpListener, Settings.Default.nMessageBufferSize });
			Assert.True(Settings.Default.nEnableTrayIcon);

			S.frmOptions license = new S.frmOptions();
			// Index 4 opens the options on the License tab.
			license.iDefaultTabIndex = 4;
			license.Show(main);
			Assert.Equal("License", Ui.Field<TabControl>(license, "tcOptions").SelectedTab.Text);
			Ui.Field<TextBox>(license, "txtLicensee").Text = "Someone";
			Ui.Field<TextBox[]>(license, "txtKeys")[0].Text = "31031";
			// The wrong key leaves the program unlicensed, the licensee setting empty and the
			// state label reading Invalid.
			Ui.Click(license, "cmdApply_Click");
			Assert.False(SL.CLicense.bLicensed);
			Assert.Equal("", Settings.Default.szLicensee);
			Assert.Contains("Invalid", Ui.Field<Label>(license, "lblLicenseState").Text);
		}

		[Fact]
		public void UnlicensedCopyArmsTheFiveMinuteStopCapsTheBufferAndRefusesTheSixthSender()
		{
			// 0 means no limit, and is capped as a size above the limit is.
			Settings.Default.nMessageBufferSize = 0;
			Open();
			// Starting unlicensed arms tTrialEnd for 300000 ms, five minutes, and caps the buffer
			// size at 60; reapplying grid settings caps a larger size again.
			Start();
			Timer trial = F<Timer>("tTrialEnd");
			Assert.True(trial.Enabled);
			Assert.Equal(300000, trial.Interval);
			Assert.Equal(60, Settings.Default.nMessageBufferSize);
			Settings.Default.nMessageBufferSize = 100;
			main.SetDataGridSettings();
			Assert.Equal(60, Settings.Default.nMessageBufferSize);
			for (int i = 1; i <= 6; i++)
				Feed("10.0.0." + i, "<14>Oct 11 22:14:15 h m");
			Feed("10.0.0.1", "<14>Oct 11 22:14:15 h again");
			Assert.Equal("again", Cell(0, "Message"));
			Assert.Equal("Failed to accept syslog message from 10.0.0.6, license limit (5) hit!", Cell(1, "Message"));
			Assert.Equal(Color.LightYellow, Grid.Rows[1].DefaultCellStyle.BackColor);
			Assert.Equal("m", Cell(2, "Message"));
		}

		[Fact]
		public void TrayHidesOnCloseShowsAgainAndQuitSavesSettings()
		{
			Settings.Default.nEnableTrayIcon = true;
			Open();
			Assert.True(main.myIconTray.Visible && F<ToolStripMenuItem>("minToTrayMenuItem2").Available);
			// With the tray icon on, closing hides the window rather than disposing it, and the
			// tray's show item brings it back.
			main.Close();
			Assert.False(main.Visible || main.IsDisposed);
			Click("showSyslogViewerToolStripMenuItem_Click");
			Assert.True(main.Visible);

			F<ToolStripMenuItem>("alwaysOnTopToolStripMenuItem").Checked = true;
			Click("alwaysOnTopToolStripMenuItem_Click");
			Assert.True(main.TopMost);
			// A port that is typed but never started is still the one that gets saved.
			F<ToolStripTextBox>("txtPort").Text = "1600";
			// Quit's saving part; its Application.Exit would end the test host's forms.
			Ui.Call(main, "SaveFormSettingsStuff");
			Settings.Default.Reload();
			Assert.Equal(1600, Settings.Default.nLastSyslogPort);
			Assert.True(Settings.Default.nAlwaysOnTop);
		}

		[Fact]
		public void AboutShowsVersionAndLicenseAndTheClientItemStaysOff()
		{
			Open();
			using (S.frmAbout about = new S.frmAbout())
			{
				string text = about.Controls.OfType<Label>().Single().Text;
				// The About label carries the assembly version and the licence status text.
				Assert.Contains("Version " + typeof(S.frmAbout).Assembly.GetName().Version, text);
				Assert.Contains(SL.CLicense.GetLicenseStatusAsString(), text);
			}
			// The Help items hand this file to Help.ShowHelp, which opens a box under Mono.
			Assert.EndsWith(".chm", S.CMisc.szHelpFile);
			Assert.False(F<ToolStripMenuItem>("runConfigurationClientToolStripMenuItem").Enabled);
		}
	}
}
