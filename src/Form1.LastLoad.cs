/*
 * Holds assignment and pay data for a load: owner names are parsed out of the TruckOwners text on
 * each read, and the Has flags report which parts of the load are filled in, treating blank text
 * or the literal "UNASSIGNED" as missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        #region Last Load

        public partial class LastLoad
        {
            /// <summary>
            /// Each read reruns the regex on TruckOwners; for example "Owner1: Smith_Co" yields
            /// "Smith_Co". The pattern needs at least two word characters, so a one-letter owner is
            /// dropped, and any exception, such as a null TruckOwners, gives an empty list.
            /// </summary>
            public List<string> Owners
            {
                get
                {
                    try
                    {
                        return Regex.Matches(TruckOwners, @"Owner[0-9]{1,3}\:[\s]{0,5}(?<OwnerNumber>\w+[_\-\.]?\w+)[\s]{0,5}")
                                    .Cast<Match>()
                                    .Select(match => new { match, ownerNumber = match.Groups["OwnerNumber"].Value })
                                    .Where(a => a.ownerNumber.Length > 0 && !string.IsNullOrWhiteSpace(a.ownerNumber))
                                    .Select(a => a.ownerNumber)
                                    .ToList();
                    }
                    catch { return new List<string>(); }
                }
            }

            /// <summary>
            /// Parses TruckOwners again on every call, so don't use it in a tight loop.
            /// </summary>
            public bool HasOwner => Owners.Count > 0;
            public bool HasDispatcher => !string.IsNullOrWhiteSpace(LoadDispatcher) && LoadDispatcher != "UNASSIGNED";
            public bool HasDriver1 => !string.IsNullOrWhiteSpace(LoadDriver1) && LoadDriver1 != "UNASSIGNED";
            public bool HasDriver2 => !string.IsNullOrWhiteSpace(LoadDriver2) && LoadDriver2 != "UNASSIGNED";
            public bool HasTruck => !string.IsNullOrWhiteSpace(LoadTruck) && LoadTruck != "UNASSIGNED";
            public bool HasTrailer => !string.IsNullOrWhiteSpace(LoadTrailer) && LoadTrailer != "UNASSIGNED";
            /// <summary>
            /// Matches "HOOK" anywhere in the trailer text, ignoring case, so "Hook &amp; Drop"
            /// counts.
            /// </summary>
            public bool HasTrailerHookAndDrop => !string.IsNullOrWhiteSpace(LoadTrailer) && LoadTrailer.ToUpper().Contains("HOOK");
            public bool HasDispatcherFee => LoadDispatchFee > 0m;
            public bool HasCarrierDispatchIncomeFee => LoadDispatchPercent > 0m;

            public DateTime CurrentTime { get; set; } = DateTime.Now;
            public string RateConfirmation { get; set; } = "";
            public decimal LoadDispatchFee { get; set; } = 0.0m;
            public decimal LoadDispatchPercent { get; set; } = 0.0m;
            public decimal LoadDriverFixedPayAmount { get; set; } = -1m;

            /// <summary>
            /// Plain container for a driver's pay settings with no checks or defaults.
            /// </summary>
            public class DriverPayDetails
            {
                public decimal FixedPay { get; set; }
                public decimal PayPercent { get; set; }
                public decimal LoadedMileageRate { get; set; }
                public decimal EmptyMileageRate { get; set; }
                public decimal FreeEmptyMiles { get; set; }
                public string PayPlan { get; set; }
                public decimal CarrierFee { get; set; }
            }
        }
        #endregion
    }
}
