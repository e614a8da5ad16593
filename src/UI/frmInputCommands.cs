/*
 * Shows a small fixed-size dialog that asks for a typed entry and, optionally, a second value. All
 * its text comes from static Helper fields read on Load, so those must be set before the form is
 * shown. The answer goes back the same way: OK stores the trimmed entries in Helper, and Cancel
 * blanks them. FormClosing hides and empties the second row again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public class frmInputCommands : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button btnCancel;
        private Button btnOK;
        private TextBox txtConfirmActionHeader2Value;
        private TextBox txtConfirmActionInput2Value;
        private TextBox textBox6;

        public frmInputCommands()
        {
            InitializeComponent();
            TopMost = true;

            txtConfirmActionInput2Value.Text = ""; txtConfirmActionHeader2Value.Text = "";
            txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When the second row was hidden, Load left its text empty, so msgPlaceHolderNewValue
            // comes back empty.
            Helper.msgPlaceHolder = textBox3.Text.Trim();
            Helper.msgPlaceHolderNewValue = txtConfirmActionInput2Value.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmInputCommands_Click(object sender, EventArgs e)
        {

        }

        private void textBox3_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs after OK or Cancel has already written Helper, so resetting the controls here
        /// doesn't change the result. Closing from the title bar skips both button handlers and
        /// leaves Helper untouched.
        /// </summary>
        private void frmInputCommands_FormClosing(object sender, FormClosingEventArgs e)
        {
            txtConfirmActionInput2Value.Text = ""; txtConfirmActionHeader2Value.Text = "";
            txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = false;
        }

        private void frmInputCommands_Load(object sender, EventArgs e)
        {
            textBox1.Text = Helper.msgHeader;
            textBox2.Text = Helper.msgInstruction;
            textBox3.Text = Helper.msgPlaceHolder;
            // PasswordChar is never reset in this form, so masking stays on for the rest of this
            // instance's life.
            if (Helper.msgMaskCharacters == true)
            {
                textBox3.PasswordChar = '$';
            }

            // Both values must be non-empty for the second row to appear. For example, a value
            // with an empty header keeps the row hidden and blank.
            if (Helper.msgPlaceHolderNewValue != "" && Helper.msgPlaceHolderNewHeader != "")
            {
                txtConfirmActionInput2Value.Text = Helper.msgPlaceHolderNewValue;
                txtConfirmActionHeader2Value.Text = Helper.msgPlaceHolderNewHeader;

                txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = true;
            }
            else
            {
                txtConfirmActionInput2Value.Text = ""; txtConfirmActionHeader2Value.Text = "";
                txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = false;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so pressing Escape takes this same path.
            DialogResult = DialogResult.Cancel;
            Helper.msgPlaceHolder = "";
            Helper.msgPlaceHolderNewValue = "";
            Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInputCommands));
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.txtConfirmActionHeader2Value = new TextBox();
            this.txtConfirmActionInput2Value = new TextBox();
            this.textBox6 = new TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = Color.AliceBlue;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Enabled = false;
            this.textBox1.Font = new Font(Helper.font_name_black, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(592, 26);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "Create Invoice";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = Color.AliceBlue;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Enabled = false;
            this.textBox2.Font = new Font(Helper.font_name_semibold, 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new Point(3, 42);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(592, 22);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = "To create an invoice, please type 'INVOICE' in caps, below";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = SystemColors.Info;
            this.textBox3.Font = new Font(Helper.font_name_semibold, 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.Location = new Point(175, 70);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(420, 29);
            this.textBox3.TabIndex = 2;
            this.textBox3.Text = "Type 'INVOICE' in caps, here";
            this.textBox3.TextAlign = HorizontalAlignment.Center;
            this.textBox3.Leave += new EventHandler(this.textBox3_Leave);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font(Helper.font_name_semibold, 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new Point(534, 137);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(61, 38);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new Font(Helper.font_name_black, 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new Point(467, 137);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(61, 38);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // txtConfirmActionHeader2Value
            // 
            this.txtConfirmActionHeader2Value.BackColor = Color.AliceBlue;
            this.txtConfirmActionHeader2Value.BorderStyle = BorderStyle.None;
            this.txtConfirmActionHeader2Value.Enabled = false;
            this.txtConfirmActionHeader2Value.Font = new Font(Helper.font_name_black, 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionHeader2Value.Location = new Point(3, 105);
            this.txtConfirmActionHeader2Value.Name = "txtConfirmActionHeader2Value";
            this.txtConfirmActionHeader2Value.Size = new Size(166, 22);
            this.txtConfirmActionHeader2Value.TabIndex = 5;
            this.txtConfirmActionHeader2Value.Text = "New Load Number:";
            // 
            // txtConfirmActionInput2Value
            // 
            this.txtConfirmActionInput2Value.BackColor = SystemColors.Info;
            this.txtConfirmActionInput2Value.Font = new Font(Helper.font_name_semibold, 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionInput2Value.Location = new Point(175, 102);
            this.txtConfirmActionInput2Value.Name = "txtConfirmActionInput2Value";
            this.txtConfirmActionInput2Value.Size = new Size(420, 29);
            this.txtConfirmActionInput2Value.TabIndex = 6;
            this.txtConfirmActionInput2Value.Text = "New Load Number here";
            this.txtConfirmActionInput2Value.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox6
            // 
            this.textBox6.BackColor = Color.AliceBlue;
            this.textBox6.BorderStyle = BorderStyle.None;
            this.textBox6.Enabled = false;
            this.textBox6.Font = new Font(Helper.font_name_black, 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox6.Location = new Point(3, 73);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(166, 22);
            this.textBox6.TabIndex = 7;
            this.textBox6.Text = "Your Entry:";
            // 
            // frmInputCommands
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(599, 177);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.txtConfirmActionInput2Value);
            this.Controls.Add(this.txtConfirmActionHeader2Value);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(615, 216);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(615, 216);
            this.Name = "frmInputCommands";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Confirm Action";
            this.FormClosing += new FormClosingEventHandler(this.frmInputCommands_FormClosing);
            this.Load += new EventHandler(this.frmInputCommands_Load);
            this.Click += new EventHandler(this.frmInputCommands_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
