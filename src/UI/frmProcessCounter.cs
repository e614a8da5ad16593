/*
 * Shows a small always-on-top status window whose text comes from static fields other code sets. A
 * timer copies those fields into the controls every tick, and once the statement is cleared the
 * form shows "Completed", waits the display time on a background worker, then closes itself.
 */
using System;
using System.Windows.Forms;

namespace ELNEBEX.UI {
    public partial class frmProcessCounter : Form {
        public static string processingStatement = "";
        public static string processingStatementHeader = "";
        /// <summary>
        /// Milliseconds the "Completed" text stays visible before the form closes.
        /// </summary>
        public static int processingStatementDisplayTime = 3000;
        /// <summary>
        /// Becomes "Yes" once the closing sequence starts, so later ticks with an empty statement
        /// start no second worker.
        /// </summary>
        private string _complete = "";

        public frmProcessCounter() {
            InitializeComponent();
            timerProcessCounter.Start();
            this.TopMost = true;
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        private void timerProcessCounter_Tick(object sender, EventArgs e) {
            // Recentred each tick because the auto-sized label's width follows the header text.
            this.label1.Left = (this.Width / 2) - (this.label1.Width / 2);
            this.textBox1.BackColor = this.BackColor;
            this.textBox1.Text = processingStatement;
            this.label1.Text = processingStatementHeader;
            this.label1.Focus();

            if (processingStatement == "" && this._complete != "Yes") {
                this._complete = "Yes";
                processingStatement = "Completed";
                System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker1.DoWork += (object s, System.ComponentModel.DoWorkEventArgs ee) => {
                    System.Threading.Thread.Sleep(processingStatementDisplayTime);
                };
                backgroundWorker1.RunWorkerCompleted += (object s, System.ComponentModel.RunWorkerCompletedEventArgs ee) => {
                    this.Close();
                };
                backgroundWorker1.RunWorkerAsync();
                // Pumping messages keeps the form repainting during the wait; ticks raised
                // meanwhile skip this branch.
                while (backgroundWorker1.IsBusy)
                    Application.DoEvents();
            }
        }

        private void frmProcessCounter_Load(object sender, EventArgs e) {
            this.label1.Left = (this.Width / 2) - (this.label1.Width / 2);
            this.textBox1.BackColor = this.BackColor;
            this.textBox1.Text = processingStatement;
            this.label1.Text = processingStatementHeader;
            this.label1.Focus();
        }
    }
}
