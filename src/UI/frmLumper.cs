/*
 * Records a lumper fee for one load and, depending on who paid it, updates the load's lumper
 * totals and may also add a note and a driver expense. The constructor copies the amounts and the
 * load and driver identifiers from static Helper fields. Load adds the original and added amounts
 * into a running total, and leaving the amount box updates both that Helper field and the total. A
 * timer keeps showing or hiding the refund and broker inputs and the save button to match the
 * chosen payer and the entered amounts. The save click runs parameterized SQL for that payer
 * through updateData, turns the form green for about 2.5 seconds, and closes the form in a finally
 * block, so it closes even after an error.
 */
using ELNEBEX.BusinessLogic.Expenses;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.settlements;
using Syncfusion.XlsIO;
using System.Threading;
using ELNEBEX.BusinessLogic;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using FluentValidation.Results;
using ELNEBEX.BusinessLogic.time_settings;
namespace ELNEBEX.UI
{
    public partial class frmLumper : Form
    {
        /// <summary>
        /// Lumper amount already on the load plus the amount added here; it is written to
        /// LoadLumper by every save branch that writes to the load.
        /// </summary>
        double totalLumperAmount = 0;
        double addLumperAmount = 0;
        double originalLumperAmount = 0;
        /// <summary>
        /// Collects the driver-paid SQL statements, which are joined with ";" and run as one call
        /// with lumperParams and lumperVals.
        /// </summary>
        List<string> postLumper = new List<string>();
        string loadID = "";
        string LumperLoadNumber = "";
        string LumperDriverNumber = "";

        public frmLumper()
        {
            InitializeComponent();
            timerLumper.Start();
            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Text = "ELNEBEX - Lumper";

            // These Helper values must be set before the form is constructed, because they are
            // read only here; the load ID is read later, in Load.
            addLumperAmount = Helper.add_Lumper_Amount;
            originalLumperAmount = Helper.original_Lumper_Amount;
            LumperDriverNumber = Helper.LumperDriverNumber;
            LumperLoadNumber = Helper.LumperLoadNumber;
        }

        private void frmLumper_Load(object sender, EventArgs e)
        {
            txtLumperAmount.Text = addLumperAmount.ToString("$ #,##0.00");
            lblLoadInfo.Text = "Load# " + LumperLoadNumber;
            // For example, an original 150.00 plus an added 75.00 gives a total of 225.00.
            totalLumperAmount = originalLumperAmount + addLumperAmount;

            loadID = Helper.LumperLoadID;

            //Style
            this.BackColor = groupBox1.BackColor = appColors.lightNavy2;
            btnSaveLumper.BackColor = appColors.lightLightGray;

            // Sets the maximum and minimum size to the current size, so the window cannot be
            // resized; removing the border also removes the caption bar.
            MaximumSize = MinimumSize = Size;
            FormBorderStyle = FormBorderStyle.None;
            lblLoadInfo.Left = this.Width / 2 - lblLoadInfo.Width / 2;

            foreach (Label lbl in this.Controls.OfType<Label>())
            {
                lbl.ForeColor = appColors.lightLightGrayText;
            }

            foreach (RadioButton rb in groupBox1.Controls.OfType<RadioButton>())
            {
                rb.ForeColor = appColors.lightLightGrayText;
            }

            groupBox1.ForeColor = appColors.lightLightGrayText;
            // The expense date defaults to yesterday and is read back as text when the driver
            // expense is built.
            dtpLumperDate.Value = DateTime.Today.AddDays(-1);
        }

        private void txtLumperAmount_Leave(object sender, EventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(txtLumperAmount.Text))
            {
                txtLumperAmount.Text = format.moneyFormat_to_display(txtLumperAmount.Text);
                // The box shows display formatting, so it is converted back to the database money
                // format before parsing. The Helper field is updated as well as the local field,
                // so later readers of Helper see the edited amount.
                Helper.add_Lumper_Amount = double.Parse(format.moneyFormat_to_db(txtLumperAmount.Text));
                addLumperAmount = Helper.add_Lumper_Amount;
                totalLumperAmount = originalLumperAmount + addLumperAmount;
            }
        }

        private void txtLumperRefund_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLumperRefund.Text))
            {
                txtLumperRefund.Text = format.moneyFormat_to_display(txtLumperRefund.Text);
            }
        }

        private void txtLumperBrokerInAndOut_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLumperBrokerInAndOut.Text))
            {
                txtLumperBrokerInAndOut.Text = format.moneyFormat_to_display(txtLumperBrokerInAndOut.Text);
            }
        }

        /// <summary>
        /// Only one branch runs, chosen by the checked radio button. With no button checked, or
        /// with a zero driver refund or broker amount, nothing is written, yet the form still turns
        /// green and closes.
        /// </summary>
        private void btnSaveLumper_Click(object sender, EventArgs e)
        {
            string loadNumber = LumperLoadNumber;
            string driverNumber = LumperDriverNumber;
            string officeNumber = "1007";
            string chartOfAccNumber = "266";
            // The button is disabled at once so a second click cannot start another save while
            // this one runs or waits.
            btnSaveLumper.Enabled = false;

            try
            {
                if (radioButtonDriverPaid.Checked)
                {
                    double lumperRefund;
                    double.TryParse(format.moneyFormat_to_db(txtLumperRefund.Text), out lumperRefund);
                    double lumperAmount;
                    double.TryParse(format.moneyFormat_to_db(txtLumperAmount.Text), out lumperAmount);

                    // TryParse leaves 0 when the text does not parse, so an empty or invalid
                    // refund skips every write in this branch.
                    if (lumperRefund > 0)
                    {
                        // Sets the load's lumper to the new total and adds the refund to what the
                        // driver has already been credited.
                        postLumper.Add("UPDATE tblLoads1 SET LoadLumper = @LoadLumper," +
                            "LoadDriverPaidLumper = LoadDriverPaidLumper + @LumperRefund WHERE LoadID = @LoadID");

                        // Caps the driver-paid amount at LoadLumper. For example, LoadLumper 225
                        // and a prior driver-paid 200 plus a refund of 50 gives 250, which is cut
                        // back to 225.
                        postLumper.Add("UPDATE tblLoads1 SET LoadDriverPaidLumper = CASE WHEN LoadDriverPaidLumper > LoadLumper THEN LoadLumper ELSE LoadDriverPaidLumper END WHERE LoadID = @LoadID");

                        string refundAmount = format.moneyFormat_to_display(lumperRefund.ToString());
                        string totalAmount = format.moneyFormat_to_display(lumperAmount.ToString());

                        string note = "Driver paid a Lumper Fee of " + totalAmount + " of which " + refundAmount + " is refundable for Load # " + loadNumber;

                        string submitNotePost = "INSERT IGNORE INTO tblNotes (NoteID,NoteText,LoadNumber,MC_Number,dateSubmitted," +
                            "Other_ID,Dept,submittedBy) VALUES(NULL,@NoteText,@LoadNumber,@MC_Number,@dateSubmitted,@Other_ID,@Dept,@submittedBy)";

                        postLumper.Add(submitNotePost);

                        List<string> lumperParams = new List<string>() { "@LoadLumper", "@LumperRefund", "@LoadID", "@NoteText", "@LoadNumber", "@MC_Number",
                                                                         "@dateSubmitted", "@Other_ID", "@Dept", "@submittedBy" };
                        // Values match lumperParams by position, so both lists must keep the same
                        // order and length.
                        List<object> lumperVals = new List<object>() { totalLumperAmount, format.moneyFormat_to_db(lumperRefund.ToString()), loadID, note, loadNumber, Helper.carrier.Item1,
                                                                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), driverNumber, officeNumber, time.getUserName() };

                        /* INSERT INTO DRIVERS EXPENSE TABLE*/
                        var driverExpense = new expensesDriver()
                        {

                            ExpTitle = "Lumper Refund Load " + loadNumber,
                            ExpCode = chartOfAccNumber,
                            ExpAmount = 0,
                            ExpRefundableAmount = lumperRefund,
                            ExpVendor = Helper.carrier.Item4.compThisName,
                            ExpVendorAddress = Helper.carrier.Item4.compAddressFull,
                            ExpOwner = driverNumber,
                            ExpOwnerDepartment = officeNumber,
                            expStartDate = DateTime.Parse(dtpLumperDate.Text),
                            isExpenseForAllDrivers = false
                        };

                        string qryExp = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,ChartOfAccNumber,submittedDateTime,submittedBy) " +
                                                           "VALUES(@EntryID, @DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@ChartOfAccNumber,@submittedDateTime,@submittedBy)";

                        List<string> params1 = "@EntryID,@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@ChartOfAccNumber,@submittedDateTime,@submittedBy".
                                 Split(',').ToList();

                        // Fourteen values in the same order as params1; SettleDocNameString is
                        // passed as null and the expense amount is 0, so only the refundable
                        // amount is recorded.
                        List<object> vals = new List<object>() { driverExpense.expID_toDB, driverExpense.ExpOwner, driverExpense.expStartDate_toDB, driverExpense.ExpTitle,
                                                                 driverExpense.ExpAmount, driverExpense.ExpRefundableAmount, driverExpense.ExpVendor, driverExpense.ExpVendorAddress,
                                                                 Helper.carrier.Item1, driverExpense.expKey_toDB, null, driverExpense.ExpCode_toDB, DateTime.Now,time.getUserName() };
                        

                        // The expense row is written before the load update and note batch, in a
                        // separate call.
                        updateData.update_with_Parameters(qryExp, params1, vals);

                        /* INSERT INTO DRIVERS EXPENSE TABLE*/

                        /* UPDATE LUMPER LABEL AND NOTES*/

                        updateData.update_with_Parameters(string.Join(";", postLumper), lumperParams, lumperVals);

                        /* UPDATE LUMPER LABEL AND NOTES*/
                        lblLoadInfo.Text = "Driver Refund Processed";
                    }
                }
                else if (radioButtonCarrierPaid.Checked)
                {
                    // When the carrier paid, only the load's lumper total changes; no note or
                    // expense is written.
                    string qryCarrier = "UPDATE tblLoads1 SET LoadLumper = @LoadLumper WHERE LoadID = @LoadID";
                    updateData.update_with_Parameters(qryCarrier, new List<string>() { "@LoadLumper", "@LoadID" }, new List<object>() { totalLumperAmount, loadID });

                    lblLoadInfo.Text = "Lumper Amount Processed";
                }
                else if (radioButtonBrokerPaid.Checked)
                {
                    double brokerPaidFullAmount;
                    // An unparsable broker amount becomes 0, which skips the update below.
                    brokerPaidFullAmount = double.TryParse(format.moneyFormat_to_db(txtLumperBrokerInAndOut.Text), out double val) ? val : 0;

                    if (brokerPaidFullAmount != 0)
                    {
                        string qryBrokerUpdateLoad = "UPDATE tblLoads1 SET LoadLumper = @LoadLumper,LoadBrokerPaidLumper = LoadBrokerPaidLumper + @BrokerPaidLumper" +
                            " WHERE LoadID = @LoadID";

                        // Caps the broker-paid amount at LoadLumper in the same way as the driver
                        // branch, after the amount has been added.
                        string qryBrokerUpdateLoadCheck = "UPDATE tblLoads1 SET LoadBrokerPaidLumper = CASE WHEN LoadBrokerPaidLumper > LoadLumper THEN LoadLumper ELSE LoadBrokerPaidLumper END WHERE LoadID = @LoadID";

                        string qryBroker = qryBrokerUpdateLoad + ";" + qryBrokerUpdateLoadCheck;

                        updateData.update_with_Parameters(qryBroker, new List<string>() { "@LoadLumper", "@BrokerPaidLumper", "@LoadID" },
                            new List<object>() { totalLumperAmount, format.moneyFormat_to_db(brokerPaidFullAmount.ToString()), loadID });

                        lblLoadInfo.Text = "Lumper Amount Processed";
                    }
                }

                // Green signals that the save finished without an exception, even if no branch
                // wrote anything.
                this.BackColor = groupBox1.BackColor = Color.LightGreen;

                BackgroundWorker backgroundWorker = new BackgroundWorker();

                backgroundWorker.DoWork += (s, ee) =>
                {
                    Thread.Sleep(2500);
                };
                backgroundWorker.RunWorkerCompleted += (s, ee) =>
                {


                }; ;

                //Start Background worker
                backgroundWorker.RunWorkerAsync();

                //Use a while loop to check if backgroundWorker is still running, if yes, continue doing other things
                while (backgroundWorker.IsBusy)
                {
                    // The worker only sleeps for 2.5 seconds; pumping messages here keeps the form
                    // repainting, so the green colour and status label stay visible until the form
                    // closes.
                    Application.DoEvents();
                }

                lblLoadInfo.Text = "";

            }
            catch (Exception ex)
            {
                // Any exception from the parsing or the database calls ends up here; the form then
                // closes without the green confirmation.
                BusinessLogic.messages.showAlert.msg_Info("The lumper entry could not be saved.\n\n" + ex.Message, "LUMPER NOT SAVED");
            }
            finally
            {
                // Closing in finally means the user cannot correct the input and retry in this
                // form; it must be opened again.
                Close();
            }


        }

        /// <summary>
        /// Runs on every tick of the Windows Forms timer, whose interval defaults to 100 ms here,
        /// so visibility and text changes track the user's choices almost at once.
        /// </summary>
        private void timerLumper_Tick(object sender, EventArgs e)
        {
            // Save is offered when a refund or broker amount is positive and any payer is chosen;
            // otherwise only a carrier-paid choice allows saving.
            if (double.Parse(format.moneyFormat_to_db(txtLumperRefund.Text)) > 0 ||
                double.Parse(format.moneyFormat_to_db(txtLumperBrokerInAndOut.Text)) > 0)
            {
                if (radioButtonDriverPaid.Checked || radioButtonBrokerPaid.Checked || radioButtonCarrierPaid.Checked)
                {
                    btnSaveLumper.Visible = true;
                }
                else
                {
                    btnSaveLumper.Visible = false;
                }
            }
            else
            {
                if (radioButtonCarrierPaid.Checked)
                {
                    btnSaveLumper.Visible = true;
                }
                else
                {
                    btnSaveLumper.Visible = false;
                }
            }

            if (radioButtonBrokerPaid.Checked)
            {
                label3.Visible = txtLumperBrokerInAndOut.Visible = true;
                label2.Visible = txtLumperRefund.Visible = false;
                txtLumperRefund.Text = "";
                // Re-copied on every tick, so the broker field always mirrors the lumper amount
                // while Broker Paid is selected, which also meets the positive-amount check above
                // whenever that amount is positive.
                txtLumperBrokerInAndOut.Text = txtLumperAmount.Text;
            }
            else if (radioButtonDriverPaid.Checked)
            {
                label3.Visible = txtLumperBrokerInAndOut.Visible = false;
                label2.Visible = txtLumperRefund.Visible = true;
                // Switching to Driver Paid empties the broker field, so a leftover broker amount
                // cannot enable saving.
                txtLumperBrokerInAndOut.Text = "";

            }
            else
            {
                // With no payer chosen, both amount fields are cleared and hidden, which leaves
                // the save button hidden.
                txtLumperRefund.Text = "";
                txtLumperBrokerInAndOut.Text = "";
                label3.Visible = txtLumperBrokerInAndOut.Visible = false;
                label2.Visible = txtLumperRefund.Visible = false;
            }
        }
    }
}
