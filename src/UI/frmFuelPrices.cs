/*
 * Shows a borderless window listing average diesel prices by state and, for one carrier code, an
 * optional table of IFTA rates. The constructor builds four docked panels as a frame, with the top
 * one acting as a title bar that holds a version label and minimize, maximize and close buttons,
 * and hands the form, title bar and second grid to moveControl helpers. On Load, a
 * BackgroundWorker fills dieselPrices off the UI thread, and its completion handler binds the list
 * to dataGridView1 and styles the columns. Load pumps messages until the worker finishes. Only
 * after that, and only for the matching carrier, does it prompt for a quarter and bind the IFTA
 * result to dataGridView2.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmFuelPrices : Form
    {
        /// <summary>
        /// Replaced as a whole on the worker thread in DoWork and read only in RunWorkerCompleted,
        /// so the UI thread never sees it half filled.
        /// </summary>
        private List<fuel_prices.periodic_prices> dieselPrices = new List<fuel_prices.periodic_prices>();

        public frmFuelPrices()
        {
            this.InitializeComponent();

            // dataGridView2 stays hidden from the designer until IFTA data is bound near the end
            // of Load.
            moveControl.moveItselfWithMouse<System.Windows.Forms.DataGridView>(this.dataGridView2);

            // These four names drive both panel creation and the size and dock chosen for each
            // panel below.
            List<string> to_make = new List<string>();
            to_make.Add("panelBottomBorder");
            to_make.Add("panelLeftBorder");
            to_make.Add("panelRightBorder");
            to_make.Add("panelTopBorder");
            foreach (string s in to_make)
            {
                Panel p = new Panel();
                p.Name = s;
                p.Visible = true;
                p.BackColor = appColors.lightLightGrayText;
                if(p.Name == "panelBottomBorder")
                {
                    // The bottom, left and right strips are 7 pixels thick and stand in for the
                    // native border, which is removed at the end of the constructor.
                    p.Height = 7;
                    p.Dock = DockStyle.Bottom;
                }
                if (p.Name == "panelLeftBorder")
                {
                    p.Width = 7;
                    p.Dock = DockStyle.Left;
                }
                if (p.Name == "panelRightBorder")
                {
                    p.Width = 7;
                    p.Dock = DockStyle.Right;
                }
                if (p.Name == "panelTopBorder")
                {
                    // At 29 pixels tall and navy, the top panel serves as a custom title bar in
                    // place of the native one.
                    p.Height = 29;
                    p.Dock = DockStyle.Top;
                    p.BackColor = appColors.lightNavy2;
                    p.Location = new Point(0, 0);

                    Label labelELNEBEXVersion2 = new Label();
                    labelELNEBEXVersion2.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion2.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion2.Location = new Point(3, 7);
                    labelELNEBEXVersion2.AutoSize = true;
                    labelELNEBEXVersion2.Size = new Size(263, 17);
                    labelELNEBEXVersion2.Font = new Font(Helper.font_name, 10, System.Drawing.FontStyle.Regular);
                    labelELNEBEXVersion2.ForeColor = appColors.lightLightGrayText;
                    // Double-clicking the title bar toggles between maximized and normal through
                    // the same logic as the maximize button.
                    p.DoubleClick += this.panelMain_DoubleClick;

                    Button buttonClose = new Button();
                    System.Windows.Forms.Button buttonMaximize = new System.Windows.Forms.Button();
                    System.Windows.Forms.Button buttonMinimize = new System.Windows.Forms.Button();

                    // 
                    // buttonClose
                    // 
                    buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonClose.BackColor = System.Drawing.Color.Red;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    // These starting positions for all three buttons are replaced below once the
                    // panel has been docked and has its real width.
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
                    // 
                    // buttonMaximize
                    // 
                    buttonMaximize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new System.Drawing.Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
                    // 
                    // buttonMinimize
                    // 
                    buttonMinimize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new System.Drawing.Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;
                    p.Controls.Add(buttonClose);
                    p.Controls.Add(buttonMaximize);
                    p.Controls.Add(buttonMinimize);
                    p.Controls.Add(labelELNEBEXVersion2);
                    labelELNEBEXVersion2.BringToFront();
                    labelELNEBEXVersion2.Visible = true;

                    this.Controls.Add(p);
                    p.BringToFront();
                    // The form is passed as the second argument here, unlike the single-argument
                    // moveItselfWithMouse call made for dataGridView2.
                    moveControl.moveOtherWithMouse<System.Windows.Forms.Panel>(p, this);
                    moveControl.moveOtherWithMouse<System.Windows.Forms.Label>(labelELNEBEXVersion2, this);

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // The buttons are laid out right to left from the panel's width, each one a
                    // button width (37) apart with a 3-pixel margin. For example, if p.Width is
                    // 719, minimize sits at 719-111-3=605, maximize at 642 and close at 679. The
                    // Top|Right anchor then keeps them pinned as the form resizes.
                    buttonMinimize.Location = new Point(p.Width - buttonClose.Width*3 - 3, 1);
                    buttonMaximize.Location = new Point(p.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new Point(p.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    this.Controls.Add(p);
                    p.BringToFront();
                }
            }

            // The native border is turned off only after the custom frame exists, so the docked
            // panels and title bar replace it.
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        }

        /// <summary>
        /// This is the title-bar double-click handler, and it uses the same toggle as
        /// buttonMaximize_Click.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmFuelPrices_Load(object sender, EventArgs e)
        {
            this.labelAverageDieselPrices.Font = new Font(Helper.font_name, 12, System.Drawing.FontStyle.Bold);
            // The bold 12-point font is applied first so the auto-sized label width used here
            // reflects the new font. With integer division, a Width of 719 and a label width of
            // 154 give a Left of 359-77=282.
            this.labelAverageDieselPrices.Left = (this.Width / 2) - (this.labelAverageDieselPrices.Width / 2);

            this.BackColor = appColors.lightLightGrayText;

            // Both handlers are attached before RunWorkerAsync is called, so neither event can be
            // missed.
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();

            backgroundWorker1.DoWork += (s, ee) =>
            {
                // DoWork runs on a pool thread, so it only assigns the field and touches no
                // control.
                this.dieselPrices = ELNEBEX.BusinessLogic.Reports.fuel_prices.getDieselPriceList().priceList;
            };
            // RunWorkerCompleted is raised back on the thread that started the worker, which here
            // is the UI thread, so the grid can be changed directly.
            backgroundWorker1.RunWorkerCompleted += (s, ee) =>
            {
                //refresh grid
                DataGridView dg = this.dataGridView1;
                // Binding a List gives a fixed set of rows; replacing dieselPrices later does not refresh
                // the grid unless DataSource is set again.
                dg.DataSource = this.dieselPrices;
                dg.EnableHeadersVisualStyles = false;

                dg.DefaultCellStyle.Font = new Font(Helper.font_name, 10, System.Drawing.FontStyle.Bold);
                dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                foreach (System.Windows.Forms.DataGridViewColumn column in dg.Columns)
                {
                    // The header is built from the property name: the first letter is upper-cased,
                    // the rest lower-cased, and any "ago" gets a space before it. For example, a
                    // column named "weekAgo" becomes "W" + "eekago", which turns into "Week Ago".
                    column.HeaderText = column.Name.Substring(0, 1).ToUpper() + column.Name.Substring(1)
                        .ToLower().Replace("ago", " Ago");
                    // The state column centres both its header and its cells. Every other column
                    // right-aligns its header but still centres its cells.
                    if(column.Name == "state")
                    {
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }
                dg.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 11, System.Drawing.FontStyle.Bold);
                dg.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray2;
                dg.ReadOnly = true;
                // Binding can leave the first cell selected, and this clears that highlight.
                dg.ClearSelection();
            };

            backgroundWorker1.RunWorkerAsync();
            // Load does not return until the worker has finished. DoEvents keeps painting and
            // input running meanwhile, and the IFTA prompt below only appears after the price grid
            // has been filled.
            while(backgroundWorker1.IsBusy == true )
            {
                Application.DoEvents();
            }

            string ifta_period = "";
            string ifta_value = "";
            // The IFTA prompt is offered only when the carrier's Item1 equals this exact code, and
            // every other carrier sees just the diesel grid.
            if (Helper.carrier.Item1 == "010104")
            {
                invoices.input_dialog d = new invoices.input_dialog();

                d.msgInputHeader1 = "Your Entry:";
                d.msgInputHeader2 = "Quarter eg 2Q2022";
                d.msgInstructions = "Enter the IFTA period you want ro view";
                d.msgPlaceHolderPlusInputValue1 = "Enter 'IFTA' in caps here";
                d.msgPlaceHolderPlusInputValue2 = "IFTA Quarter here";
                d.msgTitle = "UPDATING IFTA RATES";
                // The combo box offers only this fixed list of quarters.
                d.comboBoxItems = "3Q2022,2Q2022,1Q2022,4Q2021,3Q2021,2Q2021,1Q2021".Split(',').ToList();
                d.ok_text = "IFTA";
                d.control_to_use = "ComboBox";

                // InputBox writes both entries back through the ref arguments. ifta_period is the
                // first field, where the placeholder asks for the word IFTA, and ifta_value is the
                // chosen quarter, such as 2Q2022.
                System.Windows.Forms.DialogResult r = invoices.InputBox(d, ref ifta_period, ref ifta_value);

                // The comparison is case-sensitive, so "ifta" or a blank entry skips the rates
                // lookup entirely.
                if(ifta_period == "IFTA")
                {
                    var iftaData = fuel_prices.getAndSaveIFTA_Rates(ifta_value);
                    // Only Item2 of the returned tuple is shown. dataGridView2 is created hidden
                    // in the designer and is made visible once bound.
                    this.dataGridView2.DataSource = iftaData.Item2;
                    this.dataGridView2.Visible = true;
                    this.dataGridView2.BringToFront();
                }

            }
        }


    }
}
