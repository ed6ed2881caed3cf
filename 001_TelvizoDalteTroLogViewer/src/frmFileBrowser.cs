using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer.Properties;


namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// File Browser shows the content of the file.
    /// You can scroll up/down, search and follow tail an ending (barely related to TailFileReader).
    /// </summary>
    public class frmFileBrowser : System.Windows.Forms.Form, IFormSupportHighlighting
    {
        /// <summary>
        /// These statics are shared by every browser window, so only one file search runs at a
        /// time.
        /// </summary>
        static FindArgs findArgs = null;
        static long tmp_offset_for_find = 0L;
        static string tmp_filename_for_find = "";
        private int dividator = 1024; // Default Var
        private bool tail_modus = false;

        /// <summary>
        /// Handler for the ButtonTail on frmMain form.
        /// </summary>
        static public event frmFileBrowserClosedDelegate OnfrmFileBrowserClosed;

        /// <summary>
        /// Callback: Form closed.
        /// </summary>
        public delegate void frmFileBrowserClosedDelegate();

        AdvFileReader fileReader;
        AdvRichTextBox aRtb;

        /// <summary>
        /// Async search class.
        /// You can only BeginInvoke the BackgroundWorker class.
        /// </summary>
        private BackgroundWorker m_AsyncFindInFile = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Constructors
        #region constructors
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public frmFileBrowser()
        {
            InitStuff();
        }

        /// <summary>
        /// Constructor with parent form assignment.
        /// </summary>
        /// <param name="parent">The parent form (Application)</param>
        public frmFileBrowser(Form parent)
        {
            InitStuff();
            this.MdiParent = parent; 
        }

        /// <summary>
        /// Init stuff for constructors.
        /// </summary>
        private void InitStuff()
        {
            InitializeComponent();
            
            // set focus, so scrolllines are possible, without
            // activating the RichTextBox
            this.ActiveControl = aRtb;
        }
        
        /// <summary>
        /// File name without directory path.
        /// </summary>
        /// <param name="file">Absolute file path.</param>
        public void Init( string file )
        {
            this.Text = file;

            fileReader = new AdvFileReader(file);
            // The scrollbar is scaled from the file length in bytes, not from a line count.
            aRtb.SetScrollbarBasedOnFileSize(fileReader.Length);

            // Move Handler for RichTextBox Object
            aRtb.LineHandler = new AdvRichTextBox.LineRequestHandler(MoveLine);

        }
        #endregion

        // File movement

        #region move line
        /// <summary>
        /// Moving over the file.
        /// </summary>
        /// <param name="mi">Moving Item like (Next, Down, etc.)</param>
        /// <param name="current">The line where the cursor hangs on. If Moving Item is Up / Down, it is usefull.</param>
        /// <returns></returns>
        public FileLineInfo MoveLine( MoveItem mi, FileLineInfo current)
        {
            // Stays null for End, Home and ScrollMove. Those reload the page instead of returning
            // a line.
            FileLineInfo ret = null;

            switch (mi)
            {
                case MoveItem.Next:
                    ret = fileReader.ReadNextLine(current);
                    break;

                case MoveItem.Prior:
                    ret = fileReader.ReadPriorLine(current);
                    break;

                case MoveItem.End:
                    // The page is reloaded only when JumbCloseToEnd returns true.
                    if (fileReader.JumbCloseToEnd())
                        aRtb.InitText(true);
                    break;
                    
                case MoveItem.Home:
                    fileReader.Seek(0L, SeekOrigin.Begin);
                    aRtb.InitText();
                    break;

                case MoveItem.ScrollMove:
                    // A null current leaves the page unchanged. Only the scrollbar is adjusted.
                    if (current != null)
                    {
                        fileReader.Seek(current.line_offset, SeekOrigin.Begin, true);
                        aRtb.InitText();
                    }
                    break;
            }

            // Runs for every move item, including unknown ones.
            aRtb.AdjustScollbarPosition();

            return ret;
        }

        /// <summary>
        /// Get copied text.
        /// </summary>
        /// <remarks>
        /// <see cref="AdvRichTextBox.SelectedText"/>
        /// </remarks>
        public string SelectedText
        {
            get 
            {
                return this.aRtb.SelectedText;
            }
        }

        #endregion

        // Find stuff
        #region ctrl+f
        /// <summary>
        /// Search in file.
        /// </summary>
        /// <param name="find">Text to search for.</param>
        /// <param name="down">Search direction.</param>
        /// <param name="matchCase">Case sensitive?</param>
        public void FindRequest(string find, bool down, bool matchCase)
        {
            // Add arguments to event.
            findArgs = new FindArgs();
            findArgs.find = find;
            findArgs.downMoveDirection = down;
            findArgs.matchCase = matchCase;
            // Find_Status becomes true after any success, so later requests carry findNext on from
            // the last match.
            findArgs.findNext = frmMain.Find_Status;

            // The displayed page is searched first. The file is searched only on a miss.
            if (aRtb.FindRequest(find, down, matchCase, frmMain.Find_Status))
            {
                findArgs.found = true;
            }

            // Search ...
            // Not found in current page, search in file async
            if (false == findArgs.found)
            {
                // Background thread to search in the file
                m_AsyncFindInFile = new BackgroundWorker();
                m_AsyncFindInFile.WorkerSupportsCancellation = true;
                m_AsyncFindInFile.DoWork += new DoWorkEventHandler(m_AsyncFindInFile_DoWork);
                m_AsyncFindInFile.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_AsyncFindInFile_RunWorkerCompleted);

                // The offset and file name are copied to statics because the worker opens its own
                // AdvFileReader. This window's reader stays where it is during the search.
                tmp_offset_for_find = this.fileReader.Position;
                tmp_filename_for_find = this.Text;

                m_AsyncFindInFile.RunWorkerAsync();

                // Set after the worker starts. CancelSearchBox.Show only opens its dialog while
                // this flag is true.
                frmMain.currently_searching = true;
                
                // Caption: Still searching ... so we need some cancel button.
                if (CancelSearchBox.Show())
                {
                    // Null once the completed handler has already run.
                    if (m_AsyncFindInFile != null)
                        m_AsyncFindInFile.CancelAsync();
                    // The cancelled worker ends later by itself, and its completed handler then
                    // leaves alone a search started meanwhile.
                    m_AsyncFindInFile = null;
                    frmMain.currently_searching = false;
                }

                // Mono leaves the focus elsewhere once the search box is gone.
                aRtb.Focus();
            }

            // nothing found -> findArgs.found = false. findArgs gets evaluated in the next async method.
            if (findArgs != null && findArgs.found)
            {
                frmMain.Find_Status = true;
            }
        } //eoa

        /// <summary>
        /// Is called when file has async found somewhere in the File.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments.</param>
        private void m_AsyncFindInFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, because the worker was started from it.
            if (sender != m_AsyncFindInFile)
                return;
            frmMain.currently_searching = false;

            CancelSearchBox.DisposeNow();
            
            if (findArgs.found)
            {
                // tmp_offset_for_find now holds the match offset set by DoWork. The page is
                // reloaded there and the in-page find selects the match on its first line, in
                // either direction.
                this.fileReader.Seek(tmp_offset_for_find, SeekOrigin.Begin);
                this.aRtb.InitText();
                aRtb.FindRequest(findArgs.find, true, findArgs.matchCase, findArgs.findNext);
                frmMain.Find_Status = true;
            }

            // Cleared so that the next FindRequest starts fresh.
            tmp_offset_for_find = 0L;
            findArgs = null;
            m_AsyncFindInFile = null;
        } //eoa

        /// <summary>
        /// Async searching done in here.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void m_AsyncFindInFile_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread with its own reader, so fileReader is not moved.
            AdvFileReader newFileReader = new AdvFileReader(tmp_filename_for_find);
            newFileReader.Seek(tmp_offset_for_find, SeekOrigin.Begin);

            long offset = -1L;

            // Down Move
            if (findArgs.downMoveDirection)
            {
                offset = newFileReader.Search(findArgs.find, !findArgs.matchCase, false, null, (BackgroundWorker)sender); // ignore case
            }
            else // Up Move
            {
                // An upward search also passes the info of the first displayed line.
                offset = newFileReader.Search(findArgs.find, !findArgs.matchCase, true, this.aRtb.GetLineInfo(0), (BackgroundWorker)sender); // ignore case and upmove
            }
            newFileReader.Close();

            // -1 means not found, and a cancelled search finds nothing. The found flag set here is
            // read by the completed handler on the UI thread.
            if (offset > -1L && !((BackgroundWorker)sender).CancellationPending)
            {
                tmp_offset_for_find = offset;
                findArgs.found = true;
            }
            else
            {
                findArgs.EOF = true;
            }
        } //eoa

        #endregion

        /// <summary>
        /// Refresh Highlighting.
        /// </summary>
        public void RefreshHighlighting()
        {
            aRtb.RefreshHighlighting();
        } //eoa

        /// <summary>
        /// The Form is closing.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArguments</param>
        private void frmFileBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The subscribers of the static event stay attached after this window closes.
            this.Dispose(true);

            if (OnfrmFileBrowserClosed != null)
                OnfrmFileBrowserClosed();
        } //eoa

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (fileReader != null)
					fileReader.Close();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileBrowser));
            this.aRtb = new Telvizo.DalteTro.LogViewer.AdvRichTextBox();
            this.SuspendLayout();
            // 
            // aRtb
            // 
            this.aRtb.BackColor = System.Drawing.SystemColors.Window;
            this.aRtb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aRtb.HideSelection = false;
            this.aRtb.Location = new System.Drawing.Point(0, 0);
            this.aRtb.Max_line_count = 100;
            this.aRtb.Name = "aRtb";
            this.aRtb.ReadOnly = true;
            this.aRtb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.aRtb.ScrollbarVerticalVisible = false;
            this.aRtb.ScrollVerticalMaximum = 100;
            this.aRtb.ScrollVerticalMinimum = 0;
            this.aRtb.ScrollVPos = 0;
            this.aRtb.Size = new System.Drawing.Size(634, 214);
            this.aRtb.TabIndex = 0;
            this.aRtb.Text = "";
            this.aRtb.WordWrap = false;
            // 
            // frmFileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 214);
            this.Controls.Add(this.aRtb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFileBrowser";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFileBrowser_FormClosed);
            this.ResumeLayout(false);

        }
    } //eoc
}
