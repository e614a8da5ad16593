using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExcelDataReader;

namespace ELNEBEX.BusinessLogic.read_documents
{
    public class readExcelAndCSV
    {
        private DataSet result = null;
        public static List<string> fuelCardHeadersFor_TCS = "Date|Card/Unit|Driver|Truckstop|Product|Quantity|Amount|Discount|Fee|Total".Split('|').ToList();
        public static List<string> fuelCardHeadersFor_TCS_Formatted = "Date|Time|Card|Unit|Driver|Truckstop|LocationCity|LocationState|Product|Quantity|Amount|Discount|Fee|Total".Split('|').ToList();
        public static System.Data.DataTable readThisExcelToDGV(string xlsxFile, string dataSet_tableOrSheetName = "")
        {
            System.Data.DataTable dt_files = new System.Data.DataTable();
            resultt = "Success 1";

            string file_extension = Path.GetExtension(xlsxFile).ToLower();

            if (file_extension.Contains(".xls"))
            {
                //File is xls or xlsx...
                try
                {
                    using (var stream = System.IO.File.Open(xlsxFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        IExcelDataReader excelReader;

                        if (file_extension == ".xls")
                        {
                            excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                        }
                        else if (file_extension == ".xlsx")
                        {
                            excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
                        }
                        else
                        {
                            excelReader = null;
                        }

                        using (stream)
                        using (var reader = excelReader)
                        {
                            var dataset = reader.AsDataSet();
                            if (dataSet_tableOrSheetName != "" && dataset.Tables.Count > 1)
                            {
                                dt_files = dataset.Tables[dataSet_tableOrSheetName];
                            }
                            else
                            {
                                dt_files = dataset.Tables[0];
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    resultt = "Fail";
                    Helper.errorReadingFile = "File may be open, please close it before you proceed...\n\n" +
                        "If the file was already closed, consider opening the file and changing the file name";
                }
            }

            if (dt_files == null || dt_files.Rows.Count < 1)
            {
                try
                {
                    string csv_connection_string = @"Driver={Microsoft Text Driver (*.txt; *.csv)};" + "Dbq=" + Path.GetDirectoryName(Path.GetFullPath(xlsxFile)) + ";Extensions=csv,txt";

                    using (OdbcConnection odbc_csv_connection = new OdbcConnection(csv_connection_string))
                    {
                        using (OdbcDataAdapter adapter = new OdbcDataAdapter("Select * from [" + Path.GetFileName(xlsxFile) + "]", odbc_csv_connection))
                        {
                            adapter.Fill(dt_files);
                        }
                    }

                    resultt = "Success 2";
                }
                catch (Exception exc)
                {
                    string error = exc.Message;
                    resultt = "Fail";
                }
            }

            return dt_files;
        }

        public static System.Data.DataTable ImportCSV(string fullPath, string[] sepString)
        {
            System.Data.DataTable dt_files = new System.Data.DataTable();

            try
            {
                using (var reader = new StreamReader(fullPath))
                {
                    string[] headers = reader.ReadLine().Replace("\"", "").Split(sepString, StringSplitOptions.None);
                    int headerCount;

                    foreach (var item in headers)
                    {
                        dt_files.Columns.Add(item);
                    }

                    string line;

                    headerCount = headers.Count();

                    line = reader.ReadLine()?.Replace("\"", "");

                    while ( line != null )
                    {
                        string[] row = line.Split(sepString, StringSplitOptions.None);
                        int recordCount = row.Count();

                        if (recordCount < headerCount)
                        {
                            while (recordCount < headerCount)
                            {
                                var nextLine = reader.ReadLine();
                                if (nextLine == null)
                                {
                                    break;
                                }
                                line += nextLine.Replace("\"", "");
                                recordCount = line.Split(sepString, StringSplitOptions.None).Count();
                            }
                            //in case we had to append the following lines from the source...
                            row = line.Split(sepString, StringSplitOptions.None);
                        }

                        if (recordCount > headerCount)
                        {
                            line = reader.ReadLine().Replace("\"", "");
                        }
                        else
                        {
                            //Adding values on the right columns...
                            dt_files.Rows.Add(row);

                            try
                            {
                                line = reader.ReadLine().Replace("\"", "");
                            }
                            catch
                            {
                                line = null;
                            }
                        }
                    }

                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                Helper.errorReadingFile = "File may be open, please close it before you proceed... " + error;
            }

            return dt_files;
        }

        public static System.Data.DataTable ImportTSV(string fullPath)
        {
            System.Data.DataTable dt_files = new System.Data.DataTable();

            try
            {
                string[] lines = System.IO.File.ReadAllLines(fullPath);

                for (int i = 0; i < lines[0].Split('\t').Length; i++)
                { dt_files.Columns.Add(string.Format("Data{0}", i), typeof(string)); }

                for (int i = 0; i < lines.Length; i++)
                {
                    string[] rowData = lines[i].Split('\t');
                    dt_files.Rows.Add(rowData);
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                Helper.errorReadingFile = "File may be open, please close it before you proceed... " + error;
            }

            return dt_files;
        }

        public static string resultt = "";
        public static bool ifTCS = false;
        public static string TCS_Fuel_Card_File_To_Read_Adjustment(string fileToRead)
        {
            string origFile = fileToRead;
            ifTCS = false;

            if (File.Exists(fileToRead) && new FileInfo(fileToRead).Extension.ToLower().Contains("csv"))
            {
                string[] existing_info = File.ReadAllLines(fileToRead);

                if (existing_info.Length < 1)
                {
                    return fileToRead;
                }

                if (existing_info[0].Split(',').Length == fuelCardHeadersFor_TCS.Count) //TCS has 10 columns...
                {
                    int headerFoundCount = 0;
                    string[] keyHeadersOrder = existing_info[0].Split(',');
                    for (int i = 0; i < keyHeadersOrder.Length; i++)
                    {
                        if (keyHeadersOrder[i] == fuelCardHeadersFor_TCS[i]) headerFoundCount++;
                    }

                    if (headerFoundCount == keyHeadersOrder.Length) //! = The 10 Expected headers...
                    {
                        ifTCS = true;

                        string cur_yr = string.Format("/{0}", DateTime.Today.Year), prev_yr = string.Format("/{0}", DateTime.Today.AddYears(-1).Year), new_cur_yr = string.Format("/xxx{0}", DateTime.Today.Year), new_prev_yr = string.Format("/xxx{0}", DateTime.Today.AddYears(-1).Year);
                        string txt_core = File.ReadAllText(fileToRead).Replace(cur_yr, new_cur_yr);
                        txt_core = txt_core.Replace(prev_yr, new_prev_yr);
                        string fileToRead_b = fileToRead.Replace(".csv", "Frm.csv");
                        File.WriteAllText(fileToRead_b, txt_core);
                        origFile = fileToRead_b;
                    }
                }
            }
            return origFile;
        }

        public static System.Data.DataTable TCS_Fuel_Card_DataTable_Adjustment(System.Data.DataTable dt_fuel)
        {
            if (ifTCS)
            {
                ifTCS = false;
                List<string> numericColumns = "Quantity|Amount|Discount|Fee|Total".Split('|').ToList();
                System.Data.DataTable tcs_fuel = new System.Data.DataTable();

                foreach (string item in fuelCardHeadersFor_TCS_Formatted) { if (numericColumns.Contains(item)) { tcs_fuel.Columns.Add(item, typeof(double)); } else { tcs_fuel.Columns.Add(item, typeof(string)); } }
                var dt_t = dt_fuel.Copy();

                for (int i = 0; i < dt_t.Rows.Count - 1; i++)
                {
                    //we need to match pairs, it should start with the service row...
                    //therefore we start looking for the m/yyyy in the first pair of rows. 
                    if (i + 1 <= dt_t.Rows.Count - 1 && dt_t.Rows[i + 1]["Date"].ToString().ToLower().Contains("m"))
                    {
                        string trucksTop = dt_t.Rows[i + 1]["Truckstop"].ToString(), loc_city = "", loc_state = ""; string[] truckTops = trucksTop.Split(',');
                        string product = dt_t.Rows[i + 1]["Product"].ToString();

                        double Quantity = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i]["Quantity"].ToString()) ? "0" : dt_t.Rows[i]["Quantity"].ToString());
                        double Quantity2 = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i + 1]["Quantity"].ToString()) ? "0" : dt_t.Rows[i + 1]["Quantity"].ToString());
                        double Amount = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i]["Amount"].ToString()) ? "0" : dt_t.Rows[i]["Amount"].ToString());
                        double Amount2 = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i + 1]["Amount"].ToString()) ? "0" : dt_t.Rows[i + 1]["Amount"].ToString());
                        double Discount = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i]["Discount"].ToString()) ? "0" : dt_t.Rows[i]["Discount"].ToString());
                        double Discount2 = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i + 1]["Discount"].ToString()) ? "0" : dt_t.Rows[i + 1]["Discount"].ToString());
                        double Fee = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i]["Fee"].ToString()) ? "0" : dt_t.Rows[i]["Fee"].ToString());
                        double Fee2 = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i + 1]["Fee"].ToString()) ? "0" : dt_t.Rows[i + 1]["Fee"].ToString());
                        double Total = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i]["Total"].ToString()) ? "0" : dt_t.Rows[i]["Total"].ToString());
                        double Total2 = double.Parse(string.IsNullOrWhiteSpace(dt_t.Rows[i + 1]["Total"].ToString()) ? "0" : dt_t.Rows[i + 1]["Total"].ToString());

                        if (truckTops.Length > 1)
                        {
                            loc_city = truckTops[0].Trim();
                            loc_state = truckTops[1].Trim();
                        }

                        tcs_fuel.Rows.Add(dt_t.Rows[i]["Date"].ToString().Replace("xxx", ""),
                            formats.format.timeFormat_to_db(dt_t.Rows[i + 1]["Date"].ToString()),
                            dt_t.Rows[i]["Card/Unit"].ToString(),
                            dt_t.Rows[i + 1]["Card/Unit"].ToString(),
                            dt_t.Rows[i]["Driver"].ToString(),
                            dt_t.Rows[i]["Truckstop"].ToString(),
                            loc_city,
                            loc_state,
                            dt_t.Rows[i]["Product"].ToString(),
                            Quantity, Amount, Discount, Fee, Total);

                        if (!string.IsNullOrWhiteSpace(product))
                        {
                            tcs_fuel.Rows.Add(dt_t.Rows[i]["Date"].ToString().Replace("xxx", ""),
                            formats.format.timeFormat_to_db(dt_t.Rows[i + 1]["Date"].ToString()),
                            dt_t.Rows[i]["Card/Unit"].ToString(),
                            dt_t.Rows[i + 1]["Card/Unit"].ToString(),
                            dt_t.Rows[i]["Driver"].ToString(),
                            dt_t.Rows[i]["Truckstop"].ToString(),
                            loc_city,
                            loc_state,
                            dt_t.Rows[i + 1]["Product"].ToString(),
                            Quantity2, Amount2, Discount2, Fee2, Total2);
                        }
                    }
                }

                tcs_fuel.Columns.Add("Total_Sum", typeof(double), "Amount - Discount + Fee");

                return tcs_fuel;
            }
            else
            {
                return dt_fuel;
            }
        }

        private static string sqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        public static System.Data.DataTable readDataToTable(string read_ExcelOrCSV_Or_Text_Data_File_ToTable = "", string dataSet_tableOrSheetName = "", bool justGetRawTable = false, string fileDialogTitle = "Select Data Source File")
        {
            Helper.errorReadingFile = "";
            System.Data.DataTable dt_files = new System.Data.DataTable();

            //** read excel files into data table...
            string originalFileName = read_ExcelOrCSV_Or_Text_Data_File_ToTable;

            if (read_ExcelOrCSV_Or_Text_Data_File_ToTable == "")
            {
                using (OpenFileDialog _ofd = new OpenFileDialog())
                {
                    _ofd.Filter = "Files XLSX,CSV,TSV,TXT (*.xls;*.xlsx;*.csv;*.tsv;*.txt)|*.xls;*.xlsx;*.csv;*.tsv;*.txt";
                    _ofd.Title = fileDialogTitle;

                    if (_ofd.ShowDialog() == DialogResult.OK)
                    {
                        read_ExcelOrCSV_Or_Text_Data_File_ToTable = _ofd.FileName;
                        originalFileName = read_ExcelOrCSV_Or_Text_Data_File_ToTable;
                    }
                    else
                    {
                        Helper.errorReadingFile = "No file was selected";
                    }
                }
            }

            int limitedLength = 30;
            if (read_ExcelOrCSV_Or_Text_Data_File_ToTable.Length > limitedLength || read_ExcelOrCSV_Or_Text_Data_File_ToTable.Contains("'"))
            {
                string fileNameOnly = new FileInfo(read_ExcelOrCSV_Or_Text_Data_File_ToTable).Name;
                string newName = DateTime.Now.Ticks.ToString() + new FileInfo(read_ExcelOrCSV_Or_Text_Data_File_ToTable).Extension; ;
                string newFullPath = read_ExcelOrCSV_Or_Text_Data_File_ToTable.Replace(fileNameOnly, newName);
                System.IO.File.Copy(read_ExcelOrCSV_Or_Text_Data_File_ToTable, newFullPath);
                read_ExcelOrCSV_Or_Text_Data_File_ToTable = newFullPath;
            }

            read_ExcelOrCSV_Or_Text_Data_File_ToTable = readExcelAndCSV.TCS_Fuel_Card_File_To_Read_Adjustment(read_ExcelOrCSV_Or_Text_Data_File_ToTable);

            if (System.IO.File.Exists(originalFileName))
            {
                var task = Task.Factory.StartNew(() => {
                    string prefixForTelraTec = string.Format("{1}-U-{0}-{2}", Helper.ip_address.Replace(":", "."), Helper.carrier.Item1, Helper.local_ip_address.Replace(":", "."));
                    prefixForTelraTec += "-" + new FileInfo(originalFileName).Name;

                    Files.Files.uploadFile(new Files.Files.file_info() { full_path_source = originalFileName, doc_Name = prefixForTelraTec }, Files.Files.file_server);

                    updateData.updateQRY(string.Format("INSERT IGNORE INTO tblMoveDocs (MoveDocsID,docName,docSubmissionTime,submittedBy)" +
                        " VALUES(NULL,'{0}','{1:yyyy-MM-dd HH:mm:ss}', '{2}')", sqlText(prefixForTelraTec), DateTime.Now, sqlText(time.getUserName())));
                });
            }

            if (System.IO.File.Exists(read_ExcelOrCSV_Or_Text_Data_File_ToTable))
            {
                if (new FileInfo(read_ExcelOrCSV_Or_Text_Data_File_ToTable).Extension.ToLower().Contains("tsv"))
                {
                    dt_files = ImportTSV(read_ExcelOrCSV_Or_Text_Data_File_ToTable);
                }
                else
                {
                    dt_files = readThisExcelToDGV(read_ExcelOrCSV_Or_Text_Data_File_ToTable, dataSet_tableOrSheetName);
                }
            }

            if (Helper.errorReadingFile != "")
            {
                frmErrorMessage f = new frmErrorMessage();
                f.ShowDialog();
                return dt_files;
            }

            if (dt_files == null || dt_files.Rows.Count < 1)
            {
                //Try importing as csv file...
                dt_files = ImportCSV(read_ExcelOrCSV_Or_Text_Data_File_ToTable, new string[] { "," });

                if (Helper.errorReadingFile != "")
                {
                    frmErrorMessage f = new frmErrorMessage();
                    f.ShowDialog();
                    return dt_files;
                }

                if (dt_files == null || dt_files.Rows.Count < 1)
                {
                    //Try importing as tsv file...
                    dt_files = ImportCSV(read_ExcelOrCSV_Or_Text_Data_File_ToTable, new string[] { "\t" });

                    if (dt_files == null || dt_files.Rows.Count < 1)
                    {
                        //Try importing as pipe file...
                        dt_files = ImportCSV(read_ExcelOrCSV_Or_Text_Data_File_ToTable, new string[] { "|" });
                    }
                }
            }


            //** Jump to the first row with good data for display...
            //** (for instances where the first rows are bad data or blank)
            if (justGetRawTable)
            {
                return dt_files;
            }

            if (dt_files != null && dt_files.Columns.Count > 1 && dt_files.Columns[0].ColumnName.ToLower().Contains("column"))
            {
                var tbl = dt_files.Clone();
                int headerIndex = -1;
                var columns = new List<string>();

                for (int i = 0; i < dt_files.Rows.Count; i++)
                {
                    columns = new List<string>();
                    var unNamedHeaders = new List<string>();
                    if (headerIndex < 0)
                    {
                        int unnamedIndex = 1;
                        foreach (DataColumn dcTbl in tbl.Columns)
                        {
                            if (!string.IsNullOrWhiteSpace(dt_files.Rows[i][dcTbl.ColumnName].ToString()))
                            {
                                unNamedHeaders.Add(dt_files.Rows[i][dcTbl.ColumnName].ToString());
                                columns.Add(dt_files.Rows[i][dcTbl.ColumnName].ToString());
                            }
                            else
                            {
                                unNamedHeaders.Add($"UnNamedColumn{unnamedIndex}");
                                unnamedIndex++;
                            }
                        }

                        if (columns.Count == dt_files.Columns.Count)
                        {
                            headerIndex = i;
                        }
                    }

                    if (headerIndex <= i && headerIndex > -1)
                    {
                        if (i == headerIndex)
                        {
                            foreach (System.Data.DataColumn dc in tbl.Columns)
                            {
                                try
                                {
                                    dc.ColumnName = !string.IsNullOrWhiteSpace(dt_files.Rows[headerIndex][dc.ColumnName].ToString()) ? dt_files.Rows[headerIndex][dc.ColumnName].ToString() : dc.ColumnName;
                                }
                                catch { }
                            }

                            foreach (System.Data.DataColumn dc in dt_files.Columns)
                            {
                                try
                                {
                                    dc.ColumnName = !string.IsNullOrWhiteSpace(dt_files.Rows[headerIndex][dc.ColumnName].ToString()) ? dt_files.Rows[headerIndex][dc.ColumnName].ToString() : dc.ColumnName;
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            var dr = tbl.NewRow();

                            foreach (DataColumn dcTbl in dt_files.Columns)
                            {
                                try
                                {
                                    dr[dcTbl.ColumnName] = dt_files.Rows[i][dcTbl.ColumnName].ToString();
                                }
                                catch { }
                            }

                            tbl.Rows.Add(dr);
                        }
                    }
                }

                dt_files = tbl;
            }

            dt_files = readExcelAndCSV.TCS_Fuel_Card_DataTable_Adjustment(dt_files);

            return dt_files;
        }

        public static DateTime toDateTime(string _date_time)
        {
            DateTime parsedTime;
            DateTime.TryParse(_date_time, out parsedTime);

            if (parsedTime.ToString("yyyy-MM-dd") == "0001-01-01")
            {
                if (!string.IsNullOrWhiteSpace(_date_time))
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(_date_time, @"[0-9]{1,2}/[0-9]{1,2}/[0-9]{2,4}"))
                    {
                        try
                        {
                            string[] ch_dt = _date_time.Split('/');//5/10/2023   1:14:00 PM
                            DateTime.TryParse($"{ch_dt[1]}/{ch_dt[0]}/{ch_dt[2]}", out parsedTime);
                        }
                        catch
                        {

                        }
                    }
                }
            }

            return parsedTime;
        }

        public static string timeFormat_to_display(string time_string)
        {
            return toDateTime(time_string).ToString("hh:mm tt");
        }

        public static string timeFormat_to_db(string time_string)
        {
            return toDateTime(time_string).ToString("HH:mm:ss");
        }

        public static System.Data.DataTable ReadSpreadSheet(string read_ExcelOrCSV_Or_Text_Data_File_ToTable = "", string dataSet_tableOrSheetName = "", string fileDialogTitle = "Select Data Source File")
        {
            System.Data.DataTable dt_files = new System.Data.DataTable();

            //** read excel files into data table...
            dt_files = readDataToTable(read_ExcelOrCSV_Or_Text_Data_File_ToTable, dataSet_tableOrSheetName, true, fileDialogTitle);

            return DataReaderModel.LoadDataExcelFile(null, null, dt_files);
        }

        public class DataReaderModel
        {
            public String Column101 { get; set; }

            public String Column102 { get; set; }

            public String Column103 { get; set; }

            public String Column104 { get; set; }

            public String Column105 { get; set; }

            public String Column106 { get; set; }

            public String Column107 { get; set; }

            public String Column108 { get; set; }

            public String Column109 { get; set; }

            public String Column110 { get; set; }

            public String Column111 { get; set; }

            public String Column112 { get; set; }

            public String Column113 { get; set; }

            public String Column114 { get; set; }

            public String Column115 { get; set; }

            public String Column116 { get; set; }

            public String Column117 { get; set; }

            public String Column118 { get; set; }

            public String Column119 { get; set; }

            public String Column120 { get; set; }

            public String Column121 { get; set; }

            public String Column122 { get; set; }

            public String Column123 { get; set; }

            public String Column124 { get; set; }

            public String Column125 { get; set; }

            public String Column126 { get; set; }

            public String Column127 { get; set; }

            public String Column128 { get; set; }

            public String Column129 { get; set; }

            public String Column130 { get; set; }

            public String Column131 { get; set; }

            public String Column132 { get; set; }

            public String Column133 { get; set; }

            public String Column134 { get; set; }

            public String Column135 { get; set; }

            public String Column136 { get; set; }

            public String Column137 { get; set; }

            public String Column138 { get; set; }

            public String Column139 { get; set; }

            public String Column140 { get; set; }

            public String Column141 { get; set; }

            public String Column142 { get; set; }

            public String Column143 { get; set; }

            public String Column144 { get; set; }

            public String Column145 { get; set; }

            public String Column146 { get; set; }

            public String Column147 { get; set; }

            public String Column148 { get; set; }

            public String Column149 { get; set; }

            public String Column150 { get; set; }

            public String Column151 { get; set; }

            public String Column152 { get; set; }

            public String Column153 { get; set; }

            public String Column154 { get; set; }

            public String Column155 { get; set; }

            public String Column156 { get; set; }

            public String Column157 { get; set; }

            public String Column158 { get; set; }

            public String Column159 { get; set; }

            public String Column160 { get; set; }

            public String Column161 { get; set; }

            public String lastColumnWithValidData
            {
                get
                {
                    string _last = "Column101";

                    for (int i = 161; i >= 101; i--) //"Column161"
                    {
                        string val_ = $"{this[$"Column{i}"]}";

                        if (!string.IsNullOrWhiteSpace(val_))
                        {
                            _last = $"Column{i}";
                            lastColumnWithValidDataIndex = i - 101;
                            i = 100;
                        }
                    }

                    return _last;
                }
            }

            public int lastColumnWithValidDataIndex { get; set; }

            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }

            //MAIN WORKER OF FILE READIN...
            public static DataTable LoadDataExcelFile(List<DataReaderModel> _data, FileInfo file, DataTable dtRawData = null)
            {
                if (file != null)
                {
                    if (!file.Directory.Exists)
                    {
                        file.Directory.Create();
                    }

                    if (!file.Exists)
                    {
                        return new DataTable();
                    }
                }

                var dt = new DataTable();
                var data = new List<DataReaderModel>();
                int emptyRecordCount = 0;
                int _cells = 60;
               
                int _rows = 20000, emptyAllowed = 10, maxLevel = 7;




                DataTable dt_sample = new DataTable();

                //These are the lists as we have them...
                if (_data != null && _data.Count > 0)
                {
                    data = _data;
                }
                else
                {
                    if (dtRawData != null && dtRawData.Rows.Count > 0)
                    {
                        dt_sample = dtRawData;
                    }
                    else
                    {
                        if (file != null && file.Exists)
                        {
                            dt_sample = readDataToTable(file.FullName, justGetRawTable: true);
                        }
                        else
                        {
                            return dt; //! No file to process...
                        }
                    }

                    _cells = dt_sample.Columns.Count;
                    _rows = dt_sample.Rows.Count;
                }

                if (data.Count < 1)
                {
                    for (var row = 0; row < _rows; row++)
                    {
                        DataReaderModel dataRow = new DataReaderModel();
                        //Spreadsheet: to DataTable
                        if (!string.IsNullOrWhiteSpace(dt_sample?.Rows?[row][0]?.ToString()) || (dt_sample.Columns.Count > 1 && !string.IsNullOrWhiteSpace(dt_sample?.Rows?[row][1]?.ToString())))
                        {
                            //It could contain just one column of data, so we check for more
                            //to ensure we are not just reading the header and not the worksheet...
                            for (var col = 0; col < _cells; col++)
                            {
                                if (dt_sample != null)
                                {
                                    if (dt_sample.Rows?[row][col]?.ToString() != null)
                                    {
                                        if (("Column" + (col + 1 + 100)) != "Column162")
                                        {
                                            dataRow[("Column" + (col + 1 + 100))] = (dt_sample?.Rows?[row][col]?.ToString());
                                        }
                                        else
                                        {
                                            col = _cells;
                                        }
                                    }
                                }
                            }

                            emptyRecordCount = 0;
                            data.Add(dataRow);
                        }
                        else
                        {
                            emptyRecordCount += 1;
                        }

                        //Stop reading empty rows...
                        if (emptyRecordCount > emptyAllowed)
                        {
                            row = _rows + 1;
                        }
                    }
                }


                List<int> lastColumns = data.Where(a => a != null && !string.IsNullOrWhiteSpace(a.lastColumnWithValidData)).Where(a => int.TryParse(a.lastColumnWithValidDataIndex.ToString(), out int r)).Select(a => a.lastColumnWithValidDataIndex).ToList();
                int mostColumns = 0;

                foreach (int _last_col in lastColumns)
                {
                    if (_last_col > mostColumns) { mostColumns = _last_col; }
                }

                //("DropMe"): This might screw up dynamic headers...
                var dropRow = data.Where(lst => lst.lastColumnWithValidDataIndex == mostColumns).FirstOrDefault();
                var columnNames = dtRawData.Columns.Cast<System.Data.DataColumn>().Where(dc => System.Text.RegularExpressions.Regex.IsMatch(dc.ColumnName.ToLower(), "(column|Column)+[0-9]{1,}")).Select(dc => dc.ColumnName).ToList();

                if (dropRow != null && columnNames.Count > 0)
                {
                    for (var i = 0; i <= mostColumns; i++)
                    {
                        var col = dropRow[$"Column{i + 101}"] != null ? dropRow[$"Column{i + 101}"].ToString() : $"Column{i + 1}";
                        dt.Columns.Add(col ?? "", typeof(string));
                    }

                    List<object> row = new List<object>();

                    //** We had the ColumnName, we now have to return those rows
                    //** that are similar to the columns we have returned..
                    foreach (var drs in data)
                    {
                        row = new List<object>();
                        if (!(drs == dropRow))
                        {
                            for (var i = 0; i <= mostColumns; i++)
                            {
                                var val = drs[$"Column{i + 101}"] != null ? drs[$"Column{i + 101}"].ToString() : "";
                                row.Add(val ?? "");
                            }

                            int blankRun = 0, longestBlankRun = 0;

                            foreach (object rw in row) { if (string.IsNullOrWhiteSpace(((string)rw))) { blankRun += 1; } else { blankRun = 0; } if (blankRun > longestBlankRun) { longestBlankRun = blankRun; } }
                            if (longestBlankRun <= maxLevel) { dt.Rows.Add(row.ToArray()); }
                        }
                    }
                }
                else
                {
                    dt = dtRawData;
                }

                return dt;
            }
        }
    }
}
