/*
 * Attaches multi-column suggestion drop-downs, built on the Syncfusion AutoComplete component, to
 * the entry controls for drivers, trucks, trailers, dispatchers, loads and invoices. The driver,
 * truck, trailer and dispatcher methods read shared in-memory master tables. They reduce each row
 * to five text fields, mark it with an empty status or "Not Active" based on its end date, and put
 * active records first. The load and invoice methods instead query the loads table for the carrier
 * held in Helper.carrier and bind a DataView over the result. Every method then runs the same
 * steps: allow duplicates, set the data source, attach to the control in SuggestAppend mode,
 * rebuild columns, turn off automatic sorting, and, when columns exist, set the matching column,
 * fonts, width and visibility.
 */
using MySql.Data.MySqlClient;
using Syncfusion.Windows.Forms.Tools;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ELNEBEX
{
    public static partial class Helper
    {
        /// <summary>
        /// Fills the driver suggestion list for a combo box from master_Drivers, showing status,
        /// driver number, full name, cell phone and email.
        /// </summary>
        public static void SetupDriverAutoComplete(ComboBox DriverComboBox, AutoComplete autoCompleteDriver)
        {
            // Status is "" when EndDate is blank and "Not Active" otherwise. The final
            // OrderBy(Status).ThenBy(Name) is a full re-sort, so the query's earlier orderby on
            // FullName does not decide the result. Because "" sorts before "Not Active", active
            // drivers come first, each group ordered by name. For example, active Cole, ended
            // Baker and active Adams end up as Adams, Cole, Baker.
            var drivers = (from row in master_Drivers.AsEnumerable()
            let driverEntry = new { row = row, Status = (string.IsNullOrWhiteSpace(row["EndDate"].ToString())==true) ? "" : "Not Active" }
            orderby driverEntry.row["FullName"].ToString()
            select new { Status = driverEntry.Status
                , DriverNumber = driverEntry.row["DriverNumber"].ToString()
                , Name = driverEntry.row["FullName"].ToString()
                , CellPhone = driverEntry.row["CellPhone"].ToString()
                , EmailAddress = driverEntry.row["EmailAddress"].ToString() })
                .ToList().OrderBy(a=>a.Status).ThenBy(a=>a.Name).Select(a=>a).ToList();           
            
            // Keeps entries whose displayed text is the same, such as two drivers with one name,
            // instead of collapsing them into one.
            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = drivers;
            // The source is assigned before the control is attached and before RefreshColumns, so
            // the columns are built from this list.
            autoCompleteDriver.SetAutoComplete(DriverComboBox, AutoCompleteModes.SuggestAppend);   
                                                  
            autoCompleteDriver.RefreshColumns();
            // Automatic sorting is switched off after the columns are rebuilt, so the drop-down
            // keeps the active-first order built above.
            autoCompleteDriver.AutoSortList = false;

            // The index-based settings below run only when RefreshColumns produced columns.
            // Indexes up to 4 expect all five projected fields to be present.
            int presentColumns = autoCompleteDriver.Columns.Count;
            if (presentColumns > 0)
            {
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[4].Visible = true;
                // Column 1 is the second projected field, the driver number, so typed text is
                // matched against driver numbers rather than names.
                autoCompleteDriver.Columns[1].MatchingColumn = true;

                autoCompleteDriver.ShowColumnHeader = true;

                // The header font is slightly larger and semibold so it stands apart from the
                // 8.25-point rows. The 500-pixel preferred width leaves room for the three widened
                // columns.
                autoCompleteDriver.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteDriver.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteDriver.PreferredWidth = 500;

                // The name column gets the widest minimum, 200, while status and number get 75 and
                // 100.
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[2].MinColumnWidth = 200;
                autoCompleteDriver.Columns[0].MinColumnWidth = 75;
                autoCompleteDriver.Columns[1].MinColumnWidth = 100;
                
                
            }
            // The style is set whether or not any columns were found.
            autoCompleteDriver.Style = AutoCompleteStyle.System;            
        }

        /// <summary>
        /// Truck list for a text box, built from master_Trucks with status, truck number,
        /// description, registration and VIN.
        /// </summary>
        public static void SetupTruckAutoComplete(TextBox TruckTextBox, AutoComplete autoCompleteTruck)
        {

            // Description joins TrYear, TrMake and TrModel with spaces, and Registration joins
            // TrRegistration and TrStateReg, so ABC123 and TX become "ABC123 TX". Active trucks
            // sort first, then by description. The sort is stable, so trucks with equal
            // descriptions stay in the truck-number order set by the first orderby.
            var trucks = (from row in master_Trucks.AsEnumerable()
            let truckEntry = new { row = row, Status = (string.IsNullOrWhiteSpace(row["TrEndDate"].ToString())==true) ? "" : "Not Active" }
            orderby truckEntry.row["TrNumber"].ToString()
            select new { Status = truckEntry.Status
                , Number = truckEntry.row["TrNumber"].ToString()
                , Description = truckEntry.row["TrYear"].ToString() + " " + truckEntry.row["TrMake"].ToString() + " " + truckEntry.row["TrModel"].ToString()
                , Registration = truckEntry.row["TrRegistration"].ToString() + " " + truckEntry.row["TrStateReg"].ToString()
                , VIN = truckEntry.row["TrVIN"].ToString() })
                .ToList().OrderBy(a=>a.Status).ThenBy(a=>a.Description).Select(a=>a).ToList();           

            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = trucks;
            autoCompleteTruck.SetAutoComplete(TruckTextBox, AutoCompleteModes.SuggestAppend);
            
            autoCompleteTruck.RefreshColumns();
            autoCompleteTruck.AutoSortList = false;

            int presentColumns = autoCompleteTruck.Columns.Count;
            if (presentColumns > 0)
            {                
                // Typed text is matched against the truck number, the second projected field.
                autoCompleteTruck.Columns[1].MatchingColumn = true;

                autoCompleteTruck.ShowColumnHeader = true;

                autoCompleteTruck.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteTruck.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteTruck.PreferredWidth = 500;

                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[4].Visible = true;
                // Only the description column gets a minimum width, since it holds three joined
                // values.
                autoCompleteTruck.Columns[2].MinColumnWidth = 200;
            }

            autoCompleteTruck.Style = AutoCompleteStyle.System;            
        }

        /// <summary>
        /// Same list as the text-box overload, attached to a combo box instead. The two overloads
        /// build identical data and column settings.
        /// </summary>
        public static void SetupTruckAutoComplete(ComboBox TruckComboBox, AutoComplete autoCompleteTruck)
        {
            // Same projection and ordering as the truck text-box overload: active first, then by
            // description, with ties kept in truck-number order.
            var trucks = (from row in master_Trucks.AsEnumerable()
            let truckEntry = new { row = row, Status = (string.IsNullOrWhiteSpace(row["TrEndDate"].ToString())==true) ? "" : "Not Active" }
            orderby truckEntry.row["TrNumber"].ToString()
            select new { Status = truckEntry.Status
                , Number = truckEntry.row["TrNumber"].ToString()
                , Description = truckEntry.row["TrYear"].ToString() + " " + truckEntry.row["TrMake"].ToString() + " " + truckEntry.row["TrModel"].ToString()
                , Registration = truckEntry.row["TrRegistration"].ToString() + " " + truckEntry.row["TrStateReg"].ToString()
                , VIN = truckEntry.row["TrVIN"].ToString() }).ToList()
                .OrderBy(a=>a.Status).ThenBy(a=>a.Description).Select(a=>a).ToList(); 

            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = trucks;
            autoCompleteTruck.SetAutoComplete(TruckComboBox, AutoCompleteModes.SuggestAppend);

            autoCompleteTruck.RefreshColumns();
            autoCompleteTruck.AutoSortList = false;            

            int presentColumns = autoCompleteTruck.Columns.Count;
            if (presentColumns > 0)
            {                
                autoCompleteTruck.Columns[1].MatchingColumn = true;

                autoCompleteTruck.ShowColumnHeader = true;

                autoCompleteTruck.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteTruck.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteTruck.PreferredWidth = 500;

                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[4].Visible = true;
                autoCompleteTruck.Columns[2].MinColumnWidth = 200;
            }

            autoCompleteTruck.Style = AutoCompleteStyle.System;
        }

        /// <summary>
        /// Trailer list for a text box, built from master_Trailers with the Trail-prefixed columns
        /// in the same five-field layout as trucks.
        /// </summary>
        public static void SetupTrailerAutoComplete(TextBox TrailerTextBox, AutoComplete autoCompleteTrailer)
        {

            // TrailEndDate decides the status. Year, make and model form the description, and
            // registration number plus state form Registration. Active trailers come first, then
            // by description, with ties left in trailer-number order.
            var trailers = (from row in master_Trailers.AsEnumerable()
            let trailerEntry = new { row = row, Status = (string.IsNullOrWhiteSpace(row["TrailEndDate"].ToString())==true) ? "" : "Not Active" }
            orderby trailerEntry.row["TrailNumber"].ToString()
            select new { Status = trailerEntry.Status
                , Number = trailerEntry.row["TrailNumber"].ToString()
                , Description = trailerEntry.row["TrailYear"].ToString() + " " + trailerEntry.row["TrailMake"].ToString() + " " + trailerEntry.row["TrailModel"].ToString()
                , Registration = trailerEntry.row["TrailRegNumber"].ToString() + " " + trailerEntry.row["TrailStateReg"].ToString()
                , VIN = trailerEntry.row["TrailVIN"].ToString() }).ToList()
                .OrderBy(a=>a.Status).ThenBy(a=>a.Description).Select(a=>a).ToList();           

            autoCompleteTrailer.EnableDuplicateValues = true;
            autoCompleteTrailer.DataSource = trailers;
            autoCompleteTrailer.SetAutoComplete(TrailerTextBox, AutoCompleteModes.SuggestAppend);
            
            autoCompleteTrailer.RefreshColumns();
            autoCompleteTrailer.AutoSortList = false;

            int presentColumns = autoCompleteTrailer.Columns.Count;
            if (presentColumns > 0)
            {                
                autoCompleteTrailer.Columns[1].MatchingColumn = true;

                autoCompleteTrailer.ShowColumnHeader = true;

                autoCompleteTrailer.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteTrailer.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteTrailer.PreferredWidth = 500;

                autoCompleteTrailer.Columns[2].Visible = true;
                autoCompleteTrailer.Columns[3].Visible = true;
                autoCompleteTrailer.Columns[4].Visible = true;
                autoCompleteTrailer.Columns[2].MinColumnWidth = 200;
            }
            autoCompleteTrailer.Style = AutoCompleteStyle.System;            
        }

        /// <summary>
        /// Dispatcher list for a text box, built from master_Dispatchers with status, staff number,
        /// full name, phone and email.
        /// </summary>
        public static void SetupDispatcherAutoComplete(TextBox DispatcherTextBox, AutoComplete autoCompleteDispatcher)
        {
            // Name is sFirstName and sLastName joined by a space, so first and last name "Ann" and
            // "Lee" become "Ann Lee". Sorting is by status, then by that combined name.
            var dispatchers = (from row in master_Dispatchers.AsEnumerable()
            let dispatcherEntry = new { row = row, Status = (string.IsNullOrWhiteSpace(row["sEndDate"].ToString())==true) ? "" : "Not Active" }
            orderby dispatcherEntry.row["sFirstName"].ToString()
            select new { Status = dispatcherEntry.Status
                , StaffNumber = dispatcherEntry.row["sStaffNumber"].ToString()
                , Name = dispatcherEntry.row["sFirstName"].ToString() + " " + dispatcherEntry.row["sLastName"].ToString()
                , Phone = dispatcherEntry.row["sPhone"].ToString()
                , EmailAddress = dispatcherEntry.row["sEmailAddress"].ToString() }).ToList()
                .OrderBy(a=>a.Status).ThenBy(a=>a.Name).Select(a=>a).ToList(); 
           
            autoCompleteDispatcher.EnableDuplicateValues = true;
            autoCompleteDispatcher.DataSource = dispatchers;
            autoCompleteDispatcher.SetAutoComplete(DispatcherTextBox, AutoCompleteModes.SuggestAppend);
            
            autoCompleteDispatcher.RefreshColumns();
            autoCompleteDispatcher.AutoSortList = false;
            int presentColumns = autoCompleteDispatcher.Columns.Count;
            if (presentColumns > 0)
            {                
                // Matching uses the staff number, while the name column, at index 2, stays visible
                // for reading.
                autoCompleteDispatcher.Columns[1].MatchingColumn = true;

                autoCompleteDispatcher.ShowColumnHeader = true;

                autoCompleteDispatcher.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteDispatcher.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteDispatcher.PreferredWidth = 500;

                autoCompleteDispatcher.Columns[2].Visible = true;
                autoCompleteDispatcher.Columns[3].Visible = true;
                autoCompleteDispatcher.Columns[4].Visible = true;

                // Unlike the driver list, the widened column here is index 1, the staff number.
                autoCompleteDispatcher.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteDispatcher.Style = AutoCompleteStyle.System;            
        }

        /// <summary>
        /// Load list for a text box, read from tblLoads1 each call rather than from a master table.
        /// </summary>
        public static void SetupLoadAutoComplete(TextBox LoadTextBox, AutoComplete autoCompleteLoad)
        {
            // Item1 of Helper.carrier is escaped for MySQL string literals before it is placed
            // inside the quoted WHERE value. A null Item1 is replaced with "" first.
            string mcNumber = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
            // Status is "" unless Cancelled holds a value. CONCAT_WS joins LoadDate, Stop1, the
            // word TO and LoadLastDelivery with single spaces and skips NULL parts, giving text
            // like "<date> Springfield TO Riverside". Newest loads come first, and active and
            // cancelled loads are not grouped.
            DataTable dt1 = DataAccess.getData.get_dt(
              "SELECT IF(Cancelled IS NULL,'','Cancelled') AS Status,LoadNumber AS Load_Number"
              + ", CONCAT_WS(' ',LoadDate,Stop1,'TO',LoadLastDelivery)"
              + " AS Description,LoadBroker,LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = '" + mcNumber + "' ORDER BY LoadDate DESC");

            DataSet ds = new DataSet();
            ds.Tables.Add(dt1);

            // The control is bound to a DataView over the table, not to the table itself.
            DataView view = new DataView(dt1);
            
            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = view;
            autoCompleteLoad.SetAutoComplete(LoadTextBox, AutoCompleteModes.SuggestAppend);

            autoCompleteLoad.RefreshColumns();
            autoCompleteLoad.AutoSortList = false;
            int presentColumns = autoCompleteLoad.Columns.Count;
            if (presentColumns > 0)
            {
                // Column 1 is Load_Number, so typed text is matched against load numbers.
                autoCompleteLoad.Columns[1].MatchingColumn = true;

                autoCompleteLoad.ShowColumnHeader = true;

                autoCompleteLoad.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteLoad.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteLoad.PreferredWidth = 500;

                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[4].Visible = true;
                autoCompleteLoad.Columns[0].Visible = true;
                autoCompleteLoad.Columns[1].MinColumnWidth = 200;
                // For loads, the style is applied only when columns exist.
                autoCompleteLoad.Style = AutoCompleteStyle.System;
            }
        }

        /// <summary>
        /// Combo-box version of the load list, with the same query, escaping and column settings as
        /// the text-box overload.
        /// </summary>
        public static void SetupLoadAutoComplete(ComboBox LoadComboBox, AutoComplete autoCompleteLoad)
        {
            string mcNumber = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
            DataTable dt1 = DataAccess.getData.get_dt(
              "SELECT IF(Cancelled IS NULL,'','Cancelled') AS Status,LoadNumber AS Load_Number"
              + ", CONCAT_WS(' ',LoadDate,Stop1,'TO',LoadLastDelivery)"
              + " AS Description,LoadBroker,LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = '" + mcNumber + "' ORDER BY LoadDate DESC");

            DataSet ds = new DataSet();
            ds.Tables.Add(dt1);

            DataView view = new DataView(dt1);

            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = view;
            autoCompleteLoad.SetAutoComplete(LoadComboBox, AutoCompleteModes.SuggestAppend);

            autoCompleteLoad.RefreshColumns();
            autoCompleteLoad.AutoSortList = false;
            int presentColumns = autoCompleteLoad.Columns.Count;
            if (presentColumns > 0)
            {
                autoCompleteLoad.Columns[1].MatchingColumn = true;

                autoCompleteLoad.ShowColumnHeader = true;

                autoCompleteLoad.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteLoad.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteLoad.PreferredWidth = 500;

                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[4].Visible = true;
                autoCompleteLoad.Columns[0].Visible = true;
                autoCompleteLoad.Columns[1].MinColumnWidth = 200;
                autoCompleteLoad.Style = AutoCompleteStyle.System;
            }
        }
        
        /// <summary>
        /// Invoice lookup for a combo box over the same loads query, with LoadInvoiceNumber added
        /// as the second column. This shifts every later field one place to the right, giving six
        /// columns, indexes 0 to 5.
        /// </summary>
        public static void SetupInvoiceAutoComplete(ComboBox LoadComboBox, AutoComplete autoCompleteLoad)
        {
            string mcNumber = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
            // Same carrier filter, status and description rules as the load lists, ordered newest
            // first.
            DataTable dt1 = DataAccess.getData.get_dt(
              "SELECT IF(Cancelled IS NULL,'','Cancelled') AS Status,LoadInvoiceNumber AS Invoice_Number, LoadNumber AS Load_Number"
              + ", CONCAT_WS(' ',LoadDate,Stop1,'TO',LoadLastDelivery)"
              + " AS Description,LoadBroker,LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = '" + mcNumber + "' ORDER BY LoadDate DESC");

            DataSet ds = new DataSet();
            ds.Tables.Add(dt1);

            DataView view = new DataView(dt1);

            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = view;
            autoCompleteLoad.SetAutoComplete(LoadComboBox, AutoCompleteModes.SuggestAppend);

            autoCompleteLoad.RefreshColumns();
            autoCompleteLoad.AutoSortList = false;
            int presentColumns = autoCompleteLoad.Columns.Count;
            if (presentColumns > 0)
            {
                // Because Invoice_Number sits at index 1, matching here uses invoice numbers, and
                // the load number moves to index 2.
                autoCompleteLoad.Columns[1].MatchingColumn = true;

                autoCompleteLoad.ShowColumnHeader = true;

                autoCompleteLoad.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteLoad.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteLoad.PreferredWidth = 500;

                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[4].Visible = true;
                // Index 5, LoadDriver1, exists only in this six-column layout. The load lists stop
                // at index 4.
                autoCompleteLoad.Columns[5].Visible = true;
                autoCompleteLoad.Columns[0].Visible = true;
                autoCompleteLoad.Columns[1].Visible = true;
                autoCompleteLoad.Columns[1].MinColumnWidth = 200;
                autoCompleteLoad.Style = AutoCompleteStyle.System;
            }
        }
    }
}
