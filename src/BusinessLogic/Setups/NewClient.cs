/*
 * Turns a vertical DataGridView into a NewClient record and back. setupInputDataDGV_Vertical binds
 * a table with one row per property: a hidden class column holding the property name, a hidden aka
 * label shown as the row header, and an editable Input column. getUserInput later reads that same
 * table and copies each Input into the property named by class, through the reflection indexer.
 * isMissing lists the properties still blank, labelled by ReplaceCamelCaseUnderScoreWithSpace.
 * setupInputDataDGV_Horizontal instead lays out one column per property for listing rows, and both
 * setup methods share the static font_name and appColors styling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Setups
{
    /// <summary>
    /// Holds one client sign-up; every property is a string except NewClient_ID, so most values go
    /// through getUserInput's text branch.
    /// </summary>
    public class NewClient
    {
        public int NewClient_ID { get; set; }
        public string MC_Number { get; set; }
        public string EIN_Number { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyState { get; set; }
        public string CompanyZip { get; set; }
        public string CompanyEmail { get; set; }
        public string CompanyTelephone { get; set; }
        public string CompanyContactName1 { get; set; }
        public string ContactFirstName { get; set; }
        public string ContactLastName { get; set; }
        public string ContactEmail { get; set; }
        public string ContactTelephone { get; set; }
        public string Reg_Code { get; set; }
        public string ReferredBy { get; set; }
        public string InfoSource { get; set; }
        public string submittedBy { get; set; }
        public string PromotionCode { get; set; }
        public string NumberOfTrucks { get; set; }
        public string FactoringCompany { get; set; }
        public string NumberOfDrivers { get; set; }
        public string DOT_Number { get; set; }
        /// <summary>
        /// Reads or writes a property by name through reflection, which is how getUserInput maps
        /// each grid row's class value onto a property; a name with no matching public property
        /// makes GetProperty return null so the access throws, and a value of the wrong type makes
        /// SetValue throw.
        /// </summary>
        public object this[string propertyName]
        {
            get { return GetType().GetProperty(propertyName).GetValue(this, null); }
            set { GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
        public string isMissing
        {
            // Returns readable labels of blank properties joined by newlines, e.g. an empty
            // MC_Number and CompanyZip give "M C Number\nCompany Zip"; an empty result means
            // nothing is blank. Each value is concatenated with "" so a null string is tested as
            // empty instead of being dereferenced.
            get
            {
                List<string> properties = new List<string>();

                // NewClient_ID is an int, so NewClient_ID + "" is at least "0" and this label is
                // never added.
                if (string.IsNullOrWhiteSpace(this.NewClient_ID + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("NewClient_ID") + ""); }
                if (string.IsNullOrWhiteSpace(this.MC_Number + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("MC_Number") + ""); }
                if (string.IsNullOrWhiteSpace(this.EIN_Number + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("EIN_Number") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyName + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyName") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyAddress + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyAddress") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyCity + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyCity") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyState + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyState") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyZip + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyZip") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyEmail + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyEmail") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyTelephone + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyTelephone") + ""); }
                if (string.IsNullOrWhiteSpace(this.CompanyContactName1 + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("CompanyContactName1") + ""); }
                if (string.IsNullOrWhiteSpace(this.ContactFirstName + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("ContactFirstName") + ""); }
                if (string.IsNullOrWhiteSpace(this.ContactLastName + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("ContactLastName") + ""); }
                if (string.IsNullOrWhiteSpace(this.ContactEmail + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("ContactEmail") + ""); }
                if (string.IsNullOrWhiteSpace(this.ContactTelephone + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("ContactTelephone") + ""); }
                if (string.IsNullOrWhiteSpace(this.Reg_Code + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("Reg_Code") + ""); }
                if (string.IsNullOrWhiteSpace(this.ReferredBy + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("ReferredBy") + ""); }
                if (string.IsNullOrWhiteSpace(this.InfoSource + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("InfoSource") + ""); }
                if (string.IsNullOrWhiteSpace(this.submittedBy + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("submittedBy") + ""); }
                if (string.IsNullOrWhiteSpace(this.PromotionCode + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("PromotionCode") + ""); }
                if (string.IsNullOrWhiteSpace(this.NumberOfTrucks + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("NumberOfTrucks") + ""); }
                if (string.IsNullOrWhiteSpace(this.FactoringCompany + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("FactoringCompany") + ""); }
                if (string.IsNullOrWhiteSpace(this.NumberOfDrivers + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("NumberOfDrivers") + ""); }
                if (string.IsNullOrWhiteSpace(this.DOT_Number + ""))
                { properties.Add(ReplaceCamelCaseUnderScoreWithSpace("DOT_Number") + ""); }

                // Labels keep the declaration order of the properties, one per line.
                return string.Join("\n", properties);
            }
        }
        /// <summary>
        /// Expects dgv.DataSource to be the DataTable built by setupInputDataDGV_Vertical, with
        /// class and Input columns; a grid bound to anything else fails on the cast or the column
        /// lookups. Each row's Input text is converted to the target property's type, and the
        /// converted values are then written back into the grid.
        /// </summary>
        public static NewClient getUserInput(DataGridView dgv)
        {
            NewClient NewClient_item = new NewClient();
            foreach (var row in ((DataTable)dgv.DataSource).AsEnumerable())
            {
                string partType = "";
                // Probes the property's type by assigning an empty string: a string property
                // accepts it and GetType().Name gives String, which falls through to the final
                // text branch.
                try
                {
                    NewClient_item[row["class"] + ""] = "";
                    partType = NewClient_item[row["class"] + ""].GetType().Name;
                }
                catch (Exception ex)
                {
                    // A non-string property makes SetValue throw an ArgumentException whose
                    // message names the types involved; the last System.-prefixed name is taken as
                    // the target type, e.g. System.Int32 for NewClient_ID, which becomes Int32.
                    partType = Regex.Matches(ex.Message, @"(System\.)+[a-zA-Z]{3,}").Cast<Match>().Select(d => d.Value+"").LastOrDefault().Replace("System.", "");
                }

                // Matching is by substring on the lowercased type name, so Int32 and Int64 both
                // land here; the branch order matters because a name matched here never reaches
                // the later checks.
                if (partType.ToLower().Contains("int"))
                {
                    int parInt;
                    // Blank or unparseable input becomes -1, the same value
                    // setupInputDataDGV_Vertical seeds into the NewClient_ID row.
                    NewClient_item[row["class"] + ""] = int.TryParse(row["Input"]+"", out parInt) ? parInt : -1;
                }
                else if (partType.ToLower().Contains("double"))
                {
                    double parDbl;
                    // Unparseable input falls back to zero here and in the decimal branch.
                    NewClient_item[row["class"] + ""] = double.TryParse(row["Input"] + "", out parDbl) ? parDbl : 0;
                }
                else if (partType.ToLower().Contains("decimal"))
                {
                    decimal parDecimal;
                    NewClient_item[row["class"] + ""] = decimal.TryParse(row["Input"] + "", out parDecimal) ? parDecimal : 0m;
                }
                else if (partType.ToLower().Contains("date"))
                {
                    DateTime parDate;
                    // Unparseable dates fall back to the current time rather than a fixed default.
                    NewClient_item[row["class"] + ""] = DateTime.TryParse(row["Input"] + "", out parDate) ? parDate : DateTime.Now;
                }
                else if (partType.ToLower().Contains("bool"))
                {
                    bool parBool;
                    // bool.TryParse accepts only the words true or false, ignoring case, so text
                    // such as yes or 1 gives false.
                    NewClient_item[row["class"] + ""] = bool.TryParse(row["Input"] + "", out parBool) ? parBool : false;
                }
                else
                {
                    NewClient_item[row["class"] + ""] = (row["class"] + "").ToLower().Contains("email") ? (row["Input"] + "").ToLower() : (row["Input"] + "").ToUpper();
                }
            }

            // Writes the converted values back so the grid shows what was stored, such as an
            // uppercased name or -1 for a bad ID.
            foreach (var row in ((DataTable)dgv.DataSource).AsEnumerable())
            {
                row["Input"] = NewClient_item[row["class"] + ""];
            }

            return NewClient_item;
        }
        /// <summary>
        /// Replaces any existing data source with a fresh table of 24 rows, one per NewClient
        /// property, so earlier input is discarded; the grid is then styled and sized to show every
        /// row without scrolling.
        /// </summary>
        public static void setupInputDataDGV_Vertical(DataGridView dgv, string rowNames, string mcNumber = "", List<fieldName> field_names = null)
        {

            // Input holds the user's text, class the exact property name that getUserInput passes
            // to the indexer, and aka the row label; a class value that differs from a property
            // name makes getUserInput throw.
            DataTable dt = new DataTable();
            dt.Columns.Add("Input", typeof(string));
            dt.Columns.Add("class", typeof(string));
            dt.Columns.Add("aka", typeof(string));

            //add class,aka
            dt.Rows.Add("-1", "NewClient_ID", string.IsNullOrWhiteSpace("New Client I D") ? "" : "New Client I D");
            // Each label test is on a non-blank literal, so the label itself is always used; only
            // the NewClient_ID row starts with an Input value, -1, and all the rest start blank.
            dt.Rows.Add("", "MC_Number", string.IsNullOrWhiteSpace("M C Number") ? "" : "M C Number");
            dt.Rows.Add("", "EIN_Number", string.IsNullOrWhiteSpace("E I N Number") ? "" : "E I N Number");
            dt.Rows.Add("", "CompanyName", string.IsNullOrWhiteSpace("Company Name") ? "" : "Company Name");
            dt.Rows.Add("", "CompanyAddress", string.IsNullOrWhiteSpace("Company Address") ? "" : "Company Address");
            dt.Rows.Add("", "CompanyCity", string.IsNullOrWhiteSpace("Company City") ? "" : "Company City");
            dt.Rows.Add("", "CompanyState", string.IsNullOrWhiteSpace("Company State") ? "" : "Company State");
            dt.Rows.Add("", "CompanyZip", string.IsNullOrWhiteSpace("Company Zip") ? "" : "Company Zip");
            dt.Rows.Add("", "CompanyEmail", string.IsNullOrWhiteSpace("Company Email") ? "" : "Company Email");
            dt.Rows.Add("", "CompanyTelephone", string.IsNullOrWhiteSpace("Company Telephone") ? "" : "Company Telephone");
            dt.Rows.Add("", "CompanyContactName1", string.IsNullOrWhiteSpace("Company Contact Name1") ? "" : "Company Contact Name1");
            dt.Rows.Add("", "ContactFirstName", string.IsNullOrWhiteSpace("Contact First Name") ? "" : "Contact First Name");
            dt.Rows.Add("", "ContactLastName", string.IsNullOrWhiteSpace("Contact Last Name") ? "" : "Contact Last Name");
            dt.Rows.Add("", "ContactEmail", string.IsNullOrWhiteSpace("Contact Email") ? "" : "Contact Email");
            dt.Rows.Add("", "ContactTelephone", string.IsNullOrWhiteSpace("Contact Telephone") ? "" : "Contact Telephone");
            dt.Rows.Add("", "Reg_Code", string.IsNullOrWhiteSpace("Reg Code") ? "" : "Reg Code");
            dt.Rows.Add("", "ReferredBy", string.IsNullOrWhiteSpace("Referred By") ? "" : "Referred By");
            dt.Rows.Add("", "InfoSource", string.IsNullOrWhiteSpace("Info Source") ? "" : "Info Source");
            dt.Rows.Add("", "submittedBy", string.IsNullOrWhiteSpace("Submitted By") ? "" : "Submitted By");
            dt.Rows.Add("", "PromotionCode", string.IsNullOrWhiteSpace("Promotion Code") ? "" : "Promotion Code");
            dt.Rows.Add("", "NumberOfTrucks", string.IsNullOrWhiteSpace("Number Of Trucks") ? "" : "Number Of Trucks");
            dt.Rows.Add("", "FactoringCompany", string.IsNullOrWhiteSpace("Factoring Company") ? "" : "Factoring Company");
            dt.Rows.Add("", "NumberOfDrivers", string.IsNullOrWhiteSpace("Number Of Drivers") ? "" : "Number Of Drivers");
            dt.Rows.Add("", "DOT_Number", string.IsNullOrWhiteSpace("D O T Number") ? "" : "D O T Number");

            //assigning the data source
            dgv.DataSource = dt;
            // Header visual styles must be off for the custom header colours and fonts set below
            // to show.
            dgv.EnableHeadersVisualStyles = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // class and aka stay in the table for getUserInput but are hidden, leaving Input as
            // the only visible column.
            dgv.Columns["class"].Visible = false;
            dgv.Columns["aka"].Visible = false;
            dgv.Columns["Input"].HeaderText = "Client data below";

            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The placeholder new row is skipped because AllowUserToAddRows is only turned off
                // further down.
                if (!row.IsNewRow)
                {
                    // The row header shows the aka label, so the user sees "Company Name" beside
                    // the CompanyName input.
                    row.HeaderCell.Value = row.Cells["aka"].Value + "";

                    // Rows whose lowercased class ends with id, such as NewClient_ID, or equals
                    // mcnumber are made read-only.
                    if ((row.Cells["class"].Value + "").ToLower().EndsWith("id") || (row.Cells["class"].Value + "").ToLower() == "mcnumber")
                    {
                        row.ReadOnly = true;
                    }
                }
            }

            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            // Row and column headers share one bold font built from the static font_name.
            dgv.RowHeadersDefaultCellStyle.Font = dgv.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Bold);
            dgv.RowHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dgv.RowHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.RowHeadersWidth = 190;
            dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgv.BackgroundColor = appColors.inputs_BackColor;
            dgv.ColumnHeadersHeight = 25;
            // Sizes the grid to the 25-pixel header plus all table rows, e.g. 25 + 22 × 24 = 553
            // with 22-pixel rows, so with scrollbars off every field is visible; Rows[0] exists
            // because the table always has 24 rows.
            dgv.Height = 25 + dgv.Rows[0].Height * ((DataTable)dgv.DataSource).Rows.Count;
            dgv.AllowUserToAddRows = false;
            dgv.ScrollBars = ScrollBars.None;
            // Sorting is disabled so the rows stay in field order.
            dgv.Columns["Input"].SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        /// <summary>
        /// Binds dtSource when given, otherwise an empty table with one column per NewClient
        /// property, then shows only the columns named in fields, labelled and weighted from the
        /// parallel lists.
        /// </summary>
        public static void setupInputDataDGV_Horizontal(DataGridView dgv, DataTable dtSource = null, List<fieldName> field_names = null)
        {

            // fields, fieldWidth, header_Text and format_Text are parallel lists read through
            // fields.IndexOf, so a new field needs an entry at the same position in all four.
            List<string> fields = new List<string>() { "NewClient_ID", "MC_Number", "EIN_Number", "CompanyName", "CompanyAddress", "CompanyCity", "CompanyState", "CompanyZip", "CompanyEmail", "CompanyTelephone", "CompanyContactName1", "ContactFirstName", "ContactLastName", "ContactEmail", "ContactTelephone", "Reg_Code", "ReferredBy", "InfoSource", "submittedBy", "PromotionCode", "NumberOfTrucks", "FactoringCompany", "NumberOfDrivers", "DOT_Number" };
            // Equal weights of 100 give each visible column the same share of the width under Fill
            // mode.
            List<int> fieldWidth = new List<int>() { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
            List<string> header_Text = new List<string>() { "New Client I D", "M C Number", "E I N Number", "Company Name", "Company Address", "Company City", "Company State", "Company Zip", "Company Email", "Company Telephone", "Company Contact Name1", "Contact First Name", "Contact Last Name", "Contact Email", "Contact Telephone", "Reg Code", "Referred By", "Info Source", "Submitted By", "Promotion Code", "Number Of Trucks", "Factoring Company", "Number Of Drivers", "D O T Number" };
            // Every format is a single space, which the whitespace test below rejects, so this
            // list sets no column format.
            List<string> format_Text = new List<string>() { " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " " };

            //new dt
            DataTable dt = new DataTable();

            // NewClient_ID is typed Int64 in this table while the property is an int.
            dt.Columns.Add("NewClient_ID", typeof(Int64));
            dt.Columns.Add("MC_Number", typeof(System.String));
            dt.Columns.Add("EIN_Number", typeof(System.String));
            dt.Columns.Add("CompanyName", typeof(System.String));
            dt.Columns.Add("CompanyAddress", typeof(System.String));
            dt.Columns.Add("CompanyCity", typeof(System.String));
            dt.Columns.Add("CompanyState", typeof(System.String));
            dt.Columns.Add("CompanyZip", typeof(System.String));
            dt.Columns.Add("CompanyEmail", typeof(System.String));
            dt.Columns.Add("CompanyTelephone", typeof(System.String));
            dt.Columns.Add("CompanyContactName1", typeof(System.String));
            dt.Columns.Add("ContactFirstName", typeof(System.String));
            dt.Columns.Add("ContactLastName", typeof(System.String));
            dt.Columns.Add("ContactEmail", typeof(System.String));
            dt.Columns.Add("ContactTelephone", typeof(System.String));
            dt.Columns.Add("Reg_Code", typeof(System.String));
            dt.Columns.Add("ReferredBy", typeof(System.String));
            dt.Columns.Add("InfoSource", typeof(System.String));
            dt.Columns.Add("submittedBy", typeof(System.String));
            dt.Columns.Add("PromotionCode", typeof(System.String));
            dt.Columns.Add("NumberOfTrucks", typeof(System.String));
            dt.Columns.Add("FactoringCompany", typeof(System.String));
            dt.Columns.Add("NumberOfDrivers", typeof(System.String));
            dt.Columns.Add("DOT_Number", typeof(System.String));

            //assigning the data source
            dgv.DataSource = dtSource != null ? dtSource : dt;
            dgv.EnableHeadersVisualStyles = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.DefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Regular);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Bold);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgv.BackgroundColor = appColors.inputs_BackColor;

            // The built table has no StopTime column, so this format applies only when dtSource
            // supplies one.
            if (dgv.Columns.Contains("StopTime"))
            {
                dgv.Columns["StopTime"].DefaultCellStyle.Format = "hh:mm tt";
            }

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                // Columns not named in fields, including any StopTime column from dtSource, are
                // hidden.
                if (fields.Contains(column.Name))
                {
                    column.Visible = true;
                    column.HeaderText = header_Text[fields.IndexOf(column.Name)];
                    column.FillWeight = fieldWidth[fields.IndexOf(column.Name)];

                    if (!string.IsNullOrWhiteSpace(format_Text[fields.IndexOf(column.Name)]) && dgv.Columns.Contains(column.Name))
                    {
                        dgv.Columns[column.Name].DefaultCellStyle.Format = format_Text[fields.IndexOf(column.Name)].Trim() + "";
                    }
                }
                else
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Describes one field's name, label, type, width weight and display options, with the same
        /// reflection indexer as NewClient; isVisible starts true.
        /// </summary>
        public class fieldName
        {
            public string field_name { get; set; }
            public string field_aka { get; set; }
            public string field_type { get; set; }
            public int field_weight { get; set; }
            public string className { get; set; }
            public string isPrimary { get; set; }
            public object this[string propertyName]
            {
                get { return GetType().GetProperty(propertyName).GetValue(this, null); }
                set { GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
            public bool isVisible { get; set; } = true;
            public string includeDefaultStr { get; set; }
            public string format { get; set; }
        }

        /// <summary>
        /// Static and mutable, so a change affects every font the setup methods create afterwards.
        /// </summary>
        public static string font_name = "Segoe UI";

        /// <summary>
        /// Each colour is built anew on every read; the setup methods use lightLightGray for column
        /// headers and inputs_BackColor for cells and the grid background.
        /// </summary>
        public static class appColors
        {
            public static Color lightNavy { get { return Color.FromArgb(51, 77, 190); } }
            public static Color lightNavy2 { get { return Color.FromArgb(16, 36, 66); } }
            public static Color lightLightGray { get { return Color.FromArgb(159, 172, 190); } }
            public static Color lightLightGray2 { get { return Color.FromArgb(192, 192, 192); } }
            public static Color lightLightGrayText { get { return Color.FromArgb(242, 242, 242); } }
            public static Color likeMaterialBackColor { get { return Color.FromArgb(40, 50, 180); } }
            public static Color inputs_BackColor { get { return Color.LightSkyBlue; } }
            public static Color inputs_BackColor2 { get { return Color.FromArgb(255, 153, 180, 209); } }
            public static Color inputs_ForeColor { get { return Color.Black; } }
            public static Color CancelledBackColor { get { return Color.LightSlateGray; } }
            public static Color SelectedColorAppMode { get { return Color.FromArgb(40, 55, 90); } }
            public static Color signatureStampColor { get { return Color.DarkGreen; } }
            public static Color msg_BackColor { get { return Color.FromArgb(120, 10, 50); } }
            public static Color msg_ForeColor { get { return Color.FromArgb(242, 242, 242); } }
            public static Color closeExitButton { get { return Color.Red; } }
            public static Color borderColor() { return Color.White; }

        }

        /// <summary>
        /// Turns a property name into a label: a space goes before each capital, underscores become
        /// spaces, one pass collapses double spaces, then each word is title-cased. For MC_Number
        /// the steps give " M C_ Number", " M C  Number", " M C Number" and finally "M C Number".
        /// Null or blank input returns an empty string.
        /// </summary>
        public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace = wordToFormat =>
        {
            string newWord = "";
            if (!string.IsNullOrWhiteSpace(wordToFormat))
            {
                foreach (char c in wordToFormat.Trim().ToCharArray())
                {
                    if (char.IsUpper(c))
                    {
                        // Every capital starts a new word, so acronyms split into letters, e.g.
                        // DOT becomes " D O T".
                        string strToAppend = " " + c.ToString();
                        newWord += strToAppend;
                    }
                    else
                    {
                        string strToAppend = (c).ToString();
                        newWord += strToAppend;
                    }
                }
                newWord = newWord.Replace("_", " ");
                // A capital right after an underscore leaves two spaces, which this single pass
                // reduces to one.
                newWord = newWord.Replace("  ", " ");
                var strBldr = newWord;
                if (strBldr.Length < 1)
                { return null; }
                // Lowercasing before title-casing keeps only each word's first letter capital,
                // e.g. "submitted By" becomes "Submitted By".
                strBldr = strBldr.Trim().ToLower();
                string[] exploded = strBldr.Split(" ".ToCharArray());
                string returnStr = "";
                foreach (string str in exploded)
                {
                    // Each word gets its first letter uppercased and the rest kept, with a
                    // trailing space that is trimmed after the loop.
                    returnStr = returnStr + str.Substring(0, 1).ToUpper() + str.Substring(1) + " ";
                }
                var trimmed = returnStr.Trim();
                newWord = trimmed;
            }
            return newWord;
        };

        /// <summary>
        /// Operation names as string constants whose values equal their names.
        /// </summary>
        public static class CRUD_OperationName
        {
            public const string Insert = "Insert";
            public const string Select = "Select";
            public const string Delete = "Delete";
            public const string Update = "Update";
            public const string Create = "Create";
        }
    }
}
