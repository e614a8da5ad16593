using System;
using System.Linq;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : Syncfusion.Windows.Forms.MetroForm
    {
        private void comboBoxMultiEdits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            percentTextBox1.Location = currencyEdit1.Location = textBoxExt1.Location;
            gradientLabel2.Visible = true;
            gradientLabel3.Text = $"Make Changes To Selected Loads Above  -  ({sfDataGridDept.View.Records.Count()} Selected)";
            string selectedField = comboBoxMultiEdits.SelectedValue?.ToString();
            if (!string.IsNullOrWhiteSpace(selectedField))
            {
                System.Collections.Generic.List<string> percentFields = "LoadDispatchFee,LoadDispatchPercent".Split(',').ToList();
                System.Collections.Generic.List<string> currencyFields = "LoadAmount,LoadDetention,LoadLumper,LoadTONU".Split(',').ToList();
                System.Collections.Generic.List<string> textFields = "LoadBroker,LoadDriver1,LoadDriver2,LoadDispatcher,LoadTruck,LoadTrailer,doNotInvoice,doNotFactor,Cancelled".Split(',').ToList();

                if (percentFields.Contains(selectedField))
                {
                    double default_percentage = 0.03;
                    if (selectedField == "LoadDispatchFee")
                    {
                        percentTextBox1.Text = default_percentage.ToString();
                    }
                    else if (selectedField == "LoadDispatchPercent")
                    {
                        percentTextBox1.Text = (default_percentage * 4).ToString();
                    }
                    percentTextBox1.Visible = true;
                    currencyEdit1.Visible = textBoxExt1.Visible = false;
                }
                else if (currencyFields.Contains(selectedField))
                {
                    currencyEdit1.Visible = true;
                    percentTextBox1.Visible = textBoxExt1.Visible = false;
                }
                else if (textFields.Contains(selectedField))
                {
                    textBoxExt1.Visible = true;
                    percentTextBox1.Visible = currencyEdit1.Visible = false;
                    if (selectedField == "LoadDriver1" || selectedField == "LoadDriver2")
                    {
                        SetupDriverAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Driver Number Here";
                    }
                    else if (selectedField == "LoadTruck")
                    {
                        SetupTruckAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Truck Number Here";
                    }
                    else if (selectedField == "LoadTrailer")
                    {
                        SetupTrailerAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Trailer Number Here";
                    }
                    else if (selectedField == "LoadDispatcher")
                    {
                        SetupDispatcherAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Dispatcher Number Here";
                    }
                    else if (selectedField == "doNotInvoice" || selectedField == "doNotFactor" || selectedField == "Cancelled")
                    {
                        SetupDoNotAndCancelledAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Yes";
                    }
                    else if (selectedField == "LoadBroker")
                    {
                        SetupBrokerAutoComplete(textBoxExt1, autoCompleteForEdits);
                        textBoxExt1.Text = "Broker Name Here";
                    }
                }
            }
        }

        private void gradientLabelDept_TextChanged(object sender, System.EventArgs e)
        {
            gradientLabel3.Text = $"Make Changes To Selected Loads Above  -  ({sfDataGridDept.View.Records.Count()} Selected)";
        }

        private void sfDataGridDept_QueryCellStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventArgs e)
        {
            try
            {
                string cellValue = sfDataGridHelper.GetCellValue(sfDataGridDept, e.DataRow.Index, e.ColumnIndex);
                if (DateTime.TryParse(cellValue, out DateTime dateValue))
                {
                    if (dateValue > new DateTime(2000, 1, 1))
                        e.Style.Font.Bold = true;
                    else
                        e.Style.TextColor = e.Style.BackColor;
                }
                else if (double.TryParse(cellValue, out double number))
                {
                    if (number > 0)
                        e.Style.Font.Bold = true;
                    else
                        e.Style.TextColor = e.Style.BackColor;
                }
                else if (!string.IsNullOrWhiteSpace(cellValue))
                    e.Style.Font.Bold = true;
                else
                    e.Style.TextColor = e.Style.BackColor;
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
