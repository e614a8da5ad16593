/*
 * Describes and checks the spreadsheet columns used to import fuel, factor-payment and
 * broker-payment receipts, and holds the helpers and shared state for that import. SortBases is
 * the catalog of known columns, grouped by type. ReceiptsFromFactor and ReceiptsFromBroker turn
 * loosely typed cell values into typed rows: they strip "$", fall back to sentinel dates and
 * derive missing amounts, dates or ages from the other cells. Their isMissing reports what is
 * wrong with a finished row, while the three *_REQUIREDS classes report which required columns are
 * blank, either as user messages or as lists of column names. Static fields carry state shared by
 * every caller in the process. The remaining methods mark chosen expenses as excluded from
 * settlement with one escaped UPDATE, send both file-processing entry points into a single
 * internal routine, and hold the UI for about three seconds while a label message is painted.
 */
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class InvoiceReceipts
    {
        /// <summary>
        /// This is the catalog of known import columns. className is the property or field key,
        /// classAKA is the display name, and classType groups each entry as Fuel, Factor or Broker.
        /// The same className can appear under several types, so lookups need both className and
        /// classType.
        /// </summary>
        public static List<SortBase> SortBases()
        {
            // A new list and new SortBase objects are built on each call, so a caller can change
            // what it gets back without touching other callers. There are 49 entries: 24 Fuel,
            // then 15 Factor, then 10 Broker. The classDataType values in use are "DateTime",
            // "varchar", "double" and "int".
            List<SortBase> sortBases = new List<SortBase>
            {
                 new SortBase()
                      {
                          // Every Factor entry's className names a property of ReceiptsFromFactor,
                          // and every Broker entry's className names a property of
                          // ReceiptsFromBroker, so these names work directly with those classes'
                          // string indexers.
                          className="Date",
                          classAKA="Date",
                          classType="Fuel",
                          classDataType="DateTime"
                      },
                       new SortBase()
                      {
                          className="Time",
                          classAKA="Time",
                          classType="Fuel",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="AuthorizationNumber",
                          classAKA="Authorization Number",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="CardNumber",
                          classAKA="Card Number",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="Card_By",
                          classAKA="Card Provider",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="DriverNumber",
                          classAKA="Driver Number",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="TruckNumber",
                          classAKA="Truck Number",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="VendorName",
                          classAKA="Vendor Name",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="VendorCity",
                          classAKA="Vendor City",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="VendorState",
                          classAKA="Vendor State",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="VendorCityState",
                          classAKA="Vendor City & State",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="TransactionDescription",
                          classAKA="Description",
                          classType="Fuel",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="Galons",
                          classAKA="Fuel Galons",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="Dollars",
                          classAKA="Fuel Dollars",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="TrailerGalons",
                          classAKA="Trailer Galons",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="TrailerDollars",
                          classAKA="Trailer Dollars",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="DEFGalons",
                          classAKA="DEF Galons",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="DEFDollars",
                          classAKA="DEF Dollars",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="OilGalons",
                          classAKA="Oil Galons",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="OilDollars",
                          classAKA="Oil Dollars",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="CashAdvance",
                          classAKA="Cash Advance",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="OtherExpense",
                          classAKA="Other Expense",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="TransactionFee",
                          classAKA="Transaction Fee",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="Total",
                          classAKA="Total",
                          classType="Fuel",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="LoadNumber",
                          classAKA="Load Number",
                          classType="Factor",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="InvoiceNumber",
                          classAKA="Invoice Number",
                          classType="Factor",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="Broker",
                          classAKA="Broker",
                          classType="Factor",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="InvoiceDate",
                          classAKA="Invoice Date",
                          classType="Factor",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="DateFactored",
                          classAKA="Date Factored",
                          classType="Factor",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="InvoiceAge",
                          classAKA="Invoice Age",
                          classType="Factor",
                          classDataType="int"
                      },
                        new SortBase()
                      {
                          className="DatePaid",
                          classAKA="Date Paid",
                          classType="Factor",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="InvoiceAmount",
                          classAKA="Invoice Amount",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="FactoredAmount",
                          classAKA="Factored Amount",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="FeeAmount",
                          classAKA="Fee Amount",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="ReserveAmount",
                          classAKA="Reserve Amount",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="NetAmountPaid",
                          classAKA="Net Amount Paid",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="InvoiceStatus",
                          classAKA="Invoice Status",
                          classType="Factor",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="Notes",
                          classAKA="Notes",
                          classType="Factor",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="FactorRate",
                          classAKA="Factor Rate",
                          classType="Factor",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="LoadNumber",
                          classAKA="Load Number",
                          classType="Broker",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="InvoiceNumber",
                          classAKA="Invoice Number",
                          classType="Broker",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="Broker",
                          classAKA="Broker",
                          classType="Broker",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="InvoiceDate",
                          classAKA="Invoice Date",
                          classType="Broker",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="InvoiceAmount",
                          classAKA="Invoice Amount",
                          classType="Broker",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="ReferenceNumber",
                          classAKA="Reference Number",
                          classType="Broker",
                          classDataType="varchar"
                      },
                        new SortBase()
                      {
                          className="InvoiceAge",
                          classAKA="Invoice Age",
                          classType="Broker",
                          classDataType="int"
                      },
                        new SortBase()
                      {
                          className="DatePaid",
                          classAKA="Date Paid",
                          classType="Broker",
                          classDataType="DateTime"
                      },
                        new SortBase()
                      {
                          className="AmountPaid",
                          classAKA="Amount Paid",
                          classType="Broker",
                          classDataType="double"
                      },
                        new SortBase()
                      {
                          className="InvoiceNotes",
                          classAKA="Invoice Notes",
                          classType="Broker",
                          classDataType="varchar"
                      }
            };
            return sortBases;
        }
        /// <summary>
        /// This pairs a title with how many times it occurred.
        /// </summary>
        public class CountDuplicates
        {
            public int Count { get; set; }
            public string Title { get; set; }
        }
        /// <summary>
        /// These static fields are shared across the whole process. A value set for one upload
        /// stays until something overwrites it, so two uploads running at once would see each
        /// other's values.
        /// </summary>
        public static string Card_By = "";
        public static Boolean NeedsSetup = false;
        public static string SPREADSHEET_DEPT_SELECTED = "";
        /// <summary>
        /// One shared list, created once when the class is first used. Code that fills it for a new
        /// upload has to clear it first, or earlier entries remain.
        /// </summary>
        public static List<TemplateSourceRelationship> BrokerPmts = new List<TemplateSourceRelationship>();
        /// <summary>
        /// This maps one template field to a source spreadsheet column for a department.
        /// </summary>
        public class TemplateSourceRelationship
        {
            /// <summary>
            /// Each property is a plain auto-property. Only the combination of Template,
            /// TemplateField, SourceField and Dept ties a template column to a source column.
            /// </summary>
            public long SpreadsheetKnownFieldsID { get; set; }
            public string Template { get; set; }
            public string TemplateField { get; set; }
            public string SourceField { get; set; }
            public string Dept { get; set; }
            public DateTime submissionTime { get; set; }
        }
        public static string setupDataFile = @"C:/Users/sampleuser/OneDrive/Desktop/Spreadsheets/SpreadsheetSetup.txt";

        /// <summary>
        /// Stays null until it is assigned, so readers have to handle null.
        /// </summary>
        public static FileInfo SpreadsheetFileCurrent = null;
        /// <summary>
        /// Holds one payment row from a factoring statement after its cells have been parsed into
        /// dates and doubles.
        /// </summary>
        public class ReceiptsFromFactor
        {
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }
            public string Broker { get; set; }
            public DateTime InvoiceDate { get; set; }
            public double InvoiceAmount { get; set; }
            public object InvoiceAge { get; set; }
            public DateTime DateFactored { get; set; }
            public DateTime DatePaid { get; set; }
            public double FeeAmount { get; set; }
            public double NetAmountPaid { get; set; }
            public string Notes { get; set; }
            public double FactorRate { get; set; }
            public double ReserveAmount { get; set; }
            public string InvoiceStatus { get; set; }
            public double FactoredAmount { get; set; }

            /// <summary>
            /// Returns one line per failed rule and an empty string when the row is usable. Because
            /// the amounts are doubles, their ToString is never blank, so only a negative value
            /// trips the fee and net checks.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // Each failed rule appends its own line, so several problems come back
                    // together in a fixed order: pay date, load/invoice, broker, fee, net.
                    string missingItems = "";
                    // DateTime.ToString is never blank, so this check only catches dates before
                    // 2000, which include the year-1500 sentinel.
                    if (string.IsNullOrWhiteSpace(this.DatePaid.ToString()) || this.DatePaid < new DateTime(2000, 01, 01))
                    {
                        missingItems += "Valid Payment Date\n";
                    }
                    // Load number and invoice number are alternatives, and this rule fails only
                    // when both are blank.
                    if (string.IsNullOrWhiteSpace(this.LoadNumber) && string.IsNullOrWhiteSpace(this.InvoiceNumber))
                    {
                        missingItems += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems += "Broker Name\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.FeeAmount.ToString()) || this.FeeAmount < 0.0)
                    {
                        missingItems += "Valid Factoring Fee Amount\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.NetAmountPaid.ToString()) || this.NetAmountPaid < 0.0)
                    {
                        missingItems += "Valid Factoring Payment Amount\n";
                    }
                    return missingItems;
                }
            }

            /// <summary>
            /// Parses loosely typed spreadsheet cells. An amount that can't be parsed becomes 0.0,
            /// and a date that can't be parsed becomes the year-1500 sentinel. The order of the
            /// steps matters: FactoredAmount and FactorRate have to be set before the fee is
            /// derived, and the fee has to be set before the net amount.
            /// </summary>
            public ReceiptsFromFactor(string loadNumber, string invoiceNumber, string broker, object invoiceAmount, object invoiceDate, object factorDate, object invoiceAge, object factorPayDate, 
                object netAmount, object feeAmount = null, object factorRate =null, string notes="", string reserveAmount ="0", string invoiceStatus="", string factoredAmount ="")
            {
                LoadNumber = loadNumber;
                InvoiceNumber = invoiceNumber;

                // A null or blank invoiceDate leaves InvoiceDate at default(DateTime). Only text
                // that is present but unparseable gets the year-1500 sentinel.
                if (!string.IsNullOrWhiteSpace(invoiceDate?.ToString()))
                {
                    InvoiceDate = (DateTime.TryParse(invoiceDate.ToString(), out DateTime id)) ? id : new DateTime(1500, 01, 01);
                }
                
                // "$" is stripped before parsing. double.TryParse with default styles also accepts
                // group separators, so under a culture that uses "," for grouping, "$1,250.00"
                // becomes 1250.0. Text that still cannot be parsed gives 0.0.
                InvoiceAmount = 0.0;
                if (invoiceAmount != null && !string.IsNullOrWhiteSpace(invoiceAmount.ToString()))
                {
                    InvoiceAmount = double.TryParse(invoiceAmount?.ToString().Replace("$", "") ?? "0", out double ia) ? ia : 0.0;
                }

                // A blank factoredAmount leaves FactoredAmount at 0.0, and the fee and net steps
                // below then fall back to InvoiceAmount.
                if (!string.IsNullOrWhiteSpace(factoredAmount))
                {
                    FactoredAmount = double.TryParse(factoredAmount?.Replace("$", "") ?? "0", out double fa) ? fa : 0.0;
                }

                if (!string.IsNullOrWhiteSpace(factorRate?.ToString()))
                {
                    // A rate written with "%" is scaled to a fraction, and a bare number is used
                    // as it stands. For example, "3%" gives 0.03 while "3" gives 3.0, so a bare
                    // rate has to be given as a fraction already.
                    if (factorRate.ToString().Contains("%"))
                    {
                        FactorRate = (double.TryParse(factorRate.ToString().Replace("%", "").Trim() ?? "0", out double fr) ? fr / 100.0 : 0.0);
                    }
                    else
                    {
                        FactorRate = (double.TryParse(factorRate.ToString().Replace("%", "").Trim() ?? "0", out double fr) ? fr : 0.0);
                    }
                }

                // reserveAmount defaults to "0", so an omitted reserve parses to 0.0. Unparseable
                // text also gives 0.0.
                if (!string.IsNullOrWhiteSpace(reserveAmount))
                {
                    ReserveAmount = (double.TryParse(reserveAmount?.Replace("$", "") ?? "0", out double ra) ? ra: 0.0);
                }

                // A fee cell that is present takes priority, even when it parses to 0 or fails to
                // parse. The fee is derived from the rate only when the fee cell is blank. For
                // example, with a rate of 0.03 and FactoredAmount 1000 the fee is 30. With no
                // factored amount and InvoiceAmount 1200 it is 36.
                FeeAmount = 0.0;
                if (!string.IsNullOrWhiteSpace(feeAmount?.ToString()))
                {
                    FeeAmount = (double.TryParse(feeAmount?.ToString().Replace("$", "") ?? "0", out double fee) ? fee : 0.0);
                }
                else if (FactorRate > 0.0 && FeeAmount == 0.0)
                {
                    // FactoredAmount can only be above zero if its text was present, so the base
                    // is the factored amount when that is known and positive, and the invoice
                    // amount otherwise.
                    if (!string.IsNullOrWhiteSpace(factoredAmount) && FactoredAmount > 0.0)
                    {
                        FeeAmount = FactoredAmount * FactorRate;
                    }
                    else
                    {
                        FeeAmount = InvoiceAmount * FactorRate;
                    }
                }

                // As with the fee, a given net cell takes priority. Otherwise the net is the base
                // minus the fee, for example 1000 − 30 = 970, or 1200 − 36 = 1164 when only the
                // invoice amount is known. A derived net can go negative if the fee is larger than
                // the base, and isMissing then flags it.
                NetAmountPaid = 0.0;
                if (!string.IsNullOrWhiteSpace(netAmount?.ToString()))
                {
                    NetAmountPaid = (double.TryParse(netAmount?.ToString().Replace("$", "") ?? "0", out double na) ? na : 0.0);
                }
                else if (string.IsNullOrWhiteSpace(netAmount?.ToString())) {
                    if (!string.IsNullOrWhiteSpace(factoredAmount) && FactoredAmount > 0.0)
                    {
                        NetAmountPaid = FactoredAmount - FeeAmount;
                    }
                    else
                    {
                        NetAmountPaid = InvoiceAmount - FeeAmount;
                    }
                }

                // DateTime.TryParse returns false for a null string, so a null pay date also
                // becomes the year-1500 sentinel here. It is later replaced by today.
                DatePaid = (DateTime.TryParse(factorPayDate?.ToString(), out DateTime dp)) ? dp : new DateTime(1500, 01, 01);
                Broker = broker;
                // DateFactored is not corrected afterwards, so a missing or unparseable factor
                // date stays at the year-1500 sentinel.
                DateFactored = (DateTime.TryParse(factorDate?.ToString(), out DateTime df)) ? df : new DateTime(1500, 01, 01);
                Notes = notes;
                InvoiceStatus = invoiceStatus;
                
            // Any missing or pre-2000 pay date, including the sentinel, is replaced with today.
            // Because of this, the "Valid Payment Date" check in isMissing cannot fire for objects
            // built by this constructor.
            if (DatePaid < new DateTime(2000, 01, 01)) { DatePaid = DateTime.Today; }
            }
            /// <summary>
            /// This is reflection-based access by property name. An unknown name makes GetProperty
            /// return null, so the access throws NullReferenceException. Setting a value of the
            /// wrong type throws ArgumentException.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// Holds one payment row reported by a broker. Here the paid date and the invoice age can
        /// each be inferred from the other together with the invoice date.
        /// </summary>
        public class ReceiptsFromBroker
        {
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }
            public string Broker { get; set; }
            public DateTime InvoiceDate { get; set; }
            public double InvoiceAmount { get; set; }
            public string ReferenceNumber { get; set; }
            public int InvoiceAge { get; set; }
            public DateTime DatePaid { get; set; }
            public double AmountPaid { get; set; }
            public string InvoiceNotes { get; set; }

            /// <summary>
            /// As in the factor receipt, the DatePaid check catches only dates before 2000, and the
            /// AmountPaid check only a negative value.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // The checks run in a fixed order: pay date, load/invoice, broker, amount.
                    string missingItems = "";
                    if (string.IsNullOrWhiteSpace(this.DatePaid.ToString()) || this.DatePaid < new DateTime(2000, 01, 01))
                    {
                        missingItems += "Valid Payment Date\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.LoadNumber) && string.IsNullOrWhiteSpace(this.InvoiceNumber))
                    {
                        missingItems += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems += "Broker Name\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.AmountPaid.ToString()) || this.AmountPaid < 0.0)
                    {
                        missingItems += "Valid Broker Payment Amount\n";
                    }
                    return missingItems;
                }
            }

            /// <summary>
            /// InvoiceDate is kept only when it parses to a date after 1900. Otherwise it stays at
            /// default(DateTime), and the later age and date-paid math relies on that.
            /// </summary>
            public ReceiptsFromBroker(string loadNumber, string invoiceNumber, string broker, object invoiceAmount, object invoiceDate, object invoiceAge, object datePaid, object netAmount,
                string paymentReferenceNumber="", string _notes ="")
            {
                LoadNumber = loadNumber;
                InvoiceNumber = invoiceNumber;
                // A null cell is replaced by "1500-01-01", which parses to a date below the 1900
                // threshold. Any non-null cell is turned into text through its ToString, so a
                // DateTime cell value goes through its culture-formatted text and is parsed back.
                DateTime? parsedInvoiceDate = (DateTime.TryParse($"{invoiceDate ?? "1500-01-01"}", out DateTime invoiceDateValue)) ? invoiceDateValue : new DateTime(1500, 01, 01);
                if ((parsedInvoiceDate > new DateTime(1900, 01, 01)))
                {
                    InvoiceDate = (DateTime)parsedInvoiceDate;
                }
                // No "$" is removed here, so a value such as "$1200" fails to parse and gives 0,
                // and so does any text that cannot be parsed.
                if (invoiceAmount != null)
                {
                    // An amount of exactly "0" is skipped, which leaves InvoiceAmount at its
                    // default of 0.
                    if (invoiceAmount?.ToString() != "0")
                    {
                        InvoiceAmount = (double.TryParse($"{invoiceAmount ?? "0"}", out double aid)) ? aid : 0;
                    }
                }
                // The netAmount argument becomes AmountPaid. A null gives "0" and therefore 0, and
                // whether a payment was made later depends on this value.
                AmountPaid = (double.TryParse($"{netAmount ?? "0"}", out double ap)) ? ap : 0;
                // Only whole numbers parse, so "45" gives 45, while "45.5" or "45 days" gives 0
                // and leaves InvoiceAge at 0.
                if (invoiceAge != null)
                {
                    if (!string.IsNullOrWhiteSpace(invoiceAge?.ToString()))
                    {
                        int ia = (int.TryParse($"{invoiceAge ?? "0"}", out int ia1)) ? ia1 : 0;
                        // Only a positive age is stored, so zero or a negative age leaves
                        // InvoiceAge at 0.
                        if (ia > 0)
                        {
                            InvoiceAge = ia;
                        }
                    }
                }
                ReferenceNumber = paymentReferenceNumber;
                // paidDate starts at the sentinel and is replaced on both branches below, so it is
                // never null when it is cast later.
                DateTime? paidDate = new DateTime(1500, 01, 01);
                // With no pay date, the paid date is inferred as the invoice date plus the age.
                // For example, 2023-03-01 plus 30 days gives 2023-03-31.
                if (datePaid == null || string.IsNullOrWhiteSpace(datePaid?.ToString()))
                {
                    // If InvoiceDate stayed at default(DateTime) because the invoice date was
                    // missing or before 1900, this inferred date falls in year 1, and isMissing
                    // then reports it as an invalid payment date.
                    paidDate = InvoiceDate.AddDays(InvoiceAge);
                    DateTime.TryParse($"{paidDate}", out DateTime inferredPaidDate);
                }
                else if (datePaid != null)
                {
                    if (!string.IsNullOrWhiteSpace(datePaid?.ToString()))
                    {
                        // Unparseable pay-date text gives the year-1500 sentinel. The sentinel is
                        // earlier than any real invoice date, so the age below is not recomputed
                        // in that case.
                        paidDate = (DateTime.TryParse($"{datePaid}", out DateTime datePaidValue)) ? datePaidValue : new DateTime(1500, 01, 01);
                        // With a pay date, the age is recomputed from the dates. This happens only
                        // when the invoice date is real and earlier than the pay date. For
                        // example, an invoice dated the 1st and paid on the 31st gives an age of
                        // 30.
                        if (paidDate > InvoiceDate && InvoiceDate > new DateTime(1900, 01, 01))
                        {
                            // The cast to int drops the fraction of a day, so a gap of 30.75 days,
                            // caused by time-of-day parts, gives an age of 30.
                            InvoiceAge = (int)((DateTime)paidDate).Subtract(InvoiceDate).TotalDays;
                        }
                    }
                }
                InvoiceNotes = _notes;
                // A zero payment leaves DatePaid at default(DateTime), which is before 2000, so
                // isMissing reports it.
                if (AmountPaid != 0.0)
                {
                    // The paid date, whether parsed, inferred or the sentinel, is copied only when
                    // AmountPaid is non-zero.
                    DatePaid = (DateTime)paidDate;
                }
                Broker = broker;
            }
            /// <summary>
            /// The Broker entries in SortBases supply className values that match these property
            /// names. An unknown name fails at the GetProperty result, as in ReceiptsFromFactor.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// Each property is text that counts as present when it is not null, empty or whitespace.
        /// isMissing and MissingFields apply the same seven rules, one as messages and one as
        /// names.
        /// </summary>
        public class FUEL_REQUIREDS
        {
            public string Date { get; set; }
            public string Time { get; set; }
            public string Card_Number { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_City { get; set; }
            public string Vendor_State { get; set; }
            public string Vendor_City_State { get; set; }
            public string Fuel_Galons { get; set; }
            public string Fuel_Dollars { get; set; }

            /// <summary>
            /// This is the user-facing list of missing required fuel columns. City and state may
            /// come as two separate columns or as one combined column.
            /// </summary>
            public string isMissing
            {
                get
                {
                    string missingItems = "";

                    // Each rule is checked on its own, with no early exit, so every missing item
                    // is reported in one pass.
                    if (string.IsNullOrWhiteSpace(this.Date))
                    {
                        missingItems += "Valid Date is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Time))
                    {
                        missingItems += "Valid Time is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Card_Number))
                    {
                        missingItems += "Valid Card Number is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Vendor_Name))
                    {
                        missingItems += "Valid Vendor or Truck Stop Name is required\n";
                    }
                    // The location rule fails only when both forms are incomplete, meaning city or
                    // state is blank and the combined column is blank too.
                    if (string.IsNullOrWhiteSpace(this.Vendor_City) || string.IsNullOrWhiteSpace(this.Vendor_State))
                    {
                        if (string.IsNullOrWhiteSpace(this.Vendor_City_State))
                        {
                            missingItems += "Separate City and State columns or A City & State Column is required.\n";
                        }
                    }

                    if (string.IsNullOrWhiteSpace(this.Fuel_Galons))
                    {
                        missingItems += "Transaction Quantity or Galons is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Fuel_Dollars))
                    {
                        missingItems += "Transaction Amount is required.\n";
                    }
                    return missingItems;
                }
            }
            /// <summary>
            /// These are the same rules as isMissing, returned as column display names matching the
            /// classAKA values in SortBases. A failed location rule adds all three location names.
            /// </summary>
            public List<string> MissingFields
            {
                get
                {
                    // Names are added in the same order as the messages in isMissing. A blank Date
                    // and a blank Card_Number, for example, give ["Date", "Card Number"].
                    List<string> missingItems = new List<string>();

                    if (string.IsNullOrWhiteSpace(this.Date))
                    {
                        missingItems.Add("Date");
                    }
                    if (string.IsNullOrWhiteSpace(this.Time))
                    {
                        missingItems.Add("Time");
                    }
                    if (string.IsNullOrWhiteSpace(this.Card_Number))
                    {
                        missingItems.Add("Card Number");
                    }
                    if (string.IsNullOrWhiteSpace(this.Vendor_Name))
                    {
                        missingItems.Add("Vendor Name");
                    }
                    if (string.IsNullOrWhiteSpace(this.Vendor_City) || string.IsNullOrWhiteSpace(this.Vendor_State))
                    {
                        if (string.IsNullOrWhiteSpace(this.Vendor_City_State))
                        {
                            missingItems.Add("Vendor City");
                            missingItems.Add("Vendor State");
                            missingItems.Add("Vendor City State");
                        }
                    }

                    if (string.IsNullOrWhiteSpace(this.Fuel_Galons))
                    {
                        missingItems.Add("Fuel Galons");
                    }
                    if (string.IsNullOrWhiteSpace(this.Fuel_Dollars))
                    {
                        missingItems.Add("Fuel Dollars");
                    }
                    return missingItems;
                }
            }
            /// <summary>
            /// These property names use underscores (Card_Number, Fuel_Galons), unlike the
            /// catalog's classNames (CardNumber, Galons), so callers of this indexer have to use
            /// the names declared here.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
        /// <summary>
        /// These checks test only whether the text is blank. A value such as "-5" for Fee_Amount
        /// passes here, and only the typed row's isMissing rejects a negative amount.
        /// </summary>
        public class FACTOR_REQUIREDS
        {
            public string Load_Number { get; set; }
            public string Invoice_Number { get; set; }
            public string Broker { get; set; }
            public string Date_Paid { get; set; }
            public string Fee_Amount { get; set; }
            public string Net_Amount_Paid { get; set; }

            public string isMissing
            {
                get
                {
                    // There are five rules, and the load/invoice pair counts as one. Messages
                    // build up in declaration order.
                    string missingItems = "";
                    if (string.IsNullOrWhiteSpace(this.Load_Number) && string.IsNullOrWhiteSpace(this.Invoice_Number))
                    {
                        missingItems += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems += "Broker Name is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Date_Paid))
                    {
                        missingItems += "Date Paid is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Fee_Amount))
                    {
                        missingItems += "Valid Factoring Fee Amount is required\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Net_Amount_Paid))
                    {
                        missingItems += "Valid Factoring Net Amount Paid is required\n";
                    }
                    return missingItems;
                }
            }

            public List<string> MissingFields
            {
                get
                {
                    // The names returned match the classAKA values of the Factor entries in
                    // SortBases.
                    List<string> missingItems = new List<string>();
                    // Load and invoice numbers are alternatives. Both names are listed only when
                    // both are blank.
                    if (string.IsNullOrWhiteSpace(this.Load_Number) && string.IsNullOrWhiteSpace(this.Invoice_Number))
                    {
                        missingItems.Add("Load Number");
                        missingItems.Add("Invoice Number");
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems.Add("Broker");
                    }
                    if (string.IsNullOrWhiteSpace(this.Date_Paid))
                    {
                        missingItems.Add("Date Paid");
                    }
                    if (string.IsNullOrWhiteSpace(this.Fee_Amount))
                    {
                        missingItems.Add("Fee Amount");
                    }
                    if (string.IsNullOrWhiteSpace(this.Net_Amount_Paid))
                    {
                        missingItems.Add("Net Amount Paid");
                    }
                    return missingItems;
                }
            }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
        public partial class BROKER_REQUIREDS
        {
            public string Load_Number { get; set; }
            public string Invoice_Number { get; set; }
            public string Broker { get; set; }
            public string Date_Paid { get; set; }
            public string Invoice_Age { get; set; }
            public string Amount_Paid { get; set; }

            public string isMissing
            {
                get
                {
                    string missingItems = "";
                    if (string.IsNullOrWhiteSpace(this.Load_Number) && string.IsNullOrWhiteSpace(this.Invoice_Number))
                    {
                        missingItems += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems += "Broker Name is required\n";
                    }
                    // Either a pay date or an invoice age is enough, because ReceiptsFromBroker
                    // can infer the paid date from the age.
                    if (string.IsNullOrWhiteSpace(this.Date_Paid) && string.IsNullOrWhiteSpace(this.Invoice_Age))
                    {
                        missingItems += "Either Date Paid or Invoice Age is required.\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.Amount_Paid))
                    {
                        missingItems += "Valid Broker Payment Amount is required\n";
                    }
                    return missingItems;
                }
            }

            public List<string> MissingFields
            {
                get
                {
                    // The names returned match the classAKA values of the Broker entries in
                    // SortBases. The date/age pair adds both names when both are blank.
                    List<string> missingItems = new List<string>();
                    if (string.IsNullOrWhiteSpace(this.Load_Number) && string.IsNullOrWhiteSpace(this.Invoice_Number))
                    {
                        missingItems.Add("Load Number");
                        missingItems.Add("Invoice Number");
                    }
                    if (string.IsNullOrWhiteSpace(this.Broker))
                    {
                        missingItems.Add("Broker");
                    }
                    if (string.IsNullOrWhiteSpace(this.Date_Paid) && string.IsNullOrWhiteSpace(this.Invoice_Age))
                    {
                        missingItems.Add("Date Paid");
                        missingItems.Add("Invoice Age");
                    }
                    if (string.IsNullOrWhiteSpace(this.Amount_Paid))
                    {
                        missingItems.Add("Amount Paid");
                    }
                    return missingItems;
                }
            }
        }
        /// <summary>
        /// These static collections are created once and shared by all callers. RawDataDataTable
        /// keeps its columns and rows until it is cleared or replaced.
        /// </summary>
        public static List<string> RawDataColumnList = new List<string>();
        public static DataTable RawDataDataTable = new DataTable();
        /// <summary>
        /// The list is shared across the process, so entries added for one settlement remain for
        /// later use unless they are removed.
        /// </summary>
        public static List<string> excludeTheseExpensesFromSettlements = new List<string>();
        /// <summary>
        /// Marks the chosen expense rows as settled with a "NOT RECORDED by &lt;user&gt;" document
        /// name and today's date, and flags them For_IFTA_Only so settlements skip them. A null or
        /// empty selection returns before any query is built.
        /// </summary>
        public static void REMOVE_FUEL_EXPENSES_FROM_SETTLEMENT(List<string> expensesSelected, string elnebex_User)
        {
            // An empty list must stop here, because joining nothing would produce "IN ('')", a
            // query that still runs against the carrier's rows.
            if (expensesSelected == null || expensesSelected.Count < 1)
            {
                return;
            }
            // Every value put into the SQL text is escaped first, because the query is built by
            // string concatenation rather than with parameters.
            string mcNumber = MySqlHelper.EscapeString(carrier.Item1 ?? "");
            string safeUser = MySqlHelper.EscapeString(elnebex_User ?? "");
            // The ids are joined with "','" so that, wrapped in the outer quotes, they form a
            // quoted list. For example, ["12","15"] becomes IN ('12','15').
            string selectedExpenses = string.Join("','", expensesSelected.Select(x => MySqlHelper.EscapeString(x ?? "")).ToArray());
            string docName = "NOT RECORDED by " + safeUser;
            // The date is formatted "yyyy-MM-dd" for MySQL. In the query, CONCAT_WS puts "SETTLED
            // - <user>" in front of the existing notes with "|-|" between them and skips a NULL
            // dNotes. The WHERE clause limits the change to the current carrier's rows that are
            // unsettled (NULL or shorter than 5 characters) or already marked "NOT RECORDED", so
            // such a row can be marked again, this time with another user's name.
            string paidDate = DateTime.Now.ToString("yyyy-MM-dd");
            // Split for readability
            // lock-out Any that were already recorded
            string qry = "UPDATE tblExpenseForm "
                + "SET SettleDocNameString = '" + docName + "', SettleDate = '" + paidDate + "',"
                + " dNotes = CONCAT_WS('|-|', 'SETTLED - " + safeUser + "',dNotes),"
                + "For_IFTA_Only = 'Yes' "
                + "WHERE MC_Number = '" + mcNumber + "' AND EntryID IN ('" + selectedExpenses + "') AND (UPPER(SettleDocNameString) LIKE 'NOT RECORDED%' " +
                "OR LENGTH(SettleDocNameString) < 5 OR SettleDocNameString IS NULL)";
            // Any failure in the update is swallowed, so the caller is never told that no rows
            // were changed.
            try
            {
                // The finished SQL text goes to updateData.updateQRY as one statement, and all
                // selected rows are updated together.
                updateData.updateQRY(qry);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Forwards every argument unchanged and passes null as the fallback fuel transactions.
        /// This is the only difference from GET_FILE_PROCESSED_FROM_FUEL_FALLBACK.
        /// </summary>
        public static async Task<FILE_PROCESS_RESULTS> GET_FILE_PROCESSED(FileInfo NewFileToRead, string __MC, string _card_by, string _dept, object FactorOrBrokerPmtDateManual, string submittedBy = "", bool TestMode = false, DataTable DRIVER_TABLE = null, bool ForIFTA_Only = false)
        {
            return await GET_FILE_PROCESSED_INTERNAL(NewFileToRead, __MC, _card_by, _dept, FactorOrBrokerPmtDateManual, submittedBy, TestMode, DRIVER_TABLE, ForIFTA_Only, null);
        }
        /// <summary>
        /// This is the same path as GET_FILE_PROCESSED, but it also passes fuel transactions that
        /// were already parsed.
        /// </summary>
        public static async Task<FILE_PROCESS_RESULTS> GET_FILE_PROCESSED_FROM_FUEL_FALLBACK(FileInfo NewFileToRead, string __MC, string _card_by, string _dept, object FactorOrBrokerPmtDateManual, string submittedBy, bool TestMode, DataTable DRIVER_TABLE, bool ForIFTA_Only, List<FuelItemizedTransactions> fallbackFuelTransactions)
        {
            // Gives fuel transactions that were already parsed to the same internal routine, which
            // receives them as its last argument.
            return await GET_FILE_PROCESSED_INTERNAL(NewFileToRead, __MC, _card_by, _dept, FactorOrBrokerPmtDateManual, submittedBy, TestMode, DRIVER_TABLE, ForIFTA_Only, fallbackFuelTransactions);
        }
        /// <summary>
        /// Sets the label, then pumps the UI message loop for about three seconds so the new text
        /// is painted before the caller continues. Because of this, the call blocks the calling
        /// code for that long.
        /// </summary>
        internal static void showMessageAndWait(System.Windows.Forms.Label lbl, string Msg, bool startingMsg = true)
        {
            // The text is assigned before the wait starts, so the message loop pumped below can
            // repaint the label with it.
            lbl.Text = Msg;
            #region Now set to How we know processing is complete

            // The using block disposes the worker only after the loop below has seen it finish.
            using (BackgroundWorker waitWorker = new BackgroundWorker())
            {
                waitWorker.DoWork += (sg, eg) =>
                {
                    // The three-second sleep runs on a worker thread, so the UI thread stays free
                    // to handle messages during the wait.
                    System.Threading.Thread.Sleep(3000);
                };

                waitWorker.RunWorkerCompleted += (sg, eg) =>
                {
                };
                // When this is called on the UI thread, the worker's completion is posted back to
                // that thread's message loop, and IsBusy stays true until that posted callback
                // runs. Without the DoEvents pumping below, the loop would spin forever.
                waitWorker.RunWorkerAsync();

                // DoEvents keeps the form responsive while the sleep runs on a worker thread. It
                // can also let user input re-enter handlers during the wait.
                while (waitWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            #endregion
        }
    }
}
