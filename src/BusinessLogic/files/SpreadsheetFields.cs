/*
 * Describes one spreadsheet field definition record and the WinForms grids used to enter and list
 * such records. setupInputDataDGV_Vertical binds a table with one row per property, whose hidden
 * class column holds the property name. getUserInput later reads that same table back, parsing
 * each Input by the property's type and setting it through the reflection indexer.
 * setupInputDataDGV_Horizontal binds a table of records and shows only the known columns under
 * readable headers. Shared font, colors and CRUD operation names for the forms sit in the same
 * class.
 */
using ELNEBEX.BusinessLogic.messages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Files
{
    public class SpreadsheetFields
    {
        /// <summary>
        /// Turns an identifier into title-case words: a space goes before each capital, underscores
        /// become spaces, then each word gets one leading capital. "SpreadsheetFieldsID" becomes "
        /// Spreadsheet Fields I D", then "spreadsheet fields i d", then "Spreadsheet Fields I D".
        /// Blank input returns an empty string.
        /// </summary>
        public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace = new Func<string, string>((wordToFormat) =>
        {
            string returnWord = "";
            if (!string.IsNullOrWhiteSpace(wordToFormat))
            {
                foreach (char letter in wordToFormat.Trim().ToCharArray())
                {
                    if (char.IsUpper(letter))
                    {
                        returnWord += " " + letter;
                    }
                    else
                    {
                        returnWord += letter;
                    }
                }
                returnWord = returnWord.Replace("_", " ");
                // Replaces each pair of spaces once, so "Data_Type", which has become " Data
                // Type" by now, collapses to single spaces before splitting.
                returnWord = returnWord.Replace("  ", " ");

                String s = returnWord;

                // Null comes back only when the built text is empty, which is why callers add ??
                // "".
                if (s.Length < 1)
                    return null;

                s = s.Trim().ToLower();
                string[] wordsSplit = s.Split(' ');
                string returnString = "";
                foreach (string ss in wordsSplit)
                {
                    returnString += ss.Substring(0, 1).ToUpper() + ss.Substring(1) + " ";
                }
                returnWord = returnString.Trim();

            }
            return returnWord;
        });
        /// <summary>
        /// Descriptor for one grid column: property name, display alias, type, width weight, owning
        /// class, visibility (true by default) and format. Its indexer reads and writes any of
        /// these by property name.
        /// </summary>
        public class fieldName
        {
            public string field_name { get; set; }
            public string field_aka { get; set; }
            public string field_type { get; set; }
            public int field_weight { get; set; }
            public string className { get; set; }
            public bool isVisible { get; set; } = true;
            public string isPrimary { get; set; }
            public string includeDefaultStr { get; set; }
            public string format { get; set; }

            /// <summary>
            /// Looks the property up by name with reflection; a name that is not a public property
            /// makes GetProperty return null and the access throw.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }
        public int SpreadsheetFieldsID { get; set; }
        public string FieldClass { get; set; }
        public string FieldTitle { get; set; }
        public string Dept { get; set; }
        public string Source { get; set; }
        public string DataType { get; set; }
        public DateTime SystemTime { get; set; }


        //isMissing():  begin
        public string isMissing
        {
            // Returns the display names of blank properties, one per line, such as "Field
            // Title\nDept". An empty string means every checked property is filled.
            get
            {
                List<string> isMissing = new List<string>();

                if (string.IsNullOrWhiteSpace(this.SpreadsheetFieldsID.ToString()))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(SpreadsheetFieldsID)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.FieldClass))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(FieldClass)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.FieldTitle))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(FieldTitle)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.Dept))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(Dept)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.Source))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(Source)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.DataType))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(DataType)) ?? "");
                }
                if (string.IsNullOrWhiteSpace(this.SystemTime.ToString()))
                {
                    isMissing.Add(ReplaceCamelCaseUnderScoreWithSpace(nameof(SystemTime)) ?? "");
                }

                return string.Join("\n", isMissing);
            }
        }

        /// <summary>
        /// Same reflection indexer as fieldName's; getUserInput uses it to set properties named by
        /// the grid's class column.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return this.GetType().GetProperty(propertyName).GetValue(this, null);
            }
            set
            {
                this.GetType().GetProperty(propertyName).SetValue(this, value, null);
            }
        }

        /// <summary>
        /// Reads the table bound by setupInputDataDGV_Vertical into a new instance, then writes the
        /// parsed values back into the Input column. The grid thus shows what was stored: "abc"
        /// typed in an integer row shows -1.
        /// </summary>
        public static SpreadsheetFields getUserInput(DataGridView dgv)
        {
            SpreadsheetFields thisfield = new SpreadsheetFields();

            foreach (DataRow dr in (dgv.DataSource as DataTable).AsEnumerable())
            {
                string propType = "";
                try
                {
                    // Assigning "" succeeds only for string properties, whose type name is then
                    // read back as String. For other types SetValue throws, and the catch takes
                    // the type name from the exception message instead.
                    thisfield[dr["class"].ToString()] = "";
                    propType = thisfield[dr["class"].ToString()].GetType().Name;
                }
                catch (Exception ex)
                {
                    // Takes the last System.X token in the message, which names the property's
                    // type, and strips "System.", giving Int32 or DateTime, for example.
                    propType = System.Text.RegularExpressions.Regex.Matches(ex.Message, @"(System\.)+[a-zA-Z]{3,}").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).LastOrDefault().Replace("System.", "");
                }

                // Type names are matched by substring in this order, so Int32 and Int64 both land
                // here and DateTime falls to the date branch.
                if (propType.ToLower().Contains("int"))
                {
                    int vInt;
                    // Unparseable input falls back per type: -1 for integers, 0 for double and
                    // decimal, the current time for dates and false for booleans.
                    thisfield[dr["class"].ToString()] = int.TryParse(dr["Input"].ToString(), out vInt) ? vInt : -1;
                }
                else if (propType.ToLower().Contains("double"))
                {
                    double vDouble;
                    thisfield[dr["class"].ToString()] = double.TryParse(dr["Input"].ToString(), out vDouble) ? vDouble : 0.00;
                }
                else if (propType.ToLower().Contains("decimal"))
                {
                    decimal vDecimal;
                    thisfield[dr["class"].ToString()] = decimal.TryParse(dr["Input"].ToString(), out vDecimal) ? vDecimal : 0.00m;
                }
                else if (propType.ToLower().Contains("date"))
                {
                    DateTime vDate;
                    thisfield[dr["class"].ToString()] = DateTime.TryParse(dr["Input"].ToString(), out vDate) ? vDate : DateTime.Now;
                }
                else if (propType.ToLower().Contains("bool"))
                {
                    bool vBool;
                    thisfield[dr["class"].ToString()] = bool.TryParse(dr["Input"].ToString(), out vBool) ? vBool : false;
                }
                else
                {
                    // String properties are stored upper-cased unless the property name contains
                    // "email", in which case they are lower-cased. FieldTitle "abc" becomes "ABC".
                    thisfield[dr["class"].ToString()] = dr["class"].ToString().ToLower().Contains("email") ? dr["Input"].ToString().ToLower() : dr["Input"].ToString().ToUpper();
                }
            }

            foreach (DataRow dr in (dgv.DataSource as DataTable).AsEnumerable())
            {
                dr["Input"] = thisfield[dr["class"].ToString()];
            }


            return thisfield;
        }

        /// <summary>
        /// Builds a three-column table with one row per property. Input holds the user's value,
        /// with the ID starting at "-1"; class holds the property name that getUserInput relies on;
        /// aka holds the label shown as the row header.
        /// </summary>
        public static void setupInputDataDGV_Vertical(DataGridView dgv, string rowNames, string mcNumber = "", List<SpreadsheetFields.fieldName> field_names = null)
        {

            DataTable dtDataSource = new DataTable();
            dtDataSource.Columns.Add("Input", typeof(string));
            dtDataSource.Columns.Add("class", typeof(string));
            dtDataSource.Columns.Add("aka", typeof(string));

            dtDataSource.Rows.Add("-1", "SpreadsheetFieldsID", !string.IsNullOrWhiteSpace("Spreadsheet Fields I D") ? "Spreadsheet Fields I D" : "");
            dtDataSource.Rows.Add("", "FieldClass", !string.IsNullOrWhiteSpace("Field Class") ? "Field Class" : "");
            dtDataSource.Rows.Add("", "FieldTitle", !string.IsNullOrWhiteSpace("Field Title") ? "Field Title" : "");
            dtDataSource.Rows.Add("", "Dept", !string.IsNullOrWhiteSpace("Dept") ? "Dept" : "");
            dtDataSource.Rows.Add("", "Source", !string.IsNullOrWhiteSpace("Source") ? "Source" : "");
            dtDataSource.Rows.Add("", "DataType", !string.IsNullOrWhiteSpace("Data Type") ? "Data Type" : "");
            dtDataSource.Rows.Add("", "SystemTime", !string.IsNullOrWhiteSpace("System Time") ? "System Time" : "");

            dgv.DataSource = dtDataSource;

            dgv.EnableHeadersVisualStyles = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Columns["class"].Visible = false;
            dgv.Columns["aka"].Visible = false;
            dgv.Columns["Input"].HeaderText = "Client data below";

            foreach (DataGridViewRow dr in dgv.Rows)
            {
                if (!dr.IsNewRow)
                {
                    dr.HeaderCell.Value = dr.Cells["aka"].Value.ToString();

                    // Rows whose property name ends in "id" or equals "mcnumber" cannot be edited,
                    // so SpreadsheetFieldsID keeps its value.
                    if (dr.Cells["class"].Value.ToString().ToLower().EndsWith("id") || dr.Cells["class"].Value.ToString().ToLower() == "mcnumber")
                    {
                        dr.ReadOnly = true;
                    }
                }

            }

            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            dgv.RowHeadersDefaultCellStyle.Font = dgv.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Bold);
            dgv.RowHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dgv.RowHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            dgv.RowHeadersWidth = 190;
            dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgv.BackgroundColor = appColors.inputs_BackColor;
            dgv.ColumnHeadersHeight = 25;
            // Header height 25 plus one row height per table row (7 here) fits every row, which is
            // why scroll bars are turned off below. Rows[0] needs at least one row to exist.
            dgv.Height = 25 + dgv.Rows[0].Height * ((System.Data.DataTable)dgv.DataSource).Rows.Count;

            dgv.AllowUserToAddRows = false;
            dgv.ScrollBars = ScrollBars.None;
            dgv.Columns["Input"].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Binds dtSource, or an empty table with the seven property columns when none is given,
        /// then shows only the columns named in fieldNames.
        /// </summary>
        public static void setupInputDataDGV_Horizontal(DataGridView dgv, DataTable dtSource = null
            , List<SpreadsheetFields.fieldName> field_names = null
            )
        {
            // fieldNames, fieldWeights, fieldNames_aka and fieldNames_formats are parallel lists
            // read at the same index. An entry added to one must go at the same position in all
            // four.
            List<string> fieldNames=new List<string>(new string[] { "SpreadsheetFieldsID"
                                                                   , "FieldClass"
                                                                   , "FieldTitle"
                                                                   , "Dept"
                                                                   , "Source"
                                                                   , "DataType"
                                                                   , "SystemTime"
                                                                });
            List<int> fieldWeights = new List<int>(new int[]
            {
                100
                ,100
                ,100
                ,100
                ,100
                ,100
                ,100
            });
            List<string> fieldNames_aka = new List<string>(new string[]
            {
                "Spreadsheet Fields I D"
                ,"Field Class"
                ,"Field Title"
                ,"Dept"
                ,"Source"
                ,"Data Type"
                ,"System Time"
            });
            // A format of a single space counts as blank below, so no format is applied to these
            // columns.
            List<string> fieldNames_formats = new List<string>(new string[]
            {
                " "
                ," "
                ," "
                ," "
                ," "
                ," "
                ," "
            });
            DataTable emptySource = new DataTable();
            emptySource.Columns.Add("SpreadsheetFieldsID", typeof(long));
            emptySource.Columns.Add("FieldClass", typeof(string));
            emptySource.Columns.Add("FieldTitle", typeof(string));
            emptySource.Columns.Add("Dept", typeof(string));
            emptySource.Columns.Add("Source", typeof(string));
            emptySource.Columns.Add("DataType", typeof(string));
            emptySource.Columns.Add("SystemTime", typeof(DateTime));

            dgv.DataSource = dtSource != null ? dtSource : emptySource;

            dgv.EnableHeadersVisualStyles = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.DefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Regular);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9, FontStyle.Bold);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgv.BackgroundColor = appColors.inputs_BackColor;

            if (dgv.Columns.Contains("StopTime"))
            {
                dgv.Columns["StopTime"].DefaultCellStyle.Format = "hh:mm tt";
            }

            // A known column such as DataType gets header "Data Type" and fill weight 100. Any
            // other column, StopTime included, is hidden.
            foreach (DataGridViewColumn dgvc in dgv.Columns)
            {
                if (fieldNames.Contains(dgvc.Name))
                {
                    dgvc.Visible = true;
                    dgvc.HeaderText = fieldNames_aka[fieldNames.IndexOf(dgvc.Name)];
                    dgvc.FillWeight = fieldWeights[fieldNames.IndexOf(dgvc.Name)];
                    if (!string.IsNullOrWhiteSpace(fieldNames_formats[fieldNames.IndexOf(dgvc.Name)]) && dgv.Columns.Contains(dgvc.Name))
                    {
                        dgv.Columns[dgvc.Name].DefaultCellStyle.Format = fieldNames_formats[fieldNames.IndexOf(dgvc.Name)].Trim();
                    }
                }
                else
                {
                    dgvc.Visible = false;
                }
            }
        }

        /// <summary>
        /// Font family used by both grid setups.
        /// </summary>
        public static string font_name = "Segoe UI";
        /// <summary>
        /// Fixed colors shared by the forms. Each is built anew on every read, and borderColor is a
        /// method rather than a property.
        /// </summary>
        public static class appColors
        {
            public static Color lightNavy
            {
                get { return Color.FromArgb(51, 77, 190); }
            }
            public static Color lightNavy2
            {
                get { return Color.FromArgb(16, 36, 66); }
            }
            public static Color lightLightGray
            {
                get { return Color.FromArgb(159, 172, 190); }
            }
            public static Color lightLightGray2
            {
                get { return Color.FromArgb(192, 192, 192); }
            }
            public static Color lightLightGrayText
            {
                get { return Color.FromArgb(242, 242, 242); }
            }
            public static Color likeMaterialBackColor
            {
                get { return Color.FromArgb(40, 50, 180); }
            }
            public static Color inputs_BackColor
            {
                get { return Color.LightSkyBlue; }
            }
            public static Color inputs_BackColor2
            {
                get { return Color.FromArgb(255, 153, 180, 209); }
            }
            public static Color borderColor()
            {
                return Color.White;
            }
            public static Color inputs_ForeColor
            {
                get { return Color.Black; }
            }
            public static Color CancelledBackColor
            {
                get { return Color.LightSlateGray; }
            }
            public static Color SelectedColorAppMode
            {
                get { return Color.FromArgb(40, 55, 90); }
            }
            public static Color signatureStampColor
            {
                get { return Color.DarkGreen; }
            }

            public static Color msg_BackColor
            {
                get { return Color.FromArgb(120, 10, 50); }
            }

            public static Color msg_ForeColor
            {
                get { return Color.FromArgb(242, 242, 242); }
            }

            public static Color closeExitButton
            {
                get { return Color.Red; }
            }
        }
        /// <summary>
        /// Operation names as string constants, each equal to its own name.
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
