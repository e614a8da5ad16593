/*
 * Applies bulk edits to one carrier's records in a MySQL database and keeps the stored document
 * files in step with them. Most methods scope their SQL to the MC number in Helper.carrier.Item1,
 * so that value must be set before they are called. Flag edits (settled, do-not-invoice,
 * do-not-factor, cancelled, factored) rewrite columns of tblLoads1 for a list of load numbers.
 * Renaming methods first read the affected document names, then run one multi-statement batch
 * across every table that carries the number, then move or rename the matching files. Deletions
 * either hide rows by suffixing their MC column or remove rows and files, and deleteDocuments
 * retries on a later call any file it could not delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.ComponentModel;
using Dapper;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.files_ftp;

namespace ELNEBEX.BusinessLogic.edits
{
    /// <summary>
    /// Holds only static methods and keeps no fields of its own. Shared state lives in Helper's
    /// static members, which it reads and, for updateLoadsNow, also writes, and in the
    /// pending-delete XML file kept by deleteDocuments.
    /// </summary>
    public class makeEdits
    {
        /// <summary>
        /// Deletes a document file and retries earlier failures. It loads a pending list from
        /// delete_docs.xml, adds the requested file if it can be found, tries to delete every
        /// listed file, then rewrites the list with only the paths whose delete threw. The path is
        /// first tried as given; only when that file is missing and doc_dept is non-empty is its
        /// bare file name looked for under Helper.doc_Destination/doc_dept. Returns "Done" whenever
        /// it completes, so callers cannot tell whether anything was deleted.
        /// </summary>
        public static string deleteDocuments(string documentToDelete, string doc_dept = "")
        {
            // The pending list lives in one fixed subfolder of Helper.doc_Destination and is
            // shared by every caller, whatever department the document belongs to.
            string txtPath = Helper.doc_Destination + @"/1018/delete_docs.xml";

            // The folder is created before any read or write so that the WriteXml at the end has
            // somewhere to write, even on first use.
            if (!Directory.Exists(new FileInfo(txtPath).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(txtPath).DirectoryName);
            }

            DataTable dtFilelist = new DataTable();

            // On first use there is no file, and the table starts with no rows and no columns.
            if (File.Exists(txtPath))
            {
                dtFilelist.ReadXml(Path.GetFullPath(txtPath));
            }

            // The column is needed both for a table that starts empty and for a file that held no
            // rows; every row added and every lookup below uses this column name.
            if (!dtFilelist.Columns.Contains("Doc_To_Delete"))
            {
                dtFilelist.Columns.Add("Doc_To_Delete", typeof(string));
            }

            // A full path that exists is queued directly. The department lookup in the else branch
            // is then skipped, even when doc_dept is given.
            if (File.Exists(documentToDelete))
            {
                dtFilelist.Rows.Add(new object[] { documentToDelete });
            }
            else if (doc_dept != "")
            {
                // Example: if documentToDelete is "some/dir/abc.pdf" and that file is missing,
                // doc_dept "X" gives Helper.doc_Destination + "/X/abc.pdf"; only the file name
                // survives from the input. If that file is missing too, nothing new is queued.
                string myPathNew = Helper.doc_Destination + @"/" + doc_dept + @"/" + new FileInfo(documentToDelete).Name;



                if (File.Exists(myPathNew))
                {
                    dtFilelist.Rows.Add(new object[] { myPathNew });
                }
            }

            // A fresh table collects the survivors, so both rows whose file no longer exists and
            // files deleted now drop off the list. TableName must be set because
            // DataTable.WriteXml will not serialise an unnamed table.
            DataTable undeletedDocs = new DataTable();
            undeletedDocs.Columns.Add("Doc_To_Delete", typeof(string));
            undeletedDocs.TableName = "toDelete";

            foreach (DataRow drg in dtFilelist.AsEnumerable())
            {
                string docPath = drg["Doc_To_Delete"].ToString();

                if (File.Exists(docPath))
                {
                    try
                    {
                        File.Delete(docPath);
                    }
                    catch
                    {
                        // A file that is locked, or that cannot be deleted for any other reason,
                        // stays queued for the next call.
                        undeletedDocs.Rows.Add(new object[] { docPath });
                    }

                }
            }

            try
            {
                // Overwrites the whole list with the survivors and includes the schema, so the
                // next ReadXml gets the Doc_To_Delete column even when no rows remain. A write
                // failure is ignored.
                undeletedDocs.WriteXml(txtPath, XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
            }

            return "Done";
        }

        /// <summary>
        /// Marks the listed loads of the current carrier as settled for driver 1, or clears that
        /// mark when _reverse is any non-empty string. Going forward, both values are quoted
        /// literals: LoadDriver1SettleDate = '&lt;today as yyyy-MM-dd&gt;' and
        /// LoadDriver1SettleAddress = 'NOT RECORDED'. In reverse, the unquoted word NULL is spliced
        /// in for both, so SQL stores NULL rather than the text "NULL". The result of the update is
        /// not checked, and "Complete" is returned.
        /// </summary>
        public static string settled_Driver1(List<string> loadNumbers, string _reverse = "")
        {
            string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
            string settle_adrress = "NOT RECORDED";

            if (_reverse != "")
            {
                settleDate = "NULL";
                settle_adrress = "NULL";
            }




            // The ternaries decide the quoting: only the forward values are wrapped in single
            // quotes. Quoting the reverse value would store the four-letter string NULL instead of
            // SQL NULL. Load numbers and the MC go in as parameters.
            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET LoadDriver1SettleDate = " + (_reverse == "" ? "'" + settleDate + "'" : settleDate) + ", LoadDriver1SettleAddress = " + (_reverse == "" ? "'" + settle_adrress + "'" : settle_adrress) + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });


            return "Complete";
        }
        /// <summary>
        /// Same as settled_Driver1, but for the LoadDriver2 settle columns.
        /// </summary>
        public static string settled_Driver2(List<string> loadNumbers, string _reverse = "")
        {
            string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
            string settle_adrress = "NOT RECORDED";

            if (_reverse != "")
            {
                settleDate = "NULL";
                settle_adrress = "NULL";
            }




            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET LoadDriver2SettleDate = " + (_reverse == "" ? "'" + settleDate + "'" : settleDate) + ", LoadDriver2SettleAddress = " + (_reverse == "" ? "'" + settle_adrress + "'" : settle_adrress) + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });


            return "Complete";
        }
        /// <summary>
        /// Same pattern, for the LoadDispatcher settle columns.
        /// </summary>
        public static string settled_Dispatcher(List<string> loadNumbers, string _reverse = "")
        {
            string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
            string settle_adrress = "NOT RECORDED";

            if (_reverse != "")
            {
                settleDate = "NULL";
                settle_adrress = "NULL";
            }




            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET LoadDispatcherSettleDate = " + (_reverse == "" ? "'" + settleDate + "'" : settleDate) + ", LoadDispatcherSettleAddress = " + (_reverse == "" ? "'" + settle_adrress + "'" : settle_adrress) + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });


            return "Complete";
        }

        /// <summary>
        /// Same pattern, for the LoadOwner settle columns.
        /// </summary>
        public static string settled_Owner(List<string> loadNumbers, string _reverse = "")
        {
            string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
            string settle_adrress = "NOT RECORDED";

            if (_reverse != "")
            {
                settleDate = "NULL";
                settle_adrress = "NULL";
            }




            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET LoadOwnerSettleDate = " + (_reverse == "" ? "'" + settleDate + "'" : settleDate) + ", LoadOwnerSettleAddress = " + (_reverse == "" ? "'" + settle_adrress + "'" : settle_adrress) + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });


            return "Complete";
        }

        /// <summary>
        /// Sets doNotInvoice = 'Yes' on the listed loads, or NULL when _reverse is non-empty. In
        /// both directions it wipes their invoice and factoring fields: number, dates and addresses
        /// become NULL and amounts become '0'. Reversing the flag therefore does not bring back a
        /// previous invoice.
        /// </summary>
        public static string doNotInvoice(List<string> loadNumbers, string _reverse = "")
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            string doNotInvoiceValue = "Yes";

            if (_reverse != "")
            {
                doNotInvoiceValue = "NULL";
            }

            string notIncludedInInvoiceUpdateString = "LoadInvoiceNumber = NULL,LoadInvoiceDate = NULL,LoadInvoiceAmount = '0',LoadInvoiceAddress = NULL,LoadFactoredDate = NULL,LoadFactoredAmount = '0',LoadFactoringStatementAddress = NULL";

            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET doNotInvoice = " + (_reverse == "" ? "'" + doNotInvoiceValue + "'" : doNotInvoiceValue) + ", " + notIncludedInInvoiceUpdateString + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });

            var returnStatement = "Complete";



            // Raises the shared Helper.updateLoadsNow flag. Of the methods here, only
            // doNotInvoice, doNotFactor and doNotFactorReDoInvoice set it.
            Helper.updateLoadsNow = "Yes";

            return returnStatement;
        }

        /// <summary>
        /// Like doNotInvoice, but for the doNotFactor flag. It clears only the factoring date,
        /// amount and statement address, and leaves the invoice number, date, address and amount as
        /// they are.
        /// </summary>
        public static string doNotFactor(List<string> loadNumbers, string _reverse = "")
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            string doNotFactorValue = "Yes";

            if (_reverse != "")
            {
                doNotFactorValue = "NULL";
            }

            string notIncludedInFactoringUpdateString = "LoadFactoredDate = NULL,LoadFactoredAmount = '0',LoadFactoringStatementAddress = NULL";

            DapperAccess.DAccess.updateDataWithParams("UPDATE tblLoads1 SET doNotFactor = " + (_reverse == "" ? "'" + doNotFactorValue + "'" : doNotFactorValue) + ", " + notIncludedInFactoringUpdateString + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });

            var returnStatement = "Complete";



            Helper.updateLoadsNow = "Yes";

            return returnStatement;
        }

        /// <summary>
        /// Regenerates invoices for the rows of invoicesAll whose Select is true. Each selected row
        /// gets re_Invoice set and its current LoadInvoiceDate copied into re_Invoice_Date, and
        /// doNotFactor becomes "" when toFactor is true or "Yes" otherwise. The rows then go to
        /// invoices.processInvoices in "ReCreate Invoice" mode. The SQL updates it returns are
        /// joined and run as one batch, and each resulting invoice file is queued for document
        /// storage.
        /// </summary>
        public static string doNotFactorReDoInvoice(List<invoices.invoices> invoicesAll, bool toFactor = true)
        {
            string carrierNumber = Helper.carrier.Item1;

            // Only ticked rows go forward; an empty selection still reaches processInvoices, with
            // an empty list.
            List<invoices.invoices> invoicesAllSelected = invoicesAll.Where(a => a.Select).ToList();

            int numRows = invoicesAllSelected.Count;

            invoicesAllSelected.Where(a => a.Select && a.LoadInvoiceAmount > 0).ToList();

            string reGenerateInvoiceModeText = "ReCreate Invoice";

            // Both re-invoice fields are set on every selected row before processInvoices reads
            // the list. The date copied is each row's existing LoadInvoiceDate.
            invoicesAllSelected.ForEach(i => { i.re_Invoice = true; });
            invoicesAllSelected.ForEach(i => { i.re_Invoice_Date = i.LoadInvoiceDate; });

            if (toFactor)
            {
                invoicesAllSelected.ForEach(i => { i.doNotFactor = ""; });
            }
            else
            {
                invoicesAllSelected.ForEach(i => { i.doNotFactor = "Yes"; });
            }

            // The inputs object is built with the text "Create Invoice", while processInvoices
            // below receives "ReCreate Invoice". Both get the same selected list and carrier
            // number.
            invoices.invoices.factor_direct_bill_inputs_and_results factor_direct_bill_inputs_and_results = new invoices.invoices.factor_direct_bill_inputs_and_results(carrierNumber, "Create Invoice", invoicesAllSelected);

            invoices.invoices.factor_direct_bill_inputs_and_results newInvoices_factoring_and_direct_bill_lists = invoices.invoices.processInvoices(reGenerateInvoiceModeText, invoicesAllSelected, carrierNumber, factor_direct_bill_inputs_and_results);

            // All the generated UPDATE statements go to the database in a single call, separated
            // by semicolons; an empty update_SQL_list produces an empty string.
            string updateQRYString = String.Join(";", newInvoices_factoring_and_direct_bill_lists.update_SQL_list.ToArray());

            updateData.updateQRY(updateQRYString);

            // Each invoice file is queued by its full path, with its bare file name as the stored
            // name, tagged "Invoice" under the load-documents department for its load and carrier.
            foreach (invoices.invoices i in newInvoices_factoring_and_direct_bill_lists.invoices)
            {
                DocumentStorageService.QueueDocument(i.full_invoice_path, new FileInfo(i.full_invoice_path).Name, i.LoadNumber, "", "Invoice", Dept.LOAD_DOCUMENTS, i.LoadThisCo, Helper.doc_Destination);
            }





            Helper.updateLoadsNow = "Yes";


            return "Completed";
        }

        /// <summary>
        /// Changes the Cancelled flag of the listed loads of the current carrier and returns
        /// "Complete".
        /// </summary>
        public static string cancel_Load(List<string> loadNumbers, string _reverse = "")
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            string canceledValue = "Yes";

            if (_reverse != "")
            {
                canceledValue = "NULL";
            }


            string canceled = "UPDATE tblLoads1 SET Cancelled = " + (_reverse == "" ? "'" + canceledValue + "'" : canceledValue) + " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers";

            // The statement that runs flips each row on its own: NULL becomes 'Yes' and any other
            // value becomes NULL. Example: with load A (Cancelled NULL) and load B (Cancelled
            // 'Yes') in one call, A ends as 'Yes' and B as NULL.
            canceled = "UPDATE tblLoads1 SET Cancelled = CASE WHEN Cancelled IS NULL THEN 'Yes' ELSE NULL END WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers";

            DapperAccess.DAccess.updateDataWithParams(canceled, new { MC_Number = Helper.carrier.Item1, loadNumbers });

            return "Complete";
        }

        /// <summary>
        /// Marks the listed loads as factored today, with statement address 'NOT RECORDED', and
        /// copies each load's own LoadInvoiceAmount into LoadFactoredAmount. With a non-empty
        /// _reverse, the date and address become SQL NULL and the amount becomes '0'.
        /// </summary>
        public static string factored_mark(List<string> loadNumbers, string _reverse = "")
        {
            string fDate = DateTime.Now.ToString("yyyy-MM-dd");
            string statement_Name = "NOT RECORDED";

            if (_reverse != "")
            {
                fDate = "NULL";
                statement_Name = "NULL";
            }

            // Going forward, amount is a column name rather than a value, so the copy happens row
            // by row inside the UPDATE.
            string amount = _reverse == "" ? "LoadInvoiceAmount" : "'0'";

            DapperAccess.DAccess.updateDataWithParams(
                "UPDATE tblLoads1 SET" +
                " LoadFactoredAmount = " + amount +
                ", LoadFactoredDate = " + (_reverse == "" ? "'" + fDate + "'" : fDate) +
                ", LoadFactoringStatementAddress = " + (_reverse == "" ? "'" + statement_Name + "'" : statement_Name) +
                " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers", new { MC_Number = Helper.carrier.Item1, loadNumbers });

            return "Complete";
        }

        /// <summary>
        /// With an empty _reverse, writes an invoice onto each listed load: the amount from its
        /// charge columns, today's date, address 'NOT RECORDED', the number from invoice_number,
        /// and the same values as factored. With a non-empty _reverse, all of these are cleared,
        /// including LoadInvoiceNumber. Either way LoadFactoringCompany is cleared and the loads'
        /// invoice documents are hidden by qry2.
        /// </summary>
        public static string invoice_delete(List<string> loadNumbers, string _reverse = "", string invoice_number = "")
        {
            string invoice_date = DateTime.Now.ToString("yyyy-MM-dd");
            string invoice_adrress = "NOT RECORDED";

            if (_reverse != "")
            {
                invoice_date = "NULL";
                invoice_adrress = "NULL";
            }


            // Example: LoadAmount 1000, LoadDetention 50, LoadLumper 0, LoadTONU 0 and LoadOther1
            // 25 give LoadInvoiceAmount 1075. A NULL in any of those columns makes the SQL sum
            // NULL.
            string amount = _reverse == "" ? "(LoadAmount + LoadDetention + LoadLumper + LoadTONU + LoadOther1)" : "'0'";

            // LoadFactoredAmount = LoadInvoiceAmount comes after the LoadInvoiceAmount assignment.
            // MySQL evaluates single-table UPDATE assignments left to right, so it picks up the
            // fresh sum (1075 in the example above); moving it earlier would copy the old amount.
            // In reverse, LoadInvoiceNumber receives invoice_adrress, which is then the bare word
            // NULL.
            string qry1 = "UPDATE tblLoads1 SET LoadInvoiceAmount = " + amount + ", LoadInvoiceDate = " +
                (_reverse == "" ? "'" + invoice_date + "'" : invoice_date) + ", LoadInvoiceAddress = " +
                (_reverse == "" ? "'" + invoice_adrress + "'" : invoice_adrress) + ", LoadInvoiceNumber = " +
                (_reverse == "" ? "@invoice_number" : invoice_adrress) +
                ", LoadFactoredAmount = " + (_reverse == "" ? "LoadInvoiceAmount" : "'0'") +
                ", LoadFactoredDate = " + (_reverse == "" ? "'" + invoice_date + "'" : invoice_date) +
                ", LoadFactoringStatementAddress = " + (_reverse == "" ? "'" + invoice_adrress + "'" : invoice_adrress) +
                ", LoadFactoringCompany = NULL" +
                " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers";

            // Appending 'D' to Doc_MC takes the loads' invoice documents in department '1001' out
            // of every query that filters on the carrier's MC. It does this without deleting the
            // rows or the files, and it runs in both directions.
            string qry2 = "UPDATE tblTestDocs SET " + "Doc_MC = CONCAT(Doc_MC,'D') " +
                "WHERE Doc_MC = @MC_Number AND LoadNumber IN @loadNumbers AND Doc_Title = 'Invoice' AND Doc_Dept = '1001'";

            // Both statements go in one call and share one parameter object. invoice_number is
            // supplied even when the reverse SQL does not reference it.
            DapperAccess.DAccess.updateDataWithParams(qry1 + "; " + qry2, new { MC_Number = Helper.carrier.Item1, loadNumbers, invoice_number });

            return "Complete";
        }

        /// <summary>
        /// Removes one invoice document from a load and decides what the load's own invoice fields
        /// become. When the load has exactly one invoice document, it warns the user and offers to
        /// re-invoice first. The final SQL depends on the outcome: a re-invoiced load takes the new
        /// invoice's values; a load with other invoices left keeps its fields; a load losing its
        /// only invoice has its invoice and factoring fields cleared. The named document row is
        /// hidden by suffixing Doc_MC with 'D', and its file goes through deleteDocuments.
        /// </summary>
        public static string invoice_delete_one(string loadNumber, string invoiceDocName, string invoice_number = "")
        {
            string qry = "";
            string carrierNumber = Helper.carrier.Item1;

            // Starts as a single blank invoice. When no re-invoice happens, inv below is then a
            // default object, and the parameter object at the end can still be built from it.
            List<invoices.invoices> invoicesAll = new List<invoices.invoices> { new invoices.invoices() };

            DataTable dtDocs = getDataWithParameters("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @MC_Number AND Doc_Dept = '1001' AND LoadNumber = @loadNumber", new { MC_Number = carrierNumber, loadNumber });
            // invoiceDocs holds only the invoice-titled rows. dtDocs keeps every document of the
            // load in that department, for the name checks further down.
            DataRow[] invoiceDocs = dtDocs.Select("Doc_Title = 'Invoice'");


            bool reInvoiceOccurred = false;
            // The re-invoice offer is made only when the load has exactly one invoice document.
            // With two or more, the named one is hidden while the load keeps an invoice.
            if (invoiceDocs.Count() == 1)
            {
                string invoiceNumber = invoiceDocs[0]["OtherIDNumber"].ToString();

                messages.showAlert.msg_Info("If you delete this invoice, you may not be able to create another one as Invoice# " + invoiceNumber + "\nTo retain the invoice number, first recreate another invoice and then delete the one you do not need", "INVOICE DELETING");

                string checkResponse = "Type 'YES' here to Re-Invoice";

                // InputBox hands the user's answer back through the ref argument into
                // checkResponse.
                Helper.InputBox("Re-Invoice", "Do you wish to Re-Invoice?", ref checkResponse, 50, true);

                // The comparison is exact and case-sensitive, so "yes" or " YES" skips the
                // re-invoice.
                if (checkResponse.Equals("YES"))
                {
                    // Fetches this one load with the columns the invoice objects need. When the
                    // load has no broker invoice address, it falls back to the address of one
                    // tblBrokers row with the same broker name. LoadLastDelivery falls back to the
                    // highest-numbered non-NULL stop when the stored value is 4 characters or
                    // shorter.
                    string sqlGetLoads = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber = @loadNumber";

                    List<invoices.invoices> allPossibleInvoiceLoads = new List<invoices.invoices>();
                    using (var connection = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
                    {
                        try
                        {
                            if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
                            // Any connection or query failure is swallowed here and leaves the
                            // list empty. An empty list then fails the check below, so the flow
                            // continues as a plain delete.
                            allPossibleInvoiceLoads = connection.Query<invoices.invoices>(sqlGetLoads, new { MC_Number = carrierNumber, loadNumber }, commandType: CommandType.Text, buffered: true).ToList();
                        }
                        catch (Exception) { }
                    }

                    allPossibleInvoiceLoads.ForEach(a => { a.Select = true; });



                    // invoicesAll is replaced by whatever createdInvoicesNow returns for the
                    // selected load; its first element becomes inv below.
                    invoicesAll = invoices.invoices.createdInvoicesNow(allPossibleInvoiceLoads);



                    // A re-invoice counts only when both lists are non-empty and the first new
                    // invoice has a non-zero amount. Otherwise reInvoiceOccurred stays false.
                    if (allPossibleInvoiceLoads != null && invoicesAll != null && allPossibleInvoiceLoads.Count > 0 && invoicesAll.Count > 0 && invoicesAll[0].LoadInvoiceAmount != 0)
                    {
                        // Re-reads the documents, so dtDocs and invoiceDocs reflect what exists
                        // after the new invoice was created.
                        dtDocs = getDataWithParameters("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @MC_Number AND Doc_Dept = '1001' AND LoadNumber = @loadNumber", new { MC_Number = Helper.carrier.Item1, loadNumber });
                        invoiceDocs = dtDocs.Select("Doc_Title = 'Invoice'");

                        reInvoiceOccurred = true;
                    }
                }
            }

            // This is the default statement. It also runs when the load has no invoice documents
            // at all, because none of the branches below match that case.
            string loadsUpdate_qry = "UPDATE tblLoads1 SET LoadInvoiceAmount = '0', LoadInvoiceDate = NULL, LoadInvoiceAddress = NULL, LoadInvoiceNumber = NULL, LoadFactoredAmount = '0', LoadFactoredDate = NULL, LoadFactoringStatementAddress = NULL, LoadFactoringCompany = NULL WHERE LoadThisCo = @MC_Number AND LoadNumber IN(@loadNumber)";

            invoices.invoices inv = invoicesAll != null && invoicesAll.Count > 0 ? invoicesAll[0] : new invoices.invoices();

            // Writes the re-invoice values onto the load; it touches no factoring columns.
            string loadsUpdate_qry_ReInvoiced = "UPDATE tblLoads1 SET LoadInvoiceAmount = @LoadInvoiceAmount, LoadInvoiceDate = @LoadInvoiceDate, LoadInvoiceAddress = @LoadInvoiceAddress, LoadInvoiceNumber = @LoadInvoiceNumber WHERE LoadThisCo = @MC_Number AND LoadNumber IN(@loadNumber)";

            // Hides only the document whose Doc_Name equals invoiceDocName; the load's other
            // invoice documents stay visible.
            string docsUpdate_qry = "UPDATE tblTestDocs SET " + "Doc_MC = CONCAT(Doc_MC,'D') " + "WHERE Doc_MC = @MC_Number AND LoadNumber IN(@loadNumber) AND Doc_Name = @invoiceDocName AND Doc_Title = 'Invoice' AND Doc_Dept = '1001'";

            qry = loadsUpdate_qry + ";" + docsUpdate_qry;

            // Branch order matters. A re-invoice wins over every count check. The name-not-found
            // case is tested before the more-than-one case, so a name missing from the list never
            // clears the load's fields.
            if (reInvoiceOccurred)
            {
                qry = loadsUpdate_qry_ReInvoiced + ";" + docsUpdate_qry;
            }
            else if (dtDocs.Select("Doc_Title = 'Invoice' AND Doc_Name = '" + invoiceDocName.Replace("'", "''") + "'").Count() == 0 && invoiceDocs.Count() > 0)
            {
                qry = docsUpdate_qry;
            }
            else if (invoiceDocs.Count() > 1)
            {
                qry = docsUpdate_qry;
            }
            else if (invoiceDocs.Count() == 1 && dtDocs.Select("Doc_Title = 'Invoice' AND Doc_Name = '" + invoiceDocName.Replace("'", "''") + "'").Count() == 1)
            {
                qry = loadsUpdate_qry + ";" + docsUpdate_qry;
            }



            // Every branch draws its parameters from this one object; inv's values matter only to
            // the re-invoice statement. LoadInvoiceDate is formatted with the yyyy-MM-dd pattern
            // before it is passed.
            DapperAccess.DAccess.updateDataWithParams(qry ?? "", new { MC_Number = Helper.carrier.Item1, loadNumber, invoiceDocName, inv.LoadInvoiceAmount, LoadInvoiceDate = string.Format("{0:yyyy-MM-dd}", inv.LoadInvoiceDate), inv.LoadInvoiceAddress, inv.LoadInvoiceNumber });

            // The file is removed after the database update. Passing the load-documents department
            // lets deleteDocuments find the file by its bare name when invoiceDocName is not a
            // full path that exists.
            deleteDocuments(invoiceDocName, Dept.LOAD_DOCUMENTS);


            return "Complete";
        }

        /// <summary>
        /// Renames a load of the current carrier in every table that stores its number, then
        /// renames the load's document files to match. Returns "No load was selected", "Duplicate
        /// Load Number", "Success" or "Error changing Load Number".
        /// </summary>
        public static string change_load_number(string currentLoadNumber, string newLoadNumber)
        {
            string msg = "";

            string current_LoadNumber = currentLoadNumber;
            // Only the new number is upper-cased; the current number must match the stored value
            // as given.
            string new_LoadNumber = newLoadNumber.ToUpper();
            string deptNumber = Dept.LOAD_DOCUMENTS;

            if (string.IsNullOrWhiteSpace(current_LoadNumber) || string.IsNullOrWhiteSpace(new_LoadNumber))
            {
                msg = "No load was selected";
                return msg;
            }

            string qry = "SELECT LoadNumber,RateConfirmation,BOL,LumperDoc FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber IN(@current_LoadNumber,@new_LoadNumber)";

            DataTable dtCurrentDocs = getDataWithParameters(qry, new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

            // DataTable.Select compares strings case-insensitively by default, so any stored load
            // whose number matches new_LoadNumber ignoring case counts as a duplicate. That
            // includes the load being renamed: "ab12" to "AB12" stops here with "Duplicate Load
            // Number".
            if (dtCurrentDocs.Select("LoadNumber = '" + new_LoadNumber.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info("Load Number " + new_LoadNumber.ToUpper() + " already exists in the system.\nPlease enter a unique load number.", "Duplicate Load Number");
                msg = "Duplicate Load Number";
                return msg;
            }

            try
            {
                // Document names are read before the batch runs, because the batch rewrites
                // LoadNumber and Doc_Name and this query would then find nothing. A failed read
                // returns an empty table, so no files get renamed.
                DataTable dtMetaDataTable = getDataWithParameters("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @MC_Number AND LoadNumber = @current_LoadNumber", new { MC_Number = Helper.carrier.Item1, current_LoadNumber });


                // loadKey is rebuilt as MC_LoadNumber. For example, MC "123" with new number
                // "CD34" gives "123_CD34".
                string loadsUpdate_qry = "UPDATE tblLoads1 SET LoadNumber = @new_LoadNumber,loadKey = CONCAT(@MC_Number,'_',@new_LoadNumber) WHERE LoadNumber = @current_LoadNumber AND LoadThisCo = @MC_Number";

                // Both REPLACE calls match the number only between its delimiters. With current
                // "12", a Doc_Name segment "-12-" becomes "-34-", but "-123-" is left alone;
                // DocKey uses underscores instead of hyphens.
                string docsUpdate_qry = "UPDATE tblTestDocs SET LoadNumber = @new_LoadNumber,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_LoadNumber,'-'),CONCAT('-',@new_LoadNumber,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND Doc_MC = @MC_Number";


                string expenseTableUpdate_qry = "UPDATE tblExpenseForm SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string notesTableUpdate_qry = "UPDATE tblNotes SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dispatcherAndOwnerSettleTableUpdate_qry = "UPDATE tblDispatcherAndOwnerSettle SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string iftaTableUpdate_qry = "UPDATE tblIFTA SET LoadNumber = @new_LoadNumber,ifta_Key = REPLACE(ifta_Key,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string rateConTableUpdate_qry = "UPDATE tblRateConData SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND LoadMC = @MC_Number";
                string incomeAdjustmentsTableUpdate_qry = "UPDATE tblIncomeAdjustments SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string recurringExpensesTableUpdate_qry = "UPDATE tblRecurringExpenses SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string acceptPickUpDeliveryTableUpdate_qry = "UPDATE tblAcceptPickUpDelivery SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string autoSentEmailsTextsTableUpdate_qry = "UPDATE tblAutoSentEmailsTexts SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string brokerFactoringPmtsMainTableUpdate_qry = "UPDATE tblBrokerFactoringPmtsMain SET LoadNumber = @new_LoadNumber,pmtKey = REPLACE(pmtKey,CONCAT(@MC_Number,'_',@current_LoadNumber,'_'),CONCAT(@MC_Number,'_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dataFromAppTableUpdate_qry = "UPDATE tblDataFromApp SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string emailAppDataLinkTableUpdate_qry = "UPDATE tblEmailAppDataLink SET load_number = @new_LoadNumber WHERE load_number = @current_LoadNumber AND mc_number = @MC_Number";
                string stopsTableUpdate_qry = "UPDATE tblStops SET Load_Number = @new_LoadNumber WHERE Load_Number = @current_LoadNumber AND MC_Number = @MC_Number";

                // All fifteen statements go in one call with one parameter set. The column names
                // differ by table (load_number, Load_Number, LoadMC). A new table that holds load
                // numbers needs its own statement here, and also in change_staff_number and
                // change_owner_number, which run the same batch.
                DapperAccess.DAccess.updateDataWithParams(loadsUpdate_qry + ";"
                    + docsUpdate_qry + ";"
                    + expenseTableUpdate_qry + ";"
                    + notesTableUpdate_qry + ";"
                    + dispatcherAndOwnerSettleTableUpdate_qry + ";"
                    + iftaTableUpdate_qry + ";"
                    + rateConTableUpdate_qry + ";"
                    + incomeAdjustmentsTableUpdate_qry + ";"
                    + recurringExpensesTableUpdate_qry + ";"
                    + acceptPickUpDeliveryTableUpdate_qry + ";"
                    + autoSentEmailsTextsTableUpdate_qry + ";"
                    + brokerFactoringPmtsMainTableUpdate_qry + ";"
                    + dataFromAppTableUpdate_qry + ";"
                    + emailAppDataLinkTableUpdate_qry + ";"
                    + stopsTableUpdate_qry + ";", new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["Doc_Name"].ToString();

                    // Applies the same delimiter rule as the SQL REPLACE above, in C#, so the file
                    // name computed here matches the Doc_Name the batch produced.
                    string outputFilePath = inputFilePath.Replace("-" + current_LoadNumber + "-", "-" + new_LoadNumber + "-");

                    // Each document is moved through ftp_MoveRename_Doc under the load-documents
                    // department and also renamed through Files.renameFile. Both take the
                    // pre-batch name and the newly computed one.
                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNumber, Helper.carrier.Item1);
                    Files.Files.renameFile(new Files.Files.file_info { doc_Name = inputFilePath, doc_Name_New_Name = outputFilePath, doc_Dept = deptNumber, doc_MC = Helper.carrier.Item1 });
                }
                msg = "Success";
            }
            catch (Exception)
            {
                // Any exception ends up here, whether it comes from the batch or from a file
                // rename. If it comes from the file loop, the database rows already carry the new
                // number.
                msg = "Error changing Load Number";
            }

            return msg;
        }

        /// <summary>
        /// Renumbers a truck. It checks that the new number is unused, updates tblTrucks, and
        /// confirms the new row exists. It then renumbers the truck in loads, documents, notes,
        /// maintenance, deposit/loan and recurring-expense rows, and moves its files. dept is used
        /// only in messages. Returns an empty string when the confirmation does not find exactly
        /// one truck; in that case only tblTrucks may have changed.
        /// </summary>
        public static string change_truck_number(string dept, string currentNumber, string newNumber)
        {
            string msg = "";
            string current_Number = currentNumber;
            string new_Number = newNumber.ToUpper();
            string deptNumber = Dept.TRUCK_DOCUMENTS;

            if (string.IsNullOrWhiteSpace(current_Number) || string.IsNullOrWhiteSpace(new_Number))
            {
                msg = "No " + dept.ToLower() + " was selected";
                return msg;
            }

            string qry2 = "SELECT TrNumber FROM tblTrucks WHERE TrMC = @MC_Number";

            DataTable dtCurrentDocs2 = getDataWithParameters(qry2, new { MC_Number = Helper.carrier.Item1 });
            // Reads every truck of the carrier and filters them in memory, case-insensitively, as
            // DataTable.Select does by default.
            if (dtCurrentDocs2.Select("TrNumber = '" + new_Number.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info(dept + " Number " + new_Number.ToUpper() + " already exists in the system.\nPlease enter a unique " + dept.ToLower() + " number.", "Duplicate " + dept + " Number");
                msg = "Duplicate " + dept + " Number";
                return msg;
            }

            // Collects file names from two sources before anything changes: truck documents in
            // tblTestDocs and maintenance documents in tblTruckMaintenance. UNION also drops
            // duplicate name and department pairs, and each row keeps its own department for the
            // move below.
            DataTable dtMetaDataTable = getDataWithParameters("SELECT Doc_Name AS doc_Name,Doc_Dept AS doc_Dept FROM tblTestDocs WHERE OtherIDNumber = @current_Number AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "') UNION (SELECT Document,Dept FROM tblTruckMaintenance WHERE MC_Number = @MC_Number AND Dept = '1003' AND Truck_Number = @current_Number)", new { MC_Number = Helper.carrier.Item1, current_Number });

            // update_with_Parameters pairs names with values by position, so the four names
            // produced by Split must stay in the same order as the value list. TrKey becomes
            // MC_number, for example "123_T9".
            updateData.update_with_Parameters("UPDATE tblTrucks SET TrNumber = @TrNumber, TrKey = @TrKey WHERE TrMC = @MC_Number AND TrNumber = @current_Number", "@TrNumber,@TrKey,@MC_Number,@current_Number".Split(',').ToList(), new List<object> { new_Number, Helper.carrier.Item1 + "_" + new_Number, Helper.carrier.Item1, current_Number });


            // Re-reads the truck under its new number. Going on needs exactly one row, so zero
            // rows (the update matched nothing) or several rows stop the cascade.
            DataTable dtCurrentDocs = getDataWithParameters("SELECT TrNumber FROM tblTrucks WHERE TrNumber = @new_Number AND TrMC = @MC_Number", new { MC_Number = Helper.carrier.Item1, new_Number });

            if (dtCurrentDocs.Rows.Count == 1)
            {
                // Takes the number as stored, so the statements below use the database's value
                // rather than the local upper-cased copy.
                new_Number = dtCurrentDocs.Rows[0]["TrNumber"].ToString();



                List<string> qry = new List<string>();

                qry.Add("UPDATE tblLoads1 SET LoadTruck = @new_Number WHERE LoadTruck = @current_Number AND LoadThisCo = @MC_Number");
                // Doc_Name and DocKey are rewritten with the same delimiter rule as load renames:
                // only the "-old-" and "_old_" segments change.
                qry.Add("UPDATE tblTestDocs SET OtherIDNumber = @new_Number,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_Number,'-'),CONCAT('-',@new_Number,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_Number,'_'),CONCAT('_',@new_Number,'_')) WHERE OtherIDNumber = @current_Number AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "')");
                qry.Add("UPDATE tblNotes SET Other_ID = @new_Number WHERE Other_ID = @current_Number AND MC_Number = @MC_Number AND Dept IN('" + deptNumber + "')");
                qry.Add("UPDATE tblTruckMaintenance SET Truck_Number = @new_Number,Document = REPLACE(Document,CONCAT('-',@current_Number,'-'),CONCAT('-',@new_Number,'-'))  WHERE MC_Number = @MC_Number AND Dept = '1003' AND Truck_Number = @current_Number");
                qry.Add("UPDATE tblDepositLoanAccounts SET TruckNumber = @new_Number WHERE MC_Number = @MC_Number AND Dept = '1003' AND TruckNumber = @current_Number");
                qry.Add("UPDATE tblRecurringExpenses SET TruckNumber = @new_Number WHERE TruckNumber = @current_Number AND MC_Number = @MC_Number");

                string tQry = "";
                foreach (string q in qry)
                {
                    tQry += q + ";";
                }


                if (qry.Count > 0)
                {
                    DapperAccess.DAccess.updateDataWithParams(tQry, new { MC_Number = Helper.carrier.Item1, current_Number, new_Number });
                }


                msg = "Change completed successfully";



                // Files are moved only through ftp_MoveRename_Doc here. Each move uses the row's
                // own department and the same hyphen-delimited replacement as the Doc_Name update
                // above.
                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["doc_Name"].ToString();
                    string deptNum = dr["doc_Dept"].ToString();

                    string outputFilePath = inputFilePath.Replace("-" + current_Number + "-", "-" + new_Number + "-");

                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNum, Helper.carrier.Item1);
                }
            }

            return msg;
        }

        /// <summary>
        /// Trailer counterpart of change_truck_number. It follows the same order of checks, update,
        /// confirmation and cascade, against tblTrailers and the trailer department. The cascade
        /// covers loads, documents, notes, maintenance and deposit/loan rows.
        /// </summary>
        public static string change_trailer_number(string dept, string currentNumber, string newNumber)
        {
            string msg = "";
            string current_Number = currentNumber;
            string new_Number = newNumber.ToUpper();
            string deptNumber = Dept.TRAILER_DOCUMENTS;

            if (string.IsNullOrWhiteSpace(current_Number) || string.IsNullOrWhiteSpace(new_Number))
            {
                msg = "No " + dept.ToLower() + " was selected";
                return msg;
            }

            string qry2 = "SELECT TrailNumber FROM tblTrailers WHERE TrailMC = @MC_Number";

            DataTable dtCurrentDocs2 = getDataWithParameters(qry2, new { MC_Number = Helper.carrier.Item1 });
            if (dtCurrentDocs2.Select("TrailNumber = '" + new_Number.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info(dept + " Number " + new_Number.ToUpper() + " already exists in the system.\nPlease enter a unique " + dept.ToLower() + " number.", "Duplicate " + dept + " Number");
                msg = "Duplicate " + dept + " Number";
                return msg;
            }

            DataTable dtMetaDataTable = getDataWithParameters("SELECT Doc_Name AS doc_Name,Doc_Dept AS doc_Dept FROM tblTestDocs WHERE OtherIDNumber = @current_Number AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "') UNION (SELECT Document,Dept FROM tblTruckMaintenance WHERE MC_Number = @MC_Number AND Dept = '" + deptNumber + "' AND Truck_Number = @current_Number)", new { MC_Number = Helper.carrier.Item1, current_Number });

            updateData.update_with_Parameters("UPDATE tblTrailers SET TrailNumber = @TrailNumber, TrailKey = @TrailKey WHERE TrailMC = @MC_Number AND TrailNumber = @current_Number", "@TrailNumber,@TrailKey,@MC_Number,@current_Number".Split(',').ToList(), new List<object> { new_Number, Helper.carrier.Item1 + "_" + new_Number, Helper.carrier.Item1, current_Number });


            DataTable dtCurrentDocs = getDataWithParameters("SELECT TrailNumber FROM tblTrailers WHERE TrailNumber = @new_Number AND TrailMC = @MC_Number", new { MC_Number = Helper.carrier.Item1, new_Number });

            if (dtCurrentDocs.Rows.Count == 1)
            {
                new_Number = dtCurrentDocs.Rows[0]["TrailNumber"].ToString();

                List<string> qry = new List<string>();


                qry.Add("UPDATE tblLoads1 SET LoadTrailer = @new_Number WHERE LoadTrailer = @current_Number AND LoadThisCo = @MC_Number");
                qry.Add("UPDATE tblTestDocs SET OtherIDNumber = @new_Number,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_Number,'-'),CONCAT('-',@new_Number,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_Number,'_'),CONCAT('_',@new_Number,'_')) WHERE OtherIDNumber = @current_Number AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "')");
                qry.Add("UPDATE tblNotes SET Other_ID = @new_Number WHERE Other_ID = @current_Number AND MC_Number = @MC_Number AND Dept IN('" + deptNumber + "')");
                qry.Add("UPDATE tblTruckMaintenance SET Truck_Number = @new_Number,Document = REPLACE(Document,CONCAT('-',@current_Number,'-'),CONCAT('-',@new_Number,'-')) WHERE MC_Number = @MC_Number AND Dept = '1004' AND Truck_Number = @current_Number");
                qry.Add("UPDATE tblDepositLoanAccounts SET TruckNumber = @new_Number WHERE MC_Number = @MC_Number AND Dept = '1004' AND TruckNumber = @current_Number");

                string tQry = "";
                foreach (string q in qry)
                {
                    tQry += q + ";";
                }


                if (qry.Count > 0)
                {
                    DapperAccess.DAccess.updateDataWithParams(tQry, new { MC_Number = Helper.carrier.Item1, current_Number, new_Number });
                }

                msg = "Change completed successfully";



                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["doc_Name"].ToString();
                    string deptNum = dr["doc_Dept"].ToString();

                    string outputFilePath = inputFilePath.Replace("-" + current_Number + "-", "-" + new_Number + "-");

                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNum, Helper.carrier.Item1);
                }
            }

            return msg;
        }

        /// <summary>
        /// Changes an invoice number on the current carrier's loads and on their invoice documents,
        /// updating both in one call. File names and Doc_Name are left unchanged; only DocKey is
        /// rewritten.
        /// </summary>
        public static string change_invoice_number(string currentInvoiceNumber, string newInvoiceNumber)
        {
            string msg = "";
            string current_invoice_number = currentInvoiceNumber;
            string new_Number = newInvoiceNumber.ToUpper();

            if (string.IsNullOrWhiteSpace(current_invoice_number) || string.IsNullOrWhiteSpace(new_Number))
            {
                msg = "No invoice was selected";
                return msg;
            }

            string qry = "SELECT LoadNumber,LoadInvoiceNumber,RateConfirmation,BOL,LumperDoc FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadInvoiceNumber IN(@new_Number,@current_invoice_number)";

            DataTable dtCurrentDocs = getDataWithParameters(qry, new { MC_Number = Helper.carrier.Item1, new_Number, current_invoice_number });

            // Quotes in the new number are doubled for the Select expression. The match is
            // case-insensitive, so a number that differs from an existing one only by case is
            // refused.
            if (dtCurrentDocs.Select("LoadInvoiceNumber = '" + new_Number.ToUpper().Replace("'", "''") + "'").Count() > 0)
            {
                messages.showAlert.msg_Info("Load Invoice Number " + new_Number.ToUpper() + " already exists in the system.\nPlease enter a unique load invoice number greater than 1000.", "Duplicate Load Invoice Number");
                msg = "Duplicate Load Invoice Number";
                return msg;
            }

            try
            {
                string LoadsQry = "UPDATE tblLoads1 SET LoadInvoiceNumber = @new_Number WHERE LoadInvoiceNumber = @current_invoice_number AND LoadThisCo = @MC_Number";

                // The inner REPLACE swaps "-old-" segments and the outer one swaps "_old_"
                // segments, so a DocKey using either delimiter is updated. A number not bounded by
                // one of those delimiters stays as it was.
                string DocsQry = "UPDATE tblTestDocs SET LoadInvoiceNumber = @new_Number,DocKey = REPLACE(REPLACE(DocKey,CONCAT('-',@current_invoice_number,'-'),CONCAT('-',@new_Number,'-')),CONCAT('_',@current_invoice_number,'_'),CONCAT('_',@new_Number,'_')) WHERE LoadInvoiceNumber = @current_invoice_number AND Doc_MC = @MC_Number AND Doc_Dept = '1001'";

                DapperAccess.DAccess.updateDataWithParams(LoadsQry + ";" + DocsQry + ";", new { MC_Number = Helper.carrier.Item1, new_Number, current_invoice_number });

                msg = "Success";
            }
            catch (Exception)
            {
                msg = "Error changing Load Invoice Number";
            }

            return msg;
        }

        /// <summary>
        /// Renumbers a truck or trailer in its own table and in loads, then in documents and notes
        /// of department "1003". "Dispatcher" and "Staff" take the truck path and are reported as
        /// "Truck". Returns an empty string after the update, and a message when nothing was
        /// selected or the number is a duplicate.
        /// </summary>
        public static string change_id_number(string dept, string currentNumber, string newNumber)
        {
            string msg = "";
            string current_Number = currentNumber;
            string new_Number = newNumber.ToUpper();

            string MC = "TrMC";
            string deptNumber = "1003";

            if (string.IsNullOrWhiteSpace(current_Number) || string.IsNullOrWhiteSpace(new_Number))
            {
                msg = "No " + dept.ToLower() + " was selected";
                return msg;
            }

            List<string> qry = new List<string>();

            string qry2 = "";
            if (dept == "Truck")
            {
                MC = "TrMC";
                dept = "Truck";
                deptNumber = "1003";
                qry2 = "SELECT TrNumber FROM tblTrucks WHERE TrMC = @MC_Number";

                qry.Add("UPDATE tblTrucks SET TrNumber = @TrNumber, TrKey = CONCAT(@MC_Number,'_',@TrNumber) WHERE TrMC = @MC_Number AND TrNumber = @current_Number");
                qry.Add("UPDATE tblLoads1 SET LoadTruck = @TrNumber WHERE LoadTruck = @current_Number AND LoadThisCo = @MC_Number");
            }
            else if (dept == "Trailer")
            {
                MC = "TrailMC";
                dept = "Trailer";
                deptNumber = "1003";
                qry2 = "SELECT TrailNumber FROM tblTrailers WHERE TrailMC = @MC_Number";
                qry.Add("UPDATE tblTrailers SET TrailNumber = @TrNumber, TrailKey = CONCAT(@MC_Number,'_',@TrNumber) WHERE TrailMC = @MC_Number AND TrailNumber = @current_Number");

                qry.Add("UPDATE tblLoads1 SET LoadTrailer = @TrNumber WHERE LoadTrailer = @current_Number AND LoadThisCo = @MC_Number");
            }
            else if (dept == "Dispatcher" || dept == "Staff")
            {

                MC = "TrMC";
                dept = "Truck";
                deptNumber = "1003";
                qry2 = "SELECT TrNumber FROM tblTrucks WHERE TrMC = @MC_Number";
                qry.Add("UPDATE tblTrucks SET TrNumber = @TrNumber, TrKey = CONCAT(@MC_Number,'_',@TrNumber) WHERE TrMC = @MC_Number AND TrNumber = @current_Number");
                qry.Add("UPDATE tblLoads1 SET LoadTruck = @TrNumber WHERE LoadTruck = @current_Number AND LoadThisCo = @MC_Number");
            }



            DataTable dtCurrentDocs2 = getDataWithParameters(qry2, new { MC_Number = Helper.carrier.Item1 });
            // The filter is built on whichever column qry2 returned first (TrNumber or
            // TrailNumber), so the truck and trailer branches share one duplicate check.
            if (dtCurrentDocs2.Select(dtCurrentDocs2.Columns[0].ColumnName + " = '" + new_Number.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info(dept + " Number " + new_Number.ToUpper() + " already exists in the system.\nPlease enter a unique " + dept.ToLower() + " number.", "Duplicate " + dept + " Number");
                msg = "Duplicate " + dept + " Number";
                return msg;
            }



            // These two statements apply to every branch and are appended after the
            // branch-specific ones, so they run last in the batch.
            qry.Add("UPDATE tblTestDocs SET OtherIDNumber = @TrNumber,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_Number,'-'),CONCAT('-',@TrNumber,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_Number,'_'),CONCAT('_',@TrNumber,'_')) WHERE OtherIDNumber = @current_Number AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "')");
            qry.Add("UPDATE tblNotes SET Other_ID = @TrNumber WHERE Other_ID = @current_Number AND MC_Number = @MC_Number AND Dept IN('" + deptNumber + "')");

            string tQry = "";
            foreach (string q in qry)
            {
                tQry += q + ";";
            }


            if (qry.Count > 0)
            {
                // Every statement shares the three parameters, paired by position with the values;
                // @TrNumber carries the new number for trailers too.
                updateData.update_with_Parameters(tQry, new List<string> { "@TrNumber", "@MC_Number", "@current_Number" }, new List<object> { new_Number, Helper.carrier.Item1, current_Number });
            }

            return msg;
        }

        /// <summary>
        /// Renumbers a driver. After the usual empty and duplicate checks, it updates tblDrivers
        /// and confirms the new number exists exactly once. It then rewrites the number in both
        /// driver slots of loads, and in documents, notes, deposit/loan, expense,
        /// income-adjustment, recurring-expense, auto-message, settlement and loan rows. Finally it
        /// moves the documents' files.
        /// </summary>
        public static string change_driver_number(string currentDriverNumber, string newDriverNumber)
        {
            string msg = "";
            string current_DriverNumber = currentDriverNumber;
            string new_DriverNumber = newDriverNumber.ToUpper();
            string dept = "Driver";
            string deptNumber = Dept.DRIVER_DOCUMENTS;

            string qry22 = "SELECT DriverNumber FROM tblDrivers WHERE MC_Number = @MC_Number";

            if (string.IsNullOrWhiteSpace(current_DriverNumber) || string.IsNullOrWhiteSpace(new_DriverNumber))
            {
                msg = "No " + dept.ToLower() + " was selected";
                return msg;
            }

            if (getDataWithParameters(qry22, new { MC_Number = Helper.carrier.Item1 }).Select("DriverNumber = '" + new_DriverNumber.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info(dept + " Number " + new_DriverNumber.ToUpper() + " already exists in the system.\nPlease enter a unique " + dept.ToLower() + " number.", "Duplicate " + dept + " Number");
                msg = "Duplicate " + dept + " Number";
                return msg;
            }

            // Documents from two departments, the driver documents and '1007', are collected
            // before the update changes OtherIDNumber.
            DataTable dtMetaDataTable = getDataWithParameters("SELECT Doc_Name AS doc_Name,Doc_Dept AS doc_Dept FROM tblTestDocs WHERE OtherIDNumber = @current_DriverNumber AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "','1007')", new { MC_Number = Helper.carrier.Item1, current_DriverNumber });

            // unik_Field_Added is rebuilt as MC_newNumber, the same shape TrKey has for trucks.
            updateData.update_with_Parameters("UPDATE tblDrivers SET DriverNumber = @DriverNumber, unik_Field_Added = @unik_Field_Added WHERE MC_Number = @MC_Number AND DriverNumber = @current_DriverNumber", "@DriverNumber,@unik_Field_Added,@MC_Number,@current_DriverNumber".Split(',').ToList(), new List<object> { new_DriverNumber, Helper.carrier.Item1 + "_" + new_DriverNumber, Helper.carrier.Item1, current_DriverNumber });


            DataTable dtCurrentDocs = getDataWithParameters("SELECT DriverNumber FROM tblDrivers WHERE DriverNumber = @new_DriverNumber AND MC_Number = @MC_Number", new { MC_Number = Helper.carrier.Item1, new_DriverNumber });

            if (dtCurrentDocs.Rows.Count == 1)
            {
                new_DriverNumber = dtCurrentDocs.Rows[0]["DriverNumber"].ToString();



                List<string> qry = new List<string>();

                // Settle addresses are rewritten with the same "-old-" to "-new-" rule as
                // Doc_Name. This keeps them equal to the renamed statement document names, which
                // the settlement-delete methods match them against.
                qry.Add("UPDATE tblLoads1 SET LoadDriver1 = @new_DriverNumber,LoadDriver1SettleAddress = REPLACE(LoadDriver1SettleAddress,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')) WHERE LoadDriver1 = @current_DriverNumber AND LoadThisCo = @MC_Number");
                qry.Add("UPDATE tblLoads1 SET LoadDriver2 = @new_DriverNumber,LoadDriver2SettleAddress = REPLACE(LoadDriver2SettleAddress,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')) WHERE LoadDriver2 = @current_DriverNumber AND LoadThisCo = @MC_Number");
                qry.Add("UPDATE tblTestDocs SET OtherIDNumber = @new_DriverNumber,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_DriverNumber,'_'),CONCAT('_',@new_DriverNumber,'_')) WHERE OtherIDNumber = @current_DriverNumber AND Doc_MC = @MC_Number AND Doc_Dept IN('" + deptNumber + "','1007')");
                qry.Add("UPDATE tblNotes SET Other_ID = @new_DriverNumber WHERE Other_ID = @current_DriverNumber AND MC_Number = @MC_Number AND Dept IN('" + deptNumber + "','1007')");
                qry.Add("UPDATE tblDepositLoanAccounts SET StaffNumber = @new_DriverNumber,SettleDocName = REPLACE(SettleDocName,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')) WHERE MC_Number = @MC_Number AND Dept = '1002' AND StaffNumber = @current_DriverNumber");
                qry.Add("UPDATE tblExpenseForm SET DriverID = @new_DriverNumber WHERE DriverID = @current_DriverNumber AND MC_Number = @MC_Number");
                qry.Add("UPDATE tblExpensesMain SET Driver_Number = @new_DriverNumber WHERE Driver_Number = @current_DriverNumber AND MC_Number = @MC_Number");
                qry.Add("UPDATE tblIncomeAdjustments SET StaffID = @new_DriverNumber,SettleAddress = REPLACE(SettleAddress,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')) WHERE StaffID = @current_DriverNumber AND MC_Number = @MC_Number AND Staff_Dept = '1001'");
                qry.Add("UPDATE tblRecurringExpenses SET DriverID = @new_DriverNumber WHERE DriverID = @current_DriverNumber AND MC_Number = @MC_Number");
                qry.Add("UPDATE tblAutoSentEmailsTexts SET staffID = @new_DriverNumber WHERE staffID = @current_DriverNumber AND MC_Number = @MC_Number AND deptNumber = '1002'");
                // These rows have no driver column, so they are found by address. For example,
                // current "D7" matches any SettleStatementAddress containing "-D7-Settlement
                // Statement". Both the address and _Key get the hyphen-delimited replacement.
                qry.Add("UPDATE tblDispatcherAndOwnerSettle SET SettleStatementAddress = REPLACE(SettleStatementAddress,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')),_Key = REPLACE(_Key,CONCAT('-',@current_DriverNumber,'-'),CONCAT('-',@new_DriverNumber,'-')) WHERE SettleStatementAddress LIKE CONCAT('%-',@current_DriverNumber,'-Settlement Statement%') AND MC_Number = @MC_Number AND Department = '1009'");
                qry.Add("UPDATE tblLoans SET Person_ID = @new_DriverNumber WHERE Person_ID = @current_DriverNumber AND MC_Number = @MC_Number");

                string tQry = "";
                foreach (string q in qry)
                {
                    tQry += q + ";";
                }


                if (qry.Count > 0)
                {
                    DapperAccess.DAccess.updateDataWithParams(tQry, new { MC_Number = Helper.carrier.Item1, current_DriverNumber, new_DriverNumber });
                }


                msg = "Change completed successfully";

                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["doc_Name"].ToString();
                    string deptNum = dr["doc_Dept"].ToString();

                    string outputFilePath = inputFilePath.Replace("-" + current_DriverNumber + "-", "-" + new_DriverNumber + "-");

                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNum, Helper.carrier.Item1);
                }
            }

            return msg;
        }

        /// <summary>
        /// Performs the same load-number rename as change_load_number, with the same checks and the
        /// same fifteen-statement batch. The one difference is that files are moved through
        /// ftp_MoveRename_Doc alone, without Files.renameFile.
        /// </summary>
        public static string change_staff_number(string currentLoadNumber, string newLoadNumber)
        {
            string msg = "";

            string current_LoadNumber = currentLoadNumber;
            string new_LoadNumber = newLoadNumber.ToUpper();
            string deptNumber = Dept.LOAD_DOCUMENTS;

            if (string.IsNullOrWhiteSpace(current_LoadNumber) || string.IsNullOrWhiteSpace(new_LoadNumber))
            {
                msg = "No load was selected";
                return msg;
            }

            string qry = "SELECT LoadNumber,RateConfirmation,BOL,LumperDoc FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber IN(@current_LoadNumber,@new_LoadNumber)";

            DataTable dtCurrentDocs = getDataWithParameters(qry, new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

            if (dtCurrentDocs.Select("LoadNumber = '" + new_LoadNumber.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info("Load Number " + new_LoadNumber.ToUpper() + " already exists in the system.\nPlease enter a unique load number.", "Duplicate Load Number");
                msg = "Duplicate Load Number";
                return msg;
            }

            try
            {
                DataTable dtMetaDataTable = getDataWithParameters("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @MC_Number AND LoadNumber = @current_LoadNumber", new { MC_Number = Helper.carrier.Item1, current_LoadNumber });


                string loadsUpdate_qry = "UPDATE tblLoads1 SET LoadNumber = @new_LoadNumber,loadKey = CONCAT(@MC_Number,'_',@new_LoadNumber) WHERE LoadNumber = @current_LoadNumber AND LoadThisCo = @MC_Number";

                string docsUpdate_qry = "UPDATE tblTestDocs SET LoadNumber = @new_LoadNumber,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_LoadNumber,'-'),CONCAT('-',@new_LoadNumber,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND Doc_MC = @MC_Number";


                string expenseTableUpdate_qry = "UPDATE tblExpenseForm SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string notesTableUpdate_qry = "UPDATE tblNotes SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dispatcherAndOwnerSettleTableUpdate_qry = "UPDATE tblDispatcherAndOwnerSettle SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string iftaTableUpdate_qry = "UPDATE tblIFTA SET LoadNumber = @new_LoadNumber,ifta_Key = REPLACE(ifta_Key,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string rateConTableUpdate_qry = "UPDATE tblRateConData SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND LoadMC = @MC_Number";
                string incomeAdjustmentsTableUpdate_qry = "UPDATE tblIncomeAdjustments SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string recurringExpensesTableUpdate_qry = "UPDATE tblRecurringExpenses SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string acceptPickUpDeliveryTableUpdate_qry = "UPDATE tblAcceptPickUpDelivery SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string autoSentEmailsTextsTableUpdate_qry = "UPDATE tblAutoSentEmailsTexts SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string brokerFactoringPmtsMainTableUpdate_qry = "UPDATE tblBrokerFactoringPmtsMain SET LoadNumber = @new_LoadNumber,pmtKey = REPLACE(pmtKey,CONCAT(@MC_Number,'_',@current_LoadNumber,'_'),CONCAT(@MC_Number,'_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dataFromAppTableUpdate_qry = "UPDATE tblDataFromApp SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string emailAppDataLinkTableUpdate_qry = "UPDATE tblEmailAppDataLink SET load_number = @new_LoadNumber WHERE load_number = @current_LoadNumber AND mc_number = @MC_Number";
                string stopsTableUpdate_qry = "UPDATE tblStops SET Load_Number = @new_LoadNumber WHERE Load_Number = @current_LoadNumber AND MC_Number = @MC_Number";


                DapperAccess.DAccess.updateDataWithParams(loadsUpdate_qry + ";"
                    + docsUpdate_qry + ";"
                    + expenseTableUpdate_qry + ";"
                    + notesTableUpdate_qry + ";"
                    + dispatcherAndOwnerSettleTableUpdate_qry + ";"
                    + iftaTableUpdate_qry + ";"
                    + rateConTableUpdate_qry + ";"
                    + incomeAdjustmentsTableUpdate_qry + ";"
                    + recurringExpensesTableUpdate_qry + ";"
                    + acceptPickUpDeliveryTableUpdate_qry + ";"
                    + autoSentEmailsTextsTableUpdate_qry + ";"
                    + brokerFactoringPmtsMainTableUpdate_qry + ";"
                    + dataFromAppTableUpdate_qry + ";"
                    + emailAppDataLinkTableUpdate_qry + ";"
                    + stopsTableUpdate_qry + ";", new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["Doc_Name"].ToString();

                    string outputFilePath = inputFilePath.Replace("-" + current_LoadNumber + "-", "-" + new_LoadNumber + "-");

                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNumber, Helper.carrier.Item1);
                }
                msg = "Success";
            }
            catch (Exception)
            {
                msg = "Error changing Load Number";
            }

            return msg;
        }

        /// <summary>
        /// Behaves exactly like change_staff_number: it renames a load number across the same
        /// tables and moves the load's files through ftp_MoveRename_Doc.
        /// </summary>
        public static string change_owner_number(string currentLoadNumber, string newLoadNumber)
        {
            string msg = "";

            string current_LoadNumber = currentLoadNumber;
            string new_LoadNumber = newLoadNumber.ToUpper();
            string deptNumber = Dept.LOAD_DOCUMENTS;

            if (string.IsNullOrWhiteSpace(current_LoadNumber) || string.IsNullOrWhiteSpace(new_LoadNumber))
            {
                msg = "No load was selected";
                return msg;
            }

            string qry = "SELECT LoadNumber,RateConfirmation,BOL,LumperDoc FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber IN(@current_LoadNumber,@new_LoadNumber)";

            DataTable dtCurrentDocs = getDataWithParameters(qry, new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

            if (dtCurrentDocs.Select("LoadNumber = '" + new_LoadNumber.ToUpper() + "'").Count() > 0)
            {
                messages.showAlert.msg_Info("Load Number " + new_LoadNumber.ToUpper() + " already exists in the system.\nPlease enter a unique load number.", "Duplicate Load Number");
                msg = "Duplicate Load Number";
                return msg;
            }

            try
            {
                DataTable dtMetaDataTable = getDataWithParameters("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @MC_Number AND LoadNumber = @current_LoadNumber", new { MC_Number = Helper.carrier.Item1, current_LoadNumber });


                string loadsUpdate_qry = "UPDATE tblLoads1 SET LoadNumber = @new_LoadNumber,loadKey = CONCAT(@MC_Number,'_',@new_LoadNumber) WHERE LoadNumber = @current_LoadNumber AND LoadThisCo = @MC_Number";

                string docsUpdate_qry = "UPDATE tblTestDocs SET LoadNumber = @new_LoadNumber,Doc_Name = REPLACE(Doc_Name,CONCAT('-',@current_LoadNumber,'-'),CONCAT('-',@new_LoadNumber,'-')),DocKey = REPLACE(DocKey,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND Doc_MC = @MC_Number";


                string expenseTableUpdate_qry = "UPDATE tblExpenseForm SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string notesTableUpdate_qry = "UPDATE tblNotes SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dispatcherAndOwnerSettleTableUpdate_qry = "UPDATE tblDispatcherAndOwnerSettle SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string iftaTableUpdate_qry = "UPDATE tblIFTA SET LoadNumber = @new_LoadNumber,ifta_Key = REPLACE(ifta_Key,CONCAT('_',@current_LoadNumber,'_'),CONCAT('_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string rateConTableUpdate_qry = "UPDATE tblRateConData SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND LoadMC = @MC_Number";
                string incomeAdjustmentsTableUpdate_qry = "UPDATE tblIncomeAdjustments SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string recurringExpensesTableUpdate_qry = "UPDATE tblRecurringExpenses SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string acceptPickUpDeliveryTableUpdate_qry = "UPDATE tblAcceptPickUpDelivery SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string autoSentEmailsTextsTableUpdate_qry = "UPDATE tblAutoSentEmailsTexts SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string brokerFactoringPmtsMainTableUpdate_qry = "UPDATE tblBrokerFactoringPmtsMain SET LoadNumber = @new_LoadNumber,pmtKey = REPLACE(pmtKey,CONCAT(@MC_Number,'_',@current_LoadNumber,'_'),CONCAT(@MC_Number,'_',@new_LoadNumber,'_')) WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string dataFromAppTableUpdate_qry = "UPDATE tblDataFromApp SET LoadNumber = @new_LoadNumber WHERE LoadNumber = @current_LoadNumber AND MC_Number = @MC_Number";
                string emailAppDataLinkTableUpdate_qry = "UPDATE tblEmailAppDataLink SET load_number = @new_LoadNumber WHERE load_number = @current_LoadNumber AND mc_number = @MC_Number";
                string stopsTableUpdate_qry = "UPDATE tblStops SET Load_Number = @new_LoadNumber WHERE Load_Number = @current_LoadNumber AND MC_Number = @MC_Number";


                DapperAccess.DAccess.updateDataWithParams(loadsUpdate_qry + ";"
                    + docsUpdate_qry + ";"
                    + expenseTableUpdate_qry + ";"
                    + notesTableUpdate_qry + ";"
                    + dispatcherAndOwnerSettleTableUpdate_qry + ";"
                    + iftaTableUpdate_qry + ";"
                    + rateConTableUpdate_qry + ";"
                    + incomeAdjustmentsTableUpdate_qry + ";"
                    + recurringExpensesTableUpdate_qry + ";"
                    + acceptPickUpDeliveryTableUpdate_qry + ";"
                    + autoSentEmailsTextsTableUpdate_qry + ";"
                    + brokerFactoringPmtsMainTableUpdate_qry + ";"
                    + dataFromAppTableUpdate_qry + ";"
                    + emailAppDataLinkTableUpdate_qry + ";"
                    + stopsTableUpdate_qry + ";", new { MC_Number = Helper.carrier.Item1, current_LoadNumber, new_LoadNumber });

                foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
                {
                    string inputFilePath = dr["Doc_Name"].ToString();

                    string outputFilePath = inputFilePath.Replace("-" + current_LoadNumber + "-", "-" + new_LoadNumber + "-");

                    new ftp_MoveRename_Doc(inputFilePath, outputFilePath, deptNumber, Helper.carrier.Item1);
                }
                msg = "Success";
            }
            catch (Exception)
            {
                msg = "Error changing Load Number";
            }

            return msg;
        }

        /// <summary>
        /// Hides the listed loads of the current carrier, their load-department documents and their
        /// IFTA rows. It appends 'D' and a timestamp to the MC column, and the timestamp to each
        /// key. The rows stay in the database but no longer match queries filtered by the carrier's
        /// MC number.
        /// </summary>
        public static string load_delete(List<string> loadNumbers, string _reverse = "", string invoice_number = "")
        {
            string invoice_date = DateTime.Now.ToString("yyyy-MM-dd");
            string invoice_adrress = "NOT RECORDED";
            string deptNumber = Dept.LOAD_DOCUMENTS;

            if (_reverse != "")
            {
                invoice_date = "NULL";
                invoice_adrress = "NULL";
            }

            // One timestamp per call, in yyyy_MM_dd HH:mm:ss form, is reused in all three
            // statements, so the hidden rows of one deletion share the same suffix.
            string dateNow = DateTime.Now.ToString("yyyy_MM_dd HH:mm:ss");

            string amount = _reverse == "" ? "(LoadAmount + LoadDetention + LoadLumper + LoadTONU + LoadOther1)" : "'0'";

            string qry1 = "UPDATE tblLoads1 SET LoadInvoiceAmount = " + amount + ", LoadInvoiceDate = " +
                (_reverse == "" ? "'" + invoice_date + "'" : invoice_date) + ", LoadInvoiceAddress = " +
                (_reverse == "" ? "'" + invoice_adrress + "'" : invoice_adrress) + ", LoadInvoiceNumber = " +
                (_reverse == "" ? "@invoice_number" : invoice_adrress) +
                ", LoadFactoredAmount = " + (_reverse == "" ? "LoadInvoiceAmount" : "'0'") +
                ", LoadFactoredDate = " + (_reverse == "" ? "'" + invoice_date + "'" : invoice_date) +
                ", LoadFactoringStatementAddress = " + (_reverse == "" ? "'" + invoice_adrress + "'" : invoice_adrress) +
                ", LoadFactoringCompany = NULL" +
                " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers";

            // Example: LoadThisCo "ABC" becomes "ABCD" followed by the timestamp, and loadKey gets
            // the same timestamp appended, so the row no longer carries its original key value.
            qry1 = "UPDATE tblLoads1 SET LoadThisCo = CONCAT(LoadThisCo,'D','" + dateNow + "'), loadKey = CONCAT(loadKey,'" + dateNow + "')"+
                " WHERE LoadThisCo = @MC_Number AND LoadNumber IN @loadNumbers";

            // Only documents in the load-documents department are hidden; documents of other
            // departments tied to the same load number stay as they are.
            string qry2 = "UPDATE tblTestDocs SET Doc_MC = CONCAT(Doc_MC,'D','" + dateNow + "'), DocKey = CONCAT(DocKey,'" + dateNow + "') WHERE Doc_MC = @MC_Number AND LoadNumber IN @loadNumbers AND Doc_Dept = '" + deptNumber + "'";

            // IFTA rows are matched by MC and load number only, with no department filter.
            string qry3 = "UPDATE tblIFTA SET MC_Number = CONCAT(MC_Number,'D','" + dateNow + "'),ifta_Key = CONCAT(ifta_Key,'" + dateNow + "') WHERE MC_Number = @MC_Number AND LoadNumber IN @loadNumbers";

            DapperAccess.DAccess.updateDataWithParams(qry1 + "; " + qry2 + ";" + qry3, new { MC_Number = Helper.carrier.Item1, loadNumbers });

            return "Complete";
        }

        /// <summary>
        /// Undoes a driver's settlement statement, identified by its document name. It unlinks
        /// loads, expenses, income adjustments and deposit/loan rows from the statement, deletes
        /// the related owner-department settle rows and the document row, voids checks written
        /// against it, stamps the YTD rows as deleted, and deletes the file. An empty dDate returns
        /// "Failed" without doing anything. Otherwise "Success" is returned even if individual
        /// statements fail.
        /// </summary>
        public static string delete_driver_settlement(string dDate, string driver_N, string statement_Name)
        {
            string msg = "Failed";
            string staffDept = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
            string ownerDept = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;

            if (dDate != "")
            {
                string statementDocName = statement_Name;


                string DriverDate = format.dateFormat_to_db(dDate);

                // Driver 1 and driver 2 are cleared separately, each only where that slot holds
                // driver_N and points at this statement. A load shared with another driver
                // therefore keeps the other driver's settlement.
                string qry1 = "UPDATE tblLoads1 SET LoadDriver1SettleDate = NULL,LoadDriver1SettleAddress = NULL" +
                    ",LoadDriver1SettleAmounts = NULL" +
                    " WHERE LoadDriver1SettleAddress = @statementDocName AND LoadDriver1 = @driver_N AND LoadThisCo = @MC_Number" +
                    ";" +
                    "UPDATE tblLoads1 SET LoadDriver2SettleDate = NULL,LoadDriver2SettleAddress = NULL" +
                    ",LoadDriver2SettleAmounts = NULL" +
                    " WHERE LoadDriver2SettleAddress = @statementDocName AND LoadDriver2 = @driver_N AND LoadThisCo = @MC_Number;";
                qry1 += "UPDATE tblExpenseForm SET SettleDate = NULL, SettleDocNameString = NULL"
                    + " WHERE SettleDocNameString = @statementDocName AND DriverID = @driver_N AND MC_Number = @MC_Number;";
                // Removes owner-department settle rows tied to this statement on the same date.
                // DriverDate comes from format.dateFormat_to_db, so dDate must be in a form that
                // method accepts.
                qry1 += "DELETE FROM tblDispatcherAndOwnerSettle WHERE SettleStatementAddress = @statementDocName"
                    + " AND MC_Number = @MC_Number"
                    + " AND Date = @DriverDate"
                    + " AND Department = '" + ownerDept + "';";

                // Income adjustments paid through this statement go back to unpaid: the date and
                // address are cleared and the amount paid is set to 0.
                qry1 += "UPDATE tblIncomeAdjustments SET DatePaid = NULL,AmountPaid = 0,SettleAddress = NULL" +
                    " WHERE StaffID = @driver_N AND MC_Number = @MC_Number" +
                    " AND SettleAddress = @statementDocName" +
                    " AND Staff_Dept = '1001';";

                qry1 += "UPDATE tblDepositLoanAccounts SET SettleDocName = NULL" +
                    " WHERE SettleDocName = @statementDocName AND MC_Number = @MC_Number AND StaffNumber = @driver_N";


                // YTD rows are kept, but their SettleDocName is replaced by a marker joined with
                // spaces, such as "DELETED <local time> BY <user> UTC TIME <server
                // CURRENT_TIMESTAMP>". The rows then no longer match the statement name.
                string qry2 = "UPDATE tblYTD SET SettleDocName = CONCAT_WS(' ',@deletedBy,'UTC TIME',CURRENT_TIMESTAMP()) WHERE MC_Number = @MC_Number AND SettleDocName = @statementDocName AND StaffID = @driver_N AND Dept = '" + staffDept + "'";
                var qryParameters = new { MC_Number = Helper.carrier.Item1, statementDocName, driver_N, DriverDate, deletedBy = "DELETED " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " BY " + time_settings.time.getUserName() };


                string qry3 = "DELETE FROM tblTestDocs WHERE OtherIDNumber = @driver_N AND Doc_Dept = '" + staffDept + "' AND Doc_MC = @MC_Number AND Doc_Name = @statementDocName";

                string qry4 = "UPDATE tblChecksWritten SET CheckReconciled = 'Void' WHERE StatementOrInvoiceDocName = @statementDocName AND MC_Number = @MC_Number";

                // Files are deleted before any SQL runs: first through ftp_Delete_Doc, then
                // through deleteDocuments, which keeps a local file queued if it cannot be deleted
                // yet.
                new ftp_Delete_Doc(statementDocName, staffDept);

                deleteDocuments(statementDocName, staffDept);

                // Statements run one call each, in the order unlinks, document row, checks, YTD.
                // Each call has its own try, so a failure skips only that call; the several
                // statements inside qry1 share one call.
                List<string> all_qry = new List<string>();

                all_qry.Add(qry1);
                all_qry.Add(qry3);
                all_qry.Add(qry4);
                all_qry.Add(qry2);

                foreach (string x in all_qry)
                {
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(x))
                            DapperAccess.DAccess.updateDataWithParams(x, qryParameters);
                    }
                    catch
                    {

                    }
                }

                msg = "Success";
            }


            return msg;
        }

        /// <summary>
        /// Undoes a dispatcher settlement. It clears the statement from the dispatcher's loads,
        /// deletes its settlement ledger rows, returns its other ledger rows to unpaid, deletes the
        /// document row and the file, and voids checks. An exception outside the per-statement
        /// tries leaves "Failed" as the result.
        /// </summary>
        public static string delete_dispatcher_settlement(string dDate, string driver_N, string statement_Name)
        {
            string msg = "Failed";
            string ownerDept = Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS;

            if (dDate != "")
            {
                try
                {
                    string statementDocName = statement_Name;


                    string DriverDate = format.dateFormat_to_db(dDate);

                    string qry1 = "UPDATE tblLoads1 SET LoadDispatcherSettleDate = NULL,LoadDispatcherSettleAddress = NULL" +
                    ",LoadDispatcherSettleAmounts = NULL" +
                    " WHERE LoadDispatcherSettleAddress = @statementDocName AND LoadDispatcher = @driver_N AND LoadThisCo = @MC_Number" +
                    ";";
                    // Rows whose LedgerAcc starts with "Settlement" are deleted outright. They are
                    // matched on DatePaid, where the driver version matches on Date.
                    qry1 += "DELETE FROM tblDispatcherAndOwnerSettle WHERE SettleStatementAddress = @statementDocName"
                        + " AND MC_Number = @MC_Number"
                        + " AND DatePaid = @DriverDate"
                        + " AND Department = '" + ownerDept + "' AND LedgerAcc LIKE 'Settlement%';";

                    // MySQL gives NOT lower precedence than LIKE, so NOT(LedgerAcc) LIKE
                    // 'Settlement%' negates the whole LIKE: every other row tied to the statement
                    // is kept but made unpaid. Rows with a NULL LedgerAcc yield NULL in both
                    // filters, so they are neither deleted nor reset.
                    qry1 += "UPDATE tblDispatcherAndOwnerSettle SET SettleStatementAddress = NULL, Paid = 0, DatePaid = NULL" +
                        " WHERE SettleStatementAddress = @statementDocName"
                        + " AND MC_Number = @MC_Number"
                        + " AND DatePaid = @DriverDate"
                        + " AND Department = '" + ownerDept + "' AND NOT(LedgerAcc) LIKE 'Settlement%'";

                    string qry3 = "DELETE FROM tblTestDocs WHERE OtherIDNumber = @driver_N AND Doc_Dept = '" + ownerDept + "' AND Doc_MC = @MC_Number AND Doc_Name = @statementDocName";

                    string qry4 = "UPDATE tblChecksWritten SET CheckReconciled = 'Void' WHERE StatementOrInvoiceDocName = @statementDocName AND MC_Number = @MC_Number";

                    new ftp_Delete_Doc(statementDocName, ownerDept);

                    deleteDocuments(statementDocName, ownerDept);

                    List<string> all_qry = new List<string>();

                    all_qry.Add(qry1);
                    all_qry.Add(qry3);
                    all_qry.Add(qry4);

                    foreach (string x in all_qry)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(x))
                                DapperAccess.DAccess.updateDataWithParams(x, new { MC_Number = Helper.carrier.Item1, statementDocName, driver_N, DriverDate });
                        }
                        catch
                        {

                        }
                    }

                    msg = "Success";
                }
                catch { }
            }


            return msg;
        }

        /// <summary>
        /// Undoes an owner settlement statement. It unpays owner settle rows linked to the
        /// statement directly, or through the driver-1 statements of its loads. It then unlinks the
        /// remaining rows and the loads, deletes the document row and the file, and voids checks.
        /// </summary>
        public static string delete_owner_settlement(string dDate, string driver_N, string statement_Name)
        {
            string msg = "Failed";
            string ownerDept = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;

            if (dDate != "")
            {
                try
                {
                    string statementDocName = statement_Name;
                    string DriverDate = format.dateFormat_to_db(dDate);

                    // The three statements in qry1 depend on their order. The first finds driver-1
                    // statement addresses through loads whose LoadOwnerSettleAddress is this
                    // statement, so it must run before the third clears that column; the second
                    // unlinks by address after the first has used it. In MySQL, NOT(Deduction) = 0
                    // reads as NOT (Deduction = 0), so only rows with a non-zero deduction or
                    // payable are unpaid. The second statement has no date filter.
                    string qry1 = "UPDATE tblDispatcherAndOwnerSettle SET Paid = 0, DatePaid = NULL" +
                        " WHERE (SettleStatementAddress IN(SELECT LoadDriver1SettleAddress FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadOwnerSettleAddress = @statementDocName) OR SettleStatementAddress = @statementDocName)" +
                        " AND MC_Number = @MC_Number" +
                        " AND DatePaid = @DriverDate" +
                        " AND Department = '" + ownerDept + "' AND (NOT(Deduction) = 0 OR NOT(Payable) = 0);"+
                        "UPDATE tblDispatcherAndOwnerSettle SET SettleStatementAddress = NULL" +
                        " WHERE SettleStatementAddress = @statementDocName" +
                        " AND MC_Number = @MC_Number" +
                        " AND Department = '" + ownerDept + "';"+
                        "UPDATE tblLoads1 SET LoadOwnerSettleDate = NULL,LoadOwnerSettleAddress = NULL" +
                    ",LoadOwnerSettleAmounts = NULL" +
                    " WHERE LoadOwnerSettleAddress = @statementDocName AND LoadThisCo = @MC_Number" +
                    ";";

                    string qry3 = "DELETE FROM tblTestDocs WHERE OtherIDNumber = @driver_N AND Doc_Dept = '" + ownerDept + "' AND Doc_MC = @MC_Number AND Doc_Name = @statementDocName";

                    string qry4 = "UPDATE tblChecksWritten SET CheckReconciled = 'Void' WHERE StatementOrInvoiceDocName = @statementDocName AND MC_Number = @MC_Number";

                    new ftp_Delete_Doc(statementDocName, ownerDept);

                    deleteDocuments(statementDocName, ownerDept);

                    List<string> all_qry = new List<string>();

                    all_qry.Add(qry1);
                    all_qry.Add(qry3);
                    all_qry.Add(qry4);


                    foreach (string x in all_qry)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(x))
                                DapperAccess.DAccess.updateDataWithParams(x, new { MC_Number = Helper.carrier.Item1, statementDocName, driver_N, DriverDate });
                        }
                        catch
                        {

                        }
                    }


                    msg = "Success";
                }
                catch
                {

                }
            }


            return msg;
        }

        /// <summary>
        /// Sets a new carrier percentage on one driver's unsettled loads (LoadDispatchPercent), or
        /// on one dispatcher's unsettled loads (LoadDispatchFee) when whichDept is "Dispatcher",
        /// after the user confirms by typing CHANGE. An optional loadNumbers list narrows the
        /// loads. The update and a load refresh run on a BackgroundWorker while the UI keeps
        /// pumping messages. Returns "Success" once that finishes, and "Failed" otherwise.
        /// </summary>
        public static string change_dispatcher_or_driver_percent(string affected_Number, string percentage, string whichDept, string mc_number, List<string> loadNumbers = null)
        {
            string msg = "Failed";

            try
            {
                double perc = 0;
                double perc2;
                // The % sign and surrounding spaces are stripped first; text that does not parse
                // leaves perc at 0.
                if (double.TryParse(percentage.Replace("%", "").Trim(), out perc2))
                {
                    perc = perc2;
                }

                // Values of 1 or more are read as whole percents: "12.5%" becomes 0.125 and "1"
                // becomes 0.01, while "0.3" is kept as a fraction.
                if (perc >= 1)
                {
                    perc /= 100d;
                }

                // The value is stored with three decimals, so 0.125 stays "0.125" and 0.12345 is
                // rounded to "0.123".
                percentage = perc.ToString("#0.000");

                // The pattern is not anchored and needs a "0." somewhere. "0.125" passes, while
                // "150%" becomes "1.500" and is refused, as is "100", which gives "1.000".
                if (Regex.IsMatch(percentage, @"[0]{1}\.[0-9]{1,}") && !string.IsNullOrWhiteSpace(affected_Number))
                {
                    // The change goes ahead only when answer_ is "Yes"; anything else leaves msg
                    // as "Failed" with nothing changed.
                    if (showAlert.confirmActionWithResponseData("CHANGE", "Change " + whichDept + "'s Carrier Percentage", "Type 'CHANGE' in caps to make the change to " + perc.ToString("P2"), "Type 'change' here", "", "").answer_ == "Yes")
                    {
                        string moreLoads = loadNumbers != null ? " AND LoadNumber IN @loadNumbers" : "";

                        // A load counts as unsettled only when its driver settle addresses are
                        // missing or short: under 4 characters for driver 1 and under 3 for driver
                        // 2. Loads not driven by affected_Number in either slot are untouched.
                        string myQry = "UPDATE tblLoads1 SET LoadDispatchPercent = @percentage" +
                       " WHERE LoadThisCo = @MC_Number AND (LoadDriver1 = @affected_Number OR LoadDriver2 =  @affected_Number) AND (LoadDriver1SettleAddress IS NULL OR LENGTH(LoadDriver1SettleAddress) < 4) AND (LoadDriver2SettleAddress IS NULL OR LENGTH(LoadDriver2SettleAddress) < 3)" + moreLoads;

                        if (whichDept == "Dispatcher")
                        {
                            // The dispatcher version treats a load as unsettled when both its
                            // dispatcher settle date and its settle address are missing or short.
                            myQry = "UPDATE tblLoads1 SET LoadDispatchFee = @percentage" +
                        " WHERE LoadThisCo = @MC_Number AND LoadDispatcher = @affected_Number AND (LoadDispatcherSettleDate IS NULL OR LENGTH(LoadDispatcherSettleDate) < 4) AND (LoadDispatcherSettleAddress IS NULL OR LENGTH(LoadDispatcherSettleAddress) < 3)" + moreLoads;
                        }

                        BackgroundWorker bk = new BackgroundWorker();

                        bk.DoWork += (s, ee) =>
                        {
                            // getData.get_loads is called right after the update, on the worker
                            // thread.
                            DapperAccess.DAccess.updateDataWithParams(myQry, new { MC_Number = Helper.carrier.Item1, percentage, affected_Number, loadNumbers });

                            getData.get_loads();

                            // The extra 1.5 s keeps the worker busy after the reload, and this
                            // method waits for it.
                            System.Threading.Thread.Sleep(1500);
                        };

                        bk.RunWorkerCompleted += (s, ee) =>
                        {
                            msg = "Success";
                        };

                        bk.RunWorkerAsync();
                        // Busy-waits on the calling thread while Application.DoEvents processes
                        // window messages. When the worker was started from the UI thread, its
                        // completed handler, which sets msg, arrives through that message loop,
                        // and IsBusy turns false as it runs.
                        while (bk.IsBusy)
                        {
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string x = ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Pairs an old document name with its new one, so that change_mc_number can finish its
        /// database batch before renaming any file.
        /// </summary>
        public class filesToRename
        {
            public string flFrom { get; set; }
            public string flTo { get; set; }
        }

        /// <summary>
        /// Moves every record of one MC number to another across the schema. It lists the schema's
        /// tables and builds an UPDATE for the first recognised MC column of each. It runs these in
        /// one batch together with key-field rewrites, then renames each document file of the old
        /// MC to carry the new MC prefix. Unlike the other methods, it takes both MC numbers as
        /// arguments rather than reading Helper.carrier. Returns an empty string.
        /// </summary>
        public static string change_mc_number(string currentMC, string newMC)
        {
            // Column names that hold an MC number in some table. For each table, only the first of
            // its columns, in column order, that appears in this list is updated.
            List<string> MC_ColumnNameList = new List<string> {
                "TrMC", "TrailMC", "LoadThisCo", "MC", "MC_Number", "Doc_MC", "LoadMC"
            };

            List<string> KeyFieldsWithMCList = new List<string> {
                "expKey|varcharMC", "dOther9|varcharMC", "TrKey|MC_%", "TrailKey|MC_%", "Doc_Name|%-MC-%", "DocKey|%_MC_%", "unik_Field_Added|MC_%", "unik_User_ID|MC_%", "UniqueID|intMC", "loadKey|MC_%", "ifta_Key|MC_%", "Card_Key|%MC%"
            };

            List<string> qry_List = new List<string>();
            List<string> qry_List2 = new List<string>();

            string msg = "";
            int numberOfTables = 0;

            // Table names come from information_schema for one schema, with the tblDocs variants
            // excluded; MySQL reads NOT(table_name) IN(...) as NOT (table_name IN(...)).
            List<string> tablesList = getData.get_dt("SELECT table_name FROM information_schema.tables where table_schema='truckTruck' AND NOT(table_name) IN('tblDocs','tblDocs_2','tblDocs_3','tblDocs_4','tblDocs_Four')").AsEnumerable().Select(ff => ff[0].ToString()).ToList();

            // Document names are read with the old MC before the batch moves Doc_MC to the new
            // one; after the batch, this query would return nothing.
            DataTable dtMetaDataTable = getDataWithParameters("SELECT Doc_Name,Doc_MC,Doc_Key,Doc_Dept FROM tblTestDocs WHERE Doc_MC = @currentMC", new { currentMC });

            foreach (string my_table in tablesList)
            {
                // Licence and registration rows keep the MC they were issued for.
                if (new[] { "tblAuthorizedMC", "tblRegCodes", "tblComputers" }.Contains(my_table)) { continue; }

                // A single row is fetched only to learn the table's column names.
                DataTable dtCurrentDocs2 = getData.get_dt("SELECT * FROM " + my_table + " LIMIT 1");

                numberOfTables++;

                var MC_ColumnName = (from fld in dtCurrentDocs2.Columns.Cast<DataColumn>()
                                     from _controlList in MC_ColumnNameList
                                     where _controlList == fld.ColumnName
                                     select fld.ColumnName).FirstOrDefault();

                if (MC_ColumnName != null)
                {
                    // Every row of the table that holds currentMC in that column moves to newMC.
                    qry_List.Add("UPDATE " + my_table + " SET " + MC_ColumnName + " = @newMC WHERE " + MC_ColumnName + " = @currentMC");
                }

                var KeyFieldsWithMC_List = (from fld in dtCurrentDocs2.Columns.Cast<DataColumn>()
                                            from _controlList in KeyFieldsWithMCList
                                            where _controlList == fld.ColumnName
                                            select new
                                            {
                                                _fld = fld,
                                                mc_FieldName = (from a in MC_ColumnNameList where a == fld.ColumnName select a).FirstOrDefault()
                                            }).ToList().Where(a => a.mc_FieldName != null).Select(a => new { fieldName = a._fld.ColumnName, mcFieldName = a.mc_FieldName });

                foreach (var i in KeyFieldsWithMC_List)
                {
                    if (i != null)
                    {
                        string mcFieldName = i.mcFieldName;

                        // These key rewrites filter on the MC column already holding @newMC, so
                        // they only work after the MC updates; the batch places qry_List before
                        // qry_List2 for that reason. The first statement swaps an "MC_" prefix;
                        // the second replaces every occurrence in values that still start with the
                        // old MC.
                        qry_List2.Add("UPDATE " + my_table + " SET " + i.fieldName + " = REPLACE(" + i.fieldName + ",CONCAT(@currentMC,'_'),CONCAT(@newMC,'_')) WHERE " + i.fieldName + " LIKE CONCAT(@currentMC,'_%') AND " + mcFieldName + " = @newMC");

                        qry_List2.Add("UPDATE " + my_table + " SET " + i.fieldName + " = REPLACE(" + i.fieldName + ",@currentMC,@newMC) WHERE " + i.fieldName + " LIKE CONCAT(@currentMC,'%') AND " + mcFieldName + " = @newMC");
                    }
                }
            }

            if (qry_List.Count + qry_List2.Count > 0)
            {
                // One call runs every table's updates, and it is skipped when no table had a
                // matching column.
                DapperAccess.DAccess.updateDataWithParams(string.Join(";", qry_List.Concat(qry_List2)) + ";", new { currentMC, newMC });
            }

            string lastFrom = "";
            string lastTo = "";
            List<filesToRename> fl = new List<filesToRename>();

            foreach (DataRow dr in dtMetaDataTable.AsEnumerable())
            {
                // Names are built as MC-department-rest. Example: with old MC "A1", department "D"
                // and new MC "B2", "A1-D-x.pdf" maps to "B2-D-x.pdf". A stored bare "x.pdf" maps
                // from "A1-D-x.pdf" to "B2-D-x.pdf".
                string formerPrefix = dr["Doc_MC"].ToString() + "-" + dr["Doc_Dept"].ToString() + "-";
                string newPrefix = newMC + "-" + dr["Doc_Dept"].ToString() + "-";

                string docName = dr["Doc_Name"].ToString();

                if (docName.StartsWith(formerPrefix))
                {
                    lastFrom = docName;
                    lastTo = newPrefix + docName.Substring(formerPrefix.Length);
                }
                else if (!string.IsNullOrWhiteSpace(docName))
                {
                    lastFrom = formerPrefix + docName;
                    lastTo = newPrefix + docName;
                }

                fl.Add(new filesToRename { flFrom = lastFrom, flTo = lastTo });
            }

            // Renames start only after every pair is built. renameFile receives just the two
            // names, with no department or MC.
            foreach (filesToRename files_ in fl)
            {
                Files.Files.renameFile(new Files.Files.file_info { doc_Name = files_.flFrom, doc_Name_New_Name = files_.flTo });
            }

            return msg;
        }

        /// <summary>
        /// Runs a query with its values as parameters into a table, as getData.get_dt runs a plain one: a failure is
        /// reported and gives an empty table.
        /// </summary>
        private static DataTable getDataWithParameters(string qry, object parameters)
        {
            DataTable dt = new DataTable();
            using (IDbConnection connection = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Dapper's ExecuteReader maps the anonymous object's property names to the
                    // @-parameters in the query. dt.Load takes the columns and rows from the
                    // reader, which is disposed right after.
                    using (IDataReader reader = connection.ExecuteReader(qry, parameters)) dt.Load(reader);
                }
                catch (Exception er)
                {
                    getData.reportError(qry, er.Message);
                }
            }
            return dt;
        }
    }
}
