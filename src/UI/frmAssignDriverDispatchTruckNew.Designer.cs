using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELNEBEX;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.files;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.XlsIO;

namespace ELNEBEX.UI
{
    partial class frmAssignDriverDispatchTruckNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssignDriverDispatchTruckNew));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveAssignments = new System.Windows.Forms.Button();
            this.groupBoxAssignCards = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAssignmentUnSettled = new System.Windows.Forms.Label();
            this.lblAssignmentUnAssigned = new System.Windows.Forms.Label();
            this.lblotherCardInfo = new System.Windows.Forms.Label();
            this.dgvAssignDispatcherAndOrTruck = new System.Windows.Forms.DataGridView();
            this.cmbMC = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lblAssignmentHeader = new System.Windows.Forms.Label();
            this.btnDispatcherOrTruck = new System.Windows.Forms.Button();
            this.groupBoxAssignCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignDispatcherAndOrTruck)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(1234, 721);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 29);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveAssignments
            // 
            this.btnSaveAssignments.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.btnSaveAssignments.Location = new System.Drawing.Point(1054, 721);
            this.btnSaveAssignments.Name = "btnSaveAssignments";
            this.btnSaveAssignments.Size = new System.Drawing.Size(174, 29);
            this.btnSaveAssignments.TabIndex = 14;
            this.btnSaveAssignments.Text = "Save Assignments";
            this.btnSaveAssignments.UseVisualStyleBackColor = true;
            this.btnSaveAssignments.Click += new System.EventHandler(this.btnSaveAssignments_Click);
            // 
            // groupBoxAssignCards
            // 
            this.groupBoxAssignCards.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAssignCards.Controls.Add(this.label1);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentUnSettled);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentUnAssigned);
            this.groupBoxAssignCards.Controls.Add(this.lblotherCardInfo);
            this.groupBoxAssignCards.Controls.Add(this.dgvAssignDispatcherAndOrTruck);
            this.groupBoxAssignCards.Controls.Add(this.cmbMC);
            this.groupBoxAssignCards.Controls.Add(this.button1);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentHeader);
            this.groupBoxAssignCards.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F);
            this.groupBoxAssignCards.Location = new System.Drawing.Point(16, 9);
            this.groupBoxAssignCards.Name = "groupBoxAssignCards";
            this.groupBoxAssignCards.Size = new System.Drawing.Size(1278, 706);
            this.groupBoxAssignCards.TabIndex = 15;
            this.groupBoxAssignCards.TabStop = false;
            this.groupBoxAssignCards.Text = "Assign Dispatcher And/Or Truck To Driver";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 14F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(333, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 25);
            this.label1.TabIndex = 12;
            this.label1.Text = "MC:";
            this.label1.Visible = false;
            // 
            // lblAssignmentUnSettled
            // 
            this.lblAssignmentUnSettled.AutoSize = true;
            this.lblAssignmentUnSettled.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentUnSettled.Location = new System.Drawing.Point(750, 26);
            this.lblAssignmentUnSettled.Name = "lblAssignmentUnSettled";
            this.lblAssignmentUnSettled.Size = new System.Drawing.Size(100, 25);
            this.lblAssignmentUnSettled.TabIndex = 11;
            this.lblAssignmentUnSettled.Text = "UnSettled";
            // 
            // lblAssignmentUnAssigned
            // 
            this.lblAssignmentUnAssigned.AutoSize = true;
            this.lblAssignmentUnAssigned.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentUnAssigned.Location = new System.Drawing.Point(474, 28);
            this.lblAssignmentUnAssigned.Name = "lblAssignmentUnAssigned";
            this.lblAssignmentUnAssigned.Size = new System.Drawing.Size(118, 25);
            this.lblAssignmentUnAssigned.TabIndex = 10;
            this.lblAssignmentUnAssigned.Text = "UnAssigned";
            // 
            // lblotherCardInfo
            // 
            this.lblotherCardInfo.AutoSize = true;
            this.lblotherCardInfo.Location = new System.Drawing.Point(275, 275);
            this.lblotherCardInfo.Name = "lblotherCardInfo";
            this.lblotherCardInfo.Size = new System.Drawing.Size(127, 21);
            this.lblotherCardInfo.TabIndex = 9;
            this.lblotherCardInfo.Text = "lblOtherCardInfo";
            this.lblotherCardInfo.Visible = false;
            this.lblotherCardInfo.Click += new System.EventHandler(this.lblotherCardInfo_Click);
            // 
            // dgvAssignDispatcherAndOrTruck
            // 
            this.dgvAssignDispatcherAndOrTruck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAssignDispatcherAndOrTruck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssignDispatcherAndOrTruck.Location = new System.Drawing.Point(6, 61);
            this.dgvAssignDispatcherAndOrTruck.Name = "dgvAssignDispatcherAndOrTruck";
            this.dgvAssignDispatcherAndOrTruck.Size = new System.Drawing.Size(1266, 633);
            this.dgvAssignDispatcherAndOrTruck.TabIndex = 8;
            this.dgvAssignDispatcherAndOrTruck.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssignDispatcherAndOrTruck_CellEndEdit);
            // 
            // cmbMC
            // 
            this.cmbMC.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.cmbMC.FormattingEnabled = true;
            this.cmbMC.Items.AddRange(new object[] {
            "Fuel Cards",
            "Fuel Transactions",
            "Factoring Receipts",
            "Broker Receipts"});
            this.cmbMC.Location = new System.Drawing.Point(381, 26);
            this.cmbMC.Name = "cmbMC";
            this.cmbMC.Size = new System.Drawing.Size(87, 29);
            this.cmbMC.TabIndex = 0;
            this.cmbMC.Text = "059908";
            this.cmbMC.Visible = false;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(1097, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(174, 29);
            this.button1.TabIndex = 3;
            this.button1.Text = "Upload Spreadsheet";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // lblAssignmentHeader
            // 
            this.lblAssignmentHeader.AutoSize = true;
            this.lblAssignmentHeader.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentHeader.Location = new System.Drawing.Point(5, 25);
            this.lblAssignmentHeader.Name = "lblAssignmentHeader";
            this.lblAssignmentHeader.Size = new System.Drawing.Size(177, 25);
            this.lblAssignmentHeader.TabIndex = 4;
            this.lblAssignmentHeader.Text = "Select Department";
            // 
            // btnDispatcherOrTruck
            // 
            this.btnDispatcherOrTruck.Font = new System.Drawing.Font(ELNEBEX.Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.btnDispatcherOrTruck.Location = new System.Drawing.Point(725, 721);
            this.btnDispatcherOrTruck.Name = "btnDispatcherOrTruck";
            this.btnDispatcherOrTruck.Size = new System.Drawing.Size(291, 29);
            this.btnDispatcherOrTruck.TabIndex = 17;
            this.btnDispatcherOrTruck.Text = "Switch To Dispatcher Assignments";
            this.btnDispatcherOrTruck.UseVisualStyleBackColor = true;
            this.btnDispatcherOrTruck.Click += new System.EventHandler(this.btnDispatcherOrTruck_Click);
            // 
            // frmAssignDriverDispatchTruckNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1311, 765);
            this.Controls.Add(this.btnDispatcherOrTruck);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveAssignments);
            this.Controls.Add(this.groupBoxAssignCards);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAssignDriverDispatchTruckNew";
            this.Text = "frmAssignDriverDispatchTruckNew";
            this.Load += new System.EventHandler(this.frmAssignDriverDispatchTruckNew_Load);
            this.groupBoxAssignCards.ResumeLayout(false);
            this.groupBoxAssignCards.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignDispatcherAndOrTruck)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Button btnClose;
        private Button btnSaveAssignments;
        private GroupBox groupBoxAssignCards;
        private Label label1;
        private Label lblAssignmentUnSettled;
        private Label lblAssignmentUnAssigned;
        private Label lblotherCardInfo;
        private DataGridView dgvAssignDispatcherAndOrTruck;
        private ComboBox cmbMC;
        private Button button1;
        private Label lblAssignmentHeader;
        private Button btnDispatcherOrTruck;
    }
}
