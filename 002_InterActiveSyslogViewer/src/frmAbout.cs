/*
 * A fixed dialog showing the product name, the assembly's version and the licence status text,
 * with a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;
using Telvizo.DalteTro.LogViewer;

namespace InterActiveSyslogViewer
{
	/// <summary>
	/// Name, version and licence status.
	/// </summary>
	public class frmAbout : Form
	{
		public frmAbout()
		{
			Text = "About " + Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(340, 130);

			Label lblAbout = new Label();
			// The licence text is read once, when the form is built.
			lblAbout.Text = Application.ProductName + "\r\nVersion " + typeof(frmAbout).Assembly.GetName().Version.ToString() + "\r\n\r\n" + CLicense.GetLicenseStatusAsString();
			lblAbout.SetBounds(12, 12, 316, 76);
			Controls.Add(lblAbout);

			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.DialogResult = DialogResult.OK;
			cmdOK.SetBounds(252, 96, 76, 24);
			Controls.Add(cmdOK);
			AcceptButton = cmdOK;
			// OK is also the cancel button, so Esc closes the dialog too.
			CancelButton = cmdOK;
			CMisc.SetFlatStyleToSystem(Controls);
		}
	}
}
