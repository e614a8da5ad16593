/*
 * Colors the driver summary grid as the grid asks for styles. One handler paints the Delivery_Time
 * cell from two log-match flags, and the other paints each data row by its BOL flag. Both read the
 * bound row object through dynamic, so the flags are looked up at runtime.
 */
using System.Drawing;
using Syncfusion.Windows.Forms;
using HtmlAgilityPack;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid;
using System.IO.Compression;
using Syncfusion.WinForms.DataGrid.Events;
using PdfPrintingNet;
using Color = System.Drawing.Color;
using Microsoft.Web.WebView2.WinForms;


namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        // sync data grid styles for drivers
        private void sfDataGridDriverSummary_QueryCellStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventArgs e)
        {
            dynamic data = e.DataRow.RowData;
            // Only the Delivery_Time cell is styled here, and other columns are left untouched.
            if (e.Column.MappingName == "Delivery_Time")
            {
                if (data.HasLogMatch == true)
                {
                    // Log exists → GREEN
                    e.Style.BackColor = Color.LightGreen;
                    e.Style.TextColor = Color.Black;
                    e.Style.Font.Bold = false;
                }
                else
                {
                    if (data.HasLogMatchState == true)
                    {
                        e.Style.BackColor = Color.LightYellow;
                        e.Style.TextColor = Color.Black;
                        e.Style.Font.Bold = true;
                    }
                }

                // This is checked separately rather than as a third branch. Red needs both flags
                // exactly false, so a row with HasLogMatch false and HasLogMatchState true stays
                // yellow.
                if (data.HasLogMatch == false && data.HasLogMatchState == false)
                {
                    e.Style.BackColor = Color.DarkRed;
                    e.Style.TextColor = Color.White;
                    e.Style.Font.Bold = true;
                }
            }
        }
        private void sfDataGridDriverSummary_QueryRowStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventArgs e)
        {
            // Only data rows are styled, and header and other row types keep their defaults.
            if (e.RowType == Syncfusion.WinForms.DataGrid.Enums.RowType.DefaultRow)
            {
                // Access underlying RowData properties
                dynamic data = e.RowData;

                if (data.Has_BOL == true)
                {
                    e.Style.BackColor = Color.LightGreen;
                    e.Style.Font.Bold = false;
                }
                else
                {
                    // Any Has_BOL value other than true, including false, lands here as bold
                    // orange.
                    e.Style.BackColor = Color.Orange;
                    e.Style.Font.Bold = true;
                }
            }
        }


    }
}
