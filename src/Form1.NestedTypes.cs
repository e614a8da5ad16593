/*
 * Nested data types and shared static state for the main form. It holds records for zip/city rows,
 * a selected load with a validity check, save-error text, per-state fuel rows and a per-load
 * margin that sums them, plus LastLoad. LastLoad derives billing, payment, timing, mileage-rate
 * and pay figures from a load's stored fields; each getter recomputes from current values and
 * nothing is cached. Static fields hold session-wide values such as the current load, department,
 * MC number and login state. Background-worker completion handlers switch panels and controls once
 * work finishes, and showMessageData builds a modal text dialog on the fly.
 */
using ELNEBEX.BusinessLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable 162
namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Property bag for one zip code row; the constructor sets nothing, so every string stays
        /// null until assigned.
        /// </summary>
        public class CityAddresses
        {
            public long ZipCodeAndCitiesID { get; set; }
            public string Zip_Code { get; set; }
            public string State { get; set; }
            public string State_Full { get; set; }
            public string City { get; set; }
            public string Zip_Type { get; set; }
            public string Zip_County { get; set; }
            public string Phone_Area_Code { get; set; }
            public CityAddresses()
            {
            }
        }
        /// <summary>
        /// Pairs a load with its attached documents so both travel together as the current
        /// selection.
        /// </summary>
        public class selectedLoadPackage
        {
            public Load Load { get; set; }
            public List<Doc_ELNEBEX> Docs { get; set; }
            public bool isValidLoad
            {
                // Valid only when a load exists and its LoadNumber is not null, empty or
                // whitespace; Docs is not checked, so a load with no documents still counts as
                // valid.
                get {
                    if (Load == null
                        || Load.LoadNumber == null
                        || string.IsNullOrWhiteSpace(Load.LoadNumber)) { return false; }
                    return true; }
            }
        }
        /// <summary>
        /// Heading and body text for a message about a failed load save.
        /// </summary>
        public class errorMessageLoadSave
        {
            public string header { get; set; }
            public string message { get; set; }
        }
        /// <summary>
        /// One fuel row for one load in one state; cost is miles divided by MilesPerGalon times
        /// DollarsPerGalon.
        /// </summary>
        public class LoadFuelCostAnalyzer
        {
            public string MC_Number { get; set; }
            public string LoadNumber { get; set; }
            public string State { get; set; }
            public double Total_Miles { get; set; }
            /// <summary>
            /// Used when the caller sets no mileage figure, so a row built without one still yields
            /// a cost.
            /// </summary>
            public double MilesPerGalon { get; set; } = 6.75;
            public double DollarsPerGalon { get; set; }
            public double Load_Amount { get; set; }
            public string ifta_Key { get; set; }
            /// <summary>
            /// A row counts as an empty (unloaded) leg when ifta_Key contains "empty" in any letter
            /// case, for example "CA-Empty"; anything else counts as loaded.
            /// </summary>
            public bool Loaded { get { return !ifta_Key.ToLower().Contains("empty"); } }
            /// <summary>
            /// Per-load summary built over a shared list of fuel rows; only rows whose LoadNumber
            /// equals this LoadNumber are summed, so the list may hold rows for many loads.
            /// </summary>
            public class LoadGrossMargin
            {
                public string MC_Number { get; set; }
                public string LoadNumber { get; set; }
                public double Total_Miles { get; set; }
                public double Load_Amount { get; set; }
                public List<LoadFuelCostAnalyzer> loadFuelPerStateCost { get; set; }

                /// <summary>
                /// Example: a row with 270 miles, 6.75 mpg and 4.00 dollars per gallon adds 270 /
                /// 6.75 * 4.00 = 160.00; rows for all states of the load are summed, then rounded
                /// to cents.
                /// </summary>
                public double Fuel_Cost { get { return Math.Round(loadFuelPerStateCost.Where(a => a.LoadNumber == LoadNumber).Sum(a => a.Total_Miles / a.MilesPerGalon * a.DollarsPerGalon), 2); } }
                public double GrossMargin
                {
                    get {
                        // Sums the unrounded fuel cost and rounds only the final margin, so the
                        // result can differ by a cent from Load_Amount minus the rounded
                        // Fuel_Cost. Example: 1000 minus 160 gives 840.00.
                        double fuelCost = loadFuelPerStateCost.Where(a => a.LoadNumber == LoadNumber).Sum(a => a.Total_Miles / a.MilesPerGalon * a.DollarsPerGalon);
                        return Math.Round(Load_Amount - fuelCost, 2);
                    }
                }

                public double RatePerMile
                {
                    get
                    {
                        double ratePerMile = 0;
                        try {
                            // Example: 1000 over 400 miles gives 2.50 per mile; ratePerMile stays
                            // 0 if the division throws.
                            ratePerMile = Math.Round(Load_Amount / Total_Miles, 2);
                        }
                        catch (Exception) { }
                        return ratePerMile;
                    }
                }
            }
        }

        /// <summary>
        /// Shared across the form and its helpers; null until a load is selected, so readers must
        /// check it or isValidLoad first.
        /// </summary>
        public static selectedLoadPackage currentLoad = null;
        /// <summary>
        /// Department starts as "Broker" until the user picks another.
        /// </summary>
        public static string DeptSelected = "Broker";
        public static string MCNumber = "";
        public static string BrokerAddress = "";
        /// <summary>
        /// Fixed path to the file listing setup columns; code that reads it relies on this exact
        /// location.
        /// </summary>
        public static string COLUMNS_HOLDER = @"C:/TalneVik/Carriers/Carriers/SetupCols.txt";

        /// <summary>
        /// Starts as IntPtr.Zero, meaning no invoice window handle has been stored yet.
        /// </summary>
        public static IntPtr invoiceHandle = IntPtr.Zero;
        public static bool close_elnebex = false;
        public static bool still_authorized = true;
        public static string NoteRequester = "";
        public static string netWorkStatus = "";

        public static bool appShowOrHideMoreStartUpControlsVisible = false;

        /// <summary>
        /// Runs when a background worker completes: restores full opacity before closing, so a form
        /// dimmed during the work does not close semi-transparent.
        /// </summary>
        void frm_FormClosed(object s, RunWorkerCompletedEventArgs ee)
        {
            this.Opacity = 1;
            Close();
        }

        /// <summary>
        /// One table shared by the whole application for logged events; it starts with no columns
        /// or rows.
        /// </summary>
        public static DataTable MasterLogEvents = new DataTable();

        public static string mc_Number = "";
        public static bool isLoggedIn = false;
        public static string loadNumberResult = "";

        /// <summary>
        /// After the startup worker finishes, refreshes the pending-item labels and buttons so they
        /// reflect the loaded data.
        /// </summary>
        void bw_LoadStartUpRunWorkerCompleted(Object s, RunWorkerCompletedEventArgs ee)
        {
            updatePendingLabelsAndButtons();
        }

        void bw_LoginRunWorkerCompleted(Object s, RunWorkerCompletedEventArgs ee)
        {
            // Runs on the UI thread after the login worker: swaps the wait label for the main tab
            // control and MC selector and hides any earlier login-failed message.
            lblSettingUpPleaseWait.Visible = false;
            tabControlELNEBEX.Visible = true;
            carrierMC.Visible = true;
            lblLoginFailed.Visible = false;

            showOrHideStartUpControls(true);

            // Clears the grid's default selection so no row appears picked before the user chooses
            // one.
            dgvLoadAdditionalInfo.ClearSelection();
        }

        void bw_RunCompletedHideLogin(Object s, RunWorkerCompletedEventArgs ee)
        {
            // Hiding and sending the login panel to the back lets the controls underneath take
            // input again.
            panelLogin.Visible = false;
            panelLogin.SendToBack();
        }

        /// <summary>
        /// Builds and shows a fixed-size modal dialog for msg, returns how it closed, and passes
        /// back up to the first 20 characters of msg in messageStart.
        /// </summary>
        internal static DialogResult showMessageData(string msg, out string messageStart)
        {
            Form messageForm = new Form();
            messageForm.Size = new Size(800, 600);

            RichTextBox rtbMessage = new RichTextBox();
            rtbMessage.Location = new Point(1, 1);
            // With the 600-pixel form this gives 600 - 48 - 35 = 517 pixels of height, leaving
            // room for the title bar and the button row below.
            rtbMessage.Height = messageForm.Height - 48 - 35;
            rtbMessage.Width = messageForm.Width - 18;
            // The check is case-sensitive: only text containing "Testing" turns the box orange.
            rtbMessage.BackColor = msg.Contains("Testing") ? Color.Orange : Color.LightSkyBlue;
            rtbMessage.Text = msg + "\n" + msg;
            rtbMessage.Font = new Font("Segoe UI", 12f, FontStyle.Bold);

            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.Size = new Size(60, 29);
            // Right-aligns the button under the text box: x = 782 - 60 = 722 and y = 517 + 5 =
            // 522.
            btnOk.Location = new Point(rtbMessage.Width - btnOk.Width, rtbMessage.Height + 5);
            btnOk.BackColor = appColors.lightNavy2;
            btnOk.ForeColor = appColors.lightLightGrayText;

            messageForm.Controls.AddRange(new Control[] { rtbMessage, btnOk });
            messageForm.Text = "Message Data";
            messageForm.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Regular);
            // Setting both maximum and minimum to the current size, together with FixedDialog,
            // keeps the dialog from being resized.
            messageForm.MaximumSize = messageForm.Size;
            messageForm.MinimumSize = messageForm.Size;
            messageForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            messageForm.BackColor = appColors.inputs_BackColor2;
            messageForm.MinimizeBox = false;
            messageForm.MaximizeBox = false;
            // AcceptButton plus the button's DialogResult let Enter or a click close the dialog
            // with OK; closing it from the title bar returns Cancel instead.
            messageForm.AcceptButton = btnOk;
            btnOk.DialogResult = DialogResult.OK;
            messageForm.Icon = null;
            messageForm.StartPosition = FormStartPosition.CenterScreen;

            DialogResult result = messageForm.ShowDialog();
            // Computed after the dialog closes; a message shorter than 20 characters is returned
            // whole.
            messageStart = msg.Substring(0, Math.Min(20, msg.Length));
            return result;
        }

        #region OPTIMIZE-WINDOW-FORM
        /// <summary>
        /// One entry for the scrolling message display: text, caption and the colours to show it
        /// with.
        /// </summary>
        public class ScrollMessages
        {
            public string Message { get; set; }
            public string Caption { get; set; }
            public Color Back_Color { get; set; }
            public Color Fore_Color { get; set; }
        }
        private static string SelectedDataReportPlus = "";
        /// <summary>
        /// Shared queue of messages to scroll; it starts empty and is shared by every instance of
        /// the form.
        /// </summary>
        public static List<ScrollMessages> MessagesToScroll = new List<ScrollMessages>();
        #endregion

        public partial class LastLoad
        {

            #region Variables

            /// <summary>
            /// Stored fields of one load. The derived properties below read these together with
            /// members declared in another part of this class.
            /// </summary>
            public string LoadNumber { get; set; }
            public DateTime PickUpDate { get; set; }
            public DateTime DeliveryDate { get; set; }

            public string LoadDriver1 { get; set; }
            public string LoadDriver2 { get; set; }
            public string LoadTrailer { get; set; }
            public string LoadDispatcher { get; set; }
            public string DriverName { get; set; }
            public string DriverEmail { get; set; }
            public string DriverCellPhone { get; set; }

            public string LoadTruck { get; set; }
            public string VIN { get; set; }
            public string PlateNumber { get; set; }
            public string PlateState { get; set; }
            public string TruckYear { get; set; }
            public string TruckMake { get; set; }
            public string TruckModel { get; set; }
            public string ELD_DeviceID { get; set; }

            public string PickUpAddress { get; set; }
            public string DeliveryAddress { get; set; }
            public string AllStops { get; set; }


            public decimal LoadAmount { get; set; }
            public decimal LoadLumper { get; set; }
            public decimal LoadDetention { get; set; }
            public decimal LoadTONU { get; set; }


            public decimal LoadOther1 { get; set; }
            public string LoadOtherTitle1 { get; set; }


            public DateTime? LoadInvoiceDate { get; set; }
            public decimal LoadInvoiceAmount { get; set; }
            public DateTime? LoadFactoredDate { get; set; }
            public decimal LoadFactoredAmount { get; set; }
            public string BOL { get; set; }
            public string LumperDoc { get; set; }

            public string OtherDoc { get; set; }

            public string doNotInvoice { get; set; }
            public string doNotFactor { get; set; }

            public decimal LoadFactoredAmountReceipt { get; set; }
            public decimal LoadFactoredAmountFee { get; set; }
            public decimal LoadBrokerAmountReceipt { get; set; }

            public DateTime? LoadFactoredAmountReceiptDate { get; set; }
            public DateTime? LoadBrokerAmountReceiptDate { get; set; }


            public DateTime? DirectBillingDate { get; set; }
            public decimal DirectBillingAmount { get; set; }


            public decimal LoadMappedMileage { get; set; }
            public decimal LoadMappedDeadHeadMileage { get; set; }
            public string deadHeadStartStop { get; set; }

            public string Cancelled { get; set; }

            public string DriverPayPlan { get; set; }
            public string TruckOwners { get; set; }

            public DateTime? LoadOwnerSettleDate { get; set; }
            public string LoadOwnerSettleAddress { get; set; }
            public DateTime? LoadDriver1SettleDate { get; set; }
            public string LoadDriver1SettleAddress { get; set; }
            public DateTime? LoadDriver2SettleDate { get; set; }
            public string LoadDriver2SettleAddress { get; set; }
            public DateTime? LoadDispatcherSettleDate { get; set; }
            public string LoadDispatcherSettleAddress { get; set; }


            #endregion


            #region DocSelections


            /// <summary>
            /// Document flags need exact, case-sensitive marker strings: RateConfirmation must
            /// equal "Confirmation", BOL "BOL" and LumperDoc "Lumper".
            /// </summary>
            public bool HasRateCon { get { return RateConfirmation == "Confirmation"; } }
            public bool HasBOL { get { return BOL == "BOL"; } }
            public bool HasLumper { get { return LumperDoc == "Lumper"; } }
            public bool HasTONU { get { return LoadTONU > 0M; } }
            public bool HasDetention { get { return LoadDetention > 0; } }
            /// <summary>
            /// Any nonzero amount counts, including a negative adjustment.
            /// </summary>
            public bool HasOtherItem { get { return LoadOther1 != 0M; } }
            public string OtherItemName { get { return LoadOtherTitle1; } }
            public bool IsLumperRequired { get { return LoadLumper != 0M; } }
            /// <summary>
            /// Includes lumper, unlike LoadTotalIncome below, and does not clamp negative parts, so
            /// a negative adjustment can cancel out other charges.
            /// </summary>
            public bool HasInvoiceableAmount { get { return LoadAmount + LoadDetention + LoadLumper + LoadTONU + LoadOther1 > 0M; } }
            public bool CanInvoice { get { return string.IsNullOrWhiteSpace(doNotInvoice); } }
            /// <summary>
            /// Needs both a nonzero amount and a date; an amount without a date counts as not
            /// invoiced.
            /// </summary>
            public bool HasInvoice { get { return LoadInvoiceAmount != 0M ? LoadInvoiceDate.HasValue : false; } }
            public bool CanFactor { get { return string.IsNullOrWhiteSpace(doNotFactor); } }
            /// <summary>
            /// Invoicing needs the rate confirmation, the BOL, a positive total and no
            /// do-not-invoice mark, and must not be invoiced yet.
            /// </summary>
            public bool ReadyToInvoice => HasRateCon && HasBOL && HasInvoiceableAmount && CanInvoice && !HasInvoice;
            /// <summary>
            /// Factoring and direct billing share the same prerequisites and differ only on
            /// CanFactor, so at most one of them is ever true for a load.
            /// </summary>
            public bool ReadyToFactor => HasRateCon && HasBOL && HasInvoiceableAmount && CanInvoice && HasInvoice && CanFactor;
            public bool ReadyToDirectBill => HasRateCon && HasBOL && HasInvoiceableAmount && CanInvoice && HasInvoice && !CanFactor;
            public bool HasFactored { get { return LoadFactoredAmount != 0M ? LoadFactoredDate.HasValue : false; } }
            public bool HasDirectBilled { get { return DirectBillingAmount != 0M ? DirectBillingDate.HasValue : false; } }

            /// <summary>
            /// Allows a tolerance of one unit. Example: factored 1000, received 970, fee 29.50
            /// leaves 0.50, so it is paid in full. An overpayment also counts here, since any
            /// negative difference is below 1.
            /// </summary>
            public bool HasFactorPaidInFull { get { return LoadFactoredAmount - LoadFactoredAmountReceipt - LoadFactoredAmountFee < 1M; } }
            /// <summary>
            /// A positive value means still owed; a negative value means more was received than
            /// factored after the fee.
            /// </summary>
            public decimal FactorReceiptDifference { get { return LoadFactoredAmount - LoadFactoredAmountReceipt - LoadFactoredAmountFee; } }

            public bool HasBrokerPaidInFull { get { return LoadInvoiceAmount - LoadBrokerAmountReceipt < 1M; } }
            public decimal BrokerReceiptDifference { get { return LoadInvoiceAmount - LoadBrokerAmountReceipt; } }


            public bool HasFactorPaid { get { return LoadFactoredAmountReceipt > 0; } }
            public bool HasBrokerPaid { get { return LoadBrokerAmountReceipt > 0; } }

            /// <summary>
            /// Underpaid only when more than 1 is still owed after the receipt and the fee.
            /// </summary>
            public bool HasFactorUnderPaid { get { return LoadFactoredAmount - LoadFactoredAmountReceipt - LoadFactoredAmountFee > 1M; } }
            public bool HasBrokerUnderPaid { get { return LoadInvoiceAmount - LoadBrokerAmountReceipt > 1M; } }

            /// <summary>
            /// Overpaid only when receipts plus fee exceed the factored amount by more than 1.
            /// </summary>
            public bool HasFactorOverPaid { get { return LoadFactoredAmount - LoadFactoredAmountReceipt - LoadFactoredAmountFee < -1M; } }
            public bool HasBrokerOverPaid { get { return LoadInvoiceAmount - LoadBrokerAmountReceipt < -1M; } }
            public decimal InvoiceableAmount { get { return LoadAmount + LoadDetention + LoadLumper + LoadTONU + LoadOther1; } }
            /// <summary>
            /// Exact decimal equality: an invoice that differs from the summed charges by even a
            /// cent returns false.
            /// </summary>
            public bool InvoiceHasAllInvoiceableAmount { get { return LoadAmount + LoadDetention + LoadLumper + LoadTONU + LoadOther1 == LoadInvoiceAmount; } }
            public bool FactorHasAllInvoiceAmount { get { return LoadInvoiceAmount == LoadFactoredAmount; } }
            public bool DirectBillHasAllInvoiceAmount { get { return LoadInvoiceAmount == DirectBillingAmount; } }


            //TIME FACTORS
            public int DaysTillPickUp { get { return CurrentTime < PickUpDate ? (int)PickUpDate.Date.Subtract(CurrentTime.Date).TotalDays : -1; } }
            /// <summary>
            /// The comparisons use full date and time, but the counts use calendar days. A pickup
            /// later today gives DaysTillPickUp 0, and -1 marks the side that does not apply. When
            /// CurrentTime equals the date exactly, both the Till and Since values are -1.
            /// </summary>
            public int DaysSincePickUp { get { return CurrentTime > PickUpDate ? (int)CurrentTime.Date.Subtract(PickUpDate.Date).TotalDays : -1; } }
            public int DaysTillDelivery { get { return CurrentTime < DeliveryDate ? (int)DeliveryDate.Date.Subtract(CurrentTime.Date).TotalDays : -1; } }
            public int DaysSinceDelivery { get { return CurrentTime > DeliveryDate ? (int)CurrentTime.Date.Subtract(DeliveryDate.Date).TotalDays : -1; } }

            /// <summary>
            /// -1 when no invoice date is set; a date later than CurrentTime gives a negative
            /// count.
            /// </summary>
            public int DaysSinceInvoice { get { return LoadInvoiceDate.HasValue == false ? -1 : (int)CurrentTime.Date.Subtract(LoadInvoiceDate.GetValueOrDefault().Date).TotalDays; } }
            public int DaysSinceFactor { get { return LoadFactoredDate.HasValue == false ? -1 : (int)CurrentTime.Date.Subtract(LoadFactoredDate.GetValueOrDefault().Date).TotalDays; } }
            public int DaysSinceDirectBill { get { return DirectBillingDate.HasValue == false ? -1 : (int)CurrentTime.Date.Subtract(DirectBillingDate.GetValueOrDefault().Date).TotalDays; } }

            public bool IsFutureLoad { get { return CurrentTime < PickUpDate; } }
            /// <summary>
            /// Inclusive at both ends, so a load is active at the exact pickup and delivery
            /// instants. IsPreviousLoad and HasDelivered below use the same test.
            /// </summary>
            public bool IsActiveLoad { get { return CurrentTime >= PickUpDate && CurrentTime <= DeliveryDate; } }
            public bool IsPreviousLoad { get { return CurrentTime > DeliveryDate; } }
            public bool HasDelivered { get { return CurrentTime > DeliveryDate; } }

            /// <summary>
            /// Any non-blank text in Cancelled marks the load as cancelled, whatever it says.
            /// </summary>
            public bool IsCancelled { get { return !string.IsNullOrWhiteSpace(Cancelled); } }


            //RATE FACTORS
            public decimal TotalMilesEmptyPlusLoaded { get { return LoadMappedMileage + LoadMappedDeadHeadMileage; } }
            /// <summary>
            /// Example: 2000 over 800 loaded miles gives 2.50; zero amount or zero loaded miles
            /// gives 0.
            /// </summary>
            public decimal RatePerMileLoaded { get { return Math.Round((LoadAmount > 0 && LoadMappedMileage > 0 ? LoadAmount / LoadMappedMileage : 0M), 2); } }
            /// <summary>
            /// Example: 2000 over 800 loaded plus 200 empty miles gives 2.00. The guard checks only
            /// loaded miles, which keeps the total above zero as long as deadhead is not negative.
            /// </summary>
            public decimal RatePerMileLoadedPlusEmpty { get { return Math.Round((LoadAmount > 0 && LoadMappedMileage > 0 ? LoadAmount / TotalMilesEmptyPlusLoaded : 0M), 2); } }
            /// <summary>
            /// Returns a fraction, not a percent: 200 empty of 1000 total gives 0.20.
            /// </summary>
            public decimal EmptyMilesAsPercentFromTotal { get { return LoadMappedDeadHeadMileage == 0 || TotalMilesEmptyPlusLoaded == 0 ? 0M : Math.Round(LoadMappedDeadHeadMileage / TotalMilesEmptyPlusLoaded, 2); } }

            //INCOME FACTORS
            public decimal LoadTotalIncome { get { return Math.Round((LoadAmount > 0 ? LoadAmount : 0M) + (LoadDetention > 0 ? LoadDetention : 0M) + (LoadTONU > 0 ? LoadTONU : 0M) + (LoadOther1 > 0 ? LoadOther1 : 0M), 2); } }

            //DISPATCH FACTORS
            public decimal DispatcherFeeLoadAmount { get { return Math.Round(LoadAmount * LoadDispatchFee, 2); } }
            /// <summary>
            /// The fee rate applies to line haul plus detention: (2000 + 100) * 0.10 = 210.00.
            /// Lumper and other items are left out.
            /// </summary>
            public decimal DispatcherFeeWithDetention { get { return Math.Round((LoadAmount + LoadDetention) * LoadDispatchFee, 2); } }
            public decimal DispatcherFeeWithTONU { get { return Math.Round((LoadAmount + LoadTONU) * LoadDispatchFee, 2); } }
            public decimal DispatcherFeeFromAllIncome { get { return Math.Round(LoadTotalIncome * LoadDispatchFee, 2); } }
            /// <summary>
            /// LoadDispatchFee up to 1 is read as a rate and yields 0 here; above 1 it is a flat
            /// amount, so 150 returns 150.00 and 0.10 returns 0.
            /// </summary>
            public decimal DispatcherFeeFixed { get { return LoadDispatchFee <= 1 ? 0 : Math.Round(LoadDispatchFee, 2); } }


            //CARRIER FEE FACTORS (THE PERCENT THE CARRIER KEEPS OR RECIEVES DESIGNATED FROM THE DRIVER SETTINGS)
            public decimal CarrierIncomeFromFee { get { return Math.Round(LoadTotalIncome * LoadDispatchPercent, 2); } }
            /// <summary>
            /// Same rate-or-flat split, but with a threshold of 4: 0.15 yields 0 and 250 yields
            /// 250.00.
            /// </summary>
            public decimal CarrierIncomeFixedFee { get { return Math.Round(LoadDispatchPercent > 4 ? LoadDispatchPercent : 0, 2); } }





            //PayPlan Factors
            public DriverPayDetails DriverPayDetail
            {
                // Parses DriverPayPlan afresh on every read, so each pay property that uses it
                // repeats the parse, and a change to DriverPayPlan takes effect at once.
                get {

                    DriverPayDetails payDetails = new DriverPayDetails();

                    if (!string.IsNullOrWhiteSpace(DriverPayPlan))
                    {
                        // Pipe, space, tab and comma all separate pairs. Example:
                        // "PayPlan:Percent|PayPercent:0.30|CarrierFee:0.10" yields three pairs. A
                        // space after a colon breaks the pair, so "PayPlan: Percent" leaves an
                        // empty PayPlan; a comma inside "1,000" splits the number.
                        var pairs = DriverPayPlan.Split(new string[] { "|", " ", "\t", "," }, StringSplitOptions.None);

                        foreach (var pair in pairs)
                        {
                            var kv = pair.Split(':');
                            // Pieces without exactly one colon are skipped, and keys not matched
                            // below are ignored; a later duplicate key overwrites an earlier one.
                            if (kv.Length == 2)
                            {
                                // Keys match by prefix after trimming, so a key such as
                                // "PayPercentage" would also set PayPercent.
                                if (kv[0].Trim().StartsWith("PayPlan"))
                                {
                                    // The value is stored untrimmed and in its original case; the
                                    // IsPayPlanBy properties lower-case it before comparing.
                                    payDetails.PayPlan = kv.LastOrDefault() ?? "";
                                }
                                else if (kv[0].Trim().StartsWith("FixedPay"))
                                {
                                    // A value that fails to parse in the current culture becomes
                                    // -1 rather than leaving the field unchanged.
                                    payDetails.FixedPay = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }
                                else if (kv[0].Trim().StartsWith("PayPercent"))
                                {
                                    payDetails.PayPercent = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }
                                else if (kv[0].Trim().StartsWith("LoadedMileageRate"))
                                {
                                    payDetails.LoadedMileageRate = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }
                                else if (kv[0].Trim().StartsWith("EmptyMileageRate"))
                                {
                                    payDetails.EmptyMileageRate = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }
                                else if (kv[0].Trim().StartsWith("FreeEmptyMiles"))
                                {
                                    payDetails.FreeEmptyMiles = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }
                                else if (kv[0].Trim().StartsWith("CarrierFee"))
                                {
                                    payDetails.CarrierFee = decimal.TryParse(kv.LastOrDefault() ?? "-1", out decimal d) ? d : -1;
                                }


                            }

                        }
                    }

                    // A blank pay plan returns a fresh object with no fields set by this getter.
                    return payDetails;
                }
            }

            /// <summary>
            /// Case-insensitive prefix test, so "Miles" or "mileage" both match; a null PayPlan
            /// gives false.
            /// </summary>
            public bool IsPayPlanByMileage { get { return DriverPayDetail?.PayPlan?.ToLower()?.StartsWith("mile") == true; } }
            public bool IsPayPlanByPercent { get { return DriverPayDetail?.PayPlan?.ToLower()?.StartsWith("percent") == true; } }
            public bool IsPayPlanBySalary { get { return DriverPayDetail?.PayPlan?.ToLower()?.StartsWith("salary") == true; } }
            public bool IsPayPlanByFixedAmt { get { return DriverPayDetail?.PayPlan?.ToLower()?.StartsWith("fixed") == true; } }

            //DRIVER FACTORS: PAY BY PERCENT
            public decimal DriverGrossIncomeFromLoadAmountByPayPlanSettingsPercent { get { return Math.Round(LoadAmount * (1 - DriverPayDetail.CarrierFee) * DriverPayDetail.PayPercent, 2); } }
            /// <summary>
            /// Example: LoadAmount 2000, plan CarrierFee 0.10, PayPercent 0.30 gives 2000 * 0.90 *
            /// 0.30 = 540.00. This variant and the LoadCarrierPercent ones take the carrier's cut
            /// from LoadDispatchPercent instead of the plan.
            /// </summary>
            public decimal DriverGrossIncomeFromLoadAmountByLoadCarrierPercent { get { return Math.Round(LoadAmount * (1 - LoadDispatchPercent) * DriverPayDetail.PayPercent, 2); } }
            public decimal DriverGrossIncomeFromTotalIncomeByPayPlanSettingsPercent { get { return Math.Round(LoadTotalIncome * (1 - DriverPayDetail.CarrierFee) * DriverPayDetail.PayPercent, 2); } }
            public decimal DriverGrossIncomeFromTotalIncomeByLoadCarrierPercent { get { return Math.Round(LoadTotalIncome * (1 - LoadDispatchPercent) * DriverPayDetail.PayPercent, 2); } }

            //CARRIER OWNER FACTORS: PAY BY PERCENT THEN OWNER
            public decimal OwnerGrossIncomeFromLoadAmountByPayPlanSettingsPercent { get { return Math.Round(LoadAmount * (1 - DriverPayDetail.CarrierFee) * (1 - DriverPayDetail.PayPercent), 2); } }
            /// <summary>
            /// The owner gets what the driver percent leaves: 2000 * 0.90 * 0.70 = 1260.00 in the
            /// same example, so driver and owner together receive the amount after the carrier's
            /// cut.
            /// </summary>
            public decimal OwnerGrossIncomeFromLoadAmountByLoadCarrierPercent { get { return Math.Round(LoadAmount * (1 - LoadDispatchPercent) * (1 - DriverPayDetail.PayPercent), 2); } }
            public decimal OwnerGrossIncomeFromTotalIncomeByPayPlanSettingsPercent { get { return Math.Round(LoadTotalIncome * (1 - DriverPayDetail.CarrierFee) * (1 - DriverPayDetail.PayPercent), 2); } }
            public decimal OwnerGrossIncomeFromTotalIncomeByLoadCarrierPercent { get { return Math.Round(LoadTotalIncome * (1 - LoadDispatchPercent) * (1 - DriverPayDetail.PayPercent), 2); } }


            //DRIVER FACTORS: PAY BY MILES
            public bool HasPayableEmptyMiles { get { return LoadMappedDeadHeadMileage > DriverPayDetail.FreeEmptyMiles; } }
            /// <summary>
            /// Loaded pay is loaded miles times the plan rate: 800 * 0.50 = 400.00.
            /// </summary>
            public decimal DriverGrossIncomeByMileageLoaded { get { return Math.Round(LoadMappedMileage * DriverPayDetail.LoadedMileageRate, 2); } }
            /// <summary>
            /// Only miles beyond the free allowance are paid: 150 deadhead, 50 free, rate 0.40
            /// gives 100 * 0.40 = 40.00; at or below the allowance it is 0.00.
            /// </summary>
            public decimal DriverGrossIncomeByMileageEmpty { get { return HasPayableEmptyMiles ? Math.Round((LoadMappedDeadHeadMileage - DriverPayDetail.FreeEmptyMiles) * DriverPayDetail.EmptyMileageRate, 2) : .00M; } }

            //DRIVER FACTORS: PAY BY FIXED AMOUNT OR SALARY MONTHLY
            public decimal DriverGrossIncomeByFixedAmount { get { return Math.Round(LoadDriverFixedPayAmount < 0 ? DriverPayDetail.FixedPay : LoadDriverFixedPayAmount, 2); } }

            //Dispatcher Factors:
            public decimal DispatcherGrossIncomeFromLoadAmountByLoadDispatchPercent { get { return Math.Round(LoadAmount * LoadDispatchFee, 2); } }
            /// <summary>
            /// LoadDispatchFee is used as a rate here and as a flat amount in the next property;
            /// callers choose which one applies.
            /// </summary>
            public decimal DispatcherGrossIncomeFromTotalIncomeByLoadDispatchPercent { get { return Math.Round(LoadTotalIncome * LoadDispatchFee, 2); } }
            public decimal DispatcherGrossIncomeFromTotalIncomeByLoadDispatchFixedAmount { get { return Math.Round(LoadDispatchFee, 2); } }

            //SETTLEMENT STATUS FACTORS
            public bool IsDispatcherSettled { get { return LoadDispatcherSettleDate.HasValue; } }
            /// <summary>
            /// Each party counts as settled once its settle date is set; the settle address is not
            /// checked.
            /// </summary>
            public bool IsDriver1Settled { get { return LoadDriver1SettleDate.HasValue; } }
            public bool IsDriver2Settled { get { return LoadDriver2SettleDate.HasValue; } }
            public bool IsOwnerSettled { get { return LoadOwnerSettleDate.HasValue; } }



            #endregion


        }
    }
}
