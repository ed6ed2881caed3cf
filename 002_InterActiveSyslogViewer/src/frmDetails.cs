using System;
using System.Drawing;
using System.Windows.Forms;

namespace InterActiveSyslogViewer
{
	/// <summary>
	/// Shows every column of one grid row, one "Header: value" line each. The row is
	/// iSelectionIndex of DGSyslogView, or of DGDatabaseView when that is the grid handed over;
	/// -1 (a header double-click) shows nothing.
	/// </summary>
	public class frmDetails : Form
	{
		public CustomDataGridView DGSyslogView;
		public CustomDataGridView DGDatabaseView;
		public Form myParentForm;
		public int iSelectionIndex = -1;

		private TextBox txtDetails;

		public frmDetails()
		{
			Text = "Details";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(520, 360);

			txtDetails = new TextBox();
			txtDetails.Multiline = true;
			txtDetails.ReadOnly = true;
			txtDetails.ScrollBars = ScrollBars.Both;
			txtDetails.WordWrap = false;
			txtDetails.SetBounds(8, 8, 504, 310);
			txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(txtDetails);

			Button cmdClose = new Button();
			cmdClose.Text = "Close";
			cmdClose.SetBounds(436, 326, 76, 24);
			cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cmdClose.Click += delegate { Close(); };
			Controls.Add(cmdClose);
			CancelButton = cmdClose;

			Load += new EventHandler(frmDetails_Load);
		}

		/// <summary>
		/// Image cells (the priority icon) have no text and are left out.
		/// </summary>
		private void frmDetails_Load(object sender, EventArgs e)
		{
			DataGridView myGrid = DGSyslogView != null ? (DataGridView)DGSyslogView : DGDatabaseView;
			if (myGrid == null || iSelectionIndex < 0 || iSelectionIndex >= myGrid.Rows.Count)
				return;
			string szOut = "";
			foreach (DataGridViewCell myCell in myGrid.Rows[iSelectionIndex].Cells)
			{
				if (myCell.Value is Image)
					continue;
				DataGridViewColumn myColumn = myGrid.Columns[myCell.ColumnIndex];
				string szName = myColumn.HeaderText != null && myColumn.HeaderText.Length > 0 ? myColumn.HeaderText : myColumn.Name;
				szOut += szName + ": " + Convert.ToString(myCell.Value) + "\r\n";
			}
			txtDetails.Text = szOut;
			txtDetails.Select(0, 0);
		}
	}
}
