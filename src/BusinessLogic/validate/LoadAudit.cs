/*
 * Compares a load's stored values with an edited copy of the same load and leaves the results in
 * read-only properties as display text, "Yes" flags and SQL INSERT text. The constructor does all
 * the work, in this order: it asks whether changed detention, TONU and other-charge amounts are
 * payable to the driver; it checks the amounts recorded when the driver and dispatcher were
 * settled; then it checks the stored invoice amount. Settlement strings are pipe-separated lists
 * of key-and-value parts. The two calcSettleAmounts overloads turn them into settleAmounts
 * objects: the instance one reads one record, and the static one splits the text into many. The
 * SQL text is only built here, never run, so the caller must read it from the properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.validate
{
    /// <summary>
    /// Each instance is a one-shot result: every field is filled by the constructor and then only
    /// read through the getters.
    /// </summary>
    public class LoadAudit
    {
        /// <summary>
        /// For detention, TONU and the other charge, the plain field becomes "Yes" only after the
        /// user confirms the payment, and its SQL partner then holds the INSERT text for the
        /// changed amount; otherwise both keep the empty string set at the start of the
        /// constructor.
        /// </summary>
        private string loadDetentionToDriver;
        private string loadDetentionToDriverSQL;
        private string loadTONUToDriver;
        private string loadTONUToDriverSQL;
        private string loadOtherToDriver;
        private string loadOtherToDriverSQL;
        private string loadLumperToDriver;
        private string loadLumperToDriverSQL;
        /// <summary>
        /// These stay empty when no mismatch is found, so a caller can test for an empty string
        /// before showing anything.
        /// </summary>
        private string driverSettlementInfo;
        private string dispatcherSettlementInfo;
        private string invoiceDifferenceInfo;
        /// <summary>
        /// Non-empty only when the stored settle address holds the person on the adjusted load
        /// neither as "-value-" nor as "_value_".
        /// </summary>
        private string dispatcherHasBeenSettled;
        private string driverHasBeenSettled;

        /// <summary>
        /// Reads one record out of a settlement string and returns its values. Every "=" and "&gt;"
        /// is removed and the text is split at '|'. Each part holding a key has that key removed,
        /// and the rest is the value. For a key that appears more than once, the value from the
        /// last part wins.
        /// </summary>
        private settleAmounts calcSettleAmounts(string amoutDetails)
        {
            // A null or blank input leaves details as the empty string, so the Replace and Split
            // below never run on null.
            string details = "";
            if (!string.IsNullOrWhiteSpace(amoutDetails))
            {
                details = amoutDetails.Replace("=", "");
            }
            // Removing '>' merges the records of a multi-record string into one list, so for each
            // key the last record's value is the one returned.
            details = details.Replace(">", "");
            string[] parts = details.Split('|');
            settleAmounts amounts = new settleAmounts();
            // Input with two or fewer parts, including "", which splits into one empty part,
            // returns a settleAmounts with zero amounts and empty strings.
            if (parts.Length > 2)
            {
                string excludeFieldsFor_OtherTitle_Finder = Helper.fieldsOtherThan_LoadOtherTitle1;
                amounts.loadAmount = Convert.ToDouble(parts.Where(p => p.Contains("LoadAmount")).Select(p => p.Replace("LoadAmount", "")).Last());
                amounts.loadLumper = Convert.ToDouble(parts.Where(p => p.Contains("LoadLumper")).Select(p => p.Replace("LoadLumper", "")).Last());
                amounts.loadDetention = Convert.ToDouble(parts.Where(p => p.Contains("LoadDetention")).Select(p => p.Replace("LoadDetention", "")).Last());
                amounts.loadTONU = Convert.ToDouble(parts.Where(p => p.Contains("LoadTONU")).Select(p => p.Replace("LoadTONU", "")).Last());
                try
                {
                    // The other charge is the last part that does not match the Helper pattern,
                    // and only its first run of digits is read: a part "Fuel12.50" gives "12",
                    // which is 12. If no part qualifies, or no digits are found, the amount falls
                    // back to zero.
                    amounts.loadOther = Convert.ToDouble(parts.Where(p => !Regex.Match(p, excludeFieldsFor_OtherTitle_Finder).Success).Select(p => Regex.Match(p, "[0-9]{1,}").Value).Last().Trim());
                }
                catch
                {
                    amounts.loadOther = 0d;
                }
                try
                {
                    // The title comes from that same last part, taking its first run of letters,
                    // spaces, dots and commas, then trimming it. "Fuel12.50" gives "Fuel". With no
                    // qualifying part, the title is "".
                    amounts.loadOtherTitle = parts.Where(p => !Regex.Match(p, excludeFieldsFor_OtherTitle_Finder).Success).Select(p => Regex.Match(p, "[A-Za-z\\s\\.\\,]{1,}").Value).Last().Trim();
                }
                catch
                {
                    amounts.loadOtherTitle = "";
                }
                try
                {
                    // From here on, each key is optional: a missing key or a bad number drops into
                    // the catch, and the field gets its default value.
                    amounts.loadEmptyMiles = Convert.ToDouble(parts.Where(p => p.Contains("LoadEmptyMiles")).Select(p => p.Replace("LoadEmptyMiles", "")).Last());
                }
                catch
                {
                    amounts.loadEmptyMiles = 0d;
                }
                try
                {
                    amounts.loadLoadedMiles = Convert.ToDouble(parts.Where(p => p.Contains("LoadLoadedMiles")).Select(p => p.Replace("LoadLoadedMiles", "")).Last());
                }
                catch
                {
                    amounts.loadLoadedMiles = 0d;
                }
                try
                {
                    // Text values are kept exactly as found once the key is removed, with no
                    // trimming or parsing.
                    amounts.loadDriver = parts.Where(p => p.Contains("LoadDriver")).Select(p => p.Replace("LoadDriver", "")).Last();
                }
                catch
                {
                    amounts.loadDriver = "";
                }
                try
                {
                    amounts.loadDispatcher = parts.Where(p => p.Contains("LoadDispatcher")).Select(p => p.Replace("LoadDispatcher", "")).Last();
                }
                catch
                {
                    amounts.loadDispatchPercent = "";
                }
                try
                {
                    amounts.loadTruck = parts.Where(p => p.Contains("LoadTruck")).Select(p => p.Replace("LoadTruck", "")).Last();
                }
                catch
                {
                    amounts.loadTruck = "";
                }
                try
                {
                    amounts.loadTrailer = parts.Where(p => p.Contains("LoadTrailer")).Select(p => p.Replace("LoadTrailer", "")).Last();
                }
                catch
                {
                    amounts.loadTrailer = "";
                }
                try
                {
                    amounts.utcTime = parts.Where(p => p.Contains("UTCTime")).Select(p => p.Replace("UTCTime", "")).Last();
                }
                catch
                {
                    amounts.utcTime = "";
                }
                try
                {
                    amounts.userDetails = parts.Where(p => p.Contains("UserDetails")).Select(p => p.Replace("UserDetails", "")).Last();
                }
                catch
                {
                    amounts.userDetails = "";
                }
                try
                {
                    amounts.loadNumber = parts.Where(p => p.Contains("LoadNumber")).Select(p => p.Replace("LoadNumber", "")).Last();
                }
                catch
                {
                    amounts.loadNumber = "";
                }
                try
                {
                    amounts.loadDispatchPercent = parts.Where(p => p.Contains("LoadDispatchPercent")).Select(p => p.Replace("LoadDispatchPercent", "")).Last();
                }
                catch
                {
                    amounts.loadDispatchPercent = "";
                }
                try
                {
                    amounts.loadBroker = parts.Where(p => p.Contains("LoadBroker")).Select(p => p.Replace("LoadBroker", "")).Last();
                }
                catch
                {
                    amounts.loadBroker = "";
                }
                try
                {
                    amounts.loadDate = parts.Where(p => p.Contains("LoadDate")).Select(p => p.Replace("LoadDate", "")).Last();
                }
                catch
                {
                    amounts.loadDate = "";
                }
                try
                {
                    amounts.loadStop1Address = parts.Where(p => p.Contains("LoadStop1")).Select(p => p.Replace("LoadStop1", "")).Last();
                }
                catch
                {
                    amounts.loadStop1Address = "";
                }
                try
                {
                    amounts.loadLastStopDate = parts.Where(p => p.Contains("LoadLastStopDate")).Select(p => p.Replace("LoadLastStopDate", "")).Last();
                }
                catch
                {
                    amounts.loadLastStopDate = "";
                }
                try
                {
                    amounts.loadLastStopAddress = parts.Where(p => p.Contains("LoadLastStopAddress")).Select(p => p.Replace("LoadLastStopAddress", "")).Last();
                }
                catch
                {
                    amounts.loadLastStopAddress = "";
                }
                try
                {
                    // After a parse, a missing doNotInvoice or doNotFactor part becomes null,
                    // while a record too short to parse leaves both as "".
                    amounts.loadDoNotInvoice = parts.Where(p => p.Contains("doNotInvoice")).Select(p => p.Replace("doNotInvoice", "")).Last();
                }
                catch
                {
                    amounts.loadDoNotInvoice = null;
                }
                try
                {
                    amounts.loadDoNotFactor = parts.Where(p => p.Contains("doNotFactor")).Select(p => p.Replace("doNotFactor", "")).Last();
                }
                catch
                {
                    amounts.loadDoNotFactor = null;
                }
            }
            return amounts;
        }

        /// <summary>
        /// Returns every record in the string, in the order they appear, with the same per-field
        /// rules as the instance overload. Null or blank input gives an empty list.
        /// </summary>
        public static List<settleAmounts> calcSettleAmounts(string amoutDetails, string listActivities)
        {
            List<settleAmounts> result = new List<settleAmounts>();
            if (string.IsNullOrWhiteSpace(amoutDetails))
            {
                return result;
            }
            // A ">" is placed before each "LoadAmount=" so that every record starts at its amount.
            // For example, "LoadAmount=100|…|LoadAmount=120|…" becomes
            // ">LoadAmount=100|…|>LoadAmount=120|…".
            string details = amoutDetails.Replace("LoadAmount=", ">LoadAmount=");
            if (!string.IsNullOrWhiteSpace(amoutDetails))
            {
                details = details.Replace("=", "");
            }
            // Text that begins with LoadAmount produces an empty first record. Its one part fails
            // the length test below, so it is skipped.
            string[] records = details.Split('>');
            string excludeFieldsFor_OtherTitle_Finder = Helper.fieldsOtherThan_LoadOtherTitle1;
            foreach (string record in records)
            {
                string[] parts = record.Split('|');
                // A record needs at least three parts to be read. As in the instance overload, a
                // missing or non-numeric amount, lumper, detention or TONU throws out of the whole
                // call.
                if (parts.Length > 2)
                {
                    settleAmounts amounts = new settleAmounts();
                    amounts.loadAmount = Convert.ToDouble(parts.Where(p => p.Contains("LoadAmount")).Select(p => p.Replace("LoadAmount", "")).Last());
                    amounts.loadLumper = Convert.ToDouble(parts.Where(p => p.Contains("LoadLumper")).Select(p => p.Replace("LoadLumper", "")).Last());
                    amounts.loadDetention = Convert.ToDouble(parts.Where(p => p.Contains("LoadDetention")).Select(p => p.Replace("LoadDetention", "")).Last());
                    amounts.loadTONU = Convert.ToDouble(parts.Where(p => p.Contains("LoadTONU")).Select(p => p.Replace("LoadTONU", "")).Last());
                    try
                    {
                        amounts.loadOther = Convert.ToDouble(parts.Where(p => !Regex.Match(p, excludeFieldsFor_OtherTitle_Finder).Success).Select(p => Regex.Match(p, "[0-9]{1,}").Value).Last().Trim());
                    }
                    catch
                    {
                        amounts.loadOther = 0d;
                    }
                    try
                    {
                        amounts.loadOtherTitle = parts.Where(p => !Regex.Match(p, excludeFieldsFor_OtherTitle_Finder).Success).Select(p => Regex.Match(p, "[A-Za-z\\s\\.\\,]{1,}").Value).Last().Trim();
                    }
                    catch
                    {
                        amounts.loadOtherTitle = "";
                    }
                    try
                    {
                        amounts.loadEmptyMiles = Convert.ToDouble(parts.Where(p => p.Contains("LoadEmptyMiles")).Select(p => p.Replace("LoadEmptyMiles", "")).Last());
                    }
                    catch
                    {
                        amounts.loadEmptyMiles = 0d;
                    }
                    try
                    {
                        amounts.loadLoadedMiles = Convert.ToDouble(parts.Where(p => p.Contains("LoadLoadedMiles")).Select(p => p.Replace("LoadLoadedMiles", "")).Last());
                    }
                    catch
                    {
                        amounts.loadLoadedMiles = 0d;
                    }
                    try
                    {
                        amounts.loadDriver = parts.Where(p => p.Contains("LoadDriver")).Select(p => p.Replace("LoadDriver", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDriver = "";
                    }
                    try
                    {
                        amounts.loadDispatcher = parts.Where(p => p.Contains("LoadDispatcher")).Select(p => p.Replace("LoadDispatcher", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDispatchPercent = "";
                    }
                    try
                    {
                        amounts.loadTruck = parts.Where(p => p.Contains("LoadTruck")).Select(p => p.Replace("LoadTruck", "")).Last();
                    }
                    catch
                    {
                        amounts.loadTruck = "";
                    }
                    try
                    {
                        amounts.loadTrailer = parts.Where(p => p.Contains("LoadTrailer")).Select(p => p.Replace("LoadTrailer", "")).Last();
                    }
                    catch
                    {
                        amounts.loadTrailer = "";
                    }
                    try
                    {
                        amounts.utcTime = parts.Where(p => p.Contains("UTCTime")).Select(p => p.Replace("UTCTime", "")).Last();
                    }
                    catch
                    {
                        amounts.utcTime = "";
                    }
                    try
                    {
                        amounts.userDetails = parts.Where(p => p.Contains("UserDetails")).Select(p => p.Replace("UserDetails", "")).Last();
                    }
                    catch
                    {
                        amounts.userDetails = "";
                    }
                    try
                    {
                        amounts.loadNumber = parts.Where(p => p.Contains("LoadNumber")).Select(p => p.Replace("LoadNumber", "")).Last();
                    }
                    catch
                    {
                        amounts.loadNumber = "";
                    }
                    try
                    {
                        amounts.loadDispatchPercent = parts.Where(p => p.Contains("LoadDispatchPercent")).Select(p => p.Replace("LoadDispatchPercent", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDispatchPercent = "";
                    }
                    try
                    {
                        amounts.loadBroker = parts.Where(p => p.Contains("LoadBroker")).Select(p => p.Replace("LoadBroker", "")).Last();
                    }
                    catch
                    {
                        amounts.loadBroker = "";
                    }
                    try
                    {
                        amounts.loadDate = parts.Where(p => p.Contains("LoadDate")).Select(p => p.Replace("LoadDate", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDate = "";
                    }
                    try
                    {
                        amounts.loadStop1Address = parts.Where(p => p.Contains("LoadStop1")).Select(p => p.Replace("LoadStop1", "")).Last();
                    }
                    catch
                    {
                        amounts.loadStop1Address = "";
                    }
                    try
                    {
                        amounts.loadLastStopDate = parts.Where(p => p.Contains("LoadLastStopDate")).Select(p => p.Replace("LoadLastStopDate", "")).Last();
                    }
                    catch
                    {
                        amounts.loadLastStopDate = "";
                    }
                    try
                    {
                        amounts.loadLastStopAddress = parts.Where(p => p.Contains("LoadLastStopAddress")).Select(p => p.Replace("LoadLastStopAddress", "")).Last();
                    }
                    catch
                    {
                        amounts.loadLastStopAddress = "";
                    }
                    try
                    {
                        amounts.loadDoNotInvoice = parts.Where(p => p.Contains("doNotInvoice")).Select(p => p.Replace("doNotInvoice", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDoNotInvoice = null;
                    }
                    try
                    {
                        amounts.loadDoNotFactor = parts.Where(p => p.Contains("doNotFactor")).Select(p => p.Replace("doNotFactor", "")).Last();
                    }
                    catch
                    {
                        amounts.loadDoNotFactor = null;
                    }
                    // Only records that pass the part-count test are added, so the list can be
                    // shorter than the number of "LoadAmount=" markers.
                    result.Add(amounts);
                }
            }
            return result;
        }

        /// <summary>
        /// Read-only views of the results the constructor computed; nothing changes them after
        /// construction.
        /// </summary>
        public string LoadDetentionToDriver { get { return loadDetentionToDriver; } }
        public string LoadDetentionToDriverSQL { get { return loadDetentionToDriverSQL; } }
        public string LoadTONUToDriver { get { return loadTONUToDriver; } }
        public string LoadTONUToDriverSQL { get { return loadTONUToDriverSQL; } }
        public string LoadOtherToDriver { get { return loadOtherToDriver; } }
        public string LoadOtherToDriverSQL { get { return loadOtherToDriverSQL; } }
        public string LoadLumperToDriver { get { return loadLumperToDriver; } }
        public string LoadLumperToDriverSQL { get { return loadLumperToDriverSQL; } }
        public string DriverSettlementInfo { get { return driverSettlementInfo; } }
        public string DispatcherSettlementInfo { get { return dispatcherSettlementInfo; } }
        public string InvoiceDifferenceInfo { get { return invoiceDifferenceInfo; } }
        public string DispatcherHasBeenSettled { get { return dispatcherHasBeenSettled; } }
        public string DriverHasBeenSettled { get { return driverHasBeenSettled; } }

        /// <summary>
        /// Both the stored load and the adjusted load are needed. Stored values come from
        /// current_load, or from currentLoad only when current_load is null, and adjusted must not
        /// be null. The user may be prompted during construction, once for each changed amount.
        /// </summary>
        public LoadAudit(Load_Data.Load current_load, Load_Data.Load adjusted, Load currentLoad)
        {
            // Reads a stored field by name, preferring current_load. If both stored loads are
            // null, indexing current_load throws NullReferenceException.
            string storedLoadField(string fieldName)
            {
                string value = "";
                if (current_load == null && currentLoad != null)
                {
                    // A null field value returns null rather than "", so callers below use
                    // IsNullOrWhiteSpace or the null-conditional operator.
                    value = currentLoad[fieldName] != null ? currentLoad[fieldName].ToString() : null;
                }
                else
                {
                    value = current_load[fieldName] != null ? current_load[fieldName].ToString() : null;
                }
                return value;
            }

            // Comes with its own quotes, so it is put into the INSERT text without the extra
            // quotes that the other values get.
            string submittedTime = "'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            loadDetentionToDriver = "";
            loadDetentionToDriverSQL = "";
            loadTONUToDriver = "";
            loadTONUToDriverSQL = "";
            loadOtherToDriver = "";
            loadOtherToDriverSQL = "";
            loadLumperToDriver = "";
            loadLumperToDriverSQL = "";

            // The stored value comes first and the adjusted one second, so every difference below
            // is new minus old.
            double oldDetention = new formats.formatMy(storedLoadField("LoadDetention"), 2, 2).DoubleDouble;
            double newDetention = new formats.formatMy(adjusted.LoadDetention, 2, 2).DoubleDouble;
            string confirmPrompt = "Type the word 'YES' (in capitals) to continue";
            string ledgerAcc = "Detention";
            string chartOfAccNumber = "300";
            string notes = "";
            // A prompt appears only when the amount really changed. If both are zero they are
            // equal and nothing happens; old 50 and new 125 prompts for 75, and old 125 and new 50
            // prompts for -75.
            if (newDetention != 0d || oldDetention != 0d)
            {
                if (oldDetention != newDetention)
                {
                    // Only an answer_ of exactly "Yes" counts; any other answer leaves both
                    // detention fields empty.
                    if (messages.showAlert.confirmActionWithResponseData("YES", "DETENTION PAYMENT TO DRIVER", "Is Detention of " + formats.format.moneyFormat_to_display((newDetention - oldDetention).ToString()) + " payable to the Driver?", confirmPrompt, "Payable Detention", formats.format.moneyFormat_to_display((newDetention - oldDetention).ToString())).answer_ == "Yes")
                    {
                        loadDetentionToDriver = "Yes";
                        // The row records today's date, the adjusted driver, the load number and
                        // the difference as Amount, with AmountPaid '0'. Text taken from the load,
                        // user, IP and carrier passes through sqlText; the chart number and notes
                        // are constants set above.
                        loadDetentionToDriverSQL = "INSERT IGNORE INTO tblIncomeAdjustments (IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge) VALUES(NULL,'" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + sqlText(adjusted.LoadDriver1) + "','" + sqlText(ledgerAcc) + "','" + sqlText(adjusted.LoadNumber) + "',NULL,'" + formats.format.moneyFormat_to_db((newDetention - oldDetention).ToString()) + "',NULL,'0','" + sqlText(time_settings.time.getUserName()) + "'," + submittedTime + ",'" + sqlText(Helper.ip_address) + "','" + sqlText(Helper.carrier.Item1) + "',NULL,'1001','" + chartOfAccNumber + "','" + notes + "','Income')";
                    }
                }
            }

            // TONU follows the same steps as detention, with its own ledger name and the same
            // chart number.
            double oldTONU = new formats.formatMy(storedLoadField("LoadTONU"), 2, 2).DoubleDouble;
            double newTONU = new formats.formatMy(adjusted.LoadTONU, 2, 2).DoubleDouble;
            confirmPrompt = "Type the word 'YES' (in capitals) to continue";
            ledgerAcc = "TONU";
            chartOfAccNumber = "300";
            notes = "";
            if (newTONU != 0d || oldTONU != 0d)
            {
                if (oldTONU != newTONU)
                {
                    if (messages.showAlert.confirmActionWithResponseData("YES", "TONU PAYMENT TO DRIVER", "Is TONU of " + formats.format.moneyFormat_to_display((newTONU - oldTONU).ToString()) + " payable to the Driver?", confirmPrompt, "Payable TONU", formats.format.moneyFormat_to_display((newTONU - oldTONU).ToString())).answer_ == "Yes")
                    {
                        loadTONUToDriver = "Yes";
                        loadTONUToDriverSQL = "INSERT IGNORE INTO tblIncomeAdjustments (IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge) VALUES(NULL,'" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + sqlText(adjusted.LoadDriver1) + "','" + sqlText(ledgerAcc) + "','" + sqlText(adjusted.LoadNumber) + "',NULL,'" + formats.format.moneyFormat_to_db((newTONU - oldTONU).ToString()) + "',NULL,'0','" + sqlText(time_settings.time.getUserName()) + "'," + submittedTime + ",'" + sqlText(Helper.ip_address) + "','" + sqlText(Helper.carrier.Item1) + "',NULL,'1001','" + chartOfAccNumber + "','" + notes + "','Income')";
                    }
                }
            }

            // For the other charge, the ledger account is the adjusted load's own title, so a null
            // LoadOtherTitle1 would throw at ToUpper once the amount has changed.
            double oldOther = new formats.formatMy(storedLoadField("LoadOther1"), 2, 2).DoubleDouble;
            double newOther = new formats.formatMy(adjusted.LoadOther1, 2, 2).DoubleDouble;
            confirmPrompt = "Type the word 'YES' (in capitals) to continue";
            ledgerAcc = adjusted.LoadOtherTitle1;
            chartOfAccNumber = "300";
            notes = "";
            if (newOther != 0d || oldOther != 0d)
            {
                if (oldOther != newOther)
                {
                    // The short label adds the upper-cased title only when it is 15 characters or
                    // fewer: "Fuel Advance" gives "Payable FUEL ADVANCE", while a 20-character
                    // title gives just "Payable".
                    if (messages.showAlert.confirmActionWithResponseData("YES", ledgerAcc.ToUpper() + " PAYMENT TO DRIVER", "Is " + ledgerAcc.ToUpper() + " of " + formats.format.moneyFormat_to_display((newOther - oldOther).ToString()) + " payable to the Driver?", confirmPrompt, "Payable" + (ledgerAcc.Length > 15 ? "" : " " + ledgerAcc.ToUpper()), formats.format.moneyFormat_to_display((newOther - oldOther).ToString())).answer_ == "Yes")
                    {
                        loadOtherToDriver = "Yes";
                        loadOtherToDriverSQL = "INSERT IGNORE INTO tblIncomeAdjustments (IncomeAdjustmentsID,Date,StaffID,LedgerAcc,LoadNumber,OtherNumber,Amount,DatePaid,AmountPaid,submittedBy,submittedTime,IPsubmitted,MC_Number,SettleAddress,Staff_Dept,ChartOfAccNumber,elnebex_Notes,IncomeOrCharge) VALUES(NULL,'" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + sqlText(adjusted.LoadDriver1) + "','" + sqlText(ledgerAcc) + "','" + sqlText(adjusted.LoadNumber) + "',NULL,'" + formats.format.moneyFormat_to_db((newOther - oldOther).ToString()) + "',NULL,'0','" + sqlText(time_settings.time.getUserName()) + "'," + submittedTime + ",'" + sqlText(Helper.ip_address) + "','" + sqlText(Helper.carrier.Item1) + "',NULL,'1001','" + chartOfAccNumber + "','" + notes + "','Income')";
                    }
                }
            }

            double oldLumper = new formats.formatMy(storedLoadField("LoadLumper"), 2, 2).DoubleDouble;
            double newLumper = new formats.formatMy(adjusted.LoadLumper, 2, 2).DoubleDouble;
            confirmPrompt = "Type the word 'YES' (in capitals) to continue";
            ledgerAcc = "Lumper";
            chartOfAccNumber = "266";
            notes = "";
            if (newLumper != 0d || oldLumper != 0d)
            {
                if (oldLumper != newLumper)
                {
                    // No prompt is shown for a lumper change, and no payment field is set for it.
                    string lastStopAddress = "";
                    string lastStopDate = "";
                    string lumperDisplay = formats.format.moneyFormat_to_display((newLumper - oldLumper).ToString());
                    string lumperAmount = formats.format.moneyFormat_to_db((newLumper - oldLumper).ToString());
                    try
                    {
                        // If the date fails to parse, the address has already been copied but
                        // lastStopDate stays "".
                        lastStopAddress = adjusted.LoadLastStopAddress;
                        lastStopDate = DateTime.Parse(adjusted.LoadLastStopDate).ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Keeps the second and third comma-separated pieces, so "A, B, C, D"
                        // becomes " B, C". With fewer than three pieces the index throws, and the
                        // address stays as it was.
                        lastStopAddress = lastStopAddress.Split(',')[1] + "," + lastStopAddress.Split(',')[2];
                    }
                    catch
                    {
                    }
                    string lumperReference = (Helper.carrier.Item1 + "_1007_" + DateTime.Parse(lastStopDate.Replace("'", "")).Ticks.ToString() + "_" + lumperAmount + "_" + adjusted.LoadDriver1 + "_Lumper").Replace("#", "").Replace("'", "");
                    string noteSql = "INSERT IGNORE INTO tblNotes (NoteID,NoteText,LoadNumber,MC_Number,dateSubmitted,Other_ID,Dept,submittedBy) VALUES(NULL,@NoteText,@LoadNumber,'" + Helper.carrier.Item1 + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Other_ID,@Dept,@submittedBy)";
                }
            }

            // TryParse with the current culture sets a value to 0 when the text is null, blank or
            // not a number, so the total below never throws.
            double loadAmount;
            double loadLumper;
            double loadDetention;
            double loadTONU;
            double loadOther;
            double.TryParse(adjusted.LoadAmount, out loadAmount);
            double.TryParse(adjusted.LoadLumper, out loadLumper);
            double.TryParse(adjusted.LoadDetention, out loadDetention);
            double.TryParse(adjusted.LoadTONU, out loadTONU);
            double.TryParse(adjusted.LoadOther1, out loadOther);
            // The stored and adjusted amounts and the invoice amount are read the same way, so a
            // blank one counts as zero.
            double.TryParse(storedLoadField("LoadAmount"), out double previousLoadAmount);
            double.TryParse(adjusted.LoadAmount, out double adjustedLoadAmount);
            double.TryParse(storedLoadField("LoadInvoiceAmount"), out double invoiceAmount);
            // For example, an amount of 1000, lumper 50, detention 75, other 0 and TONU 0 gives a
            // total of 1125. This total is compared with the invoice amount further down.
            double loadTotal = loadAmount + loadLumper + loadDetention + loadOther + loadTONU;

            driverSettlementInfo = "";
            driverHasBeenSettled = "";
            // The driver check runs only for a load that has a stored driver settle address.
            // Otherwise both driver texts stay "".
            if (!string.IsNullOrWhiteSpace(storedLoadField("LoadDriver1SettleAddress")))
            {
                string driverSettleAmounts = storedLoadField("LoadDriver1SettleAmounts");
                string driverDifferences = "";
                // The adjusted driver must appear in the settle address wrapped in hyphens or
                // underscores. For a driver value "7", the address needs "-7-" or "_7_"; if
                // neither is found, the warning is set.
                if (storedLoadField("LoadDriver1SettleAddress")?.Contains("-" + adjusted.LoadDriver1 + "-") == false)
                {
                    if (storedLoadField("LoadDriver1SettleAddress")?.Contains("_" + adjusted.LoadDriver1 + "_") == false)
                    {
                        driverHasBeenSettled = "Driver on this load does not match the driver who was settled for this load - driver change will not be saved";
                    }
                }
                // A settle address with no stored amounts still allows the warning above, but adds
                // no amount lines.
                if (!string.IsNullOrWhiteSpace(driverSettleAmounts))
                {
                    // Uses the instance overload, so a stored string holding several records is
                    // compared by the last value of each key. A missing amount, lumper, detention
                    // or TONU value throws out of the constructor.
                    settleAmounts driverSettled = this.calcSettleAmounts(driverSettleAmounts);
                    // Values are compared with exact double equality, so 1000 against 1000.004
                    // still produces a line.
                    if (driverSettled.loadAmount != loadAmount)
                    {
                        driverDifferences = driverDifferences + " the Load Amount was " + formats.format.moneyFormat_to_display(driverSettled.loadAmount.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadAmount.ToString()) + "\n";
                    }
                    if (driverSettled.loadLumper != loadLumper)
                    {
                        driverDifferences = driverDifferences + " the Load Lumper was " + formats.format.moneyFormat_to_display(driverSettled.loadLumper.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadLumper.ToString()) + "\n";
                    }
                    if (driverSettled.loadDetention != loadDetention)
                    {
                        driverDifferences = driverDifferences + " the Load Detention was " + formats.format.moneyFormat_to_display(driverSettled.loadDetention.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadDetention.ToString()) + "\n";
                    }
                    if (driverSettled.loadTONU != loadTONU)
                    {
                        driverDifferences = driverDifferences + " the Load TONU was " + formats.format.moneyFormat_to_display(driverSettled.loadTONU.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadTONU.ToString()) + "\n";
                    }
                    // A settled title of "other", in any letter case, skips the other-charge
                    // comparison entirely.
                    if (driverSettled.loadOtherTitle.ToLower() != "other")
                    {
                        if (driverSettled.loadOther != loadOther || driverSettled.loadOtherTitle != adjusted.LoadOtherTitle1)
                        {
                            // A line is added only when the amount or the title changed and at
                            // least one of the two titles is non-blank.
                            if (!string.IsNullOrWhiteSpace(driverSettled.loadOtherTitle) || !string.IsNullOrWhiteSpace(adjusted.LoadOtherTitle1))
                            {
                                string wasText = driverSettled.loadOtherTitle + " was " + formats.format.moneyFormat_to_display(driverSettled.loadOther.ToString());
                                // When the adjusted load has no title, the line reads "but now
                                // there is no such entry" instead of giving an amount.
                                string nowText = string.IsNullOrWhiteSpace(adjusted.LoadOtherTitle1) ? "there is no such entry" : adjusted.LoadOtherTitle1 + " is " + formats.format.moneyFormat_to_display(loadOther.ToString());
                                driverDifferences = driverDifferences + " the " + wasText + " but now " + nowText + "\n";
                            }
                        }
                    }
                    // The heading is added only when at least one line was found, so no
                    // differences leave the text empty.
                    if (driverDifferences != "")
                    {
                        driverDifferences = "DRIVER SETTLEMENT:  When this load was settled\n" + driverDifferences;
                    }
                }
                driverSettlementInfo = driverDifferences;
            }

            dispatcherSettlementInfo = "";
            dispatcherHasBeenSettled = "";
            // Works exactly like the driver check, but with the dispatcher fields and the adjusted
            // LoadDispatcher.
            if (!string.IsNullOrWhiteSpace(storedLoadField("LoadDispatcherSettleAddress")))
            {
                string dispatcherSettleAmounts = storedLoadField("LoadDispatcherSettleAmounts");
                string dispatcherDifferences = "";
                // The same check for hyphens or underscores, applied to the adjusted dispatcher
                // value.
                if (storedLoadField("LoadDispatcherSettleAddress")?.Contains("-" + adjusted.LoadDispatcher + "-") == false)
                {
                    if (storedLoadField("LoadDispatcherSettleAddress")?.Contains("_" + adjusted.LoadDispatcher + "_") == false)
                    {
                        dispatcherHasBeenSettled = "Dispatcher on this load does not match the dispatcher who was settled for this load - dispatcher change will not be saved";
                    }
                }
                if (!string.IsNullOrWhiteSpace(dispatcherSettleAmounts))
                {
                    // The same parse and the same possible exceptions as for the driver's settle
                    // amounts.
                    settleAmounts dispatcherSettled = this.calcSettleAmounts(dispatcherSettleAmounts);
                    if (dispatcherSettled.loadAmount != loadAmount)
                    {
                        dispatcherDifferences = dispatcherDifferences + " the Load Amount was " + formats.format.moneyFormat_to_display(dispatcherSettled.loadAmount.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadAmount.ToString()) + "\n";
                    }
                    if (dispatcherSettled.loadLumper != loadLumper)
                    {
                        dispatcherDifferences = dispatcherDifferences + " the Load Lumper was " + formats.format.moneyFormat_to_display(dispatcherSettled.loadLumper.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadLumper.ToString()) + "\n";
                    }
                    if (dispatcherSettled.loadDetention != loadDetention)
                    {
                        dispatcherDifferences = dispatcherDifferences + " the Load Detention was " + formats.format.moneyFormat_to_display(dispatcherSettled.loadDetention.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadDetention.ToString()) + "\n";
                    }
                    if (dispatcherSettled.loadTONU != loadTONU)
                    {
                        dispatcherDifferences = dispatcherDifferences + " the Load TONU was " + formats.format.moneyFormat_to_display(dispatcherSettled.loadTONU.ToString()) + " but now it is " + formats.format.moneyFormat_to_display(loadTONU.ToString()) + "\n";
                    }
                    // As for the driver, a settled title of "other" skips the other-charge line.
                    if (dispatcherSettled.loadOtherTitle.ToLower() != "other")
                    {
                        if (dispatcherSettled.loadOther != loadOther || dispatcherSettled.loadOtherTitle != adjusted.LoadOtherTitle1)
                        {
                            if (!string.IsNullOrWhiteSpace(dispatcherSettled.loadOtherTitle) || !string.IsNullOrWhiteSpace(adjusted.LoadOtherTitle1))
                            {
                                string wasText = dispatcherSettled.loadOtherTitle + " was " + formats.format.moneyFormat_to_display(dispatcherSettled.loadOther.ToString());
                                string nowText = string.IsNullOrWhiteSpace(adjusted.LoadOtherTitle1) ? "there is no such entry" : adjusted.LoadOtherTitle1 + " is " + formats.format.moneyFormat_to_display(loadOther.ToString());
                                dispatcherDifferences = dispatcherDifferences + " the " + wasText + " but now " + nowText + "\n";
                            }
                        }
                    }
                    if (dispatcherDifferences != "")
                    {
                        dispatcherDifferences = "DISPATCHER SETTLEMENT:  When this load was settled\n" + dispatcherDifferences;
                    }
                }
                dispatcherSettlementInfo = dispatcherDifferences;
            }

            string amountTracker = storedLoadField("LoadSaveAmountTracker");
            List<settleAmounts> lastTracked = new List<settleAmounts>();
            lastTracked.Add(this.calcSettleAmounts(amountTracker));
            List<settleAmounts> trackerHistory = calcSettleAmounts(amountTracker, "Yes");
            DataTable lastTrackedTable = Helper.CreateDataTable<settleAmounts>(lastTracked);
            DataTable trackerHistoryTable = Helper.CreateDataTable<settleAmounts>(trackerHistory);
            DataTable adjustedTrackerTable = new DataTable();
            if (adjusted.LoadSaveAmountTracker != "")
            {
                adjustedTrackerTable = Helper.CreateDataTable<settleAmounts>(calcSettleAmounts(adjusted.LoadSaveAmountTracker, "Yes"));
            }

            invoiceDifferenceInfo = "";
            // A summary is built only for a load that has a stored invoice number and whose
            // invoice amount differs from the adjusted total. Blank amounts count as zero on both
            // sides.
            if (!string.IsNullOrWhiteSpace(storedLoadField("LoadInvoiceNumber")) && invoiceAmount != loadTotal)
            {
                // Labels are padded to the longer of the other-charge title and "Load Detention"
                // (14), plus 5. A title "Fuel" gives 19, and a 21-character title gives 26. A null
                // title throws here.
                int labelWidth = new List<int> { adjusted.LoadOtherTitle1.Length, "Load Detention".Length }.Max();
                int amountWidth = 18;
                labelWidth += 5;
                // The heading uses "$ #,##0.00": an invoice of 1000 against a total of 1125 reads
                // "… $ 1,000.00 is not equal to $ 1,125.00 (Difference: $ 125.00)". Each following
                // row pairs a padded label with an amount padded to 18.
                invoiceDifferenceInfo = "The current invoice amount of " + invoiceAmount.ToString("$ #,##0.00") + " is not equal to " + loadTotal.ToString("$ #,##0.00") + " (Difference: " + (loadTotal - invoiceAmount).ToString("$ #,##0.00") + ")\n"
                    + new formats.spaceFormat("Load Amount:", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadAmount.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat("Load Lumper:", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadLumper.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat("Load Detention:", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadDetention.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat("Load TONU:", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadTONU.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat(adjusted.LoadOtherTitle1 + ":", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadOther.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat("      ", labelWidth).RetStringWithSpaces_PostStr + " ------------\n"
                    + new formats.spaceFormat("TOTAL:", labelWidth).RetStringWithSpaces_PostStr + " " + new formats.spaceFormat(formats.format.moneyFormat_to_display(loadTotal.ToString()), amountWidth).RetStringWithSpaces + "\n"
                    + new formats.spaceFormat("      ", labelWidth).RetStringWithSpaces_PostStr + " ============\n";
            }
        }

        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling backslashes and single quotes,
        /// so "a'b\c" becomes "a''b\\c". Null comes back as null, which the concatenation turns
        /// into an empty '' literal.
        /// </summary>
        private static string sqlText(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// One parsed settlement record. Amounts default to zero and text values to "", so a record
        /// too short to parse comes back fully blank rather than null.
        /// </summary>
        public class settleAmounts
        {
            public string loadOtherTitle { get; set; } = "";
            public double loadAmount { get; set; }
            public double loadLumper { get; set; }
            public double loadDetention { get; set; }
            public double loadTONU { get; set; }
            public double loadOther { get; set; }
            public double loadEmptyMiles { get; set; }
            public double loadLoadedMiles { get; set; }
            public string loadDriver { get; set; } = "";
            public string loadDispatcher { get; set; } = "";
            public string loadTruck { get; set; } = "";
            public string loadTrailer { get; set; } = "";
            public string utcTime { get; set; } = "";
            public string userDetails { get; set; } = "";
            public string loadNumber { get; set; } = "";
            public string loadDispatchPercent { get; set; } = "";
            public string loadBroker { get; set; } = "";
            public string loadDate { get; set; } = "";
            public string loadStop1Address { get; set; } = "";
            public string loadLastStopDate { get; set; } = "";
            public string loadLastStopAddress { get; set; } = "";
            /// <summary>
            /// These two start as "" but are set to null when a parsed record lacks the key.
            /// </summary>
            public string loadDoNotInvoice { get; set; } = "";
            public string loadDoNotFactor { get; set; } = "";
        }
    }
}
