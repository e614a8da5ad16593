/*
 * Holds a static switch, shared by every caller, for updating stop date and time; a constructor
 * that takes a stops grid with its column names and a cell position; and a static LandingPageSetup
 * that takes the landing page's grids, panels and buttons.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.edits
{
    public class dgvEditsAndFormats
    {
        /// <summary>
        /// Static, so a single value starts as true and is shared by every form and instance in the
        /// process.
        /// </summary>
        public static bool updateStopDateAndTime = true;

        /// <summary>
        /// Callers may omit the last two arguments, which then default to the column names "Time
        /// Zone" and "Lat_Lon".
        /// </summary>
        public dgvEditsAndFormats(DataGridView dgvWithStops, string brokerName, int rowIndex, int columnIndex, string stopNumberColumnName,
            string stopAddressColumnName, string stopDateColumnName, string stopTimeColumnName, Dictionary<int, string> columnIndexAndColumnName,
            string stopTimeZoneColumnName = "Time Zone", string stopLatLonColumnName = "Lat_Lon")
        {
        }

        /// <summary>
        /// Every argument, including the optional ds, is accepted as passed, and none of them
        /// shapes the returned text.
        /// </summary>
        public static string LandingPageSetup(DataGridView dgvLoadIFTAMilesReCalculated, DataGridView dgvLoadsAll, DataGridView dgvLoadDocuments,
            DataGridView dgvLoadAcceptStopsAndTimes, DataGridView dgvLoadAdjustments, DataGridView dgvLoadNotes, DataGridView dgvLoadIFTAMiles,
            DataGridView dgvLoadStops, DataGridView dgvLoadAmounts, DataGridView dgvLoadMoreInfo, DataGridView dgvLoadMoreInfo2,
            DataGridView dgvLoadOtherInfoOnLoad, DataGridView dgv_LogHours, DataGridView dgvLoadAdditionalInfo,
            DataGridView dgStopsForDispatcherView, DataGridView dgAmountsForDispatcherView, DataGridView dgDocumentsForDispatcherView, DataGridView dgvFilteredReportsList, 
            string _backColor,
            TabControl tabControl1, Panel panelLoadNumberCarrier, Panel panelLoads, List<TextBox> txts, TextBox textBox25,
            Label lblLoadInfoLoadDates, Label label7, RichTextBox richTextBoxNextStage, Button btnCreateInvoices,
            Button btnCreateFactoring, Button btnLoadStatsByCategory, SplitContainer splitContainerLoads, ComboBox cmbCarrierMC,
            Button btnLoadInfoSaveLoad, Button btnRefreshData, Label lblDeadheadMilesNoticeOver100, CheckBox checkBoxViewAll,
            Load_Data ds = null)
        {
            // Every call returns this same text, so a caller can't use the result to tell which
            // grids or controls were set up.
            return "Not in use";
        }
    }
}
