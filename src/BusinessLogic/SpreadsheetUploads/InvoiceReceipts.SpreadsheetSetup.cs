/*
 * Holds fixed text shared by the invoice receipt spreadsheet code: three category names and two
 * selection prompts, exposed as constants through a nested static class.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Azure;
using ELNEBEX.BusinessLogic.SpreadsheetUploads;
using Syncfusion.XlsIO;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads;

public partial class InvoiceReceipts
{
    public static class SPREADSHEET_Setup
    {
        public const string Fuel_Transactions = "Fuel Transactions";

        public const string Factor_Receipts = "Factor Receipts";

        public const string Broker_Receipts = "Broker Receipts";

        /// <summary>
        /// Const values are copied into calling assemblies when they compile, so changing a prompt
        /// means rebuilding those callers.
        /// </summary>
        public const string Fuel_Provider_Select_Message = "--Select Card Provider Name Here--";

        public const string Fuel_Driver_Select_Message = "--Select Driver Name Here--";
    }
}
