/*
 * Holds the figures of one settlement as named line items, running from the gross amount through
 * the deductions to the net amounts for driver and owner, along with four share values. It does no
 * arithmetic itself, so the caller must fill every item.
 */
namespace ELNEBEX.BusinessLogic.settlements
{
    public class settlementSummary
    {
        // shares
        public double driver1_share {  get; set; } = 1;
        public double driver2_share { get; set; }
        public double owner1_share { get; set; }
        public double owner2_share { get; set; }

        // Costs
        public settlementSummaryItem Gross_Amount { get; set; }
        public settlementSummaryItem Income_Adjustment { get; set; }
        public settlementSummaryItem Adjusted_Gross { get; set; }
        public settlementSummaryItem Carrier_Fee { get; set; }
        public settlementSummaryItem Gross_Payable { get; set; }

        // less
        public settlementSummaryItem less_Fuel { get; set; }
        public settlementSummaryItem less_DEF { get; set; }
        public settlementSummaryItem less_Insurance { get; set; }
        public settlementSummaryItem less_ELD { get; set; }
        public settlementSummaryItem less_Transaction_Fee { get; set; }
        public settlementSummaryItem less_Other { get; set; }
        public settlementSummaryItem Income_Over_Expense { get; set; }
        public settlementSummaryItem Owners_Share { get; set; }
        public settlementSummaryItem less_Driver_Only_Expenses { get; set; }
        public settlementSummaryItem less_Owner_Only_Expenses { get; set; }
        public settlementSummaryItem add_Driver_Only_Expenses_Refunds { get; set; }
        public settlementSummaryItem add_Owner_Only_Expenses_Refunds { get; set; }
        public settlementSummaryItem less_Driver_Advances{ get; set; }
        public settlementSummaryItem add_Driver_Refunds{ get; set; }
        public settlementSummaryItem Net_Settlement_Driver{ get; set; }
        public settlementSummaryItem Net_Settlement_Owner{ get; set; }


        /// <summary>
        /// Each line item has a title and two amounts, available and selected. They are set
        /// separately, with no check that one stays within the other.
        /// </summary>
        public class settlementSummaryItem
        {
            public string Title { get; set; }
            public double AvailableAmount { get; set; }
            public double SelectedAmount { get; set; }
        }
    }
}
