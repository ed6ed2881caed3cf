namespace Telvizo.DalteTro.LogViewer
{
    partial class frmOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path releases the component container; a finalizer call must not
            // touch other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form disposes its child controls, so every control built in
            // InitializeComponent is released here too.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxTailOptions = new System.Windows.Forms.GroupBox();
            this.cbRememberRecentTailedFiles = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTailBuffer = new System.Windows.Forms.TextBox();
            this.lblTailBufferDesc = new System.Windows.Forms.Label();
            this.groupBoxRememberRecentFiles = new System.Windows.Forms.GroupBox();
            this.cbRememberRecentOpenedFiles = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageHighlighting = new System.Windows.Forms.TabPage();
            this.groupBoxSaveRules = new System.Windows.Forms.GroupBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cbSavedRules = new System.Windows.Forms.ComboBox();
            this.groupBoxHighlightingOptions = new System.Windows.Forms.GroupBox();
            this.colorPickerBackground = new System.Windows.Forms.Button();
            this.colorPickerForeground = new System.Windows.Forms.Button();
            this.checkBoxIsRegularExpression = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreCase = new System.Windows.Forms.CheckBox();
            this.checkBoxTextInItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxTextInBold = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelForeColor = new System.Windows.Forms.Label();
            this.groupBoxHighlightingRules = new System.Windows.Forms.GroupBox();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.gridHighlightingRules = new System.Windows.Forms.DataGridView();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdAddRule = new System.Windows.Forms.Button();
            this.tabPageLicense = new System.Windows.Forms.TabPage();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtKey5 = new System.Windows.Forms.TextBox();
            this.lblKey4 = new System.Windows.Forms.Label();
            this.txtKey4 = new System.Windows.Forms.TextBox();
            this.lblKey3 = new System.Windows.Forms.Label();
            this.txtKey3 = new System.Windows.Forms.TextBox();
            this.lblKey2 = new System.Windows.Forms.Label();
            this.txtKey2 = new System.Windows.Forms.TextBox();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.txtKey1 = new System.Windows.Forms.TextBox();
            this.txtLicName = new System.Windows.Forms.TextBox();
            this.lblLicKey = new System.Windows.Forms.Label();
            this.lblLicName = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdAddClipboard = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.tcOptions.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxTailOptions.SuspendLayout();
            this.groupBoxRememberRecentFiles.SuspendLayout();
            this.tabPageHighlighting.SuspendLayout();
            this.groupBoxSaveRules.SuspendLayout();
            this.groupBoxHighlightingOptions.SuspendLayout();
            this.groupBoxHighlightingRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHighlightingRules)).BeginInit();
            this.tabPageLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tabPageGeneral);
            this.tcOptions.Controls.Add(this.tabPageHighlighting);
            this.tcOptions.Controls.Add(this.tabPageLicense);
            this.tcOptions.Location = new System.Drawing.Point(0, 0);
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(466, 328);
            this.tcOptions.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBoxTailOptions);
            this.tabPageGeneral.Controls.Add(this.groupBoxRememberRecentFiles);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(458, 302);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxTailOptions
            // 
            this.groupBoxTailOptions.Controls.Add(this.cbRememberRecentTailedFiles);
            this.groupBoxTailOptions.Controls.Add(this.label3);
            this.groupBoxTailOptions.Controls.Add(this.txtTailBuffer);
            this.groupBoxTailOptions.Controls.Add(this.lblTailBufferDesc);
            this.groupBoxTailOptions.Location = new System.Drawing.Point(8, 65);
            this.groupBoxTailOptions.Name = "groupBoxTailOptions";
            this.groupBoxTailOptions.Size = new System.Drawing.Size(440, 82);
            this.groupBoxTailOptions.TabIndex = 1;
            this.groupBoxTailOptions.TabStop = false;
            this.groupBoxTailOptions.Text = "Tail specific";
            // 
            // cbRememberRecentTailedFiles
            // 
            this.cbRememberRecentTailedFiles.FormattingEnabled = true;
            this.cbRememberRecentTailedFiles.Location = new System.Drawing.Point(138, 45);
            this.cbRememberRecentTailedFiles.Name = "cbRememberRecentTailedFiles";
            this.cbRememberRecentTailedFiles.Size = new System.Drawing.Size(40, 21);
            this.cbRememberRecentTailedFiles.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Remember tailed files:";
            // 
            // txtTailBuffer
            // 
            this.txtTailBuffer.Location = new System.Drawing.Point(138, 16);
            this.txtTailBuffer.MaxLength = 6;
            this.txtTailBuffer.Name = "txtTailBuffer";
            this.txtTailBuffer.Size = new System.Drawing.Size(50, 20);
            this.txtTailBuffer.TabIndex = 1;
            this.txtTailBuffer.Text = "50";
            this.txtTailBuffer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTailBuffer_KeyPress);
            // 
            // lblTailBufferDesc
            // 
            this.lblTailBufferDesc.AutoSize = true;
            this.lblTailBufferDesc.Location = new System.Drawing.Point(11, 19);
            this.lblTailBufferDesc.Name = "lblTailBufferDesc";
            this.lblTailBufferDesc.Size = new System.Drawing.Size(109, 13);
            this.lblTailBufferDesc.TabIndex = 0;
            this.lblTailBufferDesc.Text = "Buffer amount of lines";
            // 
            // groupBoxRememberRecentFiles
            // 
            this.groupBoxRememberRecentFiles.Controls.Add(this.cbRememberRecentOpenedFiles);
            this.groupBoxRememberRecentFiles.Controls.Add(this.label2);
            this.groupBoxRememberRecentFiles.Location = new System.Drawing.Point(8, 6);
            this.groupBoxRememberRecentFiles.Name = "groupBoxRememberRecentFiles";
            this.groupBoxRememberRecentFiles.Size = new System.Drawing.Size(440, 55);
            this.groupBoxRememberRecentFiles.TabIndex = 0;
            this.groupBoxRememberRecentFiles.TabStop = false;
            this.groupBoxRememberRecentFiles.Text = "File specific";
            // 
            // cbRememberRecentOpenedFiles
            // 
            this.cbRememberRecentOpenedFiles.FormattingEnabled = true;
            this.cbRememberRecentOpenedFiles.Location = new System.Drawing.Point(138, 23);
            this.cbRememberRecentOpenedFiles.Name = "cbRememberRecentOpenedFiles";
            this.cbRememberRecentOpenedFiles.Size = new System.Drawing.Size(40, 21);
            this.cbRememberRecentOpenedFiles.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Remember opened files:";
            // 
            // tabPageHighlighting
            // 
            this.tabPageHighlighting.Controls.Add(this.groupBoxSaveRules);
            this.tabPageHighlighting.Controls.Add(this.groupBoxHighlightingOptions);
            this.tabPageHighlighting.Controls.Add(this.groupBoxHighlightingRules);
            this.tabPageHighlighting.Location = new System.Drawing.Point(4, 22);
            this.tabPageHighlighting.Name = "tabPageHighlighting";
            this.tabPageHighlighting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHighlighting.Size = new System.Drawing.Size(458, 302);
            this.tabPageHighlighting.TabIndex = 1;
            this.tabPageHighlighting.Text = "Highlighting";
            this.tabPageHighlighting.UseVisualStyleBackColor = true;
            // 
            // groupBoxSaveRules
            // 
            this.groupBoxSaveRules.Controls.Add(this.cmdDelete);
            this.groupBoxSaveRules.Controls.Add(this.cmdSave);
            this.groupBoxSaveRules.Controls.Add(this.cbSavedRules);
            this.groupBoxSaveRules.Location = new System.Drawing.Point(8, 246);
            this.groupBoxSaveRules.Name = "groupBoxSaveRules";
            this.groupBoxSaveRules.Size = new System.Drawing.Size(443, 50);
            this.groupBoxSaveRules.TabIndex = 3;
            this.groupBoxSaveRules.TabStop = false;
            this.groupBoxSaveRules.Text = "Save/Load highlighting rules";
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = global::Telvizo.DalteTro.LogViewer.Properties.Resources.delete;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(377, 19);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(60, 21);
            this.cmdDelete.TabIndex = 13;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::Telvizo.DalteTro.LogViewer.Properties.Resources.save_as;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(311, 19);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(60, 21);
            this.cmdSave.TabIndex = 12;
            this.cmdSave.Text = "Save";
            this.cmdSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cbSavedRules
            // 
            this.cbSavedRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSavedRules.FormattingEnabled = true;
            this.cbSavedRules.Location = new System.Drawing.Point(12, 19);
            this.cbSavedRules.Name = "cbSavedRules";
            this.cbSavedRules.Size = new System.Drawing.Size(290, 21);
            this.cbSavedRules.TabIndex = 11;
            this.cbSavedRules.SelectedIndexChanged += new System.EventHandler(this.cbSavedRules_SelectedIndexChanged);
            // 
            // groupBoxHighlightingOptions
            // 
            this.groupBoxHighlightingOptions.Controls.Add(this.colorPickerBackground);
            this.groupBoxHighlightingOptions.Controls.Add(this.colorPickerForeground);
            this.groupBoxHighlightingOptions.Controls.Add(this.checkBoxIsRegularExpression);
            this.groupBoxHighlightingOptions.Controls.Add(this.checkBoxIgnoreCase);
            this.groupBoxHighlightingOptions.Controls.Add(this.checkBoxTextInItalic);
            this.groupBoxHighlightingOptions.Controls.Add(this.checkBoxTextInBold);
            this.groupBoxHighlightingOptions.Controls.Add(this.label1);
            this.groupBoxHighlightingOptions.Controls.Add(this.labelForeColor);
            this.groupBoxHighlightingOptions.Location = new System.Drawing.Point(8, 182);
            this.groupBoxHighlightingOptions.Name = "groupBoxHighlightingOptions";
            this.groupBoxHighlightingOptions.Size = new System.Drawing.Size(443, 63);
            this.groupBoxHighlightingOptions.TabIndex = 2;
            this.groupBoxHighlightingOptions.TabStop = false;
            this.groupBoxHighlightingOptions.Text = "Highlighting options";
            // 
            // colorPickerBackground
            // 
            this.colorPickerBackground.BackColor = System.Drawing.Color.White;
            this.colorPickerBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorPickerBackground.Location = new System.Drawing.Point(10, 40);
            this.colorPickerBackground.Name = "colorPickerBackground";
            this.colorPickerBackground.Size = new System.Drawing.Size(13, 13);
            this.colorPickerBackground.TabIndex = 6;
            this.colorPickerBackground.UseVisualStyleBackColor = false;
            this.colorPickerBackground.Click += new System.EventHandler(this.colorPickerBackground_Click);
            // 
            // colorPickerForeground
            // 
            this.colorPickerForeground.BackColor = System.Drawing.Color.Black;
            this.colorPickerForeground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorPickerForeground.Location = new System.Drawing.Point(10, 20);
            this.colorPickerForeground.Name = "colorPickerForeground";
            this.colorPickerForeground.Size = new System.Drawing.Size(13, 13);
            this.colorPickerForeground.TabIndex = 5;
            this.colorPickerForeground.UseVisualStyleBackColor = false;
            this.colorPickerForeground.Click += new System.EventHandler(this.colorPickerForeground_Click);
            // 
            // checkBoxIsRegularExpression
            // 
            this.checkBoxIsRegularExpression.AutoSize = true;
            this.checkBoxIsRegularExpression.Location = new System.Drawing.Point(290, 40);
            this.checkBoxIsRegularExpression.Name = "checkBoxIsRegularExpression";
            this.checkBoxIsRegularExpression.Size = new System.Drawing.Size(122, 17);
            this.checkBoxIsRegularExpression.TabIndex = 10;
            this.checkBoxIsRegularExpression.Text = "Is regular expression";
            this.checkBoxIsRegularExpression.UseVisualStyleBackColor = true;
            this.checkBoxIsRegularExpression.Visible = false;
            this.checkBoxIsRegularExpression.CheckedChanged += new System.EventHandler(this.checkBoxIsRegularExpression_CheckedChanged);
            // 
            // checkBoxIgnoreCase
            // 
            this.checkBoxIgnoreCase.AutoSize = true;
            this.checkBoxIgnoreCase.Location = new System.Drawing.Point(290, 20);
            this.checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
            this.checkBoxIgnoreCase.Size = new System.Drawing.Size(82, 17);
            this.checkBoxIgnoreCase.TabIndex = 9;
            this.checkBoxIgnoreCase.Text = "Ignore case";
            this.checkBoxIgnoreCase.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreCase.CheckedChanged += new System.EventHandler(this.checkBoxIgnoreCase_CheckedChanged);
            // 
            // checkBoxTextInItalic
            // 
            this.checkBoxTextInItalic.AutoSize = true;
            this.checkBoxTextInItalic.Location = new System.Drawing.Point(165, 40);
            this.checkBoxTextInItalic.Name = "checkBoxTextInItalic";
            this.checkBoxTextInItalic.Size = new System.Drawing.Size(82, 17);
            this.checkBoxTextInItalic.TabIndex = 8;
            this.checkBoxTextInItalic.Text = "Text in italic";
            this.checkBoxTextInItalic.UseVisualStyleBackColor = true;
            this.checkBoxTextInItalic.CheckedChanged += new System.EventHandler(this.checkBoxTextInItalic_CheckedChanged);
            // 
            // checkBoxTextInBold
            // 
            this.checkBoxTextInBold.AutoSize = true;
            this.checkBoxTextInBold.Location = new System.Drawing.Point(165, 20);
            this.checkBoxTextInBold.Name = "checkBoxTextInBold";
            this.checkBoxTextInBold.Size = new System.Drawing.Size(81, 17);
            this.checkBoxTextInBold.TabIndex = 7;
            this.checkBoxTextInBold.Text = "Text in bold";
            this.checkBoxTextInBold.UseVisualStyleBackColor = true;
            this.checkBoxTextInBold.CheckedChanged += new System.EventHandler(this.checkBoxTextInBold_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Background color";
            // 
            // labelForeColor
            // 
            this.labelForeColor.AutoSize = true;
            this.labelForeColor.Location = new System.Drawing.Point(25, 20);
            this.labelForeColor.Name = "labelForeColor";
            this.labelForeColor.Size = new System.Drawing.Size(87, 13);
            this.labelForeColor.TabIndex = 5;
            this.labelForeColor.Text = "Foreground color";
            // 
            // groupBoxHighlightingRules
            // 
            this.groupBoxHighlightingRules.Controls.Add(this.cmdRemove);
            this.groupBoxHighlightingRules.Controls.Add(this.gridHighlightingRules);
            this.groupBoxHighlightingRules.Controls.Add(this.cmdAddRule);
            this.groupBoxHighlightingRules.Location = new System.Drawing.Point(8, 3);
            this.groupBoxHighlightingRules.Name = "groupBoxHighlightingRules";
            this.groupBoxHighlightingRules.Size = new System.Drawing.Size(443, 179);
            this.groupBoxHighlightingRules.TabIndex = 1;
            this.groupBoxHighlightingRules.TabStop = false;
            this.groupBoxHighlightingRules.Text = "Highlighting rules";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Image = global::Telvizo.DalteTro.LogViewer.Properties.Resources.document_delete;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(413, 47);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(24, 24);
            this.cmdRemove.TabIndex = 4;
            this.cmdRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // gridHighlightingRules
            // 
            this.gridHighlightingRules.AllowUserToAddRows = false;
            this.gridHighlightingRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHighlightingRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnabled,
            this.colText});
            this.gridHighlightingRules.Location = new System.Drawing.Point(6, 19);
            this.gridHighlightingRules.MultiSelect = false;
            this.gridHighlightingRules.Name = "gridHighlightingRules";
            this.gridHighlightingRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridHighlightingRules.Size = new System.Drawing.Size(404, 154);
            this.gridHighlightingRules.TabIndex = 2;
            this.gridHighlightingRules.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHighlightingRules_RowEnter);
            this.gridHighlightingRules.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridHighlightingRules_RowsAdded);
            this.gridHighlightingRules.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHighlightingRules_RowLeave);
            this.gridHighlightingRules.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridHighlightingRules_CellValidating);
            this.gridHighlightingRules.Validating += new System.ComponentModel.CancelEventHandler(this.gridHighlightingRules_Validating);
            this.gridHighlightingRules.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.gridHighlightingRules_RowsRemoved);
            this.gridHighlightingRules.SelectionChanged += new System.EventHandler(this.gridHighlightingRules_SelectionChanged);
            // 
            // colEnabled
            // 
            this.colEnabled.FillWeight = 50F;
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colEnabled.Width = 50;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText.FillWeight = 250F;
            this.colText.HeaderText = "Text to highlight";
            this.colText.Name = "colText";
            // 
            // cmdAddRule
            // 
            this.cmdAddRule.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddRule.Image")));
            this.cmdAddRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddRule.Location = new System.Drawing.Point(413, 19);
            this.cmdAddRule.Name = "cmdAddRule";
            this.cmdAddRule.Size = new System.Drawing.Size(24, 24);
            this.cmdAddRule.TabIndex = 3;
            this.cmdAddRule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdAddRule.UseVisualStyleBackColor = true;
            this.cmdAddRule.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // tabPageLicense
            // 
            this.tabPageLicense.Controls.Add(this.cmdAddClipboard);
            this.tabPageLicense.Controls.Add(this.cmdApply);
            this.tabPageLicense.Controls.Add(this.lblStatus);
            this.tabPageLicense.Controls.Add(this.txtKey5);
            this.tabPageLicense.Controls.Add(this.lblKey4);
            this.tabPageLicense.Controls.Add(this.txtKey4);
            this.tabPageLicense.Controls.Add(this.lblKey3);
            this.tabPageLicense.Controls.Add(this.txtKey3);
            this.tabPageLicense.Controls.Add(this.lblKey2);
            this.tabPageLicense.Controls.Add(this.txtKey2);
            this.tabPageLicense.Controls.Add(this.lblKey1);
            this.tabPageLicense.Controls.Add(this.txtKey1);
            this.tabPageLicense.Controls.Add(this.txtLicName);
            this.tabPageLicense.Controls.Add(this.lblLicKey);
            this.tabPageLicense.Controls.Add(this.lblLicName);
            this.tabPageLicense.Controls.Add(this.pbIcon);
            this.tabPageLicense.Controls.Add(this.lblTitle);
            this.tabPageLicense.Location = new System.Drawing.Point(4, 22);
            this.tabPageLicense.Name = "tabPageLicense";
            this.tabPageLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLicense.Size = new System.Drawing.Size(458, 302);
            this.tabPageLicense.TabIndex = 2;
            this.tabPageLicense.Text = "License";
            this.tabPageLicense.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(70, 200);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(304, 32);
            this.lblStatus.TabIndex = 72;
            this.lblStatus.Text = "Freeware mode";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtKey5
            // 
            this.txtKey5.Location = new System.Drawing.Point(326, 176);
            this.txtKey5.MaxLength = 10;
            this.txtKey5.Name = "txtKey5";
            this.txtKey5.Size = new System.Drawing.Size(48, 20);
            this.txtKey5.TabIndex = 69;
            // 
            // lblKey4
            // 
            this.lblKey4.Location = new System.Drawing.Point(310, 176);
            this.lblKey4.Name = "lblKey4";
            this.lblKey4.Size = new System.Drawing.Size(16, 16);
            this.lblKey4.TabIndex = 68;
            this.lblKey4.Text = "--";
            this.lblKey4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKey4
            // 
            this.txtKey4.Location = new System.Drawing.Point(262, 176);
            this.txtKey4.MaxLength = 10;
            this.txtKey4.Name = "txtKey4";
            this.txtKey4.Size = new System.Drawing.Size(48, 20);
            this.txtKey4.TabIndex = 67;
            // 
            // lblKey3
            // 
            this.lblKey3.Location = new System.Drawing.Point(246, 176);
            this.lblKey3.Name = "lblKey3";
            this.lblKey3.Size = new System.Drawing.Size(16, 16);
            this.lblKey3.TabIndex = 66;
            this.lblKey3.Text = "--";
            this.lblKey3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKey3
            // 
            this.txtKey3.Location = new System.Drawing.Point(198, 176);
            this.txtKey3.MaxLength = 10;
            this.txtKey3.Name = "txtKey3";
            this.txtKey3.Size = new System.Drawing.Size(48, 20);
            this.txtKey3.TabIndex = 65;
            // 
            // lblKey2
            // 
            this.lblKey2.Location = new System.Drawing.Point(182, 176);
            this.lblKey2.Name = "lblKey2";
            this.lblKey2.Size = new System.Drawing.Size(16, 16);
            this.lblKey2.TabIndex = 64;
            this.lblKey2.Text = "--";
            this.lblKey2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKey2
            // 
            this.txtKey2.Location = new System.Drawing.Point(134, 176);
            this.txtKey2.MaxLength = 10;
            this.txtKey2.Name = "txtKey2";
            this.txtKey2.Size = new System.Drawing.Size(48, 20);
            this.txtKey2.TabIndex = 63;
            // 
            // lblKey1
            // 
            this.lblKey1.Location = new System.Drawing.Point(118, 176);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(16, 16);
            this.lblKey1.TabIndex = 62;
            this.lblKey1.Text = "--";
            this.lblKey1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKey1
            // 
            this.txtKey1.Location = new System.Drawing.Point(70, 176);
            this.txtKey1.MaxLength = 10;
            this.txtKey1.Name = "txtKey1";
            this.txtKey1.Size = new System.Drawing.Size(48, 20);
            this.txtKey1.TabIndex = 61;
            // 
            // txtLicName
            // 
            this.txtLicName.Location = new System.Drawing.Point(70, 136);
            this.txtLicName.MaxLength = 128;
            this.txtLicName.Name = "txtLicName";
            this.txtLicName.Size = new System.Drawing.Size(304, 20);
            this.txtLicName.TabIndex = 59;
            // 
            // lblLicKey
            // 
            this.lblLicKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblLicKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLicKey.Location = new System.Drawing.Point(70, 160);
            this.lblLicKey.Name = "lblLicKey";
            this.lblLicKey.Size = new System.Drawing.Size(304, 16);
            this.lblLicKey.TabIndex = 60;
            this.lblLicKey.Text = "License Key";
            // 
            // lblLicName
            // 
            this.lblLicName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblLicName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLicName.Location = new System.Drawing.Point(70, 120);
            this.lblLicName.Name = "lblLicName";
            this.lblLicName.Size = new System.Drawing.Size(304, 16);
            this.lblLicName.TabIndex = 58;
            this.lblLicName.Text = "License name";
            // 
            // pbIcon
            // 
            this.pbIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbIcon.BackColor = System.Drawing.Color.White;
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new System.Drawing.Point(388, 13);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.TabIndex = 42;
            this.pbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(4, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(448, 64);
            this.lblTitle.TabIndex = 41;
            this.lblTitle.Text = "Add / Edit a license entry";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(300, 334);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(381, 334);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdAddClipboard
            // 
            this.cmdAddClipboard.Location = new System.Drawing.Point(158, 82);
            this.cmdAddClipboard.Name = "cmdAddClipboard";
            this.cmdAddClipboard.Size = new System.Drawing.Size(120, 24);
            this.cmdAddClipboard.TabIndex = 74;
            this.cmdAddClipboard.Text = "Add from Clipboard";
            this.cmdAddClipboard.Visible = false;
            this.cmdAddClipboard.Click += new System.EventHandler(this.cmdAddClipboard_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Location = new System.Drawing.Point(182, 235);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(80, 24);
            this.cmdApply.TabIndex = 73;
            this.cmdApply.Text = "Apply";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 364);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tcOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.tcOptions.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBoxTailOptions.ResumeLayout(false);
            this.groupBoxTailOptions.PerformLayout();
            this.groupBoxRememberRecentFiles.ResumeLayout(false);
            this.groupBoxRememberRecentFiles.PerformLayout();
            this.tabPageHighlighting.ResumeLayout(false);
            this.groupBoxSaveRules.ResumeLayout(false);
            this.groupBoxHighlightingOptions.ResumeLayout(false);
            this.groupBoxHighlightingOptions.PerformLayout();
            this.groupBoxHighlightingRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHighlightingRules)).EndInit();
            this.tabPageLicense.ResumeLayout(false);
            this.tabPageLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The tab order is General, Highlighting, License, which gives the indexes that SelectTab
        /// accepts.
        /// </summary>
        private System.Windows.Forms.TabControl tcOptions;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageHighlighting;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TabPage tabPageLicense;
        private System.Windows.Forms.GroupBox groupBoxHighlightingRules;
        private System.Windows.Forms.DataGridView gridHighlightingRules;
        private System.Windows.Forms.GroupBox groupBoxHighlightingOptions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelForeColor;
        private System.Windows.Forms.CheckBox checkBoxTextInItalic;
        private System.Windows.Forms.CheckBox checkBoxTextInBold;
        private System.Windows.Forms.CheckBox checkBoxIsRegularExpression;
        private System.Windows.Forms.CheckBox checkBoxIgnoreCase;
        private System.Windows.Forms.GroupBox groupBoxSaveRules;
        private System.Windows.Forms.ComboBox cbSavedRules;
        private System.Windows.Forms.Button cmdAddRule;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button colorPickerBackground;
        private System.Windows.Forms.Button colorPickerForeground;
        private System.Windows.Forms.GroupBox groupBoxRememberRecentFiles;
        private System.Windows.Forms.ComboBox cbRememberRecentOpenedFiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxTailOptions;
        /// <summary>
        /// Holds digits only. MaxLength 6 and the KeyPress filter keep the value within 999999, so
        /// the Int32 conversion on OK cannot overflow.
        /// </summary>
        private System.Windows.Forms.TextBox txtTailBuffer;
        private System.Windows.Forms.Label lblTailBufferDesc;
        /// <summary>
        /// Filled with the numbers 0 to 100, so SelectedIndex equals the stored count.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRememberRecentTailedFiles;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// The five key boxes map in order to nLicenseKey1 to nLicenseKey5 in the settings.
        /// </summary>
        private System.Windows.Forms.TextBox txtKey5;
        private System.Windows.Forms.Label lblKey4;
        private System.Windows.Forms.TextBox txtKey4;
        private System.Windows.Forms.Label lblKey3;
        private System.Windows.Forms.TextBox txtKey3;
        private System.Windows.Forms.Label lblKey2;
        private System.Windows.Forms.TextBox txtKey2;
        private System.Windows.Forms.Label lblKey1;
        private System.Windows.Forms.TextBox txtKey1;
        private System.Windows.Forms.TextBox txtLicName;
        private System.Windows.Forms.Label lblLicKey;
        private System.Windows.Forms.Label lblLicName;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the icon.
        /// </summary>
        public System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button cmdAddClipboard;
        private System.Windows.Forms.Button cmdApply;
    }
}
