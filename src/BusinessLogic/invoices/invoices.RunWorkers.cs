/*
 * Creates invoice files for a company's loads, queues the SQL that records them, and drives
 * factoring and direct-billing runs. createInvoices numbers and prices each load, generates its
 * document, and adds an UPDATE plus at most one document INSERT per file name to
 * invoice_summarized_.update_SQL_list, then writes and opens a text report. factorInvoices and
 * directBillInvoices stamp amounts unless re-doing, combine supporting documents, stop when any
 * document file is absent, and otherwise build a schedule, note the end time and build an extra
 * statement. The small nested classes carry state into handlers with BackgroundWorker event
 * signatures, which call processInvoices and open the package folder when done. Statements are
 * built by string concatenation, with escapeSqlText applied to text values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DataTable = System.Data.DataTable;
using Application = Microsoft.Office.Interop.Excel.Application;
using Syncfusion.WinForms.DataGrid;
using Microsoft.Win32;
using System.Xml.Serialization;
using ExcelDataReader;
using System.Reflection;
using ELNEBEX.BusinessLogic;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        /// <summary>
        /// Doubles backslashes and single quotes so a value sits inside a quoted SQL literal, e.g.
        /// a'b\c becomes a''b\\c. Null comes back as null, which string concatenation turns into
        /// empty text.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private sealed partial class invoiceRun
        {
            /// <summary>
            /// Loads that already carry an invoice number keep it and consume none. Starting from
            /// 500 with loads [blank, 320, blank], they get 500, 320 and 501. A load that fails
            /// after getting a new number still uses it up, so the next load gets the following
            /// number.
            /// </summary>
            internal void createInvoices(string mc, List<invoices> invs)
            {
                long nextInvoiceNumber = comp.Next_Invoice_Number;
                string invoiceFolder = Helper.pre_doc_Destination + mc;
                string createdList = "";
                string errorList = "";
                int createdCount = 0;
                int errorCount = 0;

                foreach (invoices inv in invs)
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(inv.LoadInvoiceNumber))
                        {
                            inv.LoadInvoiceNumber = nextInvoiceNumber.ToString();
                            nextInvoiceNumber++;
                        }
                        // Recomputed on every run, replacing any earlier amount. For example, 1000
                        // linehaul + 150 lumper + 50 detention + 0 + 0 TONU − 150 broker-paid
                        // lumper gives 1050.
                        inv.LoadInvoiceAmount = inv.LoadAmount + inv.LoadLumper + inv.LoadDetention + inv.LoadOther1 + inv.LoadTONU - inv.LoadBrokerPaidLumper;
                        // submitTime must parse as a date. If it doesn't, the exception is caught
                        // below and the load is listed under errors.
                        inv.LoadInvoiceDate = DateTime.Parse(submitTime);

                        string inv_address = createInvoiceDocument(inv, comp, factCo, invoiceFolder);
                        // Only the file name, not the folder, is stored in both the load row and
                        // the document row.
                        string invoiceFileName = new FileInfo(inv_address).Name;

                        // MarkedForFactoring becomes NULL only when doNotFactor is exactly "Yes";
                        // any other value, including null, sets 'Yes'. Assigning
                        // LoadBrokerInvoiceAddress to itself leaves that column as it was.
                        string updateSql = "UPDATE tblLoads1 SET LoadInvoiceNumber = '" + escapeSqlText(inv.LoadInvoiceNumber) + "',LoadInvoiceDate = '" + inv.LoadInvoiceDate.ToString("yyyy-MM-dd") + "',"
                            + string.Format("LoadInvoiceAmount = '{0}', LoadInvoiceAddress = '{1}',MarkedForFactoring = {2},", inv.LoadInvoiceAmount, escapeSqlText(invoiceFileName), inv.doNotFactor == "Yes" ? "NULL" : "'Yes'")
                            + "LoadBrokerInvoiceAddress = LoadBrokerInvoiceAddress WHERE LoadThisCo = '" + escapeSqlText(inv.LoadThisCo) + "' AND LoadNumber = '" + escapeSqlText(inv.LoadNumber) + "'";

                        // If the generated file is absent, the size stays 0 and still goes into
                        // the key and the row.
                        uint fileSize = 0u;
                        if (File.Exists(inv_address))
                        {
                            using (FileStream stream = new FileStream(inv_address, FileMode.Open, FileAccess.Read))
                            {
                                // Convert.ToUInt32 throws for lengths above uint.MaxValue, and the
                                // catch records that load as an error.
                                fileSize = Convert.ToUInt32(stream.Length);
                            }
                        }

                        // Parts are joined with underscores, e.g. INV500.pdf_20480_, then the
                        // submit time, load number, invoice number, department, company and
                        // Invoice.
                        List<string> keyParts = new List<string> { invoiceFileName, fileSize.ToString(), submitTime, inv.LoadNumber, inv.LoadInvoiceNumber, Dept.LOAD_DOCUMENTS, inv.LoadThisCo, "Invoice" };
                        string docKey = string.Join("_", keyParts.ToArray());

                        // INSERT IGNORE skips a row that collides with a unique key instead of
                        // failing. Doc_Expiry_Date is set two years from the current time.
                        string insertSql = "INSERT IGNORE INTO " + doc_Table
                            + " (Doc_ID, Doc_Name, Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,Other1,Other2,Other3,submittedBy,dateSubmitted,DocKey,Doc_Expiry_Date) "
                            + string.Format("VALUES(NULL, '{0}', '{1}','{2}','{3}','{4}','{5}','{6}','Invoice',NULL,NULL,NULL,'{7}','{8}','{9}','{10}')",
                                escapeSqlText(invoiceFileName),
                                fileSize,
                                escapeSqlText(submitTime),
                                escapeSqlText(inv.LoadNumber),
                                escapeSqlText(inv.LoadInvoiceNumber),
                                Dept.LOAD_DOCUMENTS,
                                escapeSqlText(inv.LoadThisCo),
                                escapeSqlText(submitter),
                                escapeSqlText(submitTime),
                                escapeSqlText(docKey),
                                DateTime.Now.AddYears(2).ToString("yyyy-MM-dd HH:mm:ss"));

                        // Statements are only queued here; nothing is sent to the database in this
                        // method.
                        invoice_summarized_.update_SQL_list.Add(updateSql);
                        string quotedFileName = "'" + escapeSqlText(invoiceFileName) + "'";
                        // The INSERT is skipped when any queued statement already inserts into
                        // doc_Table with the same quoted file name. The search covers the whole
                        // list, so two loads sharing a file name yield two UPDATEs but one
                        // document row.
                        if (invoice_summarized_.update_SQL_list.Count(a => a.Contains(quotedFileName) && a.Contains(" INTO " + doc_Table + " ")) < 1)
                        {
                            invoice_summarized_.update_SQL_list.Add(insertSql);
                        }
                        invoice_summarized_.statements_prepared_path_list.Add(inv_address);

                        createdList += string.Format("{0}\t{1}\t\t{2}\t\t\t\t{3}\n", inv.LoadInvoiceNumber, inv.LoadInvoiceAmount, inv.LoadNumber, inv.LoadBroker);
                        createdCount++;
                    }
                    catch (Exception)
                    {
                        errorList += string.Format("{0}\t\t{1}\t\t\t\t{2}\n", inv.LoadInvoiceAmount, inv.LoadNumber, inv.LoadBroker);
                        errorCount++;
                    }
                }

                // starttime is a shared field and is changed in place, so each call appends
                // another end time to it.
                starttime = starttime + "\nEnd Time:  " + DateTime.Now.ToString();
                string reportPath = invoiceFolder + "/invoices_recent.txt";
                File.WriteAllText(reportPath, string.Format("{0}\n\nNOT CREATED (ERRORS):  {1}\n{2}\n\nCREATED INVOICES:  {3}\n{4}", starttime, errorCount, errorList, createdCount, createdList));
                Helper.openItem(reportPath);
            }

            /// <summary>
            /// When re_do is set, the invoices already in invoice_summarized_ are used unchanged
            /// and factor.invoices is not read.
            /// </summary>
            internal void factorInvoices(factor_direct_bill_inputs_and_results factor)
            {
                List<invoices> toFactor = factor.invoices;
                if (!factor.re_do)
                {
                    foreach (invoices inv in toFactor)
                    {
                        inv.LoadFactoredAmount = inv.LoadInvoiceAmount;
                        // The company name is stored with its single quotes already doubled.
                        inv.LoadFactoringCompany = factCo.FName.Replace("'", "''");
                        inv.LoadFactoringStatementAddress = factor.FactorOrDirectBillStatementName;
                    }
                    invoice_summarized_.invoices = toFactor;
                }

                combineDocsForFactoring(invoice_summarized_);

                // Every document whose file_exists is false counts as missing, whatever its title.
                List<load_docs> missingDocs = invoice_summarized_.invoices
                    .SelectMany(f => f.Docs, (f, i) => new { f, i })
                    .Where(a => !a.i.file_exists)
                    .Select(a => a.i)
                    .ToList();

                var docs = invoice_summarized_.invoices
                    .SelectMany(f => f.Docs, (f, i) => new { i, _Exists = i.file_exists, _Title = i.Doc_Title, _Name = i.Doc_Name })
                    .ToList();

                string retireSql = "";
                string carrierMc = escapeSqlText(Convert.ToString(Helper.carrier.Item1));
                // Missing documents of a title are retired only when at least one document of that
                // title in the run does exist. With two Confirmations, one missing, the missing
                // row gets 'D' appended to Doc_MC. If both are missing, no update is made.
                if (docs.Count(a => !a._Exists && a._Title == "Confirmation") > 0 && docs.Count(a => a._Exists && a._Title == "Confirmation") > 0)
                {
                    List<string> missingConfirmations = docs.Where(a => !a._Exists && a._Title == "Confirmation").Select(a => escapeSqlText(a._Name)).ToList();
                    if (missingConfirmations.Count > 0)
                    {
                        // Rows are matched on the carrier MC from Helper.carrier.Item1, the
                        // department, the document names and the title. After the 'D' is appended,
                        // the row no longer matches that Doc_MC.
                        retireSql += "UPDATE tblTestDocs SET Doc_MC = CONCAT(Doc_MC,'D') WHERE Doc_MC = '" + carrierMc + "' AND Doc_Dept = '1001' AND Doc_Name IN('" + string.Join("','", missingConfirmations.ToArray()) + "') AND Doc_Title = 'Confirmation';";
                    }
                }
                if (docs.Count(a => !a._Exists && a._Title == "BOL") > 0 && docs.Count(a => a._Exists && a._Title == "BOL") > 0)
                {
                    List<string> missingBols = docs.Where(a => !a._Exists && a._Title == "BOL").Select(a => escapeSqlText(a._Name)).ToList();
                    if (missingBols.Count > 0)
                    {
                        retireSql += "UPDATE tblTestDocs SET Doc_MC = CONCAT(Doc_MC,'D') WHERE Doc_MC = '" + carrierMc + "' AND Doc_Dept = '1001' AND Doc_Name IN('" + string.Join("','", missingBols.ToArray()) + "') AND Doc_Title = 'BOL';";
                    }
                }
                if (docs.Count(a => !a._Exists && a._Title == "Lumper") > 0 && docs.Count(a => a._Exists && a._Title == "Lumper") > 0)
                {
                    List<string> missingLumpers = docs.Where(a => !a._Exists && a._Title == "Lumper").Select(a => escapeSqlText(a._Name)).ToList();
                    if (missingLumpers.Count > 0)
                    {
                        retireSql += "UPDATE tblTestDocs SET Doc_MC = CONCAT(Doc_MC,'D') WHERE Doc_MC = '" + carrierMc + "' AND Doc_Dept = '1001' AND Doc_Name IN('" + string.Join("','", missingLumpers.ToArray()) + "') AND Doc_Title = 'Lumper';";
                    }
                }
                if (!string.IsNullOrWhiteSpace(retireSql))
                {
                    // All retirement statements go out in one semicolon-joined call. They run
                    // immediately, before the missing-document check can return.
                    ELNEBEX.DataAccess.updateData.updateQRY(retireSql);
                }

                // This path reports missing documents through InvoiceErrorMessages, while
                // directBillInvoices shows a message box instead.
                if (missingDocs.Count > 0)
                {
                    string missingText = string.Join("\n", missingDocs.Select(r => r.Doc_Title + "  :  Load " + r.LoadNumber).ToArray());
                    bool plural = missingDocs.Count != 1;
                    InvoiceErrorMessages = InvoiceErrorMessages + "\nMissing document" + (plural ? "s" : "") + "\n\n" + missingText;
                    // Returning here leaves the schedule, noteEndTime and the extra statement undone; the
                    // caller sees only the appended error text.
                    return;
                }

                // The factoring company number picks the schedule builder. Any number not listed
                // uses generalBillingSchedule.
                switch (factor.factorComp.FNumber)
                {
                    case "1002":
                        TriumphSchedule(invoice_summarized_);
                        break;
                    case "1004":
                        RTSFinancialSchedule(invoice_summarized_);
                        break;
                    case "1009":
                        Pay4FreightSchedule(invoice_summarized_);
                        break;
                    case "1012":
                        phoenixCapitalSchedule(invoice_summarized_);
                        break;
                    case "1014":
                        Loves_Schedule(invoice_summarized_);
                        break;
                    default:
                        generalBillingSchedule(invoice_summarized_);
                        break;
                }
                noteEndTime(null);
                // The extra statement is built after noteEndTime so it reflects the schedule just
                // produced.
                invoice_summarized_ = createExtraStatementForFactoringEtc(invoice_summarized_);
            }

            /// <summary>
            /// Follows the same steps as factorInvoices but clears the factoring fields and sets
            /// DirectBillingAmount. It does not retire missing documents.
            /// </summary>
            internal void directBillInvoices(factor_direct_bill_inputs_and_results directBill)
            {
                List<invoices> toBill = directBill.invoices;
                if (!directBill.re_do)
                {
                    foreach (invoices inv in toBill)
                    {
                        inv.LoadFactoredAmount = 0d;
                        inv.LoadFactoringCompany = "";
                        inv.DirectBillingAmount = inv.LoadInvoiceAmount;
                    }
                    invoice_summarized_.invoices = toBill;
                }

                combineDocsForFactoring(invoice_summarized_);

                List<load_docs> missingDocs = invoice_summarized_.invoices
                    .SelectMany(f => f.Docs, (f, i) => new { f, i })
                    .Where(a => !a.i.file_exists)
                    .Select(a => a.i)
                    .ToList();

                // Any missing file stops the run after a message box, with no schedule, end time
                // or extra statement.
                if (missingDocs.Count > 0)
                {
                    string missingText = string.Join("\n", missingDocs.Select(r => r.Doc_Title + "  :  Load " + r.LoadNumber).ToArray());
                    bool plural = missingDocs.Count != 1;
                    MessageBox.Show("Missing document" + (plural ? "s" : "") + "\n\n" + missingText, "MISSING DOCUMENT" + (plural ? "S" : ""));
                    return;
                }

                DirectBillingSchedule(invoice_summarized_);
                noteEndTime(null);
                invoice_summarized_ = createExtraStatementForFactoringEtc(invoice_summarized_);
            }
        }

        /// <summary>
        /// Holds state shared by two handlers. closeWorkbookAndClearTarget sets xlFile, and
        /// copyWorkbookToStatements reads it, so the DoWork handler must finish first.
        /// </summary>
        private sealed class FactorStatementCopy
        {
            public string factorStatement_Path;
            public Workbook thisBook;
            public string docFactoringCompany;
            public string extension;
            public string workBookWithThisReport;
            public string invoices_only;
            public string xlFile;

            internal void closeWorkbookAndClearTarget(object s, DoWorkEventArgs ee)
            {
                ((_Workbook)thisBook).Close(true, Type.Missing, Type.Missing);
                // For docFactoringCompany ending in Stmt.pdf with extension .xlsx, xlFile is
                // factorStatement_Path/Stmt.xlsx. Replace acts on every ".pdf" in the name.
                xlFile = factorStatement_Path + "/" + new FileInfo(docFactoringCompany).Name.Replace(".pdf", extension);
                if (File.Exists(xlFile))
                {
                    // A failed delete is ignored; the later File.Copy with overwrite set replaces
                    // the file in any case.
                    try
                    {
                        File.Delete(xlFile);
                    }
                    catch
                    {
                    }
                }
                Thread.Sleep(250);
            }

            internal void copyWorkbookToStatements(object s, RunWorkerCompletedEventArgs ee)
            {
                File.Copy(workBookWithThisReport, xlFile, true);
                // The second copy takes the invoices_only path, changes its extension and replaces
                // InvoicesOnly anywhere in the full path. For example, Run_InvoicesOnly.pdf
                // becomes Run_FactoringSchedule.xlsx.
                File.Copy(workBookWithThisReport, Path.ChangeExtension(invoices_only, extension).Replace("InvoicesOnly", "FactoringSchedule"), true);
            }
        }

        private sealed class factorSubmission
        {
            public string MaxFileSize;
            public string mcNum;
            public string SUBMIT_TIME;
            public factor_direct_bill_inputs_and_results factor;
            public List<invoices> toInv;

            /// <summary>
            /// Queues one UPDATE per invoice and sets the factoring and direct-billing statement
            /// addresses to the same path. Only the statement file name is written to the database.
            /// </summary>
            internal factor_direct_bill_inputs_and_results markFactored(factor_direct_bill_inputs_and_results toFactor)
            {
                string statementPath = toFactor.statement_folder + "/" + toFactor.FactorOrDirectBillStatementName;
                foreach (invoices inv in toFactor.invoices)
                {
                    inv.LoadFactoredDate = SUBMIT_TIME;
                    inv.LoadFactoringStatementAddress = statementPath;
                    inv.DirectBillingStatementAddress = statementPath;
                    // LoadFactoredAmount copies the invoice amount already stored in the row, not
                    // the value in memory. SUBMIT_TIME must parse as a date; nothing here catches
                    // a failure. The company name falls back to the invoice's own when
                    // factorComp.FName is null.
                    string updateSql = "UPDATE tblLoads1 SET LoadFactoredDate = '" + DateTime.Parse(inv.LoadFactoredDate).ToString("yyyy-MM-dd")
                        + "',LoadFactoredAmount = LoadInvoiceAmount, LoadFactoringStatementAddress = '" + escapeSqlText(new FileInfo(statementPath).Name)
                        + "',MarkedForFactoring = " + (inv.doNotFactor != null && inv.doNotFactor == "Yes" ? "NULL" : "'Yes'")
                        + ",LoadFactoringCompany = '" + escapeSqlText(toFactor.factorComp.FName != null ? toFactor.factorComp.FName : inv.LoadFactoringCompany)
                        + "' WHERE LoadThisCo = '" + escapeSqlText(inv.LoadThisCo) + "' AND LoadNumber = '" + escapeSqlText(inv.LoadNumber) + "'";
                    toFactor.update_SQL_list.Add(updateSql);
                }
                return toFactor;
            }

            internal void factorCompleted(object s, RunWorkerCompletedEventArgs ee)
            {
                // The package folder opens only when the run found no missing documents.
                if (!factor.hasMissingDocs)
                {
                    Helper.openItem(factor.desk_top_package_folder);
                }
            }

            internal void directBillCompleted(object s, RunWorkerCompletedEventArgs ee)
            {
                if (!factor.hasMissingDocs)
                {
                    Helper.openItem(factor.desk_top_package_folder);
                }
            }
        }

        private sealed class factorWorker
        {
            public string FactorOrReFactor;
            public factorSubmission submission;

            internal void doFactorWork(object s, DoWorkEventArgs ee)
            {
                int maxFileSize;
                // A non-integer MaxFileSize falls back to 20. For example, "15" gives 15, while ""
                // or "25MB" gives 20.
                submission.factor.max_file_size_for_email_MB = int.TryParse(submission.MaxFileSize, out maxFileSize) ? maxFileSize : 20;
                // The result replaces submission.factor. That is the object the completion
                // handlers read hasMissingDocs and desk_top_package_folder from.
                submission.factor = processInvoices(FactorOrReFactor, submission.toInv, submission.mcNum, submission.factor);
            }
        }

        private sealed class directBillWorker
        {
            public string DirectBillOrReDirectBill;
            public factorSubmission submission;

            internal void doDirectBillWork(object s, DoWorkEventArgs ee)
            {
                int maxFileSize;
                submission.factor.max_file_size_for_email_MB = int.TryParse(submission.MaxFileSize, out maxFileSize) ? maxFileSize : 20;
                // The direct-billing work follows the same steps as doFactorWork, with a different
                // activity text passed to processInvoices.
                submission.factor = processInvoices(DirectBillOrReDirectBill, submission.toInv, submission.mcNum, submission.factor);
            }
        }

        public static class input_dialog_second_input_Control
        {
            public const string textBox = "TextBox";
            public const string comboBox = "ComboBox";
            public const string dateTimePicker = "DateTimePicker";
        }

        public static class invoice_activity
        {
            public const string Create_Invoice = "Create Invoice";
            public const string ReCreate_Invoice = "ReCreate Invoice";
            public const string Factor = "Factor";
            public const string ReFactor = "ReFactor";
            public const string Direct_Bill = "Direct Bill";
            public const string ReDirect_Bill = "ReDirect Bill";
            public const string Factor_But_Do_Not_Send = "Factor But Do Not Send";
            public const string Delete_Invoice = "Delete Invoice";
            public const string Delete_Load = "Delete Load";
            public const string Change_Invoice_Number = "Change Invoice Number";
            public const string Change_Load_Number = "Change Load Number";
            public const string Do_Not_Invoice = "Do Not Invoice";
            public const string Do_Not_Factor = "Do Not Factor";
            public const string Do_Not_Invoice_Reverse = "Do Not Invoice Reverse";
            public const string Do_Not_Factor_Reverse = "Do Not Factor Reverse";
            public const string View_Load_Documents = "View Load Documents";
            public const string Upload_Load_Documents = "Upload Load Documents";
            public const string Email_Load_Documents = "Email Load Documents";
            public const string Delete_Load_Documents = "Delete Load Documents";
        }
    }
}
