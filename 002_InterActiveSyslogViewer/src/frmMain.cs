/*
 * Runs the main window of a syslog viewer. A receiver object delivers raw messages from its own
 * thread, and this form parses, buffers, shows, filters and exports them; a second tab reads
 * stored events over ODBC. Load builds the grid table and its binding before it creates the
 * receiver and wires the receiver's two events, so no message arrives before the table exists.
 * Each message is marshalled onto the UI thread, parsed into a SyslogMsgDetails and appended to
 * aSyslogMsg. FillDataGrid later drains that list into m_dtSyslogLines in one batch, either at
 * once when the draw delay has passed or from tUpdateGrid. Toolbar states follow the receiver's
 * running, paused and busy flags, which TimerButtons polls after each start, stop or pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Telvizo.DalteTro.LogViewer;

namespace InterActiveSyslogViewer
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Same parameter list as the receiver's message event, so ProcessSyslogMessage can call
		/// itself again through Invoke when it is called from the receiver thread.
		/// </summary>
		private delegate void ProcessSyslogMessageCallback(object sender, System.EventArgs e, string szIP, string szSource, string szMessage, int iSyslogCountNum);
		/// <summary>
		/// Lets SyslogReceiverAborted move itself onto the UI thread in the same way.
		/// </summary>
		private delegate void SyslogReceiverAbortedCallback(object sender, System.EventArgs e, string stReason);
		/// <summary>
		/// Created in frmMain_Load after the grid table exists and null before that, which is why
		/// the toolbar methods test it first.
		/// </summary>
		private CSyslogReceiver mySyslogReceiver;
		private System.Windows.Forms.StatusStrip StatusBar;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripStatusLabel lblSpace;
		private System.Windows.Forms.ToolStripStatusLabel lblRunning;
		private System.Windows.Forms.ContextMenuStrip ctxIconTray;
		private System.Windows.Forms.ToolStripMenuItem showSyslogViewerToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem1;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ImageList ILIcons;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		/// <summary>
		/// A second resource manager for this form, kept for the life of the form and used at
		/// runtime for localized texts: status labels, column headers and message box strings.
		/// InitializeComponent's own manager is a local variable there.
		/// </summary>
		private System.ComponentModel.ComponentResourceManager myResources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem runConfigurationClientToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem minToTrayMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem copySelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportSelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem alwaysOnTopToolStripMenuItem;
		private System.Windows.Forms.ImageList ILLevel;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem onlineSupportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem aboutrToolStripMenuItem;
		private System.Windows.Forms.Timer TimerButtons;
		/// <summary>
		/// Save dialog with an encoding choice, shared by both export commands. After it closes,
		/// its FilterIndex picks the text format and its EncodingType picks the bytes written.
		/// </summary>
		private SaveFileDialogWithEncoding SFDiagEvents;
		/// <summary>
		/// Backing table of the live grid, built once in SetMainFormOptions. New messages are
		/// inserted at row 0, so the newest is on top, and the ring buffer in FillDataGrid trims
		/// from the end.
		/// </summary>
		private System.Data.DataTable m_dtSyslogLines;
		/// <summary>
		/// Binds m_dtSyslogLines to DGSyslogView. FillDataGrid turns its change events off during a
		/// batch and resets the bindings once afterwards, so the grid redraws once per batch
		/// instead of once per row.
		/// </summary>
		private System.Windows.Forms.BindingSource m_bsDataGrid;
		private System.Windows.Forms.ToolStripMenuItem mnuClearRead;
		/// <summary>
		/// Parsed messages waiting for the next FillDataGrid. ProcessSyslogMessage appends to it on
		/// the UI thread, and FillDataGrid's finally block clears it, so pending entries are
		/// dropped even when a batch fails.
		/// </summary>
		private System.Collections.ArrayList aSyslogMsg = new System.Collections.ArrayList();
		/// <summary>
		/// Name-to-image lookup built from ILLevel in SetMainFormOptions.
		/// </summary>
		private System.Collections.SortedList m_slPropImages;
		/// <summary>
		/// Millisecond timestamp of the first message since the last redraw, or 0 when nothing is
		/// pending. ProcessSyslogMessage compares it with CMisc.nGridDrawDelay to decide whether to
		/// redraw at once.
		/// </summary>
		private long nLastUpdated = 0;
		private System.Windows.Forms.ContextMenuStrip ctxGridMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem clearReadCheckedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearCompleteViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem copySelectionToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exportSelectionToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exportAllToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel lblRecordCount;
		private System.Windows.Forms.ToolStripStatusLabel lblRecord;
		private System.Windows.Forms.ToolStripStatusLabel lblFillSpace;
		private System.Windows.Forms.ToolStripStatusLabel lblProgress;
		private System.Windows.Forms.ToolStripProgressBar pbData;
		/// <summary>
		/// Running count for the progress bar. InitProgressBar resets it and IncrementProgressBar
		/// advances it.
		/// </summary>
		private int iCurrentProgressValue = 0;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton cmdRefresh;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStrip TSDataBaseView;
		private System.Windows.Forms.ToolStripButton cmdRefreshDB;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel lblSystemDSN;
		private System.Windows.Forms.ToolStripTextBox txtSystemDSN;
		private System.Windows.Forms.ToolStripLabel lblUSerName;
		private System.Windows.Forms.ToolStripTextBox txtUsername;
		private System.Windows.Forms.ToolStripLabel lblPassword;
		private System.Windows.Forms.ToolStripTextBox txtPassword;
		private System.Windows.Forms.ToolStripButton cmdSavePass;
		private System.Windows.Forms.ToolStripTextBox txtLimitRecords;
		private System.Windows.Forms.ToolStripButton cmdOdbcAdmin;
		private System.Windows.Forms.ToolStripLabel lblLimitRecords;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.TabControl TBSyslogPages;
		private System.Windows.Forms.TabPage tpDatabase;
		private System.Windows.Forms.TabPage tpLiveSyslog;
		private System.Windows.Forms.ToolStrip tsFilter;
		private System.Windows.Forms.ToolStripLabel lblSearch;
		private System.Windows.Forms.ToolStripTextBox txtSearch;
		private System.Windows.Forms.ToolStripLabel lblFacility;
		private System.Windows.Forms.ToolStripComboBox cbFacilities;
		private System.Windows.Forms.ToolStripLabel lblPriority;
		private System.Windows.Forms.ToolStripComboBox cbPriorities;
		private System.Windows.Forms.ToolStripButton cmdHighlight;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton cmdResetFilters;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripLabel lblFilterPriority;
		private System.Windows.Forms.ToolStripComboBox cbPriority;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripLabel lblFilterFacility;
		private System.Windows.Forms.ToolStripComboBox cbFacility;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripLabel lblFilterSource;
		private System.Windows.Forms.ToolStripComboBox cbSource;
		private System.Windows.Forms.ToolStripStatusLabel lblLicenseStatus;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStrip tsFiltering;
		private System.Windows.Forms.ToolStripLabel lblFiltering;
		private System.Windows.Forms.ToolStripLabel lblDebugFilter;
		private System.Windows.Forms.ToolStripTextBox txtMessageFilter;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		/// <summary>
		/// Its interval is set in InitializeComponent to 300000 ms, which is five minutes.
		/// SetToolBarButtons enables it while running without a license or trial, and its first
		/// tick stops the receiver.
		/// </summary>
		private System.Windows.Forms.Timer tTrialEnd;
		private System.Windows.Forms.ToolStripMenuItem viewDetailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		/// <summary>
		/// Public, so code outside the form can reach the tray icon.
		/// </summary>
		public System.Windows.Forms.NotifyIcon myIconTray;
		/// <summary>
		/// Batches grid redraws. FormStartups sets its interval from CMisc.nGridDrawDelay, and each
		/// message that does not redraw at once enables it.
		/// </summary>
		private System.Windows.Forms.Timer tUpdateGrid;
		private System.Windows.Forms.ToolStrip MainTBS;
		private System.Windows.Forms.ToolStripButton cmdStart;
		private System.Windows.Forms.ToolStripButton cmdStop;
		private System.Windows.Forms.ToolStripButton cmdPause;
		private System.Windows.Forms.ToolStripSeparator tss2;
		private System.Windows.Forms.ToolStripLabel lblPort;
		private System.Windows.Forms.ToolStripTextBox txtPort;
		private System.Windows.Forms.ToolStripSeparator tss1;
		private System.Windows.Forms.ToolStripLabel lblEncoding;
		private System.Windows.Forms.ToolStripComboBox cbEncoding;
		private System.Windows.Forms.ToolStripSeparator tss3;
		private System.Windows.Forms.ToolStripButton cmdClearRead;
		private System.Windows.Forms.ToolStripButton cmdClear;
		private System.Windows.Forms.ToolStripSeparator tss4;
		private System.Windows.Forms.ToolStripButton cmdCopySel;
		private System.Windows.Forms.ToolStripButton cmdExportSel;
		private System.Windows.Forms.ToolStripButton cmdExportAll;
		/// <summary>
		/// Grid for database rows. Its columns come from the query result and take their width and
		/// style from the live grid after each refresh.
		/// </summary>
		private CustomDataGridView DGDatabaseView;
		/// <summary>
		/// Live grid. SetMainFormOptions clears its designer columns and replaces them with columns
		/// generated from m_dtSyslogLines, so every lookup by column name uses the table's column
		/// names.
		/// </summary>
		private CustomDataGridView DGSyslogView;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Read;
		private System.Windows.Forms.DataGridViewImageColumn Category;
		private System.Windows.Forms.DataGridViewTextBoxColumn Priority;
		private System.Windows.Forms.DataGridViewTextBoxColumn Facility;
		private System.Windows.Forms.DataGridViewTextBoxColumn DateTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn Source;
		private System.Windows.Forms.DataGridViewTextBoxColumn RealSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;
		/// <summary>
		/// Builds the designer controls, then creates the export dialog, which InitializeComponent
		/// does not create.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			if (this.SFDiagEvents == null)
				this.SFDiagEvents = new SaveFileDialogWithEncoding();
		}
		/// <summary>
		/// Stores the client size only in the Normal state, so a maximized or minimized size never
		/// becomes the saved restore size. The designer's ClientSize binding also writes to this
		/// setting whenever the size changes.
		/// </summary>
		private void frmMain_ResizeEnd(object sender, System.EventArgs e)
		{
			if ( this.WindowState == System.Windows.Forms.FormWindowState.Normal )
				Properties.Settings.Default.frmMain_Size = this.ClientSize;
		}
		/// <summary>
		/// Keeps the saved window state in step whenever the client size changes, which includes
		/// maximize, minimize and restore. The write is skipped when the value is already the same.
		/// </summary>
		private void frmMain_ClientSizeChanged(object sender, System.EventArgs e)
		{
			if ( this.WindowState != Properties.Settings.Default.frmMain_WindowState)
				Properties.Settings.Default.frmMain_WindowState = this.WindowState;
		}
		/// <summary>
		/// The startup order matters. FormStartups fills the toolbar controls from settings, and
		/// SetMainFormOptions loads licenses and builds m_dtSyslogLines and its binding. Only then
		/// is the receiver created and wired, and command-line parameters run last because they may
		/// overwrite the saved port and start listening.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			CMisc.SetFlatStyleToSystem(this.Controls);
			// Stores this form in a static field of CMisc, where other code can reach it.
			CMisc.myMainForm = this;
			// Runs before SetMainFormOptions, which loads licenses and reads the CLicense flags.
			CLicense.InitLicenseSettings();
			FormStartups();
			this.SetMainFormOptions();
			mySyslogReceiver = new CSyslogReceiver();
			mySyslogReceiver.ProcessSyslogMessage += new SyslogReceiverProcessSyslogMessage(this.ProcessSyslogMessage);
			mySyslogReceiver.SyslogReceiverAborted += new SyslogReceiverAborted(this.SyslogReceiverAborted);
			// Sets the toolbar from the new receiver's state before any automatic start.
			SetToolBarButtons();

			this.ProcessCommandLineParams();
		}
		/// <summary>
		/// Applies options that were parsed into CMisc elsewhere. A custom port only fills the port
		/// box, and it takes effect because cmdStart_Click reads that box.
		/// </summary>
		private void ProcessCommandLineParams()
		{
			if (CMisc.bUseCustomPort)
				txtPort.Text = CMisc.nUseCustomPort.ToString();

			if (CMisc.bWindowPos)
			{
				// The window rectangle is given as two corners, so width and height are their
				// differences: corners (100,50) and (900,650) give an 800 by 600 window at
				// (100,50).
				this.Location = new System.Drawing.Point(CMisc.nX1,CMisc.nY1);
				this.Size = new System.Drawing.Size(CMisc.nX2 - CMisc.nX1,CMisc.nY2 - CMisc.nY1);
			}
			
			// Listening starts automatically when either the command line or the saved setting
			// asks for it. cmdStart_Click is called with null arguments, which it does not read.
			if (CMisc.bAutoStart || Properties.Settings.Default.nAutoStartSyslogServer ==1)
				cmdStart_Click(null,null);
		}
		/// <summary>
		/// Maps the receiver state to the toolbar in priority order. Busy disables start, stop,
		/// pause, port and encoding; running allows only stop and pause; paused allows start and
		/// stop; stopped allows start and editing of port and encoding. Port and encoding stay
		/// locked unless the receiver is stopped, because cmdStart_Click applies them only when
		/// starting. With no receiver, only the running label is updated.
		/// </summary>
		private void SetToolBarButtons()
		{
			if (mySyslogReceiver != null)
			{
				if (mySyslogReceiver.GetThreadBusy())
				{
					cmdStart.Enabled = false;
					cmdStop.Enabled = false;
					cmdPause.Enabled = false;
					lblPort.Enabled = false;
					txtPort.Enabled = false;
					lblEncoding.Enabled = false;
					cbEncoding.Enabled = false;
				}
				else
				{
					if (mySyslogReceiver.GetRunning())
					{
						cmdStart.Enabled = false;
						cmdStop.Enabled = true;
						cmdPause.Enabled = true;
						lblPort.Enabled = false;
						txtPort.Enabled = false;
						lblEncoding.Enabled = false;
						cbEncoding.Enabled = false;
						// The stop timer is enabled only in the running branch and only when
						// neither a license nor a trial is active.
						if (CLicense.bLicensed == false && CLicense.bTrial == false)
						{
							tTrialEnd.Enabled = true; //if demo run too long disable syslog server
						}
					}
					else if (mySyslogReceiver.GetPaused())
					{
						cmdStart.Enabled = true;
						cmdStop.Enabled =  true;
						cmdPause.Enabled = false;
						lblPort.Enabled = false;
						txtPort.Enabled = false;
						lblEncoding.Enabled = false;
						cbEncoding.Enabled = false;
					}
					else //stopped
					{
						cmdStart.Enabled = true;
						cmdStop.Enabled = false;
						cmdPause.Enabled = false;
						lblPort.Enabled = true;
						txtPort.Enabled = true;
						lblEncoding.Enabled = true;
						cbEncoding.Enabled = true;
					}
				}
			}
			SetRunningLabel();
		}
		/// <summary>
		/// Shows a coloured ball and a text for the receiver state. When running, the port the
		/// receiver reports is appended, giving the localized running text plus " 514" for port
		/// 514. The grey ball and the Unknown text remain only while no receiver exists.
		/// </summary>
		private void SetRunningLabel()
		{
			Image myImg = Properties.Resources.bullet_ball_grey; //assume unknown, should never happen
			string szText = "Unknown"; //should never happen
			if (mySyslogReceiver != null)
			{
				if (mySyslogReceiver.GetRunning())
				{
					myImg = Properties.Resources.bullet_ball_green;
					szText = this.myResources.GetString("lblRunning_running") + " " + mySyslogReceiver.GetSyslogPort().ToString();
				}
				else if (mySyslogReceiver.GetPaused())
				{
					myImg = Properties.Resources.bullet_ball_yellow;
					szText = this.myResources.GetString("lblRunning_paused");
				}
				else
				{
					myImg = Properties.Resources.bullet_ball_red;
					szText = this.myResources.GetString("lblRunning_stopped");
				}
			}
			lblRunning.Image = myImg;
			lblRunning.Text = szText;
		}
		/// <summary>
		/// Shows or hides the tray icon and the minimize-to-tray menu entry together from one
		/// setting. frmMain_FormClosing reads the same setting to choose between hiding and
		/// quitting.
		/// </summary>
		public void SetTrayIcon()
		{
			if (Properties.Settings.Default.nEnableTrayIcon)
			{
				myIconTray.Visible = true;
				minToTrayMenuItem2.Visible = true;
			}
			else
			{
				myIconTray.Visible = false;
				minToTrayMenuItem2.Visible = false;
			}
		}
		/// <summary>
		/// Loads saved toolbar values and fills the filter lists. Any exception ends the remaining
		/// steps and is reported through CMisc.HandleException.
		/// </summary>
		private void FormStartups()
		{
			try
			{
				CMisc.InitErrorLog();
				// Redraw batching interval; ProcessSyslogMessage uses the same value to decide
				// when to redraw at once.
				tUpdateGrid.Interval = CMisc.nGridDrawDelay;
				// A saved index outside the five designer entries throws here, and the catch then
				// skips every later startup step.
				cbEncoding.SelectedIndex = Properties.Settings.Default.nLastEncoding;
				txtPort.Text = Properties.Settings.Default.nLastSyslogPort.ToString();
				txtLimitRecords.Text = Properties.Settings.Default.nLimitRecords.ToString();
				
				txtSystemDSN.Text = Properties.Settings.Default.szSystemDSN;
				txtUsername.Text = Properties.Settings.Default.szDbUsername;
				txtPassword.Text = Properties.Settings.Default.szDbPassword;
				if (Properties.Settings.Default.nSavePassword == 1)
					cmdSavePass.Checked = true;
				else
					cmdSavePass.Checked = false;
				
				// Called with null arguments only to set the button image that matches the
				// restored check state.
				cmdSavePass_Click(null,null);
				// Applies TopMost from the menu check, which InitializeComponent took from the
				// saved setting.
				alwaysOnTopToolStripMenuItem_Click(null,null);

				//look for optional name change
				string szCustomTitle = myResources.GetString("frmMain_Titel");
				// A non-empty localized title replaces the window caption; a missing or empty
				// resource keeps the designer caption.
				if (szCustomTitle != null && szCustomTitle.Length > 0)
					this.Text = myResources.GetString("frmMain_Titel");

				// The database tab's lists get a "--" entry at index 0, which means no filter;
				// cmdHighlight_Click maps "--" to an empty string. The designer items are replaced
				// by the CMisc name arrays.
				cbPriorities.Items.Clear();
				cbPriorities.Items.Add("--");
				cbPriorities.SelectedIndex = 0;
				foreach (string szName in CMisc.SyslogPriorityText)
				{
					cbPriorities.Items.Add(szName);
				}

				cbFacilities.Items.Clear();
				cbFacilities.Items.Add("--");
				cbFacilities.SelectedIndex = 0;
				foreach (string szName in CMisc.SyslogFacilityText)
				{
					cbFacilities.Items.Add(szName);
				}

				// The database filter bar stays hidden until a refresh returns rows.
				tsFilter.Visible = false;

				// Each live filter starts with one entry whose text begins with "---", which
				// CheckFiltering reads as unset. Setting SelectedIndex raises CheckFiltering,
				// which does nothing yet because the grid has no data source until
				// SetMainFormOptions.
				cbPriority.Items.Clear();
				cbPriority.Items.Add("--- All Priorities ---");
				cbPriority.SelectedIndex = 0;
					
				cbFacility.Items.Clear();
				cbFacility.Items.Add("--- All Facilities ---");
				cbFacility.SelectedIndex = 0;

				cbSource.Items.Clear();
				cbSource.Items.Add("--- All Sources ---");
				cbSource.SelectedIndex = 0;

				// Called directly so the record count labels match the tab that is selected at
				// start.
				TBSyslogPages_SelectedIndexChanged(null, null);

				myIconTray.Icon = this.Icon;
			}
			catch (Exception ex)
			{
				CMisc.HandleException("FormStartups",ex);
			}

		}
		/// <summary>
		/// Rebuilds the RowFilter of the table's DefaultView from all four filter controls at once.
		/// Unset controls add no term, and with none set the filter is empty and every row shows. A
		/// priority P plus the message text abc gives: Priority = 'P' AND Message LIKE '%abc%'. The
		/// filter stays on the view, so rows added later are filtered too. In the message text the
		/// LIKE wildcards *, % and the brackets are wrapped in [ ], so they match literally.
		/// </summary>
		private void CheckFiltering()
		{
			// The grid is disabled and its layout suspended while the RowFilter changes, and the
			// finally block always undoes both.
			this.Cursor = Cursors.WaitCursor;
			DGSyslogView.Enabled = false;
			DGSyslogView.SuspendLayout();
			try
			{
				bool bDebugFilter = false;
				bool bPriority = true;
				bool bFacility = true;
				bool bSource = true;

				// Entries beginning with "---" mark a list as unset, so no term is added for it.
				if (cbPriority.Text.StartsWith("---"))
					bPriority = false;
				if (cbFacility.Text.StartsWith("---"))
					bFacility = false;
				if (cbSource.Text.StartsWith("---"))
					bSource = false;
				if (txtMessageFilter.Text.Length > 0)
					bDebugFilter = true;

				// There is nothing to filter before SetMainFormOptions binds the table.
				if (DGSyslogView.DataSource != null)
				{
					string szFilterBit = "";

					// Reaches the table through the BindingSource. The filter is set on the
					// table's DefaultView, which is the list the BindingSource shows.
					System.Data.DataTable myDT = (System.Data.DataTable)((System.Windows.Forms.BindingSource)DGSyslogView.DataSource).DataSource;
					
					// Single quotes are doubled, so a value O'Brien is written as 'O''Brien'
					// inside the expression.
					if (bPriority)
						szFilterBit += (szFilterBit.Length >0 ? " AND " : "") +  "Priority = '" + cbPriority.Text.Replace("'", "''") + "'";
					
					if (bFacility)
						szFilterBit += (szFilterBit.Length >0 ? " AND " : "") +  "Facility = '" + cbFacility.Text.Replace("'", "''") + "'";
					
					if (bSource)
						szFilterBit += (szFilterBit.Length >0 ? " AND " : "") +  "Source = '" + cbSource.Text.Replace("'", "''") + "'";
					
					if (bDebugFilter)
						szFilterBit += (szFilterBit.Length >0 ? " AND " : "") +  "Message LIKE '%" + System.Text.RegularExpressions.Regex.Replace(txtMessageFilter.Text.Replace("'", "''"), @"[*%\[\]]", "[$0]") + "%'";
					
					myDT.DefaultView.RowFilter = szFilterBit;
				}
			}
			catch (Exception ex)
			{
				CMisc.HandleException("CheckFiltering frmMain",ex);
			}
			finally
			{
				DGSyslogView.ResumeLayout();
				DGSyslogView.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Each filter control change rebuilds the whole filter rather than adding one term to it.
		/// </summary>
		private void cbPriority_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckFiltering();
		}

		private void cbFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckFiltering();
		}

		private void cbSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckFiltering();
		}
		/// <summary>
		/// Runs on every key release, so the filter follows typing one letter at a time.
		/// </summary>
		private void txtMessageFilter_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckFiltering();
		}

		/// <summary>
		/// Adds each distinct value once. The lists only grow as new values appear; clearing grid
		/// rows does not remove entries.
		/// </summary>
		private void CheckAndAddPriority(string szPriority)
		{
			if (!cbPriority.Items.Contains(szPriority) )
			{
				cbPriority.Items.Add(szPriority);
			}
		}
		private void CheckAndAddFacility(string szFacility)
		{
			if (!cbFacility.Items.Contains(szFacility) )
			{
				cbFacility.Items.Add(szFacility);
			}
		}
		private void CheckAndAddSource(string szSource)
		{
			if (!cbSource.Items.Contains(szSource) )
			{
				cbSource.Items.Add(szSource);
			}
		}
		/// <summary>
		/// Called by the receiver when listening ends unexpectedly. From another thread it runs
		/// itself again through Invoke, which waits until the message box closes, and a failed
		/// hand-off is written to the error log instead of being thrown back to the receiver.
		/// </summary>
		private void SyslogReceiverAborted(object pSender, System.EventArgs e, string szReason)
		{
			try
			{
				// InvokeRequired is tested on the grid, which belongs to the form's UI thread.
				if (this.DGSyslogView.InvokeRequired)
				{
					SyslogReceiverAbortedCallback myCB = new SyslogReceiverAbortedCallback(this.SyslogReceiverAborted);
					this.Invoke(myCB, new Object[] {pSender, e, szReason} );
				}
				else
				{
					CMisc.MyMessageBox(this, this.myResources.GetString("szSyslogUnexStopped"), this.myResources.GetString("szSyslogUnexStoppedFull") + szReason, false, "", MessageBoxIcon.Error, MoreModes.Link); 
				}
			}
			catch (Exception ex)
			{
				CMisc.WriteError(Thread.CurrentThread.Name, "SyslogReceiverAborted", "Invoke failed with Exception: " + ex.ToString());
			}
		}
		/// <summary>
		/// Turns one raw message into a SyslogMsgDetails and queues it; it never writes to the grid
		/// directly. Parsing reads the PRI first; a version digit after it then selects the RFC
		/// 5424 path, otherwise the BSD date, host and optional RealSource are tried. Without a
		/// PRI, facility and priority become -1 (or local0 and notice when the brackets hold no
		/// number) and the text stays whole.
		/// </summary>
		private void ProcessSyslogMessage(object sender, System.EventArgs e, string szIP, string szSource, string szMessage, int iSyslogCountNum)
		{
			try
			{
				if (this.DGSyslogView.InvokeRequired)
				{
					ProcessSyslogMessageCallback myCB = new ProcessSyslogMessageCallback(this.ProcessSyslogMessage);
					this.Invoke(myCB, new Object[] {sender, e, szIP,szSource, szMessage, iSyslogCountNum} );
				}
				else
				{
					// Handles pending window messages before this one, which can run other
					// handlers in the middle of this call.
					System.Windows.Forms.Application.DoEvents(); // hoping kills the popup issue
					try
					{
						// Starts the batch clock with the first message after a redraw.
						if (nLastUpdated == 0)
							nLastUpdated = ( System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) ;
						
						SyslogMsgDetails myNewSyslogMessage = new SyslogMsgDetails(  );

						myNewSyslogMessage.myDateTime = System.DateTime.Now; //initial Time in case we cant get the given time
						myNewSyslogMessage.clBackColor = System.Drawing.Color.White;
						myNewSyslogMessage.iSyslogCountNum = iSyslogCountNum;
						// These defaults are always overwritten by
						// ParseSyslogFacilityAndPriority's out parameters, whatever it returns.
						myNewSyslogMessage.iFacility = (int)SyslogFacilities.LOG_LOCAL0;
						myNewSyslogMessage.iProirity = (int)SyslogPriorities.LOG_NOTICE;
						myNewSyslogMessage.szRealSource = "";
						// The source the receiver passed stays unless a hostname is parsed from
						// the header.
						myNewSyslogMessage.szSource = szSource;
						myNewSyslogMessage.szFinalMessage = szMessage;

						// start of syslog v2 addons
						myNewSyslogMessage.iSyslogVersion = 0;
						// The RFC 5424 fields stay empty for BSD messages and for messages without
						// a PRI.
						myNewSyslogMessage.szSyslogAppname = "";
						myNewSyslogMessage.szSyslogProcID = "";
						myNewSyslogMessage.szSyslogMSGID ="";
						myNewSyslogMessage.szSyslogStructData ="";
						myNewSyslogMessage.szSyslogSyslogTag ="";

						//first parse for a syslog facility and priority code number (optional)
						if (ParseSyslogFacilityAndPriority(myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.iFacility, out myNewSyslogMessage.iProirity))
						{
							//try to parse a Syslog Version
							// if it parses, its RFC5424
							if ( extractRFC5424SyslogVersion( myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.iSyslogVersion ) )
							{
								//its RFC5424, extract in order
								if( ! ( 
									extractRFC5424TimeStamp( 
										myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.myDateTime) &&
									extractRFC5424Hostname(
										myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szSource) &&
									extractRFC5424AppName(
										myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szSyslogAppname) &&
									extractRFC5424ProcID(
										myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szSyslogProcID) ) )
								{
									//its not RFC5424 so do not try anymore
								}
								else
								{
									//we still care about these
									if ( extractRFC5424MSGID(
										myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szFinalMessage,
										out myNewSyslogMessage.szSyslogMSGID ) )
									{
										// Structured data is read only after a MSGID was read. A
										// "-" gives an empty string.
										extractRFC5424StructData(
											myNewSyslogMessage.szFinalMessage,
											out myNewSyslogMessage.szFinalMessage,
											out myNewSyslogMessage.szSyslogStructData );
									}

									// Reached only when timestamp, hostname, app name and proc id
									// all parsed. Builds a BSD-style tag from them: app "sshd"
									// with proc id "42" gives "sshd[42]", and with no proc id just
									// "sshd".
									myNewSyslogMessage.szSyslogSyslogTag =
										myNewSyslogMessage.szSyslogAppname;
									if ( myNewSyslogMessage.szSyslogProcID.Length > 0 )
										myNewSyslogMessage.szSyslogSyslogTag +=
											"[" + myNewSyslogMessage.szSyslogProcID + "]";
								}
							}
							else if (ParseSyslogDateTime(myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.myDateTime) && ParseSyslogSource(myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szSource))
							{
								// Cuts an embedded RealSource:"..." marker out of the text when
								// there is one; without one, RealSource stays empty.
								ParseSyslogRealSource(myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szFinalMessage, out myNewSyslogMessage.szRealSource);
							}
						}
						// The colour stored here alternates by message counter. FillDataGrid reads
						// it back only to keep LightYellow rows, and recolours the other shown
						// rows by their position.
						if (Properties.Settings.Default.nCycleRowColors == 1)
						{
							if ( myNewSyslogMessage.iSyslogCountNum % 2 == 0 )
							{
								myNewSyslogMessage.clBackColor = System.Drawing.SystemColors.ControlLight;
							}
							else
							{
								myNewSyslogMessage.clBackColor = System.Drawing.SystemColors.ControlLightLight;
							}
						}

						//if the license helper is available - check licensing (bug:515)
						if (CLicense.LicenseHelper != null && CLicense.LicenseHelper.CheckAndAddEntry(szIP)== false)
						{
							// A message the license helper refuses is still queued, but with a
							// yellow background and its text replaced by a notice that names the
							// sender IP and the limit.
							myNewSyslogMessage.clBackColor = System.Drawing.Color.LightYellow;
							myNewSyslogMessage.szFinalMessage =
								"Failed to accept syslog message from " + szIP +
								", license limit (" +
                                CLicense.LicenseHelper.GetMaxLicenses().ToString() +
								") hit!";
						}
						//save output in memory holder
						this.aSyslogMsg.Add(myNewSyslogMessage);
					}
					catch (Exception exp)
					{
							// Any parse exception is written to the debug log, and the message is
							// not queued, but the redraw check below still runs.
							CMisc.WriteDebug(Thread.CurrentThread.Name, "CSyslogReceiver", "Exception caught in ProcessSyslogMessage: " + exp.ToString() + "\r\n");
					}

					//timed visibility! if we didnt update within the grid draw delay, do it now!
					if ( ( (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - nLastUpdated ) > CMisc.nGridDrawDelay)
					{
						// More than nGridDrawDelay ms have passed since the batch started, so it
						// redraws now and restarts the clock. With a 500 ms delay, a message 600
						// ms after the first of a batch flushes everything pending, while one at
						// 300 ms only enables tUpdateGrid.
						tUpdateGrid.Enabled = false;
						nLastUpdated = 0;
						FillDataGrid();
					}
					else //Do this check anyway
					{
						// The timer makes sure the batch is drawn even if no further message
						// arrives.
						tUpdateGrid.Enabled = true;
					}
					
				}
			}
			catch (Exception ex)
			{
				// A failure to marshal the call is logged with the receiver's message counter.
				CMisc.WriteError(Thread.CurrentThread.Name, "ProcessSyslogMessage", "Invoke for SyslogMessageNum " + iSyslogCountNum.ToString() + " failed with Exception: " + ex.ToString());
			}
		}
		/// <summary>
		/// Moves all pending messages into m_dtSyslogLines in one pass, keeps the user's selection
		/// on the same messages, trims the table to the buffer size and recolours the rows. Change
		/// events are off while rows are added, and the grid is reset once in the finally block,
		/// which also clears aSyslogMsg.
		/// </summary>
		private void FillDataGrid() //this _will_ execute faster if we can write a ProcessSyslogMessage(SyslogMsgDetails[] mySyslogDetails)
		{

			int iCount = this.aSyslogMsg.Count;
			// With nothing pending, for example on a timer tick right after an immediate redraw,
			// the grid and selection stay untouched.
			if (iCount == 0)
			{
				return;
			}
			int iRows = 0;
			//highlight selected row/rows stuff
			int iSelectLower = 0;
			int iSelectUpper = 0;
			int iSelPos = 0;
			// The selection is remembered as top and bottom indexes and shifted down afterwards by
			// the new rows the filter shows, since each of them pushes the shown rows down by one.
			if (this.DGSyslogView.SelectedRows.Count >0 )
			{
				// SelectedRows order does not follow row index, so the two ends are swapped when
				// needed to put the smaller index in iSelectUpper.
				iSelectUpper = this.DGSyslogView.SelectedRows[0].Index;
				iSelectLower = this.DGSyslogView.SelectedRows[this.DGSyslogView.SelectedRows.Count-1].Index;
				
				if (iSelectUpper > iSelectLower)
				{
					iSelectUpper = iSelectLower;
					iSelectLower = this.DGSyslogView.SelectedRows[0].Index;
				}
				// The first visible row, used after the batch so the view does not jump.
				iSelPos = this.DGSyslogView.FirstDisplayedScrollingRowIndex;
			}
			// Focus is remembered because disabling the grid takes it away.
			bool bHasFocus = DGSyslogView.Focused;
			try
			{
				// Reversing and then looping from the end inserts the oldest pending message
				// first. Pending m1, m2, m3 become m3, m2, m1 after Reverse; the loop takes m1,
				// then m2, then m3, and each InsertAt(0) leaves m3 on top.
				aSyslogMsg.Reverse();

				DGSyslogView.Enabled = false;
				DGSyslogView.SuspendLayout();
				this.m_bsDataGrid.RaiseListChangedEvents = false;
			
				for (int i = iCount -1; i >= 0; i--)
				{
					//Populate messages from bottom up for inserting at top
					DataRow myRow = m_dtSyslogLines.NewRow();
					
					iRows += 1; //progress bar should operate on inserted, not processed
					SyslogMsgDetails mySyslogDetails = (SyslogMsgDetails) aSyslogMsg[i];
					// The Color column keeps the colour for each message for the recolour pass and
					// is hidden in the grid.
					myRow["Color"] = mySyslogDetails.clBackColor;
					myRow["Num"] = mySyslogDetails.iSyslogCountNum;
					myRow["Read"] = false;
					myRow["DateTime"] = mySyslogDetails.myDateTime;
					// Facility and priority are stored as display strings, which the live filters,
					// copy and export compare and print.
					myRow["Facility"] = CMisc.GetSyslogFacilityString(
						(SyslogFacilities) mySyslogDetails.iFacility);
					myRow["Priority"] = CMisc.GetSyslogPriorityString(
						(SyslogPriorities) mySyslogDetails.iProirity);
					myRow["Source"] = mySyslogDetails.szSource;
					myRow["RealSource"] = mySyslogDetails.szRealSource;
					myRow["Message"] = mySyslogDetails.szFinalMessage;
					// Picks the level icon from ILLevel by priority: debug gives Verbose, info and
					// notice give Information, and emergency, alert and critical give Critical. A
					// value that matches no case leaves Category empty.
					switch ( (SyslogPriorities) mySyslogDetails.iProirity )
					{
					case SyslogPriorities.LOG_DEBUG:
						myRow["Category"] = this.ILLevel.Images["Verbose"];
						break;
					case SyslogPriorities.LOG_INFO:
						myRow["Category"] = this.ILLevel.Images["Information"];
						break;
					case SyslogPriorities.LOG_NOTICE:
						myRow["Category"] = this.ILLevel.Images["Information"];
						break;
					case SyslogPriorities.LOG_WARNING:
						myRow["Category"] = this.ILLevel.Images["Warning"];
						break;
					case SyslogPriorities.LOG_ERR:
						myRow["Category"] = this.ILLevel.Images["Error"];
						break;
					case SyslogPriorities.LOG_EMERG:
					case SyslogPriorities.LOG_ALERT:
					case SyslogPriorities.LOG_CRIT:
						myRow["Category"] = this.ILLevel.Images["Critical"];
						break;
					case SyslogPriorities.LOG_UNKNOWN:
						myRow["Category"] = this.ILLevel.Images["unknown"];
						break;
					}
					this.m_dtSyslogLines.Rows.InsertAt(myRow, 0);
					
					//new filtering list detection
					if (((string)myRow["Facility"]).Length > 0)
						CheckAndAddFacility((string)myRow["Facility"]);
					// Empty values are not offered as filter choices.
					if (((string)myRow["Priority"]).Length > 0)
						CheckAndAddPriority((string)myRow["Priority"]);
					if (((string)myRow["Source"]).Length > 0)
						CheckAndAddSource((string)myRow["Source"]);

				}
				// The grid still holds the rows from before the batch.
				iCount = m_dtSyslogLines.DefaultView.Count - DGSyslogView.Rows.Count;

				//Do ring buffer, new msgs in 0, oldest msgs at end get destroyed
				while (Properties.Settings.Default.nMessageBufferSize > 0 &&
					m_dtSyslogLines.Rows.Count > Properties.Settings.Default.nMessageBufferSize)
					m_dtSyslogLines.Rows.RemoveAt(m_dtSyslogLines.Rows.Count - 1); //removes the "oldest" message from the bottom
			}
			catch (Exception exp)
			{
				CMisc.WriteDebug(Thread.CurrentThread.Name, "frmMain", "Exception caught in FillDataGrid: " + exp.ToString() + "\r\n");
			}
			finally
			{
				// Cleared here so a failed batch is not tried again on the next call.
				aSyslogMsg.Clear();
				this.m_bsDataGrid.RaiseListChangedEvents = true;
				// One reset after events are back on makes the grid pick up all inserted and
				// removed rows at once.
				this.m_bsDataGrid.ResetBindings(false);

				//alternating colors code
				if ( Properties.Settings.Default.nCycleRowColors == 1 && DGSyslogView.Rows.Count > 0 )
				{
					// Recolours by grid position, so the stripes stay even after filtering or
					// removal, while LightYellow rows keep their colour. Selections are cleared
					// here, except row 0 when the old selection started at the top, and are set
					// again below.
					for (int ib = 0; ib < DGSyslogView.Rows.Count ; ib++)
					{
						//lose the highlights unless theres only one row visible
						if (iSelectUpper > 0 || ib > 0)
							DGSyslogView.Rows[ib].Selected = false;
						if ((System.Drawing.Color)DGSyslogView.Rows[ib].Cells["Color"].Value != System.Drawing.Color.LightYellow)
						{
							if ((ib % 2) == 0)
							{
								this.DGSyslogView.Rows[ib].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
							}
							else
							{
								this.DGSyslogView.Rows[ib].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
							}
						}
						else
						{
							this.DGSyslogView.Rows[ib].DefaultCellStyle.BackColor = (System.Drawing.Color)DGSyslogView.Rows[ib].Cells["Color"].Value;
						}
					}
				}
				try
				{
				//update DGSV scrolly select if select isnt -1 or 0 ("none" or top these are normal)
				if (iSelectUpper > 0)
				{
					// With a single row left, that row is selected and the view scrolls to the
					// top.
					if (DGSyslogView.Rows.Count == 1)
					{
						iSelPos = 0;
						iSelectUpper = 0;
						iSelectLower = iSelectUpper;
					}
					else if (iSelectUpper + iCount >= DGSyslogView.Rows.Count)
					{
						// The shifted selection would pass the end, so the last row is selected
						// and shown instead.
						iSelectUpper = DGSyslogView.Rows.Count - 1;
						iSelectLower = iSelectUpper;
						iSelPos = DGSyslogView.Rows.Count - 1;
					}
					else
					{
						// Shifts by the number of newly shown rows: rows 5 to 7 selected plus 3
						// new visible messages gives rows 8 to 10.
						iSelectUpper = iSelectUpper + iCount;
						iSelectLower = iSelectLower + iCount;

						// Make sure the selected row is still visible. Mono keeps the scroll position
						// from before a filter that left fewer rows.
						if (iSelPos >= DGSyslogView.Rows.Count || !DGSyslogView.Rows[iSelPos].Cells[1].Displayed)
							iSelPos = iSelectUpper;
						if (iSelectUpper > 0)
							iSelPos++;
					}
					if (iSelPos >= 0)
						this.DGSyslogView.FirstDisplayedScrollingRowIndex = iSelPos;
					// Bounded by Rows.Count, so a range that ran past the end after trimming
					// selects only rows that exist.
					for (int ib = iSelectUpper; ib <= iSelectLower && ib < DGSyslogView.Rows.Count; ib++)
					{
						this.DGSyslogView.Rows[ib].Selected = true;
					}
				}
				}
				catch (Exception exp)
				{
					CMisc.WriteDebug(Thread.CurrentThread.Name, "frmMain", "Exception caught in FillDataGrid #2: " + exp.ToString() + "\r\n");
				}
				DGSyslogView.Enabled = true;
				DGSyslogView.ResumeLayout();
				if (bHasFocus)
					DGSyslogView.Focus();
			}
		}
		/// <summary>
		/// Takes one or more [...] elements, whose quoted values may hold spaces and an escaped ],
		/// and the space after them; a "-" goes as a header field does.
		/// </summary>
		private bool extractRFC5424StructData( string szMessage, out string szOut, out string szStructData )
		{
			// Example: [meta seq="3" note="a ] b"] hello gives the whole bracketed element and
			// leaves hello, because a ] inside quotes does not end the element. Text that does not
			// start with [ goes to extractRFC5424Field.
			System.Text.RegularExpressions.Match myMatch = System.Text.RegularExpressions.Regex.Match(szMessage, @"^((\[([^""\]]|""([^""\\]|\\.)*"")*\])+) ?");
			if (!myMatch.Success)
				return extractRFC5424Field( szMessage, out szOut, out szStructData );
			szStructData = myMatch.Groups[1].Value;
			szOut = szMessage.Substring(myMatch.Length);
			return true;
		}
		/// <summary>
		/// The four header extractors below share one field rule, so only the call order in
		/// ProcessSyslogMessage decides which field is which.
		/// </summary>
		private bool extractRFC5424MSGID( string szMessage, out string szOut, out string szMSGID )
		{
			return extractRFC5424Field( szMessage, out szOut, out szMSGID );
		}
		private bool extractRFC5424ProcID( string szMessage, out string szOut, out string szProcID )
		{
			return extractRFC5424Field( szMessage, out szOut, out szProcID );
		}
		private bool extractRFC5424AppName( string szMessage, out string szOut, out string szAppName )
		{
			return extractRFC5424Field( szMessage, out szOut, out szAppName );
		}
		private bool extractRFC5424Hostname( string szMessage, out string szOut, out string szHostname )
		{
			return extractRFC5424Field( szMessage, out szOut, out szHostname );
		}
		/// <summary>
		/// Takes one space-delimited RFC 5424 header field off the front of szMessage. A "-" is the
		/// nil value: it returns an empty field and drops the dash plus the character after it, if
		/// any, so a "-" that ends the message leaves nothing. Otherwise the field runs to the first
		/// space or NUL: "host app - ID msg" gives "host" and leaves "app - ID msg". The character
		/// after the field is read, so input must not end inside the field. A field ended by NUL
		/// returns false, with the field and the rest still set.
		/// </summary>
		private bool extractRFC5424Field(
			string szMessage,
			out string szOut,
			out string szOutString )
		{
			bool ret = true;
			int i = 0;
			// An empty remainder throws here, and ProcessSyslogMessage's catch logs it and drops
			// the message.
			if ( szMessage[0] == '-' )
			{
				szOut = szMessage.Remove(0, Math.Min(2, szMessage.Length));
				szOutString = "";
			}
			else
			{
				// The loop stops at the first space or NUL, leaving i as the field length.
				foreach( char next in szMessage)
				{
					if ( ( next == '\0') || ( next == ' ') ) { break; }
					i++;
				}
				szOutString = szMessage.Substring(0,i);
				szOut = szMessage.Remove(0,i);
				// Consumes the one separating space. A NUL stays in place as the first character
				// of the rest.
				if (szOut[0] == ' ')
				{
					szOut = szOut.Remove(0,1);
				}
				else
				{
					ret = false;
				}
			}
			return ret;
		}
		/// <summary>
		/// Reads a one-digit version right after the PRI. This is what tells an RFC 5424 message
		/// apart from a BSD one, whose remainder starts with a month name. "1 2003-10-11T..." gives
		/// 1 and "2003-10-11T...". Only one digit followed by a space is a version.
		/// </summary>
		private bool extractRFC5424SyslogVersion(string szMessage,
			out string szOut, out int iSyslogVersion )
        {
            iSyslogVersion = 0;
            // The length test keeps index 1 in range; "1" alone and "12 ..." are not read as
            // versions.
            if (szMessage.Length > 1 && szMessage[1] == ' ' && Int32.TryParse( szMessage[0].ToString(), out iSyslogVersion ))
            {
				szOut = szMessage.Remove(0,2);
                return ( true );
            }
            szOut = szMessage;
            return ( false );
        }
		/// <summary>
		/// Reads leading decimal digits and returns their value with the rest in szOut: "2003-10"
		/// gives 2003 and "-10". Text that does not start with a digit gives 0 and is left
		/// unchanged.
		/// </summary>
		private int ParseInt32( string szIn, out string szOut )
		{
			int len = 0;
			int ret = 0;
			int iDigit;
			foreach( char next in szIn )
			{
				if ( Int32.TryParse(next.ToString(), out iDigit) )
				{
					ret = ret * 10 + iDigit;
					len++;
				}
				else
				{
					break;
				}
			}
			szOut = szIn.Remove(0, len);
			return ret;
		}
		/// <summary>
		/// Parses an RFC 5424 timestamp one part at a time: "2003-10-11T22:14:15.003Z host ..."
		/// gives 11 Oct 2003 22:14:15 and leaves "host ...". The zone offset is range-checked only;
		/// the hour and minute fields go into the DateTime unchanged. On failure dtDateTime stays
		/// at the current time.
		/// </summary>
		private bool extractRFC5424TimeStamp(string szMessage, out string szOut, out DateTime dtDateTime) 
        {
			bool ret = true;
			dtDateTime = System.DateTime.Now;
			// The year is not range-checked. The DateTime constructor at the end throws for a day
			// past the month's end, such as 2003-02-30, and ProcessSyslogMessage's catch logs
			// that.
			int iYear = ParseInt32(szMessage, out szOut);
			if ( szOut[0] != '-' )
			{
				return false;
			}
			szOut = szOut.Remove(0,1);
			int iMonth = ParseInt32( szOut, out szOut );
	      if (iMonth < 1  || iMonth > 12) { return false; }; //date invalid
			if ( szOut[0] != '-' )
			{
				return false;
			}
			szOut = szOut.Remove(0,1);
			int iDay = ParseInt32( szOut, out szOut );
			if (iDay < 1  || iDay > 31) { return false; }; //date invalid
			if ( szOut[0] != 'T' )
			{
				return false;
			}
			szOut = szOut.Remove(0,1);
			int iHour = ParseInt32( szOut, out szOut );
			if (iHour <0  || iHour > 23) { return false; }; //time invalid
			if ( szOut[0] != ':' )
			{
				return false;
			}
			szOut = szOut.Remove(0,1);
			int iMin = ParseInt32( szOut, out szOut );
			if (iMin < 0  || iMin > 59) { return false; }; //time invalid
			if ( szOut[0] != ':' )
			{
				return false;
			}
			szOut = szOut.Remove(0,1);
			int iSec = ParseInt32( szOut, out szOut );
			if (iSec < 0  || iSec > 60) { return false; }; //time invalid (allows leap seconds)
			// Fraction digits are consumed and discarded.
			if ( szOut[0] == '.' )
			{
				szOut = szOut.Remove(0,1);
				ParseInt32( szOut, out szOut );
			}
			int iTZHour;
			int iTZMin;
			// The zone must be Z or a signed hh:mm offset; anything else fails.
			if ( szOut[0] == 'Z' )
			{
				szOut = szOut.Remove(0,1);
				iTZHour = 0;
				iTZMin = 0;
			}
			else if ( szOut[0] == '+' || szOut[0] == '-')
			{
				szOut = szOut.Remove(0,1);
				iTZHour = ParseInt32( szOut, out szOut );
				if (iTZHour <0  || iTZHour > 23) { return false; }; //time invalid
				if ( szOut[0] != ':' )
				{
					return false;
				}
				szOut = szOut.Remove(0,1);
				iTZMin = ParseInt32( szOut, out szOut );
				if (iTZMin <0  || iTZMin > 59) { return false; }; //time invalid
			}
			else
			{
				return false;
			}
			// A space must follow the timestamp before the hostname.
			if (szOut[0] == ' ')
			{
				szOut = szOut.Remove(0,1);
			}
			else
			{
				ret = false;
			}
			if (ret)
			{
				dtDateTime = 
					new System.DateTime( iYear, iMonth, iDay, iHour, iMin, iSec );
			}
			return ret;
		}
		/// <summary>
		/// Splits the PRI number into facility and priority: &lt;34&gt; gives priority 34 &amp; 7 =
		/// 2 and facility 34 / 8 = 4, with the text after &gt; left in szOut. The first &lt; and
		/// the first &gt; in the whole message are used, so any text before the &lt; is dropped.
		/// </summary>
		private bool ParseSyslogFacilityAndPriority(string szMessage, out string szOut, out int iFacility, out int iPriority)
		{
			//parses an opional syslog tag: must start with '<' and end with '>'
			// sets facility and priority to -1 if not found
			int iStart = szMessage.IndexOf('<'); //find first sep
			int iEnd = szMessage.IndexOf('>'); //find first appropriate termination
			
			szOut = szMessage;
			iFacility = -1;
			iPriority = -1;

			// No < at all, or no > after position 0: facility and priority stay -1 and the text is
			// unchanged.
			if (iStart < 0 || iEnd <= 0) 
				return false;

			string szLogLevel = szMessage.Substring(iStart + 1, iEnd - iStart - 1);
			int iTest = 0;
			if (Int32.TryParse(szLogLevel, out iTest))
			{
				iPriority = iTest & 0x0007;
				iFacility = iTest / 8;
				szOut = szMessage.Substring(iEnd+1);
				return true;
			}
			else
			{
				// Brackets without a number, such as <abc>, fall back to local0 and notice and
				// keep the whole text.
				iFacility = (int)SyslogFacilities.LOG_LOCAL0;
				iPriority = (int)SyslogPriorities.LOG_NOTICE;
				szOut = szMessage;
				return false;
			}
		}
		/// <summary>
		/// Parses a BSD timestamp "Mmm dd hh:mm:ss ": "Oct 11 22:14:15 host msg" gives 11 Oct
		/// 22:14:15 of the current local year and leaves "host msg". Any part that fails stops
		/// parsing, leaves szOut as the input and returns false.
		/// </summary>
		private bool ParseSyslogDateTime(string szMessage, out string szOut, out System.DateTime  myDateTime)
		{
			bool bSuccess = false;
			szOut = szMessage;
			myDateTime = System.DateTime.Now; //initial Time in case we cant get the given time
			try
			{
				int iStart = 0; //start position of datetime
				int iEnd = szMessage.IndexOf(' ', iStart); //next datetime seperator                    
				int year = System.DateTime.Now.Year;

				int month = 0;
				
				string szMonth = szMessage.Substring(iStart, (iEnd - iStart));

				// Month names are compared exactly and case-sensitively with English short names.
				// Any other first word, such as an RFC 5424 remainder, leaves month at 0 and
				// fails.
				if (szMonth == "Jan")
					month = 1;
				else if (szMonth == "Feb")
					month = 2;
				else if (szMonth == "Mar")
					month = 3;
				else if (szMonth == "Apr")
					month = 4;
				else if (szMonth == "May")
					month = 5;
				else if (szMonth == "Jun")
					month = 6;
				else if (szMonth == "Jul")
					month = 7;
				else if (szMonth == "Aug")
					month = 8;
				else if (szMonth == "Sep")
					month = 9;
				else if (szMonth == "Oct")
					month = 10;
				else if (szMonth == "Nov")
					month = 11;
				else if (szMonth == "Dec")
					month = 12;

				if (month != 0)
				{
					//start of day logic
					iStart = iEnd + 1;
					// Searching from iStart + 1 handles a padded single-digit day. In "Oct  1",
					// iStart lands on the padding space, and TryParse accepts the leading space in
					// " 1".
					iEnd = szMessage.IndexOf(' ', iStart + 1); //find day/msg terminator

					int day = 0;
					if (Int32.TryParse(szMessage.Substring(iStart, (iEnd - iStart)), out day))
					{
						//start of hour logic
						iStart = iEnd + 1;
						iEnd = szMessage.IndexOf(':', iStart); //hour terminator

						int hour = 0;
						if (Int32.TryParse(szMessage.Substring(iStart, (iEnd - iStart)), out hour))
						{
							//start of Minute logic
							iStart = iEnd + 1;
							iEnd = szMessage.IndexOf(':', iStart); //minute terminator
						
							int minute = 0;
							if (Int32.TryParse(szMessage.Substring(iStart, (iEnd - iStart)), out minute))
							{
                                //start of Second logic
                                iStart = iEnd + 1;
								// The seconds must be followed by a space. If none is found,
								// IndexOf gives -1 and Substring throws
								// ArgumentOutOfRangeException, which the ArgumentException catch
								// below turns into a failure.
								iEnd = szMessage.IndexOf(' ', iStart);	//second terminator

								int second = 0;
								if (Int32.TryParse(szMessage.Substring(iStart, (iEnd - iStart)), out second))
								{
									myDateTime = new System.DateTime(year, month, day, hour, minute, second);
									
									szOut = szMessage.Substring(iEnd+1);
									bSuccess = true;
								}
							}
						}
					}
				}
			}
			catch(System.ArgumentException)
			{
				bSuccess = false;
			}
			catch(Exception exp)
			{
				CMisc.HandleException("ParseSyslogDateTime frmMain", exp, false);
			}
			return bSuccess; //signifies that the whole datetime portion of the message was successfully parsed
		}

		/// <summary>
		/// Takes everything up to the first space as the host and the rest after that space as the
		/// message: "host sshd[42]: text" gives "host" and "sshd[42]: text". It always returns
		/// true. A remainder with no space makes Substring throw, and ProcessSyslogMessage's catch
		/// logs that.
		/// </summary>
		private bool ParseSyslogSource(string szMessage, out string szOut, out string szSource)
			//attempt to split off the logging computer from the message
			//the difficulty here is that "service [pid]" is accepted
		{
			bool bSuccess = true;
			
			//first find the next space, everything up to that point is the source
			int iStart = 0;
			int iEnd = szMessage.IndexOf(' ');

			szSource = szMessage.Substring(iStart,iEnd);
			szOut = szMessage.Substring(iEnd + 1);

			return bSuccess;
		}
		/// <summary>
		/// Cuts the first RealSource:"value" marker out of the text and returns the value: a
		/// RealSource:"web01" b gives web01 and leaves "a  b", keeping both spaces around the cut.
		/// </summary>
		private bool ParseSyslogRealSource(string szMessage, out string szOut, out string szRealSource)
		{
			int len = "RealSource:\"".Length;
			
			if (szMessage.IndexOf("RealSource:\"") >= 0)
			{
				int iStart = szMessage.IndexOf("RealSource:\"");
				int iEnd = szMessage.IndexOf('"',iStart + len);

				szRealSource = szMessage.Substring(iStart + len, iEnd - iStart - len);

				szOut = szMessage.Substring(0,iStart) + szMessage.Substring(iEnd +1);
				return true;
			}
			else
			{
				szOut = szMessage;
				szRealSource = "";
				return false;
			}
		}

		#region toolbarstuff
		/// <summary>
		/// Port and encoding from the toolbar are applied only when starting. A port that does not
		/// parse, such as an empty box, falls back to the saved port. Button states are left to
		/// TimerButtons, which polls until the receiver thread is no longer busy.
		/// </summary>
		private void cmdStart_Click(object sender, System.EventArgs e)
		{
			// Port, encoding and listener choices are pushed into the receiver before
			// StartSyslogListener.
			if (mySyslogReceiver !=null && !mySyslogReceiver.GetRunning())
			{
				int PortNum;
				if (Int32.TryParse(txtPort.Text, out PortNum))
					mySyslogReceiver.SetSyslogPort(PortNum);
				else
					mySyslogReceiver.SetSyslogPort(Properties.Settings.Default.nLastSyslogPort);
				mySyslogReceiver.SetEncoding(cbEncoding.SelectedIndex);
				// The UDP and TCP listeners follow the saved options, not any toolbar control.
				mySyslogReceiver.SetEnableUdpListener(Properties.Settings.Default.nEnableUdpListener ==1);
				mySyslogReceiver.SetEnableTcpListener(Properties.Settings.Default.nEnableTcpListener ==1);
				mySyslogReceiver.StartSyslogListener();
			}
			else if (mySyslogReceiver !=null && mySyslogReceiver.GetPaused())
			{
				mySyslogReceiver.ResumeSyslogListener();
			}
			// The wait cursor stays until TimerButtons sees that the receiver thread is idle.
			this.Cursor = Cursors.WaitCursor;
			TimerButtons.Enabled = true;
		}
		/// <summary>
		/// Stopping is requested only while running. The toolbar is refreshed at once, and
		/// TimerButtons refreshes it again until the thread settles.
		/// </summary>
		private void cmdStop_Click(object sender, System.EventArgs e)
		{
			if (mySyslogReceiver !=null && mySyslogReceiver.GetRunning())
			{
				this.Cursor = Cursors.WaitCursor;
				mySyslogReceiver.StopSyslogListener();
				TimerButtons.Enabled = true;
			}
			SetToolBarButtons();
		}
		/// <summary>
		/// Pauses only when not already paused; TimerButtons then updates the toolbar.
		/// </summary>
		private void cmdPause_Click(object sender, System.EventArgs e)
		{
			if (mySyslogReceiver !=null && !mySyslogReceiver.GetPaused())
			{
				mySyslogReceiver.PauseSyslogListener();
			}
			TimerButtons.Enabled = true;
		}
		/// <summary>
		/// Polls GetThreadBusy on each tick at the timer's default interval. While the thread is
		/// busy it keeps the wait cursor and the disabled buttons; once it is idle it restores the
		/// cursor, sets the final button states, enables the form and stops itself.
		/// </summary>
		private void TimerButtons_Tick(object sender, System.EventArgs e)
		{
			if (mySyslogReceiver.GetThreadBusy())
			{
				if (this.Cursor != Cursors.WaitCursor)
					this.Cursor = Cursors.WaitCursor;
				SetToolBarButtons();
			}
			else
			{
				if (!mySyslogReceiver.GetThreadBusy())
				{

					this.Cursor = Cursors.Default;
					SetToolBarButtons();
					this.Enabled = true;
					TimerButtons.Enabled = false;
				}
			}
		}
		#endregion

		#region Menustrip
		/// <summary>
		/// Shows the About dialog modally with this form as owner.
		/// </summary>
		private void aboutrToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAbout myAboutForm = new frmAbout();
				myAboutForm.ShowDialog(this);
			}
			catch (Exception exp)
			{
				CMisc.HandleException("aboutrToolStripMenuItem",exp);
			}
		}
		/// <summary>
		/// Writes window, toolbar and database settings, then saves them. Window state and size are
		/// set before the try, so they survive a port or record limit that fails to parse. Such a
		/// failure skips the rest of the try, including the password choice, but Save still runs.
		/// </summary>
		private void SaveFormSettingsStuff()
		{
			Properties.Settings.Default.frmMain_WindowState = this.WindowState;
			// A maximized size is not stored, so the saved restore size stays as it was.
			if (this.WindowState != System.Windows.Forms.FormWindowState.Maximized)
				Properties.Settings.Default.frmMain_Size = this.ClientSize;

			try
			{
				Properties.Settings.Default.nAlwaysOnTop = this.alwaysOnTopToolStripMenuItem.Checked;
				Properties.Settings.Default.nLastSyslogPort = Int32.Parse(txtPort.Text);
				Properties.Settings.Default.nLastEncoding = cbEncoding.SelectedIndex;

				Properties.Settings.Default.nLimitRecords = Int32.Parse(txtLimitRecords.Text);
				Properties.Settings.Default.szSystemDSN = txtSystemDSN.Text;
				Properties.Settings.Default.szDbUsername = txtUsername.Text;
				//only save the password if its requested
				if (cmdSavePass.Checked)
				{
					Properties.Settings.Default.nSavePassword = 1;
					Properties.Settings.Default.szDbPassword = txtPassword.Text;
				}
				else
				{
					Properties.Settings.Default.nSavePassword = 0;
					// Unchecking also erases a password saved earlier.
					Properties.Settings.Default.szDbPassword = "";
				}
			}
			catch (Exception exp)
			{
				CMisc.HandleException("SaveFormSettingsStuff",exp);
			}

			Properties.Settings.Default.Save();
		}
		/// <summary>
		/// Saves settings and hides the tray icon before CMisc ends the process, so the icon does
		/// not stay in the tray after exit.
		/// </summary>
		private void quitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			SaveFormSettingsStuff();
			myIconTray.Visible = false;
			CMisc.KillMySelf();
		}
		/// <summary>
		/// Shows the form again after it was hidden to the tray.
		/// </summary>
		private void showSyslogViewerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Show();
		}
		private void quitToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			quitToolStripMenuItem_Click(sender,e);
		}
		/// <summary>
		/// Launches the external configuration program whose path CMisc holds. SetMainFormOptions
		/// disables this menu entry when that path is empty.
		/// </summary>
		private void runConfigurationClientToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(CMisc.szClientAppFile);
			}
			catch (Exception ex)
			{
				CMisc.HandleException("Start Configuration Client", ex);
			}
		}
		/// <summary>
		/// Runs after an options dialog closes. The license label is refreshed for any result. A
		/// Yes result asks for a reload: the prompt appears only when its setting is on, and when
		/// the reload goes ahead the settings are saved, the receiver is stopped and a
		/// ReloadException is thrown out of the click handler.
		/// </summary>
		private void CheckAndSetOptions(DialogResult myRes)
		{
			lblLicenseStatus.Text = CLicense.GetLicenseStatusAsString();
			if (myRes == DialogResult.Yes)
			{
				DialogResult myOverride = DialogResult.OK;
				if (Properties.Settings.Default.nShowAlwaysReloadApplication == 1)
				{
					myOverride = CMisc.MyMessageBox(this, this.myResources.GetString("szLanguageChanged"), this.myResources.GetString("szLanguageChangedFull1") + this.myResources.GetString("szLanguageChangedFull2") + "\r\n\r\n" + this.myResources.GetString("szLanguageChangedFull3"), true, "nShowAlwaysReloadApplication", MessageBoxIcon.Question, MoreModes.None, "", "", MessageBoxButtons.YesNo);
				}
				if (myOverride == DialogResult.OK)
				{
					SaveFormSettingsStuff();
					if (mySyslogReceiver !=null && mySyslogReceiver.GetRunning())
						mySyslogReceiver.StopSyslogListener();
					throw new ReloadException();	//find a nicer way, for now this is the safest way to reload, any running thread methods break on form reload
				}
			}
		}
		/// <summary>
		/// Grid settings are applied before the reload check, so they take effect even when no
		/// reload follows.
		/// </summary>
		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmOptions myOptDialog = new frmOptions();
			myOptDialog.iDefaultTabIndex = 0;
			DialogResult myRes = myOptDialog.ShowDialog(this);
			SetDataGridSettings();
			CheckAndSetOptions(myRes);
		}
		/// <summary>
		/// Hides the form; the tray icon or its menu brings it back.
		/// </summary>
		private void minToTrayMenuItem2_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}
		private void myIconTray_DoubleClick(object sender, System.EventArgs e)
		{
			showSyslogViewerToolStripMenuItem_Click(sender,e);
		}
		/// <summary>
		/// The three help entries open the same help file at its contents, index and search pages.
		/// </summary>
		private void contentsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, CMisc.szHelpFile);
		}
		private void indexToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, CMisc.szHelpFile);
		}
		private void searchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, CMisc.szHelpFile, HelpNavigator.Find, "");
		}
		/// <summary>
		/// Opens two support pages in the default browser.
		/// </summary>
		private void onlineSupportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.agentsite.example/en/support/");
			System.Diagnostics.Process.Start("http://www.serversite.example/en/support/");
		}
		/// <summary>
		/// Reads Checked after CheckOnClick has toggled it. FormStartups calls this directly to
		/// apply the saved state.
		/// </summary>
		private void alwaysOnTopToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.alwaysOnTopToolStripMenuItem.Checked)
			{
				this.TopMost = true;
			}
			else
			{
				this.TopMost = false;
			}

		}
		#endregion Menustrip
		#region Menustrip-like peripheral (same stuff, onscreen toolbar) stuff:
		/// <summary>
		/// Removes every row whose Read box is ticked. CommitEdit first pushes any pending checkbox
		/// edit into the cell, so the values read below are current.
		/// </summary>
		private void cmdClearRead_Click(object sender, System.EventArgs e)
		{
			try
			{
				DGSyslogView.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.CurrentCellChange);//this is a workaround the checkbox errors!
				System.Windows.Forms.Application.DoEvents();
				// Walks from the last index down, so removing row i does not shift rows still to
				// be visited. Grid index i is also the BindingSource position, since both show the
				// same filtered view.
				for (int i = this.DGSyslogView.Rows.Count -1; i >= 0 ; i--)
				{
					if (this.DGSyslogView.Rows[i] != null)
					{
						if ( (bool) this.DGSyslogView.Rows[i].Cells["Read"].Value)
						{
							this.m_bsDataGrid.RemoveAt(i); // through the binding: Mono's bound Rows.Remove drops the last row instead
						}
					}
				}
			}
			catch (Exception ex)
			{
				CMisc.HandleException("cmdClearRead_Click",ex);
			}
		}
		/// <summary>
		/// Clears every row of the table, including rows the filter hides; the filter lists keep
		/// their entries.
		/// </summary>
		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_dtSyslogLines != null)
					m_dtSyslogLines.Rows.Clear();

			}
			catch (Exception exp)
			{
				CMisc.HandleException("cmdClear_Click",exp);
			}
		}
		/// <summary>
		/// Copies rows tab-separated with CRLF, in SelectedRows order. RealSource is added, empty
		/// where there is none, when nResolveRealSource is 1, as in the text export.
		/// </summary>
		private void cmdCopySel_Click(object sender, System.EventArgs e)
		{
			if (DGSyslogView.SelectedRows.Count > 0)
			{
				string szOut = "";
				foreach (DataGridViewRow myRow in DGSyslogView.SelectedRows)
				{
					string szRealSource = "";
					// Unlike the exports, the copy has no header row and no tab after the message.
					if (Properties.Settings.Default.nResolveRealSource == 1)
						szRealSource = myRow.Cells["RealSource"].Value.ToString() + "\t";
					szOut +=  myRow.Cells["Priority"].Value.ToString() + "\t" + myRow.Cells["Facility"].Value.ToString() + "\t" + myRow.Cells["DateTime"].Value.ToString() + "\t" + myRow.Cells["Source"].Value.ToString() +"\t" + szRealSource + myRow.Cells["Message"].Value.ToString() + "\r\n"; 
				}
				System.Windows.Forms.Clipboard.SetText(szOut);
			}
		}
		/// <summary>
		/// Formats rows for export. Index 1 gives tab-separated text and index 2 gives
		/// comma-separated text with the message in double quotes, each with a header line; any
		/// other index returns an empty string. When RealSource is shown, rows without one still
		/// get an empty column so the columns line up, as in P, F, D, S, , "text".
		/// </summary>
		private string GetSelectionString(int nFileIndex, System.Windows.Forms.DataGridViewSelectedRowCollection myRows)
		{
			string szOut = "";
			if (nFileIndex == 1) //.txt = tab delimited
			{
				string szHeaderRealSource = "";
				if (Properties.Settings.Default.nResolveRealSource == 1)
					szHeaderRealSource = "RealSource \t";
				szOut = "Priority" + "\t" + "Facility" + "\t" + "Date and Time" + "\t" + "Source" + "\t" + szHeaderRealSource + "Message" + "\r\n";
				foreach (DataGridViewRow myRow in myRows)
				{
					string szRealSource = "";
					if (Properties.Settings.Default.nResolveRealSource == 1)
					{
						if (myRow.Cells["RealSource"].Value != null && myRow.Cells["RealSource"].Value.ToString().Length > 0)
							szRealSource = myRow.Cells["RealSource"].Value.ToString() + "\t";
						else
							szRealSource = "\t";
					}
					szOut +=  myRow.Cells["Priority"].Value.ToString() + "\t" + myRow.Cells["Facility"].Value.ToString() + "\t" + myRow.Cells["DateTime"].Value.ToString() + "\t" + myRow.Cells["Source"].Value.ToString() +"\t" + szRealSource + myRow.Cells["Message"].Value.ToString() + "\t" + "\r\n"; 
				}
			}
			else if (nFileIndex == 2)
			{
				string szHeaderRealSource = "";
				if (Properties.Settings.Default.nResolveRealSource == 1)
					szHeaderRealSource = "RealSource, ";
				szOut = "Priority, Facility, Date and Time, Source, " + szHeaderRealSource + "Message" + "\r\n";
				foreach (DataGridViewRow myRow in myRows)
				{
					string szRealSource = "";
					if (Properties.Settings.Default.nResolveRealSource == 1)
					{
						if (myRow.Cells["RealSource"].Value != null && myRow.Cells["RealSource"].Value.ToString().Length > 0)
							szRealSource = myRow.Cells["RealSource"].Value.ToString() + ", ";
						else
							szRealSource = ", ";
					}
					szOut +=  myRow.Cells["Priority"].Value.ToString() + ", " + myRow.Cells["Facility"].Value.ToString() + ", " + myRow.Cells["DateTime"].Value.ToString() + ", " + myRow.Cells["Source"].Value.ToString() +", " + szRealSource + "\"" + myRow.Cells["Message"].Value.ToString() + "\"" + "\r\n"; 
				}
			}
			return szOut;
		}
		/// <summary>
		/// Encoding.GetBytes never emits a byte order mark, so each branch that needs one writes it
		/// to the stream before the body, where it has to be the first bytes of the file. UTF-16
		/// big endian starts with FE FF, little endian with FF FE, UTF-8 with preamble with EF BB
		/// BF, and plain UTF-8 has none.
		/// </summary>
		private void SaveToExportFile(EncodingType myEncoding, string szOutString, System.IO.FileStream myfs)
		{
			//use encoding to set the output
			byte[] bOutbuffer = null;
			if (SFDiagEvents.EncodingType == EncodingType.Ansi)
				bOutbuffer = CMisc.GetByteArrayFromString(szOutString);
			else if (myEncoding == EncodingType.UnicodeBig)
			{
				bOutbuffer = new System.Text.UnicodeEncoding(true, true).GetBytes(szOutString);
				byte[] bPreamble = new byte[2]; //need to set the Big Endian UNICODE preamble manually
				bPreamble[0] = 254;
				bPreamble[1] = 255;
				myfs.Write(bPreamble, 0, bPreamble.Length);
			}
			else if (myEncoding == EncodingType.UnicodeLittle)
			{
				bOutbuffer = new System.Text.UnicodeEncoding(false, true).GetBytes(szOutString);
				byte[] bPreamble = new byte[2]; //need to set the Little Endian UNICODE preamble manually
				bPreamble[0] = 255;
				bPreamble[1] = 254;
				myfs.Write(bPreamble, 0, bPreamble.Length);
			}
			else if (myEncoding == EncodingType.UTF8)
			{
				bOutbuffer = new System.Text.UTF8Encoding(true).GetBytes(szOutString);
			}
			else if (myEncoding == EncodingType.UTF8WithPreamble)
			{
				bOutbuffer = new System.Text.UTF8Encoding(false).GetBytes(szOutString);
				byte[] bPreamble = new byte[3]; //need to set the UTF8 extra bits manually
				bPreamble[0] = 0xEF;
				bPreamble[1] = 0xBB;
				bPreamble[2] = 0xBF;
				myfs.Write(bPreamble, 0, bPreamble.Length);
			}
			// The body follows any preamble already written, and the caller closes the stream.
			myfs.Write(bOutbuffer, 0, bOutbuffer.Length);

		}
		/// <summary>
		/// Exports the selected rows after the license check. The dialog is reset to UTF-8 each
		/// time, and the chosen filter index picks the format in GetSelectionString. Rows are
		/// written in SelectedRows order.
		/// </summary>
		private void cmdExportSel_Click(object sender, System.EventArgs e)
		{
			if (DGSyslogView.SelectedRows.Count > 0)
			{
				if (!CLicense.bLicensed && !CLicense.bTrial)
				{
					CMisc.MyMessageBox(this, this.myResources.GetString("szTrialFunctionNotAvail"), this.myResources.GetString("szTrialFunctionNotAvailFull"), false, "", MessageBoxIcon.Error, MoreModes.Link, "www.vendorsite.example", this.myResources.GetString("szTrialExStoppedPurchase"), MessageBoxButtons.OK);
					return;
				}
				SFDiagEvents.Filter = "Text (Tab delimited) (*.txt)|*.txt" + "|" + "CSV (Comma Seperated)(*.csv)|*.csv"; 
				SFDiagEvents.EncodingType = EncodingType.UTF8;

				if (SFDiagEvents.ShowDialog() == DialogResult.OK)
				{
					try
					{
						System.IO.FileStream myfs = System.IO.File.Create(SFDiagEvents.FileName);
						string szOut = GetSelectionString(SFDiagEvents.FilterIndex, this.DGSyslogView.SelectedRows);
						SaveToExportFile(SFDiagEvents.EncodingType, szOut, myfs);
						myfs.Close();
					}
					catch (Exception ex)
					{
						CMisc.HandleException("cmdExportSel_Click", ex);
					}
				}
			}
		}
		/// <summary>
		/// Exports every row the grid shows, so rows hidden by the live filter are left out. It
		/// builds the same text as GetSelectionString inline and does not reset the dialog's
		/// encoding, so the last choice carries over.
		/// </summary>
		private void cmdExportAll_Click(object sender, System.EventArgs e)
		{
			if (!CLicense.bLicensed && !CLicense.bTrial)
			{
				CMisc.MyMessageBox(this, this.myResources.GetString("szTrialFunctionNotAvail"), this.myResources.GetString("szTrialFunctionNotAvailFull"), false, "", MessageBoxIcon.Error, MoreModes.Link, "www.vendorsite.example", this.myResources.GetString("szTrialExStoppedPurchase"), MessageBoxButtons.OK);
				return;
			}
			SFDiagEvents.Filter = "Text (Tab delimited) (*.txt)|*.txt" + "|" + "CSV (Comma Seperated)(*.csv)|*.csv";
			if (SFDiagEvents.ShowDialog() == DialogResult.OK)
			{
				try
				{
					System.IO.FileStream myfs = System.IO.File.Create(SFDiagEvents.FileName);
					string szOut = "";
					//use encoding to set the output
					if (SFDiagEvents.FilterIndex == 1) //.txt = tab delimited!
					{
						string szHeaderRealSource = "";
						if (Properties.Settings.Default.nResolveRealSource == 1)
							szHeaderRealSource = "RealSource \t";
						szOut = "Priority" + "\t" + "Facility" + "\t" + "Date and Time" + "\t" + "Source" + "\t" + szHeaderRealSource + "Message" + "\r\n";
						foreach (DataGridViewRow myRow in DGSyslogView.Rows)
						{
							string szRealSource = "";
							if (Properties.Settings.Default.nResolveRealSource == 1)
							{
								if (myRow.Cells["RealSource"].Value != null && myRow.Cells["RealSource"].Value.ToString().Length > 0)
									szRealSource = myRow.Cells["RealSource"].Value.ToString() + "\t";
								else
									szRealSource = "\t";
							}
							szOut +=  myRow.Cells["Priority"].Value.ToString() + "\t" + myRow.Cells["Facility"].Value.ToString() + "\t" + myRow.Cells["DateTime"].Value.ToString() + "\t" + myRow.Cells["Source"].Value.ToString() +"\t" + szRealSource + myRow.Cells["Message"].Value.ToString() + "\t" + "\r\n"; 
						}
					}
					else if (SFDiagEvents.FilterIndex == 2) //.csv = Comma delimited
					{
						string szHeaderRealSource = "";
						if (Properties.Settings.Default.nResolveRealSource == 1)
							szHeaderRealSource = "RealSource, ";
						szOut = "Priority, Facility, Date and Time, Source, " + szHeaderRealSource + "Message" + "\r\n";
						foreach (DataGridViewRow myRow in DGSyslogView.Rows)
						{
							string szRealSource = "";
							if (Properties.Settings.Default.nResolveRealSource == 1)
							{
								if (myRow.Cells["RealSource"].Value != null && myRow.Cells["RealSource"].Value.ToString().Length > 0)
									szRealSource = myRow.Cells["RealSource"].Value.ToString() + ", ";
								else
									szRealSource = ", ";
							}
							szOut +=  myRow.Cells["Priority"].Value.ToString() + ", " + myRow.Cells["Facility"].Value.ToString() + ", " + myRow.Cells["DateTime"].Value.ToString() + ", " + myRow.Cells["Source"].Value.ToString() +", " + szRealSource + "\"" + myRow.Cells["Message"].Value.ToString() + "\"" + "\r\n"; 
						}
					}

					SaveToExportFile(SFDiagEvents.EncodingType, szOut, myfs);
					myfs.Close();
				}
				catch (Exception ex)
				{
					CMisc.HandleException("cmdExportAll_Click", ex);
				}

			}
		}
		#endregion peripheral toolbar code
		#region Datagridstuff
		/// <summary>
		/// Null event arguments make DGSyslogView_CellDoubleClick use the first selected row.
		/// </summary>
		private void viewDetailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DGSyslogView_CellDoubleClick(sender, null);
		}
		/// <summary>
		/// The Edit menu and grid context menu handlers below only forward to the toolbar handlers,
		/// so each action has one implementation.
		/// </summary>
		private void clearViewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdClear_Click(sender, e);
		}
		private void mnuClearRead_Click(object sender, System.EventArgs e)
		{
			cmdClearRead_Click(sender,e);
		}

		private void copySelectionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdCopySel_Click(sender,e);
		}

		private void exportSelectionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdExportSel_Click(sender,e);
		}

		private void exportAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdExportAll_Click(sender,e);
		}

		private void detailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DGSyslogView_CellDoubleClick(sender, null);
		}

		private void clearReadCheckedToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdClearRead_Click(sender, e);
		}

		private void clearCompleteViewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cmdClear_Click(sender,e);
		}

		private void copySelectionToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			cmdCopySel_Click(sender,e);
		}

		private void exportSelectionToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			cmdExportSel_Click(sender,e);
		}

		private void exportAllToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			cmdExportAll_Click(sender,e);
		}
		/// <summary>
		/// Toggles the Read checkbox by hand, because the grid is read-only and does not change the
		/// value on a click. The test compares the cell's full type name.
		/// </summary>
		private void DGSyslogView_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (DGSyslogView.CurrentCell != null && DGSyslogView.CurrentCell.GetType().ToString() == "System.Windows.Forms.DataGridViewCheckBoxCell")
				{
					DataGridViewCheckBoxCell thecell = (DataGridViewCheckBoxCell) DGSyslogView.CurrentCell;
					if ((bool) thecell.Value)
						thecell.Value = false;
					else
						thecell.Value = true;
					Console.WriteLine("Checkbox clicked " + Convert.ToString(thecell.Value) + " + " + DGSyslogView.CurrentCell.ColumnIndex.ToString());
				}
			}
			catch (Exception ex)
			{
				CMisc.HandleException("DGSyslogView_Click frmMain", ex, false);
			}
		}
		/// <summary>
		/// Applies options that can change at runtime; it runs at startup and after the options
		/// dialog. Wrapping is only ever switched on here. Without a license or trial the ring
		/// buffer is capped at 60 rows, and a size of 0 or less, which FillDataGrid treats as no
		/// limit, also becomes 60.
		/// </summary>
		public void SetDataGridSettings()
		{
			if (Properties.Settings.Default.nShowControlCharacters == 1)
				DGSyslogView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

			if (!CLicense.bTrial && !CLicense.bLicensed && (Properties.Settings.Default.nMessageBufferSize > 60 || Properties.Settings.Default.nMessageBufferSize <= 0))
			{
				Properties.Settings.Default.nMessageBufferSize = 60; //limit ring buffer for trial version
			}

			if (Properties.Settings.Default.nShowReadCheck == 1)
				DGSyslogView.Columns["Read"].Visible = true;
			else
				DGSyslogView.Columns["Read"].Visible = false;

			// The Num column exists only in the columns generated from m_dtSyslogLines; the
			// designer grid has none, so this must run after the binding.
			if (Properties.Settings.Default.nDisplaySyslogCounterGrid == 1)
				DGSyslogView.Columns["Num"].Visible = true;
			else
				DGSyslogView.Columns["Num"].Visible = false;

			if (Properties.Settings.Default.nResolveRealSource == 1)
				DGSyslogView.Columns["RealSource"].Visible = true;
			else
				DGSyslogView.Columns["RealSource"].Visible = false;
		}
		/// <summary>
		/// Loads licenses, sets grid behaviour and, on the first call only, builds m_dtSyslogLines
		/// with ten columns and binds it through m_bsDataGrid. Binding replaces the designer
		/// columns with generated ones, which then get widths and headers. Later calls skip that
		/// block but still apply grid settings, the tray icon and item states again.
		/// </summary>
		public void SetMainFormOptions()
		{
			CLicense.LoadAllLicenses();
			lblLicenseStatus.Text = CLicense.GetLicenseStatusAsString();
			lblLicenseStatus.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			lblLicenseStatus.IsLink = true;
			// Licensed copies switch the per-sender license helper off.
			if (CLicense.bLicensed)
				CLicense.LicenseHelper.SetIsEnabled(false);

			//Customize and set up DGSyslogView:
			DGSyslogView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

			DGSyslogView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
			lblProgress.Visible = false;
			pbData.Visible = false;

			txtPassword.TextBox.PasswordChar = '*';
		
			if (CMisc.szClientAppFile.Length <= 0)
			{
				runConfigurationClientToolStripMenuItem.Enabled = false;
			}

			if (m_dtSyslogLines == null)
			{
				m_dtSyslogLines = new System.Data.DataTable();

				// Column order here is the order of the generated grid columns, and other code
				// refers to these columns by these names.
				m_dtSyslogLines.Columns.Add("Color", typeof(System.Drawing.Color));
				
				m_dtSyslogLines.Columns.Add("Num", typeof(int));

				m_dtSyslogLines.Columns.Add("Read", typeof(bool));  

				m_dtSyslogLines.Columns.Add("Category", typeof(System.Drawing.Image));

				m_dtSyslogLines.Columns.Add("Priority", typeof(string));

				m_dtSyslogLines.Columns.Add("Facility", typeof(string));

				m_dtSyslogLines.Columns.Add("DateTime", typeof(System.DateTime));

				m_dtSyslogLines.Columns.Add("Source", typeof(string));

				m_dtSyslogLines.Columns.Add("RealSource", typeof(string));

				m_dtSyslogLines.Columns.Add("Message", typeof(string));

				m_bsDataGrid = new BindingSource();
				m_bsDataGrid.DataSource = m_dtSyslogLines;
				// Clearing first keeps the designer columns from showing next to the generated
				// ones.
				DGSyslogView.Columns.Clear();
				DGSyslogView.DataSource = m_bsDataGrid;

				DGSyslogView.Columns["Color"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Color"].HeaderText = "";
				DGSyslogView.Columns["Color"].Visible = false; //colors _have_ to be loaded to grid so set that it's invisible

				DGSyslogView.Columns["Num"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Num"].FillWeight = 8;
				DGSyslogView.Columns["Num"].Width = 40;
				DGSyslogView.Columns["Num"].HeaderText = this.myResources.GetString("Number.HeaderText");
				
				DGSyslogView.Columns["Read"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Read"].FillWeight = 8;
				DGSyslogView.Columns["Read"].Width = 35;
				DGSyslogView.Columns["Read"].HeaderText = this.myResources.GetString("Read.HeaderText"); //read = ie has been seen and "approved of"

				DGSyslogView.Columns["Category"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Category"].FillWeight = 10;
				DGSyslogView.Columns["Category"].Width = 40;
				DGSyslogView.Columns["Category"].HeaderText = this.myResources.GetString("Category.HeaderText");

				DGSyslogView.Columns["Priority"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Priority"].FillWeight = 10;
				DGSyslogView.Columns["Priority"].Width = 50;
				DGSyslogView.Columns["Priority"].HeaderText = this.myResources.GetString("Priority.HeaderText");

				DGSyslogView.Columns["Facility"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Facility"].FillWeight = 10;
				DGSyslogView.Columns["Facility"].Width = 50;
				DGSyslogView.Columns["Facility"].HeaderText = this.myResources.GetString("Facility.HeaderText");

				DGSyslogView.Columns["DateTime"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["DateTime"].FillWeight = 30;
				DGSyslogView.Columns["DateTime"].Width = 120;
				DGSyslogView.Columns["DateTime"].HeaderText = this.myResources.GetString("DateTime.HeaderText");
				DGSyslogView.DefaultCellStyle.Format = "G"; // dates show as ToString() writes them for copy and export
				
				DGSyslogView.Columns["Source"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["Source"].FillWeight = 20;
				DGSyslogView.Columns["Source"].Width = 100;
				DGSyslogView.Columns["Source"].HeaderText = this.myResources.GetString("Source.HeaderText");

				DGSyslogView.Columns["RealSource"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				DGSyslogView.Columns["RealSource"].FillWeight = 20;
				DGSyslogView.Columns["RealSource"].Width = 100;
				DGSyslogView.Columns["RealSource"].HeaderText = this.myResources.GetString("RealSource.HeaderText");

				// Only Message fills the remaining width; the other columns keep fixed widths.
				DGSyslogView.Columns["Message"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				DGSyslogView.Columns["Message"].FillWeight = 10;
				DGSyslogView.Columns["Message"].HeaderText = this.myResources.GetString("Message.HeaderText");

				this.m_slPropImages = new System.Collections.SortedList();
				this.m_slPropImages.Add("Verbose", ILLevel.Images["Verbose"]);
				this.m_slPropImages.Add("Information", ILLevel.Images["Information"]);
				this.m_slPropImages.Add("Warning", ILLevel.Images["Warning"]);
				this.m_slPropImages.Add("Error", ILLevel.Images["Error"]);
				this.m_slPropImages.Add("Critical", ILLevel.Images["Critical"]);
				this.m_slPropImages.Add("AuditSuccess", ILLevel.Images["AuditSuccess"]);
				this.m_slPropImages.Add("AuditFailure", ILLevel.Images["AuditFailure"]);
				this.m_slPropImages.Add("Unknown", ILLevel.Images["Unknown"]);
			}
			SetDataGridSettings();

			SetTrayIcon();
			//update menu and button states
			DGSyslogView_MouseDown(null,null);
		}
		#endregion datagrid(view)stuff
		/// <summary>
		/// Application exit and Windows shutdown let the close go ahead. Any other close only hides
		/// the form when the tray icon is enabled; otherwise it quits through the full save path
		/// and CMisc.KillMySelf.
		/// </summary>
		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// CloseReason is compared by its enum name.
			if ( e.CloseReason.ToString().Equals("ApplicationExitCall") || e.CloseReason.ToString().Equals("WindowsShutDown") )
			{
				return;
			}
			if (Properties.Settings.Default.nEnableTrayIcon)
			{
				this.Hide();
				e.Cancel = true;
			}
			else
			{
				quitToolStripMenuItem_Click(sender, null);
			}
		}
		/// <summary>
		/// Typed input is limited to digits and backspace; an emptied box still reaches
		/// Int32.Parse in SaveFormSettingsStuff.
		/// </summary>
		private void txtPort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Backspace is let through. Any other character that does not parse as one digit is
			// marked handled and never reaches the box.
			if (e.KeyChar != (char)Keys.Back)
			{
				int iTest;
				if (!Int32.TryParse(e.KeyChar.ToString(),out iTest))
					e.Handled = true;
			}
		}

		/// <summary>
		/// Opens a details window on one row: the clicked row for a double click, or the first
		/// selected row when a menu calls it with null arguments. The window gets the grid itself
		/// and the row index, and is shown modeless with this form as its owner.
		/// </summary>
		private void DGSyslogView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{
				int iSelIndex = 0;
				if (e != null)	//double clicked
				{
					iSelIndex = e.RowIndex;
				}
				else if (DGSyslogView.SelectedRows.Count > 0) //menu
				{
					iSelIndex = DGSyslogView.SelectedRows[0].Index;
				}
				else
					return;

				frmDetails myDetailsForm = new frmDetails();
				myDetailsForm.DGSyslogView = this.DGSyslogView;
				myDetailsForm.myParentForm = this;
				myDetailsForm.iSelectionIndex = iSelIndex;
				myDetailsForm.Show(this);
			}
			catch(Exception exp)
			{
				CMisc.HandleException("DGSyslogView_CellDoubleClick frmMain", exp, false);
			}
		}

		/// <summary>
		/// Creates and fills the two lookup tables the database query joins against. Priority rows
		/// are numbered from 0 in CMisc.SyslogPriorityText order, and facility rows take their IDs
		/// from CMisc.SyslogFacilityNumbers. This runs on every refresh; when a table already
		/// exists, CREATE TABLE fails and the catch skips that table's inserts.
		/// </summary>
		void InitDataSet(System.Data.DataSet myDataSet, System.Data.Odbc.OdbcConnection myConn)
		{
			System.Data.Odbc.OdbcCommand dbCommand = new OdbcCommand("", myConn);
			string szTableCreationPriority = "CREATE TABLE HelperPriorities ( "
				+ "ID int PRIMARY KEY , "
				+ "Name varchar (64) NULL )";
			try
			{
				dbCommand.CommandText = szTableCreationPriority;
				dbCommand.ExecuteNonQuery();
				for (int i = 0; i < CMisc.SyslogPriorityText.Length; i++)
				{
					// Names go into the SQL text as literals, and the priority ID is the array
					// index.
					dbCommand.CommandText = "INSERT INTO " +
						"HelperPriorities( ID, Name) VALUES( " +
						i.ToString() + ", '" + CMisc.SyslogPriorityText[i] + "')";
					dbCommand.ExecuteNonQuery();
				}
			}
			catch(Exception exp)
			{
				CMisc.HandleException("InitDataSet HelperPriorities",exp, false);
			}
			string szTableCreationFacility = "CREATE TABLE HelperFacilities ( "
				+ "ID int PRIMARY KEY , "
				+ "Name varchar (64) NULL )";
			try
			{
				dbCommand.CommandText = szTableCreationFacility;
				dbCommand.ExecuteNonQuery();
				for (int i = 0; i < CMisc.SyslogFacilityText.Length; i++)
				{
					dbCommand.CommandText = "INSERT INTO " +
						"HelperFacilities( ID, Name) VALUES( " +
						CMisc.SyslogFacilityNumbers[i].ToString() + ", '" 
						+ CMisc.SyslogFacilityText[i] + "')";
					dbCommand.ExecuteNonQuery();
				}
			}
			catch(Exception exp)
			{
				CMisc.HandleException("InitDataSet HelperFacilities",exp, false);
			}
		}
		/// <summary>
		/// Each refresh opens a new connection, closed again at its end, with a 10 s connect
		/// timeout and a 60 s command timeout. A limit of 0 means all rows, and a limit of 0 or
		/// above 10000 asks first unless that warning was switched off. Int32.Parse throws on an
		/// empty limit box, and the catch reports it.
		/// </summary>
		private void cmdRefreshDB_Click(object sender, System.EventArgs e)
		{
			OdbcConnectionStringBuilder myConnBuilder = new OdbcConnectionStringBuilder();
			myConnBuilder.Dsn = this.txtSystemDSN.Text;
			myConnBuilder["uid"] = this.txtUsername.Text;
			myConnBuilder["pwd"] = this.txtPassword.Text;
			OdbcConnection myConn = new OdbcConnection(myConnBuilder.ConnectionString);
			myConn.ConnectionTimeout = 10;

			OdbcDataAdapter myDataAdapter = new OdbcDataAdapter();
			DataSet myDataSet = new DataSet();
			int iRecords = 0;
			try
			{
				int iLimitRecords = Int32.Parse(this.txtLimitRecords.Text);
				if (iLimitRecords == 0 || iLimitRecords > 10000)
				{
					System.Windows.Forms.DialogResult myOverride = DialogResult.OK;
					if (Properties.Settings.Default.nShowManyRecordsWarning == 1)
					{
						myOverride = CMisc.MyMessageBox(this, this.myResources.GetString("szManyRecordsWarning"), this.myResources.GetString("szManyRecordsWarningFull") + "\r\n\r\n" + this.myResources.GetString("szManyRecordsWarningFull2"), true, "nShowManyRecordsWarning", MessageBoxIcon.Question, MoreModes.None, "", "", MessageBoxButtons.YesNo);
					}
					// Returning here keeps the grid, and the finally block shows its row count.
					if (myOverride != DialogResult.OK)
					{
						iRecords = DGDatabaseView.Rows.Count;
						return;
					}
				}
				this.Cursor = Cursors.WaitCursor;
				myConn.Open();
				// The lookup tables are created before the join query on each refresh.
				this.InitDataSet(myDataSet, myConn);

				// Inner joins drop events whose priority or facility has no lookup row. The
				// aliases PriorityName and FacilityName are the names that cmdHighlight_Click and
				// the column copying below look up.
				string szSqlQuery = "SELECT HelperPriorities.Name as PriorityName, " +
                        "HelperFacilities.Name as FacilityName, " +
                        "SystemEvents.DeviceReportedTime, " +
                        "SystemEvents.FromHost, SystemEvents.Message " +
					"FROM ((SystemEvents INNER JOIN HelperPriorities ON SystemEvents.Priority " +
					"= HelperPriorities.ID) INNER JOIN " +
                    "HelperFacilities ON SystemEvents.Facility = HelperFacilities.ID) "; 

				string szOrderBy = " ORDER BY SystemEvents.DeviceReportedTime DESC"; //newest stuff at the top
				szSqlQuery += szOrderBy;
				myDataAdapter.SelectCommand = new OdbcCommand(szSqlQuery, myConn);
				myDataAdapter.SelectCommand.CommandTimeout = 60; //some changes means the queries may take a while
				// Filling from start 0 with a maximum takes the first iLimitRecords rows of the
				// ordered result, so a limit of 500 gives the newest 500 events.
				if (iLimitRecords > 0)
					iRecords = myDataAdapter.Fill(myDataSet, 0, iLimitRecords, "SystemEvents");
				else
					iRecords = myDataAdapter.Fill(myDataSet, "SystemEvents");

				// Binding the new table replaces any earlier result, and the filter bar appears
				// only when rows came back.
				this.DGDatabaseView.DataSource = myDataSet.Tables["SystemEvents"];
				DGDatabaseView.ReadOnly = true;
				if (DGDatabaseView.Rows.Count > 0)
					this.tsFilter.Visible = true;
				else
					this.tsFilter.Visible = false;
				//match view columns:
				CopyColumnSettings(DGSyslogView.Columns["Priority"], DGDatabaseView.Columns["PriorityName"]);
				// Columns are found by the query's column names, so these names must stay in step
				// with the aliases in the SELECT.
				CopyColumnSettings(DGSyslogView.Columns["Facility"], DGDatabaseView.Columns["FacilityName"]);
				CopyColumnSettings(DGSyslogView.Columns["DateTime"], DGDatabaseView.Columns["DeviceReportedTime"]);
				CopyColumnSettings(DGSyslogView.Columns["Source"], DGDatabaseView.Columns["FromHost"]);
				CopyColumnSettings(DGSyslogView.Columns["Message"], DGDatabaseView.Columns["Message"]);
				
			}
			catch (Exception exp)
			{
				CMisc.HandleException("cmdRefresh_Click frmMain", exp, true);
			}
			finally
			{ 
				// The rows are in the DataSet, so the connection goes at once, opened or not.
				myConn.Close();
				this.Cursor = Cursors.Default;
				// Shows the rows filled, or the old grid count after a declined warning, or 0 when
				// the failure came before the fill.
				lblRecord.Text = iRecords.ToString();
			}
		}
		private void CopyColumnSettings(DataGridViewColumn dvcSource, DataGridViewColumn dvcDest)
		{
			//just copy properties
			dvcDest.DefaultCellStyle = dvcSource.DefaultCellStyle;
			dvcDest.Width = dvcSource.Width;
			dvcDest.HeaderText = dvcSource.HeaderText;
			dvcDest.AutoSizeMode = dvcSource.AutoSizeMode;
		}
		/// <summary>
		/// Starts the Windows ODBC administrator so a DSN can be set up, and reports a failed
		/// start.
		/// </summary>
		private void cmdOdbcAdmin_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("odbcad32.exe");
			}
			catch (Exception exp)
			{
				CMisc.HandleException("cmdOdbcAdmin_Click frmMain", exp, true);
			}
		}

		/// <summary>
		/// Same digit-only key filter as txtPort_KeyPress.
		/// </summary>
		private void txtLimitRecords_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)Keys.Back)
			{
				int iTest;
				if (!Int32.TryParse(e.KeyChar.ToString(),out iTest))
					e.Handled = true;
			}
		}

		/// <summary>
		/// Only swaps the button image to show the check state. SaveFormSettingsStuff decides
		/// whether the password is stored.
		/// </summary>
		private void cmdSavePass_Click(object sender, System.EventArgs e)
		{
			if (this.cmdSavePass.Checked)
				this.cmdSavePass.Image = Properties.Resources.checkbox;
			else
				this.cmdSavePass.Image = Properties.Resources.selection;
		}

		/// <summary>
		/// Colours messages containing the search text yellow, ignoring case, and hides rows that
		/// fail the priority or facility choice. Binding is suspended first because the grid
		/// refuses to hide the row at the currency manager's current position. Mono keeps that
		/// position while suspended, so a row to hide there first hands it on to the next row.
		/// </summary>
		private void cmdHighlight_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				CurrencyManager myCurrencyManager = this.BindingContext[DGDatabaseView.DataSource] as CurrencyManager;
				myCurrencyManager.SuspendBinding();
				
             	// The progress bar counts every database row, hidden or not.
             	InitProgressBar(DGDatabaseView.Rows.Count);

				// "--" means no filter for that list.
				string szPriority = (this.cbPriorities.Text == "--" ? "" : this.cbPriorities.Text);
				string szFacility = (this.cbFacilities.Text == "--" ? "" : this.cbFacilities.Text);
				// Both sides are upper-cased, which makes the match ignore case.
				string szSearchTerm = this.txtSearch.Text.ToUpper();
				foreach (DataGridViewRow myRow in DGDatabaseView.Rows)
				{
					//assume its going to be visible, otherwise have to reinstate all invisibles afterwards
					bool bVisible = true;
					System.Drawing.Color myColor = System.Drawing.Color.White;
					if (szSearchTerm.Length > 0)
					{
						if (myRow.Cells["Message"].Value.ToString().ToUpper().Contains(szSearchTerm))
							myColor = System.Drawing.Color.Yellow;
					}
					// Colours the first five cells, one for each column the query returns.
					myRow.Cells[0].Style.BackColor = myColor;
					myRow.Cells[1].Style.BackColor = myColor;
					myRow.Cells[2].Style.BackColor = myColor;
					myRow.Cells[3].Style.BackColor = myColor;
					myRow.Cells[4].Style.BackColor = myColor;
					if (szPriority.Length > 0)
					{
						// Where set, both priority and facility must match; the facility is
						// checked only for rows still visible.
						if ((string)myRow.Cells["PriorityName"].Value == szPriority)
							bVisible = true;
						else
							bVisible = false;
					}
					if (bVisible && szFacility.Length > 0)
					{
						if ((string)myRow.Cells["FacilityName"].Value == szFacility)
							bVisible = true;
						else
							bVisible = false;
					}
					// With 10 rows and the current position on row 9, hiding row 9 moves the
					// position to (9 + 1) % 10 = 0.
					if (!bVisible && myRow.Index == myCurrencyManager.Position)
						myCurrencyManager.Position = (myRow.Index + 1) % myCurrencyManager.Count;
					myRow.Visible = bVisible;
					IncrementProgressBar(1);
                	
				}
			}
			catch (Exception exp)
			{
				CMisc.HandleException("cmdHighlight_Click frmMain", exp, true);
			}
			finally
			{
				// The bar is hidden again even after an error.
				FinishProgressBar();
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Clears all three database filters and runs the highlight pass again, which then shows
		/// every row in white.
		/// </summary>
		private void cmdResetFilters_Click(object sender, System.EventArgs e)
		{
			cbPriorities.SelectedIndex = 0;
			cbFacilities.SelectedIndex = 0;
			txtSearch.Text = "";
			cmdHighlight_Click(null, null);
		}
		/// <summary>
		/// Shows the bar with iMax steps from zero; IncrementProgressBar then moves it.
		/// </summary>
		private void InitProgressBar(int iMax)
		{
			lblProgress.Visible = true;
			pbData.Visible = true;
			pbData.Minimum = 0;
			pbData.Maximum = iMax;
			pbData.Step = 1;
			pbData.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			pbData.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			iCurrentProgressValue = 0;
		}
		private void FinishProgressBar()
		{
			lblProgress.Visible = false;
			pbData.Visible = false;
			pbData.Value = 0;
		}
		/// <summary>
		/// Updates the bar only at coarse steps to limit redraws: from a maximum of 1000 every
		/// Maximum/100 rows (every 25 for 2500), from 100 every Maximum/10, below 100 every row.
		/// DoEvents then runs when the value is a multiple of 5, or of 10 below 100, so the window
		/// stays responsive. Values equal to Maximum are not written.
		/// </summary>
		private void IncrementProgressBar(int iStep)
		{
			try
			{
				iCurrentProgressValue+=iStep;
				//let 's be fancy and show progress
				if (pbData.Maximum >= 1000)
				{
					if ((iCurrentProgressValue % (pbData.Maximum / 100)) == 0 &&
						pbData.Style == System.Windows.Forms.ProgressBarStyle.Continuous &&
						iCurrentProgressValue < pbData.Maximum)
					{
						pbData.Value = iCurrentProgressValue;
						if ((pbData.Value % 5) == 0)
						{
							Application.DoEvents();
						}
					}

				}
				else if (pbData.Maximum >= 100)
				{
					if ((iCurrentProgressValue % (pbData.Maximum / 10)) == 0 &&
						pbData.Style == System.Windows.Forms.ProgressBarStyle.Continuous &&
						iCurrentProgressValue < pbData.Maximum)
					{
						pbData.Value = iCurrentProgressValue;
						if ((pbData.Value % 5) == 0)
						{
							Application.DoEvents();
						}
					}
				}
				else //less than 100 so just step it
				{
					if (iCurrentProgressValue < pbData.Maximum)
					{
						pbData.Value = iCurrentProgressValue;
						if ((pbData.Value % 10) == 0)
						{
							Application.DoEvents();
						}
					}
				}
			}
			catch (Exception exp)
			{
				CMisc.HandleException("FinishProgressBar frmMain", exp, false);
			}
		}
		/// <summary>
		/// The database record count labels are shown only on the second tab.
		/// </summary>
		private void TBSyslogPages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//if db view show records
			if (TBSyslogPages.SelectedIndex == 0)
			{
				lblRecordCount.Visible = false;
				lblRecord.Visible = false; 
			}
			else
			{
				lblRecordCount.Visible = true;
				lblRecord.Visible = true;
			}
		}

		/// <summary>
		/// Fires once per run: it disables itself, stops the receiver through the normal stop path
		/// and tells the user that listening ended. SetToolBarButtons enables it again on the next
		/// start.
		/// </summary>
		private void tTrialEnd_Tick(object sender, System.EventArgs e)
		{
			tTrialEnd.Enabled = false;
			cmdStop_Click(sender, e);//sorry sender & e are probably invalid, but shouldn't be used
			CMisc.MyMessageBox(this, this.myResources.GetString("szTrialExStopped"), this.myResources.GetString("szTrialExStoppedFull"),false,"",MessageBoxIcon.Error,MoreModes.Link, "www.vendorsite.example", this.myResources.GetString("szTrialExStoppedPurchase"), MessageBoxButtons.OK);
		}

		/// <summary>
		/// Serves as the shared enabler for menu and toolbar items. Clear, copy and
		/// export-selection items need a selected row, while details and export-all need any row.
		/// Selection changes, the Edit menu and startup call it with null arguments, which it does
		/// not read.
		/// </summary>
		private void DGSyslogView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (DGSyslogView.SelectedRows.Count > 0)
			{
				mnuClearRead.Enabled = true;
				clearReadCheckedToolStripMenuItem.Enabled = true;
				cmdClearRead.Enabled = true;

				clearViewToolStripMenuItem.Enabled = true;
				clearCompleteViewToolStripMenuItem.Enabled = true;
				cmdClear.Enabled = true;

				copySelectionToolStripMenuItem.Enabled = true;
				copySelectionToolStripMenuItem1.Enabled = true;
				cmdCopySel.Enabled = true;

				exportSelectionToolStripMenuItem.Enabled = true;
				exportSelectionToolStripMenuItem1.Enabled = true;
				cmdExportSel.Enabled = true;
			}
			else
			{
				mnuClearRead.Enabled = false;
				clearReadCheckedToolStripMenuItem.Enabled = false;
				cmdClearRead.Enabled = false;

				clearViewToolStripMenuItem.Enabled = false;
				clearCompleteViewToolStripMenuItem.Enabled = false;
				cmdClear.Enabled = false;

				copySelectionToolStripMenuItem.Enabled = false;
				copySelectionToolStripMenuItem1.Enabled = false;
				cmdCopySel.Enabled = false;

				exportSelectionToolStripMenuItem.Enabled = false;
				exportSelectionToolStripMenuItem1.Enabled = false;
				cmdExportSel.Enabled = false;
			}
			if (DGSyslogView.Rows.Count > 0)
			{
				viewDetailsToolStripMenuItem.Enabled = true;
				detailsToolStripMenuItem.Enabled = true;
				exportAllToolStripMenuItem.Enabled = true;
				exportAllToolStripMenuItem1.Enabled = true;
				cmdExportAll.Enabled = true;
			}
			else
			{
				viewDetailsToolStripMenuItem.Enabled = false;
				detailsToolStripMenuItem.Enabled = false;
				exportAllToolStripMenuItem.Enabled = false;
				exportAllToolStripMenuItem1.Enabled = false;
				cmdExportAll.Enabled = false;
			}
		}

		/// <summary>
		/// Refreshes the item states when the Edit menu is clicked.
		/// </summary>
		private void editToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DGSyslogView_MouseDown(sender, null);
		}

		private void DGSyslogView_SelectionChanged(object sender, System.EventArgs e)
		{
			DGSyslogView_MouseDown(sender, null);
		}

		/// <summary>
		/// Opens the options dialog on tab 4 and applies the same reload check as the Options menu,
		/// without applying grid settings again.
		/// </summary>
		private void lblLicenseStatus_Click(object sender, System.EventArgs e)
		{
			frmOptions myOptDialog = new frmOptions();
			myOptDialog.iDefaultTabIndex = 4;
			DialogResult myRes = myOptDialog.ShowDialog(this);
			CheckAndSetOptions(myRes);
			
		}

		/// <summary>
		/// Opens the details window for a database row, handing it the database grid instead of the
		/// live grid.
		/// </summary>
		private void DGDatabaseView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{
				int iSelIndex = 0;
				if (e != null)	//double clicked
				{
					iSelIndex = e.RowIndex;
				}
				else if (DGSyslogView.SelectedRows.Count > 0) //menu
				{
					iSelIndex = DGDatabaseView.SelectedRows[0].Index;
				}
				else
					return;

				frmDetails myDetailsForm = new frmDetails();
				myDetailsForm.DGDatabaseView = this.DGDatabaseView;
				myDetailsForm.myParentForm = this;
				myDetailsForm.iSelectionIndex = iSelIndex;
				myDetailsForm.Show(this);
			}
			catch(Exception exp)
			{
				CMisc.HandleException("DGDatabaseView_CellDoubleClick frmMain",exp, false);
			}
		}

		/// <summary>
		/// One-shot: it disables itself before drawing, and ProcessSyslogMessage enables it again
		/// for the next batch. nLastUpdated is left as it was, so the next message is measured
		/// against the old batch start.
		/// </summary>
		private void tUpdateGrid_Tick(object sender, System.EventArgs e)
		{
			tUpdateGrid.Enabled = false;
			FillDataGrid();
		}
	}
}
