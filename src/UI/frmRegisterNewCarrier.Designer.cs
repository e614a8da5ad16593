namespace ELNEBEX.UI
{
    partial class frmRegisterNewCarrier
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegisterNewCarrier));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDOTNumber = new System.Windows.Forms.TextBox();
            this.lblDOTNumber = new System.Windows.Forms.Label();
            this.txtNumberOfDrivers = new System.Windows.Forms.TextBox();
            this.lblNumberOfDrivers = new System.Windows.Forms.Label();
            this.txtFactoringCompany = new System.Windows.Forms.TextBox();
            this.lblFactoringCompany = new System.Windows.Forms.Label();
            this.txtNumberOfTrucks = new System.Windows.Forms.TextBox();
            this.lblNumberOfTrucks = new System.Windows.Forms.Label();
            this.txtPromotionCode = new System.Windows.Forms.TextBox();
            this.lblPromotionCode = new System.Windows.Forms.Label();
            this.txtSubmittedBy = new System.Windows.Forms.TextBox();
            this.lblSubmittedBy = new System.Windows.Forms.Label();
            this.txtInfoSource = new System.Windows.Forms.TextBox();
            this.lblInfoSource = new System.Windows.Forms.Label();
            this.txtReferredBy = new System.Windows.Forms.TextBox();
            this.lblReferredBy = new System.Windows.Forms.Label();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.txtContactTelephone = new System.Windows.Forms.TextBox();
            this.lblContactTelephone = new System.Windows.Forms.Label();
            this.txtContactEmail = new System.Windows.Forms.TextBox();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.txtContactLastName = new System.Windows.Forms.TextBox();
            this.lblContactLastName = new System.Windows.Forms.Label();
            this.txtContactFirstName = new System.Windows.Forms.TextBox();
            this.lblContactFirstName = new System.Windows.Forms.Label();
            this.txtCompanyContactName1 = new System.Windows.Forms.TextBox();
            this.lblCompanyContactName1 = new System.Windows.Forms.Label();
            this.txtCompanyTelephone = new System.Windows.Forms.TextBox();
            this.lblCompanyTelephone = new System.Windows.Forms.Label();
            this.txtCompanyEmail = new System.Windows.Forms.TextBox();
            this.lblCompanyEmail = new System.Windows.Forms.Label();
            this.txtCompanyZip = new System.Windows.Forms.TextBox();
            this.lblCompanyZip = new System.Windows.Forms.Label();
            this.txtCompanyState = new System.Windows.Forms.TextBox();
            this.lblCompanyState = new System.Windows.Forms.Label();
            this.txtCompanyCity = new System.Windows.Forms.TextBox();
            this.lblCompanyCity = new System.Windows.Forms.Label();
            this.txtCompanyAddress = new System.Windows.Forms.TextBox();
            this.lblCompanyAddress = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtEINNumber = new System.Windows.Forms.TextBox();
            this.lblEINNumber = new System.Windows.Forms.Label();
            this.txtMCNumber = new System.Windows.Forms.TextBox();
            this.lblMCNumber = new System.Windows.Forms.Label();
            this.txtNewClientID = new System.Windows.Forms.TextBox();
            this.lblNewClientID = new System.Windows.Forms.Label();
            this.dataGridViewNewCarrier = new System.Windows.Forms.DataGridView();
            this.dataGridViewFactoringCompanies = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSaveNewELNEBEXClient = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNewCarrier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactoringCompanies)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDOTNumber);
            this.panel1.Controls.Add(this.lblDOTNumber);
            this.panel1.Controls.Add(this.txtNumberOfDrivers);
            this.panel1.Controls.Add(this.lblNumberOfDrivers);
            this.panel1.Controls.Add(this.txtFactoringCompany);
            this.panel1.Controls.Add(this.lblFactoringCompany);
            this.panel1.Controls.Add(this.txtNumberOfTrucks);
            this.panel1.Controls.Add(this.lblNumberOfTrucks);
            this.panel1.Controls.Add(this.txtPromotionCode);
            this.panel1.Controls.Add(this.lblPromotionCode);
            this.panel1.Controls.Add(this.txtSubmittedBy);
            this.panel1.Controls.Add(this.lblSubmittedBy);
            this.panel1.Controls.Add(this.txtInfoSource);
            this.panel1.Controls.Add(this.lblInfoSource);
            this.panel1.Controls.Add(this.txtReferredBy);
            this.panel1.Controls.Add(this.lblReferredBy);
            this.panel1.Controls.Add(this.txtRegCode);
            this.panel1.Controls.Add(this.lblRegCode);
            this.panel1.Controls.Add(this.txtContactTelephone);
            this.panel1.Controls.Add(this.lblContactTelephone);
            this.panel1.Controls.Add(this.txtContactEmail);
            this.panel1.Controls.Add(this.lblContactEmail);
            this.panel1.Controls.Add(this.txtContactLastName);
            this.panel1.Controls.Add(this.lblContactLastName);
            this.panel1.Controls.Add(this.txtContactFirstName);
            this.panel1.Controls.Add(this.lblContactFirstName);
            this.panel1.Controls.Add(this.txtCompanyContactName1);
            this.panel1.Controls.Add(this.lblCompanyContactName1);
            this.panel1.Controls.Add(this.txtCompanyTelephone);
            this.panel1.Controls.Add(this.lblCompanyTelephone);
            this.panel1.Controls.Add(this.txtCompanyEmail);
            this.panel1.Controls.Add(this.lblCompanyEmail);
            this.panel1.Controls.Add(this.txtCompanyZip);
            this.panel1.Controls.Add(this.lblCompanyZip);
            this.panel1.Controls.Add(this.txtCompanyState);
            this.panel1.Controls.Add(this.lblCompanyState);
            this.panel1.Controls.Add(this.txtCompanyCity);
            this.panel1.Controls.Add(this.lblCompanyCity);
            this.panel1.Controls.Add(this.txtCompanyAddress);
            this.panel1.Controls.Add(this.lblCompanyAddress);
            this.panel1.Controls.Add(this.txtCompanyName);
            this.panel1.Controls.Add(this.lblCompanyName);
            this.panel1.Controls.Add(this.txtEINNumber);
            this.panel1.Controls.Add(this.lblEINNumber);
            this.panel1.Controls.Add(this.txtMCNumber);
            this.panel1.Controls.Add(this.lblMCNumber);
            this.panel1.Controls.Add(this.txtNewClientID);
            this.panel1.Controls.Add(this.lblNewClientID);
            this.panel1.Location = new System.Drawing.Point(12, 434);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1058, 105);
            this.panel1.TabIndex = 0;
            this.panel1.Visible = false;
            // 
            // txtDOTNumber
            // 
            this.txtDOTNumber.Location = new System.Drawing.Point(782, 206);
            this.txtDOTNumber.Name = "txtDOTNumber";
            this.txtDOTNumber.Size = new System.Drawing.Size(100, 20);
            this.txtDOTNumber.TabIndex = 47;
            // 
            // lblDOTNumber
            // 
            this.lblDOTNumber.AutoSize = true;
            this.lblDOTNumber.Location = new System.Drawing.Point(658, 209);
            this.lblDOTNumber.Name = "lblDOTNumber";
            this.lblDOTNumber.Size = new System.Drawing.Size(77, 13);
            this.lblDOTNumber.TabIndex = 46;
            this.lblDOTNumber.Text = "lblDOTNumber";
            // 
            // txtNumberOfDrivers
            // 
            this.txtNumberOfDrivers.Location = new System.Drawing.Point(782, 183);
            this.txtNumberOfDrivers.Name = "txtNumberOfDrivers";
            this.txtNumberOfDrivers.Size = new System.Drawing.Size(100, 20);
            this.txtNumberOfDrivers.TabIndex = 45;
            // 
            // lblNumberOfDrivers
            // 
            this.lblNumberOfDrivers.AutoSize = true;
            this.lblNumberOfDrivers.Location = new System.Drawing.Point(658, 186);
            this.lblNumberOfDrivers.Name = "lblNumberOfDrivers";
            this.lblNumberOfDrivers.Size = new System.Drawing.Size(98, 13);
            this.lblNumberOfDrivers.TabIndex = 44;
            this.lblNumberOfDrivers.Text = "lblNumberOfDrivers";
            // 
            // txtFactoringCompany
            // 
            this.txtFactoringCompany.Location = new System.Drawing.Point(782, 157);
            this.txtFactoringCompany.Name = "txtFactoringCompany";
            this.txtFactoringCompany.Size = new System.Drawing.Size(100, 20);
            this.txtFactoringCompany.TabIndex = 43;
            // 
            // lblFactoringCompany
            // 
            this.lblFactoringCompany.AutoSize = true;
            this.lblFactoringCompany.Location = new System.Drawing.Point(658, 160);
            this.lblFactoringCompany.Name = "lblFactoringCompany";
            this.lblFactoringCompany.Size = new System.Drawing.Size(105, 13);
            this.lblFactoringCompany.TabIndex = 42;
            this.lblFactoringCompany.Text = "lblFactoringCompany";
            // 
            // txtNumberOfTrucks
            // 
            this.txtNumberOfTrucks.Location = new System.Drawing.Point(782, 131);
            this.txtNumberOfTrucks.Name = "txtNumberOfTrucks";
            this.txtNumberOfTrucks.Size = new System.Drawing.Size(100, 20);
            this.txtNumberOfTrucks.TabIndex = 41;
            // 
            // lblNumberOfTrucks
            // 
            this.lblNumberOfTrucks.AutoSize = true;
            this.lblNumberOfTrucks.Location = new System.Drawing.Point(658, 134);
            this.lblNumberOfTrucks.Name = "lblNumberOfTrucks";
            this.lblNumberOfTrucks.Size = new System.Drawing.Size(98, 13);
            this.lblNumberOfTrucks.TabIndex = 40;
            this.lblNumberOfTrucks.Text = "lblNumberOfTrucks";
            // 
            // txtPromotionCode
            // 
            this.txtPromotionCode.Location = new System.Drawing.Point(782, 105);
            this.txtPromotionCode.Name = "txtPromotionCode";
            this.txtPromotionCode.Size = new System.Drawing.Size(100, 20);
            this.txtPromotionCode.TabIndex = 39;
            // 
            // lblPromotionCode
            // 
            this.lblPromotionCode.AutoSize = true;
            this.lblPromotionCode.Location = new System.Drawing.Point(658, 108);
            this.lblPromotionCode.Name = "lblPromotionCode";
            this.lblPromotionCode.Size = new System.Drawing.Size(89, 13);
            this.lblPromotionCode.TabIndex = 38;
            this.lblPromotionCode.Text = "lblPromotionCode";
            // 
            // txtSubmittedBy
            // 
            this.txtSubmittedBy.Location = new System.Drawing.Point(782, 79);
            this.txtSubmittedBy.Name = "txtSubmittedBy";
            this.txtSubmittedBy.Size = new System.Drawing.Size(100, 20);
            this.txtSubmittedBy.TabIndex = 37;
            // 
            // lblSubmittedBy
            // 
            this.lblSubmittedBy.AutoSize = true;
            this.lblSubmittedBy.Location = new System.Drawing.Point(658, 82);
            this.lblSubmittedBy.Name = "lblSubmittedBy";
            this.lblSubmittedBy.Size = new System.Drawing.Size(76, 13);
            this.lblSubmittedBy.TabIndex = 36;
            this.lblSubmittedBy.Text = "lblSubmittedBy";
            // 
            // txtInfoSource
            // 
            this.txtInfoSource.Location = new System.Drawing.Point(782, 53);
            this.txtInfoSource.Name = "txtInfoSource";
            this.txtInfoSource.Size = new System.Drawing.Size(100, 20);
            this.txtInfoSource.TabIndex = 35;
            // 
            // lblInfoSource
            // 
            this.lblInfoSource.AutoSize = true;
            this.lblInfoSource.Location = new System.Drawing.Point(658, 56);
            this.lblInfoSource.Name = "lblInfoSource";
            this.lblInfoSource.Size = new System.Drawing.Size(69, 13);
            this.lblInfoSource.TabIndex = 34;
            this.lblInfoSource.Text = "lblInfoSource";
            // 
            // txtReferredBy
            // 
            this.txtReferredBy.Location = new System.Drawing.Point(782, 27);
            this.txtReferredBy.Name = "txtReferredBy";
            this.txtReferredBy.Size = new System.Drawing.Size(100, 20);
            this.txtReferredBy.TabIndex = 33;
            // 
            // lblReferredBy
            // 
            this.lblReferredBy.AutoSize = true;
            this.lblReferredBy.Location = new System.Drawing.Point(658, 30);
            this.lblReferredBy.Name = "lblReferredBy";
            this.lblReferredBy.Size = new System.Drawing.Size(70, 13);
            this.lblReferredBy.TabIndex = 32;
            this.lblReferredBy.Text = "lblReferredBy";
            // 
            // txtRegCode
            // 
            this.txtRegCode.Location = new System.Drawing.Point(451, 203);
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new System.Drawing.Size(100, 20);
            this.txtRegCode.TabIndex = 31;
            // 
            // lblRegCode
            // 
            this.lblRegCode.AutoSize = true;
            this.lblRegCode.Location = new System.Drawing.Point(304, 206);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.Size = new System.Drawing.Size(62, 13);
            this.lblRegCode.TabIndex = 30;
            this.lblRegCode.Text = "lblRegCode";
            // 
            // txtContactTelephone
            // 
            this.txtContactTelephone.Location = new System.Drawing.Point(451, 177);
            this.txtContactTelephone.Name = "txtContactTelephone";
            this.txtContactTelephone.Size = new System.Drawing.Size(100, 20);
            this.txtContactTelephone.TabIndex = 29;
            // 
            // lblContactTelephone
            // 
            this.lblContactTelephone.AutoSize = true;
            this.lblContactTelephone.Location = new System.Drawing.Point(304, 180);
            this.lblContactTelephone.Name = "lblContactTelephone";
            this.lblContactTelephone.Size = new System.Drawing.Size(105, 13);
            this.lblContactTelephone.TabIndex = 28;
            this.lblContactTelephone.Text = "lblContactTelephone";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.Location = new System.Drawing.Point(451, 151);
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(100, 20);
            this.txtContactEmail.TabIndex = 27;
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.Location = new System.Drawing.Point(304, 154);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(79, 13);
            this.lblContactEmail.TabIndex = 26;
            this.lblContactEmail.Text = "lblContactEmail";
            // 
            // txtContactLastName
            // 
            this.txtContactLastName.Location = new System.Drawing.Point(451, 125);
            this.txtContactLastName.Name = "txtContactLastName";
            this.txtContactLastName.Size = new System.Drawing.Size(100, 20);
            this.txtContactLastName.TabIndex = 25;
            // 
            // lblContactLastName
            // 
            this.lblContactLastName.AutoSize = true;
            this.lblContactLastName.Location = new System.Drawing.Point(304, 128);
            this.lblContactLastName.Name = "lblContactLastName";
            this.lblContactLastName.Size = new System.Drawing.Size(102, 13);
            this.lblContactLastName.TabIndex = 24;
            this.lblContactLastName.Text = "lblContactLastName";
            // 
            // txtContactFirstName
            // 
            this.txtContactFirstName.Location = new System.Drawing.Point(451, 99);
            this.txtContactFirstName.Name = "txtContactFirstName";
            this.txtContactFirstName.Size = new System.Drawing.Size(100, 20);
            this.txtContactFirstName.TabIndex = 23;
            // 
            // lblContactFirstName
            // 
            this.lblContactFirstName.AutoSize = true;
            this.lblContactFirstName.Location = new System.Drawing.Point(304, 102);
            this.lblContactFirstName.Name = "lblContactFirstName";
            this.lblContactFirstName.Size = new System.Drawing.Size(101, 13);
            this.lblContactFirstName.TabIndex = 22;
            this.lblContactFirstName.Text = "lblContactFirstName";
            // 
            // txtCompanyContactName1
            // 
            this.txtCompanyContactName1.Location = new System.Drawing.Point(451, 76);
            this.txtCompanyContactName1.Name = "txtCompanyContactName1";
            this.txtCompanyContactName1.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyContactName1.TabIndex = 21;
            // 
            // lblCompanyContactName1
            // 
            this.lblCompanyContactName1.AutoSize = true;
            this.lblCompanyContactName1.Location = new System.Drawing.Point(304, 79);
            this.lblCompanyContactName1.Name = "lblCompanyContactName1";
            this.lblCompanyContactName1.Size = new System.Drawing.Size(132, 13);
            this.lblCompanyContactName1.TabIndex = 20;
            this.lblCompanyContactName1.Text = "lblCompanyContactName1";
            // 
            // txtCompanyTelephone
            // 
            this.txtCompanyTelephone.Location = new System.Drawing.Point(451, 47);
            this.txtCompanyTelephone.Name = "txtCompanyTelephone";
            this.txtCompanyTelephone.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyTelephone.TabIndex = 19;
            // 
            // lblCompanyTelephone
            // 
            this.lblCompanyTelephone.AutoSize = true;
            this.lblCompanyTelephone.Location = new System.Drawing.Point(304, 50);
            this.lblCompanyTelephone.Name = "lblCompanyTelephone";
            this.lblCompanyTelephone.Size = new System.Drawing.Size(112, 13);
            this.lblCompanyTelephone.TabIndex = 18;
            this.lblCompanyTelephone.Text = "lblCompanyTelephone";
            // 
            // txtCompanyEmail
            // 
            this.txtCompanyEmail.Location = new System.Drawing.Point(451, 24);
            this.txtCompanyEmail.Name = "txtCompanyEmail";
            this.txtCompanyEmail.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyEmail.TabIndex = 17;
            // 
            // lblCompanyEmail
            // 
            this.lblCompanyEmail.AutoSize = true;
            this.lblCompanyEmail.Location = new System.Drawing.Point(304, 27);
            this.lblCompanyEmail.Name = "lblCompanyEmail";
            this.lblCompanyEmail.Size = new System.Drawing.Size(86, 13);
            this.lblCompanyEmail.TabIndex = 16;
            this.lblCompanyEmail.Text = "lblCompanyEmail";
            // 
            // txtCompanyZip
            // 
            this.txtCompanyZip.Location = new System.Drawing.Point(152, 203);
            this.txtCompanyZip.Name = "txtCompanyZip";
            this.txtCompanyZip.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyZip.TabIndex = 15;
            // 
            // lblCompanyZip
            // 
            this.lblCompanyZip.AutoSize = true;
            this.lblCompanyZip.Location = new System.Drawing.Point(27, 206);
            this.lblCompanyZip.Name = "lblCompanyZip";
            this.lblCompanyZip.Size = new System.Drawing.Size(76, 13);
            this.lblCompanyZip.TabIndex = 14;
            this.lblCompanyZip.Text = "lblCompanyZip";
            // 
            // txtCompanyState
            // 
            this.txtCompanyState.Location = new System.Drawing.Point(152, 177);
            this.txtCompanyState.Name = "txtCompanyState";
            this.txtCompanyState.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyState.TabIndex = 13;
            // 
            // lblCompanyState
            // 
            this.lblCompanyState.AutoSize = true;
            this.lblCompanyState.Location = new System.Drawing.Point(27, 180);
            this.lblCompanyState.Name = "lblCompanyState";
            this.lblCompanyState.Size = new System.Drawing.Size(86, 13);
            this.lblCompanyState.TabIndex = 12;
            this.lblCompanyState.Text = "lblCompanyState";
            // 
            // txtCompanyCity
            // 
            this.txtCompanyCity.Location = new System.Drawing.Point(152, 151);
            this.txtCompanyCity.Name = "txtCompanyCity";
            this.txtCompanyCity.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyCity.TabIndex = 11;
            // 
            // lblCompanyCity
            // 
            this.lblCompanyCity.AutoSize = true;
            this.lblCompanyCity.Location = new System.Drawing.Point(27, 154);
            this.lblCompanyCity.Name = "lblCompanyCity";
            this.lblCompanyCity.Size = new System.Drawing.Size(78, 13);
            this.lblCompanyCity.TabIndex = 10;
            this.lblCompanyCity.Text = "lblCompanyCity";
            // 
            // txtCompanyAddress
            // 
            this.txtCompanyAddress.Location = new System.Drawing.Point(152, 125);
            this.txtCompanyAddress.Name = "txtCompanyAddress";
            this.txtCompanyAddress.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyAddress.TabIndex = 9;
            // 
            // lblCompanyAddress
            // 
            this.lblCompanyAddress.AutoSize = true;
            this.lblCompanyAddress.Location = new System.Drawing.Point(27, 128);
            this.lblCompanyAddress.Name = "lblCompanyAddress";
            this.lblCompanyAddress.Size = new System.Drawing.Size(99, 13);
            this.lblCompanyAddress.TabIndex = 8;
            this.lblCompanyAddress.Text = "lblCompanyAddress";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(152, 99);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(100, 20);
            this.txtCompanyName.TabIndex = 7;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(27, 102);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(89, 13);
            this.lblCompanyName.TabIndex = 6;
            this.lblCompanyName.Text = "lblCompanyName";
            // 
            // txtEINNumber
            // 
            this.txtEINNumber.Location = new System.Drawing.Point(152, 73);
            this.txtEINNumber.Name = "txtEINNumber";
            this.txtEINNumber.Size = new System.Drawing.Size(100, 20);
            this.txtEINNumber.TabIndex = 5;
            // 
            // lblEINNumber
            // 
            this.lblEINNumber.AutoSize = true;
            this.lblEINNumber.Location = new System.Drawing.Point(27, 76);
            this.lblEINNumber.Name = "lblEINNumber";
            this.lblEINNumber.Size = new System.Drawing.Size(72, 13);
            this.lblEINNumber.TabIndex = 4;
            this.lblEINNumber.Text = "lblEINNumber";
            // 
            // txtMCNumber
            // 
            this.txtMCNumber.Location = new System.Drawing.Point(152, 47);
            this.txtMCNumber.Name = "txtMCNumber";
            this.txtMCNumber.Size = new System.Drawing.Size(100, 20);
            this.txtMCNumber.TabIndex = 3;
            // 
            // lblMCNumber
            // 
            this.lblMCNumber.AutoSize = true;
            this.lblMCNumber.Location = new System.Drawing.Point(27, 50);
            this.lblMCNumber.Name = "lblMCNumber";
            this.lblMCNumber.Size = new System.Drawing.Size(70, 13);
            this.lblMCNumber.TabIndex = 2;
            this.lblMCNumber.Text = "lblMCNumber";
            // 
            // txtNewClientID
            // 
            this.txtNewClientID.Location = new System.Drawing.Point(152, 21);
            this.txtNewClientID.Name = "txtNewClientID";
            this.txtNewClientID.Size = new System.Drawing.Size(100, 20);
            this.txtNewClientID.TabIndex = 1;
            // 
            // lblNewClientID
            // 
            this.lblNewClientID.AutoSize = true;
            this.lblNewClientID.Location = new System.Drawing.Point(27, 24);
            this.lblNewClientID.Name = "lblNewClientID";
            this.lblNewClientID.Size = new System.Drawing.Size(76, 13);
            this.lblNewClientID.TabIndex = 0;
            this.lblNewClientID.Text = "lblNewClientID";
            // 
            // dataGridViewNewCarrier
            // 
            this.dataGridViewNewCarrier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNewCarrier.Location = new System.Drawing.Point(12, 33);
            this.dataGridViewNewCarrier.Name = "dataGridViewNewCarrier";
            this.dataGridViewNewCarrier.Size = new System.Drawing.Size(587, 377);
            this.dataGridViewNewCarrier.TabIndex = 1;
            this.dataGridViewNewCarrier.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewNewCarrier_CellEndEdit);
            this.dataGridViewNewCarrier.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewNewCarrier_DataError);
            // 
            // dataGridViewFactoringCompanies
            // 
            this.dataGridViewFactoringCompanies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFactoringCompanies.Location = new System.Drawing.Point(605, 135);
            this.dataGridViewFactoringCompanies.Name = "dataGridViewFactoringCompanies";
            this.dataGridViewFactoringCompanies.Size = new System.Drawing.Size(462, 275);
            this.dataGridViewFactoringCompanies.TabIndex = 2;
            this.dataGridViewFactoringCompanies.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFactoringCompanies_CellContentClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(605, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Factoring Companies To Select From";
            // 
            // btnSaveNewELNEBEXClient
            // 
            this.btnSaveNewELNEBEXClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveNewELNEBEXClient.Location = new System.Drawing.Point(970, 645);
            this.btnSaveNewELNEBEXClient.Name = "btnSaveNewELNEBEXClient";
            this.btnSaveNewELNEBEXClient.Size = new System.Drawing.Size(100, 23);
            this.btnSaveNewELNEBEXClient.TabIndex = 4;
            this.btnSaveNewELNEBEXClient.Text = "Save Client";
            this.btnSaveNewELNEBEXClient.UseVisualStyleBackColor = true;
            this.btnSaveNewELNEBEXClient.Click += new System.EventHandler(this.btnSaveNewELNEBEXClient_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(605, 562);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(462, 65);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "Registration Setup Info:";
            // 
            // frmRegisterNewCarrier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 680);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnSaveNewELNEBEXClient);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewFactoringCompanies);
            this.Controls.Add(this.dataGridViewNewCarrier);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegisterNewCarrier";
            this.Text = "Register New Carrier";
            this.Load += new System.EventHandler(this.frmRegisterNewCarrier_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNewCarrier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactoringCompanies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridViewNewCarrier;
        private System.Windows.Forms.TextBox txtDOTNumber;
        private System.Windows.Forms.Label lblDOTNumber;
        private System.Windows.Forms.TextBox txtNumberOfDrivers;
        private System.Windows.Forms.Label lblNumberOfDrivers;
        private System.Windows.Forms.TextBox txtFactoringCompany;
        private System.Windows.Forms.Label lblFactoringCompany;
        private System.Windows.Forms.TextBox txtNumberOfTrucks;
        private System.Windows.Forms.Label lblNumberOfTrucks;
        private System.Windows.Forms.TextBox txtPromotionCode;
        private System.Windows.Forms.Label lblPromotionCode;
        private System.Windows.Forms.TextBox txtSubmittedBy;
        private System.Windows.Forms.Label lblSubmittedBy;
        private System.Windows.Forms.TextBox txtInfoSource;
        private System.Windows.Forms.Label lblInfoSource;
        private System.Windows.Forms.TextBox txtReferredBy;
        private System.Windows.Forms.Label lblReferredBy;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.TextBox txtContactTelephone;
        private System.Windows.Forms.Label lblContactTelephone;
        private System.Windows.Forms.TextBox txtContactEmail;
        private System.Windows.Forms.Label lblContactEmail;
        private System.Windows.Forms.TextBox txtContactLastName;
        private System.Windows.Forms.Label lblContactLastName;
        private System.Windows.Forms.TextBox txtContactFirstName;
        private System.Windows.Forms.Label lblContactFirstName;
        private System.Windows.Forms.TextBox txtCompanyContactName1;
        private System.Windows.Forms.Label lblCompanyContactName1;
        private System.Windows.Forms.TextBox txtCompanyTelephone;
        private System.Windows.Forms.Label lblCompanyTelephone;
        private System.Windows.Forms.TextBox txtCompanyEmail;
        private System.Windows.Forms.Label lblCompanyEmail;
        private System.Windows.Forms.TextBox txtCompanyZip;
        private System.Windows.Forms.Label lblCompanyZip;
        private System.Windows.Forms.TextBox txtCompanyState;
        private System.Windows.Forms.Label lblCompanyState;
        private System.Windows.Forms.TextBox txtCompanyCity;
        private System.Windows.Forms.Label lblCompanyCity;
        private System.Windows.Forms.TextBox txtCompanyAddress;
        private System.Windows.Forms.Label lblCompanyAddress;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtEINNumber;
        private System.Windows.Forms.Label lblEINNumber;
        private System.Windows.Forms.TextBox txtMCNumber;
        private System.Windows.Forms.Label lblMCNumber;
        private System.Windows.Forms.TextBox txtNewClientID;
        private System.Windows.Forms.Label lblNewClientID;
        private System.Windows.Forms.DataGridView dataGridViewFactoringCompanies;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSaveNewELNEBEXClient;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
