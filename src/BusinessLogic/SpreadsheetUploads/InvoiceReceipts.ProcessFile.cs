using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class InvoiceReceipts
    {
        /// <summary>
        /// Reads one uploaded file for the department ("Fuel Transactions", "Factor Receipts" or
        /// "Broker Receipts") through its saved column template, turns the rows into database rows
        /// and, outside test mode, saves those not saved before. Fuel lines go to tblExpensesMain and
        /// are copied to tblExpenseForm; payments go to tblBrokerFactoringPmtsMain and the load's
        /// receipt totals are recomputed. Already parsed fuel transactions, when given, replace the
        /// reading step. NeedsSetup is returned when no template fits the file's columns.
        /// </summary>
        static async Task<FILE_PROCESS_RESULTS> GET_FILE_PROCESSED_INTERNAL(FileInfo NewFileToRead, string __MC, string _card_by, string _dept, object FactorOrBrokerPmtDateManual, string submittedBy, bool TestMode, DataTable DRIVER_TABLE, bool ForIFTA_Only, List<FuelItemizedTransactions> fallbackFuelTransactions)
        {
            string deptType = _dept.Split(' ')[0];
            var RESULTS = new FILE_PROCESS_RESULTS { Dept = _dept, TableColumnList = SortBases().Where(a => a.classType == deptType).Select(a => a.classAKA).ToList() };
            NeedsSetup = false;
            SpreadsheetFileCurrent = NewFileToRead;
            // MySQL keeps whole seconds, so the stamp is cut to seconds to find this upload's rows again.
            DateTime submitTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            int saved = 0;

            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
            {
                if (deptType == "Fuel")
                {
                    var itemized = fallbackFuelTransactions;
                    if (itemized == null)
                    {
                        // The readers give sample rows when the file has too few columns; an upload keeps none of
                        // them, nor rows that are incomplete.
                        RESULTS.RawFuelData = GetFuelPaymentReceipts(NewFileToRead).Where(a => RawDataDataTable.Columns.Count > 2 && a.isTransactionValid).ToList();
                        RESULTS.RawFuelData.ForEach(a => a.Card_By = _card_by);
                        itemized = GetItemizedTransactions(RESULTS.RawFuelData, __MC);
                        try
                        {
                            // The column-guessing reader gives the rows shown after the upload.
                            if (itemized.Count > 0) RESULTS.RawFuelData2 = ReadFuelFile.GetFuelTransactions(NewFileToRead.FullName, ReadFuelFile.US_Addresses.GetMainAddresses, _card_by, __MC).Item2;
                        }
                        catch
                        {
                        }
                    }
                    RESULTS.FUEL_TRANSACTIONS_ForDB = PostTransactionsToDB(itemized, submitTime, submittedBy).Where(a => a.isValidTransaction).ToList();
                    RESULTS.FuelCards = RESULTS.FUEL_TRANSACTIONS_ForDB.Select(a => a.Card_Number).Distinct().ToList();
                    RESULTS.FuelCardSummary = RESULTS.FUEL_TRANSACTIONS_ForDB.GroupBy(a => new { a.Card_By, a.Card_Number }).Select(g => new { g, driver = g.Select(a => a.Driver_Number).FirstOrDefault(d => !string.IsNullOrWhiteSpace(d)) }).Select(a => new FuelUploadSummary
                    {
                        CardProvider = a.g.Key.Card_By,
                        CardNumber = a.g.Key.Card_Number,
                        TransactionsTotalAmount = a.g.Sum(t => double.TryParse(t.Dollars, out double d) ? d : 0),
                        DriverNumber = a.driver,
                        HadDriver = !string.IsNullOrWhiteSpace(a.driver),
                        DriverName = DRIVER_TABLE?.AsEnumerable().FirstOrDefault(d => d["DriverNumber"].ToString() == a.driver)?["FullName"].ToString()
                    }).ToList();
                    if (!TestMode && RESULTS.FUEL_TRANSACTIONS_ForDB.Count > 0)
                    {
                        // A line counts as uploaded before when its key is stored in any of the three time forms.
                        saved = await cnn.ExecuteAsync("INSERT IGNORE INTO tblExpensesMain (ExpenseMainID,Date,Time,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,Truck_Diesel_Dollars,UniqueID,OtherExp1,OtherExp2,OtherExp3,OtherExp4,MC_Number,expKey,Card_By,submittedDateTime,submittedBy,ChartOfAcc) " +
                            "SELECT NULL,@Date,@Time,@Card_Number,@Driver_Number,@TruckOrTrailer_Number,@Vendor_Name,@Vendor_City,@Vendor_State,@Galons,@Dollars,@exp_key,@LedgerAcc,CONCAT(@Vendor_City,', ',@Vendor_State),@Dollars,'Done',@MC_Number,@exp_key,@Card_By,@submissionTime,@submittedBy,@ChartOfAcc FROM DUAL " +
                            "WHERE NOT EXISTS (SELECT 1 FROM tblExpensesMain WHERE MC_Number = @MC_Number AND UniqueID IN (@exp_key,@exp_key_alt,@exp_key_alt2))", RESULTS.FUEL_TRANSACTIONS_ForDB);
                        var upload = new { MC = __MC, submitTime, submittedBy, IFTA = ForIFTA_Only ? "Yes" : "No" };
                        await cnn.ExecuteAsync("UPDATE tblExpensesMain SET For_IFTA_Only = @IFTA WHERE MC_Number = @MC AND submittedDateTime = @submitTime AND submittedBy = @submittedBy", upload);
                        await cnn.ExecuteAsync("INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID, dExpenseDate, dSelectExpenseType, dExpenseFor, dExpenseAmount, dExpenseAmountRefundable, dExpenseLocation, dOther9, TruckNumber,MC_Number,expKey,submittedDateTime,submittedBy,ChartOfAccNumber) " +
                            "SELECT NULL,Driver_Number,Date,OtherExp1,Vendor_Name,OtherExp3,'0',OtherExp2,UniqueID,Card_Number,MC_Number,expKey,submittedDateTime,submittedBy,ChartOfAcc FROM tblExpensesMain WHERE MC_Number = @MC AND submittedDateTime = @submitTime AND submittedBy = @submittedBy", upload);
                    }
                    RESULTS.ResultsStatement = $"{RESULTS.FUEL_TRANSACTIONS_ForDB.Count} fuel transactions read";
                }
                else if (deptType == "Factor" || deptType == "Broker")
                {
                    if (deptType == "Factor")
                    {
                        RESULTS.RawFactorData = GetFactorPaymentReceipts(NewFileToRead).Where(a => RawDataDataTable.Columns.Count > 2 && a.isMissing == "").ToList();
                        RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB = PostTransactionsToDBFactorBroker(null, RESULTS.RawFactorData, __MC, submittedBy, submitTime);
                    }
                    else
                    {
                        RESULTS.RawBrokerData = GetBrokerPaymentReceipts(NewFileToRead).Where(a => RawDataDataTable.Columns.Count > 2 && a.isMissing == "").ToList();
                        RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB = PostTransactionsToDBFactorBroker(RESULTS.RawBrokerData, null, __MC, submittedBy, submitTime);
                    }
                    if (!TestMode && RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB.Count > 0)
                    {
                        // Payments are kept only for this carrier's loads, once per key and payer.
                        saved = await cnn.ExecuteAsync("INSERT IGNORE INTO tblBrokerFactoringPmtsMain (BrokerFactoringPmtID,Date,brokerName,brokerNumber,pmtRefNumber,pmtAmount,Payer,LoadNumber,MC_Number,InvoiceNumber,InvoiceNumberFactoringCo,payingFor,pmtKey,submittedBy,submittedLocalTime,FactoringRate,FactoringAmount,FactoringFeeAmount,ReserveRate,ReserveAmount,FactoringNetAmount) " +
                            "SELECT NULL,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime,@FactoringRate,@FactoringAmount,@FactoringFeeAmount,@ReserveRate,@ReserveAmount,@FactoringNetAmount FROM tblLoads1 " +
                            "WHERE LoadThisCo = @MC_Number AND LoadNumber = @LoadNumber AND NOT EXISTS (SELECT 1 FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @MC_Number AND pmtKey = @pmtKey AND Payer = @Payer) LIMIT 1", RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB);
                        // Each load's receipt is the sum of all its stored payments from that payer.
                        await cnn.ExecuteAsync(deptType == "Factor"
                            ? "UPDATE tblLoads1 SET LoadFactoredAmountFee = @FactoringFeeAmount, LoadFactoredAmountReceipt = (SELECT IFNULL(SUM(FactoringNetAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Factor'), LoadFactoredAmountReceiptDate = @Date WHERE LoadThisCo = @MC_Number AND LoadNumber = @LoadNumber"
                            : "UPDATE tblLoads1 SET LoadBrokerAmountReceipt = (SELECT IFNULL(SUM(pmtAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Broker'), LoadBrokerAmountReceiptDate = @Date WHERE LoadThisCo = @MC_Number AND LoadNumber = @LoadNumber", RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB);
                    }
                    RESULTS.ResultsStatement = $"{RESULTS.FACTOR_BROKER_TRANSACTIONS_ForDB.Count} {deptType.ToLower()} payments read";
                }
            }
            RESULTS.NeedsSetup = NeedsSetup;
            // The setup screen keeps its own header, so a file that needs setup gets no statement.
            RESULTS.ResultsStatement = NeedsSetup ? null : RESULTS.ResultsStatement + (TestMode ? ", none saved in test mode" : $", {saved} new saved");
            return RESULTS;
        }
    }
}
