using System.Drawing;
using System.Windows.Forms;
using static ELNEBEX.UI.layoutPut;

namespace ELNEBEX.UI
{
    public partial class frmSetupDepts
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelDrivers, panelDispatchers, panelTrucks, panelTrailers, panelOwners;
        private RadioButton radioButtonDrivers, radioButtonDispatchers, radioButtonTrucks, radioButtonTrailers, radioButtonOwners, radioButtonStaff;
        private GroupBox groupBox5, groupBoxUserLoginSetup;
        private Button btnDriverSaveData, btnDispatcherSaveData, btnTruckSaveData, btnTrailerSaveData, btnOwnerSaveData;
        private CheckBox checkBoxUserLocked;
        private ComboBox cmbDriverPayPlan, cmbDispatcherPayPlan, cmbDispatcher_UserLevel2, cmbTruckOwner, cmbTrailerOwner, cmbTrailerType;
        private MaskedTextBox mtxtDriverStart, mtxtDriverLast, mtxtDispatcherStart, mtxtDispatcherLast, mtxtTruckStart, mtxtTruckLast, mtxtTrailerStart, mtxtTrailerLast, mtxtOwnerStart, mtxtOwnerLast;
        private Label label40, label83, label87, label123, label156, label193, labelTruckOwnerIDGet, labelTrailerOwnerIDGet;
        private Label lblDriverNewNotice, lblDriverID, lblDriverActiveInActive, lblDriverFullName, lblDriverFullAddress;
        private Label lblDispatcherNewNotice, lblDispatcherActiveInActive, lblDispatcherFullAddress;
        private Label lblTruckNewNotice, lblTruckActiveInActive, lblTruckOwner, lblTrailerNewNotice, lblTrailerActiveInActive, lblTrailerOwner;
        private Label lblOwnerNewNotice, lblOwnerActiveInActive, lblOwnerFullName, lblOwnerFullAddress;
        private TextBox textBox1, textBox2;
        private TextBox txtDriverNumber, txtDriverFirstName, txtDriverLastName, txtDriverAddress, txtDriverCity, txtDriverState, txtDriverZip, txtDriverCellPhone1, txtDriverCellPhone2, txtDriverEmail1;
        private TextBox txtDriverDispatchPercent, txtDriverPercent, txtDriverLoadedRate, txtDriverEmptyRate, txtDriverFreeEmptyMiles;
        private TextBox txtDispatcherNumber, txtDispatcherFirstName, txtDispatcherLastName, txtDispatcherAddress, txtDispatcherCity, txtDispatcherState, txtDispatcherZip, txtDispatcherCellPhone1, txtDispatcherCellPhone2;
        private TextBox txtDispatcherEmail1, txtDispatcherEmail2, txtDispatcherPercent, txtDispatcherSalary, txtDispatcherHourlyRate, txtDispatcher_Username2, txtDispatcher_Password2;
        private TextBox txtTruckNumber, txtTruckVIN, txtTruckYear, txtTruckMake, txtTruckModel, txtTruckPlate, txtTruckState, txtTruckTireSize, txtTruckTireCount;
        private TextBox txtTrailerNumber, txtTrailerVIN, txtTrailerYear, txtTrailerMake, txtTrailerModel, txtTrailerPlate, txtTrailerState, txtTrailerTireSize, txtTrailerTireCount;
        private TextBox txtOwnerNumber, txtOwnerFirstName, txtOwnerLastName, txtOwnerAddress, txtOwnerCity, txtOwnerState, txtOwnerZip, txtOwnerCellPhone1, txtOwnerCellPhone2, txtOwnerEmail1, txtOwnerEmail2;

        /// <summary>
        /// One row of a section: a caption on the left and its input box on the right. Row i sits
        /// at y = 40 + 26 i.
        /// </summary>
        private static T Row<T>(Control parent, int i, string caption, T c, string name, int w = 280) where T : Control
        {
            Put(parent, new Label(), "", 10, 43 + 26 * i, 130, 20, caption);
            return Put(parent, c, name, 145, 40 + 26 * i, w, 23);
        }

        /// <summary>
        /// The five sections (drivers, dispatchers or staff, trucks, trailers, owners) are panels of the
        /// same size; Load stacks them at one spot and the radio buttons below bring one to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.groupBoxUserLoginSetup = Put(this, new GroupBox(), nameof(groupBoxUserLoginSetup), 148, 333, 282, 125, "User Login Setup");
            this.groupBoxUserLoginSetup.Visible = false;
            foreach (var (y, caption) in new[] { (23, "User Name:"), (49, "Password:"), (75, "User Level:") }) Put(this.groupBoxUserLoginSetup, new Label(), "", 6, y, 90, 20, caption);
            this.txtDispatcher_Username2 = Put(this.groupBoxUserLoginSetup, new TextBox(), nameof(txtDispatcher_Username2), 100, 20, 175, 23);
            this.txtDispatcher_Password2 = Put(this.groupBoxUserLoginSetup, new TextBox(), nameof(txtDispatcher_Password2), 100, 46, 175, 23);
            this.cmbDispatcher_UserLevel2 = Put(this.groupBoxUserLoginSetup, new ComboBox(), nameof(cmbDispatcher_UserLevel2), 100, 72, 175, 23);
            this.checkBoxUserLocked = Put(this.groupBoxUserLoginSetup, new CheckBox(), nameof(checkBoxUserLocked), 100, 98, 175, 22, "Locked");

            // Drivers
            this.panelDrivers = Put(this, new Panel(), nameof(panelDrivers), 3, 3, 440, 630);
            this.lblDriverID = Put(this.panelDrivers, new Label(), nameof(lblDriverID), 10, 10, 60, 20);
            this.lblDriverNewNotice = Put(this.panelDrivers, new Label(), nameof(lblDriverNewNotice), 145, 10, 150, 20, "New Driver");
            this.lblDriverActiveInActive = Put(this.panelDrivers, new Label(), nameof(lblDriverActiveInActive), 360, 10, 70, 20);
            this.txtDriverNumber = Row(this.panelDrivers, 0, "Driver Number:", new TextBox(), nameof(txtDriverNumber));
            this.txtDriverFirstName = Row(this.panelDrivers, 1, "First Name:", new TextBox(), nameof(txtDriverFirstName));
            this.txtDriverLastName = Row(this.panelDrivers, 2, "Last Name:", new TextBox(), nameof(txtDriverLastName));
            this.txtDriverAddress = Row(this.panelDrivers, 3, "Address:", new TextBox(), nameof(txtDriverAddress));
            this.txtDriverCity = Row(this.panelDrivers, 4, "City:", new TextBox(), nameof(txtDriverCity));
            this.txtDriverState = Row(this.panelDrivers, 5, "State:", new TextBox(), nameof(txtDriverState), 60);
            this.txtDriverZip = Row(this.panelDrivers, 6, "Zip:", new TextBox(), nameof(txtDriverZip), 100);
            this.txtDriverCellPhone1 = Row(this.panelDrivers, 7, "Cell Phone:", new TextBox(), nameof(txtDriverCellPhone1));
            this.txtDriverCellPhone2 = Row(this.panelDrivers, 8, "Home Phone:", new TextBox(), nameof(txtDriverCellPhone2));
            this.txtDriverEmail1 = Row(this.panelDrivers, 9, "Email:", new TextBox(), nameof(txtDriverEmail1));
            this.cmbDriverPayPlan = Row(this.panelDrivers, 10, "Pay Plan:", new ComboBox(), nameof(cmbDriverPayPlan), 120);
            this.cmbDriverPayPlan.Items.AddRange(new object[] { "Percent", "Mileage" });
            this.cmbDriverPayPlan.Text = "Percent";
            this.txtDriverDispatchPercent = Row(this.panelDrivers, 11, "Dispatch %:", new TextBox(), nameof(txtDriverDispatchPercent), 120);
            this.txtDriverPercent = Row(this.panelDrivers, 12, "Driver Pay %:", new TextBox(), nameof(txtDriverPercent), 120);
            this.txtDriverLoadedRate = Row(this.panelDrivers, 13, "Loaded Mile Rate:", new TextBox(), nameof(txtDriverLoadedRate), 120);
            this.txtDriverEmptyRate = Row(this.panelDrivers, 14, "Empty Mile Rate:", new TextBox(), nameof(txtDriverEmptyRate), 120);
            this.txtDriverFreeEmptyMiles = Row(this.panelDrivers, 15, "Free Empty Miles:", new TextBox(), nameof(txtDriverFreeEmptyMiles), 120);
            this.lblDriverFullName = Put(this.panelDrivers, new Label(), nameof(lblDriverFullName), 145, 460, 280, 20);
            this.lblDriverFullAddress = Put(this.panelDrivers, new Label(), nameof(lblDriverFullAddress), 145, 480, 280, 32);
            this.mtxtDriverStart = Row(this.panelDrivers, 18, "Start Date:", new MaskedTextBox("00/00/0000"), nameof(mtxtDriverStart), 120);
            this.label40 = Put(this.panelDrivers, new Label(), nameof(label40), 10, 543, 130, 20, "End Date:");
            this.mtxtDriverLast = Put(this.panelDrivers, new MaskedTextBox("00/00/0000"), nameof(mtxtDriverLast), 145, 540, 120, 23);
            this.btnDriverSaveData = Put(this.panelDrivers, new Button(), nameof(btnDriverSaveData), 145, 580, 280, 32, "Save Driver Data");
            this.btnDriverSaveData.Click += this.btnDriverSaveData_Click;

            // Dispatchers and staff
            this.panelDispatchers = Put(this, new Panel(), nameof(panelDispatchers), 3, 3, 440, 630);
            this.lblDispatcherNewNotice = Put(this.panelDispatchers, new Label(), nameof(lblDispatcherNewNotice), 145, 10, 150, 20, "New Dispatcher");
            this.lblDispatcherActiveInActive = Put(this.panelDispatchers, new Label(), nameof(lblDispatcherActiveInActive), 360, 10, 70, 20);
            this.label87 = Put(this.panelDispatchers, new Label(), nameof(label87), 10, 43, 130, 20, "Dispatcher Number:");
            this.txtDispatcherNumber = Put(this.panelDispatchers, new TextBox(), nameof(txtDispatcherNumber), 145, 40, 280, 23);
            this.txtDispatcherFirstName = Row(this.panelDispatchers, 1, "First Name:", new TextBox(), nameof(txtDispatcherFirstName));
            this.txtDispatcherLastName = Row(this.panelDispatchers, 2, "Last Name:", new TextBox(), nameof(txtDispatcherLastName));
            this.txtDispatcherAddress = Row(this.panelDispatchers, 3, "Address:", new TextBox(), nameof(txtDispatcherAddress));
            this.txtDispatcherCity = Row(this.panelDispatchers, 4, "City:", new TextBox(), nameof(txtDispatcherCity));
            this.txtDispatcherState = Row(this.panelDispatchers, 5, "State:", new TextBox(), nameof(txtDispatcherState), 60);
            this.txtDispatcherZip = Row(this.panelDispatchers, 6, "Zip:", new TextBox(), nameof(txtDispatcherZip), 100);
            this.txtDispatcherCellPhone1 = Row(this.panelDispatchers, 7, "Cell Phone:", new TextBox(), nameof(txtDispatcherCellPhone1));
            this.txtDispatcherCellPhone2 = Row(this.panelDispatchers, 8, "Phone 2:", new TextBox(), nameof(txtDispatcherCellPhone2));
            this.txtDispatcherEmail1 = Row(this.panelDispatchers, 9, "Email:", new TextBox(), nameof(txtDispatcherEmail1));
            this.txtDispatcherEmail2 = Row(this.panelDispatchers, 10, "Work Email:", new TextBox(), nameof(txtDispatcherEmail2));
            this.groupBox5 = Put(this.panelDispatchers, new GroupBox(), nameof(groupBox5), 10, 330, 420, 125, "Dispatcher Pay Plan");
            foreach (var (y, caption) in new[] { (23, "Pay Plan:"), (49, "Pay %:"), (75, "Salary:"), (101, "Hourly Rate:") }) Put(this.groupBox5, new Label(), "", 10, y, 120, 20, caption);
            this.cmbDispatcherPayPlan = Put(this.groupBox5, new ComboBox(), nameof(cmbDispatcherPayPlan), 135, 20, 150, 23);
            this.txtDispatcherPercent = Put(this.groupBox5, new TextBox(), nameof(txtDispatcherPercent), 135, 46, 150, 23);
            this.txtDispatcherSalary = Put(this.groupBox5, new TextBox(), nameof(txtDispatcherSalary), 135, 72, 150, 23);
            this.txtDispatcherHourlyRate = Put(this.groupBox5, new TextBox(), nameof(txtDispatcherHourlyRate), 135, 98, 150, 23);
            this.lblDispatcherFullAddress = Put(this.panelDispatchers, new Label(), nameof(lblDispatcherFullAddress), 145, 462, 280, 40);
            this.mtxtDispatcherStart = Row(this.panelDispatchers, 18, "Start Date:", new MaskedTextBox("00/00/0000"), nameof(mtxtDispatcherStart), 120);
            this.label156 = Put(this.panelDispatchers, new Label(), nameof(label156), 10, 543, 130, 20, "End Date:");
            this.mtxtDispatcherLast = Put(this.panelDispatchers, new MaskedTextBox("00/00/0000"), nameof(mtxtDispatcherLast), 145, 540, 120, 23);
            this.btnDispatcherSaveData = Put(this.panelDispatchers, new Button(), nameof(btnDispatcherSaveData), 145, 580, 280, 32, "Save Dispatcher Data");
            this.btnDispatcherSaveData.Click += this.btnDispatcherSaveData_Click;

            // Trucks
            this.panelTrucks = Put(this, new Panel(), nameof(panelTrucks), 3, 3, 440, 630);
            this.lblTruckNewNotice = Put(this.panelTrucks, new Label(), nameof(lblTruckNewNotice), 145, 10, 150, 20, "New Truck");
            this.lblTruckActiveInActive = Put(this.panelTrucks, new Label(), nameof(lblTruckActiveInActive), 360, 10, 70, 20);
            this.txtTruckNumber = Row(this.panelTrucks, 0, "Truck Number:", new TextBox(), nameof(txtTruckNumber));
            this.txtTruckVIN = Row(this.panelTrucks, 1, "VIN:", new TextBox(), nameof(txtTruckVIN));
            this.txtTruckYear = Row(this.panelTrucks, 2, "Year:", new TextBox(), nameof(txtTruckYear), 60);
            this.txtTruckMake = Row(this.panelTrucks, 3, "Make:", new TextBox(), nameof(txtTruckMake));
            this.txtTruckModel = Row(this.panelTrucks, 4, "Model:", new TextBox(), nameof(txtTruckModel));
            this.txtTruckPlate = Row(this.panelTrucks, 5, "Plate:", new TextBox(), nameof(txtTruckPlate), 120);
            this.txtTruckState = Row(this.panelTrucks, 6, "Plate State:", new TextBox(), nameof(txtTruckState), 60);
            this.txtTruckTireSize = Row(this.panelTrucks, 7, "Tire Size:", new TextBox(), nameof(txtTruckTireSize), 120);
            this.txtTruckTireCount = Row(this.panelTrucks, 8, "Tire Count:", new TextBox(), nameof(txtTruckTireCount), 60);
            this.cmbTruckOwner = Row(this.panelTrucks, 9, "Owner:", new ComboBox(), nameof(cmbTruckOwner));
            this.labelTruckOwnerIDGet = Put(this.panelTrucks, new Label(), nameof(labelTruckOwnerIDGet), 10, 300, 120, 20);
            this.labelTruckOwnerIDGet.Visible = false;
            this.lblTruckOwner = Put(this.panelTrucks, new Label(), nameof(lblTruckOwner), 145, 300, 280, 70);
            this.mtxtTruckStart = Row(this.panelTrucks, 18, "Start Date:", new MaskedTextBox("00/00/0000"), nameof(mtxtTruckStart), 120);
            this.label193 = Put(this.panelTrucks, new Label(), nameof(label193), 10, 543, 130, 20, "End Date:");
            this.mtxtTruckLast = Put(this.panelTrucks, new MaskedTextBox("00/00/0000"), nameof(mtxtTruckLast), 145, 540, 120, 23);
            this.btnTruckSaveData = Put(this.panelTrucks, new Button(), nameof(btnTruckSaveData), 145, 580, 280, 32, "Save Truck Data");
            this.btnTruckSaveData.Click += this.btnTruckSaveData_Click;

            // Trailers
            this.panelTrailers = Put(this, new Panel(), nameof(panelTrailers), 3, 3, 440, 630);
            this.lblTrailerNewNotice = Put(this.panelTrailers, new Label(), nameof(lblTrailerNewNotice), 145, 10, 150, 20, "New Trailer");
            this.lblTrailerActiveInActive = Put(this.panelTrailers, new Label(), nameof(lblTrailerActiveInActive), 360, 10, 70, 20);
            this.txtTrailerNumber = Row(this.panelTrailers, 0, "Trailer Number:", new TextBox(), nameof(txtTrailerNumber));
            this.txtTrailerVIN = Row(this.panelTrailers, 1, "VIN:", new TextBox(), nameof(txtTrailerVIN));
            this.txtTrailerYear = Row(this.panelTrailers, 2, "Year:", new TextBox(), nameof(txtTrailerYear), 60);
            this.txtTrailerMake = Row(this.panelTrailers, 3, "Make:", new TextBox(), nameof(txtTrailerMake));
            this.txtTrailerModel = Row(this.panelTrailers, 4, "Model:", new TextBox(), nameof(txtTrailerModel));
            this.cmbTrailerType = Row(this.panelTrailers, 5, "Trailer Type:", new ComboBox(), nameof(cmbTrailerType), 160);
            this.cmbTrailerType.Items.AddRange(new object[] { "DRY VAN", "FLAT BED", "REEFER", "TANKER", "OTHER" });
            this.txtTrailerPlate = Row(this.panelTrailers, 6, "Plate:", new TextBox(), nameof(txtTrailerPlate), 120);
            this.txtTrailerState = Row(this.panelTrailers, 7, "Plate State:", new TextBox(), nameof(txtTrailerState), 60);
            this.txtTrailerTireSize = Row(this.panelTrailers, 8, "Tire Size:", new TextBox(), nameof(txtTrailerTireSize), 120);
            this.txtTrailerTireCount = Row(this.panelTrailers, 9, "Tire Count:", new TextBox(), nameof(txtTrailerTireCount), 60);
            this.cmbTrailerOwner = Row(this.panelTrailers, 10, "Owner:", new ComboBox(), nameof(cmbTrailerOwner));
            this.labelTrailerOwnerIDGet = Put(this.panelTrailers, new Label(), nameof(labelTrailerOwnerIDGet), 10, 326, 120, 20);
            this.labelTrailerOwnerIDGet.Visible = false;
            this.lblTrailerOwner = Put(this.panelTrailers, new Label(), nameof(lblTrailerOwner), 145, 326, 280, 70);
            this.mtxtTrailerStart = Row(this.panelTrailers, 18, "Start Date:", new MaskedTextBox("00/00/0000"), nameof(mtxtTrailerStart), 120);
            this.label123 = Put(this.panelTrailers, new Label(), nameof(label123), 10, 543, 130, 20, "End Date:");
            this.mtxtTrailerLast = Put(this.panelTrailers, new MaskedTextBox("00/00/0000"), nameof(mtxtTrailerLast), 145, 540, 120, 23);
            this.btnTrailerSaveData = Put(this.panelTrailers, new Button(), nameof(btnTrailerSaveData), 145, 580, 280, 32, "Save Trailer Data");
            this.btnTrailerSaveData.Click += this.btnTrailerSaveData_Click;

            // Owners
            this.panelOwners = Put(this, new Panel(), nameof(panelOwners), 3, 3, 440, 630);
            this.lblOwnerNewNotice = Put(this.panelOwners, new Label(), nameof(lblOwnerNewNotice), 145, 10, 150, 20, "New Owner");
            this.lblOwnerActiveInActive = Put(this.panelOwners, new Label(), nameof(lblOwnerActiveInActive), 360, 10, 70, 20);
            this.txtOwnerNumber = Row(this.panelOwners, 0, "Owner Number:", new TextBox(), nameof(txtOwnerNumber));
            this.txtOwnerFirstName = Row(this.panelOwners, 1, "First Name:", new TextBox(), nameof(txtOwnerFirstName));
            this.txtOwnerLastName = Row(this.panelOwners, 2, "Last Name:", new TextBox(), nameof(txtOwnerLastName));
            this.txtOwnerAddress = Row(this.panelOwners, 3, "Address:", new TextBox(), nameof(txtOwnerAddress));
            this.txtOwnerCity = Row(this.panelOwners, 4, "City:", new TextBox(), nameof(txtOwnerCity));
            this.txtOwnerState = Row(this.panelOwners, 5, "State:", new TextBox(), nameof(txtOwnerState), 60);
            this.txtOwnerZip = Row(this.panelOwners, 6, "Zip:", new TextBox(), nameof(txtOwnerZip), 100);
            this.txtOwnerCellPhone1 = Row(this.panelOwners, 7, "Cell Phone:", new TextBox(), nameof(txtOwnerCellPhone1));
            this.txtOwnerCellPhone2 = Row(this.panelOwners, 8, "Phone 2:", new TextBox(), nameof(txtOwnerCellPhone2));
            this.txtOwnerEmail1 = Row(this.panelOwners, 9, "Email:", new TextBox(), nameof(txtOwnerEmail1));
            this.txtOwnerEmail2 = Row(this.panelOwners, 10, "Work Email:", new TextBox(), nameof(txtOwnerEmail2));
            this.lblOwnerFullName = Put(this.panelOwners, new Label(), nameof(lblOwnerFullName), 145, 330, 280, 20);
            this.lblOwnerFullAddress = Put(this.panelOwners, new Label(), nameof(lblOwnerFullAddress), 145, 350, 280, 40);
            this.mtxtOwnerStart = Row(this.panelOwners, 18, "Start Date:", new MaskedTextBox("00/00/0000"), nameof(mtxtOwnerStart), 120);
            this.label83 = Put(this.panelOwners, new Label(), nameof(label83), 10, 543, 130, 20, "End Date:");
            this.mtxtOwnerLast = Put(this.panelOwners, new MaskedTextBox("00/00/0000"), nameof(mtxtOwnerLast), 145, 540, 120, 23);
            this.btnOwnerSaveData = Put(this.panelOwners, new Button(), nameof(btnOwnerSaveData), 145, 580, 280, 32, "Save Owner Data");
            this.btnOwnerSaveData.Click += this.btnOwnerSaveData_Click;

            // Section picker under the panels; textBox2 and textBox1 hold an optional "x,y" and
            // "width,height" for the panels and stay hidden.
            this.radioButtonDrivers = Put(this, new RadioButton(), nameof(radioButtonDrivers), 3, 640, 68, 24, "Drivers");
            this.radioButtonDispatchers = Put(this, new RadioButton(), nameof(radioButtonDispatchers), 71, 640, 92, 24, "Dispatchers");
            this.radioButtonTrucks = Put(this, new RadioButton(), nameof(radioButtonTrucks), 163, 640, 66, 24, "Trucks");
            this.radioButtonTrailers = Put(this, new RadioButton(), nameof(radioButtonTrailers), 229, 640, 70, 24, "Trailers");
            this.radioButtonOwners = Put(this, new RadioButton(), nameof(radioButtonOwners), 299, 640, 70, 24, "Owners");
            this.radioButtonStaff = Put(this, new RadioButton(), nameof(radioButtonStaff), 369, 640, 70, 24, "Staff");
            this.textBox2 = Put(this, new TextBox(), nameof(textBox2), 3, 666, 100, 23);
            this.textBox1 = Put(this, new TextBox(), nameof(textBox1), 106, 666, 100, 23);
            this.textBox1.Visible = this.textBox2.Visible = false;

            this.ClientSize = new Size(450, 682);
            this.Name = "frmSetupDepts";
            this.Text = "frmSetupDepts";
            this.Load += this.frmSetupDepts_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
