/*
 * Fills the load-editing form for one load number. It fetches the load record and reads the shared
 * master tables from Helper, reloading any that are empty on a background worker. From these it
 * builds five in-memory tables (stops, amounts, people, documents, vehicles) for the factoring
 * grids, and sets labels for broker, invoice, mileage, cancel/restore state and the color-coded
 * status. It also binds the adjustments, IFTA, accept and notes grids, and seeds the
 * carrier-percent box from driver 1's latest load. A finally block then styles every grid and
 * looks for other active loads with the same date, first two stops, amount and driver 1. When more
 * than one matches, it opens a duplicate-load window.
 */
using AxWMPLib;
using MailKit;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using MySql.Data.MySqlClient;
using Syncfusion.Data.Extensions;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmEditLoad : Form
    {
        /// <summary>
        /// Turns any value into a string with Convert.ToString and escapes MySQL special characters
        /// with MySqlHelper.EscapeString. The result can then go inside single-quoted literals in
        /// the SQL strings built by concatenation below. A null object becomes an empty string
        /// rather than throwing.
        /// </summary>
        private static string sqlSafe(object value)
        {
            return MySqlHelper.EscapeString(Convert.ToString(value));
        }

        /// <summary>
        /// Runs in three phases. The try block fetches the load and fills controls. The catch
        /// swallows any error and returns. The finally block always styles the grids, hides labels
        /// and runs the duplicate-load query, even after the early return for a blank number or
        /// after an exception.
        /// </summary>
        private void showLoadInfo(string load_number)
        {
            // Declared outside the try so the finally block can reach it on every path, including
            // the early return below, before any fetch has happened.
            Load_Data loadObject = new Load_Data();
            try
            {
                // A blank or whitespace number skips all loading, but the finally block still runs
                // and restyles whatever the grids already hold.
                if (String.IsNullOrWhiteSpace(load_number)) { return; }

                // Only dispatch_number through trailer_plate hold their own values.
                // dispatcher_name, dispatcher_phone and dispatch_email are reused as scratch
                // fields for each person row (dispatcher, driver 1, driver 2, owner) and are reset
                // between rows.
                string dispatch_number = "", driver1_number = "", driver2_number = "", broker_name = "", truck_number = "", trailer_number = "",
                    owner_number = "", truck_data = "", truck_vin = "", truck_plate = "", trailer_data = "", trailer_vin = "",
                    trailer_plate = "", dispatcher_name = "", dispatcher_phone = "", dispatch_email = "";
                // The column order must match the object arrays built in the stop loops: number,
                // address, date as MM/dd/yyyy, time as hh:mm tt. An integer stop number is stored
                // as text by the string-typed Stop column.
                DataTable dtStops = new DataTable();
                dtStops.Columns.Add("Stop", typeof(string));
                dtStops.Columns.Add("Stop_Address", typeof(string));
                dtStops.Columns.Add("Stop_Date", typeof(string));
                dtStops.Columns.Add("Stop_Time", typeof(string));

                // One row per charge, with Amount typed as double so the finally block can format
                // it as currency (C2).
                DataTable dtAmounts = new DataTable();
                dtAmounts.Columns.Add("Title", typeof(string));
                dtAmounts.Columns.Add("Amount", typeof(double));

                // One row per role (Dispatcher, Driver1, Driver2, Owner), built from the master
                // staff, driver and owner tables.
                DataTable dtPeople = new DataTable();
                dtPeople.Columns.Add("Department", typeof(string));
                dtPeople.Columns.Add("Number", typeof(string));
                dtPeople.Columns.Add("Name", typeof(string));
                dtPeople.Columns.Add("Phone", typeof(string));
                dtPeople.Columns.Add("Email", typeof(string));

                // Doc_Name is carried so each row keeps its file name, but the finally block hides
                // that column from view.
                DataTable dtFiles = new DataTable();
                dtFiles.Columns.Add("Title", typeof(string));
                dtFiles.Columns.Add("Date", typeof(string));
                dtFiles.Columns.Add("Doc_Name", typeof(string));

                // Holds two rows, truck then trailer, whenever the load row is found. Missing
                // vehicle details stay blank.
                DataTable dtVehicles = new DataTable();
                dtVehicles.Columns.Add("Vehicle_Type", typeof(string));
                dtVehicles.Columns.Add("Vehicle_Number", typeof(string));
                dtVehicles.Columns.Add("Vehicle_Make_Model", typeof(string));
                dtVehicles.Columns.Add("Vehicle_VIN", typeof(string));
                dtVehicles.Columns.Add("Vehicle_Plate", typeof(string));

                // Starts as an empty table rather than null, so the pay-percent lookup after the
                // grid bindings is safe even when the load is not found.
                System.Data.DataTable dtLoads = new System.Data.DataTable();
                System.Data.DataTable dtDocuments, dtDriver, dtDispatcher, dtOwner, dtTrucks, dtTrailers;

                // The result is also kept in the form's currLoad field, which the stop section
                // below reads back for its unlimited stop list.
                loadObject = DataAccess.getData.get_load_data(load_number);
                currLoad = loadObject;

                // A null or not-found result resets the header controls to neutral values. The
                // status label later shows "Load Not Found!!!" for this case.
                if (loadObject == null || loadObject.loadFound == false)
                {
                    cmbEditLoadBroker.Text = "";
                    cmbEditLoadInvoice.Text = "";
                    lblEditLoadID.Text = "";
                    lblLoadMiles.Text = "Empty: 0.0 Loaded: 0.0";
                    btn_LoadsCancel.Text = "Cancel Load";
                    btn_LoadsCancel.BackColor = Color.Orange;
                    lblFactorSelectedBrokerName.Text = "";
                }
                else
                {
                    // dtLoads and dtDocuments start from this load's own lists, while the driver,
                    // dispatcher, owner, truck and trailer tables come straight from Helper's
                    // shared master tables.
                    dtLoads = Helper.CreateDataTable<Load_Data.Load>(loadObject.Load_All);
                    dtDocuments = Helper.CreateDataTable<Load_Data.Documents>(loadObject.Documents_All);
                    dtDriver = Helper.master_Drivers;
                    dtDispatcher = Helper.master_Dispatchers;
                    dtOwner = Helper.master_Owners;
                    dtTrucks = Helper.master_Trucks;
                    dtTrailers = Helper.master_Trailers;


                    // DoWork calls the matching Helper loader for each table that is null or has
                    // no rows. It only refreshes Helper's master data and does not touch the local
                    // variables, which the completion handler reassigns.
                    BackgroundWorker b = new BackgroundWorker();
                    b.DoWork += (s, b_evt) =>
                    {

                        // When the load's own table is empty, the whole loads master is reloaded.
                        // The completion handler then swaps dtLoads for that master, which is why
                        // later lookups filter by LoadNumber.
                        if (dtLoads == null || dtLoads.Rows.Count < 1)
                        {
                            Helper.get_loads();
                        }

                        if (dtDriver == null || dtDriver.Rows.Count < 1)
                        {
                            Helper.get_drivers();
                        }

                        if (dtDispatcher == null || dtDispatcher.Rows.Count < 1)
                        {
                            Helper.get_dispatchers();
                        }

                        if (dtOwner == null || dtOwner.Rows.Count < 1)
                        {
                            Helper.get_owners();
                        }

                        if (dtDocuments == null || dtDocuments.Rows.Count < 1)
                        {
                            Helper.get_loadDocuments();
                        }

                        if (dtTrucks == null || dtTrucks.Rows.Count < 1)
                        {
                            Helper.get_trucks();
                        }

                        if (dtTrailers == null || dtTrailers.Rows.Count < 1)
                        {
                            Helper.get_trailers();
                        }
                    };
                    // Runs back on the UI thread after DoWork finishes. It swaps any still-empty
                    // local table for Helper's freshly loaded master property. The lambdas capture
                    // the locals themselves, so these assignments are visible to the code after
                    // the wait loop.
                    b.RunWorkerCompleted += (s, b_evt) =>
                    {
                        if (dtLoads == null || dtLoads.Rows.Count < 1)
                        {
                           dtLoads = Helper.master_Loads;
                        }

                        if (dtDriver == null || dtDriver.Rows.Count < 1)
                        {
                            dtDriver = Helper.master_Drivers;
                        }

                        if (dtDispatcher == null || dtDispatcher.Rows.Count < 1)
                        {
                            dtDispatcher = Helper.master_Dispatchers;
                        }

                        if (dtOwner == null || dtOwner.Rows.Count < 1)
                        {
                            dtOwner = Helper.master_Owners;
                        }

                        // dtDocuments becomes the master documents table here, covering more than
                        // this load, so the document section filters it by load number.
                        if (dtDocuments == null || dtDocuments.Rows.Count < 1)
                        {
                            dtDocuments = Helper.master_LoadDocuments;
                        }

                        if (dtTrucks == null || dtTrucks.Rows.Count < 1)
                        {
                            dtTrucks = Helper.master_Trucks;
                        }

                        if (dtTrailers == null || dtTrailers.Rows.Count < 1)
                        {
                            dtTrailers = Helper.master_Trailers;
                        }
                    };
                    // The worker starts, and this method then waits for it synchronously instead
                    // of continuing in the completion event.
                    b.RunWorkerAsync();
                    // Pumps Windows messages while waiting, so the completion callback posted to
                    // this thread can run. IsBusy turns false inside that same callback, so the
                    // handler has finished by the time the loop exits. Other UI events can also be
                    // processed during the wait.
                    while (b.IsBusy) { System.Windows.Forms.Application.DoEvents(); }

                    // Adds a computed expression column only once, because these are shared master
                    // tables and adding an existing column name again would throw. For drivers it
                    // mirrors the existing FullName column.
                    if (!dtDriver.Columns.Contains("Full_Name"))
                    {
                        dtDriver.Columns.Add("Full_Name", typeof(string), "FullName");
                    }

                    if (!dtDispatcher.Columns.Contains("Full_Name"))
                    {
                        // The expression joins the two name columns with a space, so first name
                        // "A" and last name "B" give "A B".
                        dtDispatcher.Columns.Add("Full_Name", typeof(string), "sFirstName + ' ' + sLastName");
                    }

                    if (!dtOwner.Columns.Contains("Full_Name"))
                    {
                        dtOwner.Columns.Add("Full_Name", typeof(string), "sFirstName + ' ' + sLastName");
                    }

                    if (dtLoads == null || dtLoads.Rows.Count < 1)
                    {
                        Helper.get_loads();
                    }

                    // Picks this load's row by number from whichever table dtLoads now holds. When
                    // nothing matches, none of the grid tables below get rows.
                    DataRow[] loadRows = dtLoads.Select("LoadNumber = '" + load_number + "'");
                    DataRow loadRow = null;

                    if (loadRows.Count() > 0)
                    {
                        loadRow = loadRows[0];
                        List<object[]> stopList = new List<object[]>();

                        // Reads the fixed columns Stop1 to Stop12 and skips any with a blank
                        // address, keeping the original number. If Stop3 is blank, the rows are
                        // numbered 1, 2, 4. A date or time that DateTime.Parse cannot read throws
                        // and ends the method through the catch.
                        for (int i = 1; i < 13; i++) //add stops
                        {
                            if (!String.IsNullOrWhiteSpace(loadRow[String.Format("Stop{0}", i)].ToString()))
                            {
                                stopList.Add(new object[] { i, loadRow[String.Format("Stop{0}", i)].ToString(), DateTime.Parse(loadRow[String.Format("Stop{0}_Date", i)].ToString()).ToString("MM/dd/yyyy"), DateTime.Parse(loadRow[String.Format("Stop{0}_Time", i)].ToString()).ToString("hh:mm tt") });
                            }                           
                        }

                        // The unlimited stop list replaces the fixed-column stops only when it has
                        // more entries. With 12 fixed stops filled and 15 unlimited entries, all
                        // 15 come from the unlimited list. With equal counts, the fixed-column
                        // list is kept.
                        if (currLoad.Load_All[0].stops_unlimited.Count > stopList.Count)
                        {
                            stopList = new List<object[]>();

                            foreach (var item in currLoad.Load_All[0].stops_unlimited)
                            {
                                stopList.Add(new object[] { item.Stop_Number, item.Stop_Address, DateTime.Parse(item.Stop_Date).ToString("MM/dd/yyyy"), DateTime.Parse(item.Stop_Time).ToString("hh:mm tt") });
                            }
                        }

                        foreach (var item in stopList)
                        {
                            dtStops.Rows.Add(item);
                        }

                        // Each charge defaults to 0: a blank cell is replaced by "0", and a text
                        // value TryParse cannot read also leaves the out variable at 0. "abc" in
                        // LoadLumper shows as 0.
                        double amount, lumper, detention, tonu, other1;

                        double.TryParse(String.IsNullOrWhiteSpace(loadRow["LoadAmount"].ToString()) ? "0" : loadRow["LoadAmount"].ToString(), out amount);
                        double.TryParse(String.IsNullOrWhiteSpace(loadRow["LoadLumper"].ToString()) ? "0" : loadRow["LoadLumper"].ToString(), out lumper);
                        double.TryParse(String.IsNullOrWhiteSpace(loadRow["LoadDetention"].ToString()) ? "0" : loadRow["LoadDetention"].ToString(), out detention);
                        double.TryParse(String.IsNullOrWhiteSpace(loadRow["LoadTONU"].ToString()) ? "0" : loadRow["LoadTONU"].ToString(), out tonu);
                        double.TryParse(String.IsNullOrWhiteSpace(loadRow["LoadOther1"].ToString()) ? "0" : loadRow["LoadOther1"].ToString(), out other1);

                        dtAmounts.Rows.Add(new object[] { "Amount", amount });
                        dtAmounts.Rows.Add(new object[] { "Lumper", lumper });
                        dtAmounts.Rows.Add(new object[] { "Detention", detention });
                        dtAmounts.Rows.Add(new object[] { "TONU", tonu });
                        // The extra charge row appears only when it has a title, and the title
                        // becomes its label. Other1 is otherwise left out even if it has an
                        // amount.
                        if (!String.IsNullOrWhiteSpace(loadRow["LoadOtherTitle1"].ToString()))
                        {
                            dtAmounts.Rows.Add(new object[] { loadRow["LoadOtherTitle1"].ToString(), other1 });
                        }

                        dispatch_number = loadRow["LoadDispatcher"].ToString();
                        driver1_number = loadRow["LoadDriver1"].ToString();
                        driver2_number = loadRow["LoadDriver2"].ToString();
                        broker_name = loadRow["LoadBroker"].ToString();
                        truck_number = loadRow["LoadTruck"].ToString();
                        trailer_number = loadRow["LoadTrailer"].ToString();
                        // Owner and dispatcher details are cleared here and filled only by the
                        // lookups below. The owner number comes from the truck record, not from
                        // the load.
                        owner_number = "";
                        dispatcher_name = "";
                        dispatcher_phone = "";
                        dispatch_email = "";


                        // Select returns an empty array when nothing matches. The make, VIN and
                        // plate strings then stay empty and the vehicle rows show only the number.
                        DataRow[] truckOptions = dtTrucks.Select("TrNumber = '" + truck_number + "'");
                        DataRow[] trailerOptions = dtTrailers.Select("TrailNumber = '" + trailer_number + "'");

                        if (truckOptions.Count() > 0)
                        {
                            DataRow truckRow = truckOptions[0];

                            // Year, make and model are uppercased and joined with spaces. The
                            // plate gets the state in parentheses when one is set, so registration
                            // "abc1" with state "tx" becomes "ABC1 (TX)".
                            truck_data = truckRow["TrYear"].ToString().ToUpper() + " " + truckRow["TrMake"].ToString().ToUpper() + " " + truckRow["TrModel"].ToString().ToUpper();
                            truck_vin = truckRow["TrVIN"].ToString().ToUpper();
                            truck_plate = truckRow["TrRegistration"].ToString().ToUpper() + (!String.IsNullOrWhiteSpace(truckRow["TrStateReg"].ToString()) ? (" (" + truckRow["TrStateReg"].ToString().ToUpper() + ")") : "");

                            // The owner row below depends on this value. If the truck is not
                            // found, the owner lookup searches for an empty staff number.
                            owner_number = truckRow["OwnerID"].ToString();
                        }

                        if (trailerOptions.Count() > 0)
                        {
                            DataRow trailerRow = trailerOptions[0];

                            trailer_data = trailerRow["TrailYear"].ToString().ToUpper() + " " + trailerRow["TrailMake"].ToString().ToUpper() + " " + trailerRow["TrailModel"].ToString().ToUpper();
                            trailer_vin = trailerRow["TrailVIN"].ToString().ToUpper();
                            trailer_plate = trailerRow["TrailRegNumber"].ToString().ToUpper() + (!String.IsNullOrWhiteSpace(trailerRow["TrailStateReg"].ToString()) ? (" (" + trailerRow["TrailStateReg"].ToString().ToUpper() + ")") : "");
                        }

                        // Both rows are added unconditionally, so the vehicles grid always lists a
                        // truck and a trailer for a found load.
                        dtVehicles.Rows.Add(new object[] { "Truck", truck_number, truck_data, truck_vin, truck_plate });
                        dtVehicles.Rows.Add(new object[] { "Trailer", trailer_number, trailer_data, trailer_vin, trailer_plate });

                        #region find person for each load row and add to people grid data table
                        // The dispatcher row is added even without a match, showing just the
                        // number. Its email column is blank because dispatch_email is still empty
                        // at this point.
                        if (dtDispatcher != null)
                        {
                            DataRow[] assignedDispatcher = dtDispatcher.Select("sStaffNumber = '" + dispatch_number + "'");
                            if (assignedDispatcher.Count() > 0)
                            {
                                dispatcher_name = assignedDispatcher[0]["Full_Name"].ToString();
                                dispatcher_phone = assignedDispatcher[0]["sPhone"].ToString();
                            }
                            dtPeople.Rows.Add(new object[] { "Dispatcher", dispatch_number, dispatcher_name, dispatcher_phone, dispatch_email });
                        }

                        if (dtDriver != null)
                        {
                            DataRow[] assignedDriver1 = dtDriver.Select("DriverNumber = '" + driver1_number + "'");
                            // Clears the scratch fields first, so a driver who is not found does
                            // not inherit the dispatcher's name or phone.
                            dispatcher_name = dispatcher_phone = dispatch_email = "";
                            if (assignedDriver1.Count() > 0)
                            {
                                dispatcher_name = assignedDriver1[0]["Full_Name"].ToString();
                                dispatcher_phone = assignedDriver1[0]["CellPhone"].ToString();
                                dispatch_email = assignedDriver1[0]["EmailAddress"].ToString();
                            }
                            dtPeople.Rows.Add(new object[] { "Driver1", driver1_number, dispatcher_name, dispatcher_phone, dispatch_email });

                            // Driver2 gets a row even when the load has no second driver. The row
                            // then carries an empty number and blank details.
                            DataRow[] assignedDriver2 = dtDriver.Select("DriverNumber = '" + driver2_number + "'");
                            dispatcher_name = dispatcher_phone = dispatch_email = "";
                            if (assignedDriver2.Count() > 0)
                            {
                                dispatcher_name = assignedDriver2[0]["Full_Name"].ToString();
                                dispatcher_phone = assignedDriver2[0]["CellPhone"].ToString();
                                dispatch_email = assignedDriver2[0]["EmailAddress"].ToString();
                            }
                            dtPeople.Rows.Add(new object[] { "Driver2", driver2_number, dispatcher_name, dispatcher_phone, dispatch_email });
                        }

                        // Any error in the owner lookup, such as a missing column, is swallowed.
                        // The Owner row is added last, so it is simply left out in that case. The
                        // name is built from the first and last name columns directly rather than
                        // from Full_Name.
                        try
                        {
                            if (dtOwner != null && dtOwner.Rows.Count > 0)
                            {
                                DataRow[] assignedOwner = dtOwner.Select("sStaffNumber = '" + owner_number + "'");
                                dispatcher_name = dispatcher_phone = dispatch_email = "";
                                if (assignedOwner.Count() > 0)
                                {
                                    dispatcher_name = assignedOwner[0]["sFirstName"].ToString() + " " + assignedOwner[0]["sLastName"].ToString();
                                    dispatcher_phone = assignedOwner[0]["sPhone"].ToString();
                                    dispatch_email = assignedOwner[0]["sEmailAddress"].ToString();
                                }
                                dtPeople.Rows.Add(new object[] { "Owner", owner_number, dispatcher_name, dispatcher_phone, dispatch_email });
                            }
                        }
                        catch
                        {
                        }

                        #endregion

                        #region find documents for load row and add to documents grid data table

                        if (dtDocuments != null && dtDocuments.Rows.Count > 0)
                        {
                            // Keeps only this load's documents, sorted by title A to Z, since
                            // dtDocuments may be the master table covering all loads.
                            DataRow[] loadDocumentRows = dtDocuments.Select("LoadNumber = '" + load_number + "'", "Doc_Title ASC");
                            foreach (DataRow doc_row in loadDocumentRows)
                            {
                                dtFiles.Rows.Add(new object[] { doc_row["Doc_Title"].ToString(), doc_row["Doc_Date"].ToString(), doc_row["Doc_Name"].ToString() });
                            }
                        }
                        #endregion

                        lblFactorSelectedBrokerName.Text = broker_name != null ? broker_name : "";

                        // Any non-blank Cancelled value counts as cancelled. The button then
                        // offers Restore in light green instead of Cancel in orange.
                        if (String.IsNullOrWhiteSpace(loadRow["Cancelled"].ToString())) { btn_LoadsCancel.Text = "Cancel Load"; btn_LoadsCancel.BackColor = Color.Orange; }
                        else { btn_LoadsCancel.Text = "Restore Load"; btn_LoadsCancel.BackColor = Color.LightGreen; }

                        cmbEditLoadBroker.Text = broker_name;
                        cmbEditLoadInvoice.Text = loadRow["LoadInvoiceNumber"].ToString();
                        lblEditLoadID.Text = loadRow["LoadID"].ToString();
                        // Both mileage values are passed through formatMy before they fill the
                        // "Empty: x Loaded: y" text.
                        lblLoadMiles.Text = String.Format("Empty: {0} Loaded: {1}", new formatMy(loadRow["LoadMappedDeadHeadMileage"].ToString(), 2, 1).DoubleDouble, new formatMy(loadRow["LoadMappedMileage"].ToString(), 2, 1).DoubleDouble);
                    }
                }

                // Each notice shows a count only when there is at least one item, so three notes
                // show "Notes: 3", and zero or null shows nothing.
                lblAdjustmentsNotice.Text = loadObject != null && loadObject.Adjustments_All != null && loadObject.Adjustments_All.Count > 0 ? string.Format("Adjustments: {0}", loadObject.Adjustments_All.Count) : "";
                lblNotesNotice.Text = loadObject != null && loadObject.Notes_All != null && loadObject.Notes_All.Count > 0 ? string.Format("Notes: {0}", loadObject.Notes_All.Count) : "";

                lblActiveStatus.Visible = true;
                lblActiveStatus.Font = new Font(Helper.font_name_black, 16, System.Drawing.FontStyle.Regular);

                // The status comes from the cached master loads. If the load is missing there, the
                // database is queried directly, limited to the current carrier and this load
                // number, and the result is filtered again by number.
                if (loadObject != null && loadObject.Load_All != null && loadObject.Load_All.Count > 0)
                {
                    DataRow[] loadStatusRow = Helper.master_Loads.Select("LoadNumber = '" + load_number + "'");

                    if (loadStatusRow.Count() < 1)
                    {
                        loadStatusRow = DataAccess.getData.get_dt("SELECT * FROM tblLoads1 WHERE LoadThisCo = '" + sqlSafe(Helper.carrier.Item1) + "' AND LoadNumber = '" + sqlSafe(load_number) + "'").Select("LoadNumber = '" + load_number + "'");
                    }

                    if (loadStatusRow.Count() > 0)
                    {
                        DataRow loadRow = loadStatusRow.FirstOrDefault();
                        // Only the first color-code result is used. It sets the label's back and
                        // fore colors, and an empty code value is shown as "Completed".
                        List<format.color_code_load_result> color_code = format.color_code_load(null, loadRow, null);
                        format.controlBackColorAndForeColor(lblActiveStatus, color_code[0].CodeBackColor, color_code[0].CodeForeColor);
                        lblActiveStatus.Text = color_code[0].CodeValue == "" ? "Completed" : color_code[0].CodeValue;
                    }
                }
                else
                {
                    lblActiveStatus.Text = "Load Not Found!!!";
                    format.controlBackColorAndForeColor(lblActiveStatus, Color.Yellow, Color.Black);
                }
                
                // These grids bind straight to tables built from the load object's lists, so their
                // columns follow the fields of those types. The finally block styles them by
                // column name.
                dgvLoadAdjustments.DataSource = Helper.CreateDataTable<Load_Data.Adjustments>(loadObject.Adjustments_All);
                dgvLoadIFTAMiles.DataSource = Helper.CreateDataTable<Load_Data.IFTA>(loadObject.IFTA_All);
                dgvLoadAcceptStopsAndTimes.DataSource = Helper.CreateDataTable<Load_Data.Accepts>(loadObject.Accepts_All);
                dgvLoadNotes.DataSource = Helper.CreateDataTable<Load_Data.Notes>(loadObject.Notes_All);

                // Binding the local tables here gives the finally block the columns it renames and
                // sizes.
                dgvFactorAmounts.DataSource = dtAmounts;
                dgvFactorStops.DataSource = dtStops;
                dgvFactorPeople.DataSource = dtPeople;
                dgvFactorDocuments.DataSource = dtFiles;
                dgvFactorVehicles.DataSource = dtVehicles;

                // Defaults to "0". Otherwise it takes LoadDispatchPercent from the newest row (by
                // LoadDate, descending) for driver 1. It searches only the table dtLoads holds at
                // this point: the load's own rows, or the master when those were empty.
                string Driver1Payperc = "0";
                if (dtLoads != null && dtLoads.Rows.Count > 0)
                {
                    DataRow[] payRow = dtLoads.Select("LoadDriver1 = '" + driver1_number + "'", "LoadDate DESC");

                    if (payRow.Count() > 0)
                    {
                        Driver1Payperc = payRow[0]["LoadDispatchPercent"].ToString();
                    }
                }
                // The raw database value is passed to percentFormat_from_db before it fills the
                // text box, and driver 1's number is shown alongside it.
                txtLoadInfoChangeCarrierPercentFrom.Text = ELNEBEX.BusinessLogic.formats.format.percentFormat_from_db(Driver1Payperc, "");
                txtLoadInfoChangeCarrierPercentDriverNumber.Text = driver1_number;
                // Returning here still runs the finally block below.
                return;
            }

            catch
            {
                // Any exception in the try ends the method silently, leaving controls partly
                // filled. The finally block still styles the grids and runs the duplicate check.
                return;
            }
            finally
            {
                #region -finally- standard report / makeup protocol
                // All grid styling shares one try. The first missing column, for example on a grid
                // whose data source was never set, throws and skips every styling step after it.
                try
                {
                    if (dgvFactorDocuments.Columns.Contains("Doc_Name"))
                    {
                        dgvFactorDocuments.Columns["Doc_Name"].Visible = false;
                    }
                    if (dgvFactorAmounts.Columns.Contains("Amount"))
                    {
                        dgvFactorAmounts.Columns["Amount"].DefaultCellStyle.Format = "C2";
                        dgvFactorAmounts.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    
                    // These nine grids get the same base look, column fill mode and cleared
                    // selection. The stops grid alone keeps its new-row line, so stops can be
                    // entered by hand.
                    List<DataGridView> gridsByCode = new List<DataGridView>();
                    gridsByCode.Add(dgvFactorAmounts);
                    gridsByCode.Add(dgvFactorStops);
                    gridsByCode.Add(dgvFactorPeople);
                    gridsByCode.Add(dgvFactorDocuments);
                    gridsByCode.Add(dgvFactorVehicles);

                    gridsByCode.Add(dgvLoadAdjustments);
                    gridsByCode.Add(dgvLoadIFTAMiles);
                    gridsByCode.Add(dgvLoadNotes);
                    gridsByCode.Add(dgvLoadAcceptStopsAndTimes);

                    foreach (DataGridView dgv in gridsByCode)
                    {
                        dgv.DefaultCellStyle.Font = new Font(Helper.font_name_semibold + "", 9, System.Drawing.FontStyle.Regular);
                        dgv.RowHeadersVisible = false; dgv.EnableHeadersVisualStyles = false;
                        dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGrayText;
                        dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name + "", 10, System.Drawing.FontStyle.Bold);
                        dgv.DefaultCellStyle.BackColor = System.Drawing.Color.LightSkyBlue;
                        dgv.BackgroundColor = System.Drawing.Color.LightSkyBlue;
                        dgv.GridColor = appColors.lightLightGrayText;
                        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        if (dgv.Name != "dgvFactorStops") { dgv.AllowUserToAddRows = false; }
                        dgv.ClearSelection();
                    }

                    // Row counts feed the header captions, so 4 stops give "Stop Addresses   (4)".
                    // A null data source counts as 0.
                    int dgvStopsRowCount = (DataTable)dgvFactorStops.DataSource == null ? 0 : (((DataTable)dgvFactorStops.DataSource).Rows.Count);
                    int dgvDocumentsRowCount = (DataTable)dgvFactorDocuments.DataSource == null ? 0 : (((DataTable)dgvFactorDocuments.DataSource).Rows.Count);

                    dgvFactorStops.Columns["Stop_Address"].HeaderText = String.Format("Stop Addresses   ({0})", dgvStopsRowCount);
                    // In Fill mode, FillWeight sets each column's share of the width. For stops,
                    // 50 + 299 + 93 + 93 = 535, so the address column gets 299/535, about 56%.
                    dgvFactorAmounts.Columns["Amount"].FillWeight = 91;
                    dgvFactorAmounts.Columns["Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvFactorAmounts.Columns["Title"].FillWeight = 86;
                    dgvFactorStops.Columns["Stop"].FillWeight = 50;
                    dgvFactorStops.Columns["Stop_Address"].FillWeight = 299;
                    dgvFactorStops.Columns["Stop_Date"].FillWeight = 93;
                    dgvFactorStops.Columns["Stop_Time"].FillWeight = 93;
                    dgvFactorStops.Columns["Stop"].ReadOnly = true;
                    dgvFactorStops.Columns["Stop_Date"].HeaderText = "Date";
                    dgvFactorStops.Columns["Stop_Time"].HeaderText = "Time";
                    dgvFactorPeople.Columns["Department"].HeaderText = "Dept";
                    dgvFactorPeople.Columns["Department"].FillWeight = 56;
                    dgvFactorPeople.Columns["Number"].FillWeight = 52;
                    dgvFactorPeople.Columns["Name"].FillWeight = 180;
                    dgvFactorPeople.Columns["Phone"].FillWeight = 65;
                    dgvFactorPeople.Columns["Email"].FillWeight = 150;
                    dgvFactorDocuments.Columns["Title"].FillWeight = 75;
                    dgvFactorDocuments.Columns["Date"].FillWeight = 120;
                    dgvFactorDocuments.Columns["Title"].HeaderText = String.Format("Files: {0}", dgvDocumentsRowCount);
                    dgvFactorDocuments.Columns["Date"].HeaderText = "Date Filed";
                    dgvFactorVehicles.Columns["Vehicle_Type"].FillWeight = 25;
                    dgvFactorVehicles.Columns["Vehicle_Number"].FillWeight = 35;
                    dgvFactorVehicles.Columns["Vehicle_Make_Model"].FillWeight = 95;
                    dgvFactorVehicles.Columns["Vehicle_VIN"].FillWeight = 55;
                    dgvFactorVehicles.Columns["Vehicle_Plate"].FillWeight = 40;
                    dgvFactorVehicles.Columns["Vehicle_Type"].HeaderText = "Vehicle";
                    dgvFactorVehicles.Columns["Vehicle_Number"].HeaderText = "Number";
                    dgvFactorVehicles.Columns["Vehicle_Make_Model"].HeaderText = "Make & Model";
                    dgvFactorVehicles.Columns["Vehicle_VIN"].HeaderText = "VIN";
                    dgvFactorVehicles.Columns["Vehicle_Plate"].HeaderText = "Plate & State";

                    // The chained assignment makes the documents and people grids, and the Title
                    // column of the amounts grid, read-only in one statement.
                    dgvFactorVehicles.ScrollBars = ScrollBars.None; dgvFactorDocuments.ReadOnly = dgvFactorPeople.ReadOnly = dgvFactorAmounts.Columns["Title"].ReadOnly = true;

                    // IFTA columns are checked for null because they depend on the table built
                    // from the IFTA list. EmptyLoaded, shown here, is hidden again by the
                    // whitelist loop at the end, which keeps only State and Miles_Total.
                    if (dgvLoadIFTAMiles.Columns["IFTAID"] != null) { dgvLoadIFTAMiles.Columns["IFTAID"].Visible = false; }
                    if (dgvLoadIFTAMiles.Columns["EmptyLoaded"] != null) { dgvLoadIFTAMiles.Columns["EmptyLoaded"].Visible = true; }
                    try { if (dgvLoadIFTAMiles.Columns["State"] != null) { dgvLoadIFTAMiles.Columns["State"].FillWeight = 40; } } catch { }
                    if (dgvLoadIFTAMiles.Columns["Miles_Total"] != null) { dgvLoadIFTAMiles.Columns["Miles_Total"].FillWeight = 50; }
                    if (dgvLoadIFTAMiles.Columns["EmptyLoaded"] != null) { dgvLoadIFTAMiles.Columns["EmptyLoaded"].HeaderText = "Status"; }
                    if (dgvLoadIFTAMiles.Columns["Miles_Total"] != null) { dgvLoadIFTAMiles.Columns["Miles_Total"].HeaderText = "Miles"; }
                    // The custom format "#.0" always shows one decimal and drops a leading zero,
                    // so 123.456 shows as 123.5 and 0.4 as .4.
                    if (dgvLoadIFTAMiles.Columns["Miles_Total"] != null) { dgvLoadIFTAMiles.Columns["Miles_Total"].DefaultCellStyle.Format = "#.0"; }
                    if (dgvLoadIFTAMiles.Columns["Miles_Total"] != null) { dgvLoadIFTAMiles.Columns["Miles_Total"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight; }
                    if (dgvLoadIFTAMiles.Columns["Miles_Total"] != null) { dgvLoadIFTAMiles.Columns["Miles_Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; }
                    dgvLoadIFTAMiles.Width = 165;
                    if (dgvLoadIFTAMiles.Columns["EmptyLoaded"] != null) { dgvLoadIFTAMiles.Columns["EmptyLoaded"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; }

                    // These adjustment columns are accessed without null checks. If any is
                    // missing, the shared try skips the rest of the styling.
                    dgvLoadAdjustments.Columns["IncomeAdjustmentsID"].Visible = false;
                    dgvLoadAdjustments.Columns["Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvLoadAdjustments.Columns["AmountPaid"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvLoadAdjustments.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvLoadAdjustments.Columns["AmountPaid"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvLoadAdjustments.Columns["Amount"].DefaultCellStyle.Format = "C2";
                    dgvLoadAdjustments.Columns["AmountPaid"].DefaultCellStyle.Format = "C2";

                    dgvLoadAdjustments.DefaultCellStyle.Font = new Font(Helper.font_name_black, 9, System.Drawing.FontStyle.Regular);
                    dgvLoadIFTAMiles.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, System.Drawing.FontStyle.Regular);
                    dgvLoadAcceptStopsAndTimes.Visible = true;
                    dgvLoadAcceptStopsAndTimes.Columns["AcceptPickUpDeliveryID"].Visible = false;
                    dgvLoadAcceptStopsAndTimes.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, System.Drawing.FontStyle.Regular);
                    dgvLoadAcceptStopsAndTimes.Columns["StopNumber"].HeaderText = "Stop";
                    dgvLoadAcceptStopsAndTimes.Columns["Activity"].HeaderText = "Activity";
                    dgvLoadAcceptStopsAndTimes.Columns["ActivityDateTime"].HeaderText = "Activity Date & Time";
                    try { dgvLoadAcceptStopsAndTimes.Columns["StopNumber"].FillWeight = 230; } catch { }
                    dgvLoadAcceptStopsAndTimes.Columns["Activity"].FillWeight = 170;
                    dgvLoadAcceptStopsAndTimes.Columns["ActivityDateTime"].FillWeight = 140;
                    dgvLoadAcceptStopsAndTimes.Width = 540;
                    // The height fits the header plus six rows, using the first row's height, or
                    // 22 pixels per row when the grid is empty. A 25-pixel header with no rows
                    // gives 25 + 132 = 157.
                    dgvLoadAcceptStopsAndTimes.Height = dgvLoadAcceptStopsAndTimes.ColumnHeadersHeight + (dgvLoadAcceptStopsAndTimes.Rows.Count > 0 ? dgvLoadAcceptStopsAndTimes.Rows[0].Height * 6 : (22 * 6));
                    dgvLoadAcceptStopsAndTimes.Left = 10;

                    // The whitelist loop below only hides columns and never shows them.
                    // OtherNumber, absent from its list, ends up hidden, and submittedTime, hidden
                    // here, stays hidden even though it is listed.
                    dgvLoadAdjustments.Columns["OtherNumber"].Visible = true;
                    dgvLoadAdjustments.Columns["submittedTime"].Visible = false;
                    dgvLoadAdjustments.Columns["IncomeAdjustmentsID"].Visible = false;

                    // Renames adjustment headers by column name. Date and DatePaid become "Date"
                    // and "Date Paid", and Amount and AmountPaid become "Amount" and "Amount
                    // Paid", each with a weight of 75.
                    foreach (DataGridViewColumn col in dgvLoadAdjustments.Columns)
                    {
                        if (col.Name == "Date" || col.Name == "DatePaid")
                        {
                            col.FillWeight = 75; col.HeaderText = col.Name.Replace("DatePaid", "Date Paid");
                        }
                        else if (col.Name.Contains("OtherNumber"))
                        {
                            col.HeaderText = "Description/Notes";
                            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        else if (col.Name == "LedgerAcc")
                        {
                            col.FillWeight = 100; col.HeaderText = "Adjustment Name";
                        }
                        else if (col.Name == "Amount" || col.Name == "AmountPaid")
                        {
                            col.FillWeight = 75; col.HeaderText = col.Name.Replace("AmountPaid", "Amount Paid");
                        }
                        else if (col.Name == "submittedBy")
                        {
                            col.FillWeight = 75; col.HeaderText = "submitted By";
                        }
                    }
                    // Each list names the only columns allowed to stay visible in its grid. Every
                    // column not listed is hidden, whatever was set above.
                    List<string> yesColumnVisible_accept = "StopNumber,Activity,ActivityDateTime".Split(',').ToList();
                    List<string> yesColumnVisible_adjustments = "Date,LedgerAcc,Amount,DatePaid,AmountPaid,submittedBy,submittedTime".Split(',').ToList();
                    List<string> yesColumnVisible_ifta = "State,Miles_Total".Split(',').ToList();

                    foreach (DataGridViewColumn col in dgvLoadAcceptStopsAndTimes.Columns){ if (!(yesColumnVisible_accept.Contains(col.Name))) { col.Visible = false; } }
                    foreach (DataGridViewColumn col in dgvLoadAdjustments.Columns) { if (!(yesColumnVisible_adjustments.Contains(col.Name))) { col.Visible = false; } }
                    foreach (DataGridViewColumn col in dgvLoadIFTAMiles.Columns) { if (!(yesColumnVisible_ifta.Contains(col.Name))) { col.Visible = false; } }
                }
                catch { }

                // Sits outside the styling try, so the mileage label is placed 2 pixels above the
                // tab control even when styling failed.
                lblLoadMiles.Top = tabControl1.Top - lblLoadMiles.Height - 2;
                // Hides the load ID label, the location time label and both delete labels together.
                lblEditLoadID.Visible = lblLocationUpdatedTime.Visible = lblDocumentToDelete.Visible = lblInvoiceToDelete.Visible = false;
                #endregion

                // The duplicate check runs only for a found load whose LoadDate parses. It
                // searches the carrier's loads with Cancelled still null that share the date (as
                // yyyy-MM-dd), Stop1, Stop2, amount and driver 1.
                DateTime loadDate;
                if (loadObject != null && loadObject.loadFound && DateTime.TryParse(loadObject.Load_All[0].LoadDate, out loadDate))
                {
                    Load_Data.Load load_row = loadObject.Load_All[0];

                    DataTable dt = DataAccess.getData.get_dt("SELECT * FROM tblLoads1 WHERE LoadThisCo = '" + sqlSafe(Helper.carrier.Item1) + "' AND LoadDate = '" + loadDate.ToString("yyyy-MM-dd") + "' AND Stop1 = '" + sqlSafe(load_row.Stop1) + "' AND Stop2 = '" + sqlSafe(load_row.Stop2) + "' AND LoadAmount = '" + sqlSafe(load_row.LoadAmount) + "' AND LoadDriver1 = '" + sqlSafe(load_row.LoadDriver1) + "' AND Cancelled IS NULL");

                    // An uncancelled current load matches its own query, so more than one row
                    // means at least one other load looks the same. Two matches open the duplicate
                    // window.
                    if (dt.Rows.Count > 1)
                    {

                        // The static fields are set before the form is created. The second query
                        // supplies the carrier's Confirmation documents, newest Doc_ID first, and
                        // the window is shown without blocking this form.
                        frmDuplicateLoad.duplicateLoads = dt;
                        frmDuplicateLoad.duplicateLoadDocs = DataAccess.getData.get_dt("SELECT Doc_ID, LoadNumber,Doc_Title,submittedBy,dateSubmitted,Doc_Name FROM tblTestDocs WHERE Doc_MC = '" + sqlSafe(Helper.carrier.Item1) + "' AND Doc_Title = 'Confirmation' ORDER BY Doc_ID DESC");

                        frmDuplicateLoad ldd = new frmDuplicateLoad();
                        ldd.Show();
                    }
                }
            }
        }
    }
}
