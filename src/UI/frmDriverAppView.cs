/*
 * When the form loads, it finds the load named by the static LoadNumber in Helper.master_Loads and
 * builds a sendLoadInfo message from the first matching row and the drivers table. It then either
 * stores a new link row in tblEmailAppDataLink or reuses the newest stored web key for this
 * carrier and load. It opens the message URL in the embedded browser and through Helper.openItem,
 * fills frmEmail's static fields, shows that form and closes itself. If no load matches, nothing
 * happens and this form stays open. If no message is built, an alert shows the builder's error
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;

namespace ELNEBEX.UI
{
    public class frmDriverAppView : Form
    {
        private IContainer components;
        private WebBrowser webBrowser1;

        /// <summary>
        /// Static and read in the Load handler, so callers must set it before showing the form.
        /// </summary>
        public static string LoadNumber = "";

        public frmDriverAppView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and the rest is escaped for use inside
        /// the single-quoted MySQL literals built below.
        /// </summary>
        private static string Escape(object value)
        {
            var text = Convert.ToString(value);
            return string.IsNullOrEmpty(text) ? "" : MySqlHelper.EscapeString(text);
        }

        private void frmDriverAppView_Load(object sender, EventArgs e)
        {

            var mc_number = Helper.carrier.Item1;
            var loadNumber = LoadNumber;

            var tblLoads = Helper.master_Loads;
            var tblDrivers = Helper.master_Drivers;

            // DataTable.Select filter syntax needs single quotes doubled, and a null number is
            // treated as empty.
            var matchingRows = tblLoads.Select("LoadNumber = '" + (loadNumber ?? "").Replace("'", "''") + "'");
            if (matchingRows.Count() > 0)
            {
                var linkRows = getData.get_dt("SELECT * FROM tblEmailAppDataLink WHERE mc_number = '" + Escape(mc_number) + "' AND load_number = '" + Escape(loadNumber) + "' ORDER BY EmailAppDataLinkID DESC");
                var baseObj = new sendLoadInfo(matchingRows[0], tblDrivers, "");
                if (baseObj?.Send_This_Message != null)
                {
                    var message = baseObj.Send_This_Message;
                    // This carrier and load have no stored link, so the freshly built key is
                    // saved; INSERT IGNORE skips a row that clashes with a unique key instead of
                    // failing.
                    if (linkRows.Rows.Count < 1)
                    {
                        updateData.updateQRY("INSERT IGNORE INTO tblEmailAppDataLink (EmailAppDataLinkID,webKey,driverNumber,driverEmail,mc_number,companyEmail,load_number,emailSubject,loadURL,loadsLoadID) VALUES(NULL,'"
                            + Escape(message.load_web_key) + "','"
                            + Escape(message.driver_number) + "','"
                            + Escape(message.emailAddress) + "','"
                            + Escape(mc_number) + "','"
                            + Escape(message.emailFromCompanyEmail) + "','"
                            + Escape(message.load_number) + "','"
                            + Escape(message.emailSubject) + "','"
                            + Escape(message.email_URL_Link) + "','"
                            + Escape(message.load_ID) + "')");
                    }
                    else
                    {
                        // Reuses the newest stored key, since the query sorts by
                        // EmailAppDataLinkID descending. email_URL_Link and emailBody are built
                        // from load_web_key, so the URL and body below carry this stored key.
                        message.load_web_key = linkRows.Rows[0]["webKey"].ToString();
                    }

                    var url = message.email_URL_Link;
                    // Stops script errors on the driver page from raising dialogs.
                    webBrowser1.ScriptErrorsSuppressed = true;
                    webBrowser1.Navigate(url);
                    Helper.openItem(url);

                    // These static fields are shared across frmEmail uses, so CC, BCC and
                    // attachments are reset to empty lists to avoid carrying values from an
                    // earlier email.
                    frmEmail.emailTo = new List<string> { message.emailAddress };
                    frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
                    frmEmail.emailCC = new List<string>();
                    frmEmail.emailBCC = new List<string>();
                    frmEmail.emailSubject = message.emailSubject;
                    frmEmail.emailAttachments = new List<string>();
                    frmEmail.emailMessage = message.emailBody ?? "";
                    frmEmail.emailCompanyCaption = "";
                    var emailForm = new frmEmail();
                    emailForm.Show();
                    // The return skips the setup alert below once the email form is shown.
                    Close();
                    return;
                }

                // Reached only when the builder produced no message.
                showAlert.msg_Info(baseObj.Error_Reporting, "Driver App Setup Is Required");
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmDriverAppView));
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(1193, 625);
            this.webBrowser1.TabIndex = 0;
            // 
            // frmDriverAppView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1193, 625);
            this.Controls.Add(this.webBrowser1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDriverAppView";
            this.Text = "frmDriverAppView";
            this.Load += new EventHandler(this.frmDriverAppView_Load);
            this.ResumeLayout(false);
        }
    }
}
