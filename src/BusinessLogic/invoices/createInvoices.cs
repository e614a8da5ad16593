/*
 * Creates invoices for the current carrier's loads and prepares follow-up emails for overdue
 * broker payments. createInvoicesNew picks one of four selection modes from its arguments and the
 * static invoiceToReCreate, then queries the qualifying loads. It fixes the invoice number and
 * date, builds an invoice object per non-zero load and stops if supporting documents are missing.
 * Otherwise it creates one document per invoice and updates all database records in a single call.
 * sendInvoiceFollowUpEmails builds payment-inquiry messages for factored invoices still unpaid by
 * the broker, writes the first one plus any missing-address notes to a text file and opens it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

using System.Data;
using System.Data.OleDb;
using MySql.Data.MySqlClient;

using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.messages;
using System.Linq.Expressions;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.UI;
using System.Windows.Forms.VisualStyles;
using static ELNEBEX.Helper;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.companyCarrier;
using static System.Net.Mime.MediaTypeNames;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.FactoringCompanies;

namespace ELNEBEX.BusinessLogic.invoices
{
    /// <summary>
    /// Static entry points for invoicing; the class holds no instance state, only the static
    /// invoiceToReCreate.
    /// </summary>
    public class createInvoices
    {
        /// <summary>
        /// Describes one load to invoice again under its existing number and date, optionally
        /// marked as revised.
        /// </summary>
        public class reCreateInvoice
        {
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }
            public string InvoiceDate { get; set; }
            public bool markAsRevised { get; set; }
        }
        /// <summary>
        /// Shared across calls. A caller sets it, then calls createInvoicesNew with a non-null list
        /// to take the re-create path. It is cleared by a plain call with no lists and after its
        /// row is used, so it applies to a single run.
        /// </summary>
        public static reCreateInvoice invoiceToReCreate;
        /// <summary>
        /// Returns an empty string on success and a message otherwise. Modes: no lists means a
        /// regular run; invoiceToReCreate set means re-create; loadNumbers means new invoices for
        /// those loads; invoiceNumber means regenerate existing invoices, narrowed to one LoadID
        /// when exactly one number and an ID are given.
        /// </summary>
        public static string createInvoicesNew(List<string> loadNumbers = null, List<string> invoiceNumber = null, string loadID_for_reInvoice = "")
        {
            string returnStr = "";
            // Every query below is limited to this carrier through LoadThisCo.
            string currentCarrier = Helper.carrier.Item1;
            string markRevised = "";

            List<invoice> iList_normal = new List<invoice>();

            try
            {
                messages.showAlert.getProcessingCounter("Invoicing", "Currently Invoicing...");

                string invoicesAvailable = "";
                DataTable dt = new DataTable();
                DataTable nextInvoiceNumberTable = new DataTable();

                // Reads the top invoice number after numeric ordering and adds one, or returns
                // 1001 when that number is null or below 1000. Example: 1500 gives 1501, and 999
                // gives 1001.
                string lastInvoiceNumberSql = $"SELECT IF (IFNULL(LoadInvoiceNumber,0) < 1000, 1001, CONVERT(LoadInvoiceNumber, UNSIGNED) + 1) AS InvNumber FROM tblLoads1 WHERE LoadThisCo = '{currentCarrier}' ORDER BY CONVERT(LoadInvoiceNumber, UNSIGNED) DESC LIMIT 1";
                // Loads still showing UNASSIGNED for driver or truck are excluded in every mode
                // except the regular one, which uses its own filter.
                string driverAndTruckAssigned = $" AND NOT(LoadDriver1) = 'UNASSIGNED' AND NOT(LoadTruck) = 'UNASSIGNED'";

                // Branch order matters. The regular run needs both lists null and clears
                // invoiceToReCreate first, so a pending re-create only takes effect when some list
                // is passed.
                if (loadNumbers == null && invoiceNumber == null)
                {
                    // to get regular invoices
                    invoiceToReCreate = null;
                    // Regular run: the filter comes from the shared readyToInvoiceWhereStr.
                    // ldInvTotal sums load, lumper, detention, TONU and other, with NULL read as
                    // 0, e.g. 1000 + 150 + 0 + 0 + 50 = 1200.
                    invoicesAvailable = $"SELECT LoadNumber, IFNULL(LoadAmount,0) AS ldAmount, IFNULL(LoadLumper,0) AS ldLumper, IFNULL(LoadDetention,0) AS ldDetention, IFNULL(LoadTONU,0) AS ldTONU, IFNULL(LoadOther1,0) AS ldOther,LoadOtherTitle1 AS ldOtherTitle,(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)) AS ldInvTotal,LoadBroker AS Broker,CASE WHEN LoadBrokerInvoiceAddress IS NULL OR LENGTH(LoadBrokerInvoiceAddress) < 3 THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS BrokerAddress,LoadTruck,LoadTrailer,Stop1 AS firstStop, COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) AS lastStop ,LoadDate,doNotFactor,doNotInvoice FROM tblLoads1 {readyToInvoiceWhereStr}";
                }
                else if (invoiceToReCreate != null)
                {
                    // Re-create mode replaces any passed load list with the single stored load. It
                    // omits the LoadInvoiceAmount = 0 filter, so an already-invoiced load still
                    // qualifies.
                    loadNumbers = new List<string> { invoiceToReCreate.LoadNumber };
                    invoicesAvailable = $"SELECT LoadNumber, IFNULL(LoadAmount,0) AS ldAmount, IFNULL(LoadLumper,0) AS ldLumper, IFNULL(LoadDetention,0) AS ldDetention, IFNULL(LoadTONU,0) AS ldTONU, IFNULL(LoadOther1,0) AS ldOther,LoadOtherTitle1 AS ldOtherTitle,(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)) AS ldInvTotal,LoadBroker AS Broker,CASE WHEN LoadBrokerInvoiceAddress IS NULL OR LENGTH(LoadBrokerInvoiceAddress) < 3 THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS BrokerAddress,LoadTruck,LoadTrailer,Stop1 AS firstStop, COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) AS lastStop ,LoadDate,doNotFactor,doNotInvoice FROM tblLoads1 WHERE LoadThisCo = '{currentCarrier}' AND LoadNumber IN('{string.Join("','", loadNumbers.Select(ln => MySqlHelper.EscapeString(ln ?? "")).ToArray())}') AND (doNotInvoice IS NULL OR LENGTH(doNotInvoice) < 2) AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadTruck IS NOT NULL AND LoadTrailer IS NOT NULL AND LoadDriver1 IS NOT NULL AND Cancelled IS NULL{driverAndTruckAssigned}";
                }
                else if (loadNumbers != null)
                {
                    // Only loads with no invoice amount yet qualify, so an already-invoiced load
                    // in the list is skipped here.
                    invoicesAvailable = $"SELECT LoadNumber, IFNULL(LoadAmount,0) AS ldAmount, IFNULL(LoadLumper,0) AS ldLumper, IFNULL(LoadDetention,0) AS ldDetention, IFNULL(LoadTONU,0) AS ldTONU, IFNULL(LoadOther1,0) AS ldOther,LoadOtherTitle1 AS ldOtherTitle,(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)) AS ldInvTotal,LoadBroker AS Broker,CASE WHEN LoadBrokerInvoiceAddress IS NULL OR LENGTH(LoadBrokerInvoiceAddress) < 3 THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS BrokerAddress,LoadTruck,LoadTrailer,Stop1 AS firstStop, COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) AS lastStop ,LoadDate,doNotFactor,doNotInvoice FROM tblLoads1 WHERE LoadThisCo = '{currentCarrier}' AND LoadNumber IN('{string.Join("','", loadNumbers.Select(ln => MySqlHelper.EscapeString(ln ?? "")).ToArray())}') AND (doNotInvoice IS NULL OR LENGTH(doNotInvoice) < 2) AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadInvoiceAmount = 0 AND LoadTruck IS NOT NULL AND LoadTrailer IS NOT NULL AND LoadDriver1 IS NOT NULL AND Cancelled IS NULL{driverAndTruckAssigned}";
                }
                else if (invoiceNumber != null)
                {
                    // to regenerate invoice
                    invoicesAvailable = $"SELECT LoadNumber, IFNULL(LoadAmount,0) AS ldAmount, IFNULL(LoadLumper,0) AS ldLumper, IFNULL(LoadDetention,0) AS ldDetention, IFNULL(LoadTONU,0) AS ldTONU, IFNULL(LoadOther1,0) AS ldOther,LoadOtherTitle1 AS ldOtherTitle,(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)) AS ldInvTotal,LoadBroker AS Broker,CASE WHEN LoadBrokerInvoiceAddress IS NULL OR LENGTH(LoadBrokerInvoiceAddress) < 3 THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS BrokerAddress,LoadTruck,LoadTrailer,Stop1 AS firstStop, COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) AS lastStop ,LoadDate,doNotFactor,LoadInvoiceNumber,LoadInvoiceAmount,LoadInvoiceDate,doNotInvoice FROM tblLoads1 WHERE LoadThisCo = '{currentCarrier}' AND LoadInvoiceNumber IN('{string.Join("','", invoiceNumber.Select(inv => MySqlHelper.EscapeString(inv ?? "")).ToArray())}') AND (doNotInvoice IS NULL OR LENGTH(doNotInvoice) < 2) AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadTruck IS NOT NULL AND LoadTrailer IS NOT NULL AND LoadDriver1 IS NOT NULL AND Cancelled IS NULL{driverAndTruckAssigned}" + (invoiceNumber.Count == 1 && !string.IsNullOrWhiteSpace(loadID_for_reInvoice) ? $" AND LoadID = '{MySqlHelper.EscapeString(loadID_for_reInvoice)}'" : "");
                }
                dt = getData.get_dt(invoicesAvailable);
                DataTable dt2 = dt;
                // Returns before any number is allocated or question asked when nothing qualifies.
                if (dt.Rows.Count < 1)
                {
                    returnStr = "No qualifying invoices were found";
                    return returnStr;
                }

                // to get starting invoice number
                if (invoiceNumber == null)
                {
                    // to get regular invoices
                    nextInvoiceNumberTable = getData.get_dt(lastInvoiceNumberSql);
                }
                else
                {
                    // Only a plain regenerate run asks about "REVISED"; a re-create run takes that
                    // choice from its markAsRevised flag instead.
                    if (invoiceToReCreate == null)
                    {
                        if (messages.showAlert.msg_Question($"Do you want to mark the invoice as 'REVISED'?", $"MARK AS REVISED?") == "Yes")
                        {
                            markRevised = "Yes";
                        }
                    }
                }

                // One company and one factoring-company object are shared by every invoice
                // document and by the final database update.
                companyCarrier.company comp = new ELNEBEX.BusinessLogic.companyCarrier.company(null);
                companyCarrier.factoringCompany factorCo = new ELNEBEX.BusinessLogic.companyCarrier.factoringCompany();

                // Starts from the database's next number, defaulting to 1001 when the query did
                // not run (regenerate mode) or returned no rows.
                double nextInvoiceNum_catch = 1001;
                if (nextInvoiceNumberTable.Rows.Count > 0)
                {
                    nextInvoiceNum_catch = double.Parse(nextInvoiceNumberTable.Rows[0]["InvNumber"].ToString());
                }
                double nextInvoiceNum_2 = 1001;
                // TryParse sets the value to 0 when the shared nextInvoiceNumber text does not
                // parse, so the database figure then stands. Otherwise the larger of the two is
                // used.
                double.TryParse(nextInvoiceNumber, out nextInvoiceNum_2);
                if (nextInvoiceNum_2 > nextInvoiceNum_catch) { nextInvoiceNum_catch = nextInvoiceNum_2; }


                // New invoices are dated today; re-create replaces this with the stored date
                // below.
                string invoiceDateString = DateTime.Now.ToString("MM/dd/yyyy");

                // Re-create keeps the stored number and date. Clearing invoiceNumber makes each
                // row take its number from nextInvoiceNum_catch, which now holds the stored
                // number.
                if (invoiceToReCreate != null)
                {
                    dt = dt2;
                    invoiceDateString = invoiceToReCreate.InvoiceDate;
                    nextInvoiceNum_catch = double.Parse(invoiceToReCreate.InvoiceNumber);
                    invoiceNumber = null;
                    if (invoiceToReCreate.markAsRevised)
                    {
                        markRevised = "Yes";
                    }
                }


                // DateTime.Parse and double.Parse throw on malformed row values, which ends the
                // whole run through the outer catch. reInvoiceDate is now when marking as revised,
                // else the stored LoadInvoiceDate when that column exists (regenerate mode only),
                // else now.
                foreach (DataRow row in dt.AsEnumerable())
                {
                    // DateTime.Parse and double.Parse throw on bad row data; the outer catch then
                    // ends the run and returns the error text.
                    invoice iv_normal = new invoice
                    {
                        loadDate = DateTime.Parse(row["LoadDate"].ToString()),
                        lodNumber = row["LoadNumber"].ToString(),
                        loadAmount = double.Parse(row["ldAmount"].ToString()),
                        invAmount = row["ldInvTotal"].ToString(),
                        loadLumper = double.Parse(row["ldLumper"].ToString()),
                        loadDetention = double.Parse(row["ldDetention"].ToString()),
                        loadTONU = double.Parse(row["ldTONU"].ToString()),
                        loadOther = double.Parse(row["ldOther"].ToString()),
                        loadOtherTitle = row["ldOtherTitle"].ToString(),
                        invBroker = row["Broker"].ToString(),
                        invBrokerAddr = row["BrokerAddress"].ToString(),
                        invDate = invoiceDateString,
                        invNumber = invoiceNumber == null ? nextInvoiceNum_catch.ToString() : row["LoadInvoiceNumber"].ToString(),
                        loadTruck = row["LoadTruck"].ToString(),
                        loadTrailer = row["LoadTrailer"].ToString(),
                        firstStop = row["firstStop"].ToString(),
                        lastStop = row["lastStop"].ToString(),
                        reInvoice = (invoiceNumber == null ? false : true),
                        reInvoiceAsRevised = markRevised == "Yes" ? "Yes" : null,
                        reInvoiceDate = markRevised == "Yes" ? DateTime.Now : (dt.Columns.Contains("LoadInvoiceDate") ? DateTime.Parse(row["LoadInvoiceDate"].ToString()) : DateTime.Now) ,
                        loadDoNotFactor = row["doNotFactor"].ToString(),
                        loadDoNotInvoice = row["doNotInvoice"].ToString(),
                    };

                    // The re-create flags and date apply to the first row only, and clearing the
                    // static keeps them out of later calls.
                    if (invoiceToReCreate != null)
                    {
                        iv_normal.reInvoice = true;
                        iv_normal.reInvoiceDate = DateTime.Parse(invoiceToReCreate.InvoiceDate);
                        invoiceToReCreate = null;
                    }

                    // Zero or unparseable totals are dropped, and only kept rows consume a number.
                    // Example: starting at 1501 with totals 1200, 0 and 800 gives invoices 1501
                    // and 1502, and the shared nextInvoiceNumber ends at "1503".
                    double iv_double = 0d;
                    if (double.TryParse(iv_normal.invAmount, out iv_double) && iv_double != 0)
                    {
                        iList_normal.Add(iv_normal);
                        nextInvoiceNum_catch++;
                        nextInvoiceNumber = nextInvoiceNum_catch.ToString();
                    }
                }

                if (iList_normal.Count < 1)
                {
                    returnStr = "No qualifying invoices were found";
                    return returnStr;
                }

                // to get supporting documents
                getFactoringDocuments docsFound = new getFactoringDocuments(iList_normal.Select(iv => iv.lodNumber).ToList(), null, true);
                // Stops before any document is created or record updated if any kept load lacks
                // supporting files.
                if (docsFound.thereAreMissingFiles == "Yes")
                {
                    returnStr = "Missing Documents";
                    frmProcessCounter.processingStatement = "";
                    return returnStr;
                }
                // create the invoice documents
                int invCounter = 0;
                // Documents are created one at a time with a progress line. The database update
                // runs once after the loop, so an exception in any document skips the update for
                // the whole batch.
                foreach (invoice inv in iList_normal)
                {
                    invCounter++;
                    frmProcessCounter.processingStatement = $"Processing {invCounter} of {iList_normal.Count}";
                    // for every load listed in loadnumbers, make an invoice
                    createInvoiceDocument invForEachLoad = new createInvoiceDocument(inv, comp, factorCo);
                }
                // and then update the invoice database records
                updateData.upLoadInvoices(iList_normal, factorCo);
            }
            catch (Exception ex)
            {
                // Every failure, including parse errors, comes back as text rather than an
                // exception.
                returnStr = $"Invoicing failed: {ex.Message}";
            }
            finally
            {
                // The progress line is cleared on every exit path, including the early returns
                // above.
                frmProcessCounter.processingStatement = "";
            }
            frmProcessCounter.processingStatement = "";

            return returnStr;
        }
        public static string createInvoicesReInvoice(List<string> loadNumbers, List<string> invoiceNumber = null)
        {

            return "";
        }

        public static string createInvoicesDelete(List<string> loadNumbers, List<string> invoiceNumber = null)
        {
            return "";
        }


        /// <summary>
        /// One composed payment-inquiry email; nothing in this class sends it.
        /// </summary>
        public class invoiceFollowUp
        {
            public string emailSender { get; set; }
            public string emailReceiver { get; set; }
            public string emailSubject { get; set; }
            public string emailMessage { get; set; }
        }

        /// <summary>
        /// Selects invoices with an amount, no broker receipt and a factoring date whose age in
        /// days lies within the inclusive range (25 to 27 by default), then builds one message per
        /// invoice. Returns the full list even though only the first message is written out.
        /// </summary>
        public static List<invoiceFollowUp> sendInvoiceFollowUpEmails(double minimumDays = 25, double maximumDays = 27)
        {
            List<invoiceFollowUp> returnIList = new List<invoiceFollowUp>();

            // get invoices factored within the day range that haven't been marked as paid by broker
            foreach (DataRow d in getData.get_dt(string.Format($"SELECT LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount,LoadFactoredDate,DATEDIFF(CURDATE(), LoadFactoredDate) AS InvoiceDays,LoadFactoringCompany,LoadBrokerInvoiceEmail,LoadBroker FROM tblLoads1 WHERE LoadThisCo = '{carrier.Item1}' AND LoadBrokerAmountReceipt = 0 AND LoadInvoiceAmount > 0 AND DATEDIFF(CURDATE(), LoadFactoredDate) BETWEEN {minimumDays} AND {maximumDays}") ?? "").AsEnumerable())
            {
                invoiceFollowUp iFw = new invoiceFollowUp();
                // The greeting follows the local hour: before 12 "morning", before 18 "afternoon",
                // else "evening"; for example 14 gives "afternoon".
                string timeNow = DateTime.Now.Hour < 12 ? "morning" : DateTime.Now.Hour < 18 ? "afternoon" : "evening";
                string factorName = d["LoadFactoringCompany"].ToString();
                string invoiceAmount = format.moneyFormat_to_display(d["LoadInvoiceAmount"].ToString());
                string invoiceLoadNumber = d["LoadNumber"].ToString();
                string invoiceInvoiceNumber = d["LoadInvoiceNumber"].ToString();
                string invoiceInvoiceDate = format.dateFormat_to_display(d["LoadInvoiceDate"].ToString());
                string creatorFirstName = carrier.Item4.compMgrName;
                string creatorCompanyName = carrier.Item4.compThisName;
                string creatorPhone = carrier.Item4.compPhone;
                string creatorMc = carrier.Item1;

                string body = $"Good {timeNow}" +
                    $"\n\nAccording to our records, and those of the factoring company ({factorName}) your balance of {invoiceAmount} is still outstanding. " +
                    $"\n\nIn the event you have not received these messages and documents, we have provided a summary of your account below." +
                    $"\n\nLoad Number: {invoiceLoadNumber}" +
                    $"\nInvoice Number: {invoiceInvoiceNumber}" +
                    $"\nInvoice Date: {invoiceInvoiceDate}" +
                    $"\nInvoice Amount: {invoiceAmount}" +
                    $"\n\nWe would much appreciate if you would let us know the status of this payment." +
                    $"\nPlease Note: The invoice amount is payable to {factorName}" +
                    $"\n\nThank you for your prompt response to this request and for your continued business." +
                    $"\n\nSincerely" +
                    $"\n\n{creatorFirstName}" +
                    $"\nAccounts Receivable" +
                    $"\n{creatorCompanyName}" +
                    $"\nMC# {creatorMc}" +
                    $"\n{creatorPhone}";

                // Sender and signature details come from the current carrier's company record.
                iFw.emailSender = carrier.Item4.compEmail;
                iFw.emailReceiver = d["LoadBrokerInvoiceEmail"].ToString();
                iFw.emailSubject = $@"Load Number {invoiceLoadNumber} Payment Inquiry";
                iFw.emailMessage = body;
                returnIList.Add(iFw);
            }

            // Lists the load of each message that has no receiver address by stripping " Payment
            // Inquiry" from its subject, leaving e.g. "Load Number 123". A heading is added before
            // the first entry only.
            string missingBrokerEmails = "";
            foreach (invoiceFollowUp inv in returnIList)
            {
                if (String.IsNullOrWhiteSpace(inv.emailReceiver))
                {
                    if (missingBrokerEmails == "")
                    {
                        missingBrokerEmails = "\n\nMISSING BROKER EMAIL(S)\n " + inv.emailSubject.Replace(" Payment Inquiry", "") + "\n";
                    }
                    else
                    {
                        missingBrokerEmails = missingBrokerEmails + " " + inv.emailSubject.Replace(" Payment Inquiry", "") + "\n";
                    }
                }
            }

            // Only the first message is written, followed by the missing-address list; nothing is
            // written when no invoices matched.
            if (returnIList.Count > 0)
            {
                string filename = Helper.doc_Destination + @"/invEmails.txt";
                string emailToWrite = $"FROM: {returnIList[0].emailSender}" +
                                $"\nTO: {returnIList[0].emailReceiver}" +
                                $"\nSUBJECT: {returnIList[0].emailSubject}" +
                                $"\n\nMESSAGE: {returnIList[0].emailMessage}" +
                                $"{missingBrokerEmails}"
                                ;

                // Overwrites any earlier file of the same name on each call.
                File.WriteAllText(filename, emailToWrite);

                if (File.Exists(filename))
                {
                    Helper.openItem(filename);
                }
            }
            return returnIList;
        }
    }
}
