using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer.Properties;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// This triggers, when you search for text and it takes a while, because
    /// the search text was not found in the current text field.
    /// </summary>
    public class CancelSearchBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Search Timer.
        /// </summary>
        private System.Windows.Forms.Timer Clock;

        /// <summary>
        /// Set on Cancel and returned by Show.
        /// </summary>
        private static bool bRet = false;

        /// <summary>
        /// Var for Show Animation ...
        /// </summary>
        private static int timerCount = 0;
        
        /// <summary>
        /// CancelSearchBox Object.
        /// </summary>
        private static CancelSearchBox cancelSearchBox;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblStillSearching;
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The Stop Search Delegate method, which will
        /// be called when the user cancels the search.
        /// </summary>
        public delegate void StopSearchDelegate();

        /// <summary>
        /// Stop Search Event Handler.
        /// </summary>
        public static event StopSearchDelegate OnStopSearch;


        /// <summary>
        /// Constructor.
        /// </summary>
        public CancelSearchBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Show the form.
        /// </summary>
        /// <returns>True if use canceled the stop the search.</returns>
        public static bool Show()
        {
            // There is one static instance. Each Show replaces the previous reference.
            cancelSearchBox = new CancelSearchBox();
            bRet = false;
            
            // timer for form activity
            cancelSearchBox.Clock = new Timer();
            // Every 500 ms a dot is added, up to 11 dots, and then the label resets to one dot.
            // Each tick also checks whether the search has ended.
            cancelSearchBox.Clock.Interval = 500;
            cancelSearchBox.Clock.Tick += new EventHandler(Timer_Tick);
            cancelSearchBox.Clock.Enabled = true;

            // If the search already finished, no dialog is shown and Show returns at once.
            if (frmMain.currently_searching)
                cancelSearchBox.ShowDialog();

            return bRet;
        }

        /// <summary>
        /// User canceled the creepy searching.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event arguments</param>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            bRet = true;

            // Subscribers are notified before the box is disposed.
            if (OnStopSearch != null)
                OnStopSearch();

            DisposeNow();
        }

        /// <summary>
        /// Stop searching und dispose this class.
        /// </summary>
        public static void DisposeNow()
        {
            // The null check covers DisposeNow being called before any Show.
            if (cancelSearchBox != null)
            {
                cancelSearchBox.Clock.Enabled = false;
                // Closed first: Mono leaves the other windows disabled when a modal box is only
                // disposed.
                cancelSearchBox.Close();
                cancelSearchBox.Dispose();
            }
        }

        /// <summary>
        /// Does the cool "..." animation
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="eArgs">Event Arguments</param>
        private static void Timer_Tick(Object sender, EventArgs eArgs)
        {
            if (timerCount < 10)
            {
                cancelSearchBox.lblStillSearching.Text += ".";
                timerCount++;
            }
            else
            {
                cancelSearchBox.lblStillSearching.Text = ".";
                timerCount = 0;
            }

            // Closes the box within one tick once the flag is cleared, even if nothing calls
            // DisposeNow directly.
            if (!frmMain.currently_searching)
                DisposeNow();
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
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblStillSearching = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = ((System.Drawing.Image)(Telvizo.DalteTro.LogViewer.Properties.Resources.stop));
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(116, 12);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = " searching";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblStillSearching
            // 
            this.lblStillSearching.AutoSize = true;
            this.lblStillSearching.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStillSearching.Location = new System.Drawing.Point(12, 8);
            this.lblStillSearching.Name = "lblStillSearching";
            this.lblStillSearching.Size = new System.Drawing.Size(18, 25);
            this.lblStillSearching.TabIndex = 1;
            this.lblStillSearching.Text = ".";
            // 
            // CancelSearchBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(204, 47);
            this.ControlBox = false;
            this.Controls.Add(this.lblStillSearching);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CancelSearchBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Searching ...";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
