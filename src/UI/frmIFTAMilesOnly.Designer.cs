namespace ELNEBEX.UI
{
    partial class frmIFTAMilesOnly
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxMCNumber = new System.Windows.Forms.TextBox();
            this.textBoxTruckNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLoadNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridViewAddStops = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSaveLoad = new System.Windows.Forms.Button();
            this.dataGridViewAllLoads = new System.Windows.Forms.DataGridView();
            this.dataGridViewIFTAMiles = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxQuarter = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonClearLoadData = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonDeleteLoad = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonGetLoadsFromExcel = new System.Windows.Forms.Button();
            this.sfDataGrid1 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllLoads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIFTAMiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "MC Number";
            // 
            // textBoxMCNumber
            // 
            this.textBoxMCNumber.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxMCNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMCNumber.Location = new System.Drawing.Point(97, 26);
            this.textBoxMCNumber.Name = "textBoxMCNumber";
            this.textBoxMCNumber.Size = new System.Drawing.Size(100, 22);
            this.textBoxMCNumber.TabIndex = 1;
            this.textBoxMCNumber.Leave += new System.EventHandler(this.textBoxMCNumber_Leave);
            // 
            // textBoxTruckNumber
            // 
            this.textBoxTruckNumber.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxTruckNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTruckNumber.Location = new System.Drawing.Point(279, 26);
            this.textBoxTruckNumber.Name = "textBoxTruckNumber";
            this.textBoxTruckNumber.Size = new System.Drawing.Size(137, 22);
            this.textBoxTruckNumber.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(201, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Truck Number";
            // 
            // textBoxLoadNumber
            // 
            this.textBoxLoadNumber.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxLoadNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLoadNumber.Location = new System.Drawing.Point(97, 48);
            this.textBoxLoadNumber.Name = "textBoxLoadNumber";
            this.textBoxLoadNumber.Size = new System.Drawing.Size(319, 22);
            this.textBoxLoadNumber.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Load Number";
            // 
            // dataGridViewAddStops
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAddStops.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAddStops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAddStops.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewAddStops.Location = new System.Drawing.Point(24, 94);
            this.dataGridViewAddStops.Name = "dataGridViewAddStops";
            this.dataGridViewAddStops.Size = new System.Drawing.Size(392, 186);
            this.dataGridViewAddStops.TabIndex = 10;
            this.dataGridViewAddStops.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAddStops_CellEndEdit);
            this.dataGridViewAddStops.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAddStops_DataError);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(21, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "Stops";
            // 
            // buttonSaveLoad
            // 
            this.buttonSaveLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveLoad.Location = new System.Drawing.Point(322, 291);
            this.buttonSaveLoad.Name = "buttonSaveLoad";
            this.buttonSaveLoad.Size = new System.Drawing.Size(94, 23);
            this.buttonSaveLoad.TabIndex = 12;
            this.buttonSaveLoad.Text = "Save Load";
            this.buttonSaveLoad.UseVisualStyleBackColor = true;
            this.buttonSaveLoad.Click += new System.EventHandler(this.buttonSaveLoad_Click);
            // 
            // dataGridViewAllLoads
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAllLoads.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAllLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAllLoads.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewAllLoads.Location = new System.Drawing.Point(24, 417);
            this.dataGridViewAllLoads.Name = "dataGridViewAllLoads";
            this.dataGridViewAllLoads.Size = new System.Drawing.Size(903, 264);
            this.dataGridViewAllLoads.TabIndex = 13;
            this.dataGridViewAllLoads.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAllLoads_CellContentClick);
            // 
            // dataGridViewIFTAMiles
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewIFTAMiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewIFTAMiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewIFTAMiles.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewIFTAMiles.Location = new System.Drawing.Point(587, 51);
            this.dataGridViewIFTAMiles.Name = "dataGridViewIFTAMiles";
            this.dataGridViewIFTAMiles.Size = new System.Drawing.Size(340, 362);
            this.dataGridViewIFTAMiles.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(585, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 34);
            this.label7.TabIndex = 15;
            this.label7.Text = "IFTA Miles: 0\r\nIFTA States: 0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(21, 396);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 17);
            this.label8.TabIndex = 16;
            this.label8.Text = "All Loads";
            // 
            // comboBoxQuarter
            // 
            this.comboBoxQuarter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxQuarter.FormattingEnabled = true;
            this.comboBoxQuarter.Location = new System.Drawing.Point(834, 5);
            this.comboBoxQuarter.Name = "comboBoxQuarter";
            this.comboBoxQuarter.Size = new System.Drawing.Size(93, 21);
            this.comboBoxQuarter.TabIndex = 17;
            this.comboBoxQuarter.SelectedValueChanged += new System.EventHandler(this.comboBoxQuarter_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(772, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 17);
            this.label4.TabIndex = 18;
            this.label4.Text = "Quarter";
            // 
            // buttonClearLoadData
            // 
            this.buttonClearLoadData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClearLoadData.Location = new System.Drawing.Point(171, 291);
            this.buttonClearLoadData.Name = "buttonClearLoadData";
            this.buttonClearLoadData.Size = new System.Drawing.Size(145, 23);
            this.buttonClearLoadData.TabIndex = 19;
            this.buttonClearLoadData.Text = "Clear Load Data";
            this.buttonClearLoadData.UseVisualStyleBackColor = true;
            this.buttonClearLoadData.Click += new System.EventHandler(this.buttonClearLoadData_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(21, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 16);
            this.label5.TabIndex = 20;
            this.label5.Text = "Carrier Name:";
            // 
            // buttonDeleteLoad
            // 
            this.buttonDeleteLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteLoad.Location = new System.Drawing.Point(24, 291);
            this.buttonDeleteLoad.Name = "buttonDeleteLoad";
            this.buttonDeleteLoad.Size = new System.Drawing.Size(114, 23);
            this.buttonDeleteLoad.TabIndex = 21;
            this.buttonDeleteLoad.Text = "Delete Load";
            this.buttonDeleteLoad.UseVisualStyleBackColor = true;
            this.buttonDeleteLoad.Click += new System.EventHandler(this.buttonDeleteLoad_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(250, 396);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(172, 17);
            this.label9.TabIndex = 22;
            this.label9.Text = "MC: 000000 : Loads: 0";
            // 
            // buttonGetLoadsFromExcel
            // 
            this.buttonGetLoadsFromExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGetLoadsFromExcel.Location = new System.Drawing.Point(134, 336);
            this.buttonGetLoadsFromExcel.Name = "buttonGetLoadsFromExcel";
            this.buttonGetLoadsFromExcel.Size = new System.Drawing.Size(182, 23);
            this.buttonGetLoadsFromExcel.TabIndex = 23;
            this.buttonGetLoadsFromExcel.Text = "Get Loads From Excel";
            this.buttonGetLoadsFromExcel.UseVisualStyleBackColor = true;
            this.buttonGetLoadsFromExcel.Click += new System.EventHandler(this.buttonGetLoadsFromExcel_Click);
            // 
            // sfDataGrid1
            // 
            this.sfDataGrid1.AccessibleName = "Table";
            this.sfDataGrid1.Location = new System.Drawing.Point(436, 334);
            this.sfDataGrid1.Name = "sfDataGrid1";
            this.sfDataGrid1.Size = new System.Drawing.Size(145, 58);
            this.sfDataGrid1.TabIndex = 24;
            this.sfDataGrid1.Text = "sfDataGrid1";
            // 
            // frmIFTAMilesOnly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(939, 702);
            this.Controls.Add(this.sfDataGrid1);
            this.Controls.Add(this.buttonGetLoadsFromExcel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxQuarter);
            this.Controls.Add(this.buttonDeleteLoad);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonClearLoadData);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dataGridViewIFTAMiles);
            this.Controls.Add(this.dataGridViewAllLoads);
            this.Controls.Add(this.buttonSaveLoad);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dataGridViewAddStops);
            this.Controls.Add(this.textBoxLoadNumber);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxTruckNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMCNumber);
            this.Controls.Add(this.label1);
            this.Name = "frmIFTAMilesOnly";
            this.Text = "frmIFTAMilesOnly";
            this.Load += new System.EventHandler(this.frmIFTAMilesOnly_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllLoads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIFTAMiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxMCNumber;
        private System.Windows.Forms.TextBox textBoxTruckNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLoadNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridViewAddStops;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSaveLoad;
        private System.Windows.Forms.DataGridView dataGridViewAllLoads;
        private System.Windows.Forms.DataGridView dataGridViewIFTAMiles;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxQuarter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonClearLoadData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonDeleteLoad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonGetLoadsFromExcel;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
