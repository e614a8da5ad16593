namespace ELNEBEX.UI
{
    partial class frmNotes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotes));
            this.panelNotes = new System.Windows.Forms.Panel();
            this.checkBoxPrintToDocument = new System.Windows.Forms.CheckBox();
            this.lblNotesFilerString = new System.Windows.Forms.Label();
            this.lblPanelActivatingNote = new System.Windows.Forms.Label();
            this.lblNotesNumberOfNotes = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.lblNotesLetterCount = new System.Windows.Forms.Label();
            this.lblNotesHeader = new System.Windows.Forms.Label();
            this.btnNotesExitNote = new System.Windows.Forms.Button();
            this.label142 = new System.Windows.Forms.Label();
            this.btnNotesClearNote = new System.Windows.Forms.Button();
            this.btnNotesSaveNote = new System.Windows.Forms.Button();
            this.richTextNotesNew = new System.Windows.Forms.RichTextBox();
            this.richTextNotes = new System.Windows.Forms.RichTextBox();
            this.panelMenuHolder = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonMaximize = new System.Windows.Forms.Button();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.labelELNEBEXVersion = new System.Windows.Forms.Label();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.dashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadsTripsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.loadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterNewLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newLoadsAmazonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFolderLocalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromEmailOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getRateConsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFolderLocalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromEmailOutlookToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settlementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allSettlementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeChecksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeAPaymentToELNEBEXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringBrokerPaymentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFactoringReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadBrokerReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadAmazonReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelTransactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelCardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignDispatchersToDriversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignTrucksToDriversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFTAIRPTaxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDraftIFTATaxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIRPMilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadGalonsMilesDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelNotes.SuspendLayout();
            this.panelMenuHolder.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNotes
            // 
            this.panelNotes.BackColor = System.Drawing.Color.Yellow;
            this.panelNotes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNotes.Controls.Add(this.checkBoxPrintToDocument);
            this.panelNotes.Controls.Add(this.lblNotesFilerString);
            this.panelNotes.Controls.Add(this.lblPanelActivatingNote);
            this.panelNotes.Controls.Add(this.lblNotesNumberOfNotes);
            this.panelNotes.Controls.Add(this.label107);
            this.panelNotes.Controls.Add(this.lblNotesLetterCount);
            this.panelNotes.Controls.Add(this.lblNotesHeader);
            this.panelNotes.Controls.Add(this.btnNotesExitNote);
            this.panelNotes.Controls.Add(this.label142);
            this.panelNotes.Controls.Add(this.btnNotesClearNote);
            this.panelNotes.Controls.Add(this.btnNotesSaveNote);
            this.panelNotes.Controls.Add(this.richTextNotesNew);
            this.panelNotes.Controls.Add(this.richTextNotes);
            this.panelNotes.Location = new System.Drawing.Point(0, 28);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(587, 400);
            this.panelNotes.TabIndex = 444;
            // 
            // checkBoxPrintToDocument
            // 
            this.checkBoxPrintToDocument.AutoSize = true;
            this.checkBoxPrintToDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxPrintToDocument.Location = new System.Drawing.Point(281, 110);
            this.checkBoxPrintToDocument.Name = "checkBoxPrintToDocument";
            this.checkBoxPrintToDocument.Size = new System.Drawing.Size(75, 19);
            this.checkBoxPrintToDocument.TabIndex = 18;
            this.checkBoxPrintToDocument.Text = "Printable";
            this.checkBoxPrintToDocument.UseVisualStyleBackColor = true;
            // 
            // lblNotesFilerString
            // 
            this.lblNotesFilerString.AutoSize = true;
            this.lblNotesFilerString.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblNotesFilerString.Location = new System.Drawing.Point(123, 375);
            this.lblNotesFilerString.Name = "lblNotesFilerString";
            this.lblNotesFilerString.Size = new System.Drawing.Size(48, 15);
            this.lblNotesFilerString.TabIndex = 17;
            this.lblNotesFilerString.Text = "label57";
            this.lblNotesFilerString.Visible = false;
            // 
            // lblPanelActivatingNote
            // 
            this.lblPanelActivatingNote.AutoSize = true;
            this.lblPanelActivatingNote.Location = new System.Drawing.Point(24, 375);
            this.lblPanelActivatingNote.Name = "lblPanelActivatingNote";
            this.lblPanelActivatingNote.Size = new System.Drawing.Size(41, 13);
            this.lblPanelActivatingNote.TabIndex = 16;
            this.lblPanelActivatingNote.Text = "Screen";
            this.lblPanelActivatingNote.Visible = false;
            // 
            // lblNotesNumberOfNotes
            // 
            this.lblNotesNumberOfNotes.AutoSize = true;
            this.lblNotesNumberOfNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotesNumberOfNotes.Location = new System.Drawing.Point(22, 38);
            this.lblNotesNumberOfNotes.Name = "lblNotesNumberOfNotes";
            this.lblNotesNumberOfNotes.Size = new System.Drawing.Size(41, 13);
            this.lblNotesNumberOfNotes.TabIndex = 15;
            this.lblNotesNumberOfNotes.Text = "label57";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label107.Location = new System.Drawing.Point(93, 111);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(55, 15);
            this.label107.TabIndex = 14;
            this.label107.Text = "Max 255";
            // 
            // lblNotesLetterCount
            // 
            this.lblNotesLetterCount.AutoSize = true;
            this.lblNotesLetterCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotesLetterCount.Location = new System.Drawing.Point(162, 110);
            this.lblNotesLetterCount.Name = "lblNotesLetterCount";
            this.lblNotesLetterCount.Size = new System.Drawing.Size(14, 15);
            this.lblNotesLetterCount.TabIndex = 13;
            this.lblNotesLetterCount.Text = "0";
            // 
            // lblNotesHeader
            // 
            this.lblNotesHeader.AutoSize = true;
            this.lblNotesHeader.BackColor = System.Drawing.Color.White;
            this.lblNotesHeader.Font = new System.Drawing.Font(Helper.font_name_black, 17F, System.Drawing.FontStyle.Italic);
            this.lblNotesHeader.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblNotesHeader.Location = new System.Drawing.Point(21, 4);
            this.lblNotesHeader.Name = "lblNotesHeader";
            this.lblNotesHeader.Size = new System.Drawing.Size(161, 31);
            this.lblNotesHeader.TabIndex = 12;
            this.lblNotesHeader.Text = "Notes: Load: \r\n";
            // 
            // btnNotesExitNote
            // 
            this.btnNotesExitNote.BackColor = System.Drawing.Color.Navy;
            this.btnNotesExitNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotesExitNote.ForeColor = System.Drawing.Color.White;
            this.btnNotesExitNote.Location = new System.Drawing.Point(490, 367);
            this.btnNotesExitNote.Name = "btnNotesExitNote";
            this.btnNotesExitNote.Size = new System.Drawing.Size(74, 26);
            this.btnNotesExitNote.TabIndex = 5;
            this.btnNotesExitNote.Text = "Exit Notes";
            this.btnNotesExitNote.UseVisualStyleBackColor = false;
            this.btnNotesExitNote.Click += new System.EventHandler(this.btnNotesExitNote_Click);
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label142.Location = new System.Drawing.Point(16, 59);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(43, 51);
            this.label142.TabIndex = 4;
            this.label142.Text = "New\r\nNote\r\nHere";
            // 
            // btnNotesClearNote
            // 
            this.btnNotesClearNote.BackColor = System.Drawing.Color.Navy;
            this.btnNotesClearNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotesClearNote.ForeColor = System.Drawing.Color.White;
            this.btnNotesClearNote.Location = new System.Drawing.Point(378, 106);
            this.btnNotesClearNote.Name = "btnNotesClearNote";
            this.btnNotesClearNote.Size = new System.Drawing.Size(87, 26);
            this.btnNotesClearNote.TabIndex = 3;
            this.btnNotesClearNote.Text = "Clear Note";
            this.btnNotesClearNote.UseVisualStyleBackColor = false;
            this.btnNotesClearNote.Click += new System.EventHandler(this.btnNotesClearNote_Click);
            // 
            // btnNotesSaveNote
            // 
            this.btnNotesSaveNote.BackColor = System.Drawing.Color.Navy;
            this.btnNotesSaveNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotesSaveNote.ForeColor = System.Drawing.Color.White;
            this.btnNotesSaveNote.Location = new System.Drawing.Point(476, 106);
            this.btnNotesSaveNote.Name = "btnNotesSaveNote";
            this.btnNotesSaveNote.Size = new System.Drawing.Size(87, 26);
            this.btnNotesSaveNote.TabIndex = 2;
            this.btnNotesSaveNote.Text = "Save Note";
            this.btnNotesSaveNote.UseVisualStyleBackColor = false;
            this.btnNotesSaveNote.Click += new System.EventHandler(this.btnNotesSaveNote_Click);
            // 
            // richTextNotesNew
            // 
            this.richTextNotesNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextNotesNew.Location = new System.Drawing.Point(59, 62);
            this.richTextNotesNew.Name = "richTextNotesNew";
            this.richTextNotesNew.Size = new System.Drawing.Size(503, 43);
            this.richTextNotesNew.TabIndex = 1;
            this.richTextNotesNew.Text = "";
            this.richTextNotesNew.TextChanged += new System.EventHandler(this.richTextNotesNew_TextChanged);
            // 
            // richTextNotes
            // 
            this.richTextNotes.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.richTextNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextNotes.Location = new System.Drawing.Point(20, 133);
            this.richTextNotes.Name = "richTextNotes";
            this.richTextNotes.Size = new System.Drawing.Size(542, 232);
            this.richTextNotes.TabIndex = 0;
            this.richTextNotes.Text = "";
            // 
            // panelMenuHolder
            // 
            this.panelMenuHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMenuHolder.Controls.Add(this.buttonClose);
            this.panelMenuHolder.Controls.Add(this.buttonMaximize);
            this.panelMenuHolder.Controls.Add(this.buttonMinimize);
            this.panelMenuHolder.Controls.Add(this.labelELNEBEXVersion);
            this.panelMenuHolder.Controls.Add(this.menuStripMain);
            this.panelMenuHolder.Location = new System.Drawing.Point(0, 0);
            this.panelMenuHolder.Name = "panelMenuHolder";
            this.panelMenuHolder.Size = new System.Drawing.Size(587, 29);
            this.panelMenuHolder.TabIndex = 475;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Red;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(547, 2);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(37, 26);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMaximize.Location = new System.Drawing.Point(510, 2);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size(37, 26);
            this.buttonMaximize.TabIndex = 7;
            this.buttonMaximize.Text = "[_]";
            this.buttonMaximize.UseVisualStyleBackColor = true;
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMinimize.Location = new System.Drawing.Point(473, 2);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(37, 26);
            this.buttonMinimize.TabIndex = 6;
            this.buttonMinimize.Text = "--";
            this.buttonMinimize.UseVisualStyleBackColor = true;
            // 
            // labelELNEBEXVersion
            // 
            this.labelELNEBEXVersion.AutoSize = true;
            this.labelELNEBEXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelELNEBEXVersion.Location = new System.Drawing.Point(3, 7);
            this.labelELNEBEXVersion.Name = "labelELNEBEXVersion";
            this.labelELNEBEXVersion.Size = new System.Drawing.Size(179, 17);
            this.labelELNEBEXVersion.TabIndex = 5;
            this.labelELNEBEXVersion.Text = "TalneVik (ELNEBEX)";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dashboardToolStripMenuItem,
            this.loadsTripsToolStripMenuItem1,
            this.settlementsToolStripMenuItem,
            this.accountingToolStripMenuItem,
            this.factoringToolStripMenuItem,
            this.factoringBrokerPaymentsToolStripMenuItem,
            this.fuelMenuToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.iFTAIRPTaxesToolStripMenuItem,
            this.exitCloseToolStripMenuItem});
            this.menuStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStripMain.Location = new System.Drawing.Point(258, 1);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(934, 24);
            this.menuStripMain.TabIndex = 1;
            this.menuStripMain.Text = "menuStrip1";
            this.menuStripMain.Visible = false;
            // 
            // dashboardToolStripMenuItem
            // 
            this.dashboardToolStripMenuItem.Name = "dashboardToolStripMenuItem";
            this.dashboardToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.dashboardToolStripMenuItem.Text = "Dashboard";
            // 
            // loadsTripsToolStripMenuItem1
            // 
            this.loadsTripsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadsToolStripMenuItem,
            this.enterNewLoadToolStripMenuItem,
            this.newLoadsAmazonToolStripMenuItem,
            this.assignLoadsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.getRateConsToolStripMenuItem});
            this.loadsTripsToolStripMenuItem1.Name = "loadsTripsToolStripMenuItem1";
            this.loadsTripsToolStripMenuItem1.Size = new System.Drawing.Size(85, 20);
            this.loadsTripsToolStripMenuItem1.Text = "Loads - Trips";
            // 
            // loadsToolStripMenuItem
            // 
            this.loadsToolStripMenuItem.Name = "loadsToolStripMenuItem";
            this.loadsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.loadsToolStripMenuItem.Text = "Loads";
            // 
            // enterNewLoadToolStripMenuItem
            // 
            this.enterNewLoadToolStripMenuItem.Name = "enterNewLoadToolStripMenuItem";
            this.enterNewLoadToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.enterNewLoadToolStripMenuItem.Text = "Enter New Load";
            // 
            // newLoadsAmazonToolStripMenuItem
            // 
            this.newLoadsAmazonToolStripMenuItem.Name = "newLoadsAmazonToolStripMenuItem";
            this.newLoadsAmazonToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.newLoadsAmazonToolStripMenuItem.Text = "New Loads - Amazon";
            // 
            // assignLoadsToolStripMenuItem
            // 
            this.assignLoadsToolStripMenuItem.Name = "assignLoadsToolStripMenuItem";
            this.assignLoadsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.assignLoadsToolStripMenuItem.Text = "Assign Loads";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFolderLocalToolStripMenuItem,
            this.fromEmailOutlookToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem1.Text = "Get BOLs";
            // 
            // fromFolderLocalToolStripMenuItem
            // 
            this.fromFolderLocalToolStripMenuItem.Name = "fromFolderLocalToolStripMenuItem";
            this.fromFolderLocalToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.fromFolderLocalToolStripMenuItem.Text = "From Folder (Local)";
            // 
            // fromEmailOutlookToolStripMenuItem
            // 
            this.fromEmailOutlookToolStripMenuItem.Name = "fromEmailOutlookToolStripMenuItem";
            this.fromEmailOutlookToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.fromEmailOutlookToolStripMenuItem.Text = "From Email (Outlook)";
            // 
            // getRateConsToolStripMenuItem
            // 
            this.getRateConsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFolderLocalToolStripMenuItem1,
            this.fromEmailOutlookToolStripMenuItem1});
            this.getRateConsToolStripMenuItem.Name = "getRateConsToolStripMenuItem";
            this.getRateConsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.getRateConsToolStripMenuItem.Text = "Get Rate Cons";
            // 
            // fromFolderLocalToolStripMenuItem1
            // 
            this.fromFolderLocalToolStripMenuItem1.Name = "fromFolderLocalToolStripMenuItem1";
            this.fromFolderLocalToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.fromFolderLocalToolStripMenuItem1.Text = "From Folder (Local)";
            // 
            // fromEmailOutlookToolStripMenuItem1
            // 
            this.fromEmailOutlookToolStripMenuItem1.Name = "fromEmailOutlookToolStripMenuItem1";
            this.fromEmailOutlookToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.fromEmailOutlookToolStripMenuItem1.Text = "From Email (Outlook)";
            // 
            // settlementsToolStripMenuItem
            // 
            this.settlementsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allSettlementsToolStripMenuItem});
            this.settlementsToolStripMenuItem.Name = "settlementsToolStripMenuItem";
            this.settlementsToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.settlementsToolStripMenuItem.Text = "Settlements";
            // 
            // allSettlementsToolStripMenuItem
            // 
            this.allSettlementsToolStripMenuItem.Name = "allSettlementsToolStripMenuItem";
            this.allSettlementsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.allSettlementsToolStripMenuItem.Text = "All Settlements";
            // 
            // accountingToolStripMenuItem
            // 
            this.accountingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.writeChecksToolStripMenuItem,
            this.accountsToolStripMenuItem,
            this.makeAPaymentToELNEBEXToolStripMenuItem});
            this.accountingToolStripMenuItem.Name = "accountingToolStripMenuItem";
            this.accountingToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.accountingToolStripMenuItem.Text = "Accounting";
            // 
            // writeChecksToolStripMenuItem
            // 
            this.writeChecksToolStripMenuItem.Name = "writeChecksToolStripMenuItem";
            this.writeChecksToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.writeChecksToolStripMenuItem.Text = "Write Checks";
            // 
            // accountsToolStripMenuItem
            // 
            this.accountsToolStripMenuItem.Name = "accountsToolStripMenuItem";
            this.accountsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.accountsToolStripMenuItem.Text = "Accounts";
            // 
            // makeAPaymentToELNEBEXToolStripMenuItem
            // 
            this.makeAPaymentToELNEBEXToolStripMenuItem.Name = "makeAPaymentToELNEBEXToolStripMenuItem";
            this.makeAPaymentToELNEBEXToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.makeAPaymentToELNEBEXToolStripMenuItem.Text = "Make A  Payment To ELNEBEX";
            // 
            // factoringToolStripMenuItem
            // 
            this.factoringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.factoringPageToolStripMenuItem});
            this.factoringToolStripMenuItem.Name = "factoringToolStripMenuItem";
            this.factoringToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.factoringToolStripMenuItem.Text = "Factoring";
            // 
            // factoringPageToolStripMenuItem
            // 
            this.factoringPageToolStripMenuItem.Name = "factoringPageToolStripMenuItem";
            this.factoringPageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.factoringPageToolStripMenuItem.Text = "Factoring Page";
            // 
            // factoringBrokerPaymentsToolStripMenuItem
            // 
            this.factoringBrokerPaymentsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadFactoringReceiptsToolStripMenuItem,
            this.uploadBrokerReceiptsToolStripMenuItem,
            this.uploadAmazonReceiptsToolStripMenuItem});
            this.factoringBrokerPaymentsToolStripMenuItem.Name = "factoringBrokerPaymentsToolStripMenuItem";
            this.factoringBrokerPaymentsToolStripMenuItem.Size = new System.Drawing.Size(174, 20);
            this.factoringBrokerPaymentsToolStripMenuItem.Text = "Factoring && Broker Payments";
            // 
            // uploadFactoringReceiptsToolStripMenuItem
            // 
            this.uploadFactoringReceiptsToolStripMenuItem.Name = "uploadFactoringReceiptsToolStripMenuItem";
            this.uploadFactoringReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadFactoringReceiptsToolStripMenuItem.Text = "Upload Factoring Receipts";
            // 
            // uploadBrokerReceiptsToolStripMenuItem
            // 
            this.uploadBrokerReceiptsToolStripMenuItem.Name = "uploadBrokerReceiptsToolStripMenuItem";
            this.uploadBrokerReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadBrokerReceiptsToolStripMenuItem.Text = "Upload Broker Receipts";
            // 
            // uploadAmazonReceiptsToolStripMenuItem
            // 
            this.uploadAmazonReceiptsToolStripMenuItem.Name = "uploadAmazonReceiptsToolStripMenuItem";
            this.uploadAmazonReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadAmazonReceiptsToolStripMenuItem.Text = "Upload Amazon Receipts";
            // 
            // fuelMenuToolStripMenuItem
            // 
            this.fuelMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fuelTransactionsToolStripMenuItem,
            this.fuelCardsToolStripMenuItem});
            this.fuelMenuToolStripMenuItem.Name = "fuelMenuToolStripMenuItem";
            this.fuelMenuToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.fuelMenuToolStripMenuItem.Text = "Fuel Menu";
            // 
            // fuelTransactionsToolStripMenuItem
            // 
            this.fuelTransactionsToolStripMenuItem.Name = "fuelTransactionsToolStripMenuItem";
            this.fuelTransactionsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fuelTransactionsToolStripMenuItem.Text = "Fuel Transactions";
            // 
            // fuelCardsToolStripMenuItem
            // 
            this.fuelCardsToolStripMenuItem.Name = "fuelCardsToolStripMenuItem";
            this.fuelCardsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fuelCardsToolStripMenuItem.Text = "Fuel Cards";
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportsToolStripMenuItem1});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.reportsToolStripMenuItem.Text = "Reports";
            // 
            // reportsToolStripMenuItem1
            // 
            this.reportsToolStripMenuItem1.Name = "reportsToolStripMenuItem1";
            this.reportsToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.reportsToolStripMenuItem1.Text = "Reports";
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quickSetupToolStripMenuItem,
            this.fullSetupToolStripMenuItem,
            this.assignDispatchersToDriversToolStripMenuItem,
            this.assignTrucksToDriversToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // quickSetupToolStripMenuItem
            // 
            this.quickSetupToolStripMenuItem.Name = "quickSetupToolStripMenuItem";
            this.quickSetupToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.quickSetupToolStripMenuItem.Text = "Quick Setup";
            // 
            // fullSetupToolStripMenuItem
            // 
            this.fullSetupToolStripMenuItem.Name = "fullSetupToolStripMenuItem";
            this.fullSetupToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.fullSetupToolStripMenuItem.Text = "Full Setup";
            // 
            // assignDispatchersToDriversToolStripMenuItem
            // 
            this.assignDispatchersToDriversToolStripMenuItem.Name = "assignDispatchersToDriversToolStripMenuItem";
            this.assignDispatchersToDriversToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.assignDispatchersToDriversToolStripMenuItem.Text = "Assign Dispatchers To Drivers";
            // 
            // assignTrucksToDriversToolStripMenuItem
            // 
            this.assignTrucksToDriversToolStripMenuItem.Name = "assignTrucksToDriversToolStripMenuItem";
            this.assignTrucksToDriversToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.assignTrucksToDriversToolStripMenuItem.Text = "Assign Trucks To Drivers";
            // 
            // iFTAIRPTaxesToolStripMenuItem
            // 
            this.iFTAIRPTaxesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDraftIFTATaxesToolStripMenuItem,
            this.viewIRPMilesToolStripMenuItem,
            this.uploadGalonsMilesDataToolStripMenuItem});
            this.iFTAIRPTaxesToolStripMenuItem.Name = "iFTAIRPTaxesToolStripMenuItem";
            this.iFTAIRPTaxesToolStripMenuItem.Size = new System.Drawing.Size(105, 20);
            this.iFTAIRPTaxesToolStripMenuItem.Text = "IFTA && IRP Taxes";
            // 
            // viewDraftIFTATaxesToolStripMenuItem
            // 
            this.viewDraftIFTATaxesToolStripMenuItem.Name = "viewDraftIFTATaxesToolStripMenuItem";
            this.viewDraftIFTATaxesToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.viewDraftIFTATaxesToolStripMenuItem.Text = "View Draft IFTA Taxes";
            // 
            // viewIRPMilesToolStripMenuItem
            // 
            this.viewIRPMilesToolStripMenuItem.Name = "viewIRPMilesToolStripMenuItem";
            this.viewIRPMilesToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.viewIRPMilesToolStripMenuItem.Text = "View IRP Miles";
            // 
            // uploadGalonsMilesDataToolStripMenuItem
            // 
            this.uploadGalonsMilesDataToolStripMenuItem.Name = "uploadGalonsMilesDataToolStripMenuItem";
            this.uploadGalonsMilesDataToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.uploadGalonsMilesDataToolStripMenuItem.Text = "Upload Galons && Miles Data";
            // 
            // exitCloseToolStripMenuItem
            // 
            this.exitCloseToolStripMenuItem.Name = "exitCloseToolStripMenuItem";
            this.exitCloseToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.exitCloseToolStripMenuItem.Text = "Exit/Close";
            // 
            // frmNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(587, 435);
            this.Controls.Add(this.panelMenuHolder);
            this.Controls.Add(this.panelNotes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNotes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notes";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmNotes_Load);
            this.panelNotes.ResumeLayout(false);
            this.panelNotes.PerformLayout();
            this.panelMenuHolder.ResumeLayout(false);
            this.panelMenuHolder.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelNotes;
        private System.Windows.Forms.CheckBox checkBoxPrintToDocument;
        private System.Windows.Forms.Label lblNotesFilerString;
        private System.Windows.Forms.Label lblPanelActivatingNote;
        private System.Windows.Forms.Label lblNotesNumberOfNotes;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label lblNotesLetterCount;
        private System.Windows.Forms.Label lblNotesHeader;
        private System.Windows.Forms.Button btnNotesExitNote;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.Button btnNotesClearNote;
        private System.Windows.Forms.Button btnNotesSaveNote;
        private System.Windows.Forms.RichTextBox richTextNotesNew;
        private System.Windows.Forms.RichTextBox richTextNotes;

        private System.Windows.Forms.Panel panelMenuHolder;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonMaximize;
        private System.Windows.Forms.Button buttonMinimize;
        private System.Windows.Forms.Label labelELNEBEXVersion;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem dashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadsTripsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterNewLoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newLoadsAmazonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignLoadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromFolderLocalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromEmailOutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getRateConsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromFolderLocalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromEmailOutlookToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem settlementsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allSettlementsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeChecksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeAPaymentToELNEBEXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoringPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoringBrokerPaymentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadFactoringReceiptsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadBrokerReceiptsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadAmazonReceiptsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fuelMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fuelTransactionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fuelCardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignDispatchersToDriversToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignTrucksToDriversToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFTAIRPTaxesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewDraftIFTATaxesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewIRPMilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadGalonsMilesDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitCloseToolStripMenuItem;
    }
}
