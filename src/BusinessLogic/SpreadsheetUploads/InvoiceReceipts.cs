/*
 * Turns an uploaded spreadsheet of factor or broker payment receipts into receipt objects, using
 * column mappings read from a database table. Each Get...Receipts method reloads the mappings into
 * the shared BrokerPmts field and picks a file, opening a dialog through GetDataFile when none is
 * passed. It reads the file into the shared RawDataDataTable and RawDataColumnList, then asks
 * TemplateToUseNow for the template whose mapped source fields best match the sheet's headers.
 * Rows are read field by field through ReturnSourceColumnNameAndValue, and only receipts with a
 * positive paid amount are kept. When no template qualifies, NeedsSetup is set and an empty list
 * is returned; when the file is missing or has two columns or fewer, ten receipts built from the
 * loop index are returned instead.
 */
using HtmlAgilityPack;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.read_documents.readExcelAndCSV;


namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class InvoiceReceipts
    {
        /// <summary>
        /// Picks the mapping rows to use for a sheet with the given headers, or returns an empty
        /// list when no template for Dept matches enough of them.
        /// </summary>
        private static List<TemplateSourceRelationship> TemplateToUseNow(List<TemplateSourceRelationship> BrokerPmts, List<string> ColumnList, string Dept, int MinimumNumberOfColumns)
        {
            var countGroupedTemplates = FindDuplicateLinQList(BrokerPmts.Where(a => a.Dept.ToLower() == Dept.ToLower()).Select(a => a.Template).ToArray());

            // Dept is compared case-insensitively through ToLower, but a header must equal
            // SourceField exactly, including case and spaces.
            var factorColumns = BrokerPmts.Where(a => ColumnList.Contains(a.SourceField) && a.Dept.ToLower() == Dept.ToLower()).ToList();

            // These are the distinct template names that have at least one mapped column present
            // in the sheet.
            var colList = factorColumns.GroupBy(vv => vv.Template).Select(g => g.Key).ToList();
            // Any Dept containing "fuel" in any case takes this branch, which returns only the
            // matched rows of a template rather than every row of it.
            if (Dept.ToLower().Contains("fuel"))
            {
                var requiredField = new List<string>() { "Date", "Time", "CardNumber", "VendorName", "VendorCity", "VendorState", "Galons", "Dollars" };
                // Because factorColumns already holds only rows whose SourceField is a header,
                // matchedColumnsCount equals the row count. In effect, this keeps each template
                // with at least MinimumNumberOfColumns matched rows.
                var validTemplates = colList.Select(str => new
                {
                    str,
                    relevantColumns = factorColumns.Where(a => a.Template == str).Select(a => a).ToList()
                }).Where(a => a.relevantColumns.Count >= MinimumNumberOfColumns).Select(a => new
                {
                    a,
                    matchedColumnsCount = a.relevantColumns.Where(b => ColumnList.Contains(b.SourceField)).Count()
                }).Select(a => new
                {
                    a,
                    validColumns = a.matchedColumnsCount == a.a.relevantColumns.Count
                }).Where(a => a.validColumns).Select(a => a.a.a.relevantColumns).ToList();

                var newTemplateNeeded = new List<TemplateSourceRelationship>();
                foreach (var cols in validTemplates)
                {
                    var reqList = new List<bool>();
                    var notEmpty = new List<string>();
                    foreach (var l in ColumnList)
                    {
                        if (cols.Where(a => a.SourceField.Trim() == l.Trim()).Count() > 0)
                        {
                            reqList.Add(true);
                            notEmpty.Add(l);
                        }
                    }
                    var matchedColumns = notEmpty.Where(a => ColumnList.Contains(a)).Count() == notEmpty.Count;
                    var srcFields = cols.SelectMany(factt => requiredField, (factt, req) => new { factt, req }).Where(a => a.factt.TemplateField == a.req).Select(a => a.factt.TemplateField).ToList();
                    // Pairs each matched mapping row with each required ELNEBEX field name and
                    // keeps the rows whose TemplateField is one of them.
                    var srcFieldsRelated = cols.SelectMany(factt => requiredField, (factt, req) => new { factt, req }).Where(a => a.factt.TemplateField == a.req).Select(a => new { src = a.factt.TemplateField, dst = a.factt.SourceField }).ToList();
                    // Requires eight matching rows, one per required name if none is mapped twice.
                    // For example, a template that maps seven of the eight names is skipped.
                    if (matchedColumns && srcFieldsRelated.Count == requiredField.Count)
                    {
                        // A later qualifying template replaces an earlier one, so the last one in
                        // colList order is returned.
                        newTemplateNeeded = cols;
                    }
                }
                return newTemplateNeeded;
            }
            // Counts matched rows per template. A template with only one matched column never
            // appears, because FindDuplicateLinQList keeps only counts above one.
            var minCheck = FindDuplicateLinQList(factorColumns.Select(a => a.Template).ToArray());
            var selectedTemplate = minCheck.OrderByDescending(a => a.Count).FirstOrDefault();

            // The template actually loaded is the one with the most matches that meets the
            // minimum. For example, with scores A=6, B=4 and a minimum of 4, A
            // is returned.
            var theMinimumMostOccurences = minCheck.Where(a => a.Count >= MinimumNumberOfColumns).OrderByDescending(a => a.Count).FirstOrDefault();

            // selectedTemplate is the top count. When it reaches the minimum, the first template
            // in theMinimumMostOccurences is that same one. For example, a top count of 3 against
            // a minimum of 4 returns an empty list, and the caller then asks for setup.
            if (selectedTemplate != null && selectedTemplate.Count >= MinimumNumberOfColumns)
            {
                 // Takes every row of the chosen template from the full list, with no Dept or
                 // header filter. Mapped fields absent from this sheet therefore read as null
                 // later.
                 factorColumns = BrokerPmts.Where(a => a.Template == theMinimumMostOccurences?.Title).ToList();
            }
            else
            {
                factorColumns = new List<TemplateSourceRelationship>();
            }

            return factorColumns;
        }
        /// <summary>
        /// Builds a text report of values seen more than once. For example, ["x","x","y"] gives
        /// "\nOccurrances: 2 : x".
        /// </summary>
        public static string FindDuplicateLinQ(string[] arr, int countToBeGreaterThan = 1)
        {
            var retVal = "";

            foreach (var item in arr.GroupBy(x => x))
            {
                if (item.Count() > 1)
                {
                    retVal += "\n" + string.Format("Occurrances: {1} : {0}", item.Key, item.Count());
                }
            }

            if (retVal == "")
            {
                retVal = "No Duplicates Found";
            }

            return retVal;
        }
        /// <summary>
        /// Groups identical strings and returns one entry per value seen at least twice. For
        /// example, ["A","A","B","A"] gives a single entry, A with a count of 3, and B is dropped.
        /// </summary>
        public static List<CountDuplicates> FindDuplicateLinQList(string[] arr, int countToBeGreaterThan = 0)
        {
            var retVal = "";
            var retList = new List<CountDuplicates>();
            foreach (var item in arr.GroupBy(x => x))
            {
                if (item.Count() > 1)
                {
                    retList.Add(new CountDuplicates() { Count = item.Count(), Title = item.Key });
                }
            }

            if (retVal == "")
            {
                retVal = "No Duplicates Found";
            }

            return retList;
        }
        /// <summary>
        /// Returns the sheet value for a ELNEBEX field, or null when the template has no mapping
        /// for it. It also returns null when the mapped column is missing from the row, because the
        /// DataRow indexer throws and the catch turns that into null. A DBNull cell comes back as
        /// an empty string, not null.
        /// </summary>
        static string ReturnSourceColumnNameAndValue(string templateColumn, List<TemplateSourceRelationship> ColumnMatch, DataRow dataRow)
        {
            string retVal = null;

            // Both names are trimmed before comparing, and the first matching mapping wins when a
            // field is mapped more than once. A mapping with a null TemplateField is skipped
            // through ?.
            var columnSource = ColumnMatch.Where(a => a.TemplateField?.Trim() == templateColumn.Trim()).FirstOrDefault();

            if (columnSource != null)
            {
                try
                {
                    retVal = dataRow[columnSource.SourceField].ToString();
                }
                catch
                {
                    retVal = null;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Returns NewFile when given, otherwise the cached SpreadsheetFileCurrent; it opens a file
        /// dialog only when neither exists.
        /// </summary>
        public static FileInfo GetDataFile(FileInfo NewFile = null)
        {
            FileInfo file = new FileInfo(@"C:/Demos/MyWorkbook.xlsx");
            if (SpreadsheetFileCurrent == null && NewFile == null)
            {

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Excel File (*xlsx|*xlsx|*csv|*csv|*xls|*xls)";
                    // If the dialog is cancelled, the default path stays in file and is cached.
                    // Later calls without NewFile return it again, and callers then see
                    // file.Exists as false when nothing is at that path.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        file = new FileInfo(dialog.FileName);
                    }
                }
                SpreadsheetFileCurrent = file;
            }
            else if (NewFile != null)
            {
                // NewFile is returned without being cached, so a later call with no argument still
                // gets the earlier cached file.
                file = NewFile;
            }
            else
            {
                file = SpreadsheetFileCurrent;
            }
            return file;
        }
        public static List<TemplateSourceRelationship> BrokerPmtsCalc()
        {
            string sql = "CREATE TABLE tblSpreadsheetKnownFields (" +
            @"SpreadsheetKnownFieldsID INT UNSIGNED PRIMARY KEY AUTO_INCREMENT," +
            "Template varchar(255)," +
            "TemplateField varchar(255)," +
            "SourceField varchar(255)," +
            "Dept varchar(100)," +
            "submissionTime DateTime," +
            "SystemTime DateTime DEFAULT CURRENT_TIMESTAMP" +
            ")";
            string sqlInsert = "INSERT INTO tblSpreadsheetKnownFields (SpreadsheetKnownFieldsID,Template,TemplateField,SourceField,Dept,submissionTime) VALUES(NULL,@Template,@TemplateField,@SourceField,@Dept,@submissionTime)";
            var adds = new List<TemplateSourceRelationship>();
            var dnow = DateTime.Now;
            var checkFile = File.Exists(setupDataFile);
            // Loads every mapping row for all departments; filtering by Dept happens in
            // TemplateToUseNow.
            adds = DapperAccess.getDataSimpleMySQL<TemplateSourceRelationship, dynamic>("SELECT * FROM tblSpreadsheetKnownFields", new { }, "");
            return adds;
        }



        public static List<ReceiptsFromFactor> GetFactorPaymentReceipts(FileInfo file)
        {
            // Reloaded on every call, so mapping rows saved during setup take effect on the next
            // upload.
            BrokerPmts = BrokerPmtsCalc();
            if (file == null)
            {
                #region Upload Workbook
                file = GetDataFile();
                #endregion
            }
            DataTable retTable = new DataTable();
            // Reset first, so the shared table stays empty when the file does not exist.
            RawDataDataTable = new DataTable();
            if (file.Exists)
            {

                // ReadSpreadSheet comes from the static import of readExcelAndCSV; its column
                // names become the header list matched against SourceField.
                retTable = ReadSpreadSheet(file.FullName, "", "Select Data Source File");
            }
            RawDataDataTable = retTable;
            List<ReceiptsFromFactor> retValues = new List<ReceiptsFromFactor>();

            // A sheet with two columns or fewer is handled like a missing file and falls through
            // to the index-built receipts below.
            if (file.Exists && retTable.Columns.Count > 2)
            {
                List<string> cols = new List<string>();

                foreach (DataColumn col in retTable.Columns)
                {
                    cols.Add(col.ColumnName);
                }
                RawDataColumnList = cols;
                // Factor sheets need at least four mapped columns that match headers.
                var templateUsed = TemplateToUseNow(BrokerPmts, cols, "Factor", 4);
                if (templateUsed.Count < 1)
                {
                    NeedsSetup = true;

                    // Lists every header, not just the unmapped ones, so the user can map them in
                    // setup before retrying.
                    MessageBox.Show($"The following spreadsheet columns require setup to match ELNEBEX fields.\n\n" + string.Join(" | ", cols) + "\n\nPlease setup before you proceed.", "SPREADSHEET COLUMNS NOT SETUP");

                    return retValues;
                }

                // Access the DataTable
                for (int i = 0; i < retTable.Rows.Count; i++)
                {
                    var currentRow = retTable.Rows[i];

                    // Each lookup is null when the template does not map that ELNEBEX field or
                    // when the mapped column is absent from this row's table.
                    string LoadNumber = ReturnSourceColumnNameAndValue("LoadNumber", templateUsed, currentRow);
                    string InvoiceNumber = ReturnSourceColumnNameAndValue("InvoiceNumber", templateUsed, currentRow);
                    string Broker = ReturnSourceColumnNameAndValue("Broker", templateUsed, currentRow);
                    string InvoiceDate = ReturnSourceColumnNameAndValue("InvoiceDate", templateUsed, currentRow);
                    string InvoiceAmount = ReturnSourceColumnNameAndValue("InvoiceAmount", templateUsed, currentRow);
                    string InvoiceAge = ReturnSourceColumnNameAndValue("InvoiceAge", templateUsed, currentRow);
                    string DateFactored = ReturnSourceColumnNameAndValue("DateFactored", templateUsed, currentRow);
                    string DatePaid = ReturnSourceColumnNameAndValue("DatePaid", templateUsed, currentRow);
                    string FeeAmount = ReturnSourceColumnNameAndValue("FeeAmount", templateUsed, currentRow);
                    string NetAmountPaid = ReturnSourceColumnNameAndValue("NetAmountPaid", templateUsed, currentRow);
                    string Notes = ReturnSourceColumnNameAndValue("Notes", templateUsed, currentRow);
                    string FactorRate = ReturnSourceColumnNameAndValue("FactorRate", templateUsed, currentRow);
                    string ReserveAmount = ReturnSourceColumnNameAndValue("ReserveAmount", templateUsed, currentRow);
                    string InvoiceStatus = ReturnSourceColumnNameAndValue("InvoiceStatus", templateUsed, currentRow);
                    string FactoredAmount = ReturnSourceColumnNameAndValue("FactoredAmount", templateUsed, currentRow);


                    if (templateUsed.Count > 0)
                    {
                        var triumphTemplateCount = templateUsed.Where(a => a.Template.ToLower().Contains("triumph")).Count();
                    }

                    var receipt = new ReceiptsFromFactor(LoadNumber, InvoiceNumber, Broker, InvoiceAmount, InvoiceDate, DateFactored, InvoiceAge, DatePaid, NetAmountPaid, FeeAmount, FactorRate, Notes, ReserveAmount, InvoiceStatus, FactoredAmount);
                    // The test uses the NetAmountPaid that the ReceiptsFromFactor constructor
                    // produced from the row's text, so rows with no positive payment are skipped.
                    if (receipt.NetAmountPaid > 0)
                    {
                        retValues.Add(receipt);
                    }

                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    // Values come from the index. For example, i = 3 gives load 3723, invoice
                    // 11003 and invoice amount 2010, with the dates set to today plus 3, 4 and 5
                    // days.
                    retValues.Add(new ReceiptsFromFactor((1241 * i).ToString(), (11000 + i).ToString(), "COYOTE LOGISTICS LLC", (2001 + (i * i)), DateTime.Today.AddDays(i), DateTime.Today.AddDays(i + 1), 0, DateTime.Today.AddDays(i + 2), 0, 0, 0.02, "", "0", "", ""));
                }
            }
            return retValues;
        }




        public static List<ReceiptsFromBroker> GetBrokerPaymentReceipts(FileInfo file)
        {
            BrokerPmts = BrokerPmtsCalc();
            if (file == null)
            {
                #region Upload Workbook
                file = GetDataFile();
                #endregion
            }
            List<ReceiptsFromBroker> retValues = new List<ReceiptsFromBroker>();
            DataTable retTable = new DataTable();
            RawDataDataTable = new DataTable();
            if (file.Exists)
            {

                retTable = ReadSpreadSheet(file.FullName, "", "Select Data Source File");
            }
            RawDataDataTable = retTable;

            if (file.Exists && retTable.Columns.Count > 2)
            {
                List<string> cols = new List<string>();

                foreach (DataColumn col in retTable.Columns)
                {
                    cols.Add(col.ColumnName);
                }

                RawDataColumnList = cols;
                // Broker sheets need only three mapped columns that match headers, one fewer than
                // factor sheets.
                var templateUsed = TemplateToUseNow(BrokerPmts, cols, "Broker", 3);
                if (templateUsed.Count < 1)
                {
                    NeedsSetup = true;
                    MessageBox.Show($"The following spreadsheet columns require setup to match ELNEBEX fields.\n\n" + string.Join(" | ", cols) + "\n\nPlease setup before you proceed.", "SPREADSHEET COLUMNS NOT SETUP");

                    return retValues;
                }


                // Access the DataTable
                for (int i = 0; i < retTable.Rows.Count; i++)
                {
                    System.Data.DataRow currentRow = retTable.Rows[i];

                    var LoadNumber_ = ReturnSourceColumnNameAndValue("LoadNumber", templateUsed, currentRow);
                    var Customer_ = ReturnSourceColumnNameAndValue("Customer", templateUsed, currentRow);
                    var Invoice_ = ReturnSourceColumnNameAndValue("Invoice Amount", templateUsed, currentRow);

                    string LoadNumber = ReturnSourceColumnNameAndValue("LoadNumber", templateUsed, currentRow);
                    string InvoiceNumber = ReturnSourceColumnNameAndValue("InvoiceNumber", templateUsed, currentRow);
                    string Broker = ReturnSourceColumnNameAndValue("Broker", templateUsed, currentRow);
                    var InvoiceDate = ReturnSourceColumnNameAndValue("InvoiceDate", templateUsed, currentRow);
                    var InvoiceAmount = ReturnSourceColumnNameAndValue("InvoiceAmount", templateUsed, currentRow)?.Replace("$", "").Trim();
                    var ReferenceNumber = ReturnSourceColumnNameAndValue("ReferenceNumber", templateUsed, currentRow);
                    var InvoiceAge = ReturnSourceColumnNameAndValue("InvoiceAge", templateUsed, currentRow);
                    var DatePaid = ReturnSourceColumnNameAndValue("DatePaid", templateUsed, currentRow);
                    var InvoiceBalance = ReturnSourceColumnNameAndValue("InvoiceBalance", templateUsed, currentRow)?.Replace("$", "").Trim();
                    var InvoiceStatus = ReturnSourceColumnNameAndValue("InvoiceStatus", templateUsed, currentRow);
                    var InvoiceFundingStatus = ReturnSourceColumnNameAndValue("InvoiceFundingStatus", templateUsed, currentRow);
                    var InvoiceNotes = ReturnSourceColumnNameAndValue("InvoiceNotes", templateUsed, currentRow);
                    // Declared as object because it holds either the cleaned text or, for
                    // templates matched below, a computed double.
                    object AmountPaid = ReturnSourceColumnNameAndValue("AmountPaid", templateUsed, currentRow)?.Replace("$", "").Trim();

                    bool isTriumphTemplate = false;
                    if (templateUsed.Count > 0)
                    {
                        // A template is recognised by a case-insensitive keyword in the name of
                        // any of its mapping rows.
                        var triumphTemplateCount = templateUsed.Where(a => a.Template.ToLower().Contains("triumph")).Count();
                        if (triumphTemplateCount > 0)
                        {
                            isTriumphTemplate = true;
                        }
                    }
                    if (isTriumphTemplate)
                    {
                        // For these templates, the sheet's AmountPaid column is ignored and the
                        // paid amount comes from the invoice status instead.
                        AmountPaid = "0";
                        if (InvoiceStatus == "Closed")
                        {
                            // Paid equals amount minus balance. For example, an amount of
                            // "1500.00" and a balance of "250" give 1250. Both fields must be
                            // mapped and numeric here, because double.Parse throws otherwise.
                            AmountPaid = double.Parse(InvoiceAmount.ToString()) - double.Parse(InvoiceBalance.ToString());
                        }

                    }
                    // An unmapped invoice amount or age is passed as "0" rather than null.
                    var receipt = new ReceiptsFromBroker(LoadNumber, InvoiceNumber, Broker, InvoiceAmount ?? "0", InvoiceDate, InvoiceAge ?? "0", DatePaid, AmountPaid, ReferenceNumber, InvoiceNotes); ;

                    // Relies on the constructor having turned the object AmountPaid into a number;
                    // only positive payments are kept.
                    if (receipt.AmountPaid > 0)
                    {
                        retValues.Add(receipt);
                    }

                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    string LoadNumber = (1241 * i).ToString();
                    string InvoiceNumber = (11000 + i).ToString();
                    string Broker = "COYOTE LOGISTICS LLC";
                    object InvoiceDate = DateTime.Today.AddDays(i);
                    object InvoiceAmount = (2001 + (i * i)).ToString();
                    object ReferenceNumber = $"No Ref {i}";
                    object InvoiceAge = (i * i).ToString();
                    object DatePaid = "";
                    object NetAmountPaid = 2001 + (i * i);
                    // The amount text is parsed back into a double and the age into an int. For
                    // example, i = 2 gives load 2482, invoice 11002, an amount of 2005, an age of
                    // 4 and a paid amount of 2005.
                    retValues.Add(new ReceiptsFromBroker(LoadNumber, InvoiceNumber, Broker, (double.TryParse(InvoiceAmount.ToString(), out double parsedInvoiceAmount)) ? parsedInvoiceAmount : 0, InvoiceDate, int.Parse(InvoiceAge.ToString()), DatePaid, NetAmountPaid, ReferenceNumber?.ToString(), ""));
                }
            }
            return retValues;
        }
    }
}
