using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Main window: the MDI container of the browser and tail windows, with the menus and the
    /// find tool strip.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// True after a successful find, so the next request continues after the last match.
        /// Reset when the search text changes.
        /// </summary>
        public static bool Find_Status = false;

        /// <summary>
        /// True while a browser searches the file in the background.
        /// </summary>
        public static bool currently_searching = false;

        private MenuStrip menuStrip;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuTail;
        private ToolStripMenuItem mnuRecentFiles;
        private ToolStripMenuItem mnuRecentTailedFiles;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuLicense;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuContents;
        private ToolStrip tsFind;
        private ToolStripLabel lblFind;
        private ToolStripTextBox txtFind;
        private ToolStripButton cmdFindNext;
        private ToolStripButton cmdFindPrevious;
        private ToolStripButton cmdMatchCase;

        /// <summary>
        /// InitializeComponent must run first, because the lines below use the menu and find
        /// controls it creates.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // A stored licence is in force before any file is opened.
            LicenseEntry myEntry = new LicenseEntry();
            myEntry.szLicensee = Properties.Settings.Default.szLicensee;
            myEntry.nLicenseKey1 = Properties.Settings.Default.nLicenseKey1;
            myEntry.nLicenseKey2 = Properties.Settings.Default.nLicenseKey2;
            myEntry.nLicenseKey3 = Properties.Settings.Default.nLicenseKey3;
            myEntry.nLicenseKey4 = Properties.Settings.Default.nLicenseKey4;
            myEntry.nLicenseKey5 = Properties.Settings.Default.nLicenseKey5;
            CLicense.CheckRegisterStatus(myEntry);

            // These are static events, so they hold this form until frmMain_FormClosed removes the
            // handlers.
            AdvRichTextBox.OnSelectedTextChanged += new AdvRichTextBox.SelectedTextChangedDelegate(SelectedTextChanged);
            AdvRichTextBox.OnTextToSearchAvailable += new AdvRichTextBox.TextToSearchAvailableDelegate(TextToSearchAvailable);
            frmFileBrowser.OnfrmFileBrowserClosed += new frmFileBrowser.frmFileBrowserClosedDelegate(FileBrowserClosed);

            // Find and Copy stay disabled until a browser raises TextToSearchAvailable or
            // SelectedTextChanged.
            EnableFind(false);
            mnuCopy.Enabled = false;
            FillRecentMenus();
        }

        /// <summary>
        /// Opens a file in a new browser window and remembers it in the recent files.
        /// </summary>
        public void OpenFile(string path)
        {
            // A missing path is never added to the recent list. A stale entry picked from the menu
            // shows this error and stays listed.
            if (!System.IO.File.Exists(path))
            {
                Misc.ShowSimpleErrorDialog("File does not exist", "File error");
                return;
            }

            // Shown first: Mono's text box selects and removes text only once its window exists.
            frmFileBrowser browser = new frmFileBrowser(this);
            browser.Show();
            browser.Init(path);
            // Recorded only after Init returns, so a path whose Init throws is not remembered.
            AddRecent("RecentFiles", path, Properties.Settings.Default.RecentFileCount);
        }

        /// <summary>
        /// Tails a file in a new tail window and remembers it in the recent tailed files.
        /// </summary>
        public void TailFile(string path)
        {
            frmTail tail = new frmTail(this);
            tail.Show();
            tail.TailFile(path);
            // Unlike OpenFile, no existence check happens before the path is recorded.
            AddRecent("RecentTailedFiles", path, Properties.Settings.Default.RecentTailCount);
        }

        /// <summary>
        /// Puts the path on top of the recent list of that setting, once, keeps at most count
        /// entries (none for a count below 0), saves and refreshes the menus.
        /// </summary>
        private void AddRecent(string setting, string path, int count)
        {
            // Null when the setting was never saved, because the recent lists have no default
            // value.
            StringCollection list = (StringCollection)Properties.Settings.Default[setting] ?? new StringCollection();
            // Remove then Insert moves an existing entry to the top instead of duplicating it.
            // Remove compares case-sensitively, so the same path in other casing is kept as a
            // second entry.
            list.Remove(path);
            list.Insert(0, path);
            // With count 3, opening d on [a, b, c] gives [d, a, b, c], which is trimmed to [d, a,
            // b].
            while (list.Count > Math.Max(count, 0))
                list.RemoveAt(list.Count - 1);
            // Stored back before Save, so a list created above becomes the setting's value.
            Properties.Settings.Default[setting] = list;
            Properties.Settings.Default.Save();
            FillRecentMenus();
        }

        private void FillRecentMenus()
        {
            FillRecentMenu(mnuRecentFiles, Properties.Settings.Default.RecentFiles, Properties.Settings.Default.RecentFileCount, new EventHandler(mnuRecentFile_Click));
            FillRecentMenu(mnuRecentTailedFiles, Properties.Settings.Default.RecentTailedFiles, Properties.Settings.Default.RecentTailCount, new EventHandler(mnuRecentTailedFile_Click));
        }

        /// <summary>
        /// Shows at most count entries; a count lowered in the options takes effect at once.
        /// </summary>
        private void FillRecentMenu(ToolStripMenuItem menu, StringCollection list, int count, EventHandler click)
        {
            menu.DropDownItems.Clear();
            if (list != null)
            {
                // The stored list may hold more than count entries after count is lowered. It is
                // trimmed only at the next AddRecent.
                for (int i = 0; i < list.Count && i < count; i++)
                    menu.DropDownItems.Add(list[i], null, click);
            }
            // Disabled when empty, so an empty submenu never opens.
            menu.Enabled = menu.DropDownItems.Count > 0;
        }

        private void mnuRecentFile_Click(object sender, EventArgs e)
        {
            // The item text is the stored path itself; OpenFile and TailFile rely on it being
            // added unaltered.
            OpenFile(((ToolStripItem)sender).Text);
        }

        private void mnuRecentTailedFile_Click(object sender, EventArgs e)
        {
            TailFile(((ToolStripItem)sender).Text);
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
                OpenFile(dlg.FileName);
        }

        private void mnuTail_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
                TailFile(dlg.FileName);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            frmFileBrowser browser = ActiveMdiChild as frmFileBrowser;
            // Clipboard.SetText throws on an empty string, hence the length check. Tail windows
            // are not browsers and are ignored.
            if (browser != null && browser.SelectedText.Length > 0)
                Clipboard.SetText(browser.SelectedText);
        }

        private void Find(bool down)
        {
            frmFileBrowser browser = ActiveMdiChild as frmFileBrowser;
            // An empty search text does nothing, and only a browser child can be searched.
            if (browser != null && txtFind.Text.Length > 0)
                browser.FindRequest(txtFind.Text, down, cmdMatchCase.Checked);
        }

        private void cmdFindNext_Click(object sender, EventArgs e)
        {
            Find(true);
        }

        private void cmdFindPrevious_Click(object sender, EventArgs e)
        {
            Find(false);
        }

        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            // Any edit makes the next find start over rather than continue after the previous
            // match.
            Find_Status = false;
        }

        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Find(true);
                // Keeps the Enter key from reaching the text box as a keystroke.
                e.SuppressKeyPress = true;
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            ShowOptions(0);
        }

        private void mnuLicense_Click(object sender, EventArgs e)
        {
            ShowOptions(2);
        }

        /// <summary>
        /// Shows the options on the given tab, then applies the rules and the recent counts.
        /// </summary>
        private void ShowOptions(int tab)
        {
            frmOptions options = new frmOptions();
            options.SelectTab(tab);
            options.ShowDialog(this);
            // This runs after the modal dialog closes whether it was confirmed or cancelled,
            // because its result is not checked.
            foreach (Form child in MdiChildren)
            {
                if (child is IFormSupportHighlighting)
                    ((IFormSupportHighlighting)child).RefreshHighlighting();
            }
            FillRecentMenus();
        }

        private void mnuContents_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Settings.szHelpFile);
        }

        private void SelectedTextChanged(object sender, bool isSelected)
        {
            mnuCopy.Enabled = isSelected;
        }

        private void TextToSearchAvailable(object sender, bool isAvailable)
        {
            EnableFind(isAvailable);
        }

        /// <summary>
        /// When the last browser closes there is nothing left to search or copy.
        /// </summary>
        private void FileBrowserClosed()
        {
            // A disposed browser still listed among the children does not count as open.
            foreach (Form child in MdiChildren)
            {
                if (child is frmFileBrowser && !child.IsDisposed)
                    return;
            }
            EnableFind(false);
            mnuCopy.Enabled = false;
        }

        private void EnableFind(bool enable)
        {
            txtFind.Enabled = enable;
            cmdFindNext.Enabled = enable;
            cmdFindPrevious.Enabled = enable;
            cmdMatchCase.Enabled = enable;
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a new delegate instance works, because delegate equality compares
            // target and method.
            AdvRichTextBox.OnSelectedTextChanged -= new AdvRichTextBox.SelectedTextChangedDelegate(SelectedTextChanged);
            AdvRichTextBox.OnTextToSearchAvailable -= new AdvRichTextBox.TextToSearchAvailableDelegate(TextToSearchAvailable);
            frmFileBrowser.OnfrmFileBrowserClosed -= new frmFileBrowser.frmFileBrowserClosedDelegate(FileBrowserClosed);
        }

        /// <summary>
        /// Both strips dock to the top. The control added last takes the top edge, so menuStrip is
        /// added after tsFind to sit above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem("&File");
            this.mnuOpen = new ToolStripMenuItem("&Open...", null, new EventHandler(this.mnuOpen_Click), Keys.Control | Keys.O);
            this.mnuTail = new ToolStripMenuItem("&Tail...", null, new EventHandler(this.mnuTail_Click), Keys.Control | Keys.T);
            this.mnuRecentFiles = new ToolStripMenuItem("Recent opened files");
            this.mnuRecentTailedFiles = new ToolStripMenuItem("Recent tailed files");
            this.mnuExit = new ToolStripMenuItem("E&xit", null, new EventHandler(this.mnuExit_Click));
            this.mnuEdit = new ToolStripMenuItem("&Edit");
            this.mnuCopy = new ToolStripMenuItem("&Copy", null, new EventHandler(this.mnuCopy_Click), Keys.Control | Keys.C);
            this.mnuTools = new ToolStripMenuItem("&Tools");
            this.mnuOptions = new ToolStripMenuItem("&Options...", null, new EventHandler(this.mnuOptions_Click));
            this.mnuLicense = new ToolStripMenuItem("&License...", null, new EventHandler(this.mnuLicense_Click));
            this.mnuHelp = new ToolStripMenuItem("&Help");
            this.mnuContents = new ToolStripMenuItem("&Contents", null, new EventHandler(this.mnuContents_Click), Keys.F1);
            this.tsFind = new ToolStrip();
            this.lblFind = new ToolStripLabel("Find:");
            this.txtFind = new ToolStripTextBox();
            this.cmdFindNext = new ToolStripButton("Find next", null, new EventHandler(this.cmdFindNext_Click));
            this.cmdFindPrevious = new ToolStripButton("Find previous", null, new EventHandler(this.cmdFindPrevious_Click));
            this.cmdMatchCase = new ToolStripButton("Match case");
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuOpen, this.mnuTail, new ToolStripSeparator(), this.mnuRecentFiles, this.mnuRecentTailedFiles, new ToolStripSeparator(), this.mnuExit });
            this.mnuEdit.DropDownItems.Add(this.mnuCopy);
            this.mnuTools.DropDownItems.AddRange(new ToolStripItem[] { this.mnuOptions, this.mnuLicense });
            this.mnuHelp.DropDownItems.Add(this.mnuContents);
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.mnuFile, this.mnuEdit, this.mnuTools, this.mnuHelp });
            this.menuStrip.Name = "menuStrip";
            // 
            // tsFind
            // 
            this.txtFind.Name = "txtFind";
            // Mono sizes a tool strip text box by its text; the minimum keeps it usable when empty.
            this.txtFind.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.txtFind.TextChanged += new EventHandler(this.txtFind_TextChanged);
            this.txtFind.KeyDown += new KeyEventHandler(this.txtFind_KeyDown);
            this.cmdMatchCase.CheckOnClick = true;
            this.tsFind.Items.AddRange(new ToolStripItem[] { this.lblFind, this.txtFind, this.cmdFindNext, this.cmdFindPrevious, this.cmdMatchCase });
            this.tsFind.Name = "tsFind";
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.tsFind);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.Text = Application.ProductName;
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
