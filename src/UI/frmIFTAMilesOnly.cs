/*
 * Records loads, each an MC number, load number, truck and an ordered list of stops, in two
 * pipe-delimited text files: one line per stop in IFTALoadsTextFile and one line per state or
 * province miles total in IFTAMilesTextFile. A load is saved by hand from the stops grid or in
 * bulk from an Excel or text file. Either way its stop addresses go to
 * addressDistanceTime.ALK_Miler, and lines are appended only when state report lines come back.
 * Each read parses the whole file again, so the All Loads grid, the quarter totals and deletion
 * all work from what is on disk. After any save, delete or import, the form reloads its grids and
 * reruns the quarter summary for the MC number in the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.UI;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.DataGridConverter;
using Syncfusion.XlsIO;

namespace ELNEBEX.UI
{
    public partial class frmIFTAMilesOnly : MetroForm
    {
        /// <summary>
        /// Created in code and added to the form in the Load handler, not the designer; shows
        /// bulk-import progress as "n of total" and then the start, finish and duration.
        /// </summary>
        Label lblLoadCounter = new Label();
        /// <summary>
        /// Caches the last carrier lookup, so textBoxMCNumber_Leave only queries again when the
        /// cached MC differs from the text box.
        /// </summary>
        FMCSACarrierInfo CARRIER = new FMCSACarrierInfo();
        /// <summary>
        /// Size is set as both the minimum and the maximum, so the window keeps its designer size
        /// and cannot be resized; the three grids take the form's background colour.
        /// </summary>
        public frmIFTAMilesOnly()
        {
            InitializeComponent();
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = appColors.inputs_BackColor;
            this.Text = "ManageTrucksRight(ELNEBEX) v " + Helper.version_ + ":   IFTA Miles Calculations"; this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            dataGridViewAllLoads.BackgroundColor = dataGridViewIFTAMiles.BackgroundColor = dataGridViewAddStops.BackgroundColor = this.BackColor;
            this.AllowRoundedCorners = true;

        }

        /// <summary>
        /// The column names here are indexed by name in ClearLoadData,
        /// dataGridViewAddStops_CellEndEdit and buttonSaveLoad_Click, so renaming one breaks all
        /// three.
        /// </summary>
        public static DataTable StopsTemplate()
        {
            return new DataTable()
            {
                Columns =
                {
                    {"Stop", typeof( int) },
                    {"Stop_Address", typeof(string)},
                    {"Stop_Date", typeof(string)},
                    {"Stop_Time", typeof(string) }
                }
            };
        }
        /// <summary>
        /// With no argument, clears the load number and binds a fresh empty stops table; the MC and
        /// truck boxes are left as they are. dataGridViewAllLoads_CellContentClick passes the table
        /// it has just bound, so the stops stay and only the styling runs. Either way the bound
        /// table must contain the four stop columns, because the Columns indexer returns null for a
        /// missing name and setting FillWeight on it throws.
        /// </summary>
        public void ClearLoadData(DataTable dtStops = null)
        {
            if (dtStops == null)
            {
                textBoxLoadNumber.Text = "";
                dataGridViewAddStops.DataSource = StopsTemplate();
            }
            dataGridViewAddStops.EnableHeadersVisualStyles = false;
            dataGridViewAddStops.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewAddStops.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray2;
            dataGridViewAddStops.RowHeadersVisible = false;
            dataGridViewAddStops.Columns["Stop"].FillWeight = 40;
            dataGridViewAddStops.Columns["Stop_Address"].FillWeight = 250;
            dataGridViewAddStops.Columns["Stop_Date"].FillWeight = 90;
            dataGridViewAddStops.Columns["Stop_Time"].FillWeight = 80;
        }
        /// <summary>
        /// Removes a load by rewriting both files with every line whose MC_Load key differs from
        /// the one given. The kept lines are rebuilt from the parsed objects rather than copied, so
        /// each stop line gets a freshly computed StopDateTime. If a file does not exist, an empty
        /// one is written.
        /// </summary>
        public void DeleteLoad(string MCNumber, string LoadNumber)
        {
            List<IFTAIndependent> iftaStops = iftaStopsAll();
            List<IFTAMiles> iftaMiles = iftaMilesAll();

            var existingStopsAll = iftaStops.Where(a => a.MCNumber + "_" + a.LoadNumber != MCNumber + "_" + LoadNumber).Select(ld => $"{ld.MCNumber}|{ld.LoadNumber}|{ld.TruckNumber}|{ld.Stop}|{ld.Stop_Address}|{ld.Stop_Date}|{ld.Stop_Time}|{ld.StopDateTime}|{ld.submissionTime}").ToList();
            var existingMilesAll = iftaMiles.Where(a => a.MCNumber + "_" + a.LoadNumber != MCNumber + "_" + LoadNumber).Select(ml => $"{ml.LoadDate}|{ml.MCNumber}|{ml.LoadNumber}|{ml.State}|{ml.Miles}|{ml.submissionTime}").ToList();

            System.IO.File.WriteAllLines(IFTALoadsTextFile, existingStopsAll.ToArray());
            System.IO.File.WriteAllLines(IFTAMilesTextFile, existingMilesAll.ToArray());
        }
        /// <summary>
        /// Rebinds the All Loads grid to LoadsAll on every call; the fill weights name LoadDisplay
        /// properties, which become the grid's column names.
        /// </summary>
        public void DisplayLoads()
        {
            dataGridViewAllLoads.DataSource = LoadsAll();
            dataGridViewAllLoads.EnableHeadersVisualStyles = false;
            dataGridViewAllLoads.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewAllLoads.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray2;
            dataGridViewAllLoads.RowHeadersVisible = false;
            dataGridViewAllLoads.Columns["MCNumber"].FillWeight = 60;
            dataGridViewAllLoads.Columns["LoadNumber"].FillWeight = 70;
            dataGridViewAllLoads.Columns["TruckNumber"].FillWeight = 60;
            dataGridViewAllLoads.Columns["StopDateTime"].FillWeight = 90;
            dataGridViewAllLoads.Columns["Pick_Up"].FillWeight = 200;
            dataGridViewAllLoads.Columns["Delivery"].FillWeight = 200;
        }

        /// <summary>
        /// Steps back from today three months at a time, adding one "Qn_yyyy" entry per step until
        /// the date falls before 2020-01-01. For example, in May 2024 it adds Q2_2024, then Q1_2024
        /// (February), then Q4_2023 (November), and so on down to Q1_2020. Selecting index 1
        /// therefore picks the quarter before the current one.
        /// </summary>
        private void frmIFTAMilesOnly_Load(object sender, EventArgs e)
        {
            this.ClearLoadData();
            this.DisplayLoads();

            List<string> quarters = new List<string>();
            int year = DateTime.Now.Year;
            int subtrNum = 0;
            while (year >= 2020)
            {
                DateTime month = DateTime.Now.AddMonths(-1 * subtrNum);
                if (month < new DateTime(2020, 1, 1)) { break; }
                year = month.Year;
                quarters.Add($"Q{(month.Month < 4 ? 1 : month.Month < 7 ? 2 : month.Month < 10 ? 3 : 4)}_{year}");
                subtrNum += 3;
            }
            comboBoxQuarter.Items.Clear();
            comboBoxQuarter.Items.AddRange(quarters.ToArray());
            if (comboBoxQuarter.Items.Count > 1)
            {
                comboBoxQuarter.SelectedItem = comboBoxQuarter.Items[1];
            }

            // sfDataGrid1 is used only as the source for the Excel template export, so it stays
            // hidden; the template button is built in code and placed 5 px below the Excel import
            // button.
            this.sfDataGrid1.Visible = false;
            Button btnGetTemplate = new Button();
            btnGetTemplate.Text = "Get Excel Template";
            btnGetTemplate.Size = this.buttonGetLoadsFromExcel.Size;
            btnGetTemplate.Font = this.buttonGetLoadsFromExcel.Font;
            btnGetTemplate.Location = new Point(this.buttonGetLoadsFromExcel.Location.X, this.buttonGetLoadsFromExcel.Location.Y + this.buttonGetLoadsFromExcel.Height + 5);
            this.Controls.Add(btnGetTemplate);
            btnGetTemplate.Click += GetLoadsTemplate;

            // Places the progress label to the right of the import button, 3 px from its edge.
            this.lblLoadCounter.Location = new Point(this.buttonGetLoadsFromExcel.Location.X + this.buttonGetLoadsFromExcel.Width + 3, this.buttonGetLoadsFromExcel.Location.Y);
            this.lblLoadCounter.Font = this.buttonGetLoadsFromExcel.Font;
            this.Controls.Add(lblLoadCounter);
        }

        // IFTA LOAD STOPS
        public static string IFTALoadsTextFile
        {
            // Each stop line holds nine fields:
            // MC|Load|Truck|Stop|Address|Date|Time|StopDateTime|submissionTime.
            get { return System.IO.Path.Combine(Helper.pre_doc_Destination, "IFTA_IndependentCalc.txt"); }
        }
        public static string IFTAMilesTextFile
        {
            // Each miles line holds six fields: LoadDate|MC|Load|State|Miles|submissionTime.
            get { return System.IO.Path.Combine(Helper.pre_doc_Destination, "IFTA_IndependentCalcMiles.txt"); }
        }

        /// <summary>
        /// If the file is missing, returns an empty list. A line written by this form has nine
        /// fields. The eighth field, StopDateTime, is not read back, because IFTAIndependent
        /// computes it from Stop_Date and Stop_Time. A submission time that does not parse becomes
        /// DateTime.MinValue.
        /// </summary>
        public static List<IFTAIndependent> iftaStopsAll()
        {
            List<IFTAIndependent> output = new List<IFTAIndependent>();
            if (System.IO.File.Exists(IFTALoadsTextFile))
            {
                string[] lines = System.IO.File.ReadAllLines(IFTALoadsTextFile);
                foreach (string line in lines)
                {
                    string[] props = line.Split('|');
                    if (props.Length > 5)
                    {
                        output.Add(new IFTAIndependent()
                        {
                            MCNumber = props[0],
                            LoadNumber = props[1],
                            TruckNumber = props[2],
                            Stop = props[3],
                            Stop_Address = props[4],
                            Stop_Date = props[5],
                            Stop_Time = props[6],
                            submissionTime = (DateTime.TryParse(props[8], out DateTime parsedTime) ? parsedTime : DateTime.MinValue)
                        });
                    }
                }
            }
            return output;
        }
        /// <summary>
        /// If the file is missing, returns an empty list. A LoadDate that does not parse becomes
        /// DateTime.MinValue, which puts the line outside every quarter; unparseable miles become
        /// 0. The stored submission time is not read.
        /// </summary>
        public static List<IFTAMiles> iftaMilesAll()
        {
            List<IFTAMiles> output = new List<IFTAMiles>();
            if (System.IO.File.Exists(IFTAMilesTextFile))
            {
                string[] lines = System.IO.File.ReadAllLines(IFTAMilesTextFile);
                if (lines != null)
                {
                    foreach (var line in lines)
                    {
                        string[] props = line.Split('|');
                        if (props.Length > 5)
                        {
                            output.Add(new IFTAMiles()
                            {
                                LoadDate = (DateTime.TryParse(props[0], out DateTime parsedLoadDate) ? parsedLoadDate : DateTime.MinValue),
                                MCNumber = props[1],
                                LoadNumber = props[2],
                                State = props[3],
                                Miles = (double.TryParse(props[4], out double parsedMiles) ? parsedMiles : 0),

                            });

                        }
                    }
                }
            }
            return output;
        }
        /// <summary>
        /// Builds one LoadDisplay per distinct MC_Load key. The key is split back on '_', so part 0
        /// is the MC number and part 1 the load number. TruckNumber, StopDateTime and Pick_Up come
        /// from the load's first stop in file order, and Delivery from its last. For stop lines
        /// Dallas, Tulsa, Denver under 123_A, the result is Pick_Up Dallas and Delivery Denver.
        /// Loads are sorted newest first by their first stop's date and time.
        /// </summary>
        public static List<LoadDisplay> LoadsAll()
        {
            List<IFTAIndependent> allStops = iftaStopsAll();

            return allStops
                     .Select(ld => new { a = ld, lodNum = ld.MCNumber + "_" + ld.LoadNumber })
                     .GroupBy(a => a.lodNum)
                     .Select(g => g.Key)
                     .ToList()
                     .Select(lodNum => new { lod = lodNum, load_key = lodNum.Split('_') })
                     .Where(a => a.load_key.Length > 1)
                     .Select(a => new { a, ldNum = a.load_key[1] })
                     .Select(a => new { a, mcNum = a.a.load_key[0] })
                     .Select(a =>
                     {
                         // Each field runs its own scan over every stop, so building the list
                         // takes time in proportion to the number of loads times the number of
                         // stops.
                         return new LoadDisplay()
                         {
                             MCNumber = a.mcNum,
                             LoadNumber = a.a.ldNum,
                             TruckNumber = allStops.Where(s => s.LoadNumber == a.a.ldNum && s.MCNumber == a.mcNum).Select(c => c.TruckNumber).FirstOrDefault(),
                             StopDateTime = allStops.Where(s => s.LoadNumber == a.a.ldNum && s.MCNumber == a.mcNum).Select(d => d.StopDateTime).FirstOrDefault(),
                             Pick_Up = allStops.Where(s => s.LoadNumber == a.a.ldNum && s.MCNumber == a.mcNum).Select(e => e.Stop_Address).FirstOrDefault(),
                             Delivery = allStops.Where(s => s.LoadNumber == a.a.ldNum && s.MCNumber == a.mcNum).Select(f => f.Stop_Address).LastOrDefault()
                         };
                     })
                     .OrderByDescending(a => a.StopDateTime)
                     .ToList();
        }
        /// <summary>
        /// Runs after a cell edit in an existing data row. The edited address, date or time is
        /// rewritten in normalised form, and the row's Stop number is set to its position. For
        /// example, editing any cell in the third row sets Stop to 3. Only edited rows get
        /// renumbered.
        /// </summary>
        private void dataGridViewAddStops_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                if (dgv.Columns[e.ColumnIndex].Name == "Stop_Address")
                {
                    // The text from addressValidater.getFormattedAddress replaces what was typed.
                    string newAddress = addressValidater.getFormattedAddress(dgv["Stop_Address", e.RowIndex].Value.ToString());
                    dgv["Stop_Address", e.RowIndex].Value = newAddress;
                }
                else if (dgv.Columns[e.ColumnIndex].Name == "Stop_Date")
                {
                    // Only Item2 of the pair returned by Helper.getDates is kept in the cell;
                    // Helper.getTimes is used the same way below.
                    dgv["Stop_Date", e.RowIndex].Value = Helper.getDates(dgv["Stop_Date", e.RowIndex].Value.ToString()).Item2;
                }
                else if (dgv.Columns[e.ColumnIndex].Name == "Stop_Time")
                {
                    dgv["Stop_Time", e.RowIndex].Value = Helper.getTimes(dgv["Stop_Time", e.RowIndex].Value.ToString()).Item2;
                }
                dgv["Stop", e.RowIndex].Value = e.RowIndex + 1;
            }
        }

        /// <summary>
        /// Subscribing a handler, even an empty one, stops the grid from showing its default error
        /// dialog when a value fails for its column type.
        /// </summary>
        private void dataGridViewAddStops_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Saves the load in the text boxes and stops grid. The load number and truck are
        /// upper-cased. The check for an existing load runs before the check for missing fields.
        /// </summary>
        private void buttonSaveLoad_Click(object sender, EventArgs e)
        {
            string loadNumber = this.textBoxLoadNumber.Text.ToUpper();
            string mcnumber = this.textBoxMCNumber.Text;
            string trucknumber = this.textBoxTruckNumber.Text.ToUpper();
            var dtStops = this.dataGridViewAddStops.DataSource as DataTable;
            DateTime submissionTime = DateTime.Now;
            DateTime LoadDate = DateTime.Today;

            // A load counts as already saved when any stop line has the same MC number and load
            // number.
            var allStops = iftaStopsAll();
            var iftaStops = allStops.Where(a => a.MCNumber + "_" + a.LoadNumber == mcnumber + "_" + loadNumber).ToList();
            if (iftaStops.Count() > 0)
            {
                MessageBoxAdv.Show($"This load number, for this MC Number, has previously been used. Try another load number!", "LOAD NUMBER ALREADY EXISTS");
                return;
            }

            // Collects every missing item so the user sees all of them in one message. The grid's
            // blank new-row placeholder is not a DataTable row, so two filled stops are needed.
            List<string> omissions = new List<string>();
            if (string.IsNullOrWhiteSpace(mcnumber))
            {
                omissions.Add("MC Number is missing.");
            }
            if (string.IsNullOrWhiteSpace(loadNumber))
            {
                omissions.Add("Load Number is missing.");
            }
            if (string.IsNullOrWhiteSpace(trucknumber))
            {
                omissions.Add("Truck Number is missing.");
            }
            if (dtStops == null || dtStops.Rows.Count < 2)
            {
                omissions.Add("At least 2 stops are required.");
            }
            if (omissions.Count > 0)
            {
                MessageBoxAdv.Show("Please attend to the following before you proceed.\n\n" + string.Join("\n", omissions.ToArray()), "ERRORS/OMMISSIONS");
                return;
            }

            // dtStops is non-null here, because a null table was caught as an omission above.
            List<IFTAIndependent> stops = new List<IFTAIndependent>();
            foreach (DataRow row in dtStops.AsEnumerable())
            {
                stops.Add(new IFTAIndependent()
                {
                    MCNumber = textBoxMCNumber.Text,
                    LoadNumber = textBoxLoadNumber.Text,
                    TruckNumber = textBoxTruckNumber.Text,
                    Stop = row["Stop"].ToString(),
                    Stop_Address = row["Stop_Address"].ToString(),
                    Stop_Date = row["Stop_Date"].ToString(),
                    Stop_Time = row["Stop_Time"].ToString(),
                    submissionTime = submissionTime
                });
            }
            // The first stop's date and time become the load date on every miles line, and
            // GetQuarterIFTA uses it to place the whole load in a quarter. For example, a load
            // whose first stop is 2024-06-30 counts entirely in Q2_2024, even if its later stops
            // fall in July.
            LoadDate = stops[0].StopDateTime;
            // Addresses are passed in stop order, with an empty string as the second argument.
            var stops_Miles = addressDistanceTime.ALK_Miler(stops.Select(a => a.Stop_Address).ToList(), "");            
            // Without state miles nothing is written, so the load can be corrected and saved again.
            if (stops_Miles?.StateReportLines == null)
            {
                MessageBoxAdv.Show("The miles for these stops could not be found. Check the stop addresses and try again.", "MILES NOT FOUND");
                return;
            }
            // Stop lines are written before miles lines; each line opens the file for append and
            // closes it again.
            foreach (var stop in stops)
            {
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(IFTALoadsTextFile))
                {
                    sw.WriteLine($"{stop.MCNumber}|{stop.LoadNumber}|{stop.TruckNumber}|{stop.Stop}|{stop.Stop_Address}|{stop.Stop_Date}|{stop.Stop_Time}|{stop.StopDateTime}|{stop.submissionTime}");
                }
            }
            // Only report lines whose StCntry appears in the '|'-separated Helper._states_US_CA
            // list are written; all other report lines are dropped.
            foreach (var stateInfo in stops_Miles?.StateReportLines)
            {
                if (Helper._states_US_CA.Split('|').ToList().Contains(stateInfo.StCntry))
                {
                    using (System.IO.StreamWriter sw = System.IO.File.AppendText(IFTAMilesTextFile))
                    {
                        sw.WriteLine($"{LoadDate}|{mcnumber}|{loadNumber}|{stateInfo.StCntry}|{stateInfo.Total}|{submissionTime}");
                    }
                }
            }

            // Resets the entry grid, reloads All Loads, and refreshes the quarter totals when a
            // quarter is selected.
            this.ClearLoadData();
            this.DisplayLoads();
            if (!string.IsNullOrWhiteSpace(comboBoxQuarter.Text))
            {
                comboBoxQuarter_SelectedValueChanged(this.comboBoxQuarter, null);
            }
        }
        /// <summary>
        /// Bulk import. First asks for an .xlsx file; if none is picked, a fixed fallback path is
        /// tried. If that file does not exist either, asks for a pipe-delimited text file, and
        /// returns without doing anything if none exists.
        /// </summary>
        private async void buttonGetLoadsFromExcel_Click(object sender, EventArgs e)
        {
            lblLoadCounter.Text = "";
            string filepath = @"C:/Users/user1/Downloads/Test IFTA LoadsNotSo.xlsx";
            var files = ELNEBEX.BusinessLogic.Files.Files.getFilesThruDialog("Excel Files", "xlsx", "XLSX");
            if (files != null && files.Count > 0)
            {
                filepath = files.First();
            }

            DataTable dtLoadStops = new DataTable();
            if (!System.IO.File.Exists(filepath))
            {
                files = ELNEBEX.BusinessLogic.Files.Files.getFilesThruDialog("Text Files", "txt", "TXT");
                if (files != null && files.Count > 0)
                {
                    filepath = files.First();
                }
                if (!System.IO.File.Exists(filepath))
                {
                    return;
                }
                else
                {
                    // The first text line is the header row. Columns whose names contain "_Date"
                    // are typed DateTime, and every later line becomes a data row.
                    var lines = System.IO.File.ReadAllLines(filepath);
                    DataTable MileCalcStops = new DataTable();
                    for (int li = 0; li < lines.Length; li++)
                    {
                        var fields = lines[li].Split('|').ToArray();
                        List<object> cols = new List<object>();
                        foreach (string field in fields)
                        {
                            // A blank field is stored empty, so a stop without a date does not
                            // fail its DateTime column.
                            cols.Add(string.IsNullOrWhiteSpace(field) ? (object)DBNull.Value : field);
                        }
                        if (li == 0)
                        {
                            foreach (var col in cols)
                            {
                                MileCalcStops.Columns.Add(col.ToString(), col.ToString().Contains("_Date") ? typeof(DateTime) : typeof(string));
                            }
                        }
                        else
                        {
                            MileCalcStops.Rows.Add(cols.ToArray());
                        }
                    }
                    dtLoadStops = MileCalcStops;
                }
            }
            else
            {
                if (!System.IO.File.Exists(filepath))
                {
                    return;
                }

                // The call fills the static DataReaderModel.ExcelReadOutputTable, which is read on
                // the next line, so the await must finish first.
                await DataReaderModel.LoadDataExcelFile(null, new System.IO.FileInfo(filepath), null, 7);
                dtLoadStops = DataReaderModel.ExcelReadOutputTable;
            }
            // The MC number starts as the text box value and carries forward. A row with no
            // MCNumber column or a blank cell uses the last value seen. For example, if row 1 has
            // 111 and row 2 is blank, both rows use 111.
            string MC = this.textBoxMCNumber.Text;
            List<IFTAIndependent> lst = new List<IFTAIndependent>();
            foreach (DataRow row in dtLoadStops.AsEnumerable())
            {
                MC = (dtLoadStops.Columns.Contains("MCNumber") && (!string.IsNullOrWhiteSpace(row["MCNumber"].ToString()))) ? row["MCNumber"].ToString() : MC;
                // The source must have LoadNumber and TruckNumber columns; indexing a missing
                // column throws.
                string rowLoadNumber = row["LoadNumber"].ToString();
                // Looks for Stop1 to Stop50 date and address column pairs. A stop is taken only
                // when both columns exist and both cells are non-blank, and it keeps its column
                // number, so filled Stop1 and Stop3 give stops 1 and 3. Every imported stop gets
                // the time 11:59:00.
                for (int s = 0; s < 50; s++)
                {
                    int stopNumber = s + 1;
                    string col_Date = $"Stop{stopNumber}_Date";
                    string col_Address = $"Stop{stopNumber}_Address";
                    if (dtLoadStops.Columns.Contains(col_Date) && dtLoadStops.Columns.Contains(col_Address))
                    {
                        string date = row[col_Date].ToString();
                        string stopAddress = row[col_Address].ToString();
                        if (!string.IsNullOrWhiteSpace(date) && !string.IsNullOrWhiteSpace(stopAddress))
                        {
                            lst.Add(new IFTAIndependent()
                            {
                                MCNumber = MC,
                                LoadNumber = rowLoadNumber,
                                TruckNumber = row["TruckNumber"].ToString(),
                                Stop = stopNumber.ToString(),
                                Stop_Address = stopAddress,
                                Stop_Date = date,
                                Stop_Time = "11:59:00",
                                submissionTime = DateTime.Now
                            });
                        }
                    }
                }
            }

            // One submission time stamps the whole run. loadCount counts every row, including rows
            // skipped for having no stops, so the counter can finish below the total. The error
            // file sits beside the stops file with an "_Errors" suffix and is created empty if
            // missing.
            var submissionTime = DateTime.Now;
            var LoadDate = DateTime.Today;
            var loadCounter = 0;
            var loadCount = dtLoadStops.Rows.Count;
            var errorFile = IFTALoadsTextFile.Replace(".txt", "_Errors.txt");
            if (!System.IO.File.Exists(errorFile))
            {
                System.IO.File.Create(errorFile).Dispose();
            }

            foreach (DataRow loadRow in dtLoadStops.AsEnumerable())
            {
                // Stops are matched by load number only, not by MC. If two rows share a load
                // number, their stops are merged into both rows. A row with no valid stop pairs
                // has no stops and is passed over.
                var stops = lst.Where(a => a.LoadNumber == loadRow["LoadNumber"].ToString()).ToList();
                if (stops.Count == 0) { continue; }
                // The load date, load number, MC number and truck all come from the first matching
                // stop.
                LoadDate = stops[0].StopDateTime;
                string loadNumber = stops[0].LoadNumber.ToUpper();
                string mcnumber = stops[0].MCNumber;
                string trucknumber = stops[0].TruckNumber.ToUpper();
                loadCounter++;
                lblLoadCounter.Text = $"{loadCounter} of {loadCount}";
                // A new worker is used per load. The DoEvents loop blocks this method until that
                // worker finishes, so loads are priced and appended one at a time and file writes
                // never overlap, while the window keeps repainting.
                BackgroundWorker backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.DoWork += (sg, eg) =>
                {
                    var stops_Miles = addressDistanceTime.ALK_Miler(stops.Select(a => a.Stop_Address).ToList(), "");
                    // A load is written only when the miler returns more than one state line.
                    // Anything else is logged to the error file as Date|MC|Load|Truck and nothing
                    // else is written for that load.
                    if (stops_Miles != null && stops_Miles.StateReportLines != null && stops_Miles.StateReportLines.Count() > 1)
                    {
                        foreach (var stop in stops)
                        {
                            using (System.IO.StreamWriter sw = System.IO.File.AppendText(IFTALoadsTextFile))
                            {
                                sw.WriteLine($"{stop.MCNumber}|{stop.LoadNumber}|{stop.TruckNumber}|{stop.Stop}|{stop.Stop_Address}|{stop.Stop_Date}|{stop.Stop_Time}|{stop.StopDateTime}|{stop.submissionTime}");
                            }
                        }
                        foreach (var stateInfo in stops_Miles?.StateReportLines)
                        {
                            if (Helper._states_US_CA.Split('|').ToList().Contains(stateInfo.StCntry))
                            {
                                using (System.IO.StreamWriter sw = System.IO.File.AppendText(IFTAMilesTextFile))
                                {
                                    sw.WriteLine($"{LoadDate}|{mcnumber}|{loadNumber}|{stateInfo.StCntry}|{stateInfo.Total}|{submissionTime}");
                                }
                            }
                        }
                    }
                    else
                    {
                        // The date in the error line comes from the first stop with this load and
                        // MC number, or is blank when there is none.
                        var err = lst.Where(a => a.LoadNumber == loadNumber && a.MCNumber == mcnumber).FirstOrDefault();
                        using (System.IO.StreamWriter sw = System.IO.File.AppendText(errorFile))
                        {
                            sw.WriteLine($"{(err != null ? err.Stop_Date : "")}|{mcnumber}|{loadNumber}|{trucknumber}");
                        }
                    }
                };
                // Runs on the UI thread after each load and refreshes the grids, so imported loads
                // appear as they are processed.
                backgroundWorker1.RunWorkerCompleted += (sg, eg) =>
                {
                    this.ClearLoadData();
                    this.DisplayLoads();
                };
                backgroundWorker1.RunWorkerAsync();
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            // Appends the start time, finish time and elapsed time under the counter, then opens
            // the error file whether or not anything was logged.
            this.lblLoadCounter.Text += $"\nStarted: {submissionTime.ToString()}\nFinished: {DateTime.Now.ToString()}\n{(DateTime.Now.Subtract(submissionTime)).ToDuration()}";
            Helper.openItem(errorFile);
            if (!string.IsNullOrWhiteSpace(comboBoxQuarter.Text))
            {
                comboBoxQuarter_SelectedValueChanged(this.comboBoxQuarter, null);
            }
        }

        /// <summary>
        /// Writes an empty workbook whose headers match what the import reads: MCNumber,
        /// LoadNumber, TruckNumber and Stop1 to Stop5 date and address pairs, plus three columns
        /// the import ignores. The import accepts up to Stop50, so more pairs can be added. The
        /// width list must have one entry per header (16 each), and SetColumnWidth is 1-based,
        /// hence c + 1.
        /// </summary>
        private void GetLoadsTemplate(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            List<string> headers = "MCNumber\tLoadNumber\tTruckNumber\tDriverNumber\tLoadAmount\tLoadBroker\tStop1_Date\tStop1_Address\tStop2_Date\tStop2_Address\tStop3_Date\tStop3_Address\tStop4_Date\tStop4_Address\tStop5_Date\tStop5_Address".Split('\t').ToList();
            List<int> excel_col_width = new List<int>() { 12, 12, 12, 12, 12, 20, 12, 20, 12, 20, 12, 20, 12, 20, 12, 20 };
            foreach (string header in headers)
            {
                dt.Columns.Add(header, typeof(string));
            }
            this.sfDataGrid1.DataSource = dt;
            string path = System.IO.Path.Combine(Helper.doc_Destination, $"IFTA_Loads_Template.xlsx");
            ExcelExportingOptions excelOptions = new ExcelExportingOptions();
            IWorkbook workbook = this.sfDataGrid1.ExportToExcel(this.sfDataGrid1.View, excelOptions).Excel.Workbooks[0];
            for (int c = 0; c < headers.Count; c++)
            {
                workbook.Worksheets[0].SetColumnWidth(c + 1, excel_col_width[c]);
            }
            workbook.SaveAs(path);
            Helper.openItem(path);
            this.sfDataGrid1.Visible = false;
        }
        /// <summary>
        /// Takes the year from the first run of four or more digits and the quarter from the first
        /// two characters. "Q3_2023" gives 2023-07-01 00:00:00 to 2023-09-30 23:59:59, both
        /// inclusive. A text with no such digits makes Matches[0] throw. A prefix other than Q1 to
        /// Q4 leaves both bounds at the current moment, so practically nothing matches.
        /// </summary>
        public void GetQuarterIFTA(string quarter, string MCNum)
        {
            string year = Regex.Matches(quarter, @"[0-9]{4,}")[0].Value;
            DateTime quarterStartDate = DateTime.Now;
            DateTime quarterEndDate = DateTime.Now;
            switch (quarter.Substring(0, 2))
            {
                case ("Q4"):
                    quarterStartDate = DateTime.Parse(year + "-10-01 00:00:00");
                    quarterEndDate = DateTime.Parse(year + "-12-31 23:59:59");
                    break;
                case ("Q3"):
                    quarterStartDate = DateTime.Parse(year + "-07-01 00:00:00");
                    quarterEndDate = DateTime.Parse(year + "-09-30 23:59:59");
                    break;
                case ("Q2"):
                    quarterStartDate = DateTime.Parse(year + "-04-01 00:00:00");
                    quarterEndDate = DateTime.Parse(year + "-06-30 23:59:59");
                    break;
                case ("Q1"):
                    quarterStartDate = DateTime.Parse(year + "-01-01 00:00:00");
                    quarterEndDate = DateTime.Parse(year + "-03-31 23:59:59");
                    break;
            }

            List<IFTAMiles> iftaMiles = iftaMilesAll();
            // Keeps miles lines with an exact MC match and a load date inside the quarter, groups
            // them by state in alphabetical order, and rounds each state's total to one decimal.
            // For example, TX lines of 120.2 and 80.46 show as 200.7.
            var selectedMiles = iftaMiles.Where(a => a.MCNumber == MCNum && a.LoadDate >= quarterStartDate && a.LoadDate <= quarterEndDate).ToList();
            var quarterIFTA = selectedMiles.GroupBy(a => a.State).OrderBy(a => a.Key.ToString()).Select(a => a.Key.ToString()).ToList().Select(stt => new { MCNumber = MCNum, State = stt, Miles = Math.Round(selectedMiles.Where(a => a.State == stt).Sum(a => a.Miles), 1) }).ToList();
            this.dataGridViewIFTAMiles.DataSource = quarterIFTA;
            this.dataGridViewIFTAMiles.EnableHeadersVisualStyles = false;
            this.dataGridViewIFTAMiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewIFTAMiles.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray2;
            dataGridViewIFTAMiles.RowHeadersVisible = false;
            var sum = 0.0;
            var cnt = 0;
            if (quarterIFTA != null && quarterIFTA.Count > 0)
            {
                sum = quarterIFTA.Sum(a => a.Miles);
                cnt = quarterIFTA.Count;
            }
            // The label's total adds up the already-rounded state totals.
            this.label7.Text = $"IFTA Miles: {Math.Round(sum, 1)}\nIFTA States: {cnt}";            
        }

        /// <summary>
        /// Also called directly with null arguments after saves, deletes and imports, to redraw the
        /// quarter totals for the MC number now in the text box.
        /// </summary>
        private void comboBoxQuarter_SelectedValueChanged(object sender, EventArgs e)
        {
            string qr = this.comboBoxQuarter.Text;
            string mcnumber = this.textBoxMCNumber.Text;
            if (qr != null)
            {
                GetQuarterIFTA(qr, mcnumber);
            }
        }

        private void buttonClearLoadData_Click(object sender, EventArgs e)
        {
            this.ClearLoadData();
        }

        /// <summary>
        /// Deletes by the MC and load number in the text boxes, not by the selected grid row, then
        /// resets the form and refreshes.
        /// </summary>
        private void buttonDeleteLoad_Click(object sender, EventArgs e)
        {
            string mcnumber = this.textBoxMCNumber.Text;
            string loadNumber = this.textBoxLoadNumber.Text;
            this.DeleteLoad(mcnumber, loadNumber); this.ClearLoadData();
            this.DisplayLoads();
            if (!string.IsNullOrWhiteSpace(comboBoxQuarter.Text))
            {
                comboBoxQuarter_SelectedValueChanged(this.comboBoxQuarter, null);
            }
        }

        /// <summary>
        /// Clicking a load copies its MC, load and truck into the text boxes and binds that load's
        /// stop lines to the entry grid. Only the four stop columns are left visible. ClearLoadData
        /// is then called with the table, so styling is applied without clearing the stops.
        /// </summary>
        private void dataGridViewAllLoads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                string loadNumber = dgv["LoadNumber", e.RowIndex].Value.ToString();
                string mcNumber = dgv["MCNumber", e.RowIndex].Value.ToString();
                // The truck cell may be null, hence the null-conditional here and not on the two
                // key columns.
                string trucknumber = dgv["TruckNumber", e.RowIndex].Value?.ToString();
                string selected_MCNumber = this.textBoxMCNumber.Text;
                if (!string.IsNullOrWhiteSpace(loadNumber) && !string.IsNullOrWhiteSpace(mcNumber))
                {
                    var sl = iftaStopsAll();
                    if (sl != null)
                    {
                        this.textBoxMCNumber.Text = mcNumber;
                        this.textBoxLoadNumber.Text = loadNumber;
                        this.textBoxTruckNumber.Text = trucknumber;
                        var dt = ELNEBEX.Helper.CreateDataTable<IFTAIndependent>(sl.Where(a => a.LoadNumber == loadNumber && a.MCNumber == mcNumber).ToList());
                        this.dataGridViewAddStops.DataSource = dt;
                        List<string> fieldsToDisplay = new List<string>() { "Stop", "Stop_Address", "Stop_Date", "Stop_Time" };
                        foreach (DataGridViewColumn c in this.dataGridViewAddStops.Columns)
                        {
                            if (fieldsToDisplay.Contains(c.Name))
                            {
                                c.Visible = true;
                            }
                            else
                            {
                                c.Visible = false;
                            }
                        }
                        this.ClearLoadData(dt);
                        // The carrier lookup and row highlighting run only when the clicked load's
                        // MC differs from the one already entered.
                        if (selected_MCNumber != mcNumber)
                        {
                            this.textBoxMCNumber_Leave(this.textBoxMCNumber, null);
                        }
                        if (this.comboBoxQuarter.Text.Contains("Q"))
                        {
                            this.comboBoxQuarter_SelectedValueChanged(this.comboBoxQuarter, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the carrier when the MC box loses focus, then highlights All Loads rows with
        /// that MC in light green and shows their count in label9.
        /// </summary>
        private void textBoxMCNumber_Leave(object sender, EventArgs e)
        {
            string mcnumber = this.textBoxMCNumber.Text;
            // Works on a local copy, so the name check below reads the cached carrier whether or
            // not a new lookup ran.
            var CARRIER = this.CARRIER;
            if (this.CARRIER?.MC != mcnumber)
            {
                // A lookup that returns null or a carrier without a legal name leads to the red
                // "not found" label below.
                this.CARRIER = FMCSACarrierInfo.GetCarrierDataFromFMCSA(mcnumber);
                CARRIER = this.CARRIER;
            }
            if (CARRIER != null && !string.IsNullOrWhiteSpace(CARRIER.LegalName))
            {
                this.label5.Text = "Carrier Name:  " + CARRIER.LegalName + (string.IsNullOrWhiteSpace(CARRIER.DBA_Name) ? "" : " DBA " + CARRIER.DBA_Name);
                this.label5.BackColor = Color.Transparent;
            }
            else
            {
                this.label5.Text = "Carrier Not Found In The Active FMCSA Database";
                this.label5.BackColor = Color.Red;
            }

            dataGridViewAllLoads.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
            dataGridViewAllLoads.Refresh();
            int ldCnt = 0;
            foreach (DataGridViewRow r in dataGridViewAllLoads.Rows)
            {
                if (!r.IsNewRow)
                {
                    if (r.Cells["MCNumber"].Value.ToString() == mcnumber)
                    {
                        r.DefaultCellStyle.BackColor = Color.LightGreen;
                        ldCnt++;
                    }
                    else
                    {
                        r.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
                    }
                }
            }
            this.label9.Text = $"MC: {mcnumber} : Loads: {ldCnt}";
        }


        /// <summary>
        /// One stop of one load, as stored in a stop line and shown in the entry grid.
        /// </summary>
        public class IFTAIndependent
        {
            public long IFTAIndependentID { get; set; }
            public string MCNumber { get; set; }
            public string LoadNumber { get; set; }
            public string TruckNumber { get; set; }
            public string Stop { get; set; }
            public string Stop_Address { get; set; }
            public string Stop_Date { get; set; }
            public string Stop_Time { get; set; }
            /// <summary>
            /// Parses date and time separately and joins them. "5/14/2024" and "11:59:00" give
            /// 2024-05-14 11:59:00. A date that does not parse becomes 0001-01-01, and a time that
            /// does not parse becomes 00:00:00. The 2000-01-01 10:00 value is returned only when
            /// the joined text itself does not parse.
            /// </summary>
            public DateTime StopDateTime
            {
                get
                {
                    string sddate = (DateTime.TryParse(this.Stop_Date, out DateTime dtdate) ? dtdate : DateTime.MinValue).ToString("yyyy-MM-dd");
                    string sdtime = (DateTime.TryParse(this.Stop_Time, out DateTime dttime) ? dttime : DateTime.MinValue).ToString("HH:mm:ss");
                    DateTime dt;
                    if (!DateTime.TryParse(sddate + " " + sdtime, out dt))
                    {
                        return new DateTime(2000, 1, 1, 10, 0, 0);
                    }
                    else
                    {
                        return dt;
                    }
                }
            }
            /// <summary>
            /// Defaults to the moment the object is created; both readers and writers overwrite it.
            /// </summary>
            public DateTime submissionTime { get; set; } = DateTime.Now;

            /// <summary>
            /// Gets or sets a property by name through reflection; a name with no matching property
            /// makes GetProperty return null, and the call throws.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
        /// <summary>
        /// One row of the All Loads grid. Its property names become the column names that
        /// DisplayLoads, textBoxMCNumber_Leave and dataGridViewAllLoads_CellContentClick look up.
        /// </summary>
        public class LoadDisplay
        {
            public string MCNumber { get; set; }
            public string LoadNumber { get; set; }
            public string TruckNumber { get; set; }
            public DateTime StopDateTime { get; set; }
            public string Pick_Up { get; set; }
            public string Delivery { get; set; }
        }
        /// <summary>
        /// One state's miles for one load; iftaMilesAll leaves IFTAMilesID, EmptyLoaded and
        /// submissionTime at their defaults.
        /// </summary>
        public class IFTAMiles
        {
            public long IFTAMilesID { get; set; }
            public DateTime LoadDate { get; set; }
            public string MCNumber { get; set; }
            public string LoadNumber { get; set; }
            public string State { get; set; }
            public double Miles { get; set; }
            public string EmptyLoaded { get; set; }
            public DateTime submissionTime { get; set; }
        }

    }
}
