using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmQuickSetup : Form
    {
        private void InitializeQuickSetupAndBrokerTabs()
        {
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyAdditionalEmails)).BeginInit();
            this.groupBox30.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.panelCancelMessage.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxBrokerPacket.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.groupBoxPasswordAdmin.SuspendLayout();
            this.groupBoxPasswordAdminAllOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStaffUserNames)).BeginInit();
            this.tabPageEmailSettings.SuspendLayout();
            this.groupBox41.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.groupBoxEmailCredentialsSetup.SuspendLayout();
            this.groupBoxEmailSetups.SuspendLayout();
            this.groupBox40.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPageSettlementSettings.SuspendLayout();
            this.panel_ID_Decoder.SuspendLayout();
            this.panelCurrentList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentList)).BeginInit();
            this.SuspendLayout();
            //
            // tabControlQuickSetup
            //
            this.tabControlQuickSetup.Appearance = TabAppearance.Buttons;
            this.tabControlQuickSetup.Controls.Add(this.tabPageQuickDispatcher);
            this.tabControlQuickSetup.Controls.Add(this.tabPageQuickDriver);
            this.tabControlQuickSetup.Controls.Add(this.tabPageQuickTruck);
            this.tabControlQuickSetup.Controls.Add(this.tabPageQuickTrailer);
            this.tabControlQuickSetup.Controls.Add(this.tabPageQuickBroker);
            this.tabControlQuickSetup.Font = new Font("Calibri", 10F);
            this.tabControlQuickSetup.ItemSize = new Size(120, 23);
            this.tabControlQuickSetup.Location = new Point(0, 498);
            this.tabControlQuickSetup.Name = "tabControlQuickSetup";
            this.tabControlQuickSetup.SelectedIndex = 0;
            this.tabControlQuickSetup.Size = new Size(514, 240);
            this.tabControlQuickSetup.SizeMode = TabSizeMode.FillToRight;
            this.tabControlQuickSetup.TabIndex = 0;
            //
            // tabPageQuickDispatcher
            //
            this.tabPageQuickDispatcher.Controls.Add(this.cmbDispatcher_UserLevel);
            this.tabPageQuickDispatcher.Controls.Add(this.label31);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_Password);
            this.tabPageQuickDispatcher.Controls.Add(this.label30);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_Username);
            this.tabPageQuickDispatcher.Controls.Add(this.label24);
            this.tabPageQuickDispatcher.Controls.Add(this.label26);
            this.tabPageQuickDispatcher.Controls.Add(this.btnDispatcherSave);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_Phone);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_Last_Name);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_First_Name);
            this.tabPageQuickDispatcher.Controls.Add(this.txtDispatcher_Number);
            this.tabPageQuickDispatcher.Controls.Add(this.label4);
            this.tabPageQuickDispatcher.Controls.Add(this.label3);
            this.tabPageQuickDispatcher.Controls.Add(this.label2);
            this.tabPageQuickDispatcher.Controls.Add(this.label1);
            this.tabPageQuickDispatcher.Location = new Point(4, 27);
            this.tabPageQuickDispatcher.Name = "tabPageQuickDispatcher";
            this.tabPageQuickDispatcher.Padding = new Padding(3);
            this.tabPageQuickDispatcher.Size = new Size(506, 209);
            this.tabPageQuickDispatcher.TabIndex = 1;
            this.tabPageQuickDispatcher.Text = "New Dispatcher   ";
            this.tabPageQuickDispatcher.UseVisualStyleBackColor = true;
            //
            // cmbDispatcher_UserLevel
            //
            this.cmbDispatcher_UserLevel.BackColor = Color.LightSkyBlue;
            this.cmbDispatcher_UserLevel.FormattingEnabled = true;
            this.cmbDispatcher_UserLevel.Location = new Point(146, 176);
            this.cmbDispatcher_UserLevel.Name = "cmbDispatcher_UserLevel";
            this.cmbDispatcher_UserLevel.Size = new Size(173, 23);
            this.cmbDispatcher_UserLevel.TabIndex = 7;
            this.cmbDispatcher_UserLevel.SelectedIndexChanged += new System.EventHandler(this.cmbDispatcher_UserLevel_SelectedIndexChanged);
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Location = new Point(11, 177);
            this.label31.Name = "label31";
            this.label31.Size = new Size(70, 17);
            this.label31.TabIndex = 21;
            this.label31.Text = "User Level:";
            //
            // txtDispatcher_Password
            //
            this.txtDispatcher_Password.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_Password.Location = new Point(321, 146);
            this.txtDispatcher_Password.Name = "txtDispatcher_Password";
            this.txtDispatcher_Password.Size = new Size(179, 24);
            this.txtDispatcher_Password.TabIndex = 6;
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Location = new Point(249, 146);
            this.label30.Name = "label30";
            this.label30.Size = new Size(65, 17);
            this.label30.TabIndex = 19;
            this.label30.Text = "Password:";
            //
            // txtDispatcher_Username
            //
            this.txtDispatcher_Username.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_Username.Location = new Point(146, 143);
            this.txtDispatcher_Username.Name = "txtDispatcher_Username";
            this.txtDispatcher_Username.Size = new Size(97, 24);
            this.txtDispatcher_Username.TabIndex = 5;
            this.txtDispatcher_Username.Leave += new System.EventHandler(this.txtDispatcher_Username_Leave);
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new Point(11, 143);
            this.label24.Name = "label24";
            this.label24.Size = new Size(103, 17);
            this.label24.TabIndex = 17;
            this.label24.Text = "Login Username:";
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label26.Location = new Point(183, 3);
            this.label26.Name = "label26";
            this.label26.Size = new Size(117, 18);
            this.label26.TabIndex = 16;
            this.label26.Text = "Dispatcher/Staff";
            //
            // btnDispatcherSave
            //
            this.btnDispatcherSave.Font = new Font("Calibri", 10F);
            this.btnDispatcherSave.Location = new Point(354, 174);
            this.btnDispatcherSave.Name = "btnDispatcherSave";
            this.btnDispatcherSave.Size = new Size(146, 27);
            this.btnDispatcherSave.TabIndex = 8;
            this.btnDispatcherSave.Text = "Save New Dispatcher";
            this.btnDispatcherSave.UseVisualStyleBackColor = true;
            this.btnDispatcherSave.Click += new System.EventHandler(this.btnDispatcherSave_Click);
            //
            // txtDispatcher_Phone
            //
            this.txtDispatcher_Phone.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_Phone.Location = new Point(146, 112);
            this.txtDispatcher_Phone.Name = "txtDispatcher_Phone";
            this.txtDispatcher_Phone.Size = new Size(97, 24);
            this.txtDispatcher_Phone.TabIndex = 4;
            //
            // txtDispatcher_Last_Name
            //
            this.txtDispatcher_Last_Name.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_Last_Name.CharacterCasing = CharacterCasing.Upper;
            this.txtDispatcher_Last_Name.Location = new Point(146, 83);
            this.txtDispatcher_Last_Name.Name = "txtDispatcher_Last_Name";
            this.txtDispatcher_Last_Name.Size = new Size(354, 24);
            this.txtDispatcher_Last_Name.TabIndex = 3;
            //
            // txtDispatcher_First_Name
            //
            this.txtDispatcher_First_Name.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_First_Name.CharacterCasing = CharacterCasing.Upper;
            this.txtDispatcher_First_Name.Location = new Point(146, 54);
            this.txtDispatcher_First_Name.Name = "txtDispatcher_First_Name";
            this.txtDispatcher_First_Name.Size = new Size(354, 24);
            this.txtDispatcher_First_Name.TabIndex = 2;
            //
            // txtDispatcher_Number
            //
            this.txtDispatcher_Number.BackColor = Color.LightSkyBlue;
            this.txtDispatcher_Number.CharacterCasing = CharacterCasing.Upper;
            this.txtDispatcher_Number.Location = new Point(146, 26);
            this.txtDispatcher_Number.Name = "txtDispatcher_Number";
            this.txtDispatcher_Number.Size = new Size(97, 24);
            this.txtDispatcher_Number.TabIndex = 1;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(11, 112);
            this.label4.Name = "label4";
            this.label4.Size = new Size(96, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Phone Number:";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 83);
            this.label3.Name = "label3";
            this.label3.Size = new Size(72, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Last Name:";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(11, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "First Name:";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 26);
            this.label1.Name = "label1";
            this.label1.Size = new Size(125, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dispatcher Number: ";
            //
            // tabPageQuickDriver
            //
            this.tabPageQuickDriver.Controls.Add(this.label27);
            this.tabPageQuickDriver.Controls.Add(this.btnDriverSave);
            this.tabPageQuickDriver.Controls.Add(this.txtDriver_Phone);
            this.tabPageQuickDriver.Controls.Add(this.txtDriver_Last_Name);
            this.tabPageQuickDriver.Controls.Add(this.txtDriver_First_Name);
            this.tabPageQuickDriver.Controls.Add(this.txtDriver_Number);
            this.tabPageQuickDriver.Controls.Add(this.label5);
            this.tabPageQuickDriver.Controls.Add(this.label6);
            this.tabPageQuickDriver.Controls.Add(this.label7);
            this.tabPageQuickDriver.Controls.Add(this.label8);
            this.tabPageQuickDriver.Location = new Point(4, 27);
            this.tabPageQuickDriver.Name = "tabPageQuickDriver";
            this.tabPageQuickDriver.Padding = new Padding(3);
            this.tabPageQuickDriver.Size = new Size(506, 209);
            this.tabPageQuickDriver.TabIndex = 2;
            this.tabPageQuickDriver.Text = "New Driver   ";
            this.tabPageQuickDriver.UseVisualStyleBackColor = true;
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label27.Location = new Point(183, 3);
            this.label27.Name = "label27";
            this.label27.Size = new Size(47, 18);
            this.label27.TabIndex = 17;
            this.label27.Text = "Driver";
            //
            // btnDriverSave
            //
            this.btnDriverSave.Font = new Font("Calibri", 10F);
            this.btnDriverSave.Location = new Point(290, 133);
            this.btnDriverSave.Name = "btnDriverSave";
            this.btnDriverSave.Size = new Size(146, 27);
            this.btnDriverSave.TabIndex = 5;
            this.btnDriverSave.Text = "Save New Driver";
            this.btnDriverSave.UseVisualStyleBackColor = true;
            this.btnDriverSave.Click += new System.EventHandler(this.btnDriverSave_Click);
            //
            // txtDriver_Phone
            //
            this.txtDriver_Phone.BackColor = Color.LightSkyBlue;
            this.txtDriver_Phone.Location = new Point(187, 134);
            this.txtDriver_Phone.Name = "txtDriver_Phone";
            this.txtDriver_Phone.Size = new Size(97, 24);
            this.txtDriver_Phone.TabIndex = 4;
            //
            // txtDriver_Last_Name
            //
            this.txtDriver_Last_Name.BackColor = Color.LightSkyBlue;
            this.txtDriver_Last_Name.CharacterCasing = CharacterCasing.Upper;
            this.txtDriver_Last_Name.Location = new Point(187, 105);
            this.txtDriver_Last_Name.Name = "txtDriver_Last_Name";
            this.txtDriver_Last_Name.Size = new Size(249, 24);
            this.txtDriver_Last_Name.TabIndex = 3;
            //
            // txtDriver_First_Name
            //
            this.txtDriver_First_Name.BackColor = Color.LightSkyBlue;
            this.txtDriver_First_Name.CharacterCasing = CharacterCasing.Upper;
            this.txtDriver_First_Name.Location = new Point(187, 76);
            this.txtDriver_First_Name.Name = "txtDriver_First_Name";
            this.txtDriver_First_Name.Size = new Size(249, 24);
            this.txtDriver_First_Name.TabIndex = 2;
            //
            // txtDriver_Number
            //
            this.txtDriver_Number.BackColor = Color.LightSkyBlue;
            this.txtDriver_Number.CharacterCasing = CharacterCasing.Upper;
            this.txtDriver_Number.Location = new Point(187, 48);
            this.txtDriver_Number.Name = "txtDriver_Number";
            this.txtDriver_Number.Size = new Size(97, 24);
            this.txtDriver_Number.TabIndex = 1;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(77, 134);
            this.label5.Name = "label5";
            this.label5.Size = new Size(96, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Phone Number:";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(77, 105);
            this.label6.Name = "label6";
            this.label6.Size = new Size(72, 17);
            this.label6.TabIndex = 3;
            this.label6.Text = "Last Name:";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(77, 76);
            this.label7.Name = "label7";
            this.label7.Size = new Size(73, 17);
            this.label7.TabIndex = 4;
            this.label7.Text = "First Name:";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new Point(77, 48);
            this.label8.Name = "label8";
            this.label8.Size = new Size(99, 17);
            this.label8.TabIndex = 5;
            this.label8.Text = "Driver Number: ";
            //
            // tabPageQuickTruck
            //
            this.tabPageQuickTruck.Controls.Add(this.label28);
            this.tabPageQuickTruck.Controls.Add(this.btnTruckSave);
            this.tabPageQuickTruck.Controls.Add(this.txtTruck_Year);
            this.tabPageQuickTruck.Controls.Add(this.txtTruck_Model);
            this.tabPageQuickTruck.Controls.Add(this.txtTruck_Make);
            this.tabPageQuickTruck.Controls.Add(this.txtTruck_Number);
            this.tabPageQuickTruck.Controls.Add(this.label9);
            this.tabPageQuickTruck.Controls.Add(this.label10);
            this.tabPageQuickTruck.Controls.Add(this.label11);
            this.tabPageQuickTruck.Controls.Add(this.label12);
            this.tabPageQuickTruck.Location = new Point(4, 27);
            this.tabPageQuickTruck.Name = "tabPageQuickTruck";
            this.tabPageQuickTruck.Padding = new Padding(3);
            this.tabPageQuickTruck.Size = new Size(506, 209);
            this.tabPageQuickTruck.TabIndex = 3;
            this.tabPageQuickTruck.Text = "New Truck   ";
            this.tabPageQuickTruck.UseVisualStyleBackColor = true;
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label28.Location = new Point(183, 3);
            this.label28.Name = "label28";
            this.label28.Size = new Size(43, 18);
            this.label28.TabIndex = 17;
            this.label28.Text = "Truck";
            //
            // btnTruckSave
            //
            this.btnTruckSave.Font = new Font("Calibri", 10F);
            this.btnTruckSave.Location = new Point(290, 133);
            this.btnTruckSave.Name = "btnTruckSave";
            this.btnTruckSave.Size = new Size(146, 27);
            this.btnTruckSave.TabIndex = 5;
            this.btnTruckSave.Text = "Save New Truck";
            this.btnTruckSave.UseVisualStyleBackColor = true;
            this.btnTruckSave.Click += new System.EventHandler(this.btnTruckSave_Click);
            //
            // txtTruck_Year
            //
            this.txtTruck_Year.BackColor = Color.LightSkyBlue;
            this.txtTruck_Year.Location = new Point(187, 134);
            this.txtTruck_Year.Name = "txtTruck_Year";
            this.txtTruck_Year.Size = new Size(97, 24);
            this.txtTruck_Year.TabIndex = 4;
            //
            // txtTruck_Model
            //
            this.txtTruck_Model.BackColor = Color.LightSkyBlue;
            this.txtTruck_Model.CharacterCasing = CharacterCasing.Upper;
            this.txtTruck_Model.Location = new Point(187, 105);
            this.txtTruck_Model.Name = "txtTruck_Model";
            this.txtTruck_Model.Size = new Size(249, 24);
            this.txtTruck_Model.TabIndex = 3;
            //
            // txtTruck_Make
            //
            this.txtTruck_Make.BackColor = Color.LightSkyBlue;
            this.txtTruck_Make.CharacterCasing = CharacterCasing.Upper;
            this.txtTruck_Make.Location = new Point(187, 76);
            this.txtTruck_Make.Name = "txtTruck_Make";
            this.txtTruck_Make.Size = new Size(249, 24);
            this.txtTruck_Make.TabIndex = 2;
            //
            // txtTruck_Number
            //
            this.txtTruck_Number.BackColor = Color.LightSkyBlue;
            this.txtTruck_Number.CharacterCasing = CharacterCasing.Upper;
            this.txtTruck_Number.Location = new Point(187, 48);
            this.txtTruck_Number.Name = "txtTruck_Number";
            this.txtTruck_Number.Size = new Size(97, 24);
            this.txtTruck_Number.TabIndex = 1;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new Point(90, 134);
            this.label9.Name = "label9";
            this.label9.Size = new Size(37, 17);
            this.label9.TabIndex = 2;
            this.label9.Text = "Year:";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(90, 105);
            this.label10.Name = "label10";
            this.label10.Size = new Size(48, 17);
            this.label10.TabIndex = 3;
            this.label10.Text = "Model:";
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new Point(90, 76);
            this.label11.Name = "label11";
            this.label11.Size = new Size(44, 17);
            this.label11.TabIndex = 4;
            this.label11.Text = "Make:";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new Point(90, 48);
            this.label12.Name = "label12";
            this.label12.Size = new Size(49, 17);
            this.label12.TabIndex = 5;
            this.label12.Text = "Truck#:";
            //
            // tabPageQuickTrailer
            //
            this.tabPageQuickTrailer.Controls.Add(this.label29);
            this.tabPageQuickTrailer.Controls.Add(this.btnTrailerSave);
            this.tabPageQuickTrailer.Controls.Add(this.txtTrailer_Year);
            this.tabPageQuickTrailer.Controls.Add(this.txtTrailer_Model);
            this.tabPageQuickTrailer.Controls.Add(this.txtTrailer_Make);
            this.tabPageQuickTrailer.Controls.Add(this.txtTrailer_Number);
            this.tabPageQuickTrailer.Controls.Add(this.label13);
            this.tabPageQuickTrailer.Controls.Add(this.label14);
            this.tabPageQuickTrailer.Controls.Add(this.label15);
            this.tabPageQuickTrailer.Controls.Add(this.label16);
            this.tabPageQuickTrailer.Location = new Point(4, 27);
            this.tabPageQuickTrailer.Name = "tabPageQuickTrailer";
            this.tabPageQuickTrailer.Padding = new Padding(3);
            this.tabPageQuickTrailer.Size = new Size(506, 209);
            this.tabPageQuickTrailer.TabIndex = 4;
            this.tabPageQuickTrailer.Text = "New Trailer";
            this.tabPageQuickTrailer.UseVisualStyleBackColor = true;
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label29.Location = new Point(183, 3);
            this.label29.Name = "label29";
            this.label29.Size = new Size(49, 18);
            this.label29.TabIndex = 19;
            this.label29.Text = "Trailer";
            //
            // btnTrailerSave
            //
            this.btnTrailerSave.Font = new Font("Calibri", 10F);
            this.btnTrailerSave.Location = new Point(290, 133);
            this.btnTrailerSave.Name = "btnTrailerSave";
            this.btnTrailerSave.Size = new Size(146, 27);
            this.btnTrailerSave.TabIndex = 5;
            this.btnTrailerSave.Text = "Save New Trailer";
            this.btnTrailerSave.UseVisualStyleBackColor = true;
            this.btnTrailerSave.Click += new System.EventHandler(this.btnTrailerSave_Click);
            //
            // txtTrailer_Year
            //
            this.txtTrailer_Year.BackColor = Color.LightSkyBlue;
            this.txtTrailer_Year.Location = new Point(187, 134);
            this.txtTrailer_Year.Name = "txtTrailer_Year";
            this.txtTrailer_Year.Size = new Size(97, 24);
            this.txtTrailer_Year.TabIndex = 4;
            //
            // txtTrailer_Model
            //
            this.txtTrailer_Model.BackColor = Color.LightSkyBlue;
            this.txtTrailer_Model.CharacterCasing = CharacterCasing.Upper;
            this.txtTrailer_Model.Location = new Point(187, 105);
            this.txtTrailer_Model.Name = "txtTrailer_Model";
            this.txtTrailer_Model.Size = new Size(249, 24);
            this.txtTrailer_Model.TabIndex = 3;
            //
            // txtTrailer_Make
            //
            this.txtTrailer_Make.BackColor = Color.LightSkyBlue;
            this.txtTrailer_Make.CharacterCasing = CharacterCasing.Upper;
            this.txtTrailer_Make.Location = new Point(187, 76);
            this.txtTrailer_Make.Name = "txtTrailer_Make";
            this.txtTrailer_Make.Size = new Size(249, 24);
            this.txtTrailer_Make.TabIndex = 2;
            //
            // txtTrailer_Number
            //
            this.txtTrailer_Number.BackColor = Color.LightSkyBlue;
            this.txtTrailer_Number.CharacterCasing = CharacterCasing.Upper;
            this.txtTrailer_Number.Location = new Point(187, 48);
            this.txtTrailer_Number.Name = "txtTrailer_Number";
            this.txtTrailer_Number.Size = new Size(97, 24);
            this.txtTrailer_Number.TabIndex = 1;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new Point(90, 134);
            this.label13.Name = "label13";
            this.label13.Size = new Size(37, 17);
            this.label13.TabIndex = 10;
            this.label13.Text = "Year:";
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new Point(90, 105);
            this.label14.Name = "label14";
            this.label14.Size = new Size(48, 17);
            this.label14.TabIndex = 11;
            this.label14.Text = "Model:";
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new Point(90, 76);
            this.label15.Name = "label15";
            this.label15.Size = new Size(44, 17);
            this.label15.TabIndex = 12;
            this.label15.Text = "Make:";
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new Point(90, 48);
            this.label16.Name = "label16";
            this.label16.Size = new Size(58, 17);
            this.label16.TabIndex = 13;
            this.label16.Text = "Trailer#: ";
            //
            // tabPageQuickBroker
            //
            this.tabPageQuickBroker.Controls.Add(this.label23);
            this.tabPageQuickBroker.Controls.Add(this.checkBoxBrokerNewAddress);
            this.tabPageQuickBroker.Controls.Add(this.label25);
            this.tabPageQuickBroker.Controls.Add(this.btnBrokerSave);
            this.tabPageQuickBroker.Controls.Add(this.txtBrokerEmail_For_Invoices);
            this.tabPageQuickBroker.Controls.Add(this.label22);
            this.tabPageQuickBroker.Controls.Add(this.txtBrokerZip);
            this.tabPageQuickBroker.Controls.Add(this.label21);
            this.tabPageQuickBroker.Controls.Add(this.txtBrokerState);
            this.tabPageQuickBroker.Controls.Add(this.txtBrokerCity);
            this.tabPageQuickBroker.Controls.Add(this.txtBrokerAddress);
            this.tabPageQuickBroker.Controls.Add(this.txtBroker_Name);
            this.tabPageQuickBroker.Controls.Add(this.label17);
            this.tabPageQuickBroker.Controls.Add(this.label18);
            this.tabPageQuickBroker.Controls.Add(this.label19);
            this.tabPageQuickBroker.Controls.Add(this.label20);
            this.tabPageQuickBroker.Location = new Point(4, 27);
            this.tabPageQuickBroker.Name = "tabPageQuickBroker";
            this.tabPageQuickBroker.Padding = new Padding(3);
            this.tabPageQuickBroker.Size = new Size(506, 209);
            this.tabPageQuickBroker.TabIndex = 0;
            this.tabPageQuickBroker.Text = "New Broker   ";
            this.tabPageQuickBroker.UseVisualStyleBackColor = true;
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label23.Location = new Point(6, 3);
            this.label23.Name = "label23";
            this.label23.Size = new Size(128, 18);
            this.label23.TabIndex = 5;
            this.label23.Text = "Bulk Processing ...";
            this.label23.Visible = false;
            //
            // checkBoxBrokerNewAddress
            //
            this.checkBoxBrokerNewAddress.AutoSize = true;
            this.checkBoxBrokerNewAddress.Location = new Point(276, 3);
            this.checkBoxBrokerNewAddress.Name = "checkBoxBrokerNewAddress";
            this.checkBoxBrokerNewAddress.Size = new Size(173, 21);
            this.checkBoxBrokerNewAddress.TabIndex = 9;
            this.checkBoxBrokerNewAddress.Text = "Click here for new address";
            this.checkBoxBrokerNewAddress.UseVisualStyleBackColor = true;
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label25.Location = new Point(154, 3);
            this.label25.Name = "label25";
            this.label25.Size = new Size(51, 18);
            this.label25.TabIndex = 15;
            this.label25.Text = "Broker";
            //
            // btnBrokerSave
            //
            this.btnBrokerSave.Font = new Font("Calibri", 10F);
            this.btnBrokerSave.Location = new Point(335, 175);
            this.btnBrokerSave.Name = "btnBrokerSave";
            this.btnBrokerSave.Size = new Size(132, 27);
            this.btnBrokerSave.TabIndex = 7;
            this.btnBrokerSave.Text = "Save New Broker";
            this.btnBrokerSave.UseVisualStyleBackColor = true;
            this.btnBrokerSave.Click += new System.EventHandler(this.btnBrokerSave_Click);
            //
            // txtBrokerEmail_For_Invoices
            //
            this.txtBrokerEmail_For_Invoices.BackColor = Color.LightSkyBlue;
            this.txtBrokerEmail_For_Invoices.Location = new Point(158, 144);
            this.txtBrokerEmail_For_Invoices.Name = "txtBrokerEmail_For_Invoices";
            this.txtBrokerEmail_For_Invoices.Size = new Size(309, 24);
            this.txtBrokerEmail_For_Invoices.TabIndex = 6;
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Location = new Point(19, 144);
            this.label22.Name = "label22";
            this.label22.Size = new Size(129, 17);
            this.label22.TabIndex = 12;
            this.label22.Text = "Invoice Email Address";
            //
            // txtBrokerZip
            //
            this.txtBrokerZip.BackColor = Color.LightSkyBlue;
            this.txtBrokerZip.Location = new Point(395, 113);
            this.txtBrokerZip.Name = "txtBrokerZip";
            this.txtBrokerZip.Size = new Size(72, 24);
            this.txtBrokerZip.TabIndex = 5;
            this.txtBrokerZip.Leave += new System.EventHandler(this.txtBrokerZip_Leave);
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new Point(361, 116);
            this.label21.Name = "label21";
            this.label21.Size = new Size(25, 17);
            this.label21.TabIndex = 10;
            this.label21.Text = "Zip";
            //
            // txtBrokerState
            //
            this.txtBrokerState.BackColor = Color.LightSkyBlue;
            this.txtBrokerState.CharacterCasing = CharacterCasing.Upper;
            this.txtBrokerState.Location = new Point(158, 113);
            this.txtBrokerState.Name = "txtBrokerState";
            this.txtBrokerState.Size = new Size(72, 24);
            this.txtBrokerState.TabIndex = 4;
            //
            // txtBrokerCity
            //
            this.txtBrokerCity.BackColor = Color.LightSkyBlue;
            this.txtBrokerCity.CharacterCasing = CharacterCasing.Upper;
            this.txtBrokerCity.Location = new Point(158, 84);
            this.txtBrokerCity.Name = "txtBrokerCity";
            this.txtBrokerCity.Size = new Size(309, 24);
            this.txtBrokerCity.TabIndex = 3;
            //
            // txtBrokerAddress
            //
            this.txtBrokerAddress.BackColor = Color.LightSkyBlue;
            this.txtBrokerAddress.CharacterCasing = CharacterCasing.Upper;
            this.txtBrokerAddress.Location = new Point(158, 55);
            this.txtBrokerAddress.Name = "txtBrokerAddress";
            this.txtBrokerAddress.Size = new Size(309, 24);
            this.txtBrokerAddress.TabIndex = 2;
            //
            // txtBroker_Name
            //
            this.txtBroker_Name.BackColor = Color.LightSkyBlue;
            this.txtBroker_Name.CharacterCasing = CharacterCasing.Upper;
            this.txtBroker_Name.Location = new Point(158, 27);
            this.txtBroker_Name.Name = "txtBroker_Name";
            this.txtBroker_Name.Size = new Size(309, 24);
            this.txtBroker_Name.TabIndex = 1;
            this.txtBroker_Name.Leave += new System.EventHandler(this.txtBroker_Name_Leave);
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new Point(19, 113);
            this.label17.Name = "label17";
            this.label17.Size = new Size(38, 17);
            this.label17.TabIndex = 2;
            this.label17.Text = "State";
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new Point(19, 84);
            this.label18.Name = "label18";
            this.label18.Size = new Size(29, 17);
            this.label18.TabIndex = 3;
            this.label18.Text = "City";
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new Point(19, 55);
            this.label19.Name = "label19";
            this.label19.Size = new Size(88, 17);
            this.label19.TabIndex = 4;
            this.label19.Text = "Street/PO Box";
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new Point(19, 30);
            this.label20.Name = "label20";
            this.label20.Size = new Size(87, 17);
            this.label20.TabIndex = 5;
            this.label20.Text = "Broker Name:";
            //
            // btnTemplateUpload
            //
            this.btnTemplateUpload.Font = new Font("Calibri", 10F);
            this.btnTemplateUpload.Location = new Point(193, 48);
            this.btnTemplateUpload.Name = "btnTemplateUpload";
            this.btnTemplateUpload.Size = new Size(166, 27);
            this.btnTemplateUpload.TabIndex = 2;
            this.btnTemplateUpload.Text = "Upload Excel With Data";
            this.btnTemplateUpload.UseVisualStyleBackColor = true;
            this.btnTemplateUpload.Click += new System.EventHandler(this.btnTemplateUpload_Click);
            //
            // btnTemplateDownload
            //
            this.btnTemplateDownload.Font = new Font("Calibri", 10F);
            this.btnTemplateDownload.Location = new Point(4, 48);
            this.btnTemplateDownload.Name = "btnTemplateDownload";
            this.btnTemplateDownload.Size = new Size(186, 27);
            this.btnTemplateDownload.TabIndex = 3;
            this.btnTemplateDownload.Text = "Download Excel Template";
            this.btnTemplateDownload.UseVisualStyleBackColor = true;
            this.btnTemplateDownload.Click += new System.EventHandler(this.btnTemplateDownload_Click);
            //
            // cmbTemplateSelect
            //
            this.cmbTemplateSelect.Font = new Font("Calibri", 10F);
            this.cmbTemplateSelect.FormattingEnabled = true;
            this.cmbTemplateSelect.Items.AddRange(new object[] {
            "---Select Option---",
            "Dispatchers",
            "Drivers",
            "Owners",
            "Trailers",
            "Trucks"});
            this.cmbTemplateSelect.Location = new Point(5, 21);
            this.cmbTemplateSelect.Name = "cmbTemplateSelect";
            this.cmbTemplateSelect.Size = new Size(354, 23);
            this.cmbTemplateSelect.TabIndex = 4;
            this.cmbTemplateSelect.Text = "---Select Option---";
            //
            // btnGetFullSetupScreen
            //
            this.btnGetFullSetupScreen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGetFullSetupScreen.Font = new Font("Calibri", 10F);
            this.btnGetFullSetupScreen.Location = new Point(1215, 694);
            this.btnGetFullSetupScreen.Name = "btnGetFullSetupScreen";
            this.btnGetFullSetupScreen.Size = new Size(144, 53);
            this.btnGetFullSetupScreen.TabIndex = 15;
            this.btnGetFullSetupScreen.Text = "Go To\r\nFull Setup Screen";
            this.btnGetFullSetupScreen.UseVisualStyleBackColor = true;
            this.btnGetFullSetupScreen.Click += new System.EventHandler(this.btnGetFullSetupScreen_Click);
            //
            // groupBox1
            //
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.btnTemplateDownload);
            this.groupBox1.Controls.Add(this.cmbTemplateSelect);
            this.groupBox1.Controls.Add(this.btnTemplateUpload);
            this.groupBox1.FlatStyle = FlatStyle.Popup;
            this.groupBox1.Font = new Font("Franklin Gothic Heavy", 10F);
            this.groupBox1.Location = new Point(11, 666);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(363, 77);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bulk Processing...";
            //
            // tabControlFullSetup
            //
            this.tabControlFullSetup.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tabControlFullSetup.Appearance = TabAppearance.Buttons;
            this.tabControlFullSetup.Controls.Add(this.tabPageBrokers);
            this.tabControlFullSetup.Controls.Add(this.tabPageDrivers);
            this.tabControlFullSetup.Controls.Add(this.tabPageDispatchers);
            this.tabControlFullSetup.Controls.Add(this.tabPageTrucks);
            this.tabControlFullSetup.Controls.Add(this.tabPageTrailers);
            this.tabControlFullSetup.Controls.Add(this.tabPageOwners);
            this.tabControlFullSetup.Controls.Add(this.tabPageFactoringCompany);
            this.tabControlFullSetup.Controls.Add(this.tabPageBank);
            this.tabControlFullSetup.Controls.Add(this.tabPageCompany);
            this.tabControlFullSetup.Controls.Add(this.tabPageSettings);
            this.tabControlFullSetup.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.tabControlFullSetup.ItemSize = new Size(150, 35);
            this.tabControlFullSetup.Location = new Point(12, 24);
            this.tabControlFullSetup.Multiline = true;
            this.tabControlFullSetup.Name = "tabControlFullSetup";
            this.tabControlFullSetup.SelectedIndex = 0;
            this.tabControlFullSetup.Size = new Size(1346, 644);
            this.tabControlFullSetup.SizeMode = TabSizeMode.Fixed;
            this.tabControlFullSetup.TabIndex = 16;
            this.tabControlFullSetup.Selecting += new TabControlCancelEventHandler(this.tabControlFullSetup_Selecting);
            this.tabControlFullSetup.Selected += new TabControlEventHandler(this.tabControlFullSetup_Selected);
            this.tabControlFullSetup.Click += new System.EventHandler(this.tabControlFullSetup_Click);
            //
            // tabPageBrokers
            //
            this.tabPageBrokers.Controls.Add(this.buttonDoNotFactorSetup);
            this.tabPageBrokers.Controls.Add(this.radioButtonSearchDOT);
            this.tabPageBrokers.Controls.Add(this.radioButtonSearchMC);
            this.tabPageBrokers.Controls.Add(this.radioButtonSearchName);
            this.tabPageBrokers.Controls.Add(this.buttonBrokerSaveData);
            this.tabPageBrokers.Controls.Add(this.dataGridView1);
            this.tabPageBrokers.Controls.Add(this.richTextBox4);
            this.tabPageBrokers.Controls.Add(this.label50);
            this.tabPageBrokers.Controls.Add(this.txtBrokerInvoiceE_MailingAddress);
            this.tabPageBrokers.Controls.Add(this.txtBrokerInvoiceMailingAddress);
            this.tabPageBrokers.Controls.Add(this.label49);
            this.tabPageBrokers.Controls.Add(this.label48);
            this.tabPageBrokers.Controls.Add(this.dgvBrokerSearchResults);
            this.tabPageBrokers.Controls.Add(this.webBrowserCompanySearchResults);
            this.tabPageBrokers.Controls.Add(this.dgvCompanyCrashes);
            this.tabPageBrokers.Controls.Add(this.lblAddressInfo);
            this.tabPageBrokers.Controls.Add(this.lblCompanySearchResults);
            this.tabPageBrokers.Controls.Add(this.dgvCompanyInspections);
            this.tabPageBrokers.Controls.Add(this.dgvCompanySelectedData);
            this.tabPageBrokers.Controls.Add(this.dgvCompanySearchResults);
            this.tabPageBrokers.Controls.Add(this.label46);
            this.tabPageBrokers.Controls.Add(this.btnCompanyBrokerSave);
            this.tabPageBrokers.Controls.Add(this.btnUrlForHTMLTable);
            this.tabPageBrokers.Controls.Add(this.txtUrlForHTMLTable);
            this.tabPageBrokers.Location = new Point(4, 77);
            this.tabPageBrokers.Name = "tabPageBrokers";
            this.tabPageBrokers.Padding = new Padding(3);
            this.tabPageBrokers.Size = new Size(1338, 563);
            this.tabPageBrokers.TabIndex = 0;
            this.tabPageBrokers.Text = "Brokers   ";
            this.tabPageBrokers.UseVisualStyleBackColor = true;
            //
            // buttonDoNotFactorSetup
            //
            this.buttonDoNotFactorSetup.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonDoNotFactorSetup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonDoNotFactorSetup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDoNotFactorSetup.Location = new System.Drawing.Point(629, 7);
            this.buttonDoNotFactorSetup.Name = "buttonDoNotFactorSetup";
            this.buttonDoNotFactorSetup.Size = new System.Drawing.Size(117, 36);
            this.buttonDoNotFactorSetup.TabIndex = 539;
            this.buttonDoNotFactorSetup.Text = "Do Not Factor";
            this.buttonDoNotFactorSetup.UseVisualStyleBackColor = false;
            this.buttonDoNotFactorSetup.Click += new System.EventHandler(this.buttonDoNotFactorSetup_Click);
            //
            // radioButtonSearchDOT
            //
            this.radioButtonSearchDOT.AutoSize = true;
            this.radioButtonSearchDOT.Location = new System.Drawing.Point(599, 94);
            this.radioButtonSearchDOT.Name = "radioButtonSearchDOT";
            this.radioButtonSearchDOT.Size = new System.Drawing.Size(51, 21);
            this.radioButtonSearchDOT.TabIndex = 538;
            this.radioButtonSearchDOT.Text = "DOT";
            this.radioButtonSearchDOT.UseVisualStyleBackColor = true;
            //
            // radioButtonSearchMC
            //
            this.radioButtonSearchMC.AutoSize = true;
            this.radioButtonSearchMC.Location = new System.Drawing.Point(537, 94);
            this.radioButtonSearchMC.Name = "radioButtonSearchMC";
            this.radioButtonSearchMC.Size = new System.Drawing.Size(45, 21);
            this.radioButtonSearchMC.TabIndex = 537;
            this.radioButtonSearchMC.Text = "MC";
            this.radioButtonSearchMC.UseVisualStyleBackColor = true;
            //
            // radioButtonSearchName
            //
            this.radioButtonSearchName.AutoSize = true;
            this.radioButtonSearchName.Checked = true;
            this.radioButtonSearchName.Location = new System.Drawing.Point(457, 94);
            this.radioButtonSearchName.Name = "radioButtonSearchName";
            this.radioButtonSearchName.Size = new System.Drawing.Size(60, 21);
            this.radioButtonSearchName.TabIndex = 536;
            this.radioButtonSearchName.TabStop = true;
            this.radioButtonSearchName.Text = "Name";
            this.radioButtonSearchName.UseVisualStyleBackColor = true;
            //
            // buttonBrokerSaveData
            //
            this.buttonBrokerSaveData.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBrokerSaveData.BackColor = SystemColors.GradientActiveCaption;
            this.buttonBrokerSaveData.FlatStyle = FlatStyle.Popup;
            this.buttonBrokerSaveData.Font = new Font("Calibri", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrokerSaveData.Location = new Point(475, 327);
            this.buttonBrokerSaveData.Name = "buttonBrokerSaveData";
            this.buttonBrokerSaveData.Size = new Size(195, 36);
            this.buttonBrokerSaveData.TabIndex = 535;
            this.buttonBrokerSaveData.Text = "Save Broker Data";
            this.buttonBrokerSaveData.UseVisualStyleBackColor = false;
            this.buttonBrokerSaveData.Visible = false;
            this.buttonBrokerSaveData.Click += new EventHandler(this.buttonBrokerSaveData_Click);
            //
            // dataGridView1
            //
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(26, 518);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(631, 120);
            this.dataGridView1.TabIndex = 534;
            this.dataGridView1.Visible = false;
            //
            // richTextBox4
            //
            this.richTextBox4.Location = new System.Drawing.Point(559, 304);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.Size = new System.Drawing.Size(334, 109);
            this.richTextBox4.TabIndex = 533;
            this.richTextBox4.Text = "Add Document List and ability to upload documents\n\ninclude: Broker Contract from B" +
    "roker Packet Setup and any other Broker related documentation";
            this.richTextBox4.Visible = false;
            //
            // label50
            //
            this.label50.AutoSize = true;
            this.label50.Location = new Point(453, 54);
            this.label50.Name = "label50";
            this.label50.Size = new Size(220, 17);
            this.label50.TabIndex = 28;
            this.label50.Text = "Add Text change search results here";
            this.label50.Visible = false;
            //
            // txtBrokerInvoiceE_MailingAddress
            //
            this.txtBrokerInvoiceE_MailingAddress.BackColor = Color.LightSkyBlue;
            this.txtBrokerInvoiceE_MailingAddress.Location = new Point(229, 669);
            this.txtBrokerInvoiceE_MailingAddress.Name = "txtBrokerInvoiceE_MailingAddress";
            this.txtBrokerInvoiceE_MailingAddress.Size = new Size(517, 24);
            this.txtBrokerInvoiceE_MailingAddress.TabIndex = 27;
            this.txtBrokerInvoiceE_MailingAddress.Leave += new System.EventHandler(this.txtBrokerInvoiceE_MailingAddress_Leave);
            //
            // txtBrokerInvoiceMailingAddress
            //
            this.txtBrokerInvoiceMailingAddress.BackColor = Color.LightSkyBlue;
            this.txtBrokerInvoiceMailingAddress.Location = new Point(229, 638);
            this.txtBrokerInvoiceMailingAddress.Name = "txtBrokerInvoiceMailingAddress";
            this.txtBrokerInvoiceMailingAddress.Size = new Size(517, 24);
            this.txtBrokerInvoiceMailingAddress.TabIndex = 26;
            this.txtBrokerInvoiceMailingAddress.Leave += new System.EventHandler(this.txtBrokerInvoiceMailingAddress_Leave);
            //
            // label49
            //
            this.label49.AutoSize = true;
            this.label49.Location = new Point(20, 668);
            this.label49.Name = "label49";
            this.label49.Size = new Size(165, 17);
            this.label49.TabIndex = 25;
            this.label49.Text = "New Invoice Email Address";
            //
            // label48
            //
            this.label48.AutoSize = true;
            this.label48.Location = new Point(20, 638);
            this.label48.Name = "label48";
            this.label48.Size = new Size(177, 17);
            this.label48.TabIndex = 24;
            this.label48.Text = "New Invoice Mailing Address";
            //
            // dgvBrokerSearchResults
            //
            this.dgvBrokerSearchResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBrokerSearchResults.Location = new System.Drawing.Point(752, 54);
            this.dgvBrokerSearchResults.Name = "dgvBrokerSearchResults";
            this.dgvBrokerSearchResults.Size = new System.Drawing.Size(694, 311);
            this.dgvBrokerSearchResults.TabIndex = 23;
            //
            // webBrowserCompanySearchResults
            //
            this.webBrowserCompanySearchResults.Location = new System.Drawing.Point(780, 519);
            this.webBrowserCompanySearchResults.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserCompanySearchResults.Name = "webBrowserCompanySearchResults";
            this.webBrowserCompanySearchResults.Size = new System.Drawing.Size(619, 113);
            this.webBrowserCompanySearchResults.TabIndex = 22;
            this.webBrowserCompanySearchResults.Visible = false;
            this.webBrowserCompanySearchResults.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserCompanySearchResults_DocumentCompleted);
            //
            // dgvCompanyCrashes
            //
            this.dgvCompanyCrashes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompanyCrashes.Location = new System.Drawing.Point(752, 638);
            this.dgvCompanyCrashes.Name = "dgvCompanyCrashes";
            this.dgvCompanyCrashes.Size = new System.Drawing.Size(694, 70);
            this.dgvCompanyCrashes.TabIndex = 21;
            //
            // lblAddressInfo
            //
            this.lblAddressInfo.AutoSize = true;
            this.lblAddressInfo.Location = new Point(23, 496);
            this.lblAddressInfo.Name = "lblAddressInfo";
            this.lblAddressInfo.Size = new Size(56, 17);
            this.lblAddressInfo.TabIndex = 20;
            this.lblAddressInfo.Text = "Address";
            //
            // lblCompanySearchResults
            //
            this.lblCompanySearchResults.AutoSize = true;
            this.lblCompanySearchResults.Font = new Font("Franklin Gothic Heavy", 15F);
            this.lblCompanySearchResults.Location = new Point(21, 6);
            this.lblCompanySearchResults.Name = "lblCompanySearchResults";
            this.lblCompanySearchResults.Size = new Size(173, 25);
            this.lblCompanySearchResults.TabIndex = 19;
            this.lblCompanySearchResults.Text = "Broker or Carrier";
            //
            // dgvCompanyInspections
            //
            this.dgvCompanyInspections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompanyInspections.Location = new System.Drawing.Point(752, 515);
            this.dgvCompanyInspections.Name = "dgvCompanyInspections";
            this.dgvCompanyInspections.Size = new System.Drawing.Size(694, 117);
            this.dgvCompanyInspections.TabIndex = 18;
            //
            // dgvCompanySelectedData
            //
            this.dgvCompanySelectedData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompanySelectedData.Location = new System.Drawing.Point(752, 6);
            this.dgvCompanySelectedData.Name = "dgvCompanySelectedData";
            this.dgvCompanySelectedData.Size = new System.Drawing.Size(694, 503);
            this.dgvCompanySelectedData.TabIndex = 17;
            //
            // dgvCompanySearchResults
            //
            this.dgvCompanySearchResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompanySearchResults.Location = new System.Drawing.Point(26, 175);
            this.dgvCompanySearchResults.Name = "dgvCompanySearchResults";
            this.dgvCompanySearchResults.Size = new System.Drawing.Size(631, 298);
            this.dgvCompanySearchResults.TabIndex = 16;
            this.dgvCompanySearchResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCompanySearchResults_CellContentClick);
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Location = new Point(23, 94);
            this.label46.Name = "label46";
            this.label46.Size = new Size(148, 17);
            this.label46.TabIndex = 15;
            this.label46.Text = "Company Name Search:";
            //
            // btnCompanyBrokerSave
            //
            this.btnCompanyBrokerSave.Location = new Point(480, 147);
            this.btnCompanyBrokerSave.Name = "btnCompanyBrokerSave";
            this.btnCompanyBrokerSave.Size = new Size(177, 27);
            this.btnCompanyBrokerSave.TabIndex = 13;
            this.btnCompanyBrokerSave.Text = "Broker Only Search";
            this.btnCompanyBrokerSave.UseVisualStyleBackColor = true;
            this.btnCompanyBrokerSave.Click += new System.EventHandler(this.btnCompanyBrokerSave_Click);
            //
            // btnUrlForHTMLTable
            //
            this.btnUrlForHTMLTable.Location = new Point(314, 147);
            this.btnUrlForHTMLTable.Name = "btnUrlForHTMLTable";
            this.btnUrlForHTMLTable.Size = new Size(160, 27);
            this.btnUrlForHTMLTable.TabIndex = 14;
            this.btnUrlForHTMLTable.Text = "Quick FMCSA Search";
            this.btnUrlForHTMLTable.UseVisualStyleBackColor = true;
            this.btnUrlForHTMLTable.Click += new System.EventHandler(this.btnUrlForHTMLTable_Click);
            //
            // txtUrlForHTMLTable
            //
            this.txtUrlForHTMLTable.BackColor = Color.LightSkyBlue;
            this.txtUrlForHTMLTable.Location = new Point(26, 116);
            this.txtUrlForHTMLTable.Name = "txtUrlForHTMLTable";
            this.txtUrlForHTMLTable.Size = new Size(631, 24);
            this.txtUrlForHTMLTable.TabIndex = 12;
            this.txtUrlForHTMLTable.TextChanged += new System.EventHandler(this.txtUrlForHTMLTable_TextChanged);
            this.txtUrlForHTMLTable.Leave += new System.EventHandler(this.txtUrlForHTMLTable_Leave);
            //
            // tabPageDrivers
            //
            this.tabPageDrivers.Controls.Add(this.btnChangeDriverNumber);
            this.tabPageDrivers.Controls.Add(this.panel_Drivers);
            this.tabPageDrivers.Controls.Add(this.label61);
            this.tabPageDrivers.Controls.Add(this.dgvDriverDocuments);
            this.tabPageDrivers.Controls.Add(this.label51);
            this.tabPageDrivers.Controls.Add(this.richTextBoxDriverSetup);
            this.tabPageDrivers.Controls.Add(this.lblDriverNewNotice);
            this.tabPageDrivers.Controls.Add(this.cbxDriverNewDriver);
            this.tabPageDrivers.Controls.Add(this.btnAssignTruckDispatcher);
            this.tabPageDrivers.Controls.Add(this.dgvDriversHolder);
            this.tabPageDrivers.Controls.Add(this.cbxDriverCompanyDriver);
            this.tabPageDrivers.Controls.Add(this.groupBoxDepositAccount);
            this.tabPageDrivers.Controls.Add(this.btnDriverSaveData);
            this.tabPageDrivers.Controls.Add(this.lblDriverActiveInActive);
            this.tabPageDrivers.Controls.Add(this.groupBox12);
            this.tabPageDrivers.Controls.Add(this.txtELD_UserName);
            this.tabPageDrivers.Controls.Add(this.label572);
            this.tabPageDrivers.Controls.Add(this.groupBox8);
            this.tabPageDrivers.Controls.Add(this.groupBox21);
            this.tabPageDrivers.Controls.Add(this.groupBoxDriverContract);
            this.tabPageDrivers.Controls.Add(this.txtDriverDBA_Name);
            this.tabPageDrivers.Controls.Add(this.label32);
            this.tabPageDrivers.Controls.Add(this.groupBoxPayPlan);
            this.tabPageDrivers.Controls.Add(this.groupBoxDriverStartLast);
            this.tabPageDrivers.Controls.Add(this.mtxtDriverEIN);
            this.tabPageDrivers.Controls.Add(this.label43);
            this.tabPageDrivers.Controls.Add(this.mtxtDriverSSN);
            this.tabPageDrivers.Controls.Add(this.label44);
            this.tabPageDrivers.Controls.Add(this.txtDriverNumber);
            this.tabPageDrivers.Controls.Add(this.label45);
            this.tabPageDrivers.Controls.Add(this.mtxtDriverDOB);
            this.tabPageDrivers.Controls.Add(this.lblDriverAdultMinor);
            this.tabPageDrivers.Controls.Add(this.txtDriverAge);
            this.tabPageDrivers.Controls.Add(this.label60);
            this.tabPageDrivers.Controls.Add(this.label59);
            this.tabPageDrivers.Controls.Add(this.txtDriverCellPhone2);
            this.tabPageDrivers.Controls.Add(this.label81);
            this.tabPageDrivers.Controls.Add(this.txtDriverEmail2);
            this.tabPageDrivers.Controls.Add(this.label80);
            this.tabPageDrivers.Controls.Add(this.txtDriverEmail1);
            this.tabPageDrivers.Controls.Add(this.label79);
            this.tabPageDrivers.Controls.Add(this.txtDriverCellPhone1);
            this.tabPageDrivers.Controls.Add(this.lblDriverDB_ID);
            this.tabPageDrivers.Controls.Add(this.label63);
            this.tabPageDrivers.Controls.Add(this.lblDriverFullAddress);
            this.tabPageDrivers.Controls.Add(this.txtDriverZip);
            this.tabPageDrivers.Controls.Add(this.label58);
            this.tabPageDrivers.Controls.Add(this.txtDriverState);
            this.tabPageDrivers.Controls.Add(this.label57);
            this.tabPageDrivers.Controls.Add(this.txtDriverCity);
            this.tabPageDrivers.Controls.Add(this.label55);
            this.tabPageDrivers.Controls.Add(this.txtDriverAddress);
            this.tabPageDrivers.Controls.Add(this.label56);
            this.tabPageDrivers.Controls.Add(this.lblDriverFullName);
            this.tabPageDrivers.Controls.Add(this.txtDriverLastName);
            this.tabPageDrivers.Controls.Add(this.label54);
            this.tabPageDrivers.Controls.Add(this.txtDriverFirstName);
            this.tabPageDrivers.Controls.Add(this.label53);
            this.tabPageDrivers.Location = new Point(4, 77);
            this.tabPageDrivers.Name = "tabPageDrivers";
            this.tabPageDrivers.Padding = new Padding(3);
            this.tabPageDrivers.Size = new Size(1338, 563);
            this.tabPageDrivers.TabIndex = 1;
            this.tabPageDrivers.Text = "Drivers   ";
            this.tabPageDrivers.UseVisualStyleBackColor = true;
            //
            // btnChangeDriverNumber
            //
            this.btnChangeDriverNumber.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnChangeDriverNumber.BackColor = SystemColors.GradientActiveCaption;
            this.btnChangeDriverNumber.FlatStyle = FlatStyle.Popup;
            this.btnChangeDriverNumber.Font = new Font("Calibri", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeDriverNumber.Location = new Point(945, 635);
            this.btnChangeDriverNumber.Name = "btnChangeDriverNumber";
            this.btnChangeDriverNumber.Size = new Size(226, 36);
            this.btnChangeDriverNumber.TabIndex = 526;
            this.btnChangeDriverNumber.Text = "Change Driver Number";
            this.btnChangeDriverNumber.UseVisualStyleBackColor = false;
            this.btnChangeDriverNumber.Click += new EventHandler(this.btnChangeDriverNumber_Click);
            //
            // panel_Drivers
            //
            this.panel_Drivers.Controls.Add(this.dgvDriverList);
            this.panel_Drivers.Controls.Add(this.label52);
            this.panel_Drivers.Location = new Point(474, 75);
            this.panel_Drivers.Name = "panel_Drivers";
            this.panel_Drivers.Size = new Size(313, 211);
            this.panel_Drivers.TabIndex = 525;
            //
            // dgvDriverList
            //
            this.dgvDriverList.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right))));
            this.dgvDriverList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDriverList.Location = new Point(3, 24);
            this.dgvDriverList.Name = "dgvDriverList";
            this.dgvDriverList.Size = new Size(308, 184);
            this.dgvDriverList.TabIndex = 521;
            this.dgvDriverList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDriverList_CellContentClick);
            //
            // label52
            //
            this.label52.AutoSize = true;
            this.label52.Location = new Point(-1, 2);
            this.label52.Name = "label52";
            this.label52.Size = new Size(97, 17);
            this.label52.TabIndex = 523;
            this.label52.Text = "Driver List here";
            //
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new Point(790, 124);
            this.label61.Name = "label61";
            this.label61.Size = new Size(123, 17);
            this.label61.TabIndex = 524;
            this.label61.Text = "Document List here";
            this.label61.Visible = false;
            //
            // dgvDriverDocuments
            //
            this.dgvDriverDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDriverDocuments.Location = new Point(794, 145);
            this.dgvDriverDocuments.Name = "dgvDriverDocuments";
            this.dgvDriverDocuments.Size = new Size(275, 184);
            this.dgvDriverDocuments.TabIndex = 522;
            this.dgvDriverDocuments.DataSourceChanged += new System.EventHandler(this.dgvDriverDocuments_DataSourceChanged);
            this.dgvDriverDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDriverDocuments_CellContentClick);
            //
            // label51
            //
            this.label51.AutoSize = true;
            this.label51.Location = new Point(785, 76);
            this.label51.Name = "label51";
            this.label51.Size = new Size(241, 34);
            this.label51.TabIndex = 520;
            this.label51.Text = "Add Document List & access\r\nConsider Driver stats incl Truck && Trailer";
            this.label51.Visible = false;
            //
            // richTextBoxDriverSetup
            //
            this.richTextBoxDriverSetup.Location = new Point(480, 348);
            this.richTextBoxDriverSetup.Name = "richTextBoxDriverSetup";
            this.richTextBoxDriverSetup.Size = new Size(589, 231);
            this.richTextBoxDriverSetup.TabIndex = 519;
            this.richTextBoxDriverSetup.Text = "";
            //
            // lblDriverNewNotice
            //
            this.lblDriverNewNotice.AutoSize = true;
            this.lblDriverNewNotice.BackColor = Color.Yellow;
            this.lblDriverNewNotice.Font = new Font("Franklin Gothic Demi", 30F);
            this.lblDriverNewNotice.Location = new Point(471, 14);
            this.lblDriverNewNotice.Name = "lblDriverNewNotice";
            this.lblDriverNewNotice.Size = new Size(210, 47);
            this.lblDriverNewNotice.TabIndex = 518;
            this.lblDriverNewNotice.Text = "New Driver";
            this.lblDriverNewNotice.TextAlign = ContentAlignment.MiddleCenter;
            this.lblDriverNewNotice.Visible = false;
            //
            // cbxDriverNewDriver
            //
            this.cbxDriverNewDriver.AutoSize = true;
            this.cbxDriverNewDriver.BackColor = Color.Orange;
            this.cbxDriverNewDriver.Font = new Font("Calibri", 14F, FontStyle.Bold | FontStyle.Italic);
            this.cbxDriverNewDriver.Location = new Point(744, 14);
            this.cbxDriverNewDriver.Name = "cbxDriverNewDriver";
            this.cbxDriverNewDriver.Size = new Size(237, 27);
            this.cbxDriverNewDriver.TabIndex = 517;
            this.cbxDriverNewDriver.Text = "Click For New Driver Setup";
            this.cbxDriverNewDriver.UseVisualStyleBackColor = false;
            this.cbxDriverNewDriver.CheckedChanged += new System.EventHandler(this.cbxDriverNewDriver_CheckedChanged);
            //
            // btnAssignTruckDispatcher
            //
            this.btnAssignTruckDispatcher.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAssignTruckDispatcher.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnAssignTruckDispatcher.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAssignTruckDispatcher.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignTruckDispatcher.Location = new System.Drawing.Point(1175, 599);
            this.btnAssignTruckDispatcher.Name = "btnAssignTruckDispatcher";
            this.btnAssignTruckDispatcher.Size = new System.Drawing.Size(249, 25);
            this.btnAssignTruckDispatcher.TabIndex = 505;
            this.btnAssignTruckDispatcher.Text = "Click To Assign Truck/Dispatcher";
            this.btnAssignTruckDispatcher.UseVisualStyleBackColor = false;
            this.btnAssignTruckDispatcher.Click += new System.EventHandler(this.btnAssignTruckDispatcher_Click);
            //
            // dgvDriversHolder
            //
            this.dgvDriversHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDriversHolder.Location = new System.Drawing.Point(480, 494);
            this.dgvDriversHolder.Name = "dgvDriversHolder";
            this.dgvDriversHolder.Size = new System.Drawing.Size(240, 87);
            this.dgvDriversHolder.TabIndex = 516;
            //
            // cbxDriverCompanyDriver
            //
            this.cbxDriverCompanyDriver.AutoSize = true;
            this.cbxDriverCompanyDriver.BackColor = Color.Orange;
            this.cbxDriverCompanyDriver.Font = new Font("Calibri", 12F, FontStyle.Bold | FontStyle.Italic);
            this.cbxDriverCompanyDriver.Location = new Point(744, 47);
        }
    }
}
