/*
 * Backs the options dialog. On construction it fills the tail buffer, the recent-file counts, any
 * stored license fields, the list of saved highlighting-rule sets and the grid of current rules;
 * after that the handlers keep the grid and the option controls in step. Each grid row carries a
 * cloned HighlightingRule in its Tag, and the checkboxes and color buttons write into the rule of
 * the row at currentSelectedRowIndex. Saved rule sets are HighlightingRuleCollection items in a
 * combo box behind a placeholder at index 0; they are loaded from XML files and written or deleted
 * through the collection's own Save and Delete. OK writes the settings, reruns the license check
 * and replaces the static currentHighlightingRules, which the next dialog shows; Cancel only
 * closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Telvizo.DalteTro.LogViewer
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Static, so the rules accepted with OK outlive this form and are shown by the next
        /// instance through InitCurrentHighlighting.
        /// </summary>
        public static HighlightingRuleCollection currentHighlightingRules = new HighlightingRuleCollection("");
        /// <summary>
        /// Index of the selected grid row, or -1 when none is selected; the option handlers write
        /// only into that row's rule, so every path that changes the selection must update this
        /// first.
        /// </summary>
        private int currentSelectedRowIndex = -1;
        public LicenseEntry myEntry = new LicenseEntry(); // this is the "Edit Entry" object from the GUI

        public frmOptions()
        {
            InitializeComponent();

            // Save, Remove, the option group and Delete stay disabled until a row exists, a row is
            // selected or a saved entry is picked; the grid and combo handlers enable them.
            cmdSave.Enabled = false;
            cmdRemove.Enabled = false;
            groupBoxHighlightingOptions.Enabled = false;
            cmdDelete.Enabled = false;

            
            txtTailBuffer.Text = Properties.Settings.Default.TailBuffer.ToString();

            // Registration tab
            txtLicName.Text = Properties.Settings.Default.szLicensee;

            // Stored key parts are loaded and checked only when a licensee name is stored;
            // ApplyLicSettings then writes the same values back to the settings and may set
            // lblStatus.
            if (txtLicName.Text != "")
            {
                txtKey1.Text = Properties.Settings.Default.nLicenseKey1.ToString();
                txtKey2.Text = Properties.Settings.Default.nLicenseKey2.ToString();
                txtKey3.Text = Properties.Settings.Default.nLicenseKey3.ToString();
                txtKey4.Text = Properties.Settings.Default.nLicenseKey4.ToString();
                txtKey5.Text = Properties.Settings.Default.nLicenseKey5.ToString();
                ApplyLicSettings();
            }
            
            // The saved entries must be in the combo box before InitCurrentHighlighting looks for
            // one whose text matches the current rules.
            InitSavedRules();
            InitRecentFilesComboBoxes();
            InitToolTips();
            InitCurrentHighlighting();
        }

        /// <summary>
        /// Select a tab
        /// </summary>
        /// <param name="tabNb">Tab index 0-n</param>
        public void SelectTab( int tabNb )
        {
            // Indexes from -1 to TabCount - 1 pass through to SelectedIndex; any other value is
            // ignored without error.
            if( tabNb < -1 || tabNb > tcOptions.TabCount - 1 )
                return;

            tcOptions.SelectedIndex = tabNb;
        }

        private void InitSavedRules()
        {
            DirectoryInfo di = new DirectoryInfo(Settings.SavePathForHighlightingRules);
            // The placeholder at index 0 stands for no saved entry; the handlers treat only
            // SelectedIndex > 0 as a real entry, and their loops over entries start at 1.
            cbSavedRules.Items.Insert(0, "<select a saved rule>");
            
            if (di.Exists)
            {
                // Each XML file in the folder becomes one entry, but a file whose collection loads
                // with no rules is left out; without the folder only the placeholder is listed.
                FileInfo[] filelist = di.GetFiles("*.xml");
                foreach (FileInfo fi in filelist)
                {
                    HighlightingRuleCollection rules = new HighlightingRuleCollection();
                    rules.Load(fi.FullName);
                    if (rules.Count > 0)
                    {
                        cbSavedRules.Items.Add(rules);
                    }
                }
            }
            // Selecting the placeholder raises SelectedIndexChanged, which disables Delete; the
            // check below then disables the box when no entry was loaded.
            cbSavedRules.SelectedIndex = 0;
            if (cbSavedRules.Items.Count < 2)
            {
                cbSavedRules.Enabled = false;
            }
        }

        private void InitRecentFilesComboBoxes()
        {
            // Items 0 to 100 are added in order, so each item's index equals its number and the
            // stored counts can be used directly as SelectedIndex; a stored count outside 0 to 100
            // makes that assignment throw.
            for (int i = 0; i < 101; i++)
            {
                cbRememberRecentOpenedFiles.Items.Add(i);
                cbRememberRecentTailedFiles.Items.Add(i);
            }
            cbRememberRecentOpenedFiles.SelectedIndex = Properties.Settings.Default.RecentFileCount;
            cbRememberRecentTailedFiles.SelectedIndex = Properties.Settings.Default.RecentTailCount;
        }

        private void InitCurrentHighlighting()
        {
            // The grid shows the rules from the last OK. The saved entry is selected only when its
            // display text equals the collection name; selecting it loads the saved copy, so the
            // rules in force are loaded after it.
            if (currentHighlightingRules.Count > 0)
            {
                for (int i = 0; i < cbSavedRules.Items.Count; i++)
                {
                    if (cbSavedRules.Items[i].ToString() == currentHighlightingRules.Name)
                    {
                        cbSavedRules.SelectedIndex = i;
                        break;
                    }
                }
                LoadRulesToGrid(currentHighlightingRules);
            }
        }

        private void InitToolTips()
        {
            // The delays are in milliseconds: a hint appears after one second and stays five
            // seconds, and ShowAlways shows it even while the form is not active.
            ToolTip hintProvider = new ToolTip();
            hintProvider.AutoPopDelay = 5000;
            hintProvider.InitialDelay = 1000;
            hintProvider.ReshowDelay = 500;
            hintProvider.ShowAlways = true;
            hintProvider.SetToolTip(cmdAddRule, "Add a new highlighting rule");
            hintProvider.SetToolTip(cmdRemove, "Removes the current selected highlighting rule from the list");
            hintProvider.SetToolTip(cmdDelete, "Deletes the current selected saved highlighting rules permanently");
            hintProvider.SetToolTip(cmdSave, "Saves the current highlighting rules to disk");
        }

        /// <summary>
        /// Returns true and replaces c with the chosen color for any dialog result other than
        /// Cancel; on Cancel, c is left unchanged and false is returned.
        /// </summary>
        private bool ColorPicker( ref Color c )
        {
            ColorDialog dlg = new ColorDialog();
            dlg.AnyColor = true;
            dlg.ShowHelp = true;
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                c = dlg.Color;
                return true;
            }
            return false;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Without a license, a third rule is refused: with two rows present, Rows.Count >= 2
            // holds, so only the warning is shown.
            if (!CLicense.bLicensed && gridHighlightingRules.Rows.Count >= 2)
            {
                // Freeware mode only support two highlighting rules
                MessageBox.Show("You are running Telvizo's LogViewer in Freeware mode which support only two highlighting rules. " +
                    "Please license LogViewer to get rid of this limitation.", "Freeware mode hint", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                SuspendLayout();
                // Rows.Add(1) adds one empty row and returns its index; the Tag needs a fresh rule
                // here because the handlers cast the selected row's Tag to HighlightingRule.
                int rowId = gridHighlightingRules.Rows.Add(1);
                gridHighlightingRules.Rows[rowId].Tag = new HighlightingRule();
                gridHighlightingRules.Rows[rowId].Cells[0].Value = true;
                // Making the text cell current selects the new row under full-row selection, so
                // SelectionChanged points currentSelectedRowIndex at it before
                // SetDefaultRuleOptions runs; BeginEdit then opens the text cell for typing.
                gridHighlightingRules.CurrentCell = gridHighlightingRules.Rows[rowId].Cells[1];
                SetDefaultRuleOptions();
                gridHighlightingRules.BeginEdit(false);
                ResumeLayout();
            }
        }
        private void SetDefaultRuleOptions()
        {
            // The checkbox changes reach the selected row's rule through the CheckedChanged
            // handlers; the two BackColor assignments only change the buttons.
            checkBoxIgnoreCase.Checked = false;
            checkBoxIsRegularExpression.Checked = false;
            checkBoxTextInBold.Checked = false;
            checkBoxTextInItalic.Checked = false;
            colorPickerBackground.BackColor = Color.White;
            colorPickerForeground.BackColor = Color.Red;
        }
        private void gridHighlightingRules_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Any added row enables Save; RowsRemoved disables it again once the grid is empty.
            if (gridHighlightingRules.Rows.Count > 0)
            {
                cmdSave.Enabled = true;
            }
        }

        private void gridHighlightingRules_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Remove is disabled too, since with no rows there is nothing left for it to act on.
            if (gridHighlightingRules.Rows.Count == 0)
            {
                cmdSave.Enabled = false;
                cmdRemove.Enabled = false;
            }
        }

        private void gridHighlightingRules_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            cmdRemove.Enabled = true;
        }

        private void gridHighlightingRules_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Remove stays enabled while some row is still selected.
            if (gridHighlightingRules.SelectedRows.Count == 0)
            cmdRemove.Enabled = false;
        }

        /// <summary>
        /// Sets the grid to the matching highlighting options for the rule that the user selected 
        /// </summary>
        private void gridHighlightingRules_SelectionChanged(object sender, EventArgs e)
        {
            bool enable = false;
            
            // Reset first, so that with no selected row the option handlers write nowhere and the
            // option group is disabled.
            currentSelectedRowIndex = -1;
            foreach (DataGridViewRow row in gridHighlightingRules.SelectedRows)
            {
                enable = true;
                // Set before SetHighlightingOptions: changing the checkboxes fires their
                // CheckedChanged handlers, which write into the rule at this index, so that echo
                // lands on the same rule with the same values.
                currentSelectedRowIndex = row.Index;
                // The Tag can still be null when the selection moves onto a row during Rows.Add,
                // before its rule is assigned; LoadRulesToGrid reapplies the options afterwards.
                if (row.Tag != null)
                {
                    SetHighlightingOptions((HighlightingRule)row.Tag);
                }
            }

            groupBoxHighlightingOptions.Enabled = enable;
        }

        private void SetHighlightingOptions(HighlightingRule rule)
        {
            // The color assignments only repaint the buttons, while the checkbox assignments fire
            // CheckedChanged, which copies the same values back into the selected rule.
            colorPickerForeground.BackColor = rule.ForegroundColor;
            colorPickerBackground.BackColor = rule.BackgroundColor;
            checkBoxIgnoreCase.Checked = rule.IgnoreCase;
            checkBoxIsRegularExpression.Checked = rule.IsRegularExpression;
            checkBoxTextInBold.Checked = rule.BoldFont;
            checkBoxTextInItalic.Checked = rule.ItalicFont;
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this removes at most the one selected row; RowsRemoved then
            // updates Save and Remove.
            foreach (DataGridViewRow row in gridHighlightingRules.SelectedRows)
            {
                gridHighlightingRules.Rows.Remove(row);
            }
        }

        /// <summary>
        /// If the user selected the row but did not type anything we don't want to keep it so delete it 
        /// </summary>
        private void gridHighlightingRules_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only the current row is checked, so only a rule still being entered is dropped when
            // the grid validates.
            DataGridViewRow row = gridHighlightingRules.CurrentRow;
            if (row == null)
                return;

            if (row.Cells[1].Value == null || row.Cells[1].Value == "")
                gridHighlightingRules.Rows.Remove(row);
        }

        private void gridHighlightingRules_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the text column is checked; the Enabled checkbox column needs no validation,
            // and a RowIndex below 0 is a header cell.
            if (e.ColumnIndex != 1)
                return;

            if (e.RowIndex < 0)
                return;

            // FormattedValue is the text being committed, not yet the cell's Value, so the checks
            // below must use it.
            string value = e.FormattedValue.ToString();
            if (value == "")
            {
                DialogResult result = MessageBox.Show("\"Text to highlight\" is empty which make no sense. " +
                    "Click OK to change the value or Cancel in order to delete the rule", "No highlighting text entered", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                // OK keeps the cell in edit and cancels validation, so the user must type some
                // text; Cancel lets the empty value through, and the grid's Validating handler
                // later removes the row.
                if (result == DialogResult.OK)
                {
                    gridHighlightingRules.CurrentCell = gridHighlightingRules.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    gridHighlightingRules.BeginEdit(false);
                    e.Cancel = true;
                }
            }
            else
            {
                // The comparison is exact and case sensitive and skips the row being edited: with
                // rows "error" and "warn", changing "warn" to "error" is refused, while "Error" is
                // accepted.
                for (int i = 0; i < gridHighlightingRules.Rows.Count; i++)
                {
                    if (i == e.RowIndex)
                        continue;

                    if (gridHighlightingRules.Rows[i].Cells[1].Value != null
                        && gridHighlightingRules.Rows[i].Cells[1].Value.ToString() == value)
                    {
                        e.Cancel = true;
                        MessageBox.Show("A rule with the same text already exist, please type in a different one!", "Identical text detected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                }
            }
        }

        private void checkBoxTextInBold_CheckedChanged(object sender, EventArgs e)
        {
            // Writes into the Tag rule of the selected row, which is a copy; the change reaches
            // currentHighlightingRules only when OK rebuilds it, and reaches a file only when Save
            // is clicked.
            if (currentSelectedRowIndex > -1)
            {
                ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).BoldFont = checkBoxTextInBold.Checked;
            }
        }

        private void checkBoxTextInItalic_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the bold option, for italic text.
            if (currentSelectedRowIndex > -1)
            {
                ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).ItalicFont = checkBoxTextInItalic.Checked;
            }
        }

        private void checkBoxIgnoreCase_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern, for case-insensitive matching.
            if (currentSelectedRowIndex > -1)
            {
                ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).IgnoreCase = checkBoxIgnoreCase.Checked;
            }
        }

        private void checkBoxIsRegularExpression_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern, for treating the text as a regular expression.
            if (currentSelectedRowIndex > -1)
            {
                ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).IsRegularExpression = checkBoxIsRegularExpression.Checked;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            bool cont;
            int overWriteIndex = -1;
            string nameForRule = "";
            string tmpName = "";

            // A selected saved entry offers its name as the default, and that name in tmpName is
            // exempt from the duplicate prompt below, because saving under it updates that entry.
            if (cbSavedRules.SelectedIndex > 0)
            {
                tmpName = cbSavedRules.Text;
            }

            do
            {
                // Set initial value for cont so the user has the option to repeat the procedure after warning
                cont = true;
                // The prompt repeats while cont is false, that is after an invalid name or after
                // the user declines to overwrite.
                nameForRule = InputBox.Show("Please enter a name for this rule", tmpName);
                
                if (nameForRule.IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
                {
                    // Must not save names with "strange" characters as they will be used as filename
                    MessageBox.Show("Please do not use any of the following characters for rule name: " + new string (Path.GetInvalidFileNameChars()), "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    cont = false;
                }
                else if (nameForRule.Length > 100)
                {
                    // Must not save names that are too long as this could exceed file path limit
                    MessageBox.Show("Rule name is too long. Please do not use more than 100 characters.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    cont = false;
                }
                else
                {
                    // Check if rule with this name already exist
                    for (int i = 1; i < cbSavedRules.Items.Count; i++)
                    {
                        // Each other entry with the typed name triggers the overwrite prompt: with
                        // "errors" selected and "warnings" at index 3, typing "warnings" and
                        // answering Yes sets overWriteIndex to 3, while No restarts the prompt.
                        HighlightingRuleCollection rules = (HighlightingRuleCollection)cbSavedRules.Items[i];
                        if (rules.Name.Equals(nameForRule) && !rules.Name.Equals(tmpName))
                        {
                            DialogResult result = MessageBox.Show("A saved rule with the same name already exist. " +
                                "Select Yes to overwrite the rule or No to change the name.", "Rule with the same name exist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result == DialogResult.No)
                            {
                                // get new name for this rule
                                cont = false;
                            }
                            else
                            {
                                // overwrite existing one
                                overWriteIndex = i;
                            }
                        }
                    }
                }
            } while (!cont);

            // If someone hit "cancel" nameForRule is empty and we should abort now
            if (nameForRule == "") return;

            // Get current highlighting rules from UI and save it to file
            HighlightingRuleCollection rc = GetCurrentRulesCollection(nameForRule);
            // The grid is copied into a new collection under the chosen name before it is written,
            // so the combo entry set below holds that copy, not the grid rows.
            rc.Save();

            // Now when everything is saved - update the UI to reflect the current state. Saving
            // under the selected name saves over the selected entry.
            if (rc.Name == tmpName)
                overWriteIndex = cbSavedRules.SelectedIndex;
            // A new name is appended and selected, which raises SelectedIndexChanged and reloads
            // the grid from the copy just saved.
            if (rc.Name != tmpName && overWriteIndex == -1)
            {
                // We only want to add new rules to the combobox not overwrite a existing one
                cbSavedRules.SelectedIndex = cbSavedRules.Items.Add(rc);
            }
            // Overwrite case: keeping "errors" while it is selected at index 2 gives
            // overWriteIndex 2, so the old item is replaced by rc and stays selected; index 0 is
            // never replaced.
            if (overWriteIndex > 0)
            {
                cbSavedRules.Items[overWriteIndex] = rc;
                cbSavedRules.SelectedIndex = overWriteIndex;
            }
        }

        private HighlightingRuleCollection GetCurrentRulesCollection()
        {
            // The collection is named after the selected entry's display text, or gets an empty
            // name when the placeholder is selected; InitCurrentHighlighting later reselects the
            // entry whose text matches that name.
            if (cbSavedRules.SelectedIndex > 0)
            {
                return GetCurrentRulesCollection(cbSavedRules.SelectedItem.ToString());
            }
            else
            {
                return GetCurrentRulesCollection("");
            }
        }

        private HighlightingRuleCollection GetCurrentRulesCollection(string name)
        {
            HighlightingRuleCollection rc = new HighlightingRuleCollection();
            rc.Name = name;
            
            bool enabled;

            foreach (DataGridViewRow row in gridHighlightingRules.Rows)
            {
                // Copies of the rows' rules, so later edits in the grid change no saved entry.
                HighlightingRule rule = ((HighlightingRule)row.Tag).Clone();
                // The checkbox value is turned into text and parsed back; when parsing fails, the
                // rule keeps the Enabled value of its copy.
                if (bool.TryParse(row.Cells[0].Value.ToString(),out enabled))
                {
                    rule.Enabled = enabled;
                }
                // The search text comes from the cell, not the Tag, since typing in the grid edits
                // only the cell.
                rule.SearchString = row.Cells[1].Value.ToString();
                rc.ruleList.Add(rule);
            }
            
            return rc;
        }

        private void cbSavedRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is enabled only while a real saved entry is selected.
            cmdDelete.Enabled = false;
            if (cbSavedRules.SelectedIndex > 0)
            {
                // Selecting an entry replaces the grid with copies of its rules, and any unsaved
                // grid changes are dropped.
                LoadRulesToGrid((HighlightingRuleCollection)cbSavedRules.Items[cbSavedRules.SelectedIndex]);
                cmdDelete.Enabled = true;
            }
            // Enabled only while some saved entry exists besides the placeholder.
            if (cbSavedRules.Items.Count > 1)
                cbSavedRules.Enabled = true;
            else
                cbSavedRules.Enabled = false;
        }

        private void LoadRulesToGrid(HighlightingRuleCollection collection)
        {
            SuspendLayout();
            // The rows are cleared and the option controls reset before the refill, so no option
            // shown for an earlier row carries over.
            gridHighlightingRules.Rows.Clear();
            SetDefaultRuleOptions();

            foreach (HighlightingRule rule in collection.ruleList)
            {
                int rowId = gridHighlightingRules.Rows.Add(1);
                // The grid rows hold copies, so option edits change no rules until OK stores them.
                gridHighlightingRules.Rows[rowId].Tag = rule.Clone();
                gridHighlightingRules.Rows[rowId].Cells[0].Value = rule.Enabled;
                gridHighlightingRules.Rows[rowId].Cells[1].Value = rule.SearchString;
            }
            // If a row is selected after the refill, its options are shown again, because
            // SetDefaultRuleOptions reset the controls.
            if (currentSelectedRowIndex > -1 && gridHighlightingRules.Rows[currentSelectedRowIndex].Tag != null)
            {
                SetHighlightingOptions((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag);
            }
            ResumeLayout();
        }

        private void colorPickerForeground_Click(object sender, EventArgs e)
        {
            // The button's color goes into the picker and is replaced only when the dialog is
            // accepted; unlike the checkboxes, the rule is updated here explicitly, since setting
            // BackColor fires no handler that writes it.
            Color c = colorPickerForeground.BackColor;
            if (ColorPicker(ref c))
            {
                colorPickerForeground.BackColor = c;
                if (currentSelectedRowIndex > -1)
                {
                    ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).ForegroundColor = colorPickerForeground.BackColor;
                }
            }
        }

        private void colorPickerBackground_Click(object sender, EventArgs e)
        {
            // Same steps as the foreground picker, for the background color.
            Color c = colorPickerBackground.BackColor;
            if (ColorPicker(ref c))
            {
                colorPickerBackground.BackColor = c;
                if (currentSelectedRowIndex > -1)
                {
                    ((HighlightingRule)gridHighlightingRules.Rows[currentSelectedRowIndex].Tag).BackgroundColor = colorPickerBackground.BackColor;
                }
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // With the placeholder selected there is nothing to delete.
            if (cbSavedRules.SelectedIndex == 0)
                return;

            SuspendLayout();
            ((HighlightingRuleCollection)cbSavedRules.Items[cbSavedRules.SelectedIndex]).Delete();
            // The item is removed only after its Delete call; selecting the placeholder then
            // disables Delete and, if no entries remain, the combo box.
            cbSavedRules.Items.RemoveAt(cbSavedRules.SelectedIndex);
            cbSavedRules.SelectedIndex = 0;
            // The grid rows came from the deleted entry, so they are cleared as well.
            gridHighlightingRules.Rows.Clear();
            SetDefaultRuleOptions();
            ResumeLayout();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Cursor cr = Cursor;
            // The cursor in use is kept in cr and restored before the form closes.
            Cursor = Cursors.WaitCursor;
            // The combo boxes list 0 to 100 in order, so the index of the text, picked or typed,
            // is the count itself.
            Properties.Settings.Default.RecentFileCount = cbRememberRecentOpenedFiles.FindStringExact(cbRememberRecentOpenedFiles.Text);
            // In either box, text that matches no item, such as a typed "abc", makes
            // FindStringExact return -1, and that value is stored as the count.
            Properties.Settings.Default.RecentTailCount = cbRememberRecentTailedFiles.FindStringExact(cbRememberRecentTailedFiles.Text);
            // An empty box, or pasted text that is no number, keeps the buffer as it was.
            // Digits-only input through MaxLength 6 otherwise keeps the conversion in range.
            int tailBuffer;
            if (int.TryParse(txtTailBuffer.Text, out tailBuffer))
                Properties.Settings.Default.TailBuffer = tailBuffer;

            // Registration
            ApplyLicSettings();

            // The license fields are applied just before the save, so valid values typed without
            // clicking Apply are stored too.
            Properties.Settings.Default.Save();
            // Replaced only after the settings are saved; the collection carries the selected
            // entry's name, and the next frmOptions shows these rules.
            currentHighlightingRules = GetCurrentRulesCollection();
            Cursor = cr;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching currentHighlightingRules or saving settings; values that
            // ApplyLicSettings already put into Properties.Settings.Default during this dialog
            // stay set in memory.
            Close();
        }

        private void txtTailBuffer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key, so only digits and backspace are accepted from the
            // keyboard.
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back);
        }

        #region Licensing Stuff
        private void cmdApply_Click(object sender, EventArgs e)
        {
            // A false result shows the warning; lblStatus is refreshed from CLicense either way.
            bool ok = ApplyLicSettings();
            lblStatus.Text = CLicense.GetLicenseStatusAsString();

            if (ok == false)
            {
                System.Windows.Forms.MessageBox.Show("Please verify that the license details are entered correctly", "Invalid license", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private bool ApplyLicSettings()
        {
            try
            {
                // A licensee name shorter than 6 characters fails at once, before anything is
                // written: "abcde" returns false, while "abcdef" goes on.
                if (txtLicName.Text.Length < 6)
                {
                    return false;
                }

                bool bContinue = true;

                // The name is stored even when a key part below fails.
                Properties.Settings.Default.szLicensee = myEntry.szLicensee = txtLicName.Text;

                int liztemp;

                // Each key part must be non-empty and pass Misc.IsInt; a bad part clears
                // bContinue, but the remaining parts are still checked and stored.
                if (txtKey1.Text.Length > 0 && Misc.IsInt(txtKey1.Text))
                    Properties.Settings.Default.nLicenseKey1 = myEntry.nLicenseKey1 = liztemp = int.Parse(txtKey1.Text);
                else
                    bContinue = false;

                if (txtKey2.Text.Length > 0 && Misc.IsInt(txtKey2.Text))
                    Properties.Settings.Default.nLicenseKey2 = myEntry.nLicenseKey2 = liztemp = int.Parse(txtKey2.Text);
                else
                    bContinue = false;

                if (txtKey3.Text.Length > 0 && Misc.IsInt(txtKey3.Text))
                    Properties.Settings.Default.nLicenseKey3 = myEntry.nLicenseKey3 = liztemp = int.Parse(txtKey3.Text);
                else
                    bContinue = false;

                if (txtKey4.Text.Length > 0 && Misc.IsInt(txtKey4.Text))
                    Properties.Settings.Default.nLicenseKey4 = myEntry.nLicenseKey4 = liztemp = int.Parse(txtKey4.Text);
                else
                    bContinue = false;

                if (txtKey5.Text.Length > 0 && Misc.IsInt(txtKey5.Text))
                    Properties.Settings.Default.nLicenseKey5 = myEntry.nLicenseKey5 = liztemp = int.Parse(txtKey5.Text);
                else
                    bContinue = false;


                // The entry is checked only when all five parts are valid; the result is then
                // whatever CLicense.bLicensed holds after the check.
                if (myEntry.szLicensee != "" && bContinue == true)
                {
                    CLicense.CheckRegisterStatus(myEntry);
                    lblStatus.Text = myEntry.GetLicenseStatusAsString();
                    bContinue = CLicense.bLicensed;
                }

                return bContinue;
            }
            catch (System.Exception)
            {
                // Any exception raised while parsing, storing or checking returns false instead of
                // leaving the method.
                return false;
            }
        }

        private void cmdAddClipboard_Click(object sender, EventArgs e)
        {
            LicenseEntry myLic = CLicense.AddLicenseFromClipboard();

            // A null result leaves the fields and status unchanged; the filled fields are not
            // stored until Apply or OK runs ApplyLicSettings.
            if (myLic != null)
            {
                UpdateLizFields(myLic);
                lblStatus.Text = CLicense.GetLicenseStatusAsString();
            }
        }

        /// <summary>
        /// The parameter hides the myEntry field, so the text boxes are filled from the passed
        /// entry and the field is left unchanged.
        /// </summary>
        private void UpdateLizFields( LicenseEntry myEntry )
        {
            txtLicName.Text = myEntry.szLicensee;
            txtKey1.Text = myEntry.nLicenseKey1.ToString();
            txtKey2.Text = myEntry.nLicenseKey2.ToString();
            txtKey3.Text = myEntry.nLicenseKey3.ToString();
            txtKey4.Text = myEntry.nLicenseKey4.ToString();
            txtKey5.Text = myEntry.nLicenseKey5.ToString();
        }
        #endregion
    }
}
