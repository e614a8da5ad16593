using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// This class holds all the fields needed to help perform simple indexing operations
/// The purpose of the indexing exersize is to help consolidate all the data from 
/// import files of drastically different lengths
/// </summary>
namespace ELNEBEX.BusinessLogic.read_documents
{
    /// <summary>
    /// Each ColumnNNN slot holds one source cell, with source column index c going to Column(c +
    /// 101), so Column101 to Column161 cover at most 61 source columns.
    /// </summary>
    public class DataReaderModel
    {
        public static System.Data.DataTable ExcelReadOutputTable = new System.Data.DataTable();

        public string Column101 { get; set; } = null;
        public string Column102 { get; set; } = null;
        public string Column103 { get; set; } = null;
        public string Column104 { get; set; } = null;
        public string Column105 { get; set; } = null;
        public string Column106 { get; set; } = null;
        public string Column107 { get; set; } = null;
        public string Column108 { get; set; } = null;
        public string Column109 { get; set; } = null;
        public string Column110 { get; set; } = null;
        public string Column111 { get; set; } = null;
        public string Column112 { get; set; } = null;
        public string Column113 { get; set; } = null;
        public string Column114 { get; set; } = null;
        public string Column115 { get; set; } = null;
        public string Column116 { get; set; } = null;
        public string Column117 { get; set; } = null;
        public string Column118 { get; set; } = null;
        public string Column119 { get; set; } = null;
        public string Column120 { get; set; } = null;
        public string Column121 { get; set; } = null;
        public string Column122 { get; set; } = null;
        public string Column123 { get; set; } = null;
        public string Column124 { get; set; } = null;
        public string Column125 { get; set; } = null;
        public string Column126 { get; set; } = null;
        public string Column127 { get; set; } = null;
        public string Column128 { get; set; } = null;
        public string Column129 { get; set; } = null;
        public string Column130 { get; set; } = null;
        public string Column131 { get; set; } = null;
        public string Column132 { get; set; } = null;
        public string Column133 { get; set; } = null;
        public string Column134 { get; set; } = null;
        public string Column135 { get; set; } = null;
        public string Column136 { get; set; } = null;
        public string Column137 { get; set; } = null;
        public string Column138 { get; set; } = null;
        public string Column139 { get; set; } = null;
        public string Column140 { get; set; } = null;
        public string Column141 { get; set; } = null;
        public string Column142 { get; set; } = null;
        public string Column143 { get; set; } = null;
        public string Column144 { get; set; } = null;
        public string Column145 { get; set; } = null;
        public string Column146 { get; set; } = null;
        public string Column147 { get; set; } = null;
        public string Column148 { get; set; } = null;
        public string Column149 { get; set; } = null;
        public string Column150 { get; set; } = null;
        public string Column151 { get; set; } = null;
        public string Column152 { get; set; } = null;
        public string Column153 { get; set; } = null;
        public string Column154 { get; set; } = null;
        public string Column155 { get; set; } = null;
        public string Column156 { get; set; } = null;
        public string Column157 { get; set; } = null;
        public string Column158 { get; set; } = null;
        public string Column159 { get; set; } = null;
        public string Column160 { get; set; } = null;
        public string Column161 { get; set; } = null;

        /// <summary>
        /// This property is used to find the last column that has a valid data value assigned.
        /// It returns the name of that column and stores its zero based position
        /// in lastColumnWithValidDataIndex
        /// </summary>
        public string lastColumnWithValidData
        {
            get 
            {
                //sheet started at 101 once we built this, so this needs to start from 161 and work its way down and as it's going, house count
                string propVal = "Column101";
                // Scans from the right so the first filled slot found is the last one. For
                // example, if Column105 is the rightmost filled slot, the index is 4. If every
                // slot is blank, "Column101" is returned and the index keeps its earlier value (0
                // for a new model).
                for (int i = 161; i >= 101; i--)
                {
                    // A null slot interpolates to an empty string, so null and whitespace both
                    // count as blank.
                    if (!string.IsNullOrWhiteSpace($"{this[$"Column{i}"]}"))
                    {
                        propVal = $"Column{i}";
                        lastColumnWithValidDataIndex = (i - 101);
                        // Setting i below 101 ends the loop at the first hit.
                        i = 100;
                    }
                }

                return propVal;
            }
        }

        //zero based index of the last column holding data, set when lastColumnWithValidData is read
        public int lastColumnWithValidDataIndex { get; set; }

        /// <summary>
        /// This property allows you to call the DataReaderModel Object property and specify a string value as a name for lookup
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            // The name must match a property exactly, or GetProperty returns null and the access
            // throws. Assigned values must be strings to fit the ColumnNNN properties.
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        //This function is designed to read an inputted IS (cross referance/ drop line import) of any
        //columns count and put them in a standard table possibly ready to write to a file
        public static async Task LoadDataExcelFile(List<DataReaderModel> _data, System.IO.FileInfo file, System.Data.DataTable dtRawData = null, int maxSkippedColumnsAllowedBeforeBreak = 4)
        {
            if (file != null)
            {
                //check if the path exists
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }
                // A missing file returns before ExcelReadOutputTable is assigned, so the previous
                // table stays in place.
                if (file?.Exists == false)
                {
                    return;
                }
            }

            List<DataReaderModel> thisData = new List<DataReaderModel>();
            int skippedRowAttempts = 0;
            int sourceRowCount = 20000;
            int sourceColumnCount = 60;
            int maxBlankRows = 10;
            System.Data.DataTable rawData = new System.Data.DataTable();

            // A non-empty caller list is used as it is and the row-reading loop below is skipped.
            // Otherwise the source is the supplied table, then the file.
            if (_data?.Count > 0)
            {
                thisData = _data;
            }
            else
            {
                if (dtRawData?.Rows?.Count > 0)
                {
                    rawData = dtRawData;
                }
                else if(file?.Exists == true)
                {
                    rawData = readExcelAndCSV.readDataToTable(file.FullName, "", true, "Select Data Source File");
                }
                // With no source at all, rawData is an empty table, both counts become 0 and
                // nothing is read.
                sourceColumnCount = rawData.Columns.Count;
                sourceRowCount = rawData.Rows.Count;
            }


            if (thisData.Count < 1)
            {
                for (int rows = 0; rows < sourceRowCount; rows++)
                {
                    DataReaderModel thisdataRow = new DataReaderModel();
                    // A row is kept only if its first or second cell has text. A row with data
                    // only from the third column on counts as blank.
                    if (!string.IsNullOrWhiteSpace(rawData?.Rows?[rows][0]?.ToString()) ||
                        (rawData.Columns.Count > 1 && !string.IsNullOrWhiteSpace(rawData?.Rows?[rows][1]?.ToString())))
                    {
                        for (int rc = 0; rc < sourceColumnCount; rc++)
                        {
                            if (rawData?.Rows?[rows][rc]?.ToString() != null)
                            {
                                // Source column 61 (rc = 60) is the last one with a slot. Reaching
                                // rc = 61 ends the copy, so wider rows lose their extra cells.
                                if ($"Column{(rc + 1 + 100)}" != "Column162")
                                {
                                    thisdataRow[$"Column{(rc + 1 + 100)}"] = rawData?.Rows?[rows][rc]?.ToString();
                                }
                                else
                                {
                                    rc = sourceColumnCount;
                                }
                            }
                        }
                        // Only consecutive blank rows count toward the stop limit.
                        skippedRowAttempts = 0;
                        thisData.Add(thisdataRow);
                    }
                    else
                    {
                        skippedRowAttempts++;
                    }
                    //breaking out of the file load once too many blank rows follow each other
                    if (skippedRowAttempts > (maxBlankRows))
                    {
                        rows = sourceRowCount + 1;//go past the max count of rows we counted
                    }
                }
            }

            // Reading lastColumnWithValidData is what sets lastColumnWithValidDataIndex. It must
            // run for every row before the index is used here and below.
            List<int> columnCountArray = thisData.Where(a => a != null && !string.IsNullOrWhiteSpace(a.lastColumnWithValidData)).Where(a => int.TryParse(a.lastColumnWithValidDataIndex.ToString(), out int tempDataParserResults)).Select(a => a.lastColumnWithValidDataIndex).ToList();
            int mostColumns = 0;
            
            //find out the most columns we will need to create
            //for when we duplicate the table to remove columns
            foreach (int columnCount in columnCountArray)
            {
                if (columnCount > mostColumns)
                {
                    mostColumns = columnCount;
                }
            }

            // The header is the first row whose last filled slot is furthest right. For example,
            // with rows ending at index 3, 7 and 7, mostColumns is 7, the first of the two 7s is
            // the header and the table gets 8 columns. An empty list leaves the output table with
            // no columns.
            DataReaderModel thisRowHeader = thisData.Where(lst => lst.lastColumnWithValidDataIndex == mostColumns)?.FirstOrDefault();



            System.Data.DataTable outputTable = new System.Data.DataTable();

            //write the header(This is the row with the most possible columns in it)
            if (thisRowHeader != null)
            {
                //once we have the header column structure /
                // count we can write out the header for our datatable generated rows
                for (int i = 0; i <= mostColumns; i++)
                {
                    // A null header cell falls back to a 1-based name. Header texts must be
                    // distinct, because DataTable rejects duplicate column names.
                    string headerName = thisRowHeader[$"Column{(i + 101)}"] != null
                                        ? thisRowHeader[$"Column{(i + 101)}"].ToString()
                                        : $"Column{(i + 1)}";
                    outputTable.Columns.Add(headerName ?? "", typeof(string));
                }

                List<object> newTableRow = new List<object>();
                foreach (DataReaderModel lst in thisData)
                {
                    newTableRow = new List<object>();
                    // The header row is matched by reference and left out of the data rows.
                    if (lst != thisRowHeader)
                    {
                        for (int i = 0; i <= mostColumns; i++)
                        {
                            var fieldTemp = lst[$"Column{(i + 101)}"] != null
                                                ? lst[$"Column{(i + 101)}"].ToString()
                                                : "";
                            newTableRow.Add(fieldTemp ?? "");
                        }

                        int currentRuns = 0;
                        int longestRuns = 0;

                        // Finds the longest run of blank cells across the full header width,
                        // trailing cells included. For example, with a limit of 4, a row filling
                        // only the first 3 of 10 columns has 7 trailing blanks and is dropped.
                        foreach (var cell in newTableRow)
                        {
                            // Count for emptiness
                            if (string.IsNullOrWhiteSpace((string)cell))
                            {
                                currentRuns++;
                            }
                            else
                            {
                                currentRuns = 0;
                            }

                            if (currentRuns > longestRuns)
                            {
                                longestRuns = currentRuns;
                            }
                        }

                        if (longestRuns <= maxSkippedColumnsAllowedBeforeBreak)
                        {
                            outputTable.Rows.Add(newTableRow.ToArray());
                        }
                    }
                }
            }

            // The static table is replaced whole, so every caller sees only the latest load.
            ExcelReadOutputTable = outputTable;
        }
    }
}
