/*
 * Two modal WinForms dialogs let a user finish a fuel spreadsheet import by hand. The first lists
 * each column of a raw DataTable with up to three sample values and a combo box of target fields,
 * pre-filled from a suggested mapping. On Continue it builds a column-to-field dictionary and
 * rejects any field chosen twice or a result that fails UniversalFuelFallback.HasRequiredMappings.
 * The second pairs each product name with a GL choice and accepts only when every row has one.
 * Callers read Mapping after ShowDialog returns OK; on Cancel it stays null.
 */
using ELNEBEX.BusinessLogic.SpreadsheetUploads;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    internal sealed class frmUniversalFuelMapping : Form
    {
        /// <summary>
        /// Suggested field names keyed by source column name, read only by ConfigureGrid to
        /// preselect each row's combo value.
        /// </summary>
        private readonly Dictionary<string, string> initialMapping;
        /// <summary>
        /// Set only by ContinueButton_Click after both validation checks pass.
        /// </summary>
        public Dictionary<string, string> Mapping { get; private set; }
        private readonly DataGridView mappingGrid = new DataGridView();

        public frmUniversalFuelMapping(System.Data.DataTable rawData, Dictionary<string, string> suggestedMapping)
        {
            // This must be assigned before ConfigureGrid runs, because ConfigureGrid reads it for
            // every column.
            this.initialMapping = suggestedMapping;
            Text = "Complete Fuel Spreadsheet Mapping";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(980, 680);
            MinimumSize = new Size(760, 520);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;

            Label instructions = new Label
            {
                Dock = DockStyle.Top,
                Height = 72,
                Padding = new Padding(12),
                Font = new Font("Segoe UI", 10F),
                Text = "ELNEBEX could not read this fuel file automatically. Review the suggested column matches below. " +
                       "Required: card number, date/time, location, and at least one amount."
            };
            Controls.Add(instructions);
            ConfigureGrid(rawData);
            Controls.Add(mappingGrid);
            Controls.Add(CreateButtons());
            // ConfigureGrid docks the grid to Fill; here it is undocked and placed by hand so it
            // sits between the label and the 56-pixel button panel. With the 72-pixel label, its
            // height is ClientSize.Height - 72 - 56, and anchoring on all four sides keeps it
            // resizing with the form.
            mappingGrid.Dock = DockStyle.None;
            mappingGrid.Location = new Point(0, instructions.Bottom);
            mappingGrid.Size = new Size(ClientSize.Width, ClientSize.Height - instructions.Height - 56);
            mappingGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        private void ConfigureGrid(System.Data.DataTable rawData)
        {
            mappingGrid.Dock = DockStyle.Fill;
            mappingGrid.AllowUserToAddRows = false;
            mappingGrid.AllowUserToDeleteRows = false;
            mappingGrid.RowHeadersVisible = false;
            mappingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mappingGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "SourceColumn", HeaderText = "Spreadsheet column", ReadOnly = true, FillWeight = 30F });
            mappingGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Samples", HeaderText = "Sample values", ReadOnly = true, FillWeight = 40F });

            // The empty-name entry lets a column stay unmapped; its "" value is skipped by the
            // duplicate check in ContinueButton_Click.
            List<UniversalFuelFallback.TargetField> targetChoices = new List<UniversalFuelFallback.TargetField>
            {
                new UniversalFuelFallback.TargetField { Name = "", Label = "-- Not used --" }
            };
            targetChoices.AddRange(UniversalFuelFallback.TargetFields);
            mappingGrid.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = "TargetField",
                HeaderText = "ELNEBEX field",
                DataSource = targetChoices,
                DisplayMember = "Label",
                ValueMember = "Name",
                FillWeight = 30F,
                FlatStyle = FlatStyle.Flat
            });

            foreach (System.Data.DataColumn column in rawData.Columns)
            {
                // Blank cells are dropped and repeats removed before three are taken, so the cells
                // "A", "", "A", "B", "C", "D" show as "A | B | C".
                IEnumerable<string> samples = rawData.AsEnumerable()
                    .Select(row => Convert.ToString(row[column]))
                    .Where(value => !string.IsNullOrWhiteSpace(value))
                    .Distinct()
                    .Take(3);
                // Columns with no suggestion start at "", which selects the "-- Not used --"
                // entry.
                string initial = initialMapping.ContainsKey(column.ColumnName) ? initialMapping[column.ColumnName] : "";
                mappingGrid.Rows.Add(column.ColumnName, string.Join(" | ", samples), initial);
            }
        }

        private Control CreateButtons()
        {
            // With right-to-left flow, the first-added Continue button sits at the right edge and
            // Cancel sits to its left; the 56-pixel height matches what the grid layout leaves
            // free.
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            Button continueButton = new Button { Text = "Continue Import", AutoSize = true, Height = 34, BackColor = Color.SteelBlue, ForeColor = Color.White };
            continueButton.Click += ContinueButton_Click;
            // Only Cancel carries a DialogResult, so it closes the form without a handler and
            // leaves Mapping null, while Continue keeps the form open until validation passes.
            Button cancelButton = new Button { Text = "Cancel", AutoSize = true, Height = 34, DialogResult = DialogResult.Cancel };
            panel.Controls.Add(continueButton);
            panel.Controls.Add(cancelButton);
            CancelButton = cancelButton;
            AcceptButton = continueButton;
            return panel;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // The dictionary is keyed case-insensitively by source column name, and unmapped rows
            // produce an empty value.
            Dictionary<string, string> mapping = mappingGrid.Rows.Cast<DataGridViewRow>()
                .ToDictionary(row => Convert.ToString(row.Cells["SourceColumn"].Value), row => Convert.ToString(row.Cells["TargetField"].Value) ?? "", StringComparer.OrdinalIgnoreCase);
            // Non-blank target names are grouped, any name picked more than once is kept, and it
            // is turned back into its Label for the message; mapping two columns to the same field
            // lists that field's label once.
            List<string> duplicateSelections = mapping.Where(item => !string.IsNullOrWhiteSpace(item.Value)).GroupBy(item => item.Value).Where(group => group.Count() > 1).Select(group => UniversalFuelFallback.TargetFields.First(field => field.Name == group.Key).Label).ToList();
            if (duplicateSelections.Count > 0)
            {
                MessageBox.Show("Each ELNEBEX field may be selected only once. Check: " + string.Join(", ", duplicateSelections), "Fuel Spreadsheet Mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Rules on which fields must be present are left to UniversalFuelFallback; the dialog
            // only reports the failure and stays open.
            if (!UniversalFuelFallback.HasRequiredMappings(mapping))
            {
                MessageBox.Show("Please map card number, date/time, location, and at least one amount.", "Fuel Spreadsheet Mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Mapping is published only here, just before the OK result closes the form.
            Mapping = mapping;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// This dialog asks for a GL account for each fuel-card product and returns the confirmed
    /// product-to-choice pairs.
    /// </summary>
    internal sealed class frmUniversalFuelGlMapping : Form
    {
        /// <summary>
        /// Set only when every product row resolves to a GL choice.
        /// </summary>
        public Dictionary<string, UniversalFuelFallback.GlChoice> Mapping { get; private set; }
        private readonly DataGridView mappingGrid = new DataGridView();

        public frmUniversalFuelGlMapping(List<string> products, List<UniversalFuelFallback.GlChoice> glChoices)
        {
            Text = "Complete Fuel Expense Mapping";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(820, 520);
            MinimumSize = new Size(680, 440);
            AutoScaleMode = AutoScaleMode.Dpi;
            Label instructions = new Label
            {
                Dock = DockStyle.Top,
                Height = 68,
                Padding = new Padding(12),
                Font = new Font("Segoe UI", 10F),
                Text = "Choose the GL account for each new fuel-card product. Confirmed choices will be saved and reused on future imports."
            };
            Controls.Add(instructions);
            ConfigureGrid(products, glChoices);
            Controls.Add(mappingGrid);
            Controls.Add(CreateButtons(glChoices));
            mappingGrid.Dock = DockStyle.None;
            mappingGrid.Location = new Point(0, instructions.Bottom);
            mappingGrid.Size = new Size(ClientSize.Width, ClientSize.Height - instructions.Height - 56);
            mappingGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        private void ConfigureGrid(List<string> products, List<UniversalFuelFallback.GlChoice> glChoices)
        {
            mappingGrid.Dock = DockStyle.Fill;
            mappingGrid.AllowUserToAddRows = false;
            mappingGrid.AllowUserToDeleteRows = false;
            mappingGrid.RowHeadersVisible = false;
            mappingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mappingGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Product", HeaderText = "Fuel-card product/description", ReadOnly = true });
            // ValueMember is Display, so each cell stores the display string and SaveAndClose maps
            // it back to a GlChoice object.
            mappingGrid.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = "GlAccount",
                HeaderText = "GL account",
                DataSource = glChoices,
                DisplayMember = "Display",
                ValueMember = "Display",
                FlatStyle = FlatStyle.Flat
            });
            // Every row starts with a null GL cell, so the user must pick an account for each
            // product before saving.
            foreach (string product in products)
                mappingGrid.Rows.Add(product, null);
        }

        private Control CreateButtons(List<UniversalFuelFallback.GlChoice> glChoices)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            Button continueButton = new Button { Text = "Save and Continue", AutoSize = true, Height = 34, BackColor = Color.SteelBlue, ForeColor = Color.White };
            // The lambda captures the same list the combo column is bound to, so display strings
            // resolve against the same choices the user saw.
            continueButton.Click += (sender, args) => SaveAndClose(glChoices);
            Button cancelButton = new Button { Text = "Cancel", AutoSize = true, Height = 34, DialogResult = DialogResult.Cancel };
            panel.Controls.Add(continueButton);
            panel.Controls.Add(cancelButton);
            CancelButton = cancelButton;
            AcceptButton = continueButton;
            return panel;
        }

        private void SaveAndClose(List<UniversalFuelFallback.GlChoice> glChoices)
        {
            Dictionary<string, UniversalFuelFallback.GlChoice> mapping = new Dictionary<string, UniversalFuelFallback.GlChoice>(StringComparer.OrdinalIgnoreCase);
            foreach (DataGridViewRow row in mappingGrid.Rows)
            {
                string product = Convert.ToString(row.Cells["Product"].Value);
                string display = Convert.ToString(row.Cells["GlAccount"].Value);
                // This finds the first choice whose Display equals the cell text; an unset cell
                // yields null.
                UniversalFuelFallback.GlChoice choice = glChoices.FirstOrDefault(item => item.Display == display);
                // The loop stops at the first unset row and names its product, and the dialog
                // stays open. Rows already collected are dropped because mapping is local.
                if (choice == null)
                {
                    MessageBox.Show("Please choose a GL account for " + product + ".", "Fuel Expense Mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The dictionary ignores case, so products that differ only in case collapse into
                // one key holding the later row's choice.
                mapping[product] = choice;
            }
            Mapping = mapping;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
