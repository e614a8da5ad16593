namespace ELNEBEX.UI
{
    partial class frmPayELNEBEX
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayELNEBEX));
            this.panelPaymentScreen = new System.Windows.Forms.Panel();
            this.groupBoxCardPayment = new System.Windows.Forms.GroupBox();
            this.checkBoxANetSubscriptionOnly = new System.Windows.Forms.CheckBox();
            this.btnTestAuthorizeNet = new System.Windows.Forms.Button();
            this.cmbANetPayFor = new System.Windows.Forms.ComboBox();
            this.label521 = new System.Windows.Forms.Label();
            this.mtxtANetMC = new System.Windows.Forms.MaskedTextBox();
            this.label522 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.mtxtANetCardNumber = new System.Windows.Forms.MaskedTextBox();
            this.mtxtANetCardCVV = new System.Windows.Forms.MaskedTextBox();
            this.mtxtANetCardExpiryDate = new System.Windows.Forms.MaskedTextBox();
            this.label523 = new System.Windows.Forms.Label();
            this.label524 = new System.Windows.Forms.Label();
            this.label525 = new System.Windows.Forms.Label();
            this.lblPayNowConfirmationNumber = new System.Windows.Forms.Label();
            this.txtANetAmount = new System.Windows.Forms.TextBox();
            this.label526 = new System.Windows.Forms.Label();
            this.btnSubscribeNow = new System.Windows.Forms.Button();
            this.btnPayNow = new System.Windows.Forms.Button();
            this.txtANetZip = new System.Windows.Forms.TextBox();
            this.label527 = new System.Windows.Forms.Label();
            this.txtANetState = new System.Windows.Forms.TextBox();
            this.label528 = new System.Windows.Forms.Label();
            this.txtANetCity = new System.Windows.Forms.TextBox();
            this.label529 = new System.Windows.Forms.Label();
            this.txtANetAddress = new System.Windows.Forms.TextBox();
            this.label530 = new System.Windows.Forms.Label();
            this.txtANetLastName = new System.Windows.Forms.TextBox();
            this.label531 = new System.Windows.Forms.Label();
            this.txtANetFirstName = new System.Windows.Forms.TextBox();
            this.label532 = new System.Windows.Forms.Label();
            this.label533 = new System.Windows.Forms.Label();
            this.label534 = new System.Windows.Forms.Label();
            this.label535 = new System.Windows.Forms.Label();
            this.lblIncomeCollectionCompany = new System.Windows.Forms.Label();
            this.lblIncomeCollectionEmailAddress = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panelPaymentScreenCheck = new System.Windows.Forms.Panel();
            this.groupBoxCheckPayment = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPayeeNameCompany = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtWriteChecksBankName = new System.Windows.Forms.TextBox();
            this.maskedTextBoxAccount = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxAutoPayCheck = new System.Windows.Forms.CheckBox();
            this.btnTestCheckAuthorization = new System.Windows.Forms.Button();
            this.comboBoxPayFor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.maskedTextBoxMC = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.maskedTextBoxRouting = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPayNowConfirmationNumberCheck = new System.Windows.Forms.Label();
            this.txtCheckAmount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnPayNowCheck = new System.Windows.Forms.Button();
            this.txtPayeeZip = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPayeeState = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPayeeCity = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPayeeAddress = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPayeeNameLast = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPayeeNameFirst = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.maskedTextBox3 = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBox4 = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.radioButtonCardAccount = new System.Windows.Forms.RadioButton();
            this.radioButtonCheckingAccount = new System.Windows.Forms.RadioButton();
            this.dgvSubscriptions = new System.Windows.Forms.DataGridView();
            this.lblCancelledNotice = new System.Windows.Forms.Label();
            this.checkBoxTest = new System.Windows.Forms.CheckBox();
            this.lblSubscriptions = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dgvFeeBasis = new System.Windows.Forms.DataGridView();
            this.lblLast_Paid = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClickToCloseELNEBEX = new System.Windows.Forms.Button();
            this.buttonClickToPay = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.panelPaymentScreen.SuspendLayout();
            this.groupBoxCardPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panelPaymentScreenCheck.SuspendLayout();
            this.groupBoxCheckPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubscriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeeBasis)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPaymentScreen
            // 
            this.panelPaymentScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPaymentScreen.BackColor = System.Drawing.SystemColors.Control;
            this.panelPaymentScreen.Controls.Add(this.groupBoxCardPayment);
            this.panelPaymentScreen.Location = new System.Drawing.Point(178, 16);
            this.panelPaymentScreen.Name = "panelPaymentScreen";
            this.panelPaymentScreen.Size = new System.Drawing.Size(444, 467);
            this.panelPaymentScreen.TabIndex = 406;
            // 
            // groupBoxCardPayment
            // 
            this.groupBoxCardPayment.BackColor = System.Drawing.Color.SteelBlue;
            this.groupBoxCardPayment.Controls.Add(this.checkBoxANetSubscriptionOnly);
            this.groupBoxCardPayment.Controls.Add(this.btnTestAuthorizeNet);
            this.groupBoxCardPayment.Controls.Add(this.cmbANetPayFor);
            this.groupBoxCardPayment.Controls.Add(this.label521);
            this.groupBoxCardPayment.Controls.Add(this.mtxtANetMC);
            this.groupBoxCardPayment.Controls.Add(this.label522);
            this.groupBoxCardPayment.Controls.Add(this.pictureBox4);
            this.groupBoxCardPayment.Controls.Add(this.mtxtANetCardNumber);
            this.groupBoxCardPayment.Controls.Add(this.mtxtANetCardCVV);
            this.groupBoxCardPayment.Controls.Add(this.mtxtANetCardExpiryDate);
            this.groupBoxCardPayment.Controls.Add(this.label523);
            this.groupBoxCardPayment.Controls.Add(this.label524);
            this.groupBoxCardPayment.Controls.Add(this.label525);
            this.groupBoxCardPayment.Controls.Add(this.lblPayNowConfirmationNumber);
            this.groupBoxCardPayment.Controls.Add(this.txtANetAmount);
            this.groupBoxCardPayment.Controls.Add(this.label526);
            this.groupBoxCardPayment.Controls.Add(this.btnSubscribeNow);
            this.groupBoxCardPayment.Controls.Add(this.btnPayNow);
            this.groupBoxCardPayment.Controls.Add(this.txtANetZip);
            this.groupBoxCardPayment.Controls.Add(this.label527);
            this.groupBoxCardPayment.Controls.Add(this.txtANetState);
            this.groupBoxCardPayment.Controls.Add(this.label528);
            this.groupBoxCardPayment.Controls.Add(this.txtANetCity);
            this.groupBoxCardPayment.Controls.Add(this.label529);
            this.groupBoxCardPayment.Controls.Add(this.txtANetAddress);
            this.groupBoxCardPayment.Controls.Add(this.label530);
            this.groupBoxCardPayment.Controls.Add(this.txtANetLastName);
            this.groupBoxCardPayment.Controls.Add(this.label531);
            this.groupBoxCardPayment.Controls.Add(this.txtANetFirstName);
            this.groupBoxCardPayment.Controls.Add(this.label532);
            this.groupBoxCardPayment.Controls.Add(this.label533);
            this.groupBoxCardPayment.Controls.Add(this.label534);
            this.groupBoxCardPayment.Controls.Add(this.label535);
            this.groupBoxCardPayment.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F);
            this.groupBoxCardPayment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCardPayment.Location = new System.Drawing.Point(10, 11);
            this.groupBoxCardPayment.Name = "groupBoxCardPayment";
            this.groupBoxCardPayment.Size = new System.Drawing.Size(423, 445);
            this.groupBoxCardPayment.TabIndex = 15;
            this.groupBoxCardPayment.TabStop = false;
            this.groupBoxCardPayment.Text = "Card Payment Processing";
            // 
            // checkBoxANetSubscriptionOnly
            // 
            this.checkBoxANetSubscriptionOnly.AutoSize = true;
            this.checkBoxANetSubscriptionOnly.BackColor = System.Drawing.Color.Orange;
            this.checkBoxANetSubscriptionOnly.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxANetSubscriptionOnly.ForeColor = System.Drawing.Color.Black;
            this.checkBoxANetSubscriptionOnly.Location = new System.Drawing.Point(9, 121);
            this.checkBoxANetSubscriptionOnly.Name = "checkBoxANetSubscriptionOnly";
            this.checkBoxANetSubscriptionOnly.Size = new System.Drawing.Size(271, 46);
            this.checkBoxANetSubscriptionOnly.TabIndex = 31;
            this.checkBoxANetSubscriptionOnly.Text = "Click Here To Setup Auto Pay Only\r\n(to pay, Do Not click here...)";
            this.checkBoxANetSubscriptionOnly.UseVisualStyleBackColor = false;
            this.checkBoxANetSubscriptionOnly.Visible = false;
            // 
            // btnTestAuthorizeNet
            // 
            this.btnTestAuthorizeNet.Location = new System.Drawing.Point(155, 401);
            this.btnTestAuthorizeNet.Name = "btnTestAuthorizeNet";
            this.btnTestAuthorizeNet.Size = new System.Drawing.Size(125, 33);
            this.btnTestAuthorizeNet.TabIndex = 30;
            this.btnTestAuthorizeNet.Text = "Test Authorize.Net";
            this.btnTestAuthorizeNet.UseVisualStyleBackColor = true;
            this.btnTestAuthorizeNet.Visible = false;
            this.btnTestAuthorizeNet.Click += new System.EventHandler(this.btnTestAuthorizeNet_Click);
            // 
            // cmbANetPayFor
            // 
            this.cmbANetPayFor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbANetPayFor.FormattingEnabled = true;
            this.cmbANetPayFor.Items.AddRange(new object[] {
            "Software Usage"});
            this.cmbANetPayFor.Location = new System.Drawing.Point(89, 92);
            this.cmbANetPayFor.Name = "cmbANetPayFor";
            this.cmbANetPayFor.Size = new System.Drawing.Size(323, 25);
            this.cmbANetPayFor.TabIndex = 1;
            this.cmbANetPayFor.Text = "Software Usage";
            // 
            // label521
            // 
            this.label521.AutoSize = true;
            this.label521.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label521.ForeColor = System.Drawing.Color.White;
            this.label521.Location = new System.Drawing.Point(8, 95);
            this.label521.Name = "label521";
            this.label521.Size = new System.Drawing.Size(59, 18);
            this.label521.TabIndex = 29;
            this.label521.Text = "Pay For:";
            // 
            // mtxtANetMC
            // 
            this.mtxtANetMC.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtANetMC.Location = new System.Drawing.Point(337, 127);
            this.mtxtANetMC.Mask = "0000000";
            this.mtxtANetMC.Name = "mtxtANetMC";
            this.mtxtANetMC.Size = new System.Drawing.Size(75, 26);
            this.mtxtANetMC.TabIndex = 2;
            this.mtxtANetMC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label522
            // 
            this.label522.AutoSize = true;
            this.label522.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label522.ForeColor = System.Drawing.Color.White;
            this.label522.Location = new System.Drawing.Point(298, 132);
            this.label522.Name = "label522";
            this.label522.Size = new System.Drawing.Size(37, 18);
            this.label522.TabIndex = 27;
            this.label522.Text = "MC#";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(151, 44);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(108, 36);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 25;
            this.pictureBox4.TabStop = false;
            // 
            // mtxtANetCardNumber
            // 
            this.mtxtANetCardNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtANetCardNumber.Location = new System.Drawing.Point(89, 194);
            this.mtxtANetCardNumber.Mask = "0000000000000000";
            this.mtxtANetCardNumber.Name = "mtxtANetCardNumber";
            this.mtxtANetCardNumber.Size = new System.Drawing.Size(323, 26);
            this.mtxtANetCardNumber.TabIndex = 4;
            this.mtxtANetCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mtxtANetCardCVV
            // 
            this.mtxtANetCardCVV.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtANetCardCVV.Location = new System.Drawing.Point(363, 224);
            this.mtxtANetCardCVV.Mask = "0000";
            this.mtxtANetCardCVV.Name = "mtxtANetCardCVV";
            this.mtxtANetCardCVV.Size = new System.Drawing.Size(49, 26);
            this.mtxtANetCardCVV.TabIndex = 6;
            this.mtxtANetCardCVV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mtxtANetCardExpiryDate
            // 
            this.mtxtANetCardExpiryDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtANetCardExpiryDate.Location = new System.Drawing.Point(89, 224);
            this.mtxtANetCardExpiryDate.Mask = "00/00";
            this.mtxtANetCardExpiryDate.Name = "mtxtANetCardExpiryDate";
            this.mtxtANetCardExpiryDate.Size = new System.Drawing.Size(82, 26);
            this.mtxtANetCardExpiryDate.TabIndex = 5;
            this.mtxtANetCardExpiryDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label523
            // 
            this.label523.AutoSize = true;
            this.label523.BackColor = System.Drawing.Color.Yellow;
            this.label523.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label523.Location = new System.Drawing.Point(7, 53);
            this.label523.Name = "label523";
            this.label523.Size = new System.Drawing.Size(117, 18);
            this.label523.TabIndex = 24;
            this.label523.Text = "Visa/MasterCard";
            // 
            // label524
            // 
            this.label524.AutoSize = true;
            this.label524.BackColor = System.Drawing.Color.Yellow;
            this.label524.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.label524.Location = new System.Drawing.Point(298, 228);
            this.label524.Name = "label524";
            this.label524.Size = new System.Drawing.Size(63, 21);
            this.label524.TabIndex = 23;
            this.label524.Text = "3 digits";
            // 
            // label525
            // 
            this.label525.AutoSize = true;
            this.label525.BackColor = System.Drawing.Color.Yellow;
            this.label525.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.label525.Location = new System.Drawing.Point(172, 228);
            this.label525.Name = "label525";
            this.label525.Size = new System.Drawing.Size(98, 21);
            this.label525.TabIndex = 22;
            this.label525.Text = "Month/Year";
            // 
            // lblPayNowConfirmationNumber
            // 
            this.lblPayNowConfirmationNumber.AutoSize = true;
            this.lblPayNowConfirmationNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayNowConfirmationNumber.Location = new System.Drawing.Point(8, 340);
            this.lblPayNowConfirmationNumber.Name = "lblPayNowConfirmationNumber";
            this.lblPayNowConfirmationNumber.Size = new System.Drawing.Size(132, 18);
            this.lblPayNowConfirmationNumber.TabIndex = 21;
            this.lblPayNowConfirmationNumber.Text = "Transaction Status:";
            // 
            // txtANetAmount
            // 
            this.txtANetAmount.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetAmount.Location = new System.Drawing.Point(301, 164);
            this.txtANetAmount.Name = "txtANetAmount";
            this.txtANetAmount.Size = new System.Drawing.Size(111, 26);
            this.txtANetAmount.TabIndex = 3;
            this.txtANetAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtANetAmount.Leave += new System.EventHandler(this.txtANetAmount_Leave);
            // 
            // label526
            // 
            this.label526.AutoSize = true;
            this.label526.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label526.ForeColor = System.Drawing.Color.White;
            this.label526.Location = new System.Drawing.Point(150, 168);
            this.label526.Name = "label526";
            this.label526.Size = new System.Drawing.Size(146, 21);
            this.label526.TabIndex = 19;
            this.label526.Text = "Payment Amount $";
            // 
            // btnSubscribeNow
            // 
            this.btnSubscribeNow.Enabled = false;
            this.btnSubscribeNow.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubscribeNow.Location = new System.Drawing.Point(8, 390);
            this.btnSubscribeNow.Name = "btnSubscribeNow";
            this.btnSubscribeNow.Size = new System.Drawing.Size(149, 34);
            this.btnSubscribeNow.TabIndex = 13;
            this.btnSubscribeNow.Text = "Setup Auto Pay";
            this.btnSubscribeNow.UseVisualStyleBackColor = true;
            this.btnSubscribeNow.Click += new System.EventHandler(this.btnSubscribeNow_Click);
            // 
            // btnPayNow
            // 
            this.btnPayNow.Enabled = false;
            this.btnPayNow.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPayNow.Location = new System.Drawing.Point(337, 390);
            this.btnPayNow.Name = "btnPayNow";
            this.btnPayNow.Size = new System.Drawing.Size(75, 34);
            this.btnPayNow.TabIndex = 13;
            this.btnPayNow.Text = "Pay Now";
            this.btnPayNow.UseVisualStyleBackColor = true;
            this.btnPayNow.Click += new System.EventHandler(this.btnPayNow_Click);
            // 
            // txtANetZip
            // 
            this.txtANetZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetZip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetZip.Location = new System.Drawing.Point(363, 306);
            this.txtANetZip.Name = "txtANetZip";
            this.txtANetZip.Size = new System.Drawing.Size(49, 23);
            this.txtANetZip.TabIndex = 12;
            this.txtANetZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label527
            // 
            this.label527.AutoSize = true;
            this.label527.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label527.ForeColor = System.Drawing.Color.White;
            this.label527.Location = new System.Drawing.Point(328, 309);
            this.label527.Name = "label527";
            this.label527.Size = new System.Drawing.Size(32, 18);
            this.label527.TabIndex = 16;
            this.label527.Text = "Zip:";
            // 
            // txtANetState
            // 
            this.txtANetState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetState.Location = new System.Drawing.Point(294, 306);
            this.txtANetState.Name = "txtANetState";
            this.txtANetState.Size = new System.Drawing.Size(32, 23);
            this.txtANetState.TabIndex = 11;
            this.txtANetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label528
            // 
            this.label528.AutoSize = true;
            this.label528.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label528.ForeColor = System.Drawing.Color.White;
            this.label528.Location = new System.Drawing.Point(249, 309);
            this.label528.Name = "label528";
            this.label528.Size = new System.Drawing.Size(45, 18);
            this.label528.TabIndex = 14;
            this.label528.Text = "State:";
            // 
            // txtANetCity
            // 
            this.txtANetCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetCity.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetCity.Location = new System.Drawing.Point(89, 306);
            this.txtANetCity.Name = "txtANetCity";
            this.txtANetCity.Size = new System.Drawing.Size(160, 23);
            this.txtANetCity.TabIndex = 10;
            // 
            // label529
            // 
            this.label529.AutoSize = true;
            this.label529.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label529.ForeColor = System.Drawing.Color.White;
            this.label529.Location = new System.Drawing.Point(8, 309);
            this.label529.Name = "label529";
            this.label529.Size = new System.Drawing.Size(36, 18);
            this.label529.TabIndex = 12;
            this.label529.Text = "City:";
            // 
            // txtANetAddress
            // 
            this.txtANetAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetAddress.Location = new System.Drawing.Point(89, 280);
            this.txtANetAddress.Name = "txtANetAddress";
            this.txtANetAddress.Size = new System.Drawing.Size(323, 23);
            this.txtANetAddress.TabIndex = 9;
            // 
            // label530
            // 
            this.label530.AutoSize = true;
            this.label530.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label530.ForeColor = System.Drawing.Color.White;
            this.label530.Location = new System.Drawing.Point(8, 283);
            this.label530.Name = "label530";
            this.label530.Size = new System.Drawing.Size(63, 18);
            this.label530.TabIndex = 10;
            this.label530.Text = "Address:";
            // 
            // txtANetLastName
            // 
            this.txtANetLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetLastName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetLastName.Location = new System.Drawing.Point(301, 254);
            this.txtANetLastName.Name = "txtANetLastName";
            this.txtANetLastName.Size = new System.Drawing.Size(111, 23);
            this.txtANetLastName.TabIndex = 8;
            // 
            // label531
            // 
            this.label531.AutoSize = true;
            this.label531.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label531.ForeColor = System.Drawing.Color.White;
            this.label531.Location = new System.Drawing.Point(221, 257);
            this.label531.Name = "label531";
            this.label531.Size = new System.Drawing.Size(79, 18);
            this.label531.TabIndex = 8;
            this.label531.Text = "Last Name:";
            // 
            // txtANetFirstName
            // 
            this.txtANetFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtANetFirstName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtANetFirstName.Location = new System.Drawing.Point(89, 254);
            this.txtANetFirstName.Name = "txtANetFirstName";
            this.txtANetFirstName.Size = new System.Drawing.Size(130, 23);
            this.txtANetFirstName.TabIndex = 7;
            // 
            // label532
            // 
            this.label532.AutoSize = true;
            this.label532.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label532.ForeColor = System.Drawing.Color.White;
            this.label532.Location = new System.Drawing.Point(8, 257);
            this.label532.Name = "label532";
            this.label532.Size = new System.Drawing.Size(81, 18);
            this.label532.TabIndex = 6;
            this.label532.Text = "First Name:";
            // 
            // label533
            // 
            this.label533.AutoSize = true;
            this.label533.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label533.ForeColor = System.Drawing.Color.White;
            this.label533.Location = new System.Drawing.Point(323, 229);
            this.label533.Name = "label533";
            this.label533.Size = new System.Drawing.Size(33, 18);
            this.label533.TabIndex = 4;
            this.label533.Text = "CVV";
            // 
            // label534
            // 
            this.label534.AutoSize = true;
            this.label534.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label534.ForeColor = System.Drawing.Color.White;
            this.label534.Location = new System.Drawing.Point(8, 229);
            this.label534.Name = "label534";
            this.label534.Size = new System.Drawing.Size(83, 18);
            this.label534.TabIndex = 2;
            this.label534.Text = "Expiry Date:";
            // 
            // label535
            // 
            this.label535.AutoSize = true;
            this.label535.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label535.ForeColor = System.Drawing.Color.White;
            this.label535.Location = new System.Drawing.Point(8, 199);
            this.label535.Name = "label535";
            this.label535.Size = new System.Drawing.Size(46, 18);
            this.label535.TabIndex = 0;
            this.label535.Text = "Card#";
            // 
            // lblIncomeCollectionCompany
            // 
            this.lblIncomeCollectionCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIncomeCollectionCompany.AutoSize = true;
            this.lblIncomeCollectionCompany.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncomeCollectionCompany.ForeColor = System.Drawing.Color.White;
            this.lblIncomeCollectionCompany.Location = new System.Drawing.Point(12, 483);
            this.lblIncomeCollectionCompany.Name = "lblIncomeCollectionCompany";
            this.lblIncomeCollectionCompany.Size = new System.Drawing.Size(117, 18);
            this.lblIncomeCollectionCompany.TabIndex = 407;
            this.lblIncomeCollectionCompany.Text = "Paying Company:";
            // 
            // lblIncomeCollectionEmailAddress
            // 
            this.lblIncomeCollectionEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIncomeCollectionEmailAddress.AutoSize = true;
            this.lblIncomeCollectionEmailAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncomeCollectionEmailAddress.ForeColor = System.Drawing.Color.White;
            this.lblIncomeCollectionEmailAddress.Location = new System.Drawing.Point(420, 485);
            this.lblIncomeCollectionEmailAddress.Name = "lblIncomeCollectionEmailAddress";
            this.lblIncomeCollectionEmailAddress.Size = new System.Drawing.Size(99, 18);
            this.lblIncomeCollectionEmailAddress.TabIndex = 408;
            this.lblIncomeCollectionEmailAddress.Text = "EmailAddress:";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(16, 27);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(146, 369);
            this.richTextBox1.TabIndex = 409;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // panelPaymentScreenCheck
            // 
            this.panelPaymentScreenCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPaymentScreenCheck.BackColor = System.Drawing.SystemColors.Control;
            this.panelPaymentScreenCheck.Controls.Add(this.groupBoxCheckPayment);
            this.panelPaymentScreenCheck.Location = new System.Drawing.Point(105, 13);
            this.panelPaymentScreenCheck.Name = "panelPaymentScreenCheck";
            this.panelPaymentScreenCheck.Size = new System.Drawing.Size(444, 467);
            this.panelPaymentScreenCheck.TabIndex = 410;
            this.panelPaymentScreenCheck.Visible = false;
            // 
            // groupBoxCheckPayment
            // 
            this.groupBoxCheckPayment.BackColor = System.Drawing.Color.SteelBlue;
            this.groupBoxCheckPayment.Controls.Add(this.label19);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeNameCompany);
            this.groupBoxCheckPayment.Controls.Add(this.label18);
            this.groupBoxCheckPayment.Controls.Add(this.txtWriteChecksBankName);
            this.groupBoxCheckPayment.Controls.Add(this.maskedTextBoxAccount);
            this.groupBoxCheckPayment.Controls.Add(this.label17);
            this.groupBoxCheckPayment.Controls.Add(this.checkBoxAutoPayCheck);
            this.groupBoxCheckPayment.Controls.Add(this.btnTestCheckAuthorization);
            this.groupBoxCheckPayment.Controls.Add(this.comboBoxPayFor);
            this.groupBoxCheckPayment.Controls.Add(this.label1);
            this.groupBoxCheckPayment.Controls.Add(this.maskedTextBoxMC);
            this.groupBoxCheckPayment.Controls.Add(this.label2);
            this.groupBoxCheckPayment.Controls.Add(this.pictureBox1);
            this.groupBoxCheckPayment.Controls.Add(this.maskedTextBoxRouting);
            this.groupBoxCheckPayment.Controls.Add(this.label3);
            this.groupBoxCheckPayment.Controls.Add(this.label4);
            this.groupBoxCheckPayment.Controls.Add(this.label5);
            this.groupBoxCheckPayment.Controls.Add(this.lblPayNowConfirmationNumberCheck);
            this.groupBoxCheckPayment.Controls.Add(this.txtCheckAmount);
            this.groupBoxCheckPayment.Controls.Add(this.label7);
            this.groupBoxCheckPayment.Controls.Add(this.btnPayNowCheck);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeZip);
            this.groupBoxCheckPayment.Controls.Add(this.label8);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeState);
            this.groupBoxCheckPayment.Controls.Add(this.label9);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeCity);
            this.groupBoxCheckPayment.Controls.Add(this.label10);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeAddress);
            this.groupBoxCheckPayment.Controls.Add(this.label11);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeNameLast);
            this.groupBoxCheckPayment.Controls.Add(this.label12);
            this.groupBoxCheckPayment.Controls.Add(this.txtPayeeNameFirst);
            this.groupBoxCheckPayment.Controls.Add(this.label13);
            this.groupBoxCheckPayment.Controls.Add(this.label16);
            this.groupBoxCheckPayment.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F);
            this.groupBoxCheckPayment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCheckPayment.Location = new System.Drawing.Point(10, 11);
            this.groupBoxCheckPayment.Name = "groupBoxCheckPayment";
            this.groupBoxCheckPayment.Size = new System.Drawing.Size(423, 445);
            this.groupBoxCheckPayment.TabIndex = 15;
            this.groupBoxCheckPayment.TabStop = false;
            this.groupBoxCheckPayment.Text = "Checking Account Payment Processing";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(6, 275);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 18);
            this.label19.TabIndex = 37;
            this.label19.Text = "Account Name:";
            // 
            // txtPayeeNameCompany
            // 
            this.txtPayeeNameCompany.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeNameCompany.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeNameCompany.Location = new System.Drawing.Point(111, 272);
            this.txtPayeeNameCompany.Name = "txtPayeeNameCompany";
            this.txtPayeeNameCompany.Size = new System.Drawing.Size(301, 23);
            this.txtPayeeNameCompany.TabIndex = 7;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(4, 225);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, 18);
            this.label18.TabIndex = 35;
            this.label18.Text = "Bank Name:";
            // 
            // txtWriteChecksBankName
            // 
            this.txtWriteChecksBankName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWriteChecksBankName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWriteChecksBankName.Location = new System.Drawing.Point(89, 222);
            this.txtWriteChecksBankName.Name = "txtWriteChecksBankName";
            this.txtWriteChecksBankName.Size = new System.Drawing.Size(323, 23);
            this.txtWriteChecksBankName.TabIndex = 6;
            // 
            // maskedTextBoxAccount
            // 
            this.maskedTextBoxAccount.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBoxAccount.Location = new System.Drawing.Point(250, 191);
            this.maskedTextBoxAccount.Mask = "000000000000000000000000";
            this.maskedTextBoxAccount.Name = "maskedTextBoxAccount";
            this.maskedTextBoxAccount.Size = new System.Drawing.Size(162, 26);
            this.maskedTextBoxAccount.TabIndex = 5;
            this.maskedTextBoxAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(179, 196);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 18);
            this.label17.TabIndex = 32;
            this.label17.Text = "Account#";
            // 
            // checkBoxAutoPayCheck
            // 
            this.checkBoxAutoPayCheck.AutoSize = true;
            this.checkBoxAutoPayCheck.BackColor = System.Drawing.Color.Orange;
            this.checkBoxAutoPayCheck.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAutoPayCheck.ForeColor = System.Drawing.Color.Black;
            this.checkBoxAutoPayCheck.Location = new System.Drawing.Point(9, 117);
            this.checkBoxAutoPayCheck.Name = "checkBoxAutoPayCheck";
            this.checkBoxAutoPayCheck.Size = new System.Drawing.Size(271, 46);
            this.checkBoxAutoPayCheck.TabIndex = 31;
            this.checkBoxAutoPayCheck.Text = "Click Here To Setup Auto Pay Only\r\n(to pay, Do Not click here...)";
            this.checkBoxAutoPayCheck.UseVisualStyleBackColor = false;
            // 
            // btnTestCheckAuthorization
            // 
            this.btnTestCheckAuthorization.Location = new System.Drawing.Point(10, 401);
            this.btnTestCheckAuthorization.Name = "btnTestCheckAuthorization";
            this.btnTestCheckAuthorization.Size = new System.Drawing.Size(117, 33);
            this.btnTestCheckAuthorization.TabIndex = 30;
            this.btnTestCheckAuthorization.Text = "Test Authorize.Net";
            this.btnTestCheckAuthorization.UseVisualStyleBackColor = true;
            this.btnTestCheckAuthorization.Visible = false;
            // 
            // comboBoxPayFor
            // 
            this.comboBoxPayFor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPayFor.FormattingEnabled = true;
            this.comboBoxPayFor.Items.AddRange(new object[] {
            "Software Usage"});
            this.comboBoxPayFor.Location = new System.Drawing.Point(89, 88);
            this.comboBoxPayFor.Name = "comboBoxPayFor";
            this.comboBoxPayFor.Size = new System.Drawing.Size(323, 25);
            this.comboBoxPayFor.TabIndex = 1;
            this.comboBoxPayFor.Text = "Software Usage";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 18);
            this.label1.TabIndex = 29;
            this.label1.Text = "Pay For:";
            // 
            // maskedTextBoxMC
            // 
            this.maskedTextBoxMC.Enabled = false;
            this.maskedTextBoxMC.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBoxMC.Location = new System.Drawing.Point(337, 127);
            this.maskedTextBoxMC.Mask = "0000000";
            this.maskedTextBoxMC.Name = "maskedTextBoxMC";
            this.maskedTextBoxMC.Size = new System.Drawing.Size(75, 26);
            this.maskedTextBoxMC.TabIndex = 2;
            this.maskedTextBoxMC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(298, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 18);
            this.label2.TabIndex = 27;
            this.label2.Text = "MC#";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(177, 381);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(108, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // maskedTextBoxRouting
            // 
            this.maskedTextBoxRouting.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBoxRouting.Location = new System.Drawing.Point(89, 190);
            this.maskedTextBoxRouting.Mask = "000000000";
            this.maskedTextBoxRouting.Name = "maskedTextBoxRouting";
            this.maskedTextBoxRouting.Size = new System.Drawing.Size(88, 26);
            this.maskedTextBoxRouting.TabIndex = 4;
            this.maskedTextBoxRouting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBoxRouting.Leave += new System.EventHandler(this.maskedTextBoxRouting_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Yellow;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(405, 54);
            this.label3.TabIndex = 24;
            this.label3.Text = "Make sure to enter accurate information to avoid a service \r\ninteruption as well as a $35.00 returned check fee charged for \r\nany returned item for any reason.\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Yellow;
            this.label4.Location = new System.Drawing.Point(321, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 24);
            this.label4.TabIndex = 23;
            this.label4.Text = "3 digits";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Yellow;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label5.Location = new System.Drawing.Point(7, 250);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(366, 18);
            this.label5.TabIndex = 22;
            this.label5.Text = "Account Name and Address, as it appears on your check";
            // 
            // lblPayNowConfirmationNumberCheck
            // 
            this.lblPayNowConfirmationNumberCheck.AutoSize = true;
            this.lblPayNowConfirmationNumberCheck.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayNowConfirmationNumberCheck.Location = new System.Drawing.Point(5, 378);
            this.lblPayNowConfirmationNumberCheck.Name = "lblPayNowConfirmationNumberCheck";
            this.lblPayNowConfirmationNumberCheck.Size = new System.Drawing.Size(132, 18);
            this.lblPayNowConfirmationNumberCheck.TabIndex = 21;
            this.lblPayNowConfirmationNumberCheck.Text = "Transaction Status:";
            // 
            // txtCheckAmount
            // 
            this.txtCheckAmount.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheckAmount.Location = new System.Drawing.Point(301, 160);
            this.txtCheckAmount.Name = "txtCheckAmount";
            this.txtCheckAmount.Size = new System.Drawing.Size(111, 26);
            this.txtCheckAmount.TabIndex = 3;
            this.txtCheckAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCheckAmount.Leave += new System.EventHandler(this.txtCheckAmount_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(150, 164);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(146, 21);
            this.label7.TabIndex = 19;
            this.label7.Text = "Payment Amount $";
            // 
            // btnPayNowCheck
            // 
            this.btnPayNowCheck.Enabled = false;
            this.btnPayNowCheck.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPayNowCheck.Location = new System.Drawing.Point(337, 390);
            this.btnPayNowCheck.Name = "btnPayNowCheck";
            this.btnPayNowCheck.Size = new System.Drawing.Size(75, 34);
            this.btnPayNowCheck.TabIndex = 14;
            this.btnPayNowCheck.Text = "Pay Now";
            this.btnPayNowCheck.UseVisualStyleBackColor = true;
            this.btnPayNowCheck.Click += new System.EventHandler(this.btnPayNowCheck_Click);
            // 
            // txtPayeeZip
            // 
            this.txtPayeeZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeZip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeZip.Location = new System.Drawing.Point(363, 350);
            this.txtPayeeZip.Name = "txtPayeeZip";
            this.txtPayeeZip.Size = new System.Drawing.Size(49, 23);
            this.txtPayeeZip.TabIndex = 13;
            this.txtPayeeZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(328, 353);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 18);
            this.label8.TabIndex = 16;
            this.label8.Text = "Zip:";
            // 
            // txtPayeeState
            // 
            this.txtPayeeState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeState.Location = new System.Drawing.Point(294, 350);
            this.txtPayeeState.Name = "txtPayeeState";
            this.txtPayeeState.Size = new System.Drawing.Size(32, 23);
            this.txtPayeeState.TabIndex = 12;
            this.txtPayeeState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(249, 353);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 18);
            this.label9.TabIndex = 14;
            this.label9.Text = "State:";
            // 
            // txtPayeeCity
            // 
            this.txtPayeeCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeCity.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeCity.Location = new System.Drawing.Point(89, 350);
            this.txtPayeeCity.Name = "txtPayeeCity";
            this.txtPayeeCity.Size = new System.Drawing.Size(160, 23);
            this.txtPayeeCity.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(8, 353);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 18);
            this.label10.TabIndex = 12;
            this.label10.Text = "City:";
            // 
            // txtPayeeAddress
            // 
            this.txtPayeeAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeAddress.Location = new System.Drawing.Point(89, 324);
            this.txtPayeeAddress.Name = "txtPayeeAddress";
            this.txtPayeeAddress.Size = new System.Drawing.Size(323, 23);
            this.txtPayeeAddress.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(8, 327);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 18);
            this.label11.TabIndex = 10;
            this.label11.Text = "Address:";
            // 
            // txtPayeeNameLast
            // 
            this.txtPayeeNameLast.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeNameLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeNameLast.Location = new System.Drawing.Point(301, 298);
            this.txtPayeeNameLast.Name = "txtPayeeNameLast";
            this.txtPayeeNameLast.Size = new System.Drawing.Size(111, 23);
            this.txtPayeeNameLast.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(221, 301);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 18);
            this.label12.TabIndex = 8;
            this.label12.Text = "Last Name:";
            // 
            // txtPayeeNameFirst
            // 
            this.txtPayeeNameFirst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPayeeNameFirst.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayeeNameFirst.Location = new System.Drawing.Point(89, 298);
            this.txtPayeeNameFirst.Name = "txtPayeeNameFirst";
            this.txtPayeeNameFirst.Size = new System.Drawing.Size(130, 23);
            this.txtPayeeNameFirst.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(8, 301);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 18);
            this.label13.TabIndex = 6;
            this.label13.Text = "First Name:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(8, 195);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 18);
            this.label16.TabIndex = 0;
            this.label16.Text = "Routing#";
            // 
            // maskedTextBox3
            // 
            this.maskedTextBox3.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBox3.Location = new System.Drawing.Point(749, 246);
            this.maskedTextBox3.Mask = "0000";
            this.maskedTextBox3.Name = "maskedTextBox3";
            this.maskedTextBox3.Size = new System.Drawing.Size(49, 26);
            this.maskedTextBox3.TabIndex = 6;
            this.maskedTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBox3.Visible = false;
            // 
            // maskedTextBox4
            // 
            this.maskedTextBox4.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBox4.Location = new System.Drawing.Point(716, 195);
            this.maskedTextBox4.Mask = "00/00";
            this.maskedTextBox4.Name = "maskedTextBox4";
            this.maskedTextBox4.Size = new System.Drawing.Size(82, 26);
            this.maskedTextBox4.TabIndex = 5;
            this.maskedTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBox4.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(709, 251);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 18);
            this.label14.TabIndex = 4;
            this.label14.Text = "CVV";
            this.label14.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(635, 200);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 18);
            this.label15.TabIndex = 2;
            this.label15.Text = "Expiry Date:";
            this.label15.Visible = false;
            // 
            // radioButtonCardAccount
            // 
            this.radioButtonCardAccount.AutoSize = true;
            this.radioButtonCardAccount.Checked = true;
            this.radioButtonCardAccount.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radioButtonCardAccount.Location = new System.Drawing.Point(652, 36);
            this.radioButtonCardAccount.Name = "radioButtonCardAccount";
            this.radioButtonCardAccount.Size = new System.Drawing.Size(129, 21);
            this.radioButtonCardAccount.TabIndex = 411;
            this.radioButtonCardAccount.TabStop = true;
            this.radioButtonCardAccount.Text = "Credit/Debit Card";
            this.radioButtonCardAccount.UseVisualStyleBackColor = true;
            this.radioButtonCardAccount.CheckedChanged += new System.EventHandler(this.radioButtonCardAccount_CheckedChanged);
            // 
            // radioButtonCheckingAccount
            // 
            this.radioButtonCheckingAccount.AutoSize = true;
            this.radioButtonCheckingAccount.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radioButtonCheckingAccount.Location = new System.Drawing.Point(652, 71);
            this.radioButtonCheckingAccount.Name = "radioButtonCheckingAccount";
            this.radioButtonCheckingAccount.Size = new System.Drawing.Size(131, 21);
            this.radioButtonCheckingAccount.TabIndex = 412;
            this.radioButtonCheckingAccount.Text = "Checking Account";
            this.radioButtonCheckingAccount.UseVisualStyleBackColor = true;
            this.radioButtonCheckingAccount.CheckedChanged += new System.EventHandler(this.radioButtonCheckingAccount_CheckedChanged);
            // 
            // dgvSubscriptions
            // 
            this.dgvSubscriptions.AllowUserToAddRows = false;
            this.dgvSubscriptions.AllowUserToDeleteRows = false;
            this.dgvSubscriptions.AllowUserToResizeColumns = false;
            this.dgvSubscriptions.AllowUserToResizeRows = false;
            this.dgvSubscriptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSubscriptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubscriptions.Location = new System.Drawing.Point(10, 205);
            this.dgvSubscriptions.MultiSelect = false;
            this.dgvSubscriptions.Name = "dgvSubscriptions";
            this.dgvSubscriptions.ReadOnly = true;
            this.dgvSubscriptions.RowHeadersVisible = false;
            this.dgvSubscriptions.Size = new System.Drawing.Size(354, 96);
            this.dgvSubscriptions.TabIndex = 413;
            this.dgvSubscriptions.DataSourceChanged += new System.EventHandler(this.dgvSubscriptions_DataSourceChanged);
            this.dgvSubscriptions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubscriptions_CellContentClick);
            // 
            // lblCancelledNotice
            // 
            this.lblCancelledNotice.AutoSize = true;
            this.lblCancelledNotice.BackColor = System.Drawing.Color.Yellow;
            this.lblCancelledNotice.Font = new System.Drawing.Font("Franklin Gothic Demi", 18F);
            this.lblCancelledNotice.ForeColor = System.Drawing.Color.Black;
            this.lblCancelledNotice.Location = new System.Drawing.Point(668, 122);
            this.lblCancelledNotice.Name = "lblCancelledNotice";
            this.lblCancelledNotice.Size = new System.Drawing.Size(117, 30);
            this.lblCancelledNotice.TabIndex = 414;
            this.lblCancelledNotice.Text = "Cancelled";
            this.lblCancelledNotice.Visible = false;
            // 
            // checkBoxTest
            // 
            this.checkBoxTest.AutoSize = true;
            this.checkBoxTest.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.checkBoxTest.Location = new System.Drawing.Point(706, 479);
            this.checkBoxTest.Name = "checkBoxTest";
            this.checkBoxTest.Size = new System.Drawing.Size(92, 22);
            this.checkBoxTest.TabIndex = 415;
            this.checkBoxTest.Text = "Test Mode";
            this.checkBoxTest.UseVisualStyleBackColor = true;
            this.checkBoxTest.CheckedChanged += new System.EventHandler(this.checkBoxTest_CheckedChanged);
            // 
            // lblSubscriptions
            // 
            this.lblSubscriptions.AutoSize = true;
            this.lblSubscriptions.Font = new System.Drawing.Font("Franklin Gothic Demi", 15F);
            this.lblSubscriptions.ForeColor = System.Drawing.Color.White;
            this.lblSubscriptions.Location = new System.Drawing.Point(634, 166);
            this.lblSubscriptions.Name = "lblSubscriptions";
            this.lblSubscriptions.Size = new System.Drawing.Size(161, 25);
            this.lblSubscriptions.TabIndex = 416;
            this.lblSubscriptions.Text = "Subscription Info";
            this.lblSubscriptions.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dgvFeeBasis
            // 
            this.dgvFeeBasis.AllowUserToAddRows = false;
            this.dgvFeeBasis.AllowUserToDeleteRows = false;
            this.dgvFeeBasis.AllowUserToResizeColumns = false;
            this.dgvFeeBasis.AllowUserToResizeRows = false;
            this.dgvFeeBasis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFeeBasis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFeeBasis.Location = new System.Drawing.Point(450, 334);
            this.dgvFeeBasis.MultiSelect = false;
            this.dgvFeeBasis.Name = "dgvFeeBasis";
            this.dgvFeeBasis.ReadOnly = true;
            this.dgvFeeBasis.RowHeadersVisible = false;
            this.dgvFeeBasis.Size = new System.Drawing.Size(354, 96);
            this.dgvFeeBasis.TabIndex = 417;
            // 
            // lblLast_Paid
            // 
            this.lblLast_Paid.AutoSize = true;
            this.lblLast_Paid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLast_Paid.ForeColor = System.Drawing.Color.White;
            this.lblLast_Paid.Location = new System.Drawing.Point(604, 153);
            this.lblLast_Paid.Name = "lblLast_Paid";
            this.lblLast_Paid.Size = new System.Drawing.Size(33, 18);
            this.lblLast_Paid.TabIndex = 4;
            this.lblLast_Paid.Text = "CVV";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(685, 459);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 18);
            this.label6.TabIndex = 418;
            this.label6.Text = "EmailAddress:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonClickToCloseELNEBEX);
            this.panel1.Controls.Add(this.buttonClickToPay);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Location = new System.Drawing.Point(10, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(385, 259);
            this.panel1.TabIndex = 419;
            this.panel1.Visible = false;
            // 
            // buttonClickToCloseELNEBEX
            // 
            this.buttonClickToCloseELNEBEX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClickToCloseELNEBEX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.buttonClickToCloseELNEBEX.Location = new System.Drawing.Point(225, 219);
            this.buttonClickToCloseELNEBEX.Name = "buttonClickToCloseELNEBEX";
            this.buttonClickToCloseELNEBEX.Size = new System.Drawing.Size(147, 29);
            this.buttonClickToCloseELNEBEX.TabIndex = 2;
            this.buttonClickToCloseELNEBEX.Text = "Click To Pay";
            this.buttonClickToCloseELNEBEX.UseVisualStyleBackColor = true;
            this.buttonClickToCloseELNEBEX.Click += new System.EventHandler(this.buttonClickToCloseELNEBEX_Click);
            // 
            // buttonClickToPay
            // 
            this.buttonClickToPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClickToPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.buttonClickToPay.Location = new System.Drawing.Point(71, 219);
            this.buttonClickToPay.Name = "buttonClickToPay";
            this.buttonClickToPay.Size = new System.Drawing.Size(147, 29);
            this.buttonClickToPay.TabIndex = 1;
            this.buttonClickToPay.Text = "Click To Pay";
            this.buttonClickToPay.UseVisualStyleBackColor = true;
            this.buttonClickToPay.Click += new System.EventHandler(this.buttonClickToPay_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label20.Location = new System.Drawing.Point(182, 118);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(418, 96);
            this.label20.TabIndex = 0;
            this.label20.Text = "Our records indicate that a payment is overdue.\r\nPlease process the payment before you proceed\r\n\r\nThank you for your business\r\n";
            // 
            // frmPayELNEBEX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(810, 507);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panelPaymentScreenCheck);
            this.Controls.Add(this.panelPaymentScreen);
            this.Controls.Add(this.dgvSubscriptions);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.dgvFeeBasis);
            this.Controls.Add(this.lblSubscriptions);
            this.Controls.Add(this.checkBoxTest);
            this.Controls.Add(this.lblCancelledNotice);
            this.Controls.Add(this.radioButtonCheckingAccount);
            this.Controls.Add(this.radioButtonCardAccount);
            this.Controls.Add(this.lblIncomeCollectionEmailAddress);
            this.Controls.Add(this.lblIncomeCollectionCompany);
            this.Controls.Add(this.maskedTextBox4);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.maskedTextBox3);
            this.Controls.Add(this.lblLast_Paid);
            this.Controls.Add(this.label14);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPayELNEBEX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pay or Setup Subscription";
            this.Load += new System.EventHandler(this.frmPayELNEBEX_Load);
            this.panelPaymentScreen.ResumeLayout(false);
            this.groupBoxCardPayment.ResumeLayout(false);
            this.groupBoxCardPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panelPaymentScreenCheck.ResumeLayout(false);
            this.groupBoxCheckPayment.ResumeLayout(false);
            this.groupBoxCheckPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubscriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeeBasis)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelPaymentScreen;
        private System.Windows.Forms.GroupBox groupBoxCardPayment;
        private System.Windows.Forms.CheckBox checkBoxANetSubscriptionOnly;
        private System.Windows.Forms.Button btnTestAuthorizeNet;
        private System.Windows.Forms.ComboBox cmbANetPayFor;
        private System.Windows.Forms.Label label521;
        private System.Windows.Forms.MaskedTextBox mtxtANetMC;
        private System.Windows.Forms.Label label522;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.MaskedTextBox mtxtANetCardNumber;
        private System.Windows.Forms.MaskedTextBox mtxtANetCardCVV;
        private System.Windows.Forms.MaskedTextBox mtxtANetCardExpiryDate;
        private System.Windows.Forms.Label label523;
        private System.Windows.Forms.Label label524;
        private System.Windows.Forms.Label label525;
        private System.Windows.Forms.Label lblPayNowConfirmationNumber;
        private System.Windows.Forms.TextBox txtANetAmount;
        private System.Windows.Forms.Label label526;
        private System.Windows.Forms.Button btnPayNow;
        private System.Windows.Forms.TextBox txtANetZip;
        private System.Windows.Forms.Label label527;
        private System.Windows.Forms.TextBox txtANetState;
        private System.Windows.Forms.Label label528;
        private System.Windows.Forms.TextBox txtANetCity;
        private System.Windows.Forms.Label label529;
        private System.Windows.Forms.TextBox txtANetAddress;
        private System.Windows.Forms.Label label530;
        private System.Windows.Forms.TextBox txtANetLastName;
        private System.Windows.Forms.Label label531;
        private System.Windows.Forms.TextBox txtANetFirstName;
        private System.Windows.Forms.Label label532;
        private System.Windows.Forms.Label label533;
        private System.Windows.Forms.Label label534;
        private System.Windows.Forms.Label label535;
        private System.Windows.Forms.Label lblIncomeCollectionCompany;
        private System.Windows.Forms.Label lblIncomeCollectionEmailAddress;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panelPaymentScreenCheck;
        private System.Windows.Forms.GroupBox groupBoxCheckPayment;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPayeeNameCompany;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtWriteChecksBankName;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxAccount;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBoxAutoPayCheck;
        private System.Windows.Forms.Button btnTestCheckAuthorization;
        private System.Windows.Forms.ComboBox comboBoxPayFor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxMC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxRouting;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPayNowConfirmationNumberCheck;
        private System.Windows.Forms.TextBox txtCheckAmount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnPayNowCheck;
        private System.Windows.Forms.TextBox txtPayeeZip;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPayeeState;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPayeeCity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPayeeAddress;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPayeeNameLast;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPayeeNameFirst;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MaskedTextBox maskedTextBox3;
        private System.Windows.Forms.MaskedTextBox maskedTextBox4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton radioButtonCardAccount;
        private System.Windows.Forms.RadioButton radioButtonCheckingAccount;
        private System.Windows.Forms.DataGridView dgvSubscriptions;
        private System.Windows.Forms.Label lblCancelledNotice;
        private System.Windows.Forms.CheckBox checkBoxTest;
        private System.Windows.Forms.Label lblSubscriptions;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView dgvFeeBasis;
        private System.Windows.Forms.Label lblLast_Paid;
        private System.Windows.Forms.Button btnSubscribeNow;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonClickToPay;
        private System.Windows.Forms.Button buttonClickToCloseELNEBEX;
    }
}
