/*
 * Drives a type-ahead lookup: an id_directory instance holds the table to search, the column to
 * match, the typed value and the DataGridView used as a dropdown. The two filter properties turn
 * those settings into DataView row-filter expressions, a contains-style LIKE and an exact =, over
 * one column or over a comma-separated list of columns. searchResults filters dtSource with the
 * LIKE expression and prefixes each shown row with a "[NNN] - " counter. It then styles and places
 * the grid, stores the shown table in Helper.id_number.dtSearchedResults, and shows the grid only
 * while one of the affected controls has focus. searchResultsValue later reads a typed or picked
 * value back; for the BrName field, it resolves a bracketed counter to the key column value and a
 * broker address for the label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.BusinessLogic.Search
{
    public class id_directory
    {

        #region class fields
        /// <summary>
        /// Table that is searched. searchResults returns early when it is null or has no rows or
        /// columns.
        /// </summary>
        public DataTable dtSource { get; set; }
        /// <summary>
        /// Column that is filtered and whose value searchResultsValue returns. It is also shown as
        /// the first grid column.
        /// </summary>
        public string fieldNameSought { get; set; }
        /// <summary>
        /// Text typed by the user. Both filter properties call Replace on it, so it must be
        /// non-null when they are read. searchResults normalises it in place, and
        /// searchResultsValue overwrites it with the number taken from a bracket prefix.
        /// </summary>
        public string fieldValueSought { get; set; }
        public string fieldNameSoughtAKA { get; set; }
        /// <summary>
        /// Column shown beside the key and prefixed with the row counter. For BrName, searchResults
        /// uses BrokerLineAddressInvoice instead.
        /// </summary>
        public string displayFieldName { get; set; }
        public string displayFieldNameAKA { get; set; }
        /// <summary>
        /// FillWeight of the key column, set against 400 for the display column. With the default
        /// of 65, the key column gets about 65/465, or roughly 14%, of the grid width.
        /// </summary>
        public int fieldNameWidth { get; set; } = 65;
        /// <summary>
        /// Comma-separated column names. Names that are not columns of dtSource are skipped, and
        /// spaces around each name are trimmed.
        /// </summary>
        public string multipleFieldNamesSought { get; set; }
        /// <summary>
        /// Earlier result table. The filter properties use it to pick the no-match filter, and
        /// searchResultsValue searches it when no bracket prefix is present.
        /// </summary>
        public DataTable dtSearchedResults { get; set; }

        public DataGridView displayDGV { get; set; }

        public Point dgvLocation { get; set; } = new Point(0, 0);
        /// <summary>
        /// Optional label. When it is set, searchResultsValue writes the resolved broker address
        /// into it.
        /// </summary>
        public Label labelBrokerAddress { get; set; }
        #endregion
        #region report string
        /// <summary>
        /// By default this is a single-column LIKE filter, with single quotes doubled so that a
        /// value such as O'Neil stays inside the literal. For example, field BrName with value ab
        /// gives "BrName LIKE '%ab%'".
        /// </summary>
        public string rowFilterString
        {
            get
            {
                string rowFilter = this.fieldNameSought + " LIKE '%" + this.fieldValueSought.Replace("'", "''") + "%'";
                List<string> multipleFilters = new List<string>();
                List<string> filter_values = new List<string>();
                string fieldValueSoughTrimToAlpha = format.getAlphaNumericOnly(this.fieldValueSought);
                // For each listed column that exists, two clauses are added: one with the value as
                // typed and one with the value passed through format.getAlphaNumericOnly. All
                // clauses are joined with OR, so two valid columns give four clauses. If no listed
                // column exists, the single-column filter is kept.
                if (!string.IsNullOrWhiteSpace(this.multipleFieldNamesSought))
                {
                    foreach (var fname in this.multipleFieldNamesSought.Split(',').ToList())
                    {
                        if (this.dtSource.Columns.Contains(fname.Trim()))
                        {
                            multipleFilters.Add(fname.Trim() + " LIKE '%" + this.fieldValueSought.Replace("'", "''") + "%'");
                            multipleFilters.Add(fname.Trim() + " LIKE '%" + fieldValueSoughTrimToAlpha + "%'");
                        }
                    }
                    if (multipleFilters.Count > 0)
                    {
                        rowFilter = string.Join(" OR ", multipleFilters.ToArray());
                    }
                }
                else
                {
                    // The "none at all" filter matches only rows that contain that literal text,
                    // so it normally yields an empty view. It is used when nothing was typed and
                    // there are no earlier results, or when the earlier results are empty.
                    if (string.IsNullOrWhiteSpace(this.fieldValueSought) && this.dtSearchedResults == null)
                    {
                        rowFilter = this.fieldNameSought + " LIKE '%none at all%'";
                    }
                    else if (this.dtSearchedResults != null)
                    {
                        // When earlier results exist and have rows, neither branch runs and the
                        // default filter is kept.
                        if (this.dtSearchedResults.Rows.Count < 1)
                        {
                            rowFilter = this.fieldNameSought + " LIKE '%none at all%'";
                        }
                    }
                    else
                    {
                        rowFilter = this.fieldNameSought + " LIKE '%" + this.fieldValueSought.Replace("'", "''") + "%'";
                    }
                }
                return rowFilter;
            }
        }
        /// <summary>
        /// Same decision structure as rowFilterString, but with exact equality and without the
        /// alphanumeric-only variant.
        /// </summary>
        public string rowFilterStringEquals
        {
            get
            {
                string rowFilter = this.fieldNameSought + " = '" + this.fieldValueSought.Replace("'", "''") + "'";
                List<string> multipleFilters = new List<string>();
                List<string> filter_values = new List<string>();
                if (!string.IsNullOrWhiteSpace(this.multipleFieldNamesSought))
                {
                    foreach (var fname in this.multipleFieldNamesSought.Split(',').ToList())
                    {
                        if (this.dtSource.Columns.Contains(fname.Trim()))
                        {
                            multipleFilters.Add(fname.Trim() + " = '" + this.fieldValueSought.Replace("'", "''") + "'");
                        }
                    }
                    if (multipleFilters.Count > 0)
                    {
                        rowFilter = string.Join(" OR ", multipleFilters.ToArray());
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(this.fieldValueSought) && this.dtSearchedResults == null)
                    {
                        rowFilter = this.fieldNameSought + " = 'none at all'";
                    }
                    else if (this.dtSearchedResults != null)
                    {
                        if (this.dtSearchedResults.Rows.Count < 1)
                        {
                            rowFilter = this.fieldNameSought + " = 'none at all'";
                        }
                    }
                    else
                    {
                        rowFilter = this.fieldNameSought + " = '" + this.fieldValueSought.Replace("'", "''") + "'";
                    }
                }
                return rowFilter;
            }
        }
        #endregion

        public List<TextBox> affected_textboxes { get; set; }
        /// <summary>
        /// Controls whose focus decides whether the grid stays visible. When this is null on a
        /// search, it is built from affected_textboxes and then reused on later calls.
        /// </summary>
        public List<Control> affected_controls { get; set; }
        

        /// <summary>
        /// The first regex collapses runs of hyphens, and "-." or ".-", into one hyphen. The second
        /// collapses runs of dots. The first is repeated because collapsing can leave new pairs:
        /// "A-..B" becomes "A-.B", is unchanged by the dot step, and then becomes "A-B".
        /// </summary>
        public static void searchResults(id_directory id)
        {
            id.fieldValueSought = Regex.Replace(id.fieldValueSought ,@"([-]{2,}|(-\.|\.-))","-");
            id.fieldValueSought = Regex.Replace(id.fieldValueSought, @"[\.]{2,}", ".");
            id.fieldValueSought = Regex.Replace(id.fieldValueSought, @"([-]{2,}|(-\.|\.-))", "-");
            
            // These are local copies. Changing displayFieldName for BrName below does not change
            // the instance.
            DataTable dtSource = id.dtSource;
            string fieldNameSought = id.fieldNameSought;
            string fieldValueSought = id.fieldValueSought;
            string fieldNameSoughtAKA = id.fieldNameSoughtAKA;
            string displayFieldName = id.displayFieldName;
            string displayFieldNameAKA = id.displayFieldNameAKA;
            int fieldNameWidth = id.fieldNameWidth;
            string multipleFieldNamesSought = id.multipleFieldNamesSought;
            DataGridView displayDGV = id.displayDGV;
            Point dgvLocation = id.dgvLocation;
            try
            {
                // Text containing brackets is not searched. Brackets occur in the "[NNN] - "
                // prefixes that this method writes, and searchResultsValue handles them.
                if (fieldValueSought == null || fieldValueSought.Contains("[") || fieldValueSought.Contains("]"))
                {
                    return;
                }
                if (dtSource == null || dtSource.Rows.Count < 1 || dtSource.Columns.Count < 1)
                {
                    return;
                }

                string rowFilter = id.rowFilterString;
                // ToTable copies the matching current rows into a new table, so the prefixing
                // below does not alter dtSource.
                DataTable matches = new DataView(dtSource, rowFilter, "", DataViewRowState.CurrentRows).ToTable();

                // With empty input or no matches, the grid is bound to the no-match view, so the
                // columns stay the same with usually no rows. That table is stored globally and
                // the grid is hidden.
                if (string.IsNullOrWhiteSpace(fieldValueSought) || matches.Rows.Count < 1)
                {
                    displayDGV.DataSource = new DataView(dtSource, fieldNameSought + " LIKE '%none at all%'", "", DataViewRowState.CurrentRows).ToTable();
                    ELNEBEX.Helper.id_number.dtSearchedResults = (DataTable)displayDGV.DataSource;
                    displayDGV.Visible = false;
                    return;
                }


                if (matches.Rows.Count > 0)
                {
                    if (fieldNameSought == "BrName")
                    {
                        displayFieldName = "BrokerLineAddressInvoice";
                    }
                    else
                    {
                        // The display values are copied into a new string column, which then takes
                        // the original column's name. This lets the column hold the "[NNN] - "
                        // text whatever its original type was. The step is skipped if
                        // DataDisplayTemp already exists.
                        string temp_column_name = "DataDisplayTemp";
                        if (!matches.Columns.Contains(temp_column_name))
                        {
                            matches.Columns.Add(temp_column_name, typeof(String));

                            foreach (DataRow row in matches.AsEnumerable())
                            {
                                row[temp_column_name] = row[displayFieldName].ToString();
                            }
                            matches.Columns.Remove(displayFieldName);
                            matches.Columns[temp_column_name].ColumnName = displayFieldName;
                        }
                    }

                    // The counter starts at -1, so the first row is 0. "{0:00#}" pads to three
                    // digits: the first row shows "[000] - text" and the thirteenth "[012] -
                    // text".
                    int internal_count = -1;
                    foreach (DataRow row in matches.AsEnumerable())
                    {
                        string rowC1 = row[fieldNameSought].ToString();
                        internal_count += 1;
                        string strDisplay = row[displayFieldName].ToString();
                        row[displayFieldName] = string.Format("[{0:00#}] - {1}", internal_count, strDisplay);
                    }

                    displayDGV.DataSource = matches;
                    ELNEBEX.Helper.id_number.dtSearchedResults = (DataTable)displayDGV.DataSource;
                }

                // Only the key and display columns remain visible; every other bound column is
                // hidden.
                List<string> columnsToShow = new List<string>()
                {
                    fieldNameSought
                    ,displayFieldName
                };

                foreach (DataGridViewColumn dcl in displayDGV.Columns)
                {
                    if (columnsToShow.Contains(dcl.Name))
                    {
                        dcl.Visible = true;
                    }
                    else
                    {
                        dcl.Visible = false;
                    }
                }

                displayDGV.EnableHeadersVisualStyles = false;
                displayDGV.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 11, FontStyle.Bold);
                displayDGV.ColumnHeadersDefaultCellStyle.BackColor = Color.LightYellow;

            
                displayDGV.Location = dgvLocation;
                displayDGV.DefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Italic);
                displayDGV.DefaultCellStyle.BackColor = Color.Yellow;
                displayDGV.BackgroundColor = Color.Yellow;
                displayDGV.GridColor = Color.Yellow;
                displayDGV.AlternatingRowsDefaultCellStyle.BackColor = Color.Yellow;

                displayDGV.RowHeadersVisible = false;
                displayDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                displayDGV.Columns[fieldNameSought].FillWeight = fieldNameWidth;
                displayDGV.Columns[displayFieldName].FillWeight = 400;
                // The height is the header plus 132 pixels, whatever the row count.
                displayDGV.Height = displayDGV.ColumnHeadersHeight + 132; 
                displayDGV.Columns[fieldNameSought].HeaderText = fieldNameSoughtAKA;

                // The count comes from the global result table set above. For example, three rows
                // give the header "<AKA>  -  3 Records Found", and one row gives "1 Record Found".
                int record_count = 0;
                if (Helper.id_number.dtSearchedResults != null && Helper.id_number.dtSearchedResults.Rows.Count > 0)
                {
                    record_count = Helper.id_number.dtSearchedResults.Rows.Count;
                }

                displayDGV.Columns[displayFieldName].HeaderText = displayFieldNameAKA + "  -  " + record_count.ToString() + " Record" + ((record_count == 1) ? "" : "s") + " Found";

                displayDGV.Columns[fieldNameSought].DisplayIndex = 0;
                displayDGV.Columns[displayFieldName].DisplayIndex = 1;

                displayDGV.Width = 880;
                displayDGV.BringToFront();

                List<TextBox> parent_textboxes = id.affected_textboxes;

                List<Control> parent_controls = new List<Control>();

                // Built only on the first call that finds affected_controls null. After that,
                // later changes to affected_textboxes are not picked up.
                if (id.affected_controls == null)
                {
                    foreach (TextBox tb in parent_textboxes)
                    {
                        parent_controls.Add(tb);
                    }
                    id.affected_controls = parent_controls;
                }

                parent_controls = id.affected_controls;

                // The grid is shown only if at least one affected control currently contains
                // focus; both branches assign that result.
                bool contains_focus = false;
                foreach (Control cntrl in parent_controls)
                {
                    if (cntrl.ContainsFocus)
                    {
                        contains_focus = true;
                    }
                }
               
                if (!contains_focus)
                {
                    displayDGV.Visible = contains_focus;
                }
                else
                {
                    displayDGV.Visible = contains_focus;
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns an empty string without reading ID.
        /// </summary>
        public static string searchResultsValue(id_directory ID)
        {
            return "";
        }

        /// <summary>
        /// For fields other than BrName, this clears and hides the grid, shows the label with an
        /// empty address and returns "". For BrName, "UNASSIGNED" (after trimming, in any case) is
        /// returned as is. A bracketed value is resolved through its counter. Any other value is
        /// matched against the earlier results, exact match first, then LIKE.
        /// </summary>
        public static string searchResultsValue(id_directory ID,out string broker_address_to_use )
        {
            string fieldNameSought = ID.fieldNameSought;
            string fieldValueSought = ID.fieldValueSought; //{[001] - info}
            // Matches one or more "[digits] - " or "[digits] | " groups anywhere in the text. For
            // example, "[002] - 12 Main St" becomes "12 Main St".
            string remove_number_prefix = @"(\[([0-9])+\]\s\-\s|\[([0-9])+\]\s\|\s)+";
            string displayFieldName = "BrokerLineAddressInvoice";
            broker_address_to_use = "";
            string return_value = "";
            if (ID.fieldNameSought != "BrName")
            {
                try
                {
                    if (ID.displayDGV != null)
                    {
                        ID.displayDGV.DataSource = null;
                    }
                }
                catch { }

                try
                {
                    if (ID.displayDGV != null)
                    {
                        ID.displayDGV.Visible = false;
                    }
                }
                catch { }

                if (ID.labelBrokerAddress != null)
                {
                    ID.labelBrokerAddress.Text = "Broker Invoice Address:  " + broker_address_to_use;
                }
                return return_value;
            }

            DataTable dataSource = ID.dtSearchedResults;
            if (!string.IsNullOrWhiteSpace(fieldValueSought) || dataSource != null)
            {
                    if (fieldValueSought.ToUpper().Trim() == "UNASSIGNED")
                    {
                        return_value = "UNASSIGNED";
                    }
                    else if (fieldValueSought.Contains("[") || fieldValueSought.Contains("]"))
                    {
                        // Takes the text between the first '[' and the next ']', or to the end if
                        // there is no ']'. For example, "[003] - Acme" gives "003".
                        string afterBracket = fieldValueSought.Substring(fieldValueSought.IndexOf('[') + 1).Trim();
                        int endIndex = -10;
                        if (afterBracket.Contains("]"))
                        {
                            endIndex = afterBracket.IndexOf(']');
                        }
                        else
                        {
                            endIndex = afterBracket.Length;
                        }

                        string value_to_use_now = afterBracket.Substring(0, endIndex).Trim();
                        // This is the table bound by searchResults, with its display column
                        // already carrying the counter prefixes.
                        DataTable dtSource = ID.displayDGV.DataSource as DataTable;

                        if (!string.IsNullOrWhiteSpace(value_to_use_now))
                        {
                           // Overwriting fieldValueSought makes both filter properties below
                           // search for the counter text.
                           ID.fieldValueSought = value_to_use_now;
                           DataTable exactMatches = new DataView(ID.dtSource, ID.rowFilterStringEquals, "", DataViewRowState.CurrentRows).ToTable(); 
                           DataTable likeMatches = new DataView(ID.dtSource, ID.rowFilterString, "", DataViewRowState.CurrentRows).ToTable();
                           DataTable dtToUseNow = new DataTable();
                           foreach (DataColumn dc in dtSource.Columns)
                           {
                               // A column is treated as prefixed when its first row starts with
                               // '[' and contains ']'. In each such column, the first row starting
                               // with "[003]" supplies the key value and the address with its
                               // prefix removed. A later prefixed column overwrites an earlier
                               // one.
                               if (dtSource.Rows.Count > 0)
                               {
                                   string rowC0 = dtSource.Rows[0][dc.ColumnName].ToString();
                                   if (rowC0.StartsWith("[") && rowC0.Contains("]"))
                                   {
                                       List<DataRow> drsToUseNow = dtSource.AsEnumerable().Where(a => a[dc.ColumnName].ToString().StartsWith("[" + value_to_use_now + "]")).Select(a => a).ToList();

                                       if (drsToUseNow.Count > 0)
                                       {
                                           return_value = drsToUseNow[0][fieldNameSought].ToString();
                                           broker_address_to_use = drsToUseNow[0][dc.ColumnName].ToString().Replace("[" + value_to_use_now + "] - ", "").Trim();
                                       }
                                   }
                               }
                           }

                            // If no prefixed row was found, the first exact match in dtSource is
                            // used, then the first LIKE match, reading the address from
                            // BrokerLineAddressInvoice.
                            if (string.IsNullOrWhiteSpace(return_value))
                            {
                                if (exactMatches.Rows.Count > 0)
                                {                                    
                                    return_value = exactMatches.Rows[0][fieldNameSought].ToString();
                                    broker_address_to_use = exactMatches.Rows[0][displayFieldName].ToString().Replace("[" + value_to_use_now + "] - ", "").Trim();

                                }
                                else if (likeMatches.Rows.Count > 0)
                                {
                                    return_value = likeMatches.Rows[0][fieldNameSought].ToString();
                                    broker_address_to_use = likeMatches.Rows[0][displayFieldName].ToString().Replace("[" + value_to_use_now + "] - ", "").Trim();
                                }
                            }

                        }
                    }
                    else
                    {
                        if (dataSource != null)
                        {
                            if (dataSource.Columns.Count > 0)
                            {
                                if (dataSource.Columns.Contains(fieldNameSought))
                                {
                                    // DataTable.Select uses the same filter syntax as the DataView
                                    // above, applied here to the earlier result table.
                                    DataRow[] exactRows = dataSource.Select(ID.rowFilterStringEquals);
                                    DataRow[] likeRows = dataSource.Select(ID.rowFilterString);
                                    if (exactRows.Count() > 0)
                                    {
                                        return_value = exactRows[0][fieldNameSought].ToString();
                                        broker_address_to_use = Regex.Replace(exactRows[0][displayFieldName].ToString(), remove_number_prefix, "").Trim();
                                    }
                                    else if (likeRows.Count() > 0)
                                    {
                                        return_value = likeRows[0][fieldNameSought].ToString();
                                        broker_address_to_use = Regex.Replace(likeRows[0][displayFieldName].ToString(), remove_number_prefix, "").Trim();
                                    }
                                }
                            }
                        }
                    }
                
            }
            // A grid that is visible but not focused is given focus and has its selection cleared,
            // so no row stays highlighted.
            if (!ID.displayDGV.ContainsFocus && ID.displayDGV.Visible)
            {
              
                if (!ID.displayDGV.ContainsFocus)
                {
                    try
                    {
                        ID.displayDGV.Focus();
                    }
                    catch { }
                }

                try
                {
                    if (ID.displayDGV != null)
                    {
                        ID.displayDGV.ClearSelection();
                    }
                }
                catch { }
               
            }
            // The label shows the prefix text followed by the resolved address, which is empty
            // when nothing matched.
            if (ID.labelBrokerAddress != null)
            {
                ID.labelBrokerAddress.Text = "Broker Invoice Address:  " + broker_address_to_use;
            }
            return return_value; 
           
        }
    }

}
