using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer.Properties;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Shows a continous tail of a Text File.
    /// </summary>
    public class frmTail : System.Windows.Forms.Form, IFormSupportHighlighting
    {
        /// <summary>
        /// RichTextBox for tail output.
        /// </summary>
        System.Windows.Forms.RichTextBox richTextBoxTail;

        /// <summary>
        /// Tail FileReader.
        /// </summary>
        TailFileReader tfileReader = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Default Constructor.
        /// </summary>
        public frmTail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default Constructor with parent.
        /// </summary>
        /// <param name="parent">Parent: Application.</param>
        public frmTail(Form parent)
        {
            InitializeComponent();
            this.MdiParent = parent;
        }


        /// <summary>
        /// Starts the Tail.
        /// </summary>
        /// <param name="filename">File to watch.</param>
        public void TailFile(string filename)
        {
            if (false == System.IO.File.Exists(filename))
            {
                Misc.ShowSimpleErrorDialog("File does not exist", "File error");
                return;
            }

            this.Text = filename;
            // The reader calls ProcessNewLine once for each initial line during this call, and
            // later from watcher threads.
            tfileReader = new TailFileReader(new NewLineFromTail(this.ProcessNewLine));
            tfileReader.TailFile(filename);
        }

        /// <summary>
        /// Refreshes highlighting on entire text.
        /// </summary>
        public void RefreshHighlighting()
        {
            // Save selection
            int selectionStart = richTextBoxTail.SelectionStart;
            int selectionLenght = richTextBoxTail.SelectionLength;

            // Reassigning Text drops the existing colours and fonts, so the rules are reapplied to
            // plain text.
            richTextBoxTail.Text += "";

            ApplyHighlighting(0, richTextBoxTail.TextLength);

            // restore selection
            richTextBoxTail.SelectionStart = selectionStart;
            richTextBoxTail.SelectionLength = selectionLenght;
        }

        /// <summary>
        /// Applies the highlighting rules.
        /// </summary>
        /// <param name="startPos">Starting position of scan.</param>
        /// <param name="endPos">End position of scan.</param>
        void ApplyHighlighting(int startPos, int endPos)
        {
            int pos = 0;
            int lastFind = 0;

            RichTextBoxFinds rtbFindOptions;

            // Check against each Rule
            foreach (HighlightingRule r in frmOptions.currentHighlightingRules.ruleList)
            {
                if (!r.Enabled)
                    continue;

                pos = -1;
                // Each rule scans the whole range again from startPos.
                lastFind = startPos;

                rtbFindOptions = RichTextBoxFinds.None;

                // Find is case-insensitive by default. MatchCase is added only for rules that do
                // not ignore case.
                if (!r.IgnoreCase)
                {
                    rtbFindOptions = RichTextBoxFinds.MatchCase;
                }

                // Find selects each match and returns -1 when there is none. The lastFind check
                // keeps the start before the end.
                while( lastFind < endPos && (pos = this.richTextBoxTail.Find(r.SearchString, lastFind, endPos, rtbFindOptions)) > -1 )
                {
                    // Mono's Find does not select the match as Windows' does.
                    this.richTextBoxTail.Select(pos, r.SearchString.Length);
                    // The box is writable only while the selection is being formatted.
                    richTextBoxTail.ReadOnly = false;
                    this.richTextBoxTail.SelectionColor = r.ForegroundColor;
                    this.richTextBoxTail.SelectionBackColor = r.BackgroundColor;
                    FontStyle fontStyleBold = FontStyle.Regular;
                    FontStyle fontStyleItalic = FontStyle.Regular;
                    if (r.BoldFont)
                        fontStyleBold = FontStyle.Bold;
                    if (r.ItalicFont)
                        fontStyleItalic = FontStyle.Italic;

                    this.richTextBoxTail.SelectionFont = new Font(richTextBoxTail.Font, fontStyleBold | fontStyleItalic);
                    // The next search starts at the end of this match, so overlapping matches of
                    // one rule are skipped. Example: "aa" in "aaa" matches once.
                    lastFind = this.richTextBoxTail.SelectionStart + this.richTextBoxTail.SelectionLength;
                    richTextBoxTail.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Gets handled when a line of text is read in the file.
        /// </summary>
        /// <param name="text">New line.</param>
        public void ProcessNewLine(string text)
        {
            // Invoke blocks the watcher thread until the UI thread has added the line, which keeps
            // lines in file order.
            if (this.InvokeRequired)
            {
                this.Invoke(new NewLineFromTail(this.ProcessNewLine), new object[] { text });
                return;
            }
            this.AddLineToBox(text); 
        }

        /// <summary>
        /// Adds a line to the Tail Output Box.
        /// </summary>
        /// <param name="line">New line.</param>
        void AddLineToBox(string line)
        {
            // Buffer Control
            if (richTextBoxTail.Lines.Length >= Properties.Settings.Default.TailBuffer)
            {
                // Once the box holds TailBuffer lines, the first line and its "\n" are removed
                // before appending, so the count stays at TailBuffer. With no "\n", IndexOf gives
                // -1 + 1 = 0 and nothing is removed.
                int intEndOfFirstLine = richTextBoxTail.Text.IndexOf("\n", 0) + 1;

                // Mono keeps a stale selection after a removal until its length is reset.
                richTextBoxTail.SelectionLength = 0;
                richTextBoxTail.SelectionStart = 0;
                richTextBoxTail.SelectionLength = intEndOfFirstLine;
                richTextBoxTail.ReadOnly = false;
                richTextBoxTail.SelectedText = "";
                richTextBoxTail.ReadOnly = true;
            }

            // The position is taken before the append, so highlighting scans only the new text,
            // including its leading "\n".
            int lastTextPos = richTextBoxTail.Text.Length;

            // first line don't need a \n
            if (richTextBoxTail.Lines.Length == 0)
                richTextBoxTail.AppendText(line);
            else
                richTextBoxTail.AppendText("\n" + line);

            ApplyHighlighting(lastTextPos, richTextBoxTail.Text.Length);
        }

        /// <summary>
        /// Closing the File.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event Arguments</param>
        private void frmTail_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose(true);
        }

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
				// The file is no longer watched once its window is gone.
				if (tfileReader != null)
					tfileReader.Close();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTail));
            this.richTextBoxTail = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBoxTail
            // 
            this.richTextBoxTail.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxTail.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxTail.Name = "richTextBoxTail";
            this.richTextBoxTail.ReadOnly = true;
            this.richTextBoxTail.Size = new System.Drawing.Size(634, 214);
            this.richTextBoxTail.TabIndex = 0;
            this.richTextBoxTail.Text = "";
            // 
            // frmTail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 214);
            this.Controls.Add(this.richTextBoxTail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTail";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTail_FormClosed);
            this.ResumeLayout(false);

        }
    }
}
