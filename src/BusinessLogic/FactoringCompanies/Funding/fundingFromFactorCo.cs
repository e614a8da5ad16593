/*
 * Holds one invoice or payment row from a factoring company as raw strings and derives values
 * ready for storage. Each _forDB property turns an amount into a two-decimal string through
 * convertFromStrToDouble, or a date into yyyy-MM-dd with a fixed fallback string when parsing
 * fails. Several derived amounts fill gaps from other fields. The payment amount falls back
 * through the funded and factoring amounts, and fee and reserve can come from a rate. The net
 * amount is the factoring amount minus fee and reserve. pmtKey joins the carrier value, load
 * number, a derived date, the broker and a derived amount into one underscore-separated key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.formats;
using FS = ELNEBEX.BusinessLogic.Files.SpreadsheetFields;
using static ELNEBEX.Helper;
using System.Security.Principal;

namespace ELNEBEX.BusinessLogic.FactoringCompanies.Funding
{
    public class fundingFromFactorCo
    {
        /// <summary>
        /// Static, so one instance is shared by all code in the process rather than kept per row.
        /// </summary>
        public static FactoringAndBroker thisfactor = new FactoringAndBroker();

        /// <summary>
        /// Bundle of a query text, its parameter names, value rows held both as objects and as
        /// strings, and a list of updated load numbers.
        /// </summary>
        public class FactoringAndBroker
        {
            public string queryStr_ { get; set; }

            public List<string> parameters_ { get; set; }

            public List<List<object>> object_Values { get; set; }
            public List<List<string>> string_Values { get; set; }
            public List<string> loads_updated { get; set; }
        }
        /// <summary>
        /// Normalizes a money or number string for storage. Every failure path returns "0.00", so
        /// callers can always hand the result to double.Parse: blank input, text that is not
        /// numeric after stripping commas and dollar signs, or any exception.
        /// </summary>
        public static string convertFromStrToDouble(string vValue)
        {
            string returnPmt = "0";
            try
            {
                if (string.IsNullOrWhiteSpace(vValue))
                {
                    returnPmt = "0.00";
                }
                else
                {
                    double v;
                    // The stripped copy only decides whether the text is numeric. The value itself
                    // comes from formatMy applied to the original text and is then formatted with
                    // exactly two decimals.
                    if (double.TryParse(vValue.Replace(",", "").Replace("$", "").Trim(), out v))
                    {
                        returnPmt = new formatMy(vValue, 2, 2).DoubleDouble.ToString("0.00");
                    }
                    else
                    {
                        returnPmt = "0.00";
                    }
                }
            }
            catch
            {
                returnPmt = "0.00";
            }
            return returnPmt;
        }

        /// <summary>
        /// Raw values as read from the factoring company's data. All are strings and may be blank;
        /// the matching _forDB properties normalize them.
        /// </summary>
        public string invoiceStatus { get; set; }
        public string invoiceNum { get; set; }
        public string invoiceNumFactoringCo { get; set; }
        public string broker { get; set; }
        public string brokerPmtAmount { get; set; }
        public string brokerPmtDate { get; set; }
        public string invoiceDate { get; set; }
        public string heldAmount { get; set; }
        public string deniedAmount { get; set; }
        public string daysDue { get; set; }
        public string invoiceAmount { get; set; }
        public string fee { get; set; }
        public string reserveEscrow { get; set; }
        public string fundedAmount { get; set; }
        public string invoiceBalance { get; set; }
        public string invoiceDays { get; set; }
        public string loadNum { get; set; }
        public string chargeBack { get; set; }
        public string checkOrReferenceNumber { get; set; }
        public string activityTypeOrName { get; set; }
        public string Payer { get; set; }


        /// <summary>
        /// A broker payment date, when given, is used as is. Otherwise the date is estimated as
        /// invoiceDate plus invoiceDays, so invoiceDays "30" moves the parsed invoice date 30 days
        /// ahead.
        /// </summary>
        public string brokerPmtDate_forDB
        {
            get
            {
                string pmtDateStr = this.invoiceDate;
                if (!string.IsNullOrWhiteSpace(this.brokerPmtDate))
                {
                    pmtDateStr = this.brokerPmtDate;
                }

                try
                {
                    DateTime pmtDate;
                    // When the text does not parse, TryParse leaves DateTime.MinValue, and
                    // int.TryParse below leaves 0, so these calls do not throw. The catch handles
                    // exceptions such as AddDays going outside the DateTime range.
                    DateTime.TryParse(pmtDateStr, out pmtDate);
                    if (!string.IsNullOrWhiteSpace(this.brokerPmtDate))
                    {
                        pmtDateStr = pmtDate.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        int invDays;
                        int.TryParse(this.invoiceDays,out invDays);
                        pmtDateStr = pmtDate.AddDays(invDays).ToString("yyyy-MM-dd");

                    }

                }
                catch
                {
                    pmtDateStr = "2010-01-01";
                }

                return pmtDateStr;
            }
        }

        /// <summary>
        /// An unparseable invoice date gives the fixed fallback string rather than
        /// DateTime.MinValue.
        /// </summary>
        public string invoiceDate_forDB
        {
            get
            {
                string invdateStr = this.invoiceDate;
                DateTime parsedInvoiceDate;
                if (DateTime.TryParse(invdateStr, out parsedInvoiceDate))
                {
                    invdateStr = parsedInvoiceDate.ToString("yyyy-MM-dd");
                }
                else
                {
                   invdateStr = "2010-01-01";
                }

                return invdateStr;
            }
        }

        /// <summary>
        /// Takes the first non-blank of brokerPmtAmount, fundedAmount and FactoringAmount. When all
        /// are blank, the "0" default comes out as "0.00".
        /// </summary>
        public string brokerPmtAmount_forDB
        {
            get
            {
                string pmtAmount = "0";
                if (!string.IsNullOrWhiteSpace(brokerPmtAmount))
                {
                    pmtAmount = this.brokerPmtAmount;
                }
                else if (!string.IsNullOrWhiteSpace(this.fundedAmount))
                {
                    pmtAmount = this.fundedAmount;
                }
                else if (!string.IsNullOrWhiteSpace(this.FactoringAmount))
                {
                    pmtAmount = this.FactoringAmount;
                }
                return convertFromStrToDouble(pmtAmount);
            }
        }
        public string heldAmount_forDB
        {
            get
            {
                return convertFromStrToDouble(this.heldAmount);
            }
        }
        public string deniedAmount_forDB
        {
            get
            {
                return convertFromStrToDouble(this.deniedAmount);
            }
        }

        public string invoiceAmount_forDB
        {
            get
            {
                return convertFromStrToDouble(this.invoiceAmount);
            }
        }

        /// <summary>
        /// A non-blank fee wins. Otherwise a rate of 1 or more is a flat fee and a smaller rate is
        /// a fraction of the factoring amount. FactoringAmount 1000 with rate 0.03 gives 30.00, and
        /// with rate 25 gives 25.00. With no positive factoring amount, or a zero rate, the
        /// unformatted "0" is returned.
        /// </summary>
        public string fee_forDB
        {
            get
            {
                string factoringAmount = convertFromStrToDouble(this.FactoringAmount);
                string factCoRate = convertFromStrToDouble(this.FactoringRate);
                string feeAmount = "0";
                if (!string.IsNullOrWhiteSpace(this.fee))
                {
                    feeAmount = convertFromStrToDouble(this.fee);
                }
                else
                {
                    if (double.Parse(factoringAmount) > 0 && double.Parse(factCoRate) != 0)
                    {
                        if (double.Parse(factCoRate) >= 1)
                        {
                            feeAmount = factCoRate;
                        }
                        else
                        {
                            feeAmount = convertFromStrToDouble((double.Parse(this.FactoringAmount_forDB) * double.Parse(factCoRate)).ToString());
                        }
                    }
                }

                return feeAmount;
            }
        }

        public string reserveEscrow_forDB
        {
            get
            {
                return convertFromStrToDouble(this.reserveEscrow);
            }
        }


        public string fundedAmount_forDB
        {
            get
            {
                return convertFromStrToDouble(this.fundedAmount);
            }
        }

        public string invoiceBalance_forDB
        {
            get
            {
                return convertFromStrToDouble(this.invoiceBalance);
            }
        }
        public string chargeBack_forDB
        {
            get
            {
                return convertFromStrToDouble(this.chargeBack);
            }
        }

        /// <summary>
        /// Defaults to empty, so the funded-date checks here and in pmtKey treat an unset value as
        /// absent.
        /// </summary>
        public string invoiceFundedDate { get; set; } = "";
        /// <summary>
        /// Uses invoiceFundedDate when given, else invoiceDate, and returns the fixed fallback
        /// string when the chosen text does not parse.
        /// </summary>
        public string invoiceFundedDate_forDB
        {
            get
            {
                string pmtDate = this.invoiceDate;
                if (!string.IsNullOrWhiteSpace(this.invoiceFundedDate))
                {
                    pmtDate = this.invoiceFundedDate;
                }
                DateTime pmtDateT;
                if (DateTime.TryParse(pmtDate, out pmtDateT))
                {
                    pmtDate = pmtDateT.ToString("yyyy-MM-dd");
                }
                else
                {
                    pmtDate = "2010-01-01";
                }

                return pmtDate;
            }
        }


        /// <summary>
        /// Raw factoring terms. A rate may hold either a fraction or a flat amount; fee_forDB and
        /// ReserveAmount_forDB decide which by comparing it to 1.
        /// </summary>
        public string FactoringRate { get; set; }
        public string ReserveRate { get; set; }
        public string FactoringAmount { get; set; }
        public string ReserveAmount { get; set; }
        public string FactoringNetAmount { get; set; }




        public string FactoringRate_forDB
        {
            get
            {
                return convertFromStrToDouble(this.FactoringRate);
            }
        }
        public string ReserveRate_forDB
        {
            get
            {
                return convertFromStrToDouble(this.ReserveRate);
            }
        }

        /// <summary>
        /// Uses FactoringAmount when given. When it is blank but a positive net amount was
        /// supplied, the invoice amount stands in; otherwise the result is "0.00".
        /// </summary>
        public string FactoringAmount_forDB
        {
            get
            {
                string returnFactAmt = "0";
                // FactoringNetAmount_forDB calls back here, so the fallback below reads the given
                // net amount directly instead of FactoringNetAmount_forDB.
                if (!string.IsNullOrWhiteSpace(this.FactoringAmount))
                {
                    returnFactAmt = this.FactoringAmount;
                }
                else if (string.IsNullOrWhiteSpace(this.FactoringAmount) && double.Parse(convertFromStrToDouble(this.FactoringNetAmount)) > 0)
                {
                    returnFactAmt = this.invoiceAmount_forDB;
                }
                return convertFromStrToDouble(returnFactAmt);
            }
        }
        /// <summary>
        /// A nonzero ReserveAmount is kept as given. A zero one is derived from ReserveRate: a rate
        /// of 1 or more is a flat amount and a smaller rate is a fraction of the invoice amount, so
        /// invoice 2000 with rate 0.1 gives 200.00.
        /// </summary>
        public string ReserveAmount_forDB
        {
            get
            {
                string returnResv = convertFromStrToDouble(this.ReserveAmount);
                string resvRate = convertFromStrToDouble(this.ReserveRate);
                if (double.Parse(returnResv) == 0 && double.Parse(resvRate) != 0)
                {
                    if (double.Parse(resvRate) >= 1)
                    {
                        returnResv = resvRate;
                    }
                    else
                    {
                        returnResv = convertFromStrToDouble((double.Parse(this.invoiceAmount_forDB) * double.Parse(resvRate)).ToString());
                    }
                }
                return returnResv;
            }
        }
        /// <summary>
        /// A nonzero given net amount is kept. When it is zero and fee or reserve is nonzero, net
        /// is FactoringAmount_forDB minus both, so 1000 - 30 - 100 gives 870.00. When fee and
        /// reserve are both zero, the given value is returned as is, possibly 0.00.
        /// </summary>
        public string FactoringNetAmount_forDB
        {
            get
            {
                string returnFactNetAmount = convertFromStrToDouble(this.FactoringNetAmount);
                string feeAmt = convertFromStrToDouble(this.fee_forDB);
                string returnResv = convertFromStrToDouble(this.ReserveAmount_forDB);
                if (double.Parse(returnResv) != 0 || double.Parse(feeAmt) != 0)
                {
                    if (double.Parse(returnFactNetAmount) == 0)
                    {
                        returnFactNetAmount = convertFromStrToDouble((double.Parse(this.FactoringAmount_forDB) - double.Parse(feeAmt) - double.Parse(returnResv)).ToString());
                    }
                }
                return returnFactNetAmount;
            }
        }

        /// <summary>
        /// Key for matching a payment row, with apostrophes removed from the broker name. Load L1,
        /// broker A'B and amount 500 give carrier.Item1 + "_L1_" + date + "_AB_500.00".
        /// </summary>
        public string pmtKey
        {
            get
            {
                string returnKey =  carrier.Item1 + "_" + this.loadNum + "_" +this.brokerPmtDate_forDB + "_" + this.broker.Replace("'","") + "_" + this.brokerPmtAmount_forDB ;
                // When a net amount was supplied, the key switches to the funded date (or the
                // broker payment date if there is no funded date) and to the net amount. The same
                // load therefore keys differently depending on which fields the source filled.
                if (!string.IsNullOrWhiteSpace(this.FactoringNetAmount))
                {
                    returnKey =  carrier.Item1 + "_" + this.loadNum + "_" + (!string.IsNullOrWhiteSpace(this.invoiceFundedDate)?this.invoiceFundedDate_forDB:this.brokerPmtDate_forDB)  + "_" + this.broker.Replace("'","") + "_" + this.FactoringNetAmount_forDB;

                }
                return returnKey;
            }
        }
    }
}
