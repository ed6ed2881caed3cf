/*
 * Builds a small modal form with a file box, a type list taken from Filter and an encoding list,
 * plus a browse button that opens the standard SaveFileDialog and copies its choice back. The
 * public fields are inputs before ShowDialog and hold the user's choice only after it returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InterActiveSyslogViewer
{
	/// <summary>
	/// A save dialog that also asks for the text encoding (SaveFileDialog is sealed). The user
	/// types or browses for the file, and picks its type from Filter and its encoding.
	/// </summary>
	public class SaveFileDialogWithEncoding
	{
		/// <summary>
		/// "Description|pattern|Description|pattern", as for SaveFileDialog.
		/// </summary>
		public string Filter = "";
		/// <summary>
		/// 1-based index of the chosen Filter entry.
		/// </summary>
		public int FilterIndex = 1;
		public string FileName = "";
		public EncodingType EncodingType = EncodingType.UTF8;

		/// <summary>
		/// The names must stay in EncodingType's order, because the combo index and the enum value
		/// are cast into each other.
		/// </summary>
		private static string[] aEncodingNames = { "ANSI", "Unicode (big endian)", "Unicode (little endian)", "UTF-8", "UTF-8 with preamble" };

		public DialogResult ShowDialog()
		{
			string[] aFilter = Filter.Split('|');
			using (Form myForm = CMisc.NewDialogForm("Save as", new Size(440, 130)))
			{

				TextBox txtFile = new TextBox();
				ComboBox cbType = new ComboBox();
				ComboBox cbEncoding = new ComboBox();
				AddRow(myForm, "File:", txtFile, 12);
				AddRow(myForm, "Type:", cbType, 42);
				AddRow(myForm, "Encoding:", cbEncoding, 72);
				// Widened past AddRow's 200 so the box ends at x 342, just before the browse
				// button at x 346.
				txtFile.Width = 250;
				txtFile.Text = FileName;

				cbType.DropDownStyle = ComboBoxStyle.DropDownList;
				// Filter "Text|*.txt|CSV|*.csv" splits into four parts and adds "Text" and "CSV";
				// a trailing description without a pattern is skipped.
				for (int i = 0; i + 1 < aFilter.Length; i += 2)
					cbType.Items.Add(aFilter[i]);
				// An out-of-range FilterIndex leaves no type selected, and OK then stores
				// FilterIndex 0.
				if (FilterIndex >= 1 && FilterIndex <= cbType.Items.Count)
					cbType.SelectedIndex = FilterIndex - 1;

				cbEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
				cbEncoding.Items.AddRange(aEncodingNames);
				cbEncoding.SelectedIndex = (int)EncodingType;

				Button cmdBrowse = new Button();
				cmdBrowse.Text = "...";
				cmdBrowse.SetBounds(346, 11, 30, 22);
				cmdBrowse.Click += delegate
				{
					using (SaveFileDialog myDialog = new SaveFileDialog())
					{
						myDialog.Filter = Filter;
						myDialog.FilterIndex = cbType.SelectedIndex + 1;
						myDialog.FileName = txtFile.Text;
						if (myDialog.ShowDialog(myForm) == DialogResult.OK)
						{
							txtFile.Text = myDialog.FileName;
							// The standard dialog's FilterIndex is 1-based like this one's, so one
							// is subtracted to get the combo index.
							if (myDialog.FilterIndex >= 1 && myDialog.FilterIndex <= cbType.Items.Count)
								cbType.SelectedIndex = myDialog.FilterIndex - 1;
						}
					}
				};
				myForm.Controls.Add(cmdBrowse);

				Button cmdOK = new Button();
				cmdOK.Text = "OK";
				cmdOK.DialogResult = DialogResult.OK;
				cmdOK.SetBounds(270, 100, 76, 24);
				myForm.Controls.Add(cmdOK);
				Button cmdCancel = new Button();
				cmdCancel.Text = "Cancel";
				cmdCancel.DialogResult = DialogResult.Cancel;
				cmdCancel.SetBounds(354, 100, 76, 24);
				myForm.Controls.Add(cmdCancel);
				myForm.AcceptButton = cmdOK;
				myForm.CancelButton = cmdCancel;
				CMisc.SetFlatStyleToSystem(myForm.Controls);

				// The form is owned by the main window; the fields change only on OK, so Cancel
				// leaves the caller's values.
				DialogResult myRes = myForm.ShowDialog(CMisc.myMainForm);
				if (myRes == DialogResult.OK)
				{
					FileName = txtFile.Text;
					FilterIndex = cbType.SelectedIndex + 1;
					EncodingType = (EncodingType)cbEncoding.SelectedIndex;
				}
				return myRes;
			}
		}

		private static void AddRow(Form myForm, string szLabel, Control myControl, int y)
		{
			Label lblRow = new Label();
			lblRow.Text = szLabel;
			// The label sits 3 pixels lower than its control so the texts line up.
			lblRow.SetBounds(12, y + 3, 76, 20);
			myForm.Controls.Add(lblRow);
			myControl.SetBounds(92, y, 200, 22);
			myForm.Controls.Add(myControl);
		}
	}
}
