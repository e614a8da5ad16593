/*
 * Turns the new-load screen's text boxes, combo boxes and stops grid into load objects, checks
 * them, and saves the result. `isLoadValid` builds a flat `Load` through `getUserInput` for
 * `LoadValidater` and adds broker, invoice-address and duplicate-number checks. It paints the
 * outcome into the status panel and enables or disables the save button, then resolves stop
 * addresses on a background worker. `btnNewLoadSave_Click` runs that check again and asks for
 * confirmation of a high per-mile amount. It then builds a `one_Load` with `enterNewLoad`, saves
 * it on a thread-pool task and closes the related windows. Shared state includes
 * `isCurrentlyValidating`, `rateConJustRead`, `BOLJustRead`, the static
 * `closeRateConAndBOL_Screens` flag and several `Helper` flags.
 */
using Dapper;
using FluentValidation.Results;
using ELNEBEX.BusinessLogic.formats;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.BusinessLogic.validate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConReadMessage : Form
    {
        /// <summary>
        /// Builds the `one_Load` that is actually saved, reading every value straight from the
        /// controls on the UI thread, so it must run before any background work starts. Most text
        /// fields are trimmed and upper-cased; email fields are only trimmed.
        /// </summary>
        private one_Load enterNewLoad()
        {
            one_Load ld = new one_Load(null);

            double amount = 0.0;
            // `TryParse` writes its out argument even when it fails, so an amount text that does
            // not parse leaves 0 here.
            _ = double.TryParse(txtNewLoadLoadAmount.Text.Replace("$", "").Trim(), out amount);
            double dispatch_percent = .12;
            // The fee text has its "%" removed and goes through `percentFormat_to_db` before
            // parsing, and the parse result replaces the initial value whether or not it succeeds.
            _ = double.TryParse(format.percentFormat_to_db(txtNewLoadDispatchFee.Text.Replace("%", "").Trim()), out dispatch_percent);

            string loadNumber = txtNewLoadLoadNumber.Text.Trim().ToUpper();

            ld.MC_Number = Helper.carrier.Item1;
            ld.LoadID = null;
            ld.LoadNumber = loadNumber;
            ld.BrokerName = txtNewLoadLoadBroker.Text.Trim().ToUpper();
            ld.LoadAmount = amount;
            ld.Dispatcher = txtNewLoadDispatcher.Text.Trim().ToUpper();
            ld.DispatchPercent = dispatch_percent;
            ld.LoadDriver1 = txtNewLoadDriver1.Text.Trim().ToUpper();
            ld.LoadDriver2 = txtNewLoadDriver2.Text.Trim().ToUpper();
            ld.LoadTruck = txtNewLoadTruck.Text.Trim().ToUpper();
            ld.LoadTrailer = txtNewLoadTrailer.Text.Trim().ToUpper();
            ld.Broker_Contact_Name = txtNewLoadBrokerContact.Text.ToUpper().Trim();
            ld.Broker_Contact_Phone = cmbNewLoadBrokerContactPhone.Text.ToUpper().Trim();
            ld.Broker_Contact_Email = cmbNewLoadBrokerContactEmail.Text.Trim();
            ld.BrokerInvoiceEmail = cmbNewLoadBrokerInvoiceEmail.Text.Trim();
            // The notes use HTML `<br>` breaks and end with the driving-time estimate held in
            // `loaded_driving_time`.
            ld.LoadNotes = "IMPORTANT LOAD NOTICE:<br>  " + richTextBoxAddInfo.Text + "<br> Est. Driving Time: " + this.loaded_driving_time;

            List<one_Load.load_stop> lds = new List<one_Load.load_stop>();

            // Reads at most twelve grid rows (i = 1..12 maps to row i-1) and numbers stops from 1.
            // It stops early at the grid's new-row placeholder or at the first row whose address
            // cell (column 1) is empty, so later rows after a blank are ignored.
            for (int i = 1; i < 13; i++)
            {
                if (dgvNewLoadStops.Rows[i - 1].IsNewRow)
                    break;

                if (dgvNewLoadStops[1, i - 1].Value.ToString() == "")
                    break;

                // A date or time cell that does not parse leaves `DateTime.MinValue` in that
                // field.
                DateTime.TryParse(dgvNewLoadStops[2, i - 1].Value.ToString(), out DateTime date);
                DateTime.TryParse(dgvNewLoadStops[3, i - 1].Value.ToString(), out DateTime time);
                one_Load.load_stop ldstop = new one_Load.load_stop();
                ldstop.StopNumber = i;
                ldstop.StopAddress = dgvNewLoadStops[1, i - 1].Value.ToString().ToUpper();
                ldstop.StopDate = date;
                ldstop.StopTime = time;
                // A time zone or lat/lon cell holding only whitespace is stored as an empty
                // string; any other text is kept as it is, untrimmed.
                ldstop.Time_Zone = !string.IsNullOrWhiteSpace(dgvNewLoadStops[4, i - 1].Value.ToString()) ? dgvNewLoadStops[4, i - 1].Value.ToString() : "";
                ldstop.LatLon = !string.IsNullOrWhiteSpace(dgvNewLoadStops[5, i - 1].Value.ToString()) ? dgvNewLoadStops[5, i - 1].Value.ToString() : "";
                lds.Add(ldstop);
            }

            ld.stops = lds;

            var sb = "";

            foreach (var item in cmbNewLoadBrokerContactEmail.Items)
                sb += item.ToString().Trim().ToLower() + "|";

            foreach (var item in cmbNewLoadBrokerContactPhone.Items)
                sb += item.ToString().Trim().ToLower() + "|";

            ld.broker_emails_phones_from_rate_con = sb.Trim('|');

            // The label text carries a "Broker Invoice Address:" prefix, which is removed so only
            // the address remains.
            ld.LoadBrokerInvoiceAddress = labelBrokerInvoiceAddress.Text.Replace("Broker Invoice Address:", "").Trim();
            ld.LoadMappedMileage = 0;
            ld.LoadMappedMileageEmpty = 0;

            // This second stop list comes from the `DataTable` behind the grid, not from the grid
            // cells. It takes every table row, with no twelve-stop cap and no stop at an empty
            // address. Single quotes in addresses are doubled, and dates and times go through
            // `formatMy` into database form.
            List<Stops> stops_unlimited = new List<Stops>();
            int stopNumber = 0;
            string colAddress = "Stop Address";
            string colDate = "Stop Date";
            string colTime = "Stop Time";
            string colTimeZone = "Time Zone";
            string colLatLon = "Lat_Lon";

            foreach (DataRow row in ((DataTable)dgvNewLoadStops.DataSource).AsEnumerable())
            {
                stopNumber++;
                stops_unlimited.Add(new Stops
                {
                    Stop_Number = stopNumber,
                    Stop_Address = row[colAddress].ToString().Replace("'", "''"),
                    Stop_Date = new formatMy(row[colDate].ToString(), 1, 2).DateToDB,
                    Stop_Time = new formatMy(row[colTime].ToString(), 1, 2).TimeToDB,
                    Time_Zone = row[colTimeZone].ToString(),
                    LatLon = row[colLatLon].ToString(),
                    Load_Number = ld.LoadNumber,
                    MC_Number = Helper.carrier.Item1
                });
            }

            ld.stops_unlimited = stops_unlimited;
            // The last table row becomes the final delivery. The table must hold at least one row
            // at this point, since with none the index is -1 and an exception is thrown.
            ld.LoadLastDelivery = stops_unlimited[stops_unlimited.Count - 1].Stop_Address;
            ld.RateConfirmation_Document = rateConJustRead;
            // The BOL path is kept only when that file exists on disk, otherwise null.
            ld.BOL_Document = File.Exists(BOLJustRead) ? BOLJustRead : null;

            return ld;
        }

        /// <summary>
        /// Builds the flat `Load` that `isLoadValid` hands to `LoadValidater`. As a side effect it
        /// rewrites the load-number box with `Identifier_Number_Formatted`, so every validation
        /// pass also reformats what the user typed.
        /// </summary>
        private Load getUserInput()
        {
            var ld = new Load();

            txtNewLoadLoadNumber.Text = format.Identifier_Number_Formatted(txtNewLoadLoadNumber.Text);

            ld.LoadNumber = txtNewLoadLoadNumber.Text.Trim();
            ld.LoadThisCo = Helper.carrier.Item1;
            ld.LoadDispatcher = txtNewLoadDispatcher.Text;
            // The dispatch fee is a fixed string here, and lumper, detention, TONU and other
            // charges are zero. These values feed only the validator and do not reach
            // `enterNewLoad`.
            ld.LoadDispatchFee = "0.03";
            ld.LoadBroker = txtNewLoadLoadBroker.Text;
            ld.LoadDriver1 = txtNewLoadDriver1.Text;
            ld.LoadDriver2 = txtNewLoadDriver2.Text;
            ld.LoadTruck = txtNewLoadTruck.Text;
            ld.LoadTrailer = txtNewLoadTrailer.Text;
            ld.LoadAmount = new formatMy(txtNewLoadLoadAmount.Text, 2, 2).MoneyToDB;
            ld.LoadLumper = new formatMy("0", 2, 2).MoneyToDB;
            ld.LoadDetention = new formatMy("0", 2, 2).MoneyToDB;
            ld.LoadTONU = new formatMy("0", 2, 2).MoneyToDB;
            ld.LoadOther1 = new formatMy("0", 2, 2).MoneyToDB;
            ld.LoadOtherTitle1 = "";
            ld.LoadDispatchPercent = new formatMy(txtNewLoadDispatchFee.Text, 2, 2).PercentToDB;
            ld.LoadPickUpNumber = richTextBoxAddInfo.Text;
            ld.LoadBrokerInvoiceAddress = labelBrokerInvoiceAddress.Text.Replace("Broker Invoice Address:", "").Trim();

            // Copies the first twelve table rows into the fixed `Stop1`..`Stop12` fields; any
            // extra rows are ignored. Only stop 1 also gets its time zone and lat/lon. A null
            // `DataSource` leaves every stop field at its default.
            DataTable stopsTable = (DataTable)dgvNewLoadStops.DataSource;
            if (stopsTable != null)
            {
                if (stopsTable.Rows.Count > 0)
                {
                    ld.Stop1 = stopsTable.Rows[0]["Stop Address"].ToString();
                    ld.Stop1_Date = new formatMy(stopsTable.Rows[0]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop1_Time = new formatMy(stopsTable.Rows[0]["Stop Time"].ToString(), 1, 2).TimeToDB;
                    ld.Stop1_TimeZone = stopsTable.Rows[0]["Time Zone"].ToString();
                    ld.Stop1_LatLon = stopsTable.Rows[0]["Lat_Lon"].ToString();
                }
                if (stopsTable.Rows.Count > 1)
                {
                    ld.Stop2 = stopsTable.Rows[1]["Stop Address"].ToString();
                    ld.Stop2_Date = new formatMy(stopsTable.Rows[1]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop2_Time = new formatMy(stopsTable.Rows[1]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 2)
                {
                    ld.Stop3 = stopsTable.Rows[2]["Stop Address"].ToString();
                    ld.Stop3_Date = new formatMy(stopsTable.Rows[2]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop3_Time = new formatMy(stopsTable.Rows[2]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 3)
                {
                    ld.Stop4 = stopsTable.Rows[3]["Stop Address"].ToString();
                    ld.Stop4_Date = new formatMy(stopsTable.Rows[3]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop4_Time = new formatMy(stopsTable.Rows[3]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 4)
                {
                    ld.Stop5 = stopsTable.Rows[4]["Stop Address"].ToString();
                    ld.Stop5_Date = new formatMy(stopsTable.Rows[4]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop5_Time = new formatMy(stopsTable.Rows[4]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 5)
                {
                    ld.Stop6 = stopsTable.Rows[5]["Stop Address"].ToString();
                    ld.Stop6_Date = new formatMy(stopsTable.Rows[5]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop6_Time = new formatMy(stopsTable.Rows[5]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 6)
                {
                    ld.Stop7 = stopsTable.Rows[6]["Stop Address"].ToString();
                    ld.Stop7_Date = new formatMy(stopsTable.Rows[6]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop7_Time = new formatMy(stopsTable.Rows[6]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 7)
                {
                    ld.Stop8 = stopsTable.Rows[7]["Stop Address"].ToString();
                    ld.Stop8_Date = new formatMy(stopsTable.Rows[7]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop8_Time = new formatMy(stopsTable.Rows[7]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 8)
                {
                    ld.Stop9 = stopsTable.Rows[8]["Stop Address"].ToString();
                    ld.Stop9_Date = new formatMy(stopsTable.Rows[8]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop9_Time = new formatMy(stopsTable.Rows[8]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 9)
                {
                    ld.Stop10 = stopsTable.Rows[9]["Stop Address"].ToString();
                    ld.Stop10_Date = new formatMy(stopsTable.Rows[9]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop10_Time = new formatMy(stopsTable.Rows[9]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 10)
                {
                    ld.Stop11 = stopsTable.Rows[10]["Stop Address"].ToString();
                    ld.Stop11_Date = new formatMy(stopsTable.Rows[10]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop11_Time = new formatMy(stopsTable.Rows[10]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
                if (stopsTable.Rows.Count > 11)
                {
                    ld.Stop12 = stopsTable.Rows[11]["Stop Address"].ToString();
                    ld.Stop12_Date = new formatMy(stopsTable.Rows[11]["Stop Date"].ToString(), 1, 2).DateToDB;
                    ld.Stop12_Time = new formatMy(stopsTable.Rows[11]["Stop Time"].ToString(), 1, 2).TimeToDB;
                }
            }

            // The load's own date and time come from the first stop.
            ld.LoadDate = ld.Stop1_Date;
            ld.LoadTime = ld.Stop1_Time;

            return ld;
        }

        /// <summary>
        /// Returns true only when the checks add no message. Passing `onlyAtTheEnd` as true returns
        /// false at once, without touching the form or the validating flag. `isCurrentlyValidating`
        /// is set for the rest of the run and cleared just before the result is returned.
        /// </summary>
        private bool isLoadValid(bool onlyAtTheEnd = false)
        {
            if (onlyAtTheEnd)
                return false;

            isCurrentlyValidating = true;
            bool valid = true;

            List<string> dates = new List<string>();

            // Collects one "date time" string per filled grid row, normalised to MM/dd/yyyy and
            // 24-hour HH:mm:ss. A part that is blank or does not parse becomes empty, and the trim
            // removes the joining space. For example, time "2:30 PM" becomes "14:30:00", and a row
            // with neither part readable adds "".
            foreach (DataGridViewRow r in dgvNewLoadStops.Rows)
            {
                if (!r.IsNewRow && r.Cells[1].Value.ToString() != "")
                {
                    object stopDateCell = r.Cells["Stop Date"].Value;
                    object stopTimeCell = r.Cells["Stop Time"].Value;

                    string stopDateText = stopDateCell.ToString();
                    string stopTimeText = stopTimeCell.ToString();

                    string stop_date = "";
                    string stop_time = "";

                    if (!string.IsNullOrWhiteSpace(stopDateText))
                    {
                        if (DateTime.TryParse(stopDateText, out DateTime stopDate))
                        {
                            stop_date = stopDate.ToString("MM/dd/yyyy");
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(stopTimeText))
                    {
                        if (DateTime.TryParse(stopTimeText, out DateTime stopTime))
                        {
                            stop_time = stopTime.ToString("HH:mm:ss");
                        }
                    }

                    dates.Add($"{stop_date} {stop_time}".Trim());
                }
            }

            DataTable rateMileTable = (DataTable)dgvNewLoadMiles.DataSource;
            DataTable stop_addrs_table = (DataTable)dgvNewLoadStops.DataSource;

            // Runs the stops grid's Leave handler directly, with null event args. This happens
            // only when the miles table has at least one "Load…" leg, no "Empty…" leg, and the
            // stops table has more than one row. `LIKE 'x%'` in `DataTable.Select` is a prefix
            // match.
            if (rateMileTable != null && 
                stop_addrs_table != null && 
                rateMileTable.Select("EmptyOrLoaded LIKE 'Empty%'").Count() < 1 && 
                rateMileTable.Select("EmptyOrLoaded LIKE 'Load%'").Count() > 0 &&
                stop_addrs_table.Rows.Count > 1)
                dgvNewLoadStops_Leave(dgvNewLoadStops, null);

            // An empty string back from the date check means no date problem; any other text is
            // shown as one message.
            var errors = validateActions.validDateRangeAndCurrent(dates);

            var ld = getUserInput();

            var msgs = new BindingList<string>();

            // FluentValidation collects every failing rule, and each failure's message becomes one
            // line in the list shown to the user.
            ValidationResult results = new LoadValidater().Validate(ld);

            if (!results.IsValid)
            {
                foreach (ValidationFailure failure in results.Errors)
                {
                    msgs.Add(failure.ErrorMessage);
                }
            }

            if (errors != "")
            {
                msgs.Add(errors);
            }

            // Upper-cases the broker box first, then looks for an exact `BrName` match in
            // `master_Brokers`, with single quotes doubled for the filter expression. A match
            // fills `lblBrokerNumber`, and no match adds a message. Any exception in the lookup is
            // swallowed, so a lookup error adds no message.
            try
            {
                txtNewLoadLoadBroker.Text = txtNewLoadLoadBroker.Text.ToUpper();
                var dataRows = Helper.master_Brokers.Select($"BrName = '{txtNewLoadLoadBroker.Text.Replace("'", "''")}'");
                if (dataRows.Count() > 0)
                {
                    lblBrokerNumber.Text = dataRows[0]["BrokerNumber"].ToString().ToUpper();
                }
                else
                {
                    msgs.Add("Broker is either not setup or not properly setup");
                }
            }
            catch { }

            // The label must be at least 25 characters, the 23-character prefix plus two. A label
            // holding only "Broker Invoice Address:" therefore counts as missing.
            if (labelBrokerInvoiceAddress.Text.Length < "Broker Invoice Address:  ".Length)
            {
                msgs.Add("Broker Invoice Address is missing, please select a Broker with an address or add an address to this Broker");
            }

            // Compares against the already-loaded `loads` table, using the number as
            // `getUserInput` just formatted it.
            if (loads.Select($"LoadNumber = '{ld.LoadNumber.Replace("'", "''")}'").Count() > 0)
            {
                msgs.Add($"{ld.LoadNumber} - IS A DUPLICATE LOAD NUMBER!!!");
            }

            // Any message makes the load invalid. The messages are joined one per line and shown
            // in both rich text boxes on orange.
            if (msgs.Count > 0)
            {
                valid = false;
                this.richTextBox1.Text = string.Join("\n", msgs);
                panelViewMissingInfo.BackColor = Color.Orange;
                labelLoadReady.Text = "Not Ready";
                this.richTextBoxNewLoad.Text = this.richTextBox1.Text;
                this.richTextBoxNewLoad.BackColor = panelViewMissingInfo.BackColor;
            }
            else
            {
                // On a valid load the panel turns green, and optional suggestions are appended;
                // these never change the result. Blank broker contact fields are gathered as
                // comma-terminated names, then the edge commas are trimmed and inner commas become
                // indented line breaks. For example, "Contact Name,Contact Phone," becomes
                // "Contact Name\n  Contact Phone".
                panelViewMissingInfo.BackColor = Color.LightGreen;
                this.richTextBox1.Text = "Minimum required information has been entered.";
                labelLoadReady.Text = "Ready!!!";

                var additionalInfoIsMissing = "";
                if (string.IsNullOrWhiteSpace(this.txtNewLoadBrokerContact.Text))
                    additionalInfoIsMissing = "Contact Name,";
                if (string.IsNullOrWhiteSpace(this.cmbNewLoadBrokerContactEmail.Text))
                    additionalInfoIsMissing += "Contact Email,";
                if (string.IsNullOrWhiteSpace(this.cmbNewLoadBrokerContactPhone.Text))
                    additionalInfoIsMissing += "Contact Phone,";
                if (string.IsNullOrWhiteSpace(this.cmbNewLoadBrokerInvoiceEmail.Text))
                    additionalInfoIsMissing += "Invoice Email,";


                var unassigned = "";
                // Only an exact, case-sensitive "UNASSIGNED" triggers these suggestions.
                if (!string.IsNullOrWhiteSpace(this.txtNewLoadDriver1.Text) && this.txtNewLoadDriver1.Text == "UNASSIGNED")
                    unassigned += " Driver is not yet ASSIGNED,";
                if (!string.IsNullOrWhiteSpace(this.txtNewLoadDispatcher.Text) && this.txtNewLoadDispatcher.Text == "UNASSIGNED")
                    unassigned += "Dispatcher is not yet ASSIGNED,";
                if (!string.IsNullOrWhiteSpace(this.txtNewLoadTruck.Text) && this.txtNewLoadTruck.Text == "UNASSIGNED")
                    unassigned += "Truck is not yet ASSIGNED,";
                if (!string.IsNullOrWhiteSpace(this.txtNewLoadTrailer.Text) && this.txtNewLoadTrailer.Text == "UNASSIGNED")
                    unassigned += "Trailer is not yet ASSIGNED,";

                if (!string.IsNullOrWhiteSpace(additionalInfoIsMissing))
                    this.richTextBox1.Text += "\n\n We recommend that you also complete the Broker Contact Info:\n\n " + additionalInfoIsMissing.Trim(',').Replace(",", "\n  ");

                if (!string.IsNullOrWhiteSpace(unassigned))
                    this.richTextBox1.Text += "\n\n We recommend that you also assign the following:\n\n " + unassigned.Trim(',').Replace(",", "\n  ");

                this.richTextBoxNewLoad.Text = this.richTextBox1.Text;
                this.richTextBoxNewLoad.BackColor = panelViewMissingInfo.BackColor;
            }

            this.richTextBox1.BackColor = panelViewMissingInfo.BackColor;

            // The save button's enabled state follows the validation result on every pass.
            if (valid)
                btnNewLoadSave.Enabled = true;
            else
                btnNewLoadSave.Enabled = false;



            // Address resolution is skipped while the stops grid or its editor has focus. Pending
            // rows are live rows whose address does not split into exactly four comma-separated
            // parts. For example, "street, city, state zip" has three parts and is sent to
            // `Helper.get_address`.
            string stopAddrColumnName = "Stop Address";
            try
            {
                var dt_stops = dgvNewLoadStops.DataSource as DataTable;
                if (dt_stops != null && !dgvNewLoadStops.ContainsFocus)
                {
                    var pending = dt_stops.AsEnumerable()
                        .Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                        .Select(r => new { row = r, address = r[stopAddrColumnName].ToString() })
                        .Where(p => p.address.Split(',').Length != 4)
                        .ToList();
                    // Results and exceptions are stored by the same index as `pending`, so the
                    // completion handler can pair each with its row.
                    string[] resolvedAddrs = new string[pending.Count];
                    Exception[] failures = new Exception[pending.Count];
                    // `get_address` runs on a worker thread. Each call's exception is kept in
                    // `failures` rather than stopping the rest of the list.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (s, ee) =>
                    {
                        for (int i = 0; i < pending.Count; i++)
                        {
                            try
                            {
                                string output;
                                resolvedAddrs[i] = Helper.get_address(pending[i].address, out output, true, true);
                            }
                            catch (Exception ex) { failures[i] = ex; }
                        }
                    };
                    // This handler writes results back into the table, which the grid is bound to.
                    // A result is skipped when it is null, when its row was deleted or detached,
                    // or when the address changed after the snapshot, so edits made during the
                    // wait are kept. Each failure is reported to `PipelineDiagnostics` with its
                    // address.
                    bw.RunWorkerCompleted += (s, ee) =>
                    {
                        for (int i = 0; i < pending.Count; i++)
                        {
                            if (failures[i] != null)
                            {
                                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.StopAddress", failures[i], pending[i].address);
                                continue;
                            }
                            var row_stop = pending[i].row;
                            if (resolvedAddrs[i] == null || row_stop.RowState == DataRowState.Deleted || row_stop.RowState == DataRowState.Detached)
                                continue;
                            if (row_stop[stopAddrColumnName].ToString() == pending[i].address)
                                row_stop[stopAddrColumnName] = resolvedAddrs[i];
                        }
                    };
                    // The `DoEvents` loop keeps the form responsive but holds this method until
                    // the worker has finished, so callers see the resolved addresses when it
                    // returns.
                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                        Application.DoEvents();
                }

                // Fuel prices are built from every stop address, including any just resolved.
                // Item1 supplies the text and Item3 the font. With a null stops table the
                // exception is swallowed by the surrounding catch.
                if (Helper.DisplayGasPrice)
                {
                    #region fuel
                    var fuelPrices = fuel_prices.displayDieselPriceForTheState(dt_stops.AsEnumerable().Select(a => a[stopAddrColumnName].ToString()).ToList());

                    this.richTextBoxFuelPrices.Text = fuelPrices.Item1; this.richTextBoxFuelPrices.Font = fuelPrices.Item3;
                    #endregion
                }
            }
            catch { }

            this.isCurrentlyValidating = false;
            return valid;
        }

        /// <summary>
        /// A look-back value that is not an integer falls back to 9 × 30 = 270 days.
        /// </summary>
        private void textBoxDaysLookBack_Leave(object sender, EventArgs e)
        {
            Helper.daysBeforeToday = int.TryParse(textBoxDaysLookBack.Text, out int daysBeforeToday) ? daysBeforeToday : 9 * 30;
        }

        /// <summary>
        /// Steps run in this order: validate, check the per-mile rate, build the load on the UI
        /// thread, save on a thread-pool task, then close the related windows and optionally email
        /// the driver. An early return before the `try` skips the `finally` block entirely.
        /// </summary>
        private async void btnNewLoadSave_Click(object sender, EventArgs e)
        {
            string doCloseForm = "Yes";
            string load_number_number = "";
            double amount_confirmation = 0;
            if (!isLoadValid())
                return;

            // Sums the Miles of rows whose `EmptyOrLoaded` is exactly "Loaded", counting
            // unparseable miles as 0.
            var totalLoadedMiles = ((DataTable)dgvNewLoadMiles.DataSource).AsEnumerable().Where(row => row["EmptyOrLoaded"].ToString() == "Loaded").Select(row => { double.TryParse(row["Miles"].ToString(), out double result); return new { row, miles = result }; }).Select(a => a.miles).ToList().Sum();
            double.TryParse(txtNewLoadLoadAmount.Text.Replace("$", "").Trim(), out double enteredAmount);
            // Amounts above 1000 at more than 5 per loaded mile need confirmation. For example,
            // 3000 over 400 miles is 7.5 per mile and asks; 3000 over 800 is 3.75 and does not.
            // Zero loaded miles makes the ratio infinite, so any amount above 1000 asks.
            if (enteredAmount > 1000 && enteredAmount / totalLoadedMiles > 5)
            {
                // The confirmation box ignores "$", commas and spaces. A zero or unparseable value
                // shows the alert, reveals the box reset to "0.00" and returns, so the user must
                // click save again with a value typed in.
                double.TryParse(txtNewLoadLoadAmountConfirmation.Text.Replace("$", "").Replace(",", "").Replace(" ", "").Trim(), out amount_confirmation);
                if (amount_confirmation == 0)
                {
                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info($"Entered amount of {enteredAmount:$ #,##0.00} for {totalLoadedMiles:#,##0.0} miles equates to {(enteredAmount / totalLoadedMiles):$ #,##0.00}/mile and may be inaccurate.\nPlease confirm the load amount by entering it again, in the pop-up 'green' box", $"AMOUNT MAY BE INACCURATE ({(enteredAmount / totalLoadedMiles):$ #,##0.00}/mile)");
                    txtNewLoadLoadAmountConfirmation.Visible = lblNewLoadLoadAmountConfirmation.Visible = true;
                    txtNewLoadLoadAmountConfirmation.BringToFront();
                    lblNewLoadLoadAmountConfirmation.BringToFront();
                    txtNewLoadLoadAmountConfirmation.Text = "0.00";
                    return;
                }
            }
            txtNewLoadLoadAmountConfirmation.Visible = lblNewLoadLoadAmountConfirmation.Visible = false;
            txtNewLoadLoadAmountConfirmation.Text = "0.00";

            // Timer, processing counter, button state and `clickedAlready` are set up here. The
            // catch undoes them (button re-enabled, entry removed, timer restarted) and marks the
            // form to stay open.
            try
            {
                timer1.Stop();
                ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter(@"VALIDATING AND SAVING NEW LOAD", @"Please wait...", 1000);

                btnNewLoadSave.Enabled = false;
                clickedAlready.Add(btnNewLoadSave);
                load_number_number = txtNewLoadLoadNumber.Text;
                var ld = enterNewLoad();

                // A confirmed amount replaces the parsed amount from the main box.
                if (amount_confirmation > 0)
                    ld.LoadAmount = amount_confirmation;

                // The document paths and load number are copied to locals before `Task.Run`, so
                // the worker thread does not read the load for them. An exception from the save is
                // rethrown by `await` into the catch below.
                var rateCon_to_upload = ld.RateConfirmation_Document;
                var bol_to_upload = ld.BOL_Document;
                var load_number_for_docs = ld.LoadNumber;
                await System.Threading.Tasks.Task.Run(() =>
                {
                    saveLoadAndUploadDocuments(ld, load_number_for_docs, rateCon_to_upload, bol_to_upload);
                });
            }
            catch (Exception ex) { doCloseForm = "No"; btnNewLoadSave.Enabled = true; clickedAlready.Remove(btnNewLoadSave); timer1.Start(); ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.Save", ex, load_number_number); ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter("", ""); ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Load " + load_number_number + " was not saved. Please verify the database connection and try again.\n\n" + ex.GetBaseException().Message, "LOAD NOT SAVED"); }
            finally
            {
                // Runs after both success and failure of the save. It clears the BOL path and the
                // auto-sender flag every time.
                ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter("", "");
                BOLJustRead = "";

                Helper.rateConAutoSender = false;

                if (doCloseForm == "Yes")
                {
                    {
                        // A zero stored handle means no such window exists. Otherwise the window
                        // is found from its handle and closed if it is a `Form`.
                        var toClose = Helper.displayHandle == IntPtr.Zero ? null : Control.FromHandle(Helper.displayHandle) as Form;
                        toClose?.Close();

                        var toClose2 = Helper.displayHandleNewRateCon == IntPtr.Zero ? null : Control.FromHandle(Helper.displayHandleNewRateCon) as Form;
                        toClose2?.Close();

                        var toClose3 = Helper.displayHandleNewBOL == IntPtr.Zero ? null : Control.FromHandle(Helper.displayHandleNewBOL) as Form;
                        toClose3?.Close();

                        // The static flag stays true until the worker's completion handler below
                        // clears it.
                        frmRateConReadMessage.closeRateConAndBOL_Screens = true;

                        BackgroundWorker bw = new BackgroundWorker();
                        bw.DoWork += (s, ee) =>
                        {
                        };
                        // The worker has no work of its own, so its completion handler runs soon
                        // after on the UI thread. It clears the flag, emails the load to the
                        // driver when auto-email is on (errors swallowed), and sets
                        // `updateLoadsNow`.
                        bw.RunWorkerCompleted += (s, ee) =>
                        {
                            var load_to_email = load_number_number;
                            var email_type = "from email";
                            var email_account = "";

                            frmRateConReadMessage.closeRateConAndBOL_Screens = false;
                            if (frmRateConReadMessage.autoEmailRateConToDriver)
                            {
                                if (email_account != "")
                                {
                                    try { ELNEBEX.BusinessLogic.emails.emailDataFunction.sendLoadToDriver(load_to_email, email_type, "gmail", email_account); } catch { }
                                }
                                else
                                {
                                    try { ELNEBEX.BusinessLogic.emails.emailDataFunction.sendLoadToDriver(load_to_email, email_type, "", ""); } catch { }
                                }
                            }

                            Helper.updateLoadsNow = "Yes";
                        };
                        bw.RunWorkerAsync();
                        // Waits, pumping messages, until the completion handler has run, and only
                        // then closes this form.
                        while (bw.IsBusy)
                            Application.DoEvents();

                        Close();
                    }
                }
            }
        }

    }
}
