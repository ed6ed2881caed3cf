/*
 * Runs the log viewer's main window inside the test process and drives its file browser, tail
 * window and Options dialog through xUnit facts. The facts check paging, byte offsets, searching,
 * tailing, highlighting rules, recent-file lists, stored settings and freeware limits. xUnit
 * builds a new instance for every fact. The constructor gives it a private temporary folder,
 * resets the static settings, licence flag, rule collection and find flag, and then shows a fresh
 * frmMain; Dispose closes that form again. WriteLog builds a log whose byte offsets are known, and
 * OpenBrowser and OpenTail open it in the browser's aRtb box or the tail's richTextBoxTail box.
 * Dialogs raised during a click are answered by handlers registered with Ui.WhenShown before that
 * click.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer;
using Xunit;

namespace Tests
{
    public class LogViewerTests : IDisposable
    {
        /// <summary>
        /// The folder name comes from a new GUID in its 32-digit "N" form, so the files of one fact
        /// never meet those of another.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "lvtest" + Guid.NewGuid().ToString("N"));
        readonly frmMain main;

        public LogViewerTests()
        {
            Directory.CreateDirectory(dir);
            // As Program.Main does, with a folder of the test's own.
            Settings.ApplicationDataSavePath = dir;
            // Returns the user settings to their defaults, so counts, buffer sizes and recent
            // lists left by an earlier fact do not carry over. The tail fact relies on this for
            // its 50-line buffer.
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.Reset();
            // Every fact starts unlicensed, which the freeware limits on rules and file size
            // checked below depend on.
            CLicense.bLicensed = false;
            // An empty rule collection, so nothing is highlighted until a fact adds rules through
            // Options.
            frmOptions.currentHighlightingRules = new HighlightingRuleCollection("");
            frmMain.Find_Status = false;
            // All these statics are set before the form is built, so the new window starts from
            // this fact's values and not from an earlier one's.
            main = new frmMain();
            main.Show();
            Ui.WaitFor(() => main.Visible);
        }

        public void Dispose()
        {
            // Closing the MDI parent also closes its children. DoEvents then lets pending window
            // messages run before the next fact builds its own form.
            main.Close();
            main.Dispose();
            Application.DoEvents();
        }

        /// <summary>
        /// Lines "line 0000".., every seventh with ERROR if asked, with LF and CRLF in turn;
        /// returns each line's byte offset, and the file's length for the empty line after the last.
        /// </summary>
        List<long> WriteLog(string path, int count, string word = "line", bool errors = false)
        {
            List<long> offsets = new List<long>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                offsets.Add(sb.Length);
                sb.Append(word + " " + i.ToString("D4") + (errors && i % 7 == 3 ? " ERROR" : "") + (i % 2 == 0 ? "\n" : "\r\n"));
            }
            offsets.Add(sb.Length);
            // The text is all ASCII, and WriteAllText without an encoding writes UTF-8 without a
            // byte order mark, so every character index in the builder equals a byte offset in the
            // file.
            File.WriteAllText(path, sb.ToString());
            return offsets;
        }

        AdvRichTextBox OpenBrowser(string path)
        {
            main.OpenFile(path);
            // Lets the new child's pending messages run before its box is read.
            Application.DoEvents();
            // The box is taken from the active child, so this has to follow OpenFile directly,
            // while the new browser is still the active window.
            return Ui.Field<AdvRichTextBox>(main.ActiveMdiChild, "aRtb");
        }

        RichTextBox OpenTail(string path)
        {
            // Unlike OpenBrowser this does not pump messages; callers that need the tail's first
            // text poll for it with Ui.WaitFor.
            main.TailFile(path);
            return Ui.Field<RichTextBox>(main.ActiveMdiChild, "richTextBoxTail");
        }

        static void Key(AdvRichTextBox box, Keys key)
        {
            // The KeyEventArgs carries the key and its modifiers together, so Keys.End |
            // Keys.Control arrives as Ctrl+End.
            Ui.Call(box, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Whether this process holds the file open.
        /// </summary>
        static bool IsOpen(string path)
        {
            // On Linux each open descriptor of a process appears as a symbolic link under
            // /proc/<pid>/fd. find prints the links that point at the path, so any output means
            // the file is still held open.
            ProcessStartInfo find = new ProcessStartInfo("find", "/proc/" + Process.GetCurrentProcess().Id + "/fd -lname " + path);
            find.UseShellExecute = false;
            find.RedirectStandardOutput = true;
            using (Process p = Process.Start(find))
                return p.StandardOutput.ReadToEnd().Length > 0;
        }

        /// <summary>
        /// Whether the last occurrence of the word is red and bold.
        /// </summary>
        static bool IsHighlighted(RichTextBox box, string word)
        {
            box.SelectionLength = 0;
            // LastIndexOf returns -1 when the word is absent, and Select throws for a negative
            // start, so a missing word fails the fact instead of returning false.
            box.Select(box.Text.LastIndexOf(word), word.Length);
            // Colours are compared through ToArgb because Color equality also compares whether a
            // colour is a named one. A colour read back from the box would therefore not equal
            // Color.Red even with the same channels.
            return box.SelectionColor.ToArgb() == Color.Red.ToArgb() && box.SelectionFont.Bold;
        }

        [Fact]
        public void StartShowsAnEmptyMdiWindowWithItsMenus()
        {
            MenuStrip menu = (MenuStrip)main.MainMenuStrip;
            Assert.True(main.IsMdiContainer);
            Assert.Empty(main.MdiChildren);
            // The ampersands mark each menu's access key.
            Assert.Equal(new[] { "&File", "&Edit", "&Tools", "&Help" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text, menu.Items[3].Text });
        }

        [Fact]
        public void BrowsingLoadsFollowingPriorEndAndStartLinesAtTheirOffsets()
        {
            string path = Path.Combine(dir, "a.log");
            // 3000 lines in alternating 10- and 11-byte pairs make 1500 × 21 = 31500 bytes.
            List<long> offsets = WriteLog(path, 3000);
            AdvRichTextBox box = OpenBrowser(path);
            // The browser opens with a page of 100 lines taken from the start of the file.
            Assert.Equal(100, box.Lines.Length);
            Assert.Equal("line 0000", box.Lines[0]);

            box.SelectionStart = box.Text.Length;
            // With the caret after the last character, Down reads one more line in and drops the
            // top one, so the page moves by exactly one line.
            Key(box, Keys.Down);
            Assert.Equal("line 0001", box.Lines[0]);
            Assert.Equal("line 0100", box.Lines[99]);

            box.SelectionStart = box.Text.Length;
            Key(box, Keys.PageDown);
            Assert.StartsWith("line 01", box.Lines[99]);
            Assert.NotEqual("line 0100", box.Lines[99]);

            Key(box, Keys.End | Keys.Control);
            Assert.Equal("line 2999", box.Lines[box.Lines.Length - 2]);
            int first = int.Parse(box.Lines[0].Substring(5, 4));
            // Every line, across 8 KB blocks and both line ends, carries its own byte offset.
            for (int i = 0; i < box.Lines.Length; i++)
                Assert.Equal(offsets[first + i], box.GetLineInfo(i).line_offset);

            // The cursor keeps its column on the line read in above.
            box.SelectionStart = 3;
            Key(box, Keys.Up);
            Assert.Equal("line " + (first - 1).ToString("D4"), box.Lines[0]);
            Assert.Equal(3, box.SelectionStart);

            Key(box, Keys.Home | Keys.Control);
            Assert.Equal("line 0000", box.Lines[0]);

            main.ActiveMdiChild.Close();
            // Closing the browser window has to release the file.
            Assert.False(IsOpen(path));
        }

        [Fact]
        public void ScrollBarPageDownMovesThroughTheUser32StandIn()
        {
            string path = Path.Combine(dir, "s.log");
            WriteLog(path, 3000);
            AdvRichTextBox box = OpenBrowser(path);
            // Reading box.Handle creates the window handle if the box has none yet. With wParam 3
            // the message is expected to move the page off the top line and raise ScrollVPos above
            // zero.
            Ui.Call(box, "WndProc", Message.Create(box.Handle, 0x0115, (IntPtr)3, IntPtr.Zero));
            Assert.NotEqual("line 0000", box.Lines[0]);
            Assert.True(box.ScrollVPos > 0);
        }

        [Fact]
        public void ScrollBarScalesEachFileAnewAndScrollsPastTwoGigabytes()
        {
            // The box is built on its own, outside any form. The handler keeps the FileLineInfo
            // passed with a ScrollMove and returns null.
            AdvRichTextBox box = new AdvRichTextBox();
            FileLineInfo moved = null;
            box.LineHandler = (mi, fli) => { if (mi == MoveItem.ScrollMove) moved = fli; return null; };
            // A tiny file, then a larger one in the same box: the scale starts anew.
            box.SetScrollbarBasedOnFileSize(5);
            box.SetScrollbarBasedOnFileSize(1 << 20);
            // A 1 MiB file (1,048,576 bytes) gives a factor of 1024, so the 5-byte file scaled
            // first must not leave its own factor behind.
            Assert.Equal(1024, box.Scroll_Base_Factor);

            // At 3 GiB the size is beyond the range of int.
            box.SetScrollbarBasedOnFileSize(3L << 30);
            box.ScrollVPos = 3000000;
            Ui.Call(box, "WndProc", Message.Create(box.Handle, 0x0115, (IntPtr)1, IntPtr.Zero));
            // Moving down from position 3000000 with wParam 1 is expected to ask for 3000001 ×
            // 1024 = 3,072,001,024. That is above int.MaxValue (2,147,483,647), so the offset has
            // to be worked out in long.
            Assert.Equal(3000001L * 1024, moved.line_offset);
            box.Dispose();
        }

        [Fact]
        public void FindSelectsOnThePageThenSearchesTheFileBothWays()
        {
            string path = Path.Combine(dir, "f.log");
            WriteLog(path, 3000);
            AdvRichTextBox box = OpenBrowser(path);
            // The browser window itself takes the find requests. Its second argument searches
            // forward when true and backward when false, as the 2500-to-2400 step below shows.
            frmFileBrowser browser = (frmFileBrowser)main.ActiveMdiChild;

            // A match ending at the page's last character is still on the page.
            browser.FindRequest("line 0099", true, false);
            Assert.Equal("line 0099", box.SelectedText);
            Assert.Equal("line 0000", box.Lines[0]);

            // Find_Status is cleared before each search that has to leave the page, as the
            // constructor does at the start.
            frmMain.Find_Status = false;
            browser.FindRequest("line 2500", true, false);
            // Once the file search has finished, its cancel box is disposed.
            Assert.True(Ui.Field<CancelSearchBox>(typeof(CancelSearchBox), "cancelSearchBox").IsDisposed);
            Assert.Equal("line 2500", box.Lines[0]);
            Assert.Equal("line 2500", box.SelectedText);

            frmMain.Find_Status = false;
            browser.FindRequest("line 2400", false, false);
            Assert.Equal("line 2400", box.SelectedText);

            frmMain.Find_Status = false;
            string firstLine = box.Lines[0];
            browser.FindRequest("LINE 0010", true, true);
            browser.FindRequest("nowhere in the file", true, false);
            // After both requests the page must still start where it did; the second request finds
            // nothing anywhere in the file.
            Assert.Equal(firstLine, box.Lines[0]);
        }

        [Fact]
        public void FindNextWalksThePageThenTheFileAndFindPreviousSelectsTheFileMatch()
        {
            string path = Path.Combine(dir, "n.log");
            WriteLog(path, 3000, "line", true);
            AdvRichTextBox box = OpenBrowser(path);
            frmFileBrowser browser = (frmFileBrowser)main.ActiveMdiChild;
            // Focus is put on the toolbar find box first, as when a user types there, so the focus
            // check below shows that the file search handed focus back to the browser box.
            Ui.Field<ToolStripTextBox>(main, "txtFind").Focus();

            // ERROR stands on lines 3, 10, .. 94 of the first page, then on 101 in the file.
            for (int i = 0; i < 14; i++)
            {
                browser.FindRequest("ERROR", true, false);
                Assert.Equal(3 + 7 * i, box.GetLineFromCharIndex(box.SelectionStart));
            }
            browser.FindRequest("ERROR", true, false);
            Assert.Equal("line 0101 ERROR", box.Lines[0]);
            Assert.Equal("ERROR", box.SelectedText);
            // The keyboard goes on in the browser after the file search.
            Assert.True(box.Focused);

            browser.FindRequest("ERROR", false, false);
            Assert.Equal("line 0094 ERROR", box.Lines[0]);
            Assert.Equal("ERROR", box.SelectedText);
            Assert.Equal(box.Lines[0].IndexOf("ERROR"), box.SelectionStart);
        }

        [Fact]
        public void FindThatMissesOrIsCancelledLeavesBrowsingAsItWas()
        {
            string path = Path.Combine(dir, "m.log");
            WriteLog(path, 3000);
            AdvRichTextBox box = OpenBrowser(path);
            frmFileBrowser browser = (frmFileBrowser)main.ActiveMdiChild;
            browser.FindRequest("line 2500", true, false);
            for (int i = 0; i < 100; i++)
            {
                box.SelectionStart = 0;
                Key(box, Keys.Up);
            }
            Assert.Equal("line 2400", box.Lines[0]);
            browser.FindRequest("nowhere", true, false);
            for (int i = 0; i < 2; i++)
            {
                box.SelectionStart = box.Text.Length;
                Key(box, Keys.Down);
            }
            Assert.Equal("line 2501", box.Lines[99]);

            // A file long enough that the search runs until Cancel is pressed.
            string big = Path.Combine(dir, "cancel.log");
            // 800000 lines run from "x 0000" to "x 799999", since D4 stops padding after four
            // digits; the matches come only after all of them.
            WriteLog(big, 800000, "x");
            File.AppendAllText(big, "target\ntarget\n");
            box = OpenBrowser(big);
            browser = (frmFileBrowser)main.ActiveMdiChild;
            string first = box.Lines[0];
            // Registered before the search, so the cancel box is answered with Cancel as soon as
            // it appears.
            Ui.WhenShown(f => f is CancelSearchBox, f => Ui.Click(f, "cmdCancel_Click"));
            browser.FindRequest("target", true, false);
            // The cancelled search leaves the page on its first line.
            Assert.Equal(first, box.Lines[0]);
            // Started at once, before the cancelled search ends, it still runs to its match.
            browser.FindRequest("target", true, false);
            Assert.Equal("target", box.SelectedText);
        }

        [Fact]
        public void SelectionsTypedCountsAndDeletedRecentFilesDoNotEndTheProgram()
        {
            string path = Path.Combine(dir, "k.log");
            WriteLog(path, 3000);
            AdvRichTextBox box = OpenBrowser(path);
            box.SelectAll();
            // Ctrl+End still jumps to the end while the whole page is selected.
            Key(box, Keys.End | Keys.Control);
            Assert.Equal("line 2999", box.Lines[box.Lines.Length - 2]);
            box.Select(5, 300);
            // Ctrl+Home still jumps back while a selection is in place.
            Key(box, Keys.Home | Keys.Control);
            Assert.Equal("line 0000", box.Lines[0]);
            // At the end, dragged upward from the last line over five.
            Key(box, Keys.End | Keys.Control);
            Point low = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(box.Lines.Length - 2));
            Point high = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(box.Lines.Length - 7));
            // The drag starts two pixels inside the last text line and ends five lines above it,
            // with the mouse captured in between, as a real drag would be.
            Ui.Call(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, low.X + 2, low.Y + 2, 0));
            box.Capture = true;
            Ui.Call(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, high.X + 2, high.Y + 2, 0));
            Ui.Call(box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, high.X + 2, high.Y + 2, 0));
            Assert.NotEqual(0, box.SelectionLength);
            Key(box, Keys.Home | Keys.Control);
            Assert.Equal("line 0000", box.Lines[0]);

            // Text that is not in the list of counts stores -1: no entries are kept.
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentFileCount = -1;
            // Opening the same file again adds a second window while nothing is stored in the
            // recent list.
            main.OpenFile(path);
            Assert.Empty(Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentFiles);

            Func<bool> told = Ui.CloseMessageBox();
            main.OpenFile(Path.Combine(dir, "deleted.log"));
            // Opening a file that does not exist must raise a message box rather than end the
            // program.
            Assert.True(told());
            // The two windows are the browser from OpenBrowser and the one opened again above; the
            // missing file adds none.
            Assert.Equal(2, main.MdiChildren.Length);
        }

        [Fact]
        public void CopyPutsTheSelectionOnTheClipboard()
        {
            string path = Path.Combine(dir, "c.log");
            WriteLog(path, 10);
            AdvRichTextBox box = OpenBrowser(path);
            box.Select(0, 9);
            // Mono tells of a selection made in code before its length is set; a user's is told
            // again as it grows.
            Ui.Call(box, "OnSelectionChanged", EventArgs.Empty);
            Assert.True(Ui.Field<ToolStripMenuItem>(main, "mnuCopy").Enabled);
            Ui.Click(main, "mnuCopy_Click");
            Assert.Equal("line 0000", Clipboard.GetText());
        }

        [Fact]
        public void TailShowsTheLastLinesThenEachAppendedLineWithinTheBuffer()
        {
            string path = Path.Combine(dir, "t.log");
            WriteLog(path, 200, "tail");
            RichTextBox box = OpenTail(path);
            // The 200 lines exceed the buffer, so the tail must end with the file's last line.
            Assert.True(Ui.WaitFor(() => box.Lines.Length > 0 && box.Lines[box.Lines.Length - 1] == "tail 0199"));
            for (int i = 1; i <= 3; i++)
            {
                // Each line is appended by a separate sh process, so the writes come from outside
                // the viewer's own process.
                Process.Start("sh", "-c \"echo 'appended " + i + "' >> " + path + "\"").WaitForExit();
                Assert.True(Ui.WaitFor(() => box.Lines[box.Lines.Length - 1] == "appended " + i));
            }
            // The buffer keeps 50 lines, the default after Reset, and older lines drop out.
            Assert.Equal(50, box.Lines.Length);
            // Lines appended in quick succession arrive once, whole and in file order.
            for (int i = 0; i < 200; i++)
                File.AppendAllText(path, "event " + i.ToString("D3") + " from the service\n");
            // ReadAllLines splits on both LF and CRLF, so these lines compare directly with the
            // box's lines.
            string[] fileLines = File.ReadAllLines(path);
            Assert.True(Ui.WaitFor(() => box.Lines[box.Lines.Length - 1] == fileLines[fileLines.Length - 1]));
            // The box must hold exactly the file's last 50 lines, with none repeated, split or out
            // of order.
            Assert.Equal(fileLines.Skip(fileLines.Length - 50), box.Lines);
            // A file cut shorter in place is read again from its start.
            Process.Start("sh", "-c \"echo 'rotated' > " + path + "\"").WaitForExit();
            Assert.True(Ui.WaitFor(() => box.Lines[box.Lines.Length - 1] == "rotated"));

            main.ActiveMdiChild.Close();
            // Closing the tail window has to release the file.
            Assert.False(IsOpen(path));
        }

        [Fact]
        public void RulesAddedInOptionsHighlightOpenWindowsAndNewTailText()
        {
            string path = Path.Combine(dir, "h.log");
            WriteLog(path, 50, "line", true);
            AdvRichTextBox browserBox = OpenBrowser(path);
            RichTextBox tailBox = OpenTail(path);
            // The handler adds a rule, sets its text in column 1, and selects its row so the bold
            // check box applies to it before OK. No colour is set, so IsHighlighted's red is the
            // colour a new rule gets by default.
            Ui.WhenShown(f => f is frmOptions, f =>
            {
                Ui.Click(f, "cmdAdd_Click");
                DataGridView grid = Ui.Field<DataGridView>(f, "gridHighlightingRules");
                grid.CancelEdit();
                grid.Rows[0].Cells[1].Value = "ERROR";
                grid.Rows[0].Selected = true;
                Ui.Field<CheckBox>(f, "checkBoxTextInBold").Checked = true;
                Ui.Click(f, "cmdOK_Click");
            });
            Ui.Click(main, "mnuOptions_Click");
            // Both windows that were already open are highlighted once OK is pressed.
            Assert.True(IsHighlighted(browserBox, "ERROR"));
            Assert.True(IsHighlighted(tailBox, "ERROR"));

            // A page opened now is highlighted as it loads, from the first character on.
            File.WriteAllText(Path.Combine(dir, "e.log"), "ERROR at the start\n");
            // ERROR starts at offset 0, so the very first character of the page must already be
            // highlighted.
            Assert.True(IsHighlighted(OpenBrowser(Path.Combine(dir, "e.log")), "ERROR"));

            File.AppendAllText(path, "fresh ERROR\n");
            Assert.True(Ui.WaitFor(() => tailBox.Text.EndsWith("fresh ERROR")));
            Assert.True(IsHighlighted(tailBox, "ERROR"));
        }

        [Fact]
        public void SavedRuleSetIsListedLoadedAndDeleted()
        {
            // The dialog is built but never shown; the clicks run its handlers directly.
            frmOptions options = new frmOptions();
            Ui.Click(options, "cmdAdd_Click");
            DataGridView grid = Ui.Field<DataGridView>(options, "gridHighlightingRules");
            grid.CancelEdit();
            grid.Rows[0].Cells[1].Value = "WARN";
            ((HighlightingRule)grid.Rows[0].Tag).ForegroundColor = Color.Blue;
            Ui.WhenShown(f => f is InputBox, f =>
            {
                Ui.Field<TextBox>(f, "textBox1").Text = "my rules";
                Ui.Click(f, "cmdOK_Click");
            });
            Ui.Click(options, "cmdSave_Click");
            options.Dispose();
            // Any backslash in the save path is turned into a slash before the file name is joined
            // to it.
            string file = Path.Combine(Settings.SavePathForHighlightingRules.Replace('\\', '/'), "my rules.xml");
            Assert.True(File.Exists(file));

            options = new frmOptions();
            ComboBox saved = Ui.Field<ComboBox>(options, "cbSavedRules");
            // The saved set is listed at index 1 of the combo box.
            Assert.Equal("my rules", saved.Items[1].ToString());
            // Selecting the set loads its rules into the grid, including the blue foreground
            // colour.
            saved.SelectedIndex = 1;
            grid = Ui.Field<DataGridView>(options, "gridHighlightingRules");
            Assert.Equal("WARN", grid.Rows[0].Cells[1].Value);
            Assert.Equal(Color.Blue.ToArgb(), ((HighlightingRule)grid.Rows[0].Tag).ForegroundColor.ToArgb());
            Ui.Click(options, "cmdDelete_Click");
            Assert.False(File.Exists(file));
            options.Dispose();
        }

        [Fact]
        public void RuleFileWithoutRulesLoadsEmpty()
        {
            string file = Path.Combine(dir, "empty.xml");
            // A root element with a Name attribute and no rule children.
            File.WriteAllText(file, "<HighlightingRules Name=\"empty\" />");
            HighlightingRuleCollection rules = new HighlightingRuleCollection();
            rules.Load(file);
            Assert.Equal(0, rules.Count);
            File.WriteAllText(file, "not xml");
            // Text that is not XML must also load as zero rules without an exception reaching the
            // fact, even when Load is called again on the same collection.
            rules.Load(file);
            Assert.Equal(0, rules.Count);
        }

        [Fact]
        public void GeneralOptionsAreKeptAcrossRestartsAndUsed()
        {
            frmOptions options = new frmOptions();
            Ui.Field<TextBox>(options, "txtTailBuffer").Text = "20";
            Ui.Field<ComboBox>(options, "cbRememberRecentOpenedFiles").SelectedIndex = 1;
            // Typed, not picked: the text is in the list, but nothing is selected.
            Ui.Field<TextBox>(Ui.Field<ComboBox>(options, "cbRememberRecentTailedFiles"), "textbox_ctrl").Text = "3";
            Ui.Click(options, "cmdOK_Click");
            // Reload reads back what was stored, so the assertions show the values were saved and
            // not only set in memory.
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.Reload();
            Assert.Equal(20, Telvizo.DalteTro.LogViewer.Properties.Settings.Default.TailBuffer);
            Assert.Equal(1, Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentFileCount);
            Assert.Equal(3, Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentTailCount);

            // An emptied buffer box keeps the buffer as it was.
            options = new frmOptions();
            Ui.Field<TextBox>(options, "txtTailBuffer").Text = "";
            Ui.Click(options, "cmdOK_Click");
            // An empty box leaves the stored buffer at the 20 lines set above.
            Assert.Equal(20, Telvizo.DalteTro.LogViewer.Properties.Settings.Default.TailBuffer);

            string path = Path.Combine(dir, "g.log");
            WriteLog(path, 200, "tail");
            RichTextBox box = OpenTail(path);
            Assert.True(Ui.WaitFor(() => box.Text.EndsWith("tail 0199")));
            // The tail of a 200-line file now shows only 20 lines.
            Assert.Equal(20, box.Lines.Length);
        }

        [Fact]
        public void RecentFilesAreListedUpToTheCountAndOpenAgain()
        {
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentFileCount = 2;
            foreach (string name in new[] { "r1.log", "r2.log", "r3.log" })
            {
                WriteLog(Path.Combine(dir, name), 5);
                main.OpenFile(Path.Combine(dir, name));
            }
            WriteLog(Path.Combine(dir, "t1.log"), 5);
            main.TailFile(Path.Combine(dir, "t1.log"));

            ToolStripMenuItem recent = Ui.Field<ToolStripMenuItem>(main, "mnuRecentFiles");
            // With a count of 2, the list keeps only r3 and r2, newest first, and r1 is dropped.
            Assert.Equal(2, recent.DropDownItems.Count);
            Assert.Equal(Path.Combine(dir, "r3.log"), recent.DropDownItems[0].Text);
            Assert.Equal(Path.Combine(dir, "r2.log"), recent.DropDownItems[1].Text);
            // Tailed files are listed separately from files opened for browsing.
            Assert.Equal(Path.Combine(dir, "t1.log"), Ui.Field<ToolStripMenuItem>(main, "mnuRecentTailedFiles").DropDownItems[0].Text);

            // Kept in the user settings from the first entry on.
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.Reload();
            Assert.Equal(Path.Combine(dir, "t1.log"), Telvizo.DalteTro.LogViewer.Properties.Settings.Default.RecentTailedFiles[0]);

            // Clicking the entry for r2.log opens it again, so three browsers, one tail and the
            // new window make 5 children, and the new window's title is the path.
            recent.DropDownItems[1].PerformClick();
            Assert.Equal(5, main.MdiChildren.Length);
            Assert.Equal(Path.Combine(dir, "r2.log"), main.ActiveMdiChild.Text);
        }

        [Fact]
        public void StoredWrongLicenceShowsInvalidAndKeepsFreewareMode()
        {
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.szLicensee = "Some Customer";
            Telvizo.DalteTro.LogViewer.Properties.Settings.Default.nLicenseKey1 = 31 * 1000;
            frmOptions options = new frmOptions();
            options.SelectTab(2);
            // Tab 2 shows the licence status, which reports the stored key as invalid.
            Assert.Equal("Invalid License!", Ui.Field<Label>(options, "lblStatus").Text);
            Assert.False(CLicense.bLicensed);
            options.Dispose();
        }

        [Fact]
        public void UnlicensedCopyRefusesAThirdRule()
        {
            frmOptions options = new frmOptions();
            DataGridView grid = Ui.Field<DataGridView>(options, "gridHighlightingRules");
            for (int i = 0; i < 2; i++)
            {
                Ui.Click(options, "cmdAdd_Click");
                grid.CancelEdit();
                grid.Rows[i].Cells[1].Value = "rule" + i;
            }
            Func<bool> refused = Ui.CloseMessageBox();
            Ui.Click(options, "cmdAdd_Click");
            // Two rules are accepted, but the third Add raises a message box and leaves the grid
            // at 2 rows.
            Assert.True(refused());
            Assert.Equal(2, grid.Rows.Count);
            options.Dispose();
        }

        [Fact]
        public void LargeFileShowsTheFreewareHintInEveryTenthLineInBrowserAndTail()
        {
            string path = Path.Combine(dir, "big.log");
            WriteLog(path, 110000);
            // 10000 lines of 9 or 10 bytes plus 100000 lines of 10 or 11 bytes come to 105000 +
            // 1150000 = 1,255,000 bytes.
            Assert.True(new FileInfo(path).Length > Misc.FileSizeLimitInFreewareMode);
            AdvRichTextBox box = OpenBrowser(path);
            // A 100-line page holds one hint in every tenth line, which makes 10.
            Assert.Equal(10, Array.FindAll(box.Lines, l => l == Misc.FreewareModeHint).Length);

            RichTextBox tail = OpenTail(path);
            Assert.True(Ui.WaitFor(() => tail.Lines.Length >= 40));
            int hints = Array.FindAll(tail.Lines, l => l == Misc.FreewareModeHint).Length;
            // The tail's lines may start part-way through the ten-line cycle, so one hint more
            // than the line count divided by ten is allowed.
            Assert.InRange(hints, tail.Lines.Length / 10, tail.Lines.Length / 10 + 1);
        }

        [Fact]
        public void LicenceKeyBlockOnTheClipboardFillsTheFields()
        {
            Clipboard.SetText("<TelvizoLicenseKeys><License licname=\"Some Customer\" key1=\"11\" key2=\"12\" key3=\"13\" key4=\"14\" key5=\"15\" /></TelvizoLicenseKeys>");
            frmOptions options = new frmOptions();
            Ui.Click(options, "cmdAddClipboard_Click");
            Assert.Equal("Some Customer", Ui.Field<TextBox>(options, "txtLicName").Text);
            Assert.Equal("11", Ui.Field<TextBox>(options, "txtKey1").Text);
            Assert.Equal("15", Ui.Field<TextBox>(options, "txtKey5").Text);
            // Filling the fields from the clipboard does not license the copy.
            Assert.False(CLicense.bLicensed);
            options.Dispose();
        }

        // The Options rule grid, and saving a set through the InputBox.

        /// <summary>
        /// Adds a rule as the Add button and typing in the grid do; returns the grid.
        /// </summary>
        static DataGridView AddRule(frmOptions options, string text)
        {
            Ui.Click(options, "cmdAdd_Click");
            DataGridView grid = Ui.Field<DataGridView>(options, "gridHighlightingRules");
            grid.CancelEdit();
            // CurrentRow is the row that Add just made; for a second rule that is row 1, as the
            // WARN check at the end shows.
            grid.CurrentRow.Cells[1].Value = text;
            return grid;
        }

        /// <summary>
        /// Presses Save and types the name into the InputBox; then, if given, sets the next answer.
        /// </summary>
        static void SaveAs(frmOptions options, string name, Action then = null)
        {
            // Registered before Save is clicked, so the handler is in place when the InputBox
            // appears during the click.
            Ui.WhenShown(f => f is InputBox, f =>
            {
                Ui.Field<TextBox>(f, "textBox1").Text = name;
                if (then != null)
                    then();
                Ui.Click(f, "cmdOK_Click");
            });
            Ui.Click(options, "cmdSave_Click");
        }

        [Fact]
        public void SavingARuleSetGivesOptionsBackWithTheSetListed()
        {
            frmOptions options = new frmOptions();
            // Shown modelessly, unlike in the other facts, so its Enabled state is that of a live
            // window.
            options.Show();
            AddRule(options, "ERROR");
            SaveAs(options, "errors");
            // After the InputBox closes, both the Options dialog and the main window must be
            // usable again.
            Assert.True(options.Enabled && main.Enabled);
            Assert.Equal("errors", Ui.Field<ComboBox>(options, "cbSavedRules").Text);
            options.Close();
        }

        [Fact]
        public void RuleGridChangesRulesOnlyOnOkAndShowsTheRulesInForceAndAsSaved()
        {
            frmOptions options = new frmOptions();
            AddRule(options, "ERROR");
            SaveAs(options, "errors");
            Ui.Field<DataGridView>(options, "gridHighlightingRules").Rows[0].Selected = true;
            Ui.Field<CheckBox>(options, "checkBoxTextInBold").Checked = true;
            // Selecting row 0 makes the bold check box apply to that rule, and OK puts the rules
            // in force.
            Ui.Click(options, "cmdOK_Click");

            // Reopened: the rules in force, with their set selected.
            options = new frmOptions();
            DataGridView grid = Ui.Field<DataGridView>(options, "gridHighlightingRules");
            Assert.Equal("errors", Ui.Field<ComboBox>(options, "cbSavedRules").Text);
            Assert.True(((HighlightingRule)grid.Rows[0].Tag).BoldFont);

            // Cancel keeps the rules of the last OK.
            grid.Rows[0].Selected = true;
            Ui.Field<CheckBox>(options, "checkBoxTextInBold").Checked = false;
            Ui.Click(options, "cmdCancel_Click");
            // Cancel leaves the rule collection in force as it was after the last OK, so the rule
            // is still bold.
            Assert.True(((HighlightingRule)frmOptions.currentHighlightingRules.ruleList[0]).BoldFont);

            // Saved over another set, its entry holds what was saved.
            options = new frmOptions();
            grid = AddRule(options, "WARN");
            SaveAs(options, "warns");
            // Saving under an existing name asks whether to replace the set; the answer Yes is
            // registered from inside the InputBox handler, before its OK is pressed.
            SaveAs(options, "errors", () => Ui.WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes));
            Assert.Equal("errors", Ui.Field<ComboBox>(options, "cbSavedRules").Text);
            // Row 1 is the WARN rule added after the ERROR rule that was in force when the dialog
            // opened.
            Assert.Equal("WARN", grid.Rows[1].Cells[1].Value);
            options.Dispose();
        }
    }
}
