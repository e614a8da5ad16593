/*
 * Hosts the settlement screen, with one tab each for driver, dispatcher and owner settlements. The
 * constructor styles the form and tabs and publishes the form through Helper statics. It also
 * sizes the window to the primary screen and starts timer1. Other code can call refresh_Settlement
 * to reload one tab by name. When the user switches tabs, the Selected handler clears the load
 * messages and sets exactly one of the isDriver/isDispatcher/isOwner flags, so later work knows
 * which kind of settlement is active. The tab headers are owner-drawn in the navy palette.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.settlements;
using static ELNEBEX.DataAccess.updateData;
using Syncfusion.Windows.Forms;

namespace ELNEBEX.UI {
    public partial class frmSettlementsNew : MetroForm {
        /// <summary>
        /// Flag kept at form level. It starts false, and no shown method reads or writes it.
        /// </summary>
        bool isUpdatingOrGettingData = false;
        /// <summary>
        /// Form-level DataTable that starts empty, with no columns or rows.
        /// </summary>
        DataTable originalDtTab = new DataTable();
        int loadsSelectCounter = 0;
        /// <summary>
        /// Holds the designer-set text of richTextBoxOwnerSettleInfo, captured in the constructor,
        /// so the original owner info text is kept even if the box is later overwritten.
        /// </summary>
        string ownerMessages = "";
        /// <summary>
        /// Collects pending recurring-expense changes as getUpdateInsertSQL items. It starts empty.
        /// </summary>
        List<getUpdateInsertSQL> changesToRecurringExpenses = new List<getUpdateInsertSQL>();
        /// <summary>
        /// Splitting the comma string gives six column names, Add_New through ToOwner. Lookups
        /// against this list are case-sensitive and must match these spellings exactly.
        /// </summary>
        List<string> universally_not_visible_list_of_columns = "Add_New,Delete,Edit,View,Refresh,ToOwner".Split(',').ToList();
        int str_counter = 0;
        /// <summary>
        /// Reset to 0 whenever a tab is selected, together with clearing the three load-message
        /// labels.
        /// </summary>
        int DriverLoadsMessageCounter = 0;
        DataTable dt_ReportExpenseHolder = new DataTable();
        /// <summary>
        /// Email subject and body texts for finalized and preview statements, one set per recipient
        /// type. The driver preview body and subject start empty, while the dispatcher and owner
        /// previews carry full text.
        /// </summary>
        string driverSettlementEmailBodyFinalized = "Attached, is your finalized settlement statement for your records";
        string driverSettlementEmailBodyPreview = "";
        string driverSettlementEmailSubjectFinalized = "Finalized Settlement Statement";
        string driverSettlementEmailSubjectPreview = "";
        string truckInfo = "";
        string previouslySelectedStatement = "";
        string dispatcherSettlementEmailBodyFinalized = "Attached, is your finalized settlement statement for your records.\nThank you for your assistance.";
        string dispatcherSettlementEmailBodyPreview = "Attached, is your draft settlement statement for your review.\nPlease review and respond within the next 24 hours so that we may proceed to finalize it.\n\nThank you for your assistance.";
        string dispatcherSettlementEmailSubjectFinalized = "Finalized Settlement Statement";
        string dispatcherSettlementEmailSubjectPreview = "Preview Draft Settlement Statement";
        string ownerSettlementEmailBodyFinalized = "Attached, is your finalized settlement statement for your records.\nThank you for your assistance.";
        string ownerSettlementEmailBodyPreview = "Attached, is your draft settlement statement for your review.\nPlease review and respond within the next 24 hours so that we may proceed to finalize it.\n\nThank you for your assistance.";
        string ownerSettlementEmailSubjectFinalized = "Finalized Settlement Statement";
        string ownerSettlementEmailSubjectPreview = "Preview Draft Settlement Statement";
        int waitDisplayTimeForLabelNotYetFactored = 0;
        string start_str = "";
        /// <summary>
        /// Point kept at form level, starting at the origin (0, 0).
        /// </summary>
        Point msLocation = new Point(0, 0);
        /// <summary>
        /// One settlement object per tab kind: driver, dispatcher and owner. Each is created once
        /// with the form and lives as long as it does.
        /// </summary>
        newSettleDriver driverSettle = new newSettleDriver();
        newSettleDispatcher dispatcherSettle = new newSettleDispatcher();
        newSettleOwner ownerSettle = new newSettleOwner();

        /// <summary>
        /// Container the form holds for designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls for the three tabs, their grids, menus and pop-up panels. The constructor
        /// dereferences many of them right after InitializeComponent, so they must exist by then.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlSettlementsNew;
        private System.Windows.Forms.TabPage tabPageDispatcherSettlement;
        private System.Windows.Forms.TabPage tabPageDriverSettlement;
        private System.Windows.Forms.GroupBox groupBoxDateRangeDriver;
        private System.Windows.Forms.DateTimePicker dtpDriverSettleEndDate;
        private System.Windows.Forms.DateTimePicker dtpDriverSettleStartDate;
        private System.Windows.Forms.Label labelDriverSettleStartDate;
        private System.Windows.Forms.Label labelDriverSettleEndDate;
        private System.Windows.Forms.DataGridView dgvDriverSettleSummary;
        private System.Windows.Forms.DataGridView driverSettleNotes;
        private System.Windows.Forms.Label labelDriverSettleNetAfterFee;
        private System.Windows.Forms.DataGridView driverSettleFuelCards;
        private System.Windows.Forms.DataGridView driverSettleRecurringExpenses;
        private System.Windows.Forms.Label labelDriverSettleOtherInfo;
        private System.Windows.Forms.Label lblDriverAdditionalInfoSettle;
        private System.Windows.Forms.TextBox txtSettleDriver2;
        private System.Windows.Forms.Label labelDriverSettleDriver;
        private System.Windows.Forms.TextBox textBox36;
        private System.Windows.Forms.Label labelDriverSettleMC;
        private System.Windows.Forms.DataGridView driverSettleStatements;
        private System.Windows.Forms.DataGridView driverSettleExpenses;
        private System.Windows.Forms.DataGridView driverSettleLoads;
        private System.Windows.Forms.GroupBox groupBoxDriverSettleMenu;
        private System.Windows.Forms.Button btnViewDepositBalance2;
        private System.Windows.Forms.Button btnDriverSettlementFinalize;
        private System.Windows.Forms.Button btnMarkExpenseSettled;
        private System.Windows.Forms.Button btnMarkLoadSettled;
        private System.Windows.Forms.Button btnEditDriverPercentage;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnMaintainSettlements;
        private System.Windows.Forms.Label labelDriverSettleEmailFrom;
        private System.Windows.Forms.Button btnDriverSettlementView;
        private System.Windows.Forms.Button btnViewAllLoadsAndExpenses;
        private System.Windows.Forms.Button btnDriverSettlementDraft;
        private System.Windows.Forms.Label lblDriverSettleDelete2;
        private System.Windows.Forms.Button btnDriverSettleDelete2;
        private System.Windows.Forms.Label lblTruckNumberSettle2;
        private System.Windows.Forms.Label lblDriverNumberSettle2;
        private System.Windows.Forms.Button btnLoadAdjustmentEnter;
        private System.Windows.Forms.Button btnCalculateLoanPayments;
        private System.Windows.Forms.Button btnAddNewExpense;
        private System.Windows.Forms.GroupBox groupBoxEditDriverPercentage;
        private System.Windows.Forms.CheckBox checkBoxUpdateSelectedLoadsOnly;
        private System.Windows.Forms.Label labelDriverSettleDispatchPercentTo;
        private System.Windows.Forms.TextBox txtDriverNumber;
        private System.Windows.Forms.TextBox txtPercentage;
        private System.Windows.Forms.Label labelDriverSettleDriverDispatchPercent;
        private System.Windows.Forms.Button btnUpdatePercentages;
        private System.Windows.Forms.DataGridView dgvNameSearch2;
        private System.Windows.Forms.ComboBox cmbSettleDriver;
        private System.Windows.Forms.Button btnEditDriverPercentageClose;
        private System.Windows.Forms.Button btnViewOlderSettlement;
        private System.Windows.Forms.TabPage tabPageOwnerSettlement;
        private System.Windows.Forms.Button btnGetSettlementDriver;
        private System.Windows.Forms.Label labelDispatcherSettleInfo2;
        private System.Windows.Forms.Label labelDispatcherSettleInfo1;
        private System.Windows.Forms.Label labelDispatcherSettleInfo3;
        private System.Windows.Forms.Label lblDispatcherAdditionalInfoSettle;
        private System.Windows.Forms.Button btnGetSettlementDispatcher;
        private System.Windows.Forms.TextBox txtSettleDispatcher;
        private System.Windows.Forms.Label labelDispatcherSettleDispatcher;
        private System.Windows.Forms.TextBox textBox29;
        private System.Windows.Forms.Label labelDispatcherSettleMC;
        private System.Windows.Forms.DataGridView dispatcherSettleStatements;
        private System.Windows.Forms.DataGridView dispatcherSettleExpenses;
        private System.Windows.Forms.DataGridView dispatcherSettleLoads;
        private System.Windows.Forms.GroupBox groupBoxDateRangeDispatcher;
        private System.Windows.Forms.DateTimePicker dtpDispatcherSettleEndDate;
        private System.Windows.Forms.DateTimePicker dtpDispatcherSettleStartDate;
        private System.Windows.Forms.Label labelDispatcherSettleStartDate;
        private System.Windows.Forms.Label labelDispatcherSettleEndDate;
        private System.Windows.Forms.Label labelOwnerSettleInfo3;
        private System.Windows.Forms.TextBox textBox34;
        private System.Windows.Forms.Label labelOwnerSettleInfo2;
        private System.Windows.Forms.TextBox textBox33;
        private System.Windows.Forms.Label labelOwnerSettleInfo1;
        private System.Windows.Forms.Label lblOwnerAdditionalInfoSettle;
        private System.Windows.Forms.Button btnGetSettlementOwner;
        private System.Windows.Forms.TextBox txtSettleOwner;
        private System.Windows.Forms.Label labelOwnerSettleOwner;
        private System.Windows.Forms.TextBox textBox32;
        private System.Windows.Forms.Label labelOwnerSettleMC;
        private System.Windows.Forms.DataGridView ownerSettleStatements;
        private System.Windows.Forms.DataGridView ownerSettleExpenses;
        private System.Windows.Forms.DataGridView ownerSettleLoads;
        private System.Windows.Forms.GroupBox groupBoxDateRangeOwner;
        private System.Windows.Forms.DateTimePicker dtpOwnerSettleEndDate;
        private System.Windows.Forms.DateTimePicker dtpOwnerSettleStartDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelSettleDriver;
        private System.Windows.Forms.Label labelSettleDispatcher;
        private System.Windows.Forms.Label labelSettleOwner;
        private System.Windows.Forms.Label lblSelectedDriverAndStatementDates;
        private System.Windows.Forms.GroupBox groupBoxDispatcherSettleMenu;
        private System.Windows.Forms.Button btnDispatcherSettlementFinalize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDispatcherSettleDelete;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnDispatcherSettleDelete;
        private System.Windows.Forms.Button btnDispatcherSettlementDispatchPercent;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAddNewExpenseDispatcher;
        private System.Windows.Forms.Button btnDispatcherSettlementView;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.GroupBox groupBoxOwnerSettleMenu;
        private System.Windows.Forms.Button btnOwnerSettlementFinalize;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblOwnerSettlementDelete;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnOwnerSettlementDelete;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAddNewExpenseOwner;
        private System.Windows.Forms.Button btnOwnerSettlementView;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Label lblSelectedDispatcherAndStatementDates;
        private System.Windows.Forms.Label lblSelectedOwnerAndStatementDates;
        private System.Windows.Forms.Label lblDispatcherPayable;
        private System.Windows.Forms.Label lblOwnerPayable;
        private System.Windows.Forms.RichTextBox richTextBoxOwnerSettleInfo;
        private System.Windows.Forms.Label lblWhenOwnerSettlementIsAvailable;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblDriverLoadsMessage;
        private System.Windows.Forms.ComboBox cmbSettleDispatcher;
        private System.Windows.Forms.ComboBox cmbSettleOwner;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Button btnSaveRecurringChanging;
        private System.Windows.Forms.Label lblDispatcherLoadsMessage;
        private System.Windows.Forms.Label lblOwnerLoadsMessage;
        private System.Windows.Forms.Label lblNotesAddNew;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewDraftSettlementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem finalizeSettlementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailDraftSettlementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedSettlementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewExpenseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recurringExpensesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logBookAnalysisToolStripMenuItem;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.Button btnMin;
        private System.Windows.Forms.DataGridView dgvTrucksInvolved;
        private System.Windows.Forms.Button btnDeActivateDriver;
        private System.Windows.Forms.TextBox txtDispatcherSettlementDispatchPercent;
        private System.Windows.Forms.Panel panelSettlementSummary;
        private System.Windows.Forms.DataGridView dgvDriverPendingSettlements;
        private System.Windows.Forms.Label labelDriverSettleDriverPendingSettlements;
        private System.Windows.Forms.DataGridView dgvDriverPendingSettlementsExpense;
        private System.Windows.Forms.DataGridView dgvPreviewExpenseHolder;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.Label lblRemoveLoadNotice;
        private System.Windows.Forms.DataGridView dgvDriverTruckOwnerCombinations;
        private System.Windows.Forms.Label labelDriverTruckOwnerCombinations;
        private System.Windows.Forms.GroupBox groupBoxAssignOwner;
        private System.Windows.Forms.Button buttonUpdateOwner;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxOwners;
        private System.Windows.Forms.Label labelSelectExpenses;
        private System.Windows.Forms.Label labelSelectLoads;
        private System.Windows.Forms.Panel panelTransferToOwner;
        private System.Windows.Forms.Button buttonTransferToOwnerClear;
        private System.Windows.Forms.Button buttonTransferToOwnerClose;
        private System.Windows.Forms.Button buttonTransferToOwner;
        private System.Windows.Forms.Label labelTransferToOwner;
        private System.Windows.Forms.DataGridView dgvTransferToOwner;
        private System.Windows.Forms.ComboBox cmbViewMoreOrLessTables;
        private System.Windows.Forms.Button btnViewMoreOrLessTables;
        private System.Windows.Forms.Panel panelLoadsNotFactored;
        private System.Windows.Forms.DataGridView dgvLoadsNotYetFactored;
        private System.Windows.Forms.Label lblLoadsNotYetFactored;
        private System.Windows.Forms.CheckBox checkBoxOverride;
        private System.Windows.Forms.Label labelNotYetFactored;
        private System.Windows.Forms.CheckBox checkBoxExcludeTransactionFees;
        private System.Windows.Forms.ToolStripMenuItem addOrViewNotesToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxUpdateSelectedLoadsOnly1;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteSettlementsDriver;
        private System.Windows.Forms.ToolStripMenuItem updateFuelTransactionsToolStripMenuItem;
        private System.Windows.Forms.Button buttonAddFuelTransactions;
        private System.Windows.Forms.CheckBox checkBoxExcludeYTD;

        public frmSettlementsNew() {
            // Must run first, because every later statement in the constructor reads or sets
            // properties on these controls.
            InitializeComponent();
            AutoScroll = true;
            // Copies the rich text box's designer text before anything can change it, so
            // ownerMessages keeps the starting owner info.
            ownerMessages = richTextBoxOwnerSettleInfo.Text;
            CaptionBarHeight = 15;            
            CaptionBarColor = appColors.lightNavy2;
            CaptionForeColor = appColors.lightLightGrayText;
            CaptionFont = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Bold);
            Text = "ELNEBEX Version " + Helper.version_ + " - Settlements";
            BackColor = appColors.lightLightGray;
            Text = "";

            // Owner-draw mode is what makes the TabControl raise DrawItem. Without it the handler
            // wired on the next line would never run, and the headers would use the default look.
            tabControlSettlementsNew.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlSettlementsNew.DrawItem += new DrawItemEventHandler(tabControlSettlementsNew_DrawItem);

            showOrHideControlsDriverSettle(false);

            // Gives every tab page the same light gray as the form background.
            foreach (TabPage tp in tabControlSettlementsNew.TabPages) {
                tp.BackColor = appColors.lightLightGray;
            }

            // Reading Handle forces the window handle to be created now if it does not exist yet.
            // The form instance is also stored on Helper, so other code can reach this form, for
            // example to call refresh_Settlement.
            Helper.settlement_handle = Handle;
            Helper.frm_Settlements = this;
            // Chained assignment: the pending-settlement, pending-expense and driver/truck/owner
            // grids all take the driver tab's back color, so their empty areas blend into the
            // page.
            dgvDriverPendingSettlements.BackgroundColor = dgvDriverPendingSettlementsExpense.BackgroundColor = dgvDriverTruckOwnerCombinations.BackgroundColor = tabPageDriverSettlement.BackColor;
            // Puts the first item of the Helper.carrier tuple into the carrier box on each of the
            // three tabs.
            textBox32.Text = textBox29.Text = textBox36.Text = Helper.carrier.Item1;
            // Message labels start empty, and the notes label starts hidden.
            lblWhenOwnerSettlementIsAvailable.Text = "";
            lblDriverLoadsMessage.Text = "";
            lblDispatcherLoadsMessage.Text = "";
            lblOwnerLoadsMessage.Text = "";
            lblNotesAddNew.Visible = false;
            // Fixed size and position for the summary panel, in pixels, with its own input
            // background color.
            panelSettlementSummary.Size = new System.Drawing.Size(1521, 700);
            panelSettlementSummary.Location = new System.Drawing.Point(14, 264);
            panelSettlementSummary.BackColor = appColors.inputs_BackColor2;

            // Makes the percentage editor, the owner-assignment box and the transfer panel
            // draggable with the mouse.
            moveControl.moveItselfWithMouse(groupBoxEditDriverPercentage);
            moveControl.moveItselfWithMouse(groupBoxAssignOwner);
            moveControl.moveItselfWithMouse(panelTransferToOwner);
            // Mouse-down and mouse-move handlers on the driver loads grid.
            driverSettleLoads.MouseDown += DriverSettleLoads_MouseDown;
            driverSettleLoads.MouseMove += DriverSettleLoads_MouseMove;
            // Clamps the design size of 1936 x 1096 to the primary screen's working area, one axis
            // at a time. A 1920 x 1040 working area gives 1920 x 1040. A 2560 x 1400 area keeps
            // 1936 x 1096.
            Size refWorkArea = Screen.PrimaryScreen.WorkingArea.Size;
            int width = 1936;
            int height = 1096;
            if (refWorkArea.Width < width) {
                width = refWorkArea.Width;
            }
            if (refWorkArea.Height < height) {
                height = refWorkArea.Height;
            }
            // Setting MinimumSize to the same value as Size means the user cannot shrink the
            // window below its starting size, except by maximizing or minimizing it.
            this.MinimumSize = new System.Drawing.Size(width, height);
            Size = new System.Drawing.Size(width, height);
            // Takes effect because it is set before the form is first shown.
            StartPosition = FormStartPosition.CenterScreen;
            timer1.Start();
        }

        private void panelMain_DoubleClick(object sender, EventArgs e) {
            // Double-clicking toggles between maximized and normal. Any other state, including
            // minimized, goes to maximized.
            if (WindowState == FormWindowState.Maximized) {
                WindowState = FormWindowState.Normal;
            } else {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Minimizes the form.
        /// </summary>
        private void buttonMinimize_Click(object sender, EventArgs e) {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e) {
            // Same toggle as the double-click handler: maximized goes back to normal, and any
            // other state goes to maximized.
            if (WindowState == FormWindowState.Maximized) {
                WindowState = FormWindowState.Normal;
            } else {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Closes this form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Reloads one settlement tab. for_who must match "Driver", "Dispatcher" or "Owner"
        /// exactly, including case; any other value, or null, falls through and does nothing.
        /// </summary>
        public void refresh_Settlement(string for_who) {
            switch (for_who) {
                // The driver case reloads and repaints the expenses grid without activating the
                // form or changing the selected tab.
                case "Driver": get_driverSettle(); driverSettleExpenses.Refresh(); break;
                // Activates the form and selects the dispatcher tab before the reload. If the tab
                // actually changes, the Selected handler runs first and sets the dispatcher flag.
                case "Dispatcher": Activate(); tabControlSettlementsNew.SelectedTab = tabPageDispatcherSettlement; get_DispatcherSettle(); break;
                // Owner case: same order as the dispatcher case, so the owner flag is set before
                // get_OwnerSettle runs when the tab changes.
                case "Owner": Activate(); tabControlSettlementsNew.SelectedTab = tabPageOwnerSettlement; get_OwnerSettle(); break;
            }
        }

        /// <summary>
        /// Paints each tab header: a navy fill over the tab's bounds, then the tab text in light
        /// gray.
        /// </summary>
        private void tabControlSettlementsNew_DrawItem(object sender, DrawItemEventArgs e) {
            TabPage page = tabControlSettlementsNew.TabPages[e.Index];
            Color backColor = appColors.lightNavy2;
            // Fills the whole header rectangle first, so no default background shows around the
            // text.
            e.Graphics.FillRectangle(new SolidBrush(backColor), e.Bounds);
            Rectangle paddedBounds = e.Bounds;
            // When the state is exactly Selected, the text moves up 2 pixels; otherwise it moves
            // down 1 pixel. It also moves 1 pixel right in both cases. For bounds at (10, 5) the
            // selected text starts at (11, 3) and an unselected tab's at (11, 6).
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);
            // TextRenderer draws with GDI, so the text uses the semibold font named in Helper at
            // 10 points.
            TextRenderer.DrawText(e.Graphics, page.Text, new Font(Helper.font_name_semibold, 10f, System.Drawing.FontStyle.Regular), paddedBounds, appColors.lightLightGrayText);
        }

        /// <summary>
        /// Runs on every tab change, including a programmatic one from refresh_Settlement.
        /// </summary>
        private void tabControlSettlementsNew_Selected(object sender, TabControlEventArgs e) {
            // Clears and hides the load messages of all three tabs and restarts the driver message
            // counter, so no message carries over to another tab.
            lblDispatcherLoadsMessage.Text = lblOwnerLoadsMessage.Text = lblDriverLoadsMessage.Text = "";
            lblDispatcherLoadsMessage.Visible = lblOwnerLoadsMessage.Visible = lblDriverLoadsMessage.Visible = false;
            DriverLoadsMessageCounter = 0;
            // Exactly one settlement flag is set true for the newly selected tab. Code that checks
            // the flags relies on this to know which settlement is active.
            if (tabControlSettlementsNew.SelectedTab == tabPageDriverSettlement) {
                isDriverSettlement = true;
                isDispatcherSettlement = false;
                isOwnerSettlement = false;
                // Driver branch: sets only the flags and the heading, with no menu restyling here.
                labelSettleDriver.Text = "Settle: Driver";
            } else if (tabControlSettlementsNew.SelectedTab == tabPageDispatcherSettlement) {
                isDriverSettlement = false;
                isDispatcherSettlement = true;
                isOwnerSettlement = false;
                labelSettleDispatcher.Text = "Settle: Dispatcher";

                // Restyles the dispatcher menu each time the tab is shown: gray box, navy buttons
                // with light text. Only direct Button children are changed; buttons nested in
                // other containers are not.
                groupBoxDispatcherSettleMenu.BackColor = appColors.lightLightGray;
                foreach (Button b in groupBoxDispatcherSettleMenu.Controls.OfType<Button>()) {
                    b.BackColor = appColors.lightNavy2;
                    b.ForeColor = appColors.lightLightGrayText;
                }
                // Right-aligns the menu with the statements grid. Left = gridLeft − (menuWidth −
                // gridWidth), so both right edges sit at gridLeft + gridWidth. With a grid at 600
                // and 300 wide and a menu 400 wide, Left is 500 and both end at 900.
                groupBoxDispatcherSettleMenu.Left = dispatcherSettleStatements.Left - (groupBoxDispatcherSettleMenu.Width - dispatcherSettleStatements.Width);
                // Hides the selected-dispatcher label each time the tab is entered.
                lblSelectedDispatcherAndStatementDates.Visible = false;
            } else if (tabControlSettlementsNew.SelectedTab == tabPageOwnerSettlement) {
                isDriverSettlement = false;
                isDispatcherSettlement = false;
                isOwnerSettlement = true;
                labelSettleOwner.Text = "Settle: Owner";

                // Owner menu gets the same restyling as the dispatcher menu.
                groupBoxOwnerSettleMenu.BackColor = appColors.lightLightGray;
                foreach (Button b in groupBoxOwnerSettleMenu.Controls.OfType<Button>()) {
                    b.BackColor = appColors.lightNavy2;
                    b.ForeColor = appColors.lightLightGrayText;
                }
                // Same right-edge alignment, here against the owner statements grid.
                groupBoxOwnerSettleMenu.Left = ownerSettleStatements.Left - (groupBoxOwnerSettleMenu.Width - ownerSettleStatements.Width);
                // Hides the selected-owner label each time the tab is entered.
                lblSelectedOwnerAndStatementDates.Visible = false;
            }
        }
    }
}
