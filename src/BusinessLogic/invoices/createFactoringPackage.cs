/*
 * Builds a factoring or direct-billing package for a set of invoices. The constructor merges each
 * invoice PDF with its supporting load documents into one PDF per invoice. It then writes an
 * invoices-only PDF, a schedule-of-accounts statement and a pipe-delimited summary, and outside
 * test mode it updates the load rows and uploads the statement. FNumberID picks the statement:
 * per-factor schedule methods, a built-in iTextSharp layout as the fallback, and a second "-Ext"
 * copy for some IDs. Submission then goes through a BackgroundWorker that uploads the files by FTP
 * or through SK, or else by email. The static entry points query tblLoads1, check documents and
 * run the constructor, and reverseFactoring clears the factoring columns those runs set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Data;
using System.Diagnostics;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.messages;
using static ELNEBEX.BusinessLogic.formats.format;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.XlsIO;
using static ELNEBEX.BusinessLogic.emails.emailDataFunction;
using Label = System.Windows.Forms.Label;
using System.Reflection;
using System.ComponentModel;
using SK = ELNEBEX.BusinessLogic.files_ftp.uploadFiles.SendFileToServer;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class createFactoringPackage
    {
        #region FIELDS

        /// <summary>
        /// Copied from Helper in the constructor. When true, the database update, the statement
        /// upload and the integrated FTP submission are skipped. The package files are still built
        /// and the email fallback still runs.
        /// </summary>
        public bool running_a_test_or_training_on_factoring = false;

        /// <summary>
        /// Static, so every instance shares it. The constructor overwrites it with a positive
        /// integer read from tblListItems, and that value stays for later packages. The upload
        /// branch sleeps this long (default 25000 ms, i.e. 25 s) before each directory re-listing.
        /// </summary>
        static public int ftp_delay_before_rechecking_in_milliseconds = 25000;

        /// <summary>
        /// Both are read from Helper when the instance is created, before the constructor body
        /// runs. _MC goes into each UPDATE's LoadThisCo filter and into most schedule calls.
        /// </summary>
        string doc_Destination = Helper.doc_Destination;
        string _MC = Helper.carrier.Item1;

        /// <summary>
        /// The same path is held twice. Both are set from factorCo.factorPackageFolder in the
        /// constructor and are used interchangeably below.
        /// </summary>
        string factorPackageFolder = "";
        string factoringPackFolder = "";
        /// <summary>
        /// Folder under doc_Destination where one .txt per invoice number gets a line appended
        /// during merging.
        /// </summary>
        string invoiceWatcher = "";
        int mergedPageCount = 0;
        /// <summary>
        /// Collects the paths of supporting documents that could not be read or added. A failure
        /// appends the path and merging continues with the next document.
        /// </summary>
        string missingFfiles = "Missing files: \n";
        /// <summary>
        /// Database server time shifted back five hours, or local time when the server value is too
        /// early or can't be parsed. Its yyyy-MM-dd form is written as the factored or
        /// direct-billing date.
        /// </summary>
        DateTime _now_CST;
        int _since_last_use = 0;

        string factoringCompName = "";
        /// <summary>
        /// Factor ID that picks the statement branch and the upload route. It is compared as a
        /// string, for example "1002" or "1014".
        /// </summary>
        string FNumberID = "";
        /// <summary>
        /// factorStatement_Path is the folder statements are written to. factorTemplate_Path is the
        /// folder the logo files are read from.
        /// </summary>
        string factorStatement_Path = "", factorTemplate_Path = "", docCoreFundTemp, docTriumphTemp;

        /// <summary>
        /// grossFig and InvGrossAmount both hold the sum of the invoices' dollarAmount. grossFig
        /// feeds the statement file name and InvGrossAmount the printed and summary totals.
        /// </summary>
        double grossFig = 0.00;
        string compNameFactorSt = "";
        /// <summary>
        /// Short date (format "d") taken once when the instance is created. It is printed in the
        /// Date of Assignment cell.
        /// </summary>
        string myNowNow = DateTime.Now.ToString("d");
        string mgrName = "", mgrTitle = "";
        string companyNickName, companyEmail;
        string companyPhone = "";

        int minimumDaysForNOA_Letter = 29;
        double InvGrossAmount = 0.00;
        int numberOfInvoices = 0;
        /// <summary>
        /// Set to the InvoicesOnly.pdf path when that file is built.
        /// </summary>
        string thisScheduleXls = "";
        /// <summary>
        /// Files queued for FTP. It starts with the per-invoice copies in FTP_Files, and the upload
        /// branches may extend or reorder it.
        /// </summary>
        List<string> ftp_Files = new List<string>();

        /// <summary>
        /// Receives reFactorThisOne when an invoice's load matches it. The rename-to-old steps
        /// compare it with exactly "Yes".
        /// </summary>
        string reFactorNow = "";

        string triumphLogo = "";
        string manageTrucksLogo = "";
        string advisoryFinancialLogo = "";

        factoringCompany factorCo = null;
        company c = null;

        /// <summary>
        /// The statement chosen for the database and the upload: its source path and the generated
        /// doc_name_for_DB that is written into each load row.
        /// </summary>
        factoringCompany.FactoringStatementDocuments factor_Statement_toDB = null;
        List<uploadFiles.sftpFiles> filesSent;
        /// <summary>
        /// Upload log. It is deleted when the constructor starts and again before the background
        /// upload, appended per file, and opened when the upload finishes.
        /// </summary>
        string uploadRecorder = @"C:/TalneVik/Carriers/Files Uploaded.txt";
        /// <summary>
        /// Size label and name of each failed upload. It is reset before the retry pass, so only
        /// files that fail twice are reported.
        /// </summary>
        List<string> uploadErrorOnThisFile = new List<string>();
        /// <summary>
        /// Polled by the 1014 upload branch, which waits while this is empty and clears it
        /// afterwards.
        /// </summary>
        string Loves_Schedule_Done = "";

        /// <summary>
        /// Settlement choice returned by settle_options. ACH is on by default, the other flags
        /// start off and every amount starts at 0.
        /// </summary>
        public class settlement_options
        {
            public bool ach_ { get; set; } = true;
            public double ach_amount { get; set; }
            public bool wire_ { get; set; }
            public double wire_amount { get; set; }
            public bool fuel_card_ { get; set; }
            public double fuel_card_amount { get; set; }
        }
        #endregion

        #region MAIN CODE

        /// <summary>
        /// Asks through confirmAction whether to settle by wire. Only a "Yes" result switches the
        /// options from ACH to wire; any other result keeps the ACH default. No amounts are filled
        /// in here.
        /// </summary>
        public static settlement_options settle_options()
        {
            settlement_options options = new settlement_options();
            if(validate.validateActions.confirmAction
                ("WIRE", "SELECT WIRE OR ACH FROM FACTORING (ACH IS THE DEFAULT)",
                "For wire, enter 'WIRE' or for ach enter 'ACH' below",
                "Type 'WIRE' or 'ACH' in capitals here, to proceed", "", "") == "Yes")
            {
                options.ach_ = false;
                options.wire_ = true;
            }
            return options;
        }

        /// <summary>
        /// Builds the whole package in one call. master_DT holds load rows, masterDT_Docs holds
        /// document metadata and t_Invoices the invoices to include. A non-empty
        /// send_minimumDaysForNOA_Letter appends the NOA and Release Letter after each invoice.
        /// isDirectBilling switches the file names, the columns written and the delivery route.
        /// </summary>
        public createFactoringPackage(DataTable master_DT, DataTable masterDT_Docs, List<invoice> t_Invoices = null, 
            string reFactorThisOne = "", string send_minimumDaysForNOA_Letter = "", bool isDirectBilling = false)
        {
            running_a_test_or_training_on_factoring = Helper.running_a_test_or_training_on_factoring;

            // Optional delay override. Only a first row that parses to a positive int replaces the
            // static delay; a missing, non-numeric or zero value keeps the current one.
            var delaySettingRows = ELNEBEX.DataAccess.getData.get_dt("SELECT ListItem FROM tblListItems WHERE Category = 'FileCheckTimeDelayMilliSeconds'");
            if (delaySettingRows.Rows.Count > 0 && int.TryParse(delaySettingRows.Rows[0]["ListItem"].ToString(), out int fDelayMilliSec) && fDelayMilliSec > 0) 
                ftp_delay_before_rechecking_in_milliseconds = fDelayMilliSec;

            factorCo = new factoringCompany();
            // The carrier record supplies the company name, phone, manager name and title that are
            // copied into the fields below.
            c = new company(getData.getCarrierInfo());

            // Rows[0] needs tblThisCo to return a row. If parsing fails, localDateTime stays at
            // DateTime.MinValue and the check below falls back to local time.
            DateTime.TryParse(ELNEBEX.DataAccess.getData.get_dt("SELECT CURRENT_TIMESTAMP() FROM tblThisCo LIMIT 1").Rows[0][0].ToString(), out DateTime localDateTime);

            // A server value before the fixed cutoff, including a failed parse, falls back to the
            // machine's local clock, which gets no shift.
            if (localDateTime > new DateTime(2020, 1, 1)) _now_CST = localDateTime.AddHours(-5);
            else _now_CST = DateTime.Now;

            // Package folder on the desktop, named with the local time in MM.dd.yyyy hh.mm.ss tt
            // form plus DirectBillingPackage or FactoringPackage. Each run therefore gets its own
            // folder unless two runs start in the same second.
            factorCo.factorPackageFolder = $@"{Environment.GetFolderPath(Environment.SpecialFolder.Desktop)}/ManageTrucksRight/" +
                $@"{DateTime.Now.ToString("MM.dd.yyyy hh.mm.ss tt")} " +
                $@"{(isDirectBilling ? "DirectBilling" : "Factoring")}Package";

            factorPackageFolder = factorCo.factorPackageFolder;
            factoringPackFolder = factorPackageFolder;

            // The factor ID and name come from the factoringCompany instance just created, and the
            // company details from the carrier record.
            FNumberID = factorCo.FNumberID;
            factoringCompName = factorCo.factorCompName;
            compNameFactorSt = c.compThisName;
            companyPhone = c.compPhone;
            mgrName = c.compMgrName;
            mgrTitle = c.compMgrTitle;

            // FTP_Files inside the package receives a copy of each merged invoice, named by
            // invoice number.
            if (!Directory.Exists(factorPackageFolder)) Directory.CreateDirectory(factorPackageFolder);
            if (!Directory.Exists(factorPackageFolder + @"/FTP_Files/")) Directory.CreateDirectory(factorPackageFolder + @"/FTP_Files/");

            // Removes any log left by an earlier run so that the upload log covers only this
            // package.
            if (!Directory.Exists(new FileInfo(uploadRecorder).DirectoryName)) Directory.CreateDirectory(new FileInfo(uploadRecorder).DirectoryName);
            if (File.Exists(uploadRecorder))
            {
                // A delete failure, such as a locked file, is ignored, and later lines are then
                // appended to the old log.
                try { File.Delete(uploadRecorder); } catch { }
            }

            // One text file per invoice number is appended under 1001/1001 as each invoice is
            // combined. A re-run adds another line to the same file.
            invoiceWatcher = doc_Destination + @"/1001/1001";

            if (!Directory.Exists(invoiceWatcher)) Directory.CreateDirectory(invoiceWatcher);

            factorStatement_Path = doc_Destination + @"/1022";
            factorTemplate_Path = doc_Destination + @"/1029";

            // t_Invoices must be non-null here. Its sum and count become the gross amount and the
            // invoice count used by every statement.
            grossFig = t_Invoices.Sum(a => a.dollarAmount);
            int invoicesCount = t_Invoices.Count;

            numberOfInvoices = invoicesCount;
            InvGrossAmount = grossFig;

            // The list is shared by reference with factorCo, so the paths set on each invoice
            // below are visible through factorCo.invoiceItems.
            factorCo.invoiceItems = t_Invoices;

            // If this file is absent when merging starts, no letter is merged, whatever
            // send_minimumDaysForNOA_Letter holds.
            string docCompanyCodeInsidePackedStatement_Path = doc_Destination + @"/1018/" + "NOA and Release Letter.pdf";
            string factoringStatementPdf = "";

            _since_last_use = 0;

            triumphLogo = doc_Destination + @"/1029/TriumphLogo.jpg";
            manageTrucksLogo = doc_Destination + @"/1029/TalneVik.jpg";
            advisoryFinancialLogo = doc_Destination + @"/1029/AdvisoryFinancial.jpg";

            new ftp_Download_Doc("NOA and Release Letter.pdf", Dept.COMPANY_DOCUMENTS);

            // An empty invoice list stops here. The package folders and the ftp_Download_Doc call
            // above have already run.
            if (factorCo.invoiceItems.Count < 1) return;

            List<string> errorMessages = new List<string>();

            string eString = "";
            int progressCount = 0;
            // Each invoice gets its own merged PDF; an error on one is recorded and the loop goes
            // on to the next.
            foreach (invoice iItem in factorCo.invoiceItems)
            {
                eString = "";
                // Progress text such as "Combining 2 of 5", stored on Helper for display.
                Helper.processingInvoice = $"Combining {++progressCount} of {factorCo.invoiceItems.Count}";
                using (StreamWriter sw = File.AppendText(invoiceWatcher + @"/" + iItem.invNumber + ".txt"))
                {
                    sw.WriteLine(iItem.invNumber);
                }
                // Each invoice's supporting-document list starts empty on every run before new
                // paths are collected.
                iItem.invPODsFullPath = new List<string>();
                // The merged output is named from the company's invoice nickname and the invoice
                // number, e.g. "<nick> Invoice 5521.pdf", and FileMode.Create overwrites an
                // existing file.
                string mergedFileName_And_Path = factorPackageFolder + $@"/{c.compInvoiceNickName} Invoice {iItem.invNumber}.pdf";

                iItem.combinedDocPath = mergedFileName_And_Path;
                string filterForThisDoc = "";

                // Re-factoring one load requires reFactorThisOne to be "Yes_" plus this load
                // number. The newest document row for this load and invoice (Doc_Date descending)
                // then supplies the file-name suffix to search for, instead of the usual
                // -Invoice.pdf pattern.
                if (reFactorThisOne == "Yes_" + iItem.lodNumber)
                {
                    filterForThisDoc = (new DataView(masterDT_Docs, $@"LoadNumber = '{iItem.lodNumber}' AND OtherIDNumber = '{iItem.invNumber}'", "Doc_Date DESC", DataViewRowState.CurrentRows).ToTable()).Rows[0]["Doc_Name"].ToString();
                    reFactorNow = reFactorThisOne;
                }

                // Four nested try blocks each add their exception message to eString. A failure at
                // any level is therefore recorded for this invoice, and the loop moves on.
                try
                {
                    using (var fs = new FileStream(mergedFileName_And_Path, FileMode.Create))
                    {
                        try
                        {
                            using (Document document = new Document(iTextSharp.text.PageSize.A4))
                            {
                                try
                                {
                                    using (PdfCopy copy = new PdfCopy(document, fs))
                                    {
                                        try
                                        {
                                            document.Open();

                                            // Supporting documents are found by name in folder
                                            // 1001 and appended in this order: confirmations, TON
                                            // files, BOL, Lump, then Other.
                                            string combineFiltr = $@"{iItem.lodNumber}-";

                                            List<string> confirmationDocs = Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.lodNumber + "-Conf*.pdf").ToList();
                                            List<string> tonuOrTonuReceipt = Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.lodNumber + "-TON*.pdf").ToList();
                                            List<string> bol = Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.lodNumber + "-BOL*.pdf").ToList();
                                            List<string> lump = Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.lodNumber + "-Lump*.pdf").ToList();
                                            List<string> otherDocs = Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.lodNumber + "-Other*.pdf").ToList();

                                            if (tonuOrTonuReceipt.Count > 0) confirmationDocs.AddRange(tonuOrTonuReceipt.ToArray());
                                            if (bol.Count > 0) confirmationDocs.AddRange(bol.ToArray());
                                            if (lump.Count > 0) confirmationDocs.AddRange(lump.ToArray());
                                            if (otherDocs.Count > 0) confirmationDocs.AddRange(otherDocs.ToArray());

                                            string invFilename = "";

                                            // Only files over 10 bytes count, and the loop keeps
                                            // the last match. With several candidates, the one
                                            // enumerated last wins.
                                            if (filterForThisDoc != "")
                                            {
                                                foreach (var doc in Directory.GetFiles(doc_Destination + @"/1001", "*" + filterForThisDoc))
                                                {
                                                    if (new FileInfo(doc).Length > 10)
                                                    {
                                                        try
                                                        {
                                                            invFilename = doc;
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Normal case: files ending in
                                                // -<invNumber>-Invoice.pdf in folder 1001.
                                                foreach (var doc in Directory.GetFiles(doc_Destination + @"/1001", "*-" + iItem.invNumber + "-Invoice.pdf"))
                                                {
                                                    if (new FileInfo(doc).Length > 10)
                                                    {
                                                        try
                                                        {
                                                            invFilename = doc;
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }

                                            // An empty invFilename makes the PdfReader constructor
                                            // throw. The throw lands in the innermost catch and
                                            // marks this invoice as an error, so the whole package
                                            // stops at the error alert.
                                            var pgReader = new iTextSharp.text.pdf.PdfReader(invFilename);
                                            PdfReader.unethicalreading = true;
                                            if (!string.IsNullOrWhiteSpace(invFilename))
                                            {
                                                // The invoice pages go first in the merged PDF, and
                                                // the path is recorded as the invoice's final file.
                                                copy.AddDocument(pgReader);
                                                iItem.invoiceFullPath_Final = invFilename;

                                                if (File.Exists(docCompanyCodeInsidePackedStatement_Path))
                                                {
                                                    DataRow[] outerNow = master_DT.Select($"LoadBroker = '{iItem.invBroker.Replace("'", "''")}' AND NOT LoadFactoringStatementAddress = NULL", "LoadFactoredDate DESC");

                                                    // The letter is appended right after the invoice,
                                                    // only when a minimum-days value was passed, and its
                                                    // pages count toward mergedPageCount.
                                                    if (!string.IsNullOrWhiteSpace(send_minimumDaysForNOA_Letter))
                                                    {
                                                        PdfReader addingBigDocPgReader = new PdfReader(docCompanyCodeInsidePackedStatement_Path);
                                                        PdfReader.unethicalreading = true;
                                                        copy.AddDocument(addingBigDocPgReader);

                                                        // mergedPageCount counts every page merged across all invoices.
                                                        // The schedule shows it as "Page 1 of mergedPageCount + 1", the
                                                        // extra page being the schedule itself.
                                                        mergedPageCount += addingBigDocPgReader.NumberOfPages;
                                                    }
                                                }
                                            }

                                            // Worked count: a 1-page invoice, a 2-page letter and
                                            // two 1-page supporting documents add 5, so the
                                            // built-in schedule later prints "Page 1 of 6".
                                            mergedPageCount += pgReader.NumberOfPages;

                                            foreach (string eDocsPaths in confirmationDocs)
                                            {
                                                // The load number plus "-" must appear after the
                                                // first character of the path. Files whose name
                                                // contains "-Invoice" are skipped, so the invoice
                                                // isn't added twice.
                                                if (eDocsPaths.IndexOf(combineFiltr) > 0 && !new FileInfo(eDocsPaths).Name.Contains("-Invoice"))
                                                {
                                                    try
                                                    {
                                                        // The path goes into invPODsFullPath before the file
                                                        // is read, so an unreadable file appears both there
                                                        // and in missingFfiles.
                                                        iItem.invPODsFullPath.Add(eDocsPaths);
                                                        PdfReader confirmationDocReader = new PdfReader(eDocsPaths);
                                                        PdfReader.unethicalreading = true;
                                                        copy.AddDocument(confirmationDocReader);

                                                        mergedPageCount += confirmationDocReader.NumberOfPages;
                                                    }
                                                    catch (Exception) { missingFfiles += eDocsPaths.Length > 0 ? $"{eDocsPaths}\n" : ""; }
                                                }
                                            }

                                            // Closing the document finishes the merged file, so
                                            // the copy below reads a complete PDF.
                                            if (document != null) document.Close();

                                            try
                                            {
                                                // The path joins ftp_Files before File.Copy runs. A
                                                // failed copy therefore still leaves the path queued
                                                // for upload, and the copy error is swallowed.
                                                var fCopyToPath = factorPackageFolder + $@"/FTP_Files/{iItem.invNumber}.pdf";
                                                ftp_Files.Add(fCopyToPath);
                                                File.Copy(iItem.combinedDocPath, fCopyToPath);
                                            }
                                            catch { }
                                        }
                                        catch (Exception exp1)
                                        {
                                            eString += $"  {exp1.Message}\n";
                                        }
                                    }
                                }
                                catch (Exception exp2)
                                {
                                    eString += $"  {exp2.Message}\n";
                                }
                            }
                        }
                        catch (Exception exp3)
                        {
                            eString += $"  {exp3.Message}\n";
                        }
                    }
                }
                catch (Exception exp4)
                {
                    eString += $"  {exp4.Message}\n";
                }

                // Errors are grouped per invoice, with its load and invoice numbers, for one
                // combined alert.
                if (!string.IsNullOrWhiteSpace(eString))
                    errorMessages.Add($"LoadNumber: {iItem.lodNumber}   InvoiceNumber: {iItem.invNumber}\n  {eString}");
            }

            // Any invoice error stops the run here: only the alert is shown, and no statement,
            // database update, upload or email follows.
            if (errorMessages.Count > 0) 
            {
                // The per-invoice messages are separated by blank lines in a single info alert.
                showAlert.msg_Info(string.Join("\n\n", errorMessages), "INVOICES WITH ERRORS");
            }
            else
            {
                // Opens the package folder for the user while the rest is being built.
                Helper.openItem(factorCo.factorPackageFolder);

                // InvoicesOnly.pdf joins just the invoice files, in invoice-list order, without
                // letters or supporting documents.
                string finalScheduleXls = factoringPackFolder + $@"/InvoicesOnly.pdf";
                thisScheduleXls = finalScheduleXls;

                using (var fs = new FileStream(finalScheduleXls, FileMode.Create))
                {
                    using (Document document = new Document(iTextSharp.text.PageSize.A4))
                    {
                        using (PdfCopy copy = new PdfCopy(document, fs))
                        {
                            document.Open();

                            foreach (invoice invo in factorCo.invoiceItems)
                            {
                                // Looks up the invoice again by the -Invoice.pdf pattern, even for
                                // a re-factored load.
                                string[] invoiceFiles = Directory.GetFiles(doc_Destination + @"/1001", "*-" + invo.invNumber + "-Invoice.pdf");
                                string invoPath = "";

                                // When no file matches, indexing the empty array throws and a
                                // message box names the invoice. That invoice is then left out of
                                // InvoicesOnly.pdf.
                                try { invoPath = invoiceFiles[0]; } catch { MessageBox.Show(invo.invNumber, "INVOICE WITH ERRORS"); }
                                if (!string.IsNullOrWhiteSpace(invoPath))
                                {
                                    invo.invoiceFullPath_Final = invoPath;
                                    PdfReader pgReader = new PdfReader(invoPath);
                                    PdfReader.unethicalreading = true;
                                    copy.AddDocument(pgReader);
                                }
                            }
                            if (document != null) document.Close();
                        }
                    }
                }

                // Statement name = date (MMddyyyy) + count as 00# + cents as 0000000# + kind.
                // Example: 3 invoices totalling 1234.50 give "003" and "00123450", followed by " -
                // FactoringStatement.pdf". A count over 999 or cents over eight digits just widens
                // its field.
                string factorSttDoc = DateTime.Now.ToString("MMddyyyy") + invoicesCount.ToString("00#") + (grossFig * 100).ToString("0000000#") + " - " + (isDirectBilling ? "DirectBilling" : "Factoring") + "Statement.pdf";
                // The statement path is stored on the first invoice, and an index error on an
                // empty list is ignored.
                try { factorCo.invoiceItems[0].factoringStatementFullPath = factorStatement_Path + @"/" + factorSttDoc; } catch { }

                factorCo.factorStatements = new List<string>();

                // IDs 1015 and 1016 share the general template schedule.
                List<string> factPayUsingTemplate =("1015,1016".Split(','))?.ToList();
                // Direct billing takes precedence over every FNumberID. The else-if chain below
                // runs only for factoring, and each ID reaches only its own schedule method.
                if (isDirectBilling)
                {
                    directBillingSchedule(Helper.carrier.Item1, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1006")
                {
                    gulfCreditSchedule(Helper.carrier.Item1, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1007")
                {
                    integraFunding(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1002")
                {
                    triumphSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1009")
                {
                    Pay4FreightSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1004")
                {
                    RTSFinancialSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1013")
                {
                    BAM_CapitalSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1012")
                {
                    phoenixCapitalSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (FNumberID == "1014")
                {
                    Loves_Schedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else if (factPayUsingTemplate.Contains(FNumberID))
                {
                    generalBillingSchedule(_MC, compNameFactorSt, phoneFormat(companyPhone), factorSttDoc);
                }
                else
                {
                    // Built-in schedule layout for any ID without a dedicated method. It is
                    // written straight to the statements folder and added to factorStatements.
                    string finalCdPath = factorStatement_Path + @"/" + factorSttDoc;

                    if (FNumberID == "1004")
                    {
                        finalCdPath = factorStatement_Path + @"/" + factorSttDoc.Replace("FactoringStatement", "FactoringStatement-2");
                    }

                    // When reFactorNow is exactly "Yes" and the file exists, the old statement is
                    // kept by renaming it, e.g. X.pdf to X-old-<MMddyyyyhhmmsstt>.pdf, before the
                    // new one is written.
                    if (reFactorNow == "Yes" && File.Exists(finalCdPath)) File.Move(finalCdPath, finalCdPath.Replace(".pdf", "-old-" + DateTime.Now.ToString("MMddyyyyhhmmsstt") + ".pdf"));

                    // Relative column widths 10:3.5:3.5:5:6 over 500 points give about 178.6,
                    // 62.5, 62.5, 89.3 and 107.1 points.
                    float[] widths = new float[] { 10f, 3.5f, 3.5f, 5f, 6f };

                    // Letter page with margins of 20 left, 20 right, 55 top and 35 bottom. The
                    // FileStream handed to PdfWriter is the statement file itself.
                    Document doc = new Document(PageSize.LETTER, 20, 20, 55, 35);
                    PdfWriter.GetInstance(doc, new FileStream(finalCdPath, FileMode.Create));
                    doc.Open();

                    // Only IDs 1002 and 1003 have a logo. For others lgPath stays empty,
                    // File.Exists is false and no image is added.
                    string lgPath = string.Empty;
                    if (FNumberID == "1002") lgPath = triumphLogo;
                    else if (FNumberID == "1003") lgPath = advisoryFinancialLogo;

                    if (File.Exists(lgPath))
                    {
                        iTextSharp.text.Image logoImage = iTextSharp.text.Image.GetInstance(lgPath);

                        logoImage.ScaleToFit(140f, 175);
                        // On a Letter page (612 x 792 points), the logo's lower-left corner sits
                        // at x = 612 - 20 - 540 = 52 and y = 792 - 20 - 56 = 716. ScaleToFit keeps
                        // the aspect ratio within 140 x 175.
                        logoImage.SetAbsolutePosition(doc.PageSize.Width - 20 - 540, doc.PageSize.Height - 20 - 56);
                        doc.Add(logoImage);
                    }
                    // The leading spaces push the title toward the right within the paragraph.
                    iTextSharp.text.Phrase blank = new iTextSharp.text.Phrase
                        (
                        $"                                                                                                                 SCHEDULE OF ACCOUNTS",
                        new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)
                        );
                    doc.Add(new Paragraph(blank));

                    PdfPTable headerTable = new PdfPTable(5);
                    headerTable.SpacingBefore = 14;
                    headerTable.TotalWidth = 500f;
                    headerTable.LockedWidth = true;

                    // 1002 always prints "Page 1 of 1". Other IDs print the merged page count plus
                    // one for the schedule itself.
                    PdfPCell pageNumberCell = new PdfPCell(new iTextSharp.text.Phrase(string.Format("Page 1 of {0}", FNumberID == "1002" ? 1 : mergedPageCount + 1), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                    pageNumberCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    pageNumberCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    pageNumberCell.Colspan = 5;
                    pageNumberCell.HorizontalAlignment = 2;
                    headerTable.AddCell(pageNumberCell);

                    // The TO/FROM line with the factor and company names is left out for 1002.
                    if (FNumberID != "1002")
                    {
                        PdfPCell toFromCell = new PdfPCell(new iTextSharp.text.Phrase("TO: " + factoringCompName + "           FROM:  " + compNameFactorSt, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        toFromCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        toFromCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        toFromCell.Colspan = 5;
                        toFromCell.HorizontalAlignment = 0;
                        headerTable.AddCell(toFromCell);
                    }

                    doc.Add(headerTable);

                    PdfPTable scheduleTable = new PdfPTable(5);

                    scheduleTable.TotalWidth = 500f;
                    scheduleTable.LockedWidth = true;
                    scheduleTable.SetWidths(widths);
                    scheduleTable.HorizontalAlignment = 1;
                    scheduleTable.SpacingBefore = 23;
                    scheduleTable.SpacingAfter = 4f;

                    iTextSharp.text.Font font_p1 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                    iTextSharp.text.Font font_p2 = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                    // Column headings differ by ID: 1002 keeps the DTR_NAME/PO/INVAMT set, and
                    // others use broker, load number and amount titles.
                    string[] columnTitles = new string[] { "DTR_NAME", "INVOICE#", "INV_DATE", "PO", "INVAMT" };

                    if (FNumberID != "1002") columnTitles = new string[] { "BROKER NAME", "INVOICE#", "INV_DATE", "LOAD NUMBER", "AMOUNT" };

                    #region TABLE 1
                    // Header row: is1 runs from 0 to 4, giving one cell per column.
                    for (int is1 = 0; is1 <= 4; is1++)
                    {
                        PdfPCell cell = new PdfPCell();
                        switch (is1)
                        {
                            case 10:
                            case 30:
                            case 50:
                                {
                                    cell = new PdfPCell(new iTextSharp.text.Phrase(columnTitles[is1], font_p2));
                                    cell.Border = 0;
                                    cell.BorderWidthBottom = 1;
                                    if (FNumberID != "1002") cell.HorizontalAlignment = 0;
                                    scheduleTable.AddCell(cell);
                                    break;
                                }
                            // Grey header cell. For IDs other than 1002, headings are left-aligned
                            // with indent 2 and the amount heading is right-aligned; for 1002 all
                            // are centred.
                            default:
                                {
                                    cell = new PdfPCell(new iTextSharp.text.Phrase(columnTitles[is1], font_p1));
                                    cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;

                                    // https://stackoverflow.com/questions/15056905/how-to-change-the-style-for-table-cells-in-itextsharp // https://stackoverflow.com/questions/28716093/pdfpcell-itextsharp-horizontal-alignment

                                    if (FNumberID != "1002")
                                    {
                                        cell.HorizontalAlignment = 0;
                                        cell.Indent = 2;
                                    }
                                    else
                                    {
                                        cell.HorizontalAlignment = 1;
                                    }

                                    if (FNumberID != "1002" && is1 == 4) cell.HorizontalAlignment = 2;
                                    cell.RightIndent = 10;
                                    scheduleTable.AddCell(cell);
                                    break;
                                }
                        }
                    }
                    #endregion

                    #region TABLE 2
                    // Always 30 rows. Invoices fill the first rows in list order, and the rest are
                    // blank cells that keep the form's height. With more than 30 invoices only the
                    // first 30 are listed, while the footer count and total still cover all of
                    // them.
                    for (int rowNumber = 1; rowNumber <= 30; rowNumber++)
                    {
                        if (rowNumber <= numberOfInvoices)
                        {
                            var currItem = t_Invoices[rowNumber - 1];

                            PdfPCell cell = new PdfPCell(new iTextSharp.text.Phrase(currItem.invBroker, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK))); // BrName as DTR_Name
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new iTextSharp.text.Phrase(currItem.invNumber, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new iTextSharp.text.Phrase(currItem.invDate, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new iTextSharp.text.Phrase(currItem.lodNumber, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            // invAmount has "$" removed, is parsed, and is shown as currency in
                            // the current culture; e.g. "1250.5" prints as $1,250.50 under en-US.
                            cell = new PdfPCell(new iTextSharp.text.Phrase(Convert.ToDouble(currItem.invAmount.Replace("$", "").Trim()).ToString("C2"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.HorizontalAlignment = 2;
                            cell.RightIndent = 10;
                            scheduleTable.AddCell(cell);
                        }
                        else
                        {
                            for (int xx = 1; xx <= 5; xx++)
                            {
                                PdfPCell blankCell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                                scheduleTable.AddCell(blankCell);
                            }
                        }
                    }
                    #endregion

                    PdfPCell footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    // Footer: a blank spacer row, then the count over four columns with INVOICE or
                    // INVOICES chosen by number.
                    footerCell = new PdfPCell(new iTextSharp.text.Phrase($"{numberOfInvoices}  {(numberOfInvoices == 1 ? "INVOICE" : "INVOICES")} - THIS SCHEDULE:"));
                    footerCell.Border = 0;
                    footerCell.Colspan = 4;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    // The total uses plain ToString rather than currency format, so 1250.5 shows
                    // as "$  1250.5".
                    footerCell = new PdfPCell(new iTextSharp.text.Phrase("$  " + InvGrossAmount.ToString()));
                    footerCell.BorderWidth = 1.25f;
                    footerCell.HorizontalAlignment = 2;
                    footerCell.Colspan = 1;
                    scheduleTable.AddCell(footerCell);

                    // The assignment wording uses the fixed assignee text for 1002 and
                    // factoringCompName for every other ID, in both places it names the assignee.
                    Phrase assignmentText = new Phrase(String.Join("",
                        $"For valuable consideration, receipt of which is hereby acknowledged, the undersigned hereby SELLS, assigns, sets over and transfers to ",
                        $"{(FNumberID == "1002" ? @"Advance Business Capital LLC d/b/a Triumph Business Capital (""TRIUMPH"")" : factoringCompName)}",
                        $", its successors or assigns, all its rights, title and interest in and to the invoices listed above, including all monies due or to become due thereon, ", 
                        $"all in accordance with and pursuant to the Factoring and Security Agreement now existing by and between the undersigned and ",
                        $"{(FNumberID == "1002" ? "TRIUMPH" : factoringCompName)}",
                        $", the conditions, representations, warranties and agreements of which are made part of this SALE and assignment and incorporated herein by reference."),
                        new Font(Font.FontFamily.HELVETICA, 8.25f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK));

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    // The assignment paragraph spans all five columns and five rows.
                    footerCell = new PdfPCell(assignmentText);
                    footerCell.Colspan = 5;
                    footerCell.Rowspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    // Signature block; each row fills five columns. The rows are: the label row;
                    // company name (2) with a blank (3); signature label (2), blank (1) and date
                    // label (2); then mgrName (2), blank (1) and the date (2).
                    footerCell = new PdfPCell(new iTextSharp.text.Phrase("Company Name", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK))
                    { });
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(compNameFactorSt) { }); // underline
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 3;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase("Authorization Signature", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK))
                    { });
                    footerCell.Colspan = 2;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 1;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase("Date of Assignment", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)) { });
                    footerCell.Colspan = 2;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(mgrName) { }); // underline
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(" "));
                    footerCell.Colspan = 1;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new iTextSharp.text.Phrase(myNowNow));
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 2;
                    scheduleTable.AddCell(footerCell);

                    doc.Add(scheduleTable);
                    doc.Close();

                    // Within the constructor, this is the one place that adds to factorStatements.
                    factorCo.factorStatements.Add(finalCdPath);
                }


                // One statement is used as is, and several are merged into one file by
                // ManageDocuments.combineDocuments. The database name is "<ticks>-Factoring
                // Statement.pdf" or "<ticks>-Direct Billing Statement.pdf", made unique per run by
                // DateTime.Now.Ticks. factor_Statement_toDB is set only when factorStatements has
                // at least one entry.
                if (factorCo.factorStatements != null)
                {
                    if (factorCo.factorStatements.Count == 1)
                    {
                        factor_Statement_toDB = new factoringCompany.FactoringStatementDocuments
                        {
                            sourceStatementFullPath = factorCo.factorStatements[0],
                            doc_name_for_DB = string.Format("{0}-{1} Statement.pdf", DateTime.Now.Ticks, isDirectBilling ? "Direct Billing" : "Factoring")
                        };
                    }
                    else if (factorCo.factorStatements.Count > 1)
                    {
                        string comb_statements = ManageDocuments.combineDocuments(factorCo.factorStatements);
                        factor_Statement_toDB = new factoringCompany.FactoringStatementDocuments
                        {
                            sourceStatementFullPath = comb_statements,
                            doc_name_for_DB = string.Format("{0}-{1} Statement.pdf", DateTime.Now.Ticks, isDirectBilling ? "Direct Billing" : "Factoring")
                        };
                    }
                }

                // For these five IDs, a second "-Ext" schedule with the same layout as the
                // built-in one is written, whichever branch above produced the main statement. It
                // is then copied into the package as FactoringStatementFormatted.pdf.
                if (FNumberID == "1002" || FNumberID == "1003" || FNumberID == "1004" || FNumberID == "1005" || FNumberID == "1008")
                {
                    // Example: "X - FactoringStatement.pdf" becomes "X -
                    // FactoringStatement-Ext.pdf", and for 1004 the next step turns it into "X -
                    // FactoringStatement-2-Ext.pdf".
                    string finalFormattedScd = factorSttDoc.Replace("FactoringStatement", "FactoringStatement-Ext");
                    factoringStatementPdf = factorStatement_Path + @"/" + finalFormattedScd;

                    if (FNumberID == "1004")
                    {
                        factoringStatementPdf = factorStatement_Path + @"/" + finalFormattedScd.Replace("FactoringStatement", "FactoringStatement-2");
                    }

                    // Same "-old-" rename as for the built-in statement, when reFactorNow is
                    // exactly "Yes".
                    if (reFactorNow == "Yes" && File.Exists(factoringStatementPdf)) File.Move(factoringStatementPdf, factoringStatementPdf.Replace(".pdf", "-old-" + DateTime.Now.ToString("MMddyyyyhhmmsstt") + ".pdf"));

                    float[] widths = new float[] {10f, 3.5f, 3.5f, 5f, 6f};

                    Document doc = new Document(PageSize.LETTER, 20, 20, 55, 35);
                    PdfWriter.GetInstance(doc, new FileStream(factoringStatementPdf, FileMode.Create));
                    doc.Open();

                    string lgPath = string.Empty;
                    // These logo paths are built directly but point to the same files as the logo
                    // fields set in the constructor.
                    if (FNumberID == "1002") lgPath = doc_Destination + @"/1029/TriumphLogo.jpg";
                    else if (FNumberID == "1003") lgPath = doc_Destination + @"/1029/AdvisoryFinancial.jpg";

                    if (File.Exists(lgPath))
                    {
                        iTextSharp.text.Image logoImage = iTextSharp.text.Image.GetInstance(lgPath);

                        logoImage.ScaleToFit(140f, 175);
                        logoImage.SetAbsolutePosition(doc.PageSize.Width - 20 - 540, doc.PageSize.Height - 20 - 56);
                        doc.Add(logoImage);
                    }
                    Phrase blank = new Phrase
                        (
                        $"                                                                                                                 SCHEDULE OF ACCOUNTS",
                        new Font(Font.FontFamily.HELVETICA, 12, Font.BOLD, iTextSharp.text.BaseColor.BLACK)
                        );
                    doc.Add(new Paragraph(blank));

                    PdfPTable headerTable = new PdfPTable(5);
                    headerTable.SpacingBefore = 14;
                    headerTable.TotalWidth = 500f;
                    headerTable.LockedWidth = true;

                    // Same page-count rule as the built-in statement: 1002 gets 1, others get
                    // mergedPageCount + 1.
                    PdfPCell pageNumberCell = new PdfPCell(new Phrase(string.Format("Page 1 of {0}", FNumberID == "1002" ? 1 : mergedPageCount + 1), new Font(Font.FontFamily.HELVETICA, 11f, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                    pageNumberCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    pageNumberCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    pageNumberCell.Colspan = 5;
                    pageNumberCell.HorizontalAlignment = 2;
                    headerTable.AddCell(pageNumberCell);

                    if (FNumberID != "1002")
                    {
                        PdfPCell toFromCell = new PdfPCell(new Phrase("TO: " + factoringCompName + "           FROM:  " + compNameFactorSt, new Font(Font.FontFamily.HELVETICA, 11f, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        toFromCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        toFromCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        toFromCell.Colspan = 5;
                        toFromCell.HorizontalAlignment = 0;
                        headerTable.AddCell(toFromCell);
                    }

                    doc.Add(headerTable);

                    PdfPTable scheduleTable = new PdfPTable(5);

                    scheduleTable.TotalWidth = 500f;
                    scheduleTable.LockedWidth = true;
                    scheduleTable.SetWidths(widths);
                    scheduleTable.HorizontalAlignment = 1;
                    scheduleTable.SpacingBefore = 23;
                    scheduleTable.SpacingAfter = 4f;

                    Font font_p1 = new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                    Font font_p2 = new Font(Font.FontFamily.HELVETICA, 10, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                    string[] columnTitles = new string[] { "DTR_NAME", "INVOICE#", "INV_DATE", "PO", "INVAMT" };

                    // Same heading sets as the built-in statement.
                    if (FNumberID != "1002") columnTitles = new string[] { "BROKER NAME", "INVOICE#", "INV_DATE", "LOAD NUMBER", "AMOUNT" };

                    #region TABLE 1
                    for (int is1 = 0; is1 <= 4; is1++)
                    {
                        PdfPCell cell = new PdfPCell();
                        switch (is1)
                        {
                            case 10:
                            case 30:
                            case 50:
                                {
                                    cell = new PdfPCell(new Phrase(columnTitles[is1], font_p2));
                                    cell.Border = 0;
                                    cell.BorderWidthBottom = 1;
                                    if (FNumberID != "1002") cell.HorizontalAlignment = 0;
                                    scheduleTable.AddCell(cell);
                                    break;
                                }
                            default:
                                {
                                    cell = new PdfPCell(new Phrase(columnTitles[is1], font_p1));
                                    cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;

                                    // https://stackoverflow.com/questions/15056905/how-to-change-the-style-for-table-cells-in-itextsharp // https://stackoverflow.com/questions/28716093/pdfpcell-itextsharp-horizontal-alignment

                                    if (FNumberID != "1002")
                                    {
                                        cell.HorizontalAlignment = 0;
                                        cell.Indent = 2;
                                    }
                                    else
                                    {
                                        cell.HorizontalAlignment = 1;
                                    }

                                    if (FNumberID != "1002" && is1 == 4) cell.HorizontalAlignment = 2;
                                    cell.RightIndent = 10;
                                    scheduleTable.AddCell(cell);
                                    break;
                                }
                        }
                    }
                    #endregion

                    #region TABLE 2
                    // Same 30-row rule as the built-in statement's table: invoices beyond the 30th
                    // get no row.
                    for (int rowNumber = 1; rowNumber <= 30; rowNumber++)
                    {
                        if (rowNumber <= numberOfInvoices)
                        {
                            var currItem = t_Invoices[rowNumber - 1];

                            PdfPCell cell = new PdfPCell(new Phrase(currItem.invBroker, new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK))); // BrName as DTR_Name
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(currItem.invNumber, new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(currItem.invDate, new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(currItem.lodNumber, new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            scheduleTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(Convert.ToDouble(currItem.invAmount.Replace("$", "").Trim()).ToString("C2"), new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.HorizontalAlignment = 2;
                            cell.RightIndent = 10;
                            scheduleTable.AddCell(cell);
                        }
                        else
                        {
                            for (int xx = 1; xx <= 5; xx++)
                            {
                                PdfPCell blankCell = new PdfPCell(new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 9, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                                scheduleTable.AddCell(blankCell);
                            }
                        }
                    }
                    #endregion

                    PdfPCell footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase($"{numberOfInvoices}  {(numberOfInvoices == 1 ? "INVOICE" : "INVOICES")} - THIS SCHEDULE:"));
                    footerCell.Border = 0;
                    footerCell.Colspan = 4;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase("$  " + InvGrossAmount.ToString()));
                    footerCell.BorderWidth = 1.25f;
                    footerCell.HorizontalAlignment = 2;
                    footerCell.Colspan = 1;
                    scheduleTable.AddCell(footerCell);

                    Phrase assignmentText = new Phrase(String.Join("",
                        $"For valuable consideration, receipt of which is hereby acknowledged, the undersigned hereby SELLS, assigns, sets over and transfers to ",
                        $"{(FNumberID == "1002" ? @"Advance Business Capital LLC d/b/a Triumph Business Capital (""TRIUMPH"")" : factoringCompName)}",
                        $", its successors or assigns, all its rights, title and interest in and to the invoices listed above, including all monies due or to become due thereon, ",
                        $"all in accordance with and pursuant to the Factoring and Security Agreement now existing by and between the undersigned and ",
                        $"{(FNumberID == "1002" ? "TRIUMPH" : factoringCompName)}",
                        ", the conditions, representations, warranties and agreements of which are made part of this SALE and assignment and incorporated herein by reference."),
                        new Font(Font.FontFamily.HELVETICA, 8.25f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK));

                    footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(assignmentText);
                    footerCell.Colspan = 5;
                    footerCell.Rowspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase("Company Name", new Font(Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK))
                    { });
                    footerCell.Colspan = 5;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(compNameFactorSt) { }); // underline
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 3;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase("Authorization Signature", new Font(Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK))
                    { });
                    footerCell.Colspan = 2;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 1;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase("Date of Assignment", new Font(Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)) { });
                    footerCell.Colspan = 2;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(mgrName) { }); // underline
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 1;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(" "));
                    footerCell.Colspan = 1;
                    footerCell.Border = 0;
                    scheduleTable.AddCell(footerCell);

                    footerCell = new PdfPCell(new Phrase(myNowNow));
                    footerCell.Colspan = 2;
                    footerCell.HorizontalAlignment = 2;
                    scheduleTable.AddCell(footerCell);

                    doc.Add(scheduleTable);
                    doc.Close();

                    // The formatted copy in the package is best effort, and a copy error is
                    // ignored.
                    if (File.Exists(factoringStatementPdf))
                    {
                        try
                        {
                            File.Copy(factoringStatementPdf, factoringPackFolder + @"/FactoringStatementFormatted.pdf");
                        }
                        catch { }
                    }
                }

                // Copies the chosen statement into the package as Factoring_Statement.pdf.
                if(File.Exists(factor_Statement_toDB.sourceStatementFullPath))
                    File.Copy(factor_Statement_toDB.sourceStatementFullPath, factorCo.factorPackageFolder + @"/Factoring_Statement.pdf");

                string myString = ""; string dateC = "";
                // The summary is named Direct_Billed_Invoice_Summary.txt or
                // Factored_Invoice_Summary.txt depending on the mode, and it is appended to, not
                // overwritten.
                string folderFileFullPath = factoringPackFolder + $@"/{(isDirectBilling ? "Direct_Billed" : "Factored")}_Invoice_Summary.txt";
                string myText = "Inv. Number|Inv. Date|Inv. Broker|Inv. Load Number|Inv. Amount";

                // The UPDATE statements are built inside the same try as the file write. An I/O
                // error therefore leaves myString holding only the statements built before it, and
                // the catch hides the error.
                try
                {
                    using (StreamWriter sw = File.AppendText(folderFileFullPath))
                    {
                        sw.WriteLine($" {(isDirectBilling ? "DIRECT BILLED" : "FACTORED")} INVOICE SUMMARY");
                        sw.WriteLine(myText);
                        foreach (invoice item5 in factorCo.invoiceItems)
                        {
                            // One pipe-delimited line per invoice, in the header's column order,
                            // e.g. 5521|<date>|<broker>|<load>|1250.5.
                            myText = @"" + item5.invNumber + "|" + item5.invDate + "|" + item5.invBroker + "|" + item5.lodNumber + "|" + item5.invAmount;
                            sw.WriteLine(myText);

                            // Direct billing sets only the DirectBilling columns, while factoring
                            // sets the factored date, company, statement name and amount. Both
                            // copy LoadInvoiceAmount into the amount column and match on invoice
                            // number and _MC, so a repeated invoice number updates every matching
                            // row for this carrier.
                            if (isDirectBilling)
                            {
                                myString += "UPDATE tblLoads1 SET" +
                                    $" DirectBillingDate = '{(_now_CST).ToString("yyyy-MM-dd")}'," +
                                    $" DirectBillingStatementAddress = '{factor_Statement_toDB.doc_name_for_DB}'," +
                                    $" DirectBillingAmount = LoadInvoiceAmount" +
                                    $" WHERE LoadInvoiceNumber = '{sqlText(item5.invNumber)}' AND LoadThisCo = '{_MC}';";
                            }
                            else
                            {
                                myString += "UPDATE tblLoads1 SET" +
                                    $" LoadFactoredDate = '{(_now_CST).ToString("yyyy-MM-dd")}'," +
                                    $" LoadFactoringCompany = '{factorCo.factorCompName.Replace("'", "''")}'," +
                                    $" LoadFactoringStatementAddress = '{factor_Statement_toDB.doc_name_for_DB}'," +
                                    $" LoadFactoredAmount = LoadInvoiceAmount" +
                                    $" WHERE LoadInvoiceNumber = '{sqlText(item5.invNumber)}' AND LoadThisCo = '{_MC}';";
                            }
                        }
                        // The summary ends with the gross total through moneyFormat_to_display and
                        // the invoice count.
                        sw.WriteLine("------------------------------------------------------");
                        sw.WriteLine("Sum Total Invoice(s):  " + moneyFormat_to_display(InvGrossAmount.ToString("")));
                        sw.WriteLine($@"Count Total Invoice(s):     {invoicesCount}");
                    };
                }
                catch { }

                // Test mode skips the database writes and the statement upload, so a rehearsal
                // leaves the load rows unchanged.
                if (!running_a_test_or_training_on_factoring)
                {
                    updateData.updateQRY(myString + dateC);

                    // Uploads the chosen statement under its database name, dated today, to the
                    // factoring statements department.
                    new uploadFiles(factor_Statement_toDB.sourceStatementFullPath, "", "", 
                        DateTime.Now.ToString("yyyy-MM-dd"),
                        factor_Statement_toDB.doc_name_for_DB, $@"{(isDirectBilling ? "Direct Billing" : "Factoring")} Statement", Dept.FACTORING_STATEMENT_DOCUMENTS);
                }

                // Attachments: the first schedule spreadsheet in the package (factoring pattern
                // first, then direct billing), else the statement PDF, followed by every merged
                // invoice in FTP_Files.
                List<string> emailFilePaths = new List<string>();
                string[] factoringScheduleFiles = Directory.GetFiles(factoringPackFolder + @"/", "*FactoringSchedule*.xls*");
                string[] directBillingScheduleFiles = Directory.GetFiles(factoringPackFolder + @"/", "*DirectBillingSchedule*.xls*");
                string ScheduleXLSPAth = factoringScheduleFiles.Length > 0 ? factoringScheduleFiles[0] :
                    directBillingScheduleFiles.Length > 0 ? directBillingScheduleFiles[0] : "";

                string[] fndHas_FTP_Files = Directory.GetFiles(factoringPackFolder + @"/FTP_Files/", "*.pdf");
                // Direct billing always goes by email from the company address, with no FTP step.
                if (isDirectBilling)
                {
                    if (File.Exists(ScheduleXLSPAth)) emailFilePaths.Add(ScheduleXLSPAth);
                    else if (File.Exists(factor_Statement_toDB.sourceStatementFullPath)) emailFilePaths.Add(factor_Statement_toDB.sourceStatementFullPath);

                    foreach (string fileP in fndHas_FTP_Files)
                    {
                        if (File.Exists(fileP)) emailFilePaths.Add(fileP);
                    }

                    try
                    {
                        sendEmailsWithDocumentSizeConsideration(emailFilePaths, c.compEmail, "Enter a valid email address here",
                            email_Body: $"We have attached a schedule of our invoices together with the supporting invoice documents, for payment.\n\nPlease remit payment as agreed.");
                    }
                    catch { }
                }
                else
                {
                    // Integrated submission needs test mode off, useIntergrationToSubmit on, and
                    // either stored credentials or ID 1013 or 1014, which bring their own. When it
                    // runs, the method returns afterwards and no email is sent; otherwise control
                    // falls through to the email below.
                    if (!running_a_test_or_training_on_factoring && factorCo.useIntergrationToSubmit)
                    {
                        if (factorCo.hasFactoringCredentials || FNumberID == "1013" || FNumberID == "1014")
                        {
                            var fileUploaded = "";
                            // Clears the log again so it holds only this upload.
                            if (File.Exists(uploadRecorder)) File.Delete(uploadRecorder);

                            // Uploads run on a BackgroundWorker while the loop at the end keeps
                            // the UI pumping messages. The constructor returns only after DoWork
                            // and the completion handler are done.
                            BackgroundWorker a_backgrounder = new BackgroundWorker();
                            a_backgrounder.DoWork += new DoWorkEventHandler((object s, DoWorkEventArgs e) =>
                            {
                                try
                                {
                                    // Starts from the factor's stored FTP user, password and
                                    // server; TMS_Input holds an optional extra path segment.
                                    string _u = factorCo.ftpUser, _p = factorCo.ftpPass, _s = factorCo.ftpServer, TMS_Input = "";
                                    // For one server host pattern whose address doesn't already
                                    // contain TMS_Input, "/TMS_Input" is appended to the URL path.
                                    if (_s.Contains(".triumphbcap.com") && !_s.Contains("TMS_Input")) TMS_Input = "/TMS_Input";

                                    // For 1013 the FTP login comes from named connection strings
                                    // in the application configuration.
                                    if (FNumberID == "1013")
                                    {
                                        _u = System.Configuration.ConfigurationManager.ConnectionStrings["ftpForAPIDldUser"].ConnectionString;
                                        _p = System.Configuration.ConfigurationManager.ConnectionStrings["ftpForAPIDldPword"].ConnectionString;
                                        _s = System.Configuration.ConfigurationManager.ConnectionStrings["ftpForAPIDldServer"].ConnectionString;
                                    }

                                    if (FNumberID == "1014")
                                    {
                                        // Sets the static SK fields before the SK send call below:
                                        // the company code, the factor name, and date (MMddyy) and
                                        // time (HHmmss) stamps taken from a single DateTime.Now.
                                        string cmpNm = factorCo.companyCodeWithFactoringCo, fctrCo = factorCo.factorCompName;
                                        var dataT = DateTime.Now;

                                        string loves_date = dataT.ToString("MMddyy"), loves_time = dataT.ToString("HHmmss");

                                        SK.companyLovesCode = cmpNm; SK.companyName = fctrCo; SK.dateStamp = dataT.ToString("MMddyy"); SK.timeStamp = dataT.ToString("HHmmss");

                                        // Takes the first file in FTP_Files whose name contains
                                        // "Bill of Sale", or an empty string when there is none.
                                        // That entry goes first in the upload list.
                                        string factDoc = ""; try
                                        {
                                            factDoc = Directory.GetFiles(factoringPackFolder + @"/FTP_Files/", "*Bill of Sale*.pdf")[0];
                                        }
                                        catch { }
                                        List<string> loves_files = new List<string> { factDoc };

                                        foreach (var f in ftp_Files) loves_files.Add(f);
                                        // The new list is always one entry longer, so ftp_Files is
                                        // replaced and the bill-of-sale slot leads.
                                        if (loves_files.Count > ftp_Files.Count) ftp_Files = loves_files;

                                        // The folder name is code_factorName, unless the code is
                                        // longer than 7 characters and contains "_". In that case
                                        // the whole code is used and only the part before the
                                        // first "_" becomes SK's company code. Example:
                                        // "AB12345_X" gives code "AB12345" and folder "AB12345_X";
                                        // "AB12" gives "AB12_<factor name>".
                                        string coName = cmpNm + "_" + fctrCo; if (cmpNm.Length > 7 && cmpNm.Contains("_"))
                                        {
                                            SK.companyLovesCode = cmpNm.Split('_')[0];
                                            coName = cmpNm;
                                        }

                                        // Waits while Loves_Schedule_Done is empty, for at most
                                        // 120 sleeps of 250 ms (30 s), then clears it for the next
                                        // run.
                                        for (long h = 0; Loves_Schedule_Done == "" && h < 30000; h += 250) System.Threading.Thread.Sleep(250);
                                        Loves_Schedule_Done = "";

                                        // Server, user and password come from connection strings,
                                        // and the remote set is named Exhibit_<MMddyy>_<HHmmss>
                                        // from the stamps above.
                                        SK.SendLOVES(loves_files,
                                            System.Configuration.ConfigurationManager.ConnectionStrings["ftpLovesServer"].ConnectionString,
                                            System.Configuration.ConfigurationManager.ConnectionStrings["ftpLovesServerUser"].ConnectionString,
                                            System.Configuration.ConfigurationManager.ConnectionStrings["ftpLovesServerPword"].ConnectionString,
                                            $"{coName}",
                                            $"Exhibit_{loves_date}_{loves_time}"
                                            );

                                        // Files that SK reports as unsent are appended to
                                        // FailedUpload.txt in FTP_Files, and that file is then
                                        // opened.
                                        if (SK.unSent.Count > 0)
                                        {
                                            string files_not_loaded = factoringPackFolder + @"/FTP_Files/FailedUpload.txt";
                                            using (StreamWriter sw = File.AppendText(files_not_loaded))
                                            {
                                                sw.WriteLine($"FILES NOT UPLOADED TO SERVER");
                                                foreach (var file in SK.unSent) sw.WriteLine(file);
                                            }
                                            Helper.openItem(files_not_loaded);
                                        }

                                        // The confirmation email reports filesSent.Count files for
                                        // ftp_Files.Count invoices, a count that includes the
                                        // bill-of-sale slot. A send failure is ignored.
                                        filesSent = SK.master_SFTP_Files; // for the emails sent
                                        try
                                        {
                                            new emailThru_Outlook(c.compEmail, new List<string>() { factorCo.factorCompEmail }, new List<string>(), new List<string>(), "Factoring Invoices Uploaded",
                                                $"This email serves to confirm that we have uploaded {filesSent.Count} files for {ftp_Files.Count} invoices for today.\n\nThank you.");
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        // When ftp_Files holds no spreadsheet, the fixed-name
                                        // spreadsheet in FTP_Files is queued if it exists;
                                        // otherwise the first *.xls* file in the package folder is
                                        // queued.
                                        int spreadsheetCount = 0;
                                        foreach (var ftpFile in ftp_Files) if (ftpFile.Contains(".xls")) spreadsheetCount++;

                                        string toUploadToLoves = "";
                                        if (spreadsheetCount == 0)
                                        {
                                            toUploadToLoves = factoringPackFolder + @"/FTP_Files/RTS_FTP.xlsx";
                                            if (!Directory.Exists(factoringPackFolder + @"/FTP_Files/")) Directory.CreateDirectory(factoringPackFolder + @"/FTP_Files/");

                                            if (File.Exists(toUploadToLoves)) ftp_Files.Add(toUploadToLoves);
                                            else
                                            {
                                                var spreadsheetFiles = Directory.GetFiles(factoringPackFolder + @"/", "*.xls*");
                                                if (spreadsheetFiles.Length > 0) ftp_Files.Add(spreadsheetFiles[0]);
                                                toUploadToLoves = spreadsheetFiles[0];
                                            }
                                        }

                                        // Reorders the queue so the spreadsheet is sent first,
                                        // followed by every non-spreadsheet entry. Example: 3 PDFs
                                        // plus an added xlsx give [xlsx, pdf, pdf, pdf], 4
                                        // entries, not fewer than the 4 queued, so the new list
                                        // replaces ftp_Files.
                                        List<string> xlAddFirst = new List<string>() { toUploadToLoves };
                                        foreach (var fs in ftp_Files) if (!fs.Contains(".xls")) xlAddFirst.Add(fs);

                                        if (xlAddFirst.Count >= ftp_Files.Count) ftp_Files = xlAddFirst;

                                        List<string> errorInfo = new List<string>();

                                        progressCount = 0;
                                        var lastUploadStatus = "";
                                        // 1002 goes through an SK method with sftpFiles entries,
                                        // and every other ID uses plain FTP through WebClient
                                        // below.
                                        if (FNumberID == "1002")
                                        {
                                            List<uploadFiles.sftpFiles> savingThese = new List<uploadFiles.sftpFiles>();

                                            foreach (var ftpFile in ftp_Files)
                                            {
                                                // FileInfo.Extension already has a dot, so "." +
                                                // ".pdf" gives "..pdf", which collapses to ".pdf".
                                                // "1234.pdf" is then sent as "1234.tmp" to
                                                // /TMS_Input/, with ".pdf" as its permanent
                                                // extension.
                                                string fileExtension = "." + new FileInfo(ftpFile).Extension;
                                                fileExtension = fileExtension.Replace("..", ".");

                                                string tempFileName = new FileInfo(ftpFile).Name.Replace(fileExtension, ".tmp");
                                                tempFileName = tempFileName.Replace("..", ".");

                                                uploadFiles.sftpFiles sftpFilesClss = new uploadFiles.sftpFiles
                                                {
                                                    sftpFile = tempFileName,
                                                    sftpFolder = @"/TMS_Input/",
                                                    sourceFile = ftpFile,
                                                    sftpTemporaryExtension = ".tmp",
                                                    sftpPermanentExtension = fileExtension
                                                };
                                                savingThese.Add(sftpFilesClss);
                                            }

                                            SK.SendTRIUMPH(savingThese, _s, _u, _p);

                                        }
                                        else
                                        {
                                            List<uploadFiles.sftpFiles> savingThese = new List<uploadFiles.sftpFiles>();

                                            string url = $"{"ftp://"}{_s + TMS_Input}/{""}";

                                            FtpWebRequest request2 = (FtpWebRequest)WebRequest.Create(url);
                                            request2.Method = WebRequestMethods.Ftp.ListDirectory;
                                            request2.Credentials = new NetworkCredential(_u, _p);

                                            FtpWebResponse response = (FtpWebResponse)request2.GetResponse();
                                            StreamReader streamReader = new StreamReader(response.GetResponseStream());

                                            string names = streamReader.ReadToEnd();

                                            streamReader.Close();
                                            response.Close();

                                            // First pass: each file is uploaded once, with
                                            // progress such as "Submitting 3 of 7 (#2 OK)" showing
                                            // the previous file's result.
                                            foreach (var ftpFile in ftp_Files)
                                            {
                                                progressCount++;
                                                Helper.processingInvoice = $"Submitting {progressCount} of {ftp_Files.Count} (#{progressCount - 1} {lastUploadStatus})";

                                                string myNow = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

                                                string uploadFileName = new FileInfo(ftpFile).Name;
                                                string fileExtension = new FileInfo(ftpFile).Extension;

                                                // Spreadsheets (xls, xlsx or csv, compared
                                                // case-insensitively) get a DateTime.Now.Ticks
                                                // prefix, e.g. "<ticks>_Schedule.xlsx", so that
                                                // repeated uploads use a fresh remote name; PDFs
                                                // keep their names.
                                                if (("xls,xlsx,csv").Split(',').ToList().Contains(fileExtension.ToLower().Replace(".", ""))) uploadFileName = DateTime.Now.Ticks.ToString() + "_" + uploadFileName;

                                                string ftp_dir = $"{"ftp://"}{_s + TMS_Input}/{uploadFileName}";
                                                string FileToUland = ftpFile;

                                                // The size label uses integer division. 2,500,000
                                                // bytes is 2441 KB, which is at least 1024, so
                                                // 2441/1024 = 2 gives "2 MB"; 500,000 bytes gives
                                                // "488 KB".
                                                var fileSizeLabel = new FileInfo(ftpFile).Length / 1024 >= 1024 ? $"{Math.Round(Double.Parse((new FileInfo(ftpFile).Length / 1024 / 1024).ToString()), 2)} MB" :
                                                    $"{Math.Round((double)(new FileInfo(ftpFile).Length / 1024), 2)} KB";

                                                // Here sftpFile holds the full FTP URL rather than a
                                                // bare file name.
                                                uploadFiles.sftpFiles sftpFilesClss = new uploadFiles.sftpFiles { sftpFile = ftp_dir, sourceFile = FileToUland };
                                                savingThese.Add(sftpFilesClss);

                                                using (var request = new WebClient())
                                                {
                                                    request.Credentials = new NetworkCredential(_u, _p);

                                                    // A failed upload is kept in errorInfo as
                                                    // url|source|size for one retry, and it is also
                                                    // listed in uploadErrorOnThisFile.
                                                    try
                                                    {
                                                        request.UploadFile(sftpFilesClss.sftpFile, WebRequestMethods.Ftp.UploadFile, sftpFilesClss.sourceFile);
                                                        fileUploaded = myNow + " - Uploaded File: " + uploadFileName;
                                                        lastUploadStatus = "OK";
                                                    }
                                                    catch (Exception)
                                                    {
                                                        lastUploadStatus = "Failed";
                                                        errorInfo.Add(ftp_dir + "|" + FileToUland + "|" + fileSizeLabel);
                                                        uploadErrorOnThisFile.Add(fileSizeLabel + "  -  " + uploadFileName);
                                                    }
                                                }

                                                // fileUploaded changes only on success, so the line
                                                // written after a failed file is the last successful
                                                // one, or empty if none has succeeded yet.
                                                using (StreamWriter sw = File.AppendText(uploadRecorder))
                                                {
                                                    sw.WriteLine(fileUploaded);
                                                }
                                            }

                                            // Waits the configured delay before listing the
                                            // directory again and retrying.
                                            System.Threading.Thread.Sleep(ftp_delay_before_rechecking_in_milliseconds);

                                            FtpWebRequest request22 = (FtpWebRequest)WebRequest.Create(url);
                                            request22.Method = WebRequestMethods.Ftp.ListDirectory;
                                            request22.Credentials = new NetworkCredential(_u, _p);

                                            FtpWebResponse response2 = (FtpWebResponse)request22.GetResponse();
                                            StreamReader streamReader2 = new StreamReader(response2.GetResponseStream());

                                            names = streamReader2.ReadToEnd();

                                            streamReader2.Close();
                                            response2.Close();

                                            progressCount = 0;
                                            lastUploadStatus = "";
                                            // Retry pass: uploadErrorOnThisFile is reset, so only
                                            // files that fail again are reported. Each errorInfo
                                            // entry is split back into URL, source path and size
                                            // label.
                                            if (errorInfo.Count > 0)
                                            {
                                                uploadErrorOnThisFile = new List<string> { };
                                                foreach (var v in errorInfo)
                                                {
                                                    progressCount++;
                                                    Helper.processingInvoice = $"Re-Submitting {progressCount} of {errorInfo.Count} (#{progressCount - 1} {lastUploadStatus})";

                                                    var failedParts = v.Split('|');
                                                    var ftp_dir = failedParts[0];
                                                    var File2Upload = failedParts[1];
                                                    var fileSizeLabel = failedParts[2];

                                                    var fileName = new FileInfo(File2Upload).Name;

                                                    using (var request = new WebClient())
                                                    {
                                                        request.Credentials = new NetworkCredential(_u, _p);

                                                        try
                                                        {
                                                            request.UploadFile(ftp_dir, WebRequestMethods.Ftp.UploadFile, File2Upload);
                                                            lastUploadStatus = "OK";
                                                        }
                                                        catch
                                                        {
                                                            uploadErrorOnThisFile.Add(fileSizeLabel + "  -  " + fileName);
                                                            lastUploadStatus = "Failed";
                                                        }
                                                    }
                                                }
                                            }

                                            // One more wait and a final listing; an error in this
                                            // last listing is ignored.
                                            System.Threading.Thread.Sleep(ftp_delay_before_rechecking_in_milliseconds);

                                            try
                                            {
                                                FtpWebRequest request33 = (FtpWebRequest)WebRequest.Create(url);
                                                request33.Method = WebRequestMethods.Ftp.ListDirectory;
                                                request33.Credentials = new NetworkCredential(_u, _p);

                                                FtpWebResponse response3 = (FtpWebResponse)request33.GetResponse();
                                                StreamReader streamReader3 = new StreamReader(response3.GetResponseStream());

                                                names = streamReader3.ReadToEnd();

                                                streamReader3.Close();
                                                response3.Close();
                                            }
                                            catch (Exception) { }
                                        }
                                    }
                                }
                                catch (Exception X)
                                {
                                    // Any exception in the upload work ends it and shows its
                                    // message. The worker still completes normally, so the
                                    // completion handler runs.
                                    MessageBox.Show(X.Message ?? "", "FTP ERROR");
                                }
                            });

                            // On completion, a separator and the number of queued files are
                            // appended to the log. That number is ftp_Files.Count, not the number
                            // that succeeded. The log is then opened, and the remaining failures
                            // are listed with a hint to check the login details.
                            a_backgrounder.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object s, RunWorkerCompletedEventArgs e) =>
                            {
                                using (StreamWriter sw = File.AppendText(uploadRecorder))
                                {
                                    sw.WriteLine("---------------------------------");
                                    sw.WriteLine($"Files uploaded: {ftp_Files.Count}");
                                };
                                Helper.openItem(uploadRecorder);

                                if (uploadErrorOnThisFile.Count > 0)
                                {
                                    int failedUploadCount = uploadErrorOnThisFile.Count;
                                    MessageBox.Show("Error uploading the following file" + (failedUploadCount == 1 ? "" : "s") + ":\n\n" + string.Join("\n", uploadErrorOnThisFile)
                                        + "\n\n" + "Please also make sure that your login information is correct on the Factoring Company Setup page", "ERROR UPLOADING FILE" + (failedUploadCount == 1 ? "" : "S"));
                                }
                                return;
                            });

                            a_backgrounder.RunWorkerAsync();
                            // Busy-waits with Application.DoEvents, so progress updates and the
                            // completion handler keep running while the constructor waits.
                            while (a_backgrounder.IsBusy)
                            {
                                Application.DoEvents();
                            }
                            // Returning here skips the email below when the integrated upload ran.
                            return;
                        }
                    }

                    // Fallback email goes to both the factor's address and the company's own, with
                    // the same attachment rule as direct billing.
                    if (File.Exists(ScheduleXLSPAth)) emailFilePaths.Add(ScheduleXLSPAth);
                    else if (File.Exists(factor_Statement_toDB.sourceStatementFullPath)) emailFilePaths.Add(factor_Statement_toDB.sourceStatementFullPath);

                    foreach (string fileP in fndHas_FTP_Files)
                    {
                        if (File.Exists(fileP)) emailFilePaths.Add(fileP);
                    }

                    try
                    {
                        sendEmailsWithDocumentSizeConsideration(emailFilePaths, c.compEmail, $"{factorCo.factorCompEmail}; {c.compEmail}",
                            email_Body: $"We have attached a schedule of our invoices together with the supporting invoice documents, for payment.\n\nPlease remit payment as agreed.");
                    }
                    catch { }
                }
            }

        }

        /// <summary>
        /// Collects every load of the current carrier that is ready to factor: not marked
        /// doNotFactor (null or under 2 characters), with Confirmation and BOL flags, a positive
        /// invoice amount, no factored amount, truck, trailer and driver set, not cancelled, and
        /// later than a fixed cutoff. Returns "Missing Documents" when the document check flags
        /// any; otherwise it returns "Complete" once the constructor has run, whatever the
        /// constructor reported.
        /// </summary>
        public static string createFactoringPackageNew()
        {
            DataTable invoiceLoads = getData.get_dt($@"SELECT" +
                $@" LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount," +
                $@"LoadBroker AS Broker,(SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) AS BrokerAddress" +
                $@" FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND (doNotFactor IS NULL OR LENGTH(doNotFactor) < 2) AND RateConfirmation = 'Confirmation'" +
                $@" AND BOL = 'BOL' AND LoadInvoiceAmount > 0 AND LoadFactoredAmount = 0" +
                $@" AND LoadDate > '2020-01-01' AND LoadTruck IS NOT NULL AND LoadTrailer IS NOT NULL AND LoadDriver1 IS NOT NULL" +
                $@" AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2)");

            List<invoice> invoices = new List<invoice> { };

            foreach (DataRow loadRow in invoiceLoads.AsEnumerable())
            {
                invoices.Add(
                    new invoice
                    {
                        lodNumber = loadRow["LoadNumber"].ToString(),
                        invNumber = loadRow["LoadInvoiceNumber"].ToString(),
                        invDate = DateTime.Parse(loadRow["LoadInvoiceDate"].ToString()).ToString("MM/dd/yyyy"),
                        invAmount = loadRow["LoadInvoiceAmount"].ToString(),
                        invBroker = loadRow["Broker"].ToString(),
                        invBrokerAddr = loadRow["BrokerAddress"].ToString().Trim(),
                        dollarAmount = double.Parse(loadRow["LoadInvoiceAmount"].ToString())
                    });
            }

            // sqlText escapes each load number before it is joined into the IN list, e.g. [A1,
            // B'2] becomes A1','B''2 inside IN('...').
            List<string> load_nums = invoices.Select(iv => iv.lodNumber).ToList();
            string load_numbers = string.Join("','", load_nums.Select(sqlText));

            // getFactoringDocuments receives the raw load numbers, and only its
            // thereAreMissingFiles == "Yes" result is acted on.
            var docsCheck = new FactoringCompanies.getFactoringDocuments(load_nums);

            if (docsCheck.thereAreMissingFiles == "Yes") return "Missing Documents";

            // Full load rows and department-1001 document metadata for just these loads become the
            // constructor's master_DT and masterDT_Docs.
            DataTable loadsTable = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadNumber IN('{load_numbers}') AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2)");
            DataTable loadDocsTable = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept = '1001'" +
                $@" AND LoadNumber IN('{load_numbers}')");

            // The constructor does all the work, and with no eligible loads it returns early after
            // creating the package folders.
            new createFactoringPackage(loadsTable, loadDocsTable, invoices);

            return "Complete";
        }

        /// <summary>
        /// Direct-billing entry point. It takes explicit load numbers, filters only by carrier and
        /// load list, and runs the constructor with isDirectBilling true. An empty list returns "No
        /// loads were selected" without touching the database.
        /// </summary>
        public static string createFactoringPackageNew(List<string> loads)
        {
            if(loads.Count < 1)
                return "No loads were selected";

            DataTable invoiceLoads = getData.get_dt($@"SELECT" +
                $@" LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount," +
                $@"LoadBroker AS Broker,(SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) AS BrokerAddress" +
                $@" FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadNumber IN('{string.Join("','", loads.Select(sqlText))}')");

            List<invoice> invoices = new List<invoice> { };

            foreach (DataRow loadRow in invoiceLoads.AsEnumerable())
            {
                invoices.Add(
                    new invoice
                    {
                        lodNumber = loadRow["LoadNumber"].ToString(),
                        invNumber = loadRow["LoadInvoiceNumber"].ToString(),
                        invDate = DateTime.Parse(loadRow["LoadInvoiceDate"].ToString()).ToString("MM/dd/yyyy"),
                        invAmount = loadRow["LoadInvoiceAmount"].ToString(),
                        invBroker = loadRow["Broker"].ToString(),
                        invBrokerAddr = loadRow["BrokerAddress"].ToString().Trim(),
                        dollarAmount = double.Parse(loadRow["LoadInvoiceAmount"].ToString())
                    });
            }

            List<string> load_nums = invoices.Select(iv => iv.lodNumber).ToList();
            string load_numbers = string.Join("','", load_nums.Select(sqlText));

            var docsCheck = new FactoringCompanies.getFactoringDocuments(load_nums);

            if (docsCheck.thereAreMissingFiles == "Yes") return "Missing Documents";

            DataTable loadsTable = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadNumber IN('{load_numbers}') AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2)");
            DataTable loadDocsTable = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept = '1001'" +
                $@" AND LoadNumber IN('{load_numbers}')");

            new createFactoringPackage(loadsTable, loadDocsTable, invoices, "", "", true);

            return "Complete";
        }

        /// <summary>
        /// Re-factors the given loads, or the given invoices when no load numbers are passed; loads
        /// win when both lists are non-empty. It uses the same invoice mapping and document check
        /// as createFactoringPackageNew. No reFactorThisOne is passed, so each invoice file is
        /// found by the -Invoice.pdf pattern.
        /// </summary>
        public static string createFactoringPackageReFactor(List<string> load_numbers, List<string> invoice_numbers = null)
        {
            string query = "";
            if (null != load_numbers && load_numbers.Count > 0)
            {
                string loads = string.Join("','", load_numbers.Select(sqlText));
                query = $@"SELECT" +
               $@" LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount," +
               $@"LoadBroker AS Broker,(SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) AS BrokerAddress" +
               $@" FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadNumber IN('{loads}') AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2)";
            }
            else if(null != invoice_numbers && invoice_numbers.Count > 0)
            {
                string invs = string.Join("','", invoice_numbers.Select(sqlText));
                query = $@"SELECT" +
               $@" LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount," +
               $@"LoadBroker AS Broker,(SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) AS BrokerAddress" +
               $@" FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadInvoiceNumber IN('{invs}') AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2)";
            }

            DataTable invoiceLoads = getData.get_dt(query);

            List<invoice> invoices = new List<invoice> { };

            foreach (DataRow loadRow in invoiceLoads.AsEnumerable())
            {
                invoices.Add(
                    new invoice
                    {
                        lodNumber = loadRow["LoadNumber"].ToString(),
                        invNumber = loadRow["LoadInvoiceNumber"].ToString(),
                        invDate = DateTime.Parse(loadRow["LoadInvoiceDate"].ToString()).ToString("MM/dd/yyyy"),
                        invAmount = loadRow["LoadInvoiceAmount"].ToString(),
                        invBroker = loadRow["Broker"].ToString(),
                        invBrokerAddr = loadRow["BrokerAddress"].ToString().Trim(),
                        dollarAmount = double.Parse(loadRow["LoadInvoiceAmount"].ToString())
                    });
            }

            List<string> load_nums = invoices.Select(iv => iv.lodNumber).ToList();
            string loadNumbersJoined = string.Join("','", load_nums.Select(sqlText));

            var docsCheck = new FactoringCompanies.getFactoringDocuments(load_nums);

            if (docsCheck.thereAreMissingFiles == "Yes") return "Missing Documents";

            // This query keeps only loads whose Cancelled is NULL, stricter than the LENGTH < 2
            // test in the invoice query above.
            DataTable loadsTable = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadNumber IN('{loadNumbersJoined}') AND Cancelled IS NULL");
            DataTable loadDocsTable = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept = '1001'" +
                $@" AND LoadNumber IN('{loadNumbersJoined}')");

            new createFactoringPackage(loadsTable, loadDocsTable, invoices);

            return "Complete";
        }

        public static string reverseFactoring(List<string> load_numbers, List<string> invoice_numbers = null)
        {
            string response = "";
            string query = "";
            if (null != load_numbers && load_numbers.Count > 0)
            {
                query = $@"UPDATE tblLoads1 SET LoadFactoredDate = NULL, LoadFactoringCompany = NULL, LoadFactoringStatementAddress = NULL, LoadFactoredAmount = '0'" +
               $@" WHERE LoadThisCo = @LoadThisCo AND LoadNumber IN @load_numbers";
            }
            else if (null != invoice_numbers && invoice_numbers.Count > 0)
            {
                query = $@"UPDATE tblLoads1 SET LoadFactoredDate = NULL, LoadFactoringCompany = NULL, LoadFactoringStatementAddress = NULL, LoadFactoredAmount = '0'" +
               $@" WHERE LoadThisCo = @LoadThisCo AND LoadInvoiceNumber IN @invoice_numbers";
            }

            DapperAccess.DAccess.updateDataWithParams(query, new { LoadThisCo = Helper.carrier.Item1, load_numbers, invoice_numbers });

            return response;
        }

        #region HELPERS
        /// <summary>
        /// Builds a fixed-size modal dialog with a label, a text box and OK/Cancel buttons. value
        /// seeds the text box and receives its text after the dialog closes, whichever button was
        /// used, and the DialogResult tells the caller which one it was.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            System.Windows.Forms.Button buttonOk = new System.Windows.Forms.Button();
            System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            form.BackColor = System.Drawing.Color.AliceBlue;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 17, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width grows with the label, Math.Max(300, label.Right + 10), so a short prompt
            // still gets 300 pixels.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();

            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling backslashes and single
        /// quotes: O'Neil\Co becomes O''Neil\\Co. null comes back as null.
        /// </summary>
        private static string sqlText(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        #endregion
        #endregion

        /// <summary>
        /// Repeats the steps of the completion handler attached in the constructor: it appends a
        /// separator and the queued file count to uploadRecorder, opens the log, and lists any
        /// failed uploads.
        /// </summary>
        private void onUploadCompleted(object s, RunWorkerCompletedEventArgs e)
        {
            using (StreamWriter sw = File.AppendText(uploadRecorder))
            {
                sw.WriteLine("---------------------------------");
                sw.WriteLine($"Files uploaded: {ftp_Files.Count}");
            };
            Helper.openItem(uploadRecorder);

            if (uploadErrorOnThisFile.Count > 0)
            {
                int failedUploadCount = uploadErrorOnThisFile.Count;
                MessageBox.Show("Error uploading the following file" + (failedUploadCount == 1 ? "" : "s") + ":\n\n" + string.Join("\n", uploadErrorOnThisFile)
                    + "\n\n" + "Please also make sure that your login information is correct on the Factoring Company Setup page", "ERROR UPLOADING FILE" + (failedUploadCount == 1 ? "" : "S"));
            }
        }
    }
}
