/*
 * Holds shared static state for the invoices form and defines a modal dialog that gathers
 * direct-bill choices. The dialog builds its controls in code, fills the recipient from the broker
 * email, and enables the remittance option only when bank details exist. When the dialog closes
 * with OK, a FormClosing handler copies the control values into Options. On any other close,
 * Options stays null, so callers must check the dialog result first.
 */
using Dapper;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.emails;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static ELNEBEX.UI.frmInvoices;
using Microsoft.Web.WebView2;
using Image = System.Drawing.Image;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : Syncfusion.Windows.Forms.MetroForm
    {
        #region upper variables
        public static string InvoiceOrFactorOrDirectBill = "Invoice";
        public static invoices.factoringCompany InvoiceFactoringCompany = null;
        private static string _MC = "010104";
        /// <summary>
        /// SQL condition text that starts with a space and AND, so it reads correctly only when
        /// appended after an existing condition.
        /// </summary>
        public static string extraQRY = " AND DirectBillingStatementAddress IS NULL";
        public static bool MarkAsFactoredOnly = false;
        public static string MarkAsFactoredOnly_FactorOrReFactor = "Factor";
        /// <summary>
        /// These are static, so the report list and count are shared by every form instance and
        /// last until code resets them.
        /// </summary>
        public static List<string> EmailSentReport = new List<string>();
        public static int EmailSentCount = 0;
        #endregion

        #region class
        #endregion
    }

    class frmDirectBillOptions : Form
    {
        /// <summary>
        /// The private setter means only captureOptions can fill this.
        /// </summary>
        public invoices.directBillOptions Options { get; private set; }

        readonly TextBox emailTo = new TextBox();
        readonly CheckBox individual = new CheckBox();
        readonly CheckBox loadSubject = new CheckBox();
        readonly RadioButton invoiceName = new RadioButton();
        readonly RadioButton loadName = new RadioButton();
        readonly CheckBox remittance = new CheckBox();

        public frmDirectBillOptions(string brokerEmail, bool bankAvailable, bool includeRemittance)
        {
            Text = "Direct Bill Options";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(520, 300);
            Font = new Font("Microsoft Sans Serif", 10F);

            Controls.Add(new Label { Text = "Send invoice email to:", AutoSize = true, Location = new Point(20, 20) });

            emailTo.SetBounds(20, 45, 475, 25);
            // A null broker email becomes an empty box, so Text is never null.
            emailTo.Text = brokerEmail ?? "";

            individual.SetBounds(20, 85, 475, 25);
            individual.Text = "Prepare one email and one invoice package for each load";

            loadSubject.SetBounds(20, 118, 475, 25);
            loadSubject.Text = "Use the Load Number as the email subject";

            Controls.Add(new Label { Text = "Invoice package file name:", AutoSize = true, Location = new Point(20, 155) });

            // Both radio buttons sit in the same container, so they act as one group. Only
            // loadName.Checked is read later, and a checked invoiceName maps to false.
            invoiceName.SetBounds(20, 180, 190, 25);
            invoiceName.Text = "Invoice Number (default)";
            invoiceName.Checked = true;

            loadName.SetBounds(230, 180, 150, 25);
            loadName.Text = "Load Number";

            remittance.SetBounds(20, 215, 475, 25);
            remittance.Text = "Include carrier bank remittance information";
            remittance.Enabled = bankAvailable;
            // Both operands are plain bools, so the box is checked only when bank data exists and
            // remittance was requested.
            remittance.Checked = bankAvailable & includeRemittance;

            var ok = new Button { Text = "Process Direct Bill", DialogResult = DialogResult.OK, Location = new Point(285, 255), Size = new Size(145, 30) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(435, 255), Size = new Size(60, 30) };
            Controls.AddRange(new Control[] { emailTo, individual, loadSubject, invoiceName, loadName, remittance, ok, cancel });
            // Enter triggers OK and Esc triggers Cancel; each button's DialogResult closes the
            // modal form.
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += captureOptions;
        }

        void captureOptions(object sender, FormClosingEventArgs e)
        {
            // Closing with Cancel or the title bar leaves DialogResult other than OK, so nothing
            // is captured.
            if (DialogResult != DialogResult.OK) return;

            Options = new invoices.directBillOptions
            {
                EmailTo = emailTo.Text.Trim(),
                SendIndividualEmails = individual.Checked,
                UseLoadNumberSubject = loadSubject.Checked,
                NamePackageWithLoadNumber = loadName.Checked,
                IncludeRemittance = remittance.Checked
            };
        }
    }
}
