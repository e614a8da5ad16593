/*
 * Saves one service entry for a single truck or trailer as a row in tblTruckMaintenance. Callers
 * set the three static fields before creating the form, because the constructor reads them once to
 * fill the header labels. Save checks the numeric fields, inserts the row through Dapper, clears
 * the stored document path and closes the form. Cancel closes it without writing anything.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Enters one maintenance record for the truck or trailer chosen in frmSafety. frmSafety sets
    /// the unit number, its kind and the maintenance document already stored for it.
    /// </summary>
    public partial class frmMaintenanceInput : Form
    {
        public static string newVehicleMaintenanceDocument = "";
        public static string newVehicleMaintenanceNumber = "";
        public static string newVehicleMaintenanceIsTruckOrTrailer = "";

        public frmMaintenanceInput()
        {
            InitializeComponent();
            // Shows, for example, "Truck# 42" when the kind is "Truck" and the number is "42".
            lblUnit.Text = $"{newVehicleMaintenanceIsTruckOrTrailer}# {newVehicleMaintenanceNumber}";
            // Only the file name is shown; a path that no longer exists shows "None".
            lblDocument.Text = "Document: " + (File.Exists(newVehicleMaintenanceDocument) ? Path.GetFileName(newVehicleMaintenanceDocument) : "None");
            // The next service date defaults to 90 days after today, and the user can change it.
            dtpNextServiceDate.Value = DateTime.Today.AddDays(90);
        }

        private void btnSaveMaintenance_Click(object sender, EventArgs e)
        {
            // Commas are stripped from both numbers, and "$" from the amount, so "12,500" parses
            // as 12500 and "$1,250.00" as 1250. Description, service center and city may be left
            // empty.
            if (!double.TryParse(txtOdometer.Text.Replace(",", ""), out double odometer) || !double.TryParse(txtAmountPaid.Text.Replace("$", "").Replace(",", ""), out double amountPaid)
                || string.IsNullOrWhiteSpace(cmbTypeOfService.Text))
            {
                showAlert.msg_Info("Please enter the odometer, the type of service and the amount paid", "MAINTENANCE RECORD INCOMPLETE");
                return;
            }

            // A kind that does not start with "truck" after lowercasing, including an empty one,
            // is booked under 1004.
            string dept = newVehicleMaintenanceIsTruckOrTrailer.ToLower().StartsWith("truck") ? "1003" : "1004";
            using (var conn = new MySqlConnection(Helper.ConnectionString))
            {
                // Dates are sent as yyyy-MM-dd strings, and Document is null when the file is
                // gone. If the insert throws, the document path stays set and the form stays open.
                conn.Execute("INSERT INTO tblTruckMaintenance (Date,Truck_Number,Odometer,Type_of_Service,Maintenance_Description,Service_Center,City_State,Next_Service_Date,Document,MC_Number,submissionDate,submittedBy,Amount_Paid,Dept,ChartOfAccNumber) " +
                    "VALUES(@Date,@Truck_Number,@Odometer,@Type_of_Service,@Maintenance_Description,@Service_Center,@City_State,@Next_Service_Date,@Document,@MC_Number,@submissionDate,@submittedBy,@Amount_Paid,@Dept,@ChartOfAccNumber)",
                    new
                    {
                        Date = dtpServiceDate.Value.ToString("yyyy-MM-dd"),
                        Truck_Number = newVehicleMaintenanceNumber,
                        Odometer = odometer,
                        Type_of_Service = cmbTypeOfService.Text.Trim(),
                        Maintenance_Description = txtDescription.Text.Trim(),
                        Service_Center = txtServiceCenter.Text.Trim(),
                        City_State = txtCityState.Text.Trim(),
                        Next_Service_Date = dtpNextServiceDate.Value.ToString("yyyy-MM-dd"),
                        Document = File.Exists(newVehicleMaintenanceDocument) ? Path.GetFileName(newVehicleMaintenanceDocument) : null,
                        MC_Number = Helper.carrier.Item1,
                        submissionDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        submittedBy = time.getUserName(),
                        Amount_Paid = amountPaid,
                        Dept = dept,
                        ChartOfAccNumber = Helper.getChartOfAccountNumber("Truck Care Maintenance", "EXPENSES")
                    });
            }
            // This runs only after a successful insert, so the next form shows "None" unless the
            // caller sets a path again.
            newVehicleMaintenanceDocument = "";
            showAlert.msg_Info($"The maintenance record for {lblUnit.Text} was saved", "MAINTENANCE RECORD SAVED");
            Close();
        }

        private void btnCancelMaintenance_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
