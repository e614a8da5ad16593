/*
 * Gathers what is needed to view and edit one load's income adjustments, and writes adjustments
 * back. _adjustments opens one MySQL connection and fills a container with the load's adjustments,
 * a load summary, the ledger choices and the load's driver. It then copies the load's dispatch
 * percent into adjustments that have none stored. insertUpdateAdjustments picks a paired
 * two-driver insert, a single insert or a narrower update, each through updateData.insertUpdateSQL
 * with a column list and a value list in matching order. The nested incomeAdjustment type supplies
 * the insert-or-update choice, the validation text and the parsed driver number these steps rely
 * on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Dapper;

namespace ELNEBEX.BusinessLogic.classes
{
    /// <summary>
    /// Result container for _adjustments; any member stays null when its own query fails or an
    /// earlier query in the same try block throws.
    /// </summary>
    public class IncomeAdjustmentsNew
    {
        public List<incomeAdjustment> adjustments { get; set; }

        public load Load { get; set; }
        public List<ledgers> ledgerOptions { get; set; }

        public driverTruckTrailer driver_truck_trailer { get; set; }

        /// <summary>
        /// Runs four queries in order and returns the container even on failure, because every
        /// exception is swallowed. The order matters: adjustments are read first, so they survive a
        /// later failure. A load number with no matching load row throws at the load query's
        /// ToList()[0], which leaves Load, ledgerOptions and driver_truck_trailer null.
        /// </summary>
        public static IncomeAdjustmentsNew _adjustments(string loadNumber, string MC_Number)
        {
            IncomeAdjustmentsNew result = new IncomeAdjustmentsNew();

            // Picks the highest-numbered non-null stop column as the delivery point; with Stop1 to
            // Stop3 filled and Stop4 onward null, Delivery is Stop3.
            string _coalesceStopsFromLastStopToFirstStopQuery
               = @"COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1)";

            // The stored percent is selected a second time under a text alias, so a NULL column
            // shows as a null string, while the double property alone would read as zero. Rows
            // come back newest first.
            string adjustmentsQuery = @"select *,AdjustmentDispatchPercent AS AdjustmentDispatchPercent_Question FROM tblIncomeAdjustments WHERE MC_Number = @MC_Number AND LoadNumber = @loadNumber ORDER BY Date DESC";
            // A missing amount, detention or TONU counts as zero in Load_Total, so 1000, NULL and
            // 150 give 1150. Net_To_Dispatcher multiplies that total by LoadDispatchFee, not by
            // the selected LoadDispatchPercent.
            string loadQuery = @"select LoadID,CONCAT_WS(' - ',LoadDate,LoadLastStopDate) AS Load_Dates,LoadNumber AS Load_Number,LoadBroker AS Broker_Name,Stop1 AS Pick_Up," + _coalesceStopsFromLastStopToFirstStopQuery + @" AS Delivery,LoadDriver1 AS Driver,LoadMappedDeadHeadMileage AS Empty_Miles,IFNULL(LoadAmount,0) AS Load_Amount,IFNULL(LoadDetention,0) AS Load_Detention,IFNULL(LoadTONU,0) AS Load_TONU,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) AS Load_Total,LoadDispatchPercent AS Dispatch_Percent,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) * (LoadDispatchFee) AS Net_To_Dispatcher,LoadDispatcher from tblLoads1 WHERE LoadThisCo = @MC_Number  AND LoadNumber = @loadNumber";
            string ledgerOptionsQuery = @"SELECT ListItem AS ledger FROM tblListItems WHERE Category = 'Load_Adjustments'";
            // Dapper matches columns to properties without regard to case, so the Driver alias
            // fills the driver property. truck and trailer are not selected and stay null, and
            // LIMIT 1 keeps a single matching driver.
            string driverTruckTrailerQuery = @"SELECT DriverNumber AS Driver,CellPhone AS driverPhone,EmailAddress AS driverEmail,FullName AS driverFullName FROM tblDrivers WHERE MC_Number = @MC_Number AND DriverNumber IN(SELECT LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber = @loadNumber) LIMIT 1";

            // Anonymous object whose property names become the @MC_Number and @loadNumber
            // parameters; the ledger query takes none.
            var queryParameters = new { MC_Number, loadNumber };

            using (IDbConnection db = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (db.State == ConnectionState.Closed) { db.Open(); }

                    result.adjustments = db.Query<incomeAdjustment>(adjustmentsQuery, queryParameters, null, true, null, CommandType.Text).ToList();
                    result.Load = db.Query<load>(loadQuery, queryParameters, null, true, null, CommandType.Text).ToList()[0];
                    result.ledgerOptions = db.Query<ledgers>(ledgerOptionsQuery, null, null, true, null, CommandType.Text).ToList();
                    // Indexing with [0] needs at least one row; an empty result throws here and is
                    // caught below.
                    result.driver_truck_trailer = db.Query<driverTruckTrailer>(driverTruckTrailerQuery, queryParameters, null, true, null, CommandType.Text).ToList()[0];

                }
                catch (Exception)
                {
                }
            }

            // The fallback list covers a failed first query, which leaves adjustments null.
            foreach (var item in result.adjustments ?? new List<incomeAdjustment>())
            {
                // Only rows whose stored percent was NULL or blank take the load's percent, and
                // only when the load row was found. For example, a load Dispatch_Percent of "0.1"
                // gives 0.1 to each such row, while rows with a stored percent keep it. Only the
                // returned objects change, not the table.
                if (string.IsNullOrWhiteSpace(item.AdjustmentDispatchPercent_Question) && result.Load != null)
                {
                    // A blank or non-numeric load percent leaves the adjustment's percent at zero.
                    item.AdjustmentDispatchPercent = double.TryParse(result.Load.Dispatch_Percent, out double loadPercent) ? loadPercent : 0;
                }
            }

            return result;

        }

        /// <summary>
        /// A new adjustment (blank IncomeAdjustmentsID) with a second driver number becomes two
        /// rows, and any other new adjustment becomes one full row. An existing adjustment updates
        /// only the date, ledger, load and other numbers, amount, MC number, account number and
        /// percent; drivers, notes, income-or-charge and settlement columns stay as stored. The
        /// paired branch overwrites adj.elnebex_Notes, so the caller's object is left holding the
        /// "From Driver#" text.
        /// </summary>
        public static void insertUpdateAdjustments(incomeAdjustment adj)
        {
            //if second driver selected and adj.StaffID and StaffID2 exist then insert two records
            if (adj.StaffID != "" && !string.IsNullOrWhiteSpace(adj.StaffID2) && adj._selectInsertUpdate =="Insert")
            {
                //first the current driver number (StaffID) entry
                adj.elnebex_Notes = "To Driver# " + adj.StaffID2;

                // The value list matches the 20 column names position by position. DatePaid,
                // IPsubmitted and SettleAddress go in as null, AmountPaid as "0", and the date as
                // yyyy-MM-dd text.
                updateData.insertUpdateSQL("IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge,EntryCode,AdjustmentDispatchPercent", "tblIncomeAdjustments", "IncomeAdjustmentsID"
               , new List<object>() { string.IsNullOrWhiteSpace(adj.IncomeAdjustmentsID) ? null : adj.IncomeAdjustmentsID, adj.Date.ToString("yyyy-MM-dd"), adj.StaffID, adj.LedgerAcc, adj.LoadNumber, adj.OtherNumber, adj.Amount.ToString(), null, "0", adj.submittedBy, adj.submittedTime,null,adj.MC_Number, null, adj.Staff_Dept,adj.ChartOfAccNumber, adj.elnebex_Notes, adj.IncomeOrCharge,adj.EntryCode,adj.AdjustmentDispatchPercent });

                //second the driver number 2 (StaffID2) with opposite of income or charge i.e. income will be charge and charge will be income
                adj.elnebex_Notes = "From Driver# " + adj.StaffID;

                // Mirror row for the second driver, with the amount negated: a Charge of 150 for
                // driver A becomes an Income of -150 for driver B. Any IncomeOrCharge other than
                // "Charge", including null, is written here as "Charge".
                updateData.insertUpdateSQL("IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge,EntryCode,AdjustmentDispatchPercent", "tblIncomeAdjustments", "IncomeAdjustmentsID"
               , new List<object>() { string.IsNullOrWhiteSpace(adj.IncomeAdjustmentsID) ? null : adj.IncomeAdjustmentsID, adj.Date.ToString("yyyy-MM-dd"), adj.StaffID2, adj.LedgerAcc, adj.LoadNumber, adj.OtherNumber, (-1.00*adj.Amount).ToString(), null, "0", adj.submittedBy, adj.submittedTime,null,adj.MC_Number, null, adj.Staff_Dept,adj.ChartOfAccNumber, adj.elnebex_Notes, adj.IncomeOrCharge== "Charge" ? "Income" : "Charge",adj.EntryCode,adj.AdjustmentDispatchPercent });

                // Returning here keeps the single-insert branch below from writing a third row.
                return;
            }
            //  all other scenarios will be single entry

            if (adj._selectInsertUpdate.ToLower() == "insert")
            {
                // Same column and value layout as the paired insert, with the caller's amount and
                // notes unchanged.
                updateData.insertUpdateSQL("IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge,EntryCode,AdjustmentDispatchPercent", "tblIncomeAdjustments", "IncomeAdjustmentsID"
                   , new List<object>() { string.IsNullOrWhiteSpace(adj.IncomeAdjustmentsID) ? null : adj.IncomeAdjustmentsID, adj.Date.ToString("yyyy-MM-dd"), adj.StaffID, adj.LedgerAcc, adj.LoadNumber, adj.OtherNumber, adj.Amount.ToString(), null, "0", adj.submittedBy, adj.submittedTime,null,adj.MC_Number, null, adj.Staff_Dept,adj.ChartOfAccNumber, adj.elnebex_Notes, adj.IncomeOrCharge,adj.EntryCode,adj.AdjustmentDispatchPercent });
                // Stops the update call below from running for a row that was just inserted.
                return;
            }

            // existing adjustments are updated here
            updateData.insertUpdateSQL("IncomeAdjustmentsID,Date,LedgerAcc,LoadNumber,OtherNumber,Amount,MC_Number,ChartOfAccNumber,AdjustmentDispatchPercent  ", "tblIncomeAdjustments", "IncomeAdjustmentsID"
       , new List<object>() { string.IsNullOrWhiteSpace(adj.IncomeAdjustmentsID) ? null : adj.IncomeAdjustmentsID, adj.Date.ToString("yyyy-MM-dd"), adj.LedgerAcc, adj.LoadNumber, adj.OtherNumber, adj.Amount.ToString(), adj.MC_Number, adj.ChartOfAccNumber, adj.AdjustmentDispatchPercent });
        }


        /// <summary>
        /// One row of tblIncomeAdjustments as read by Dapper and edited by a caller, plus computed
        /// helpers that parse the notes, choose insert or update, and validate.
        /// </summary>
        public class incomeAdjustment
        {
            public string IncomeAdjustmentsID { get; set; }
            public DateTime Date { get; set; }
            public string StaffID { get; set; }
            public string StaffID2 { get; set; }
            public string LedgerAcc { get; set; }
            public string LoadNumber { get; set; }
            public string OtherNumber { get; set; }
            /// <summary>
            /// Backing value for _OtherNumber_FromOrTo; it is set only as a side effect of reading
            /// _OtherNumber_Number and is null before that.
            /// </summary>
            private string _fromOrTo;
            public double Amount { get; set; }
            public string DatePaid { get; set; }
            public string AmountPaid { get; set; }
            public string submittedBy { get; set; }
            public string submittedTime { get; set; }
            public string IPsubmitted { get; set; }
            public string MC_Number { get; set; }
            public string SettleAddress { get; set; }
            public string Staff_Dept { get; set; }
            /// <summary>
            /// A new adjustment carries this account number unless a caller or a query sets
            /// another.
            /// </summary>
            public string ChartOfAccNumber { get; set; } = "309";
            public string elnebex_Notes { get; set; }

            public string IncomeOrCharge { get; set; }

            /// <summary>
            /// Pulls the other driver's number out of the notes, or out of OtherNumber when the
            /// notes are blank, and records the direction in _fromOrTo. Text without "driver" (in
            /// any case) yields an empty number, and the direction then comes only from the
            /// amount's sign.
            /// </summary>
            public string _OtherNumber_Number
            {
                get
                {
                    string numberOnly = "";

                    string notes = "";
                    double amountFromDouble;
                    double.TryParse(Amount.ToString(), out amountFromDouble);
                    // Default direction from the sign: a negative amount reads as "from", and zero
                    // or positive as "to".
                    if (amountFromDouble < 0) { _fromOrTo = "from"; } else { _fromOrTo = "to"; }

                    if (string.IsNullOrWhiteSpace(elnebex_Notes)) { notes = OtherNumber ?? ""; }
                    else { notes = elnebex_Notes; }

                    if (notes.ToLower().Contains("driver"))
                    {
                        // The text between the first '#' and any second '#', trimmed, is the
                        // number; "From Driver# 1234" gives "1234" with direction "from". Text
                        // with no '#' yields an empty number.
                        string[] splittedArray = notes.Split('#');

                        if(splittedArray.Length > 1) { numberOnly = splittedArray[1].Trim(); }

                        // Words in the text override the sign, with "to " tested before "from ",
                        // so text containing both reads as "to".
                        if (notes.ToLower().Contains("to ")) { _fromOrTo = "to"; }
                        else if (notes.ToLower().Contains("from ")) { _fromOrTo = "from"; }

                    }

                    return numberOnly;
                }
            }
            /// <summary>
            /// Only returns what the last read of _OtherNumber_Number stored, so read that property
            /// first.
            /// </summary>
            public string _OtherNumber_FromOrTo { get { return _fromOrTo; } }
            /// <summary>
            /// A blank or whitespace ID means the row is not in the table yet, so it is inserted;
            /// any other value means update.
            /// </summary>
            public string _selectInsertUpdate
            {
                get
                {
                    string action = "Update";
                    if (string.IsNullOrWhiteSpace(IncomeAdjustmentsID)) { action = "Insert"; }
                    return action;
                }
            }

            public bool isSecondDriverSelected { get; set; }
            public bool isNewAdjustmentSelected { get; set; }

            public string EntryCode { get; set; }

            public double AdjustmentDispatchPercent { get; set; }
            /// <summary>
            /// Text copy of the stored percent, null when the column was NULL, which _adjustments
            /// uses to tell an unset percent from a stored zero.
            /// </summary>
            public string AdjustmentDispatchPercent_Question { get; set; }

            /// <summary>
            /// Returns newline-ended messages, one per failed rule, so an empty string means the
            /// row passes. A zero amount is rejected only for new rows, while a non-blank
            /// SettleAddress adds a message for any row.
            /// </summary>
            public string isMissing
            {
                get
                {
                    string missingAndRequired = "";


                    if (string.IsNullOrWhiteSpace(StaffID)) { missingAndRequired += "Driver Number\n"; }
                    // With the second-driver box ticked and both driver fields null, or both
                    // empty, this message and the same-driver message below both appear.
                    if (string.IsNullOrWhiteSpace(StaffID2) && isSecondDriverSelected) { missingAndRequired += "Driver Number 2 i.e. the driver receiving the " + LedgerAcc + "\n"; }
                    if (Amount.ToString().Length < 1) { missingAndRequired += "Adjustment amount\n"; }
                    if (string.IsNullOrWhiteSpace(IncomeAdjustmentsID) && Amount == 0) { missingAndRequired += "Amount should not be $ 0.00\n"; }
                    if (string.IsNullOrWhiteSpace(LedgerAcc)) { missingAndRequired += "Adjustment description e.g. Charge Back, Partial etc.\n"; }

                    //if either the two drivers are same in driver 1 and driver 2 then show warning
                    if (isSecondDriverSelected && StaffID == StaffID2) { missingAndRequired += "Driver Number 2 (" + StaffID2 + ") should not be the same as Driver Number 1 (" + StaffID + ")\n"; }

                    //if user is not in new adjustment mode but trying to create a new adjustment, this should warn
                    if (isNewAdjustmentSelected == false && string.IsNullOrWhiteSpace(IncomeAdjustmentsID)) { missingAndRequired += "Check the 'Click for New Adjustment' check box for a new adjustment\n"; }

                    // warn the user if the adjustment is settled
                    if (!string.IsNullOrWhiteSpace(SettleAddress)) { missingAndRequired += "This adjustment has been settled and may not be edited or deleted here\n"; }

                    return missingAndRequired;
                }
            }

            /// <summary>
            /// An unknown or differently cased name throws because GetProperty returns null, and a
            /// set needs the property's exact type, such as double for Amount.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// Load summary row shaped by loadQuery's aliases; every field is text, so numbers such as
        /// Dispatch_Percent must be parsed before use, as _adjustments does.
        /// </summary>
        public class load
        {
            public string LoadID { get; set; }
            public string Load_Dates { get; set; }
            public string Load_Number { get; set; }
            public string Broker_Name { get; set; }
            public string Pick_Up { get; set; }
            public string Delivery { get; set; }
            public string Driver { get; set; }
            public string Empty_Miles { get; set; }
            public string Load_Amount { get; set; }
            public string Load_Detention { get; set; }
            public string Load_TONU { get; set; }
            public string Load_Total { get; set; }
            public string Dispatch_Percent { get; set; }
            public string Net_To_Dispatcher { get; set; }
            public string LoadDispatcher { get; set; }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        public class ledgers
        {
            public string ledger { get; set; }
        }

        public class driverTruckTrailer
        {
            public string driver { get; set; }
            public string driverPhone { get; set; }
            public string driverEmail { get; set; }
            public string driverFullName { get; set; }
            public string truck { get; set; }
            public string trailer { get; set; }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
    }
}
