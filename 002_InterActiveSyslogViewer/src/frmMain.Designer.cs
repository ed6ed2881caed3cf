using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InterActiveSyslogViewer
{
	partial class frmMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Disposing components also disposes the timers, image lists, context menus and tray icon
		/// created on it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			System.Windows.Forms.DataGridViewCellStyle DGDatabaseView_RowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.StatusBar = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblSpace = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblRunning = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblRecordCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblRecord = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblLicenseStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFillSpace = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblProgress = new System.Windows.Forms.ToolStripStatusLabel();
			this.pbData = new System.Windows.Forms.ToolStripProgressBar();
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.runConfigurationClientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.minToTrayMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuClearRead = new System.Windows.Forms.ToolStripMenuItem();
			this.clearViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.copySelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.onlineSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ILIcons = new System.Windows.Forms.ImageList(this.components);
			this.ctxGridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.clearReadCheckedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearCompleteViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.copySelectionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSelectionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.exportAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ILLevel = new System.Windows.Forms.ImageList(this.components);
			this.TimerButtons = new System.Windows.Forms.Timer(this.components);
			this.myIconTray = new System.Windows.Forms.NotifyIcon(this.components);
			this.ctxIconTray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.showSyslogViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.quitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.TBSyslogPages = new System.Windows.Forms.TabControl();
			this.tpLiveSyslog = new System.Windows.Forms.TabPage();
			this.tsFiltering = new System.Windows.Forms.ToolStrip();
			this.lblFiltering = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.lblFilterPriority = new System.Windows.Forms.ToolStripLabel();
			this.cbPriority = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.lblFilterFacility = new System.Windows.Forms.ToolStripLabel();
			this.cbFacility = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.lblFilterSource = new System.Windows.Forms.ToolStripLabel();
			this.cbSource = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.lblDebugFilter = new System.Windows.Forms.ToolStripLabel();
			this.txtMessageFilter = new System.Windows.Forms.ToolStripTextBox();
			this.DGSyslogView = new InterActiveSyslogViewer.CustomDataGridView();
			this.Read = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Category = new System.Windows.Forms.DataGridViewImageColumn();
			this.Priority = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Facility = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RealSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MainTBS = new System.Windows.Forms.ToolStrip();
			this.cmdStart = new System.Windows.Forms.ToolStripButton();
			this.cmdStop = new System.Windows.Forms.ToolStripButton();
			this.cmdPause = new System.Windows.Forms.ToolStripButton();
			this.tss2 = new System.Windows.Forms.ToolStripSeparator();
			this.lblPort = new System.Windows.Forms.ToolStripLabel();
			this.txtPort = new System.Windows.Forms.ToolStripTextBox();
			this.tss1 = new System.Windows.Forms.ToolStripSeparator();
			this.lblEncoding = new System.Windows.Forms.ToolStripLabel();
			this.cbEncoding = new System.Windows.Forms.ToolStripComboBox();
			this.tss3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdClearRead = new System.Windows.Forms.ToolStripButton();
			this.cmdClear = new System.Windows.Forms.ToolStripButton();
			this.tss4 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdCopySel = new System.Windows.Forms.ToolStripButton();
			this.cmdExportSel = new System.Windows.Forms.ToolStripButton();
			this.cmdExportAll = new System.Windows.Forms.ToolStripButton();
			this.tpDatabase = new System.Windows.Forms.TabPage();
			this.DGDatabaseView = new InterActiveSyslogViewer.CustomDataGridView();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tsFilter = new System.Windows.Forms.ToolStrip();
			this.lblSearch = new System.Windows.Forms.ToolStripLabel();
			this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.lblFacility = new System.Windows.Forms.ToolStripLabel();
			this.cbFacilities = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.lblPriority = new System.Windows.Forms.ToolStripLabel();
			this.cbPriorities = new System.Windows.Forms.ToolStripComboBox();
			this.cmdHighlight = new System.Windows.Forms.ToolStripButton();
			this.cmdResetFilters = new System.Windows.Forms.ToolStripButton();
			this.TSDataBaseView = new System.Windows.Forms.ToolStrip();
			this.lblSystemDSN = new System.Windows.Forms.ToolStripLabel();
			this.txtSystemDSN = new System.Windows.Forms.ToolStripTextBox();
			this.lblUSerName = new System.Windows.Forms.ToolStripLabel();
			this.txtUsername = new System.Windows.Forms.ToolStripTextBox();
			this.lblPassword = new System.Windows.Forms.ToolStripLabel();
			this.txtPassword = new System.Windows.Forms.ToolStripTextBox();
			this.cmdSavePass = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.lblLimitRecords = new System.Windows.Forms.ToolStripLabel();
			this.txtLimitRecords = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdRefreshDB = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdOdbcAdmin = new System.Windows.Forms.ToolStripButton();
			this.tTrialEnd = new System.Windows.Forms.Timer(this.components);
			this.tUpdateGrid = new System.Windows.Forms.Timer(this.components);
			this.StatusBar.SuspendLayout();
			this.MainMenu.SuspendLayout();
			this.ctxGridMenu.SuspendLayout();
			this.ctxIconTray.SuspendLayout();
			this.TBSyslogPages.SuspendLayout();
			this.tpLiveSyslog.SuspendLayout();
			this.tsFiltering.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGSyslogView)).BeginInit();
			this.MainTBS.SuspendLayout();
			this.tpDatabase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGDatabaseView)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.tsFilter.SuspendLayout();
			this.TSDataBaseView.SuspendLayout();
			this.SuspendLayout();
			// 
			// StatusBar
			// 
			this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblSpace,
            this.lblRunning,
            this.toolStripStatusLabel1,
            this.lblRecordCount,
            this.lblRecord,
            this.toolStripStatusLabel2,
            this.lblLicenseStatus,
            this.lblFillSpace,
            this.lblProgress,
            this.pbData});
			resources.ApplyResources(this.StatusBar, "StatusBar");
			this.StatusBar.Name = "StatusBar";
			// 
			// lblStatus
			// 
			this.lblStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.lblStatus.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.lblStatus.Name = "lblStatus";
			resources.ApplyResources(this.lblStatus, "lblStatus");
			// 
			// lblSpace
			// 
			this.lblSpace.Name = "lblSpace";
			resources.ApplyResources(this.lblSpace, "lblSpace");
			// 
			// lblRunning
			// 
			this.lblRunning.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.lblRunning.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			resources.ApplyResources(this.lblRunning, "lblRunning");
			this.lblRunning.Name = "lblRunning";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			// 
			// lblRecordCount
			// 
			this.lblRecordCount.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.lblRecordCount.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.lblRecordCount.Name = "lblRecordCount";
			resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
			// 
			// lblRecord
			// 
			resources.ApplyResources(this.lblRecord, "lblRecord");
			this.lblRecord.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.lblRecord.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.lblRecord.Name = "lblRecord";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
			// 
			// lblLicenseStatus
			// 
			this.lblLicenseStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.lblLicenseStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.lblLicenseStatus.Name = "lblLicenseStatus";
			resources.ApplyResources(this.lblLicenseStatus, "lblLicenseStatus");
			this.lblLicenseStatus.Click += new System.EventHandler(this.lblLicenseStatus_Click);
			// 
			// lblFillSpace
			// 
			this.lblFillSpace.Name = "lblFillSpace";
			resources.ApplyResources(this.lblFillSpace, "lblFillSpace");
			this.lblFillSpace.Spring = true;
			// 
			// lblProgress
			// 
			this.lblProgress.Name = "lblProgress";
			resources.ApplyResources(this.lblProgress, "lblProgress");
			// 
			// pbData
			// 
			resources.ApplyResources(this.pbData, "pbData");
			this.pbData.Name = "pbData";
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Name = "MainMenu";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.runConfigurationClientToolStripMenuItem,
            this.toolStripMenuItem1,
            this.minToTrayMenuItem2,
            this.quitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// optionsToolStripMenuItem
			// 
			resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// runConfigurationClientToolStripMenuItem
			// 
			resources.ApplyResources(this.runConfigurationClientToolStripMenuItem, "runConfigurationClientToolStripMenuItem");
			this.runConfigurationClientToolStripMenuItem.Name = "runConfigurationClientToolStripMenuItem";
			this.runConfigurationClientToolStripMenuItem.Click += new System.EventHandler(this.runConfigurationClientToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// minToTrayMenuItem2
			// 
			resources.ApplyResources(this.minToTrayMenuItem2, "minToTrayMenuItem2");
			this.minToTrayMenuItem2.Name = "minToTrayMenuItem2";
			this.minToTrayMenuItem2.Click += new System.EventHandler(this.minToTrayMenuItem2_Click);
			// 
			// quitToolStripMenuItem
			// 
			resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
			this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDetailsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.mnuClearRead,
            this.clearViewToolStripMenuItem,
            this.toolStripMenuItem3,
            this.copySelectionToolStripMenuItem,
            this.exportSelectionToolStripMenuItem,
            this.exportAllToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// viewDetailsToolStripMenuItem
			// 
			resources.ApplyResources(this.viewDetailsToolStripMenuItem, "viewDetailsToolStripMenuItem");
			this.viewDetailsToolStripMenuItem.Name = "viewDetailsToolStripMenuItem";
			this.viewDetailsToolStripMenuItem.Click += new System.EventHandler(this.viewDetailsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			// 
			// mnuClearRead
			// 
			resources.ApplyResources(this.mnuClearRead, "mnuClearRead");
			this.mnuClearRead.Name = "mnuClearRead";
			this.mnuClearRead.Click += new System.EventHandler(this.mnuClearRead_Click);
			// 
			// clearViewToolStripMenuItem
			// 
			resources.ApplyResources(this.clearViewToolStripMenuItem, "clearViewToolStripMenuItem");
			this.clearViewToolStripMenuItem.Name = "clearViewToolStripMenuItem";
			this.clearViewToolStripMenuItem.Click += new System.EventHandler(this.clearViewToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// copySelectionToolStripMenuItem
			// 
			resources.ApplyResources(this.copySelectionToolStripMenuItem, "copySelectionToolStripMenuItem");
			this.copySelectionToolStripMenuItem.Name = "copySelectionToolStripMenuItem";
			this.copySelectionToolStripMenuItem.Click += new System.EventHandler(this.copySelectionToolStripMenuItem_Click);
			// 
			// exportSelectionToolStripMenuItem
			// 
			resources.ApplyResources(this.exportSelectionToolStripMenuItem, "exportSelectionToolStripMenuItem");
			this.exportSelectionToolStripMenuItem.Name = "exportSelectionToolStripMenuItem";
			this.exportSelectionToolStripMenuItem.Click += new System.EventHandler(this.exportSelectionToolStripMenuItem_Click);
			// 
			// exportAllToolStripMenuItem
			// 
			resources.ApplyResources(this.exportAllToolStripMenuItem, "exportAllToolStripMenuItem");
			this.exportAllToolStripMenuItem.Name = "exportAllToolStripMenuItem";
			this.exportAllToolStripMenuItem.Click += new System.EventHandler(this.exportAllToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alwaysOnTopToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			// 
			// alwaysOnTopToolStripMenuItem
			// 
			this.alwaysOnTopToolStripMenuItem.Checked = global::InterActiveSyslogViewer.Properties.Settings.Default.nAlwaysOnTop;
			this.alwaysOnTopToolStripMenuItem.CheckOnClick = true;
			resources.ApplyResources(this.alwaysOnTopToolStripMenuItem, "alwaysOnTopToolStripMenuItem");
			this.alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
			this.alwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.alwaysOnTopToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripMenuItem4,
            this.onlineSupportToolStripMenuItem,
            this.toolStripMenuItem5,
            this.aboutrToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// contentsToolStripMenuItem
			// 
			resources.ApplyResources(this.contentsToolStripMenuItem, "contentsToolStripMenuItem");
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
			// 
			// indexToolStripMenuItem
			// 
			resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
			this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
			this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
			// 
			// searchToolStripMenuItem
			// 
			resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			// 
			// onlineSupportToolStripMenuItem
			// 
			resources.ApplyResources(this.onlineSupportToolStripMenuItem, "onlineSupportToolStripMenuItem");
			this.onlineSupportToolStripMenuItem.Name = "onlineSupportToolStripMenuItem";
			this.onlineSupportToolStripMenuItem.Click += new System.EventHandler(this.onlineSupportToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			// 
			// aboutrToolStripMenuItem
			// 
			resources.ApplyResources(this.aboutrToolStripMenuItem, "aboutrToolStripMenuItem");
			this.aboutrToolStripMenuItem.Name = "aboutrToolStripMenuItem";
			this.aboutrToolStripMenuItem.Click += new System.EventHandler(this.aboutrToolStripMenuItem_Click);
			// 
			// ILIcons
			// 
			this.ILIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ILIcons.ImageStream")));
			this.ILIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ILIcons.Images.SetKeyName(0, "edit.png");
			this.ILIcons.Images.SetKeyName(1, "error.png");
			this.ILIcons.Images.SetKeyName(2, "exit.png");
			this.ILIcons.Images.SetKeyName(3, "garbage.png");
			this.ILIcons.Images.SetKeyName(4, "help2.png");
			this.ILIcons.Images.SetKeyName(5, "information.png");
			this.ILIcons.Images.SetKeyName(6, "pause");
			this.ILIcons.Images.SetKeyName(7, "play");
			this.ILIcons.Images.SetKeyName(8, "stop");
			this.ILIcons.Images.SetKeyName(9, "nav_redo_blue.png");
			this.ILIcons.Images.SetKeyName(10, "nav_refresh_blue.png");
			this.ILIcons.Images.SetKeyName(11, "nav_undo_blue.png");
			this.ILIcons.Images.SetKeyName(12, "preferences.png");
			this.ILIcons.Images.SetKeyName(13, "question_and_answer.png");
			this.ILIcons.Images.SetKeyName(14, "refresh.png");
			this.ILIcons.Images.SetKeyName(15, "save_as.png");
			this.ILIcons.Images.SetKeyName(16, "selection.png");
			this.ILIcons.Images.SetKeyName(17, "selection_delete.png");
			this.ILIcons.Images.SetKeyName(18, "text.png");
			this.ILIcons.Images.SetKeyName(19, "view.png");
			// 
			// ctxGridMenu
			// 
			this.ctxGridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailsToolStripMenuItem,
            this.toolStripMenuItem7,
            this.clearReadCheckedToolStripMenuItem,
            this.clearCompleteViewToolStripMenuItem,
            this.toolStripMenuItem8,
            this.copySelectionToolStripMenuItem1,
            this.exportSelectionToolStripMenuItem1,
            this.exportAllToolStripMenuItem1});
			this.ctxGridMenu.Name = "ctxGridMenu";
			resources.ApplyResources(this.ctxGridMenu, "ctxGridMenu");
			// 
			// detailsToolStripMenuItem
			// 
			resources.ApplyResources(this.detailsToolStripMenuItem, "detailsToolStripMenuItem");
			this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
			this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			// 
			// clearReadCheckedToolStripMenuItem
			// 
			resources.ApplyResources(this.clearReadCheckedToolStripMenuItem, "clearReadCheckedToolStripMenuItem");
			this.clearReadCheckedToolStripMenuItem.Name = "clearReadCheckedToolStripMenuItem";
			this.clearReadCheckedToolStripMenuItem.Click += new System.EventHandler(this.clearReadCheckedToolStripMenuItem_Click);
			// 
			// clearCompleteViewToolStripMenuItem
			// 
			resources.ApplyResources(this.clearCompleteViewToolStripMenuItem, "clearCompleteViewToolStripMenuItem");
			this.clearCompleteViewToolStripMenuItem.Name = "clearCompleteViewToolStripMenuItem";
			this.clearCompleteViewToolStripMenuItem.Click += new System.EventHandler(this.clearCompleteViewToolStripMenuItem_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			// 
			// copySelectionToolStripMenuItem1
			// 
			resources.ApplyResources(this.copySelectionToolStripMenuItem1, "copySelectionToolStripMenuItem1");
			this.copySelectionToolStripMenuItem1.Name = "copySelectionToolStripMenuItem1";
			this.copySelectionToolStripMenuItem1.Click += new System.EventHandler(this.copySelectionToolStripMenuItem1_Click);
			// 
			// exportSelectionToolStripMenuItem1
			// 
			resources.ApplyResources(this.exportSelectionToolStripMenuItem1, "exportSelectionToolStripMenuItem1");
			this.exportSelectionToolStripMenuItem1.Name = "exportSelectionToolStripMenuItem1";
			this.exportSelectionToolStripMenuItem1.Click += new System.EventHandler(this.exportSelectionToolStripMenuItem1_Click);
			// 
			// exportAllToolStripMenuItem1
			// 
			resources.ApplyResources(this.exportAllToolStripMenuItem1, "exportAllToolStripMenuItem1");
			this.exportAllToolStripMenuItem1.Name = "exportAllToolStripMenuItem1";
			this.exportAllToolStripMenuItem1.Click += new System.EventHandler(this.exportAllToolStripMenuItem1_Click);
			// 
			// ILLevel
			// 
			this.ILLevel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ILLevel.ImageStream")));
			this.ILLevel.TransparentColor = System.Drawing.Color.Transparent;
			this.ILLevel.Images.SetKeyName(0, "Verbose");
			this.ILLevel.Images.SetKeyName(1, "Information");
			this.ILLevel.Images.SetKeyName(2, "Warning");
			this.ILLevel.Images.SetKeyName(3, "Error");
			this.ILLevel.Images.SetKeyName(4, "Critical");
			this.ILLevel.Images.SetKeyName(5, "AuditSuccess");
			this.ILLevel.Images.SetKeyName(6, "AuditFailure");
			this.ILLevel.Images.SetKeyName(7, "unknown");
			// 
			// TimerButtons
			// 
			this.TimerButtons.Tick += new System.EventHandler(this.TimerButtons_Tick);
			// 
			// myIconTray
			// 
			this.myIconTray.ContextMenuStrip = this.ctxIconTray;
			resources.ApplyResources(this.myIconTray, "myIconTray");
			this.myIconTray.DoubleClick += new System.EventHandler(this.myIconTray_DoubleClick);
			// 
			// ctxIconTray
			// 
			this.ctxIconTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showSyslogViewerToolStripMenuItem,
            this.toolStripMenuItem2,
            this.quitToolStripMenuItem1});
			this.ctxIconTray.Name = "ctxIconTray";
			resources.ApplyResources(this.ctxIconTray, "ctxIconTray");
			// 
			// showSyslogViewerToolStripMenuItem
			// 
			resources.ApplyResources(this.showSyslogViewerToolStripMenuItem, "showSyslogViewerToolStripMenuItem");
			this.showSyslogViewerToolStripMenuItem.Name = "showSyslogViewerToolStripMenuItem";
			this.showSyslogViewerToolStripMenuItem.Click += new System.EventHandler(this.showSyslogViewerToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// quitToolStripMenuItem1
			// 
			resources.ApplyResources(this.quitToolStripMenuItem1, "quitToolStripMenuItem1");
			this.quitToolStripMenuItem1.Name = "quitToolStripMenuItem1";
			this.quitToolStripMenuItem1.Click += new System.EventHandler(this.quitToolStripMenuItem1_Click);
			// 
			// TBSyslogPages
			// 
			resources.ApplyResources(this.TBSyslogPages, "TBSyslogPages");
			this.TBSyslogPages.Controls.Add(this.tpLiveSyslog);
			this.TBSyslogPages.Controls.Add(this.tpDatabase);
			this.TBSyslogPages.Multiline = true;
			this.TBSyslogPages.Name = "TBSyslogPages";
			this.TBSyslogPages.SelectedIndex = 0;
			this.TBSyslogPages.SelectedIndexChanged += new System.EventHandler(this.TBSyslogPages_SelectedIndexChanged);
			// 
			// tpLiveSyslog
			// 
			this.tpLiveSyslog.Controls.Add(this.tsFiltering);
			this.tpLiveSyslog.Controls.Add(this.DGSyslogView);
			this.tpLiveSyslog.Controls.Add(this.MainTBS);
			resources.ApplyResources(this.tpLiveSyslog, "tpLiveSyslog");
			this.tpLiveSyslog.Name = "tpLiveSyslog";
			this.tpLiveSyslog.UseVisualStyleBackColor = true;
			// 
			// tsFiltering
			// 
			resources.ApplyResources(this.tsFiltering, "tsFiltering");
			this.tsFiltering.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFiltering,
            this.toolStripSeparator7,
            this.lblFilterPriority,
            this.cbPriority,
            this.toolStripSeparator9,
            this.lblFilterFacility,
            this.cbFacility,
            this.toolStripSeparator10,
            this.lblFilterSource,
            this.cbSource,
            this.toolStripSeparator11,
            this.lblDebugFilter,
            this.txtMessageFilter});
			this.tsFiltering.Name = "tsFiltering";
			// 
			// lblFiltering
			// 
			this.lblFiltering.Name = "lblFiltering";
			resources.ApplyResources(this.lblFiltering, "lblFiltering");
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// lblFilterPriority
			// 
			this.lblFilterPriority.Name = "lblFilterPriority";
			resources.ApplyResources(this.lblFilterPriority, "lblFilterPriority");
			// 
			// cbPriority
			// 
			this.cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriority.Name = "cbPriority";
			resources.ApplyResources(this.cbPriority, "cbPriority");
			this.cbPriority.SelectedIndexChanged += new System.EventHandler(this.cbPriority_SelectedIndexChanged);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// lblFilterFacility
			// 
			this.lblFilterFacility.Name = "lblFilterFacility";
			resources.ApplyResources(this.lblFilterFacility, "lblFilterFacility");
			// 
			// cbFacility
			// 
			this.cbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFacility.Name = "cbFacility";
			resources.ApplyResources(this.cbFacility, "cbFacility");
			this.cbFacility.SelectedIndexChanged += new System.EventHandler(this.cbFacility_SelectedIndexChanged);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// lblFilterSource
			// 
			this.lblFilterSource.Name = "lblFilterSource";
			resources.ApplyResources(this.lblFilterSource, "lblFilterSource");
			// 
			// cbSource
			// 
			this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSource.Name = "cbSource";
			resources.ApplyResources(this.cbSource, "cbSource");
			this.cbSource.DropDownWidth = 240;
			this.cbSource.SelectedIndexChanged += new System.EventHandler(this.cbSource_SelectedIndexChanged);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// lblDebugFilter
			// 
			this.lblDebugFilter.Name = "lblDebugFilter";
			resources.ApplyResources(this.lblDebugFilter, "lblDebugFilter");
			// 
			// txtMessageFilter
			// 
			this.txtMessageFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtMessageFilter, "txtMessageFilter");
			this.txtMessageFilter.Name = "txtMessageFilter";
			this.txtMessageFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMessageFilter_KeyUp);
			// 
			// DGSyslogView
			// 
			this.DGSyslogView.AllowUserToAddRows = false;
			this.DGSyslogView.AllowUserToResizeRows = false;
			resources.ApplyResources(this.DGSyslogView, "DGSyslogView");
			this.DGSyslogView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.DGSyslogView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Read,
            this.Category,
            this.Priority,
            this.Facility,
            this.DateTime,
            this.Source,
            this.RealSource,
            this.Message});
			this.DGSyslogView.ContextMenuStrip = this.ctxGridMenu;
			this.DGSyslogView.Name = "DGSyslogView";
			this.DGSyslogView.ReadOnly = true;
			this.DGSyslogView.RowHeadersVisible = false;
			this.DGSyslogView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.DGSyslogView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DGSyslogView.ShowEditingIcon = false;
			this.DGSyslogView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGSyslogView_CellDoubleClick);
			this.DGSyslogView.SelectionChanged += new System.EventHandler(this.DGSyslogView_SelectionChanged);
			this.DGSyslogView.Click += new System.EventHandler(this.DGSyslogView_Click);
			this.DGSyslogView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DGSyslogView_MouseDown);
			// 
			// Read
			// 
			this.Read.FillWeight = 30F;
			resources.ApplyResources(this.Read, "Read");
			this.Read.Name = "Read";
			this.Read.ReadOnly = true;
			// 
			// Category
			// 
			this.Category.FillWeight = 65F;
			resources.ApplyResources(this.Category, "Category");
			this.Category.Name = "Category";
			this.Category.ReadOnly = true;
			// 
			// Priority
			// 
			resources.ApplyResources(this.Priority, "Priority");
			this.Priority.Name = "Priority";
			this.Priority.ReadOnly = true;
			// 
			// Facility
			// 
			resources.ApplyResources(this.Facility, "Facility");
			this.Facility.Name = "Facility";
			this.Facility.ReadOnly = true;
			// 
			// DateTime
			// 
			resources.ApplyResources(this.DateTime, "DateTime");
			this.DateTime.Name = "DateTime";
			this.DateTime.ReadOnly = true;
			// 
			// Source
			// 
			resources.ApplyResources(this.Source, "Source");
			this.Source.Name = "Source";
			this.Source.ReadOnly = true;
			// 
			// RealSource
			// 
			resources.ApplyResources(this.RealSource, "RealSource");
			this.RealSource.Name = "RealSource";
			this.RealSource.ReadOnly = true;
			// 
			// Message
			// 
			this.Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Message, "Message");
			this.Message.Name = "Message";
			this.Message.ReadOnly = true;
			// 
			// MainTBS
			// 
			this.MainTBS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdStart,
            this.cmdStop,
            this.cmdPause,
            this.tss2,
            this.lblPort,
            this.txtPort,
            this.tss1,
            this.lblEncoding,
            this.cbEncoding,
            this.tss3,
            this.cmdClearRead,
            this.cmdClear,
            this.tss4,
            this.cmdCopySel,
            this.cmdExportSel,
            this.cmdExportAll});
			resources.ApplyResources(this.MainTBS, "MainTBS");
			this.MainTBS.Name = "MainTBS";
			// 
			// cmdStart
			// 
			resources.ApplyResources(this.cmdStart, "cmdStart");
			this.cmdStart.Name = "cmdStart";
			this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
			// 
			// cmdStop
			// 
			resources.ApplyResources(this.cmdStop, "cmdStop");
			this.cmdStop.Name = "cmdStop";
			this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
			// 
			// cmdPause
			// 
			resources.ApplyResources(this.cmdPause, "cmdPause");
			this.cmdPause.Name = "cmdPause";
			this.cmdPause.Click += new System.EventHandler(this.cmdPause_Click);
			// 
			// tss2
			// 
			this.tss2.Name = "tss2";
			resources.ApplyResources(this.tss2, "tss2");
			// 
			// lblPort
			// 
			this.lblPort.Name = "lblPort";
			resources.ApplyResources(this.lblPort, "lblPort");
			// 
			// txtPort
			// 
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.Name = "txtPort";
			this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
			// 
			// tss1
			// 
			this.tss1.Name = "tss1";
			resources.ApplyResources(this.tss1, "tss1");
			// 
			// lblEncoding
			// 
			this.lblEncoding.Name = "lblEncoding";
			resources.ApplyResources(this.lblEncoding, "lblEncoding");
			// 
			// cbEncoding
			// 
			this.cbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEncoding.Items.AddRange(new object[] {
            resources.GetString("cbEncoding.Items"),
            resources.GetString("cbEncoding.Items1"),
            resources.GetString("cbEncoding.Items2"),
            resources.GetString("cbEncoding.Items3"),
            resources.GetString("cbEncoding.Items4")});
			this.cbEncoding.Name = "cbEncoding";
			resources.ApplyResources(this.cbEncoding, "cbEncoding");
			// 
			// tss3
			// 
			this.tss3.Name = "tss3";
			resources.ApplyResources(this.tss3, "tss3");
			// 
			// cmdClearRead
			// 
			this.cmdClearRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdClearRead, "cmdClearRead");
			this.cmdClearRead.Name = "cmdClearRead";
			this.cmdClearRead.Click += new System.EventHandler(this.cmdClearRead_Click);
			// 
			// cmdClear
			// 
			this.cmdClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdClear, "cmdClear");
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// tss4
			// 
			this.tss4.Name = "tss4";
			resources.ApplyResources(this.tss4, "tss4");
			// 
			// cmdCopySel
			// 
			this.cmdCopySel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdCopySel, "cmdCopySel");
			this.cmdCopySel.Name = "cmdCopySel";
			this.cmdCopySel.Click += new System.EventHandler(this.cmdCopySel_Click);
			// 
			// cmdExportSel
			// 
			this.cmdExportSel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdExportSel, "cmdExportSel");
			this.cmdExportSel.Name = "cmdExportSel";
			this.cmdExportSel.Click += new System.EventHandler(this.cmdExportSel_Click);
			// 
			// cmdExportAll
			// 
			this.cmdExportAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdExportAll, "cmdExportAll");
			this.cmdExportAll.Name = "cmdExportAll";
			this.cmdExportAll.Click += new System.EventHandler(this.cmdExportAll_Click);
			// 
			// tpDatabase
			// 
			this.tpDatabase.Controls.Add(this.DGDatabaseView);
			this.tpDatabase.Controls.Add(this.toolStrip1);
			this.tpDatabase.Controls.Add(this.tsFilter);
			this.tpDatabase.Controls.Add(this.TSDataBaseView);
			resources.ApplyResources(this.tpDatabase, "tpDatabase");
			this.tpDatabase.Name = "tpDatabase";
			this.tpDatabase.UseVisualStyleBackColor = true;
			// 
			// DGDatabaseView
			// 
			this.DGDatabaseView.AllowUserToAddRows = false;
			this.DGDatabaseView.ContextMenuStrip = this.ctxGridMenu;
			resources.ApplyResources(this.DGDatabaseView, "DGDatabaseView");
			this.DGDatabaseView.Name = "DGDatabaseView";
			DGDatabaseView_RowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			DGDatabaseView_RowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
			DGDatabaseView_RowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DGDatabaseView_RowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			DGDatabaseView_RowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DGDatabaseView_RowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.DGDatabaseView.RowHeadersDefaultCellStyle = DGDatabaseView_RowHeadersStyle;
			this.DGDatabaseView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
			this.DGDatabaseView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DGDatabaseView.ShowEditingIcon = false;
			this.DGDatabaseView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGDatabaseView_CellDoubleClick);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.toolStripSeparator1,
            this.toolStripLabel1});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// cmdRefresh
			// 
			resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
			this.cmdRefresh.Name = "cmdRefresh";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// tsFilter
			// 
			resources.ApplyResources(this.tsFilter, "tsFilter");
			this.tsFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSearch,
            this.txtSearch,
            this.toolStripSeparator5,
            this.lblFacility,
            this.cbFacilities,
            this.toolStripSeparator6,
            this.lblPriority,
            this.cbPriorities,
            this.cmdHighlight,
            this.cmdResetFilters});
			this.tsFilter.Name = "tsFilter";
			// 
			// lblSearch
			// 
			this.lblSearch.Name = "lblSearch";
			resources.ApplyResources(this.lblSearch, "lblSearch");
			// 
			// txtSearch
			// 
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.Name = "txtSearch";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// lblFacility
			// 
			this.lblFacility.Name = "lblFacility";
			resources.ApplyResources(this.lblFacility, "lblFacility");
			// 
			// cbFacilities
			// 
			this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFacilities.Items.AddRange(new object[] {
            resources.GetString("cbFacilities.Items"),
            resources.GetString("cbFacilities.Items1"),
            resources.GetString("cbFacilities.Items2"),
            resources.GetString("cbFacilities.Items3")});
			this.cbFacilities.Name = "cbFacilities";
			resources.ApplyResources(this.cbFacilities, "cbFacilities");
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// lblPriority
			// 
			this.lblPriority.Name = "lblPriority";
			resources.ApplyResources(this.lblPriority, "lblPriority");
			// 
			// cbPriorities
			// 
			this.cbPriorities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriorities.Items.AddRange(new object[] {
            resources.GetString("cbPriorities.Items"),
            resources.GetString("cbPriorities.Items1"),
            resources.GetString("cbPriorities.Items2")});
			this.cbPriorities.Name = "cbPriorities";
			resources.ApplyResources(this.cbPriorities, "cbPriorities");
			// 
			// cmdHighlight
			// 
			resources.ApplyResources(this.cmdHighlight, "cmdHighlight");
			this.cmdHighlight.Name = "cmdHighlight";
			this.cmdHighlight.Click += new System.EventHandler(this.cmdHighlight_Click);
			// 
			// cmdResetFilters
			// 
			resources.ApplyResources(this.cmdResetFilters, "cmdResetFilters");
			this.cmdResetFilters.Name = "cmdResetFilters";
			this.cmdResetFilters.Click += new System.EventHandler(this.cmdResetFilters_Click);
			// 
			// TSDataBaseView
			// 
			resources.ApplyResources(this.TSDataBaseView, "TSDataBaseView");
			this.TSDataBaseView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSystemDSN,
            this.txtSystemDSN,
            this.lblUSerName,
            this.txtUsername,
            this.lblPassword,
            this.txtPassword,
            this.cmdSavePass,
            this.toolStripSeparator3,
            this.lblLimitRecords,
            this.txtLimitRecords,
            this.toolStripSeparator4,
            this.cmdRefreshDB,
            this.toolStripSeparator2,
            this.cmdOdbcAdmin});
			this.TSDataBaseView.Name = "TSDataBaseView";
			// 
			// lblSystemDSN
			// 
			this.lblSystemDSN.Name = "lblSystemDSN";
			resources.ApplyResources(this.lblSystemDSN, "lblSystemDSN");
			// 
			// txtSystemDSN
			// 
			resources.ApplyResources(this.txtSystemDSN, "txtSystemDSN");
			this.txtSystemDSN.Name = "txtSystemDSN";
			// 
			// lblUSerName
			// 
			this.lblUSerName.Name = "lblUSerName";
			resources.ApplyResources(this.lblUSerName, "lblUSerName");
			// 
			// txtUsername
			// 
			resources.ApplyResources(this.txtUsername, "txtUsername");
			this.txtUsername.Name = "txtUsername";
			// 
			// lblPassword
			// 
			this.lblPassword.Name = "lblPassword";
			resources.ApplyResources(this.lblPassword, "lblPassword");
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			// 
			// cmdSavePass
			// 
			this.cmdSavePass.CheckOnClick = true;
			this.cmdSavePass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cmdSavePass, "cmdSavePass");
			this.cmdSavePass.Name = "cmdSavePass";
			this.cmdSavePass.Click += new System.EventHandler(this.cmdSavePass_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// lblLimitRecords
			// 
			this.lblLimitRecords.Name = "lblLimitRecords";
			resources.ApplyResources(this.lblLimitRecords, "lblLimitRecords");
			// 
			// txtLimitRecords
			// 
			resources.ApplyResources(this.txtLimitRecords, "txtLimitRecords");
			this.txtLimitRecords.Name = "txtLimitRecords";
			this.txtLimitRecords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLimitRecords_KeyPress);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// cmdRefreshDB
			// 
			resources.ApplyResources(this.cmdRefreshDB, "cmdRefreshDB");
			this.cmdRefreshDB.Name = "cmdRefreshDB";
			this.cmdRefreshDB.Click += new System.EventHandler(this.cmdRefreshDB_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// cmdOdbcAdmin
			// 
			resources.ApplyResources(this.cmdOdbcAdmin, "cmdOdbcAdmin");
			this.cmdOdbcAdmin.Name = "cmdOdbcAdmin";
			this.cmdOdbcAdmin.Click += new System.EventHandler(this.cmdOdbcAdmin_Click);
			// 
			// tTrialEnd
			// 
			this.tTrialEnd.Interval = 300000;
			this.tTrialEnd.Tick += new System.EventHandler(this.tTrialEnd_Tick);
			// 
			// tUpdateGrid
			// 
			this.tUpdateGrid.Interval = 500;
			this.tUpdateGrid.Tick += new System.EventHandler(this.tUpdateGrid_Tick);
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = InterActiveSyslogViewer.Properties.Settings.Default.frmMain_Size;
			this.Controls.Add(this.TBSyslogPages);
			this.Controls.Add(this.StatusBar);
			this.Controls.Add(this.MainMenu);
			this.DataBindings.Add(new System.Windows.Forms.Binding("WindowState", global::InterActiveSyslogViewer.Properties.Settings.Default, "frmMain_WindowState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::InterActiveSyslogViewer.Properties.Settings.Default, "frmMain_Size", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.MainMenuStrip = this.MainMenu;
			this.Name = "frmMain";
			this.WindowState = global::InterActiveSyslogViewer.Properties.Settings.Default.frmMain_WindowState;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
			this.ClientSizeChanged += new System.EventHandler(this.frmMain_ClientSizeChanged);
			this.StatusBar.ResumeLayout(false);
			this.StatusBar.PerformLayout();
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.ctxGridMenu.ResumeLayout(false);
			this.ctxIconTray.ResumeLayout(false);
			this.TBSyslogPages.ResumeLayout(false);
			this.tpLiveSyslog.ResumeLayout(false);
			this.tpLiveSyslog.PerformLayout();
			this.tsFiltering.ResumeLayout(false);
			this.tsFiltering.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGSyslogView)).EndInit();
			this.MainTBS.ResumeLayout(false);
			this.MainTBS.PerformLayout();
			this.tpDatabase.ResumeLayout(false);
			this.tpDatabase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGDatabaseView)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tsFilter.ResumeLayout(false);
			this.tsFilter.PerformLayout();
			this.TSDataBaseView.ResumeLayout(false);
			this.TSDataBaseView.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
