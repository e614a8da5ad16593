using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.invoices;

namespace ELNEBEX.UI
{
    /// <summary>
    /// The Setup screen: a quick setup for a new dispatcher, driver, truck, trailer or broker, and
    /// the full setup of the carrier's records, company, bank, factoring company and settings.
    /// </summary>
    public partial class frmQuickSetup : Form
    {
        /// <summary>
        /// Name of the full-setup tab page to open on, set by the caller before the form is
        /// created; it is used once and cleared.
        /// </summary>
        public static string selectTabPageName = "";

        /// <summary>
        /// Broker name handed in by the load screen when the broker needs a new address; it is
        /// used once and cleared.
        /// </summary>
        public static string existing_Broker_Name = "";

        private static string _MC => Helper.carrier.Item1;

        public frmQuickSetup()
        {
            InitializeComponent();
            // The layout wires only Enter on these; their clicks close the panels and save.
            btnDriverSaveData.Click += new EventHandler(btnDriverSaveData_Click);
            buttonCancelMsgClose.Click += (s, e) => panelCancelMessage.Visible = false;
            btnCurrentListClose.Click += (s, e) => panelCurrentList.Visible = false;
            checkBoxFactorBeforeSettle.CheckedChanged += new EventHandler(checkBoxInvoiceBeforeSettle_CheckedChanged);
            // The save buttons sit below the pages' bottom edge, as on the Trailers page, which
            // scrolls to them; every page does.
            foreach (TabPage page in tabControlFullSetup.TabPages) page.AutoScroll = true;
            setupRecords();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region shared statics

        /// <summary>
        /// The bank name on file for a 9-digit routing number, or bankName when none is on file.
        /// </summary>
        public static string getBankInfo(string bankName, string routingNumber)
        {
            if (string.IsNullOrWhiteSpace(routingNumber)) return bankName;
            var dt = query("SELECT BankName FROM tblBankSettings WHERE BankRoutingNumber = @rtn AND BankName IS NOT NULL AND BankName <> '' ORDER BY MC_Number = @mc DESC LIMIT 1",
                new { rtn = routingNumber.Trim(), mc = _MC });
            return dt.Rows.Count > 0 ? dt.Rows[0]["BankName"].ToString() : bankName;
        }

        /// <summary>
        /// True when the carrier has a factoring company with a name, number and email, or has
        /// chosen not to factor (factoring company number 0001); otherwise says what is missing.
        /// </summary>
        public static bool isFactorSetup(invoices.factoringCompany factorCo, bool showMessage)
        {
            string missing = factorCo == null ? "Factoring Company\n" : factorCo.FNumber == "0001" ? "" :
                (string.IsNullOrWhiteSpace(factorCo.FName) ? "Factoring Company Name\n" : "") +
                (string.IsNullOrWhiteSpace(factorCo.FNumber) ? "Factoring Company Number\n" : "") +
                (string.IsNullOrWhiteSpace(factorCo.FEmail) ? "Factoring Company Email\n" : "");
            if (missing != "" && showMessage)
                showAlert.msg_Info("Please complete the Factoring Company setup (Setup > Factoring Company), or click 'Do Not Factor' if this company does not factor its invoices.\n\nMissing:\n" + missing, "FACTORING COMPANY SETUP");
            return missing == "";
        }

        /// <summary>
        /// Runs a parameterized query and returns its rows; a failed query returns an empty
        /// table and is reported like the other queries.
        /// </summary>
        private static DataTable query(string sql, object param = null)
        {
            DataTable dt = new DataTable();
            try
            {
                using (IDbConnection conn = new MySqlConnection(Helper.ConnectionString))
                using (IDataReader reader = conn.ExecuteReader(sql, param))
                    dt.Load(reader);
            }
            catch (Exception ex) { DataAccess.getData.reportError(sql, ex.Message); }
            return dt;
        }

        /// <summary>
        /// Runs a parameterized statement and returns the rows it changed.
        /// </summary>
        private static int execute(string sql, object param = null)
        {
            using (IDbConnection conn = new MySqlConnection(Helper.ConnectionString))
                return conn.Execute(sql, param);
        }

        #endregion

        #region form, screens and tabs

        private void frmQuickSetup_Load(object sender, EventArgs e)
        {
            Text = "ELNEBEX - Quick Setup : " + Helper.carrier.Item1;
            var levels = query("SELECT ListItem FROM tblListItems WHERE Category = 'UserLevels' ORDER BY ListItem ASC").AsEnumerable().Select(r => r["ListItem"].ToString()).ToArray();
            cmbDispatcher_UserLevel.Items.Clear(); cmbDispatcher_UserLevel.Items.AddRange(levels);
            cmbDispatcher_UserLevel2.Items.Clear(); cmbDispatcher_UserLevel2.Items.AddRange(levels);
            comboBoxRefreshRate.Items.Clear(); comboBoxRefreshRate.Items.AddRange(new object[] { 1, 2, 5, 10, 15, 30, 60 });
            comboBoxRefreshRate.Text = Helper.refreshRateInMinutes.ToString();
            buttonRefreshRate.Text = $"Refresh Every {Helper.refreshRateInMinutes} Minutes";
            txtEditLoadsUpTo_Days.Text = Helper.daysBeforeToday.ToString("0");
            filling = true;
            if (DateTime.TryParse(Helper.current_period_starts_on, out DateTime periodStart)) dateTimeLoadDisplayStartDate.Value = periodStart;
            filling = false;
            showLoadOptions(false);

            if (!string.IsNullOrWhiteSpace(existing_Broker_Name))
            {
                // A broker that exists already gets a new address from the quick broker page.
                tabControlQuickSetup.SelectedTab = tabPageQuickBroker;
                txtBroker_Name.Text = existing_Broker_Name;
                checkBoxBrokerNewAddress.Checked = true;
                existing_Broker_Name = "";
                showScreen(false);
            }
            else
            {
                TabPage page = tabControlFullSetup.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Name == selectTabPageName);
                showScreen(page != null);
                if (page != null) tabControlFullSetup.SelectedTab = page;
                selectTabPageName = "";
            }
            loadTab(tabControlFullSetup.SelectedTab);
            tabControlFullSetup_Selected(tabControlFullSetup, null);
        }

        /// <summary>
        /// Shows the full setup tabs, or the quick setup tabs with the bulk template tools.
        /// </summary>
        private void showScreen(bool full)
        {
            tabControlFullSetup.Visible = full;
            tabControlQuickSetup.Visible = !full;
            btnGetFullSetupScreen.Text = full ? "Go To\r\nQuick Setup Screen" : "Go To\r\nFull Setup Screen";
            (full ? (Control)tabControlFullSetup : tabControlQuickSetup).BringToFront();
        }

        private void btnGetFullSetupScreen_Click(object sender, EventArgs e)
        {
            showScreen(!tabControlFullSetup.Visible);
            if (tabControlFullSetup.Visible) loadTab(tabControlFullSetup.SelectedTab);
            tabControlFullSetup_Selected(tabControlFullSetup, null);
        }

        /// <summary>
        /// Fills the page about to show from the database.
        /// </summary>
        private void tabControlFullSetup_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage != null) loadTab(e.TabPage);
        }

        /// <summary>
        /// Names the page shown and offers document upload on the record pages.
        /// </summary>
        private void tabControlFullSetup_Selected(object sender, TabControlEventArgs e)
        {
            TabPage page = tabControlFullSetup.SelectedTab;
            bool isRecord = page != null && records.ContainsKey(page);
            lblSetupScreenName.Text = page == null ? "" : page.Text.Trim().TrimEnd('s') + " Setup";
            lblSetupScreenName.Visible = btnSetupAddNewDocument.Visible = isRecord && tabControlFullSetup.Visible;
            btnSetupAddNewDocument.Location = new System.Drawing.Point(lblSetupScreenName.Right + 10, lblSetupScreenName.Top + 10);
            btnSetupAddNewDocument.BringToFront();
        }

        /// <summary>
        /// A click on the tabs closes the list and ID panels left open.
        /// </summary>
        private void tabControlFullSetup_Click(object sender, EventArgs e)
        {
            panelCurrentList.Visible = panel_ID_Decoder.Visible = false;
        }

        private void loadTab(TabPage page)
        {
            if (page == null) return;
            if (records.TryGetValue(page, out Rec r))
            {
                loadList(r);
                // The first time, the sample texts of the layout give way to a blank record.
                if (!r.Opened) { r.Opened = true; clearRecord(r); r.Notice.Visible = false; }
                return;
            }
            if (page == tabPageCompany) loadCompany();
            else if (page == tabPageBank) loadBank();
            else if (page == tabPageFactoringCompany) loadFactoringCompany();
            else if (page == tabPageSettings) loadSettings();
        }

        #endregion
    }
}
