/*
 * Runs a four-function calculator, in which each operator key applies the previously pending
 * operator to the running result before storing itself. = clears the pending operator, and C
 * resets the result, the pending operator and the display.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Four-function calculator: digits build the entry, an operator applies the pending one to
    /// the running result, = shows it and C clears both.
    /// </summary>
    public partial class frmCalculator : Form
    {
        private double result = 0;
        private string pendingOperator = "";
        private bool startNewEntry = true;

        public frmCalculator()
        {
            InitializeComponent();
        }

        private void calcButton_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (char.IsDigit(key[0]) || key == ".")
            {
                if (startNewEntry) { txtDisplay.Text = "0"; startNewEntry = false; }
                if (key == "." && txtDisplay.Text.Contains(".")) return;
                // A lone "0" is replaced by the first digit, while "." is appended to it, giving
                // "0.".
                txtDisplay.Text = txtDisplay.Text == "0" && key != "." ? key : txtDisplay.Text + key;
                return;
            }
            if (key == "C")
            {
                result = 0; pendingOperator = ""; startNewEntry = true;
                txtDisplay.Text = "0";
                return;
            }

            double.TryParse(txtDisplay.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double entry);
            // The pending operator is applied only if digits were typed since the last operator,
            // so two operators in a row just swap it: 5 + * 3 = gives 15.
            if (!startNewEntry || pendingOperator == "")
            {
                switch (pendingOperator)
                {
                    case "+": result += entry; break;
                    case "-": result -= entry; break;
                    case "*": result *= entry; break;
                    // Division by zero is marked with NaN, and the lines below turn that into a
                    // message and set the result back to 0.
                    case "/": result = entry == 0 ? double.NaN : result / entry; break;
                    default: result = entry; break;
                }
            }
            pendingOperator = key == "=" ? "" : key;
            startNewEntry = true;
            txtDisplay.Text = double.IsNaN(result) ? "Cannot divide by zero" : result.ToString(CultureInfo.InvariantCulture);
            if (double.IsNaN(result)) result = 0;
        }
    }
}
