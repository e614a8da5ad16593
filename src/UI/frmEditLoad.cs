/*
 * A partial WinForms form for viewing and editing one load. The constructor builds the designer
 * controls, applies the appColors palette, starts timerEditLoads and records the window in
 * Helper.appWindowsOpen. It hides the system caption and uses panelMenuHolder as the header, which
 * hosts the version label, the main menu and custom minimize, maximize and close buttons wired to
 * the small handlers below. tabControlLoadDetails is switched to owner drawing so
 * tabControlLoadDetails_DrawItem paints its tabs. setComboBoxLoadNumbers binds the load number
 * picker to Helper.master_LoadsAll and keeps whatever load number was already typed or shown.
 */
using ELNEBEX.BusinessLogic;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmEditLoad : Form
    {
        private frmSettlementsNew settlements;
        private string load_number = "";
        /// <summary>
        /// Starts as an empty Load_Data instance rather than null, so code that reads it before a
        /// load is chosen gets an object to work with.
        /// </summary>
        private BusinessLogic.Load_Data currLoad = new BusinessLogic.Load_Data();
        private string editingDisableButtons = "";
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label lblLocationUpdatedTime;
        private DataGridView dgv_LogHours;
        private Button btnLoadInfoSendLoadToDriver;
        private Button btnManageDocuments;
        private Button btnLoadInfoAmazonLoads;
        private Button btnAcceptRateCon;
        private Button btnLoadInfoNewRateCon;
        private DataGridView dataGridView2;
        private TabPage tabPage2;
        private GroupBox groupBox3;
        private Button btn_LoadsReverseOwnerSettled;
        private Button btn_LoadsReverseDispatcherSettled;
        private Button btn_LoadsReverseDriver2Settled;
        private Button btn_LoadsReverseDriver1Settled;
        private Button btn_LoadsOwnerSettled;
        private Button btn_LoadsDispatcherSettled;
        private Button btn_LoadsDriver2Settled;
        private Button btn_LoadsDriver1Settled;
        private GroupBox groupBox2;
        private Button btn_LoadsDelete;
        private Button btn_LoadsChangeNumber;
        private Button btn_LoadsCancel;
        private GroupBox groupBox1;
        private Button btnLoadInfoAssignLoads;
        private Button btn_LoadsInvoiceReverseDoNotFactor;
        private Button btn_LoadsInvoiceDoNotFactor;
        private Button btn_LoadsCreateInvoice;
        private Button btn_LoadsInvoiceReverseDoNotInvoice;
        private Button btn_LoadsInvoiceDoNotInvoice;
        private Button btn_LoadsInvoiceReverseFactor;
        private Button btn_LoadsInvoiceDelete;
        private Button btn_LoadsInvoiceReFactor;
        private Button btn_LoadsInvoiceReInvoice;
        private Button btn_LoadsInvoiceFactor;
        private TabPage tabPage3;
        private Label label40;
        private DataGridView dgvLoadIFTAMilesReCalculated;
        private Button btnLoadInfoRecalculateMiles;
        private DataGridView dgvLoadOtherInfoOnLoad;
        private Label lblLoadFueling;
        private DataGridView dgvLoadIFTAMiles;
        private Label lblLoadMiles;
        private TabPage tabPage4;
        private RichTextBox richTextBoxPeopleAndVehicles;
        private TabPage tabPage7;
        private GroupBox groupBox10;
        private TextBox txtLoadInfoChangeCarrierPercentDriverNumber;
        private Label label48;
        private Button btnLoadInfoChangeCarrierPercent;
        private Label label44;
        private TextBox txtLoadInfoChangeCarrierPercentFrom;
        private Label label43;
        private TextBox txtLoadInfoChangeCarrierPercentTo;
        private Button btnLoadInfoAddEditAdjustments;
        private DataGridView dgvLoadAdjustments;
        private TabPage tabPage8;
        private Button btnSettleNotesViewAll;
        private Button btnSettleNotes;
        private DataGridView dgvLoadNotes;
        private DataGridView dgvLoadAcceptStopsAndTimes;
        private TabPage tabPage17;
        private DataGridView dgvLoadFinancialStats;
        private Label lblLoadProfitability;
        private TabPage tabPage18;
        private Button btnLoadInfoSendDriverTripSheet;
        private Panel panelShowFilteredLoadsReportFilterSelection;
        private Button btnShowFilteredLoadsClearFilter;
        private Label label49;
        private DateTimePicker dtpShowFilteredLoadsStartDate;
        private Label label50;
        private Label label52;
        private DateTimePicker dtpShowFilteredLoadsEndDate;
        private ComboBox cmbShowFilteredLoadsSearchItem;
        private Label label53;
        private Button btnShowFilteredLoadsGetData;
        private ComboBox cmbShowFilteredLoadsCategory;
        private Label label54;
        private Button btnLoadInfoSendDriverEmail;
        private Label label42;
        private TabControl tabControlLoadDetails;
        private TabPage tabPage15;
        private Label lblFactorSelectedBrokerName;
        private DataGridView dgvFactorDocuments;
        private DataGridView dgvFactorAmounts;
        private DataGridView dgvFactorStops;
        private TabPage tabPage16;
        private DataGridView dgvFactorPeople;
        private Button btnEditSaveLoadChanges;
        private Label label1;
        private ComboBox cmbEditLoadNumber;
        private DataGridView dgvFactorVehicles;
        private ComboBox cmbEditLoadBroker;
        private Label label2;
        private Label lblInvoiceToDelete;
        private Label lblDocumentToDelete;
        private Timer timerEditLoads;
        private ComboBox cmbEditLoadInvoice;
        private Label label3;
        private Label lblEditLoadID;
        private Label lblNotesNotice;
        private Label lblAdjustmentsNotice;
        private Label lblActiveStatus;
        private Label lblPendingsReport;
        private ComboBox cmbChangePercentageForID;
        private Label label4;
        private DataGridView dgvSearchEditor;
        private Panel panelMenuHolder;
        private Button buttonClose;
        private Button buttonMaximize;
        private Button buttonMinimize;
        private Label labelELNEBEXVersion;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem dashboardToolStripMenuItem;
        private ToolStripMenuItem loadsTripsToolStripMenuItem1;
        private ToolStripMenuItem loadsToolStripMenuItem;
        private ToolStripMenuItem enterNewLoadToolStripMenuItem;
        private ToolStripMenuItem newLoadsAmazonToolStripMenuItem;
        private ToolStripMenuItem assignLoadsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem;
        private ToolStripMenuItem getRateConsToolStripMenuItem;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem1;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem1;
        private ToolStripMenuItem settlementsToolStripMenuItem;
        private ToolStripMenuItem allSettlementsToolStripMenuItem;
        private ToolStripMenuItem accountingToolStripMenuItem;
        private ToolStripMenuItem writeChecksToolStripMenuItem;
        private ToolStripMenuItem accountsToolStripMenuItem;
        private ToolStripMenuItem makeAPaymentToELNEBEXToolStripMenuItem;
        private ToolStripMenuItem factoringToolStripMenuItem;
        private ToolStripMenuItem factoringPageToolStripMenuItem;
        private ToolStripMenuItem factoringBrokerPaymentsToolStripMenuItem;
        private ToolStripMenuItem uploadFactoringReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadBrokerReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadAmazonReceiptsToolStripMenuItem;
        private ToolStripMenuItem fuelMenuToolStripMenuItem;
        private ToolStripMenuItem fuelTransactionsToolStripMenuItem;
        private ToolStripMenuItem fuelCardsToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem1;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem quickSetupToolStripMenuItem;
        private ToolStripMenuItem fullSetupToolStripMenuItem;
        private ToolStripMenuItem assignDispatchersToDriversToolStripMenuItem;
        private ToolStripMenuItem assignTrucksToDriversToolStripMenuItem;
        private ToolStripMenuItem iFTAIRPTaxesToolStripMenuItem;
        private ToolStripMenuItem viewDraftIFTATaxesToolStripMenuItem;
        private ToolStripMenuItem viewIRPMilesToolStripMenuItem;
        private ToolStripMenuItem uploadGalonsMilesDataToolStripMenuItem;
        private ToolStripMenuItem exitCloseToolStripMenuItem;
        private Label lblBrokerAddress;

        /// <summary>
        /// The settlements form argument is optional and defaults to null, so the form can also be
        /// opened on its own.
        /// </summary>
        public frmEditLoad(frmSettlementsNew frm = null)
        {
            // Must run first, because every line below reads or changes controls that
            // InitializeComponent creates; moving anything above it would hit null fields.
            this.InitializeComponent();
            this.BackColor = appColors.lightLightGray;

            // Chained assignment is evaluated right to left, so both buttons get the same
            // lightNavy2 value; the next line does the same for the rest of the action buttons.
            btnLoadInfoSendDriverEmail.BackColor = btnLoadInfoSendDriverTripSheet.BackColor = appColors.lightNavy2;
            btnSettleNotesViewAll.BackColor = btnSettleNotes.BackColor = btnLoadInfoAddEditAdjustments.BackColor = btnLoadInfoRecalculateMiles.BackColor = btnLoadInfoSendLoadToDriver.BackColor = btnManageDocuments.BackColor = btnLoadInfoAmazonLoads.BackColor = btnEditSaveLoadChanges.BackColor = btnLoadInfoChangeCarrierPercent.BackColor = appColors.lightNavy2;
            this.timerEditLoads.Start();
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Reading this.Handle forces WinForms to create the native window now if it does not
            // exist yet, so the registered windowID is a real handle and not a zero value.
            Helper.appWindowsOpen.Add(new AppWindowsOpen { windowID = this.Handle, windowName = this.Name, timeOpened = DateTime.Now });
            // DrawItem is raised only when DrawMode is OwnerDrawFixed (or OwnerDrawVariable), so
            // this must be set for the handler attached on the next line to ever run.
            this.tabControlLoadDetails.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControlLoadDetails.DrawItem += new DrawItemEventHandler(this.tabControlLoadDetails_DrawItem);


            moveControl.moveOtherWithMouse(this.panelMenuHolder, this);

            // This replaces the FixedToolWindow style set earlier. With ControlBox off, the system
            // minimize, maximize and close buttons are gone, and the buttons in panelMenuHolder
            // take their place.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.ControlBox = false;

            panelMenuHolder.BackColor = appColors.lightNavy2;
            buttonClose.ForeColor = appColors.lightLightGrayText;
            menuStripMain.ForeColor = labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
            // The menu strip takes the header panel's colour, so it blends into the custom title
            // area instead of showing its default background.
            menuStripMain.BackColor = panelMenuHolder.BackColor;
            // The header label stands in for a window title, showing the product name,
            // Helper.version_ and the screen name.
            labelELNEBEXVersion.Text = "ManageTrucksRight(ELNEBEX) v " + Helper.version_ + "    Load Maintenance";
            // The header buttons are hooked up here in code, so their handlers live below instead
            // of being wired by the designer.
            buttonMinimize.Click += new EventHandler(this.buttonMinimize_Click);
            buttonMaximize.Click += new EventHandler(this.buttonMaximize_Click);
            buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // Double-clicking the header panel behaves like double-clicking a normal title bar and
            // toggles maximize.
            panelMenuHolder.DoubleClick += new EventHandler(this.panelMenuHolder_DoubleClick);
            // An empty Text, together with ControlBox set to false, makes WinForms drop the
            // caption bar entirely, so panelMenuHolder becomes the only visible header.
            Text = "";
        }
        /// <summary>
        /// Reuses the maximize toggle by passing the button as sender with null event args;
        /// buttonMaximize_Click reads neither argument.
        /// </summary>
        private void panelMenuHolder_DoubleClick(object sender, EventArgs e) => this.buttonMaximize_Click(this.buttonMaximize, null);
        private void buttonMinimize_Click(object sender, EventArgs e) => this.WindowState = FormWindowState.Minimized;
        /// <summary>
        /// Toggles between Maximized and Normal. Any state other than Maximized, including
        /// Minimized, goes to Maximized; for example, Normal becomes Maximized and a second click
        /// returns it to Normal.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }
        private void buttonClose_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// Runs once per tab each time tabControlLoadDetails repaints, with e.Index choosing the
        /// tab and e.Bounds giving its rectangle.
        /// </summary>
        private void tabControlLoadDetails_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage tabPage = this.tabControlLoadDetails.TabPages[e.Index];
            Color color = appColors.lightNavy2;
            // Every tab gets the same lightNavy2 background whether selected or not; only the text
            // offset below tells the tabs apart.
            e.Graphics.FillRectangle(new SolidBrush(color), e.Bounds);
            Rectangle bounds = e.Bounds;
            // The selected tab's text is raised 2 pixels and the other tabs' text is lowered 1
            // pixel. With bounds at y = 10, the selected text is drawn from y = 8 and an
            // unselected one from y = 11, with x shifted right by 1 in both cases.
            int textShift = e.State == DrawItemState.Selected ? -2 : 1;
            bounds.Offset(1, textShift);
            // TextRenderer reads a single & as a mnemonic prefix that hides the character and
            // underlines the next one, so each & is doubled to print it literally; for example,
            // "P&L" is passed as "P&&L" and shows as "P&L".
            TextRenderer.DrawText(e.Graphics, tabPage.Text.Replace("&", "&&"), new Font(Helper.font_name_black, 9.0f, FontStyle.Regular), bounds, appColors.lightLightGrayText);
        }
        /// <summary>
        /// Rebinds the load number combo to the shared Helper.master_LoadsAll table and tries to
        /// keep the current entry selected.
        /// </summary>
        private void setComboBoxLoadNumbers()
        {
            DataTable master_loadsAll = Helper.master_LoadsAll;
            // A null or empty table returns at once, leaving the combo's existing items and text
            // as they are.
            if (master_loadsAll == null || master_loadsAll.Rows.Count <= 0)
                return;
            // The text is saved before rebinding, because assigning a new DataSource resets the
            // selection to the first row of the table.
            string text = this.cmbEditLoadNumber.Text;
            this.cmbEditLoadNumber.DataSource = master_loadsAll;
            // Display and value both use LoadNumber, so the saved display text can be restored by
            // assigning it as SelectedValue.
            this.cmbEditLoadNumber.DisplayMember = "LoadNumber";
            this.cmbEditLoadNumber.ValueMember = "LoadNumber";
            this.cmbEditLoadNumber.SelectedValue = text;
        }

    }

}
