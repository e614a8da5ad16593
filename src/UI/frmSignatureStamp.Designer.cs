using ELNEBEX.BusinessLogic;
using System;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmSignatureStamp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSignatureStamp));
            this.panelStamp = new System.Windows.Forms.Panel();
            this.lblStampRight = new System.Windows.Forms.Label();
            this.lblStampLeft = new System.Windows.Forms.Label();
            this.lblStampTop = new System.Windows.Forms.Label();
            this.lblStampBottom = new System.Windows.Forms.Label();
            this.lblStampMC = new System.Windows.Forms.Label();
            this.lblStampCarrier = new System.Windows.Forms.Label();
            this.lblStampTruck = new System.Windows.Forms.Label();
            this.lblStampDriver = new System.Windows.Forms.Label();
            this.lblStampDispatch = new System.Windows.Forms.Label();
            this.lblStampAccepted = new System.Windows.Forms.Label();
            this.panelStamp.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStamp
            // 
            this.panelStamp.BackColor = System.Drawing.Color.White;
            this.panelStamp.Controls.Add(this.lblStampRight);
            this.panelStamp.Controls.Add(this.lblStampLeft);
            this.panelStamp.Controls.Add(this.lblStampTop);
            this.panelStamp.Controls.Add(this.lblStampBottom);
            this.panelStamp.Controls.Add(this.lblStampMC);
            this.panelStamp.Controls.Add(this.lblStampCarrier);
            this.panelStamp.Controls.Add(this.lblStampTruck);
            this.panelStamp.Controls.Add(this.lblStampDriver);
            this.panelStamp.Controls.Add(this.lblStampDispatch);
            this.panelStamp.Controls.Add(this.lblStampAccepted);
            this.panelStamp.Location = new System.Drawing.Point(1, 1);
            this.panelStamp.Name = "panelStamp";
            this.panelStamp.Size = new System.Drawing.Size(498, 207);
            this.panelStamp.TabIndex = 408;
            // 
            // lblStampRight
            // 
            this.lblStampRight.AccessibleDescription = "74555";
            this.lblStampRight.AutoSize = true;
            this.lblStampRight.BackColor = System.Drawing.Color.Green;
            this.lblStampRight.Location = new System.Drawing.Point(485, 6);
            this.lblStampRight.MaximumSize = new System.Drawing.Size(175, 7);
            this.lblStampRight.MinimumSize = new System.Drawing.Size(7, 191);
            this.lblStampRight.Name = "lblStampRight";
            this.lblStampRight.Size = new System.Drawing.Size(7, 191);
            this.lblStampRight.TabIndex = 41;
            // 
            // lblStampLeft
            // 
            this.lblStampLeft.AccessibleDescription = "74555";
            this.lblStampLeft.AutoSize = true;
            this.lblStampLeft.BackColor = System.Drawing.Color.Green;
            this.lblStampLeft.Location = new System.Drawing.Point(5, 6);
            this.lblStampLeft.MaximumSize = new System.Drawing.Size(175, 7);
            this.lblStampLeft.MinimumSize = new System.Drawing.Size(7, 191);
            this.lblStampLeft.Name = "lblStampLeft";
            this.lblStampLeft.Size = new System.Drawing.Size(7, 191);
            this.lblStampLeft.TabIndex = 40;
            // 
            // lblStampTop
            // 
            this.lblStampTop.AccessibleDescription = "74555";
            this.lblStampTop.AutoSize = true;
            this.lblStampTop.BackColor = System.Drawing.Color.Green;
            this.lblStampTop.Location = new System.Drawing.Point(5, 5);
            this.lblStampTop.MaximumSize = new System.Drawing.Size(495, 8);
            this.lblStampTop.MinimumSize = new System.Drawing.Size(487, 8);
            this.lblStampTop.Name = "lblStampTop";
            this.lblStampTop.Size = new System.Drawing.Size(487, 8);
            this.lblStampTop.TabIndex = 39;
            this.lblStampTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStampBottom
            // 
            this.lblStampBottom.AccessibleDescription = "74555";
            this.lblStampBottom.AutoSize = true;
            this.lblStampBottom.BackColor = System.Drawing.Color.Green;
            this.lblStampBottom.Location = new System.Drawing.Point(5, 197);
            this.lblStampBottom.MaximumSize = new System.Drawing.Size(487, 9);
            this.lblStampBottom.MinimumSize = new System.Drawing.Size(487, 9);
            this.lblStampBottom.Name = "lblStampBottom";
            this.lblStampBottom.Size = new System.Drawing.Size(487, 9);
            this.lblStampBottom.TabIndex = 38;
            // 
            // lblStampMC
            // 
            this.lblStampMC.AccessibleDescription = "74555";
            this.lblStampMC.AutoSize = true;
            this.lblStampMC.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampMC.Location = new System.Drawing.Point(141, 40);
            this.lblStampMC.MaximumSize = new System.Drawing.Size(216, 20);
            this.lblStampMC.MinimumSize = new System.Drawing.Size(216, 14);
            this.lblStampMC.Name = "lblStampMC";
            this.lblStampMC.Size = new System.Drawing.Size(216, 20);
            this.lblStampMC.TabIndex = 37;
            this.lblStampMC.Text = "MC# 080808";
            this.lblStampMC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStampCarrier
            // 
            this.lblStampCarrier.AccessibleDescription = "74555";
            this.lblStampCarrier.AutoSize = true;
            this.lblStampCarrier.Font = new System.Drawing.Font("Gill Sans Ultra Bold", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampCarrier.Location = new System.Drawing.Point(8, 12);
            this.lblStampCarrier.MinimumSize = new System.Drawing.Size(480, 0);
            this.lblStampCarrier.Name = "lblStampCarrier";
            this.lblStampCarrier.Size = new System.Drawing.Size(480, 26);
            this.lblStampCarrier.TabIndex = 36;
            this.lblStampCarrier.Text = "SAMPLE CARRIER COMPANY LLC";
            this.lblStampCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStampTruck
            // 
            this.lblStampTruck.AccessibleDescription = "74555";
            this.lblStampTruck.AutoSize = true;
            this.lblStampTruck.Font = new System.Drawing.Font("Franklin Gothic Heavy", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampTruck.Location = new System.Drawing.Point(8, 164);
            this.lblStampTruck.MinimumSize = new System.Drawing.Size(480, 0);
            this.lblStampTruck.Name = "lblStampTruck";
            this.lblStampTruck.Size = new System.Drawing.Size(480, 30);
            this.lblStampTruck.TabIndex = 35;
            this.lblStampTruck.Text = "TRUCK#: 4125    TRAILER#: 52145";
            this.lblStampTruck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStampDriver
            // 
            this.lblStampDriver.AccessibleDescription = "74555";
            this.lblStampDriver.AutoSize = true;
            this.lblStampDriver.Font = new System.Drawing.Font("Franklin Gothic Heavy", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampDriver.Location = new System.Drawing.Point(8, 134);
            this.lblStampDriver.MinimumSize = new System.Drawing.Size(480, 0);
            this.lblStampDriver.Name = "lblStampDriver";
            this.lblStampDriver.Size = new System.Drawing.Size(480, 30);
            this.lblStampDriver.TabIndex = 34;
            this.lblStampDriver.Text = "DRIVER: JOHN  CELL: 555-555-0100";
            this.lblStampDriver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStampDispatch
            // 
            this.lblStampDispatch.AccessibleDescription = "74555";
            this.lblStampDispatch.AutoSize = true;
            this.lblStampDispatch.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampDispatch.Location = new System.Drawing.Point(8, 112);
            this.lblStampDispatch.MinimumSize = new System.Drawing.Size(480, 0);
            this.lblStampDispatch.Name = "lblStampDispatch";
            this.lblStampDispatch.Size = new System.Drawing.Size(480, 24);
            this.lblStampDispatch.TabIndex = 33;
            this.lblStampDispatch.Text = "DISPATCH DEPT.   DATE: 04/28/2017";
            this.lblStampDispatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStampAccepted
            // 
            this.lblStampAccepted.AccessibleDescription = "74555";
            this.lblStampAccepted.AutoSize = true;
            this.lblStampAccepted.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStampAccepted.Location = new System.Drawing.Point(8, 61);
            this.lblStampAccepted.MinimumSize = new System.Drawing.Size(480, 0);
            this.lblStampAccepted.Name = "lblStampAccepted";
            this.lblStampAccepted.Size = new System.Drawing.Size(480, 55);
            this.lblStampAccepted.TabIndex = 32;
            this.lblStampAccepted.Text = "Load Accepted";
            this.lblStampAccepted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSignatureStamp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 208);
            this.Controls.Add(this.panelStamp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSignatureStamp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Signature Stamp";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSignatureStamp_FormClosing);
            this.Load += new System.EventHandler(this.frmSignatureStamp_Load);
            this.panelStamp.ResumeLayout(false);
            this.panelStamp.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Panel panelStamp;
        private Label lblStampRight;
        private Label lblStampLeft;
        private Label lblStampTop;
        private Label lblStampBottom;
        private Label lblStampMC;
        private Label lblStampCarrier;
        private Label lblStampTruck;
        private Label lblStampDriver;
        private Label lblStampDispatch;
        private Label lblStampAccepted;
    }
}
