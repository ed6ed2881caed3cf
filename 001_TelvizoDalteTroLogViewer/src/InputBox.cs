using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Input Box
    /// </summary>
    public class InputBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the Input Box.
        /// </summary>
        /// <param name="inputBoxText">Box title and Focus Text.</param>
        /// <returns>The value entered by the user.</returns>
        static public string Show(string inputBoxText)
        {
            return Show(inputBoxText, "");
        }

        /// <summary>
        /// Shows the Input Box.
        /// </summary>
        /// <param name="inputBoxText">Box title and Focus Text.</param>
        /// <param name="defaultInputValue">Default text in input box.</param>
        /// <returns>The value entered by the user.</returns>
        static public string Show(string inputBoxText, string defaultInputValue)
        {
            // The dialog and its result are static fields, so only one InputBox is in use at a
            // time. The handlers use newInputBox, not this.
            newInputBox = new InputBox();
            newInputBox.Text = inputBoxText;
            newInputBox.textBox1.Text = defaultInputValue;
            // Closed another way than OK or Cancel, the box gives the empty cancel value too.
            strRet = string.Empty;

            // Blocks until OK or Cancel closes the form.
            newInputBox.ShowDialog();

            // An empty result always means cancelled, since OK refuses empty text. Escape takes
            // the Cancel path through CancelButton.
            return strRet; 
        }

        /// <summary>
        /// The value was entered
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Only length 0 is rejected. Whitespace-only text is accepted.
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show("No text was entered. Enter some text or click Cancel to abort!", "Invalid Text", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strRet = textBox1.Text;
                // Closed first: Mono leaves the other windows disabled when a modal box is only
                // disposed. Cancel closes through its DialogResult.
                newInputBox.Close();
                newInputBox.Dispose();
            }
        }

        /// <summary>
        /// The input is canceled.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            strRet = string.Empty;
            newInputBox.Dispose();
        }

        // recource handlin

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
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(20, 10);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(310, 20);
            this.textBox1.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(255, 35);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(174, 35);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // InputBox
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(348, 67);
            this.ControlBox = false;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The new Input Box.
        /// </summary>
        private static InputBox newInputBox;

        /// <summary>
        /// The return value holded until dispose.
        /// </summary>
        private static string strRet = "";
    }
}
