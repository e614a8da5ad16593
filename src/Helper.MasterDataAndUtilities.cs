/*
 * Static helpers shared across the program. They build a fuel-card autocomplete from a grid, turn
 * object lists into DataTables, read connection strings and settings from App.config, open files,
 * resolve chart-of-account numbers, and refresh the static master_* caches from MySQL. Most
 * driver, truck, staff and load queries are scoped by carrier.MC, so carrier must be loaded before
 * they run. The WHERE-clause properties are joined onto the SUM/COUNT query properties to form the
 * load dashboard queries. Because every one of these properties is rebuilt on each read, it picks
 * up the current carrier.MC and clock.
 */
using AE.Net.Mail;
using Dapper;
using FluentValidation.Results;
using HtmlAgilityPack;
using IronOcr;
using MySql.Data.MySqlClient;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Renci.SshNet;
using Squirrel; 
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ELNEBEX
{
    public static partial class Helper
    {
        public static void SetupFuelCardAutoComplete(TextBox FuelCardTextBox, AutoComplete autoCompleteLoad, DataGridView dgvAssignFuelCards)
        {
            var CarrierMC = carrier.MC;



            // Each non-new grid row becomes one anonymous record, and CreateDataTable turns those
            // records into a table. The Card_Number and Card_Provider cells must hold a value,
            // because the ?? is applied after ToString and a null Value throws. For the amount, a
            // null cell counts as "0", but an empty string makes double.Parse throw. For example,
            // UnAssigned "$1,200.50" plus NotSettled "300" gives 1200.5, and card "1234" with
            // provider "Fleet" gives the matching text "1234 - Fleet".
            DataTable fuelCardTable = CreateDataTable(dgvAssignFuelCards.Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .Select(row => new
                {
                    row,
                    carddNumber = row.Cells["Card_Number"].Value.ToString() ?? ""
                })
                .Select(a => new
                {
                    a,
                    carddProvider = a.row.Cells["Card_Provider"].Value.ToString() ?? ""
                })
                .Select(a => new
                {
                    a,
                    carddAmount = double.Parse(a.a.row.Cells["Card_UnAssigned"].Value?.ToString().Replace(",", "").Replace("$", "").Trim() ?? "0")
                    + double.Parse(a.a.row.Cells["Card_NotSettled"].Value?.ToString().Replace(",", "").Replace("$", "").Trim() ?? "0"),
                })
                .Select(a => new
                {
                    a,
                    carddAssignedTo = a.a.a.row.Cells["Driver_Name"].Value?.ToString(),
                })
                .Select(a => new
                {
                    carrddnumber = a.a.a.a.carddNumber,
                    carrdprovider = a.a.a.carddProvider,
                    carramount = a.a.carddAmount,
                    carssignedTo = a.carddAssignedTo,
                    matchingColumnText = a.a.a.a.carddNumber + " - " + a.a.a.carddProvider,
                })
                .ToList());

            // The table is added to a DataSet, and the autocomplete is bound to a DataView over it
            // rather than to the table itself.
            DataSet fuelCardDataSet = new DataSet();
            fuelCardDataSet.Tables.Add(fuelCardTable);

            DataView fuelCardView = new DataView(fuelCardTable);

            // Duplicates are allowed, so two cards with the same display text both appear in the
            // list.
            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = fuelCardView;
            // The data source is assigned before SetAutoComplete and RefreshColumns, so the column
            // collection reflects the five card fields when it is configured below.
            autoCompleteLoad.SetAutoComplete(FuelCardTextBox, AutoCompleteModes.MultiSuggestExtended);
            autoCompleteLoad.RefreshColumns();
            autoCompleteLoad.AutoSortList = false;
            if (autoCompleteLoad.Columns.Count > 0)
            {
                // When GetProperties returns the anonymous type's properties in declaration order,
                // index 4 is matchingColumnText. Marking it the matching column makes typed text
                // match against "number - provider". Indexes 0 to 4 are read whenever Count is
                // above zero.
                autoCompleteLoad.Columns[4].MatchingColumn = true;
                autoCompleteLoad.ShowColumnHeader = true;
                autoCompleteLoad.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteLoad.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteLoad.PreferredWidth = 500;
                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[4].Visible = true;
                autoCompleteLoad.Columns[0].Visible = true;
                autoCompleteLoad.Columns[4].MinColumnWidth = 200;
                autoCompleteLoad.Style = AutoCompleteStyle.Office2007;
            }
        }
        public static void get_Now_CST_fromDB()
        {
            // The current date is taken from the MySQL server, not the local clock.
            // FirstOrDefault()[0] needs at least one row in tblThisCo with a non-null date,
            // otherwise it throws. The value is stored in _now_CST_fromDB as text.
            _now_CST_fromDB = getData.get_dt("SELECT CURDATE() AS CurDat FROM tblThisCo LIMIT 1")
                .Select("NOT CurDat IS NULL").FirstOrDefault()[0].ToString();
        }
        public static void notice_time(int notice_timer)
        {
            // Blocks the calling thread for notice_timer milliseconds, which freezes the window if
            // called on the UI thread. A negative value other than -1 throws
            // ArgumentOutOfRangeException.
            Thread.Sleep(notice_timer);
        }
        public static void callEmailerDialog(string emailFrom, List<string> emailTo, List<string> emailCC, List<string> emailBCC,
            string emailSubject, string emailMessage, string emailCompanyCaption, List<string> emailAttachments, bool openAsDialogNow=false)
        {
            // The values reach frmEmail through its static fields, which are set before the form
            // instance is created.
            frmEmail.emailFrom = emailFrom;
            frmEmail.emailTo = emailTo;
            frmEmail.emailCC = emailCC;
            frmEmail.emailBCC = emailBCC;
            frmEmail.emailSubject = emailSubject;
            frmEmail.emailMessage = emailMessage;
            frmEmail.emailCompanyCaption = emailCompanyCaption;
            frmEmail.emailAttachments = emailAttachments;
            // This replaces whatever caption the caller passed with the carrier's address, DOT
            // number, MC number and phone.
            frmEmail.emailCompanyCaption = carrier.carrEx.compAddressFull + "\nUS DOT# " + carrier.carrEx.compDOT + "  :  MC# " + carrier.MC + " \nTelephone: " + carrier.carrEx.compPhone;
            frmEmail frmEmailFormNow = new frmEmail();
            // Show returns at once and leaves the form modeless. ShowDialog blocks this call until
            // the user closes the form.
            if (!openAsDialogNow)
            {
                frmEmailFormNow.Show();
            }
            else
            {
                frmEmailFormNow.ShowDialog();

            }
        }
        /// <summary>
        /// Builds one column per public property of T and one row per item. For example, a list of
        /// { Id = 5, Note = null } gives columns Id and Note and a row of 5 and DBNull.
        /// </summary>
        public static DataTable CreateDataTable<T>(this IEnumerable<T> list)
        {
            //Get Type of Passed List
            Type type = typeof(T);
            // The column order follows the order GetProperties returns, and callers that index
            // columns by position depend on it.
            var properties = type.GetProperties();
            //Define DataTable
            DataTable dataTable = new DataTable();
            //Add Columns in DataTable
            foreach (var info in properties)
            {
                // DataColumn cannot hold Nullable<T>, so int? becomes an int column and null
                // values are stored as DBNull.
                dataTable.Columns.Add(new DataColumn(info.Name, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType));
            }
            foreach (T entity in list)
            {
                object[] values = new object[properties.Length];
                for (int i = 0; i < properties.Length; i++)
                {
                    // A property getter that throws does not stop the conversion; that single cell
                    // becomes DBNull.
                    try
                    {
                        values[i] = properties[i].GetValue(entity) ?? DBNull.Value;
                    }
                    catch (Exception)
                    {
                        values[i] = DBNull.Value;
                    }
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
        
 
        /// <summary>
        /// Each read looks up App.config again. If the connectionStrings entry named "cnAMZ" is
        /// absent, the indexer returns null and .ConnectionString throws NullReferenceException.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["cnAMZ"].ConnectionString;
            }
        }
        /// <summary>
        /// The FTP server, user and password for setup files are stored as entries in the
        /// connectionStrings section, not in appSettings. The same lookup-and-throw behaviour
        /// applies to each of these properties.
        /// </summary>
        public static string setupFileServer
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpForSetupFileServer"].ConnectionString;
            }
        }
        public static string setupFileUser
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpForSetupFileUser"].ConnectionString;
            }
        }
        public static string setupFilePass
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpForSetupFilePword"].ConnectionString;
            }
        }

        /// <summary>
        /// A second set of FTP entries, used for documents, read the same way as the setup-file
        /// entries above.
        /// </summary>
        public static string setupFileServerNew
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString;
            }
        }
        public static string setupFileUserNew
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString;
            }
        }
        public static string setupFilePassNew
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString;
            }
        }
        /// <summary>
        /// The address of a public web site the code reads by a fixed name (safer.fmcsa.dot.gov, ai.fmcsa.dot.gov,
        /// gasprices.aaa.com, www.iftach.org, vpic.nhtsa.dot.gov, ifconfig.me): App.config's setting of that name.
        /// </summary>
        public static string publicSite(string site) => System.Configuration.ConfigurationManager.AppSettings[site];

        /// <summary>
        /// Shows the exception text with "MySQL hosts" reworded. The returned "Done" is a constant
        /// and carries no status.
        /// </summary>
        public static string errorConnecting(string exMessage)
        {
            MessageBox.Show(exMessage.Replace("MySQL hosts", "ELNEBEX Databases"), "CONNECTION ERROR");
            return "Done";
        }

        public static void dataToNotePad(string txtFile, string dataToWrite, bool displayFile = false)
        {
            // The target folder is created first so that WriteAllText does not fail on a missing
            // directory.
            if (!Directory.Exists(new FileInfo(txtFile).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(txtFile).DirectoryName);
            }

            // A failed write is swallowed, so the caller gets no signal that it failed.
            try
            {
                File.WriteAllText(txtFile, dataToWrite);
            }
            catch
            {
            }

            // The file is opened only if it exists. After a failed write, an older file at the
            // same path can still be opened.
            if (displayFile && File.Exists(txtFile))
            {
                openItem(txtFile);
            }
        }
        /// <summary>
        /// Opens a file, folder or web address for the user: Process.Start(item) on Windows. Elsewhere the item is handed
        /// to the desktop's opener, xdg-open (Debian's xdg-utils), apart from the program's console and not waited for; a
        /// local item goes by its full path, as a relative "C:/..." would read as a web address.
        /// </summary>
        public static Process openItem(string item)
        {
            // On Windows the item goes straight to Process.Start, which opens it with its
            // associated program.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return Process.Start(item);
            string target = File.Exists(item) || Directory.Exists(item) ? Path.GetFullPath(item) : item ?? "";
            // The target is wrapped in double quotes, with backslashes doubled and quotes escaped,
            // so the argument string splits back into exactly this one argument.
            return Process.Start(new ProcessStartInfo("xdg-open", "\"" + target.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
        }
        /// <summary>
        /// A new dictionary is built on each call. Keys are compared case-sensitively, and several
        /// names share an account, for example "Oil", "Oil Change", "Truck Care Maintenance" and
        /// "Washer Fluid" all map to 402.
        /// </summary>
        public static Dictionary<string, string> chartDictionary()
        {
            return new Dictionary<string, string>() { { "Additives", "414" }, { "Cash Advance", "311" }, { "DEF - Truck", "414" }, { "Fuel - Trailer", "501" }
                , { "Fuel - Truck", "401" }, { "Oil", "402" }, { "Oil Change", "402" }, { "Scales", "411" }, { "Tires", "403" }, { "Transaction Fee", "211" }
                , { "Truck Care Maintenance", "402" }, { "Washer Fluid", "402" } };
        }
        /// <summary>
        /// Resolves the account number in three steps: an explicit all-digit accNumber, then the
        /// fixed chartDictionary, then the ChartOfAccounts list items. It returns null when none of
        /// them yields a number. For example, ("Tires", "Truck") with no accNumber returns "403".
        /// </summary>
        public static string getChartOfAccountNumber(string fullLedgerAccName, string accountDepartment, string accNumber="")
        {
            string accNumberToRet = null;
            // The != "" guard matters because "".All(char.IsDigit) is true. A null accNumber
            // passes that guard and then throws inside All. A value such as "12a" falls through to
            // the lookups.
            if (accNumber != "" && accNumber.All(char.IsDigit))
            {
                accNumberToRet = accNumber;
            }
            else
            {
                if (chartDictionary().TryGetValue(fullLedgerAccName, out string chartOfAccDefaultNumber))
                {
                    accNumberToRet = chartOfAccDefaultNumber;
                }
                else
                {
                    try
                    {
                       ELNEBEX.DataAccess.getData.get_listItems();
                        // The rows are filtered from master_ListItems, read after the
                        // get_listItems call. Description must contain the department, and
                        // ListItem must end with the ledger name, because the LIKE pattern has no
                        // trailing %.
                        DataTable chartOfAccListTable = (new DataView(master_ListItems, "Category = 'ChartOfAccounts' AND " +
                            "Description LIKE '%" + accountDepartment + "%' AND ListItem LIKE '%" + fullLedgerAccName + "'", ""
                            , DataViewRowState.CurrentRows)).ToTable();
                        if (chartOfAccListTable.Rows.Count > 0)
                        {
                            // Only the first matching row is used. Its ListItem must have more
                            // than two space-separated parts with an all-digit first part, so "405
                            // Truck Repairs" gives "405".
                            string[] chartOfAccStrings = chartOfAccListTable.Rows[0]["ListItem"].ToString().Split(' ');
                            if (chartOfAccStrings.Length > 2)
                            {
                                if (chartOfAccStrings[0].Trim().All(char.IsDigit))
                                {
                                    accNumberToRet = chartOfAccStrings[0].Trim();
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return accNumberToRet;
        }
        public static DataTable GetMaster_AllLoadNumbersOnly()
        {
            // Refreshes the master_AllLoadNumbersOnly cache with every load number for the current
            // carrier and returns that same table.
            master_AllLoadNumbersOnly = DapperAccess.dt_getMySQL("SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = '" + carrier.MC + "'");
            return master_AllLoadNumbersOnly;
        }
        public static bool DoesLoadExist(string LoadNumber)
        {
            bool loadAlreadyExists = false;
            List<string> loadNumbers = null;
            try
            {
                // The query uses Dapper parameters. Any exception leaves loadNumbers null, so
                // false means either "not found" or "query failed".
                loadNumbers = DapperAccess.getDataSimpleMySQL<string, object>("SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadNumber = @LoadNumber", new { MC_Number = carrier.MC, LoadNumber = LoadNumber });
            }
            catch
            {
            }

            if (loadNumbers != null)
            {
                if (loadNumbers.Count > 0)
                {
                    loadAlreadyExists = true;
                }

            }
            return loadAlreadyExists;
        }

        /// <summary>
        /// Reloads the eight getDataInputs tables, then the load numbers, factoring companies,
        /// banks, staff and driver and truck lists, in that order. master_Loads, master_LoadsAll
        /// and master_LoadDocuments are not refreshed here.
        /// </summary>
        public static void get_all_master_tables_updated()
        {
            master_Drivers = new getData.getDataInputs("Drivers").OutPutTable;
            master_Dispatchers = new getData.getDataInputs("Dispatchers").OutPutTable;
            master_Owners = new getData.getDataInputs("Owners").OutPutTable;
            master_Trucks = new getData.getDataInputs("Trucks").OutPutTable;
            master_Trailers = new getData.getDataInputs("Trailers").OutPutTable;
            master_ListItems = new getData.getDataInputs("ListItems").OutPutTable;
            master_Brokers = new getData.getDataInputs("Brokers").OutPutTable;
            master_Notes = new getData.getDataInputs("Notes").OutPutTable;
            GetMaster_AllLoadNumbersOnly();
            get_factoringCompany();
            get_Banks();
            // Unlike the other steps, this one shows a CONNECTION ERROR message box if its query
            // fails.
            Get_Staff_List();
            get_driver_and_truck_lists();

        }
        /// <summary>
        /// Each of the following single-table methods replaces just one master cache, so a screen
        /// can refresh its own data without a full reload.
        /// </summary>
        public static void get_drivers()
        {
            master_Drivers = new getData.getDataInputs("Drivers").OutPutTable;
        }
        public static void get_dispatchers()
        {
            master_Dispatchers = new getData.getDataInputs("Dispatchers").OutPutTable;
        }
        public static void get_owners()
        {
            master_Owners = new getData.getDataInputs("Owners").OutPutTable;
        }
        public static void get_trucks()
        {
            master_Trucks = new getData.getDataInputs("Trucks").OutPutTable;
        }
        public static void get_trailers()
        {
            master_Trailers = new getData.getDataInputs("Trailers").OutPutTable;
        }
        public static void get_listItems()
        {
            master_ListItems = new getData.getDataInputs("ListItems").OutPutTable;
        }
        public static void get_brokers()
        {
            master_Brokers = new getData.getDataInputs("Brokers").OutPutTable;
        }
        public static void get_loads()
        {
            master_Loads = new getData.getDataInputs("Loads").OutPutTable;
        }
        public static void get_loads_all()
        {
            master_LoadsAll = new getData.getDataInputs("Loads_All").OutPutTable;
        }
        public static void get_loadDocuments()
        {
            master_LoadDocuments = new getData.getDataInputs("Load_Documents").OutPutTable;
        }
        public static void get_zip_code_data_all()
        {
            // Reading dt_zip_data already runs the query and sets master_ZipCodeAndCities, so this
            // assignment stores the same table a second time.
            master_ZipCodeAndCities = dt_zip_data;
        }
        public static void get_driver_and_truck_lists()
        {
            // These replace both typed lists with rows for carrier.MC, unlike Get_Drivers_List,
            // which keeps the old list when the result is empty.
            master_DriverList = DapperAccess.getDataSimpleMySQL<ELNEBEX.BusinessLogic.classes.Drivers, object>("SELECT * FROM tblDrivers WHERE MC_Number = @MC_Number", new { MC_Number = carrier.MC });
            master_TruckList = DapperAccess.getDataSimpleMySQL<ELNEBEX.BusinessLogic.classes.Trucks, object>("SELECT * FROM tblTrucks WHERE TrMC = @MC_Number", new { MC_Number = carrier.MC });
        }

        public static List<ELNEBEX.BusinessLogic.classes.Drivers> Get_Drivers_List(string MC = "")
        {
            var query = "SELECT * FROM tblDrivers WHERE MC_Number = @MC_Number";
            // The connection is disposed when the using block ends. A failed Open is swallowed,
            // and the failure then surfaces from the query and is shown through errorConnecting.
            using (IDbConnection sqlConn = new MySqlConnection(ConnectionString))
            {
                List<ELNEBEX.BusinessLogic.classes.Drivers> drivers = new List<ELNEBEX.BusinessLogic.classes.Drivers>();

                if (sqlConn.State == ConnectionState.Closed)
                {
                    try
                    {
                        sqlConn.Open();
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // The query is filtered by carrier.MC, not by the MC argument.
                    drivers = sqlConn.Query<ELNEBEX.BusinessLogic.classes.Drivers>(query, new { MC_Number = carrier.MC }).ToList();
                }
                catch (Exception ex)
                {
                    errorConnecting(ex.Message);
                }
                // The cache is replaced only by a non-empty result, so a failed or empty query
                // keeps the previous master_DriverList while the empty list is returned.
                if (drivers.Count > 0)
                {
                    master_DriverList = drivers; 
                }
                return drivers;
            }
        }
        public static List<ELNEBEX.BusinessLogic.classes.Staff> Get_Staff_List(string MC = "")
        {
            var query = "SELECT * FROM tblStaff WHERE MC_Number = @MC_Number";
            // Follows the same open, query and cache steps as Get_Drivers_List.
            using (IDbConnection sqlConn = new MySqlConnection(ConnectionString))
            {
                List<ELNEBEX.BusinessLogic.classes.Staff> staffs = new List<ELNEBEX.BusinessLogic.classes.Staff>();

                if (sqlConn.State == ConnectionState.Closed)
                {
                    try
                    {
                        sqlConn.Open();
                    }
                    catch
                    {
                    }
                }

                try
                {
                    staffs = sqlConn.Query<ELNEBEX.BusinessLogic.classes.Staff>(query, new { MC_Number = carrier.MC }).ToList();
                }
                catch (Exception ex)
                {
                    errorConnecting(ex.Message);
                }
                if (staffs.Count > 0)
                {
                    // Staff rows are cached in master_DispatcherList, and only when the result is
                    // not empty.
                    master_DispatcherList = staffs;
                }
                return staffs;
            }
        }
        /// <summary>
        /// Every read of this property runs a full query of tblZipCodeAndCities and overwrites
        /// master_ZipCodeAndCities. Both branches of the file check load the table the same way.
        /// </summary>
        public static DataTable dt_zip_data
        {
            get
            {
                string path = "C:/ManageTrucksRight/US_States_New.txt";
                DataTable dt = new DataTable();
                string[] lines = new string[0];
                if (File.Exists(path))
                {

                    
                    dt = getData.get_dt("SELECT * FROM tblZipCodeAndCities");
                    master_ZipCodeAndCities = dt;
                }
                else
                {

                    dt = getData.get_dt("SELECT * FROM tblZipCodeAndCities");
                    master_ZipCodeAndCities = dt;
                }

                return dt;
            }
        }
        public static List<GET_UNIT_COUNT> getUnitCount(string MC, string YearMonth)
        {
            List<GET_UNIT_COUNT> unitCount = new List<GET_UNIT_COUNT>();
            // Lists drivers and trucks whose MonthsActive text contains YearMonth. The UNION
            // removes identical rows. A null YearMonth is sent as "", and LIKE '%%' then matches
            // every non-null MonthsActive.
            string getCount = "SELECT CONCAT_WS(' - ',DriverNumber,FullName) AS UnitName,'Driver' AS Dept,@YearMonth AS YearAndMonth " +
                " FROM tblDrivers WHERE MonthsActive LIKE CONCAT('%',@YearMonth,'%') " +
                " AND MC_Number = @MC_Number UNION SELECT CONCAT_WS(' - ', TrNumber," +
                "CONCAT_WS(' ',TrYear,TrMake,TrModel,TrVIN)),'Truck',@YearMonth FROM tblTrucks WHERE MonthsActive LIKE CONCAT('%',@YearMonth,'%') AND TrMC = @MC_Number";
            try
            {
                // Any failure returns the empty list created above, so the caller cannot tell "no
                // units" from "query failed".
                unitCount = DapperAccess.getDataSimpleMySQL<GET_UNIT_COUNT, object>(getCount, new { MC_Number = MC, YearMonth = YearMonth ?? "" });
            }
            catch
            {
            }

            return unitCount;
        }


        public static string readyToInvoice
        {
            get
            {
                // The outer IFNULL turns the SUM over no rows into 0, and each inner IFNULL keeps
                // one null charge from nulling the whole total. For example, amount 1000,
                // detention 50 and a null lumper add up to 1050.
                return "SELECT IFNULL(SUM(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadLumper,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount FROM tblLoads1  " + readyToInvoiceWhereStr;
            }
        }
        public static string readyToFactor
        {
            get
            {
                // Totals invoice amounts, not load charges, because these loads are already
                // invoiced. It pairs with readyToFactorWhereStr.
                return "SELECT IFNULL(SUM(IFNULL(LoadInvoiceAmount,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount FROM tblLoads1  " + readyToFactorWhereStr;
            }
        }
       

        public static string bolPending
        {
            get
            {
                // Uses the same charge total as readyToInvoice, restricted to loads still missing
                // a BOL.
                return "SELECT IFNULL(SUM(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadLumper,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount FROM tblLoads1  " + bolPendingWhereStr;
            }
        }
        public static string confirmationPending
        {
            get
            {
                // Uses the same charge total, restricted to loads still missing a rate
                // confirmation.
                return "SELECT IFNULL(SUM(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadLumper,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount FROM tblLoads1  " + confirmationPendingWhereStr;
            }
        }

        public static string invoiceAge
        {
            get
            {
                // Returns one row per invoice age in days for invoices with no broker receipt
                // date. A receipt date shorter than 4 characters counts as not received. For
                // example, all unpaid invoices dated 30 days ago are summed into one row with
                // DaysInvoice 30.
                return "SELECT SUM(IFNULL(LoadInvoiceAmount,0)) AS FactoredAmount,COUNT(LoadNumber) AS FactoredCount," +
                        "DATEDIFF(CURDATE(),LoadInvoiceDate) AS DaysInvoice FROM tblLoads1 " +
                        " WHERE LoadThisCo = '" + carrier.MC + "' AND LoadInvoiceDate > '2020-01-01'" +
                       " AND (LENGTH(LoadBrokerAmountReceiptDate) < 4 OR LoadBrokerAmountReceiptDate IS NULL) AND " +
                        "LoadDate > '2020-01-01' AND LoadInvoiceAmount > 0 " +
                        "GROUP BY DATEDIFF(CURDATE(), LoadInvoiceDate)";
            }
        }
        public static string readyToInvoiceWhereStr
        {
            get
            {

                // Fully scoped loads with a confirmation, a BOL, no invoice yet, and a real
                // driver, truck and dispatcher (not null and not 'UNASSIGNED').
                return " WHERE LoadThisCo = '" + carrier.MC //company id
                    + "' AND (NOT(doNotInvoice) = 'Yes' OR doNotInvoice IS NULL) " //do not invoice not checked
                    + "AND Cancelled IS NULL " //not cancelled
                    + "AND LoadInvoiceAmount = 0" //Zero invoice
                    + " AND RateConfirmation = 'Confirmation'" //Confirmation Completed
                    + " AND BOL = 'BOL'" //BOL completed
                    + " AND LoadDriver1 IS NOT NULL AND LoadDispatcher IS NOT NULL"
                    + " AND LoadTruck IS NOT NULL AND NOT(LoadDriver1) = 'UNASSIGNED' AND NOT(LoadTruck) = 'UNASSIGNED' AND NOT(LoadDispatcher) = 'UNASSIGNED'" +
                    " AND LoadDate > '2020-01-01'";
            }
        }
        public static string readyToFactorWhereStr
        {
            get
            {

                // Loads that are invoiced but not yet factored, that have a confirmation and a
                // BOL, and whose doNotFactor flag is not set.
                return " WHERE LoadThisCo = '" + carrier.MC + "' " +
                    "AND (NOT(doNotFactor) = 'Yes' OR doNotFactor IS NULL) " +
                    "AND Cancelled IS NULL AND NOT(LoadInvoiceAmount) = 0 " +
                    "AND LoadFactoredAmount = 0 AND RateConfirmation = 'Confirmation' " +
                    "AND BOL = 'BOL' AND LoadDate > '2020-01-01'";
            }
        }
        public static string readyToDirectBillWhereStr
        {
            get
            {

                // Loads marked doNotFactor = 'Yes' that are invoiced but have no
                // DirectBillingDate, the direct-billing counterpart of readyToFactorWhereStr.
                return " WHERE LoadThisCo = '" + carrier.MC + "' AND doNotFactor = 'Yes' " +
                        "AND Cancelled IS NULL AND LoadInvoiceAmount > 0 AND DirectBillingDate IS NULL " +
                        "AND LoadFactoredAmount = 0 AND RateConfirmation = 'Confirmation' " +
                        "AND BOL = 'BOL' AND LoadDate > '2020-01-01'";

            }
        }
        public static string bolPendingWhereStr
        {
            get
            {

                // The last stop's date and time are combined into one DATETIME and compared with
                // the local PC clock, not the server's. Only loads whose last stop has already
                // passed while the BOL is still missing are counted.
                return " WHERE LoadThisCo = '" + carrier.MC + "' AND Cancelled IS NULL AND " +
                        "(NOT(BOL) = 'BOL' OR BOL IS NULL) " +
                        "AND CONVERT(CONCAT_WS(' ',CONVERT(DATE(LoadLastStopDate), CHAR),CONVERT(TIME(LoadLastStopTime), CHAR)) , DATETIME) < '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                        " AND LoadDate > '2020-01-01'";
            }
        }
        public static string confirmationPendingWhereStr
        {
            get
            {

                return " WHERE LoadThisCo = '" + carrier.MC + "' AND Cancelled IS NULL" +
                    " AND (NOT(RateConfirmation) = 'Confirmation' OR RateConfirmation IS NULL) AND LoadDate > '2020-01-01'";
            }
        }
        public static string masterSelectLoad
        {
            get
            {
                // A select-list fragment that starts with "*," and follows SELECT. When
                // LoadLastDelivery is null, shorter than 5 characters or lacks a comma,
                // LoadLastStop falls back to the highest-numbered non-null stop. For example, with
                // only Stop1 and Stop2 filled it yields Stop2.
                return "*, " +
                    "CASE WHEN LoadLastDelivery IS NULL OR LENGTH(LoadLastDelivery) < 5 OR NOT(LoadLastDelivery) LIKE '%,%' THEN " +
                    "COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) " +
                    "ELSE LoadLastDelivery END AS LoadLastStop," +
                    "CASE WHEN LoadLastDelivery IS NULL OR NOT(LoadLastDelivery) LIKE '%,%' THEN " +
                    "COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) " +
                     "ELSE LoadLastDelivery END AS LoadLastStopAddress," +
                     "CONCAT_WS(' ', CONCAT(DATE(LoadDate),''),LoadTime) AS LoadDateTime," +
                     "CONCAT(CONCAT(DATE(LoadLastStopDate),''),' ',LoadLastStopTime) AS LoadLastStopDateTime," +
                     "CURRENT_TIMESTAMP() AS NowTime";
            }
        }
        public static string masterSelectDocumentMetadata
        {
            get
            {
                // Doc_BLOB is returned as a binary-typed NULL, so the column keeps its name and
                // type while the file contents are not transferred.
                return "Doc_ID,Doc_Name,Doc_Size,CAST(NULL AS BINARY) AS Doc_BLOB,Doc_Date," +
                    "LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3," +
                    "DocKey,dateSubmitted,System_Time,Doc_Expiry_Date,Doc_Url";
            }
        }
        public static string masterStats_This_Month
        {
            get
            {
                // Rows are (Number, Dept) pairs from six UNIONed selects. The column name Number
                // comes from the first select, and UNION drops duplicate pairs. The month and year
                // come from the local DateTime.Today. The "Today" rows cover loads that have
                // started and whose last stop is today or later.
                return "SELECT TrNumber AS Number,'Truck' AS Dept FROM tblTrucks WHERE TrMC = '"
                        + carrier.MC + "' AND (TrEndDate IS NULL OR LENGTH(TrEndDate) < 4) UNION SELECT DriverNumber,'Driver' FROM tblDrivers WHERE MC_Number = '"
                        + carrier.MC + "' AND (EndDate IS NULL OR LENGTH(EndDate) < 4) UNION SELECT DISTINCT LoadDriver1,'Driver Had Load' AS Dept FROM tblLoads1 WHERE LoadThisCo = '"
                        + carrier.MC + "' AND MONTH(LoadDate) = " + DateTime.Today.Month + " AND YEAR(LoadDate) = " + DateTime.Today.Year + " AND(LoadDriver1 IS NOT NULL OR LENGTH(LoadDriver1) > 1) UNION SELECT DISTINCT LoadDriver2,'Driver Had Load' AS Dept FROM tblLoads1 WHERE LoadThisCo = '"
                        + carrier.MC + "' AND MONTH(LoadDate) = " + DateTime.Today.Month + " AND YEAR(LoadDate) = " + DateTime.Today.Year + " AND (LoadDriver2 IS NOT NULL OR LENGTH(LoadDriver2) > 1) UNION SELECT DISTINCT LoadTruck,'Truck Had Load' AS Dept FROM tblLoads1 WHERE LoadThisCo = '"
                        + carrier.MC + "' AND MONTH(LoadDate) = " + DateTime.Today.Month + " AND YEAR(LoadDate) = " + DateTime.Today.Year + " AND LoadDriver1 IS NOT NULL AND LoadTruck IS NOT NULL UNION SELECT DISTINCT LoadDriver1,'Driver Had Load Today' AS Dept FROM tblLoads1 WHERE LoadThisCo = '"
                        + carrier.MC + "' AND LoadLastStopDate >= CURDATE() AND LoadDate <= CURDATE() AND(LoadDriver1 IS NOT NULL OR LENGTH(LoadDriver1) > 1) UNION SELECT DISTINCT LoadDriver2,'Driver Had Load Today' AS Dept FROM tblLoads1 WHERE LoadThisCo = '"
                        + carrier.MC + "' AND LoadLastStopDate >= CURDATE() AND LoadDate <= CURDATE() AND(LoadDriver2 IS NOT NULL OR LENGTH(LoadDriver2) > 1)";
            }
        }

        public static string factorDataGetSQL
        {
            get
            {
                // Returns the carrier's loads dated within current_period_starts_on to
                // current_period_ends_on, which are inserted as quoted literals, newest first.
                // NotesSource is a constant '0' on every row, and LoadNumber is qualified with
                // tblLoads1.
                return "SELECT LoadID,tblLoads1.LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount" +
                    ",LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountFee,LoadFactoredAmountReceipt," +
                    "LoadFactoredAmountReceiptDate,LoadBroker,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate," +
                    "LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,LoadFactoringStatementAddress," +
                    "DirectBillingStatementAddress,DirectBillingAmount,DirectBillingDate" +
                    ",'0' AS NotesSource" +
                    " FROM tblLoads1 WHERE LoadThisCo = '" + carrier.MC +
                    "' AND Cancelled IS NULL AND LoadDate BETWEEN '" + current_period_starts_on + "' AND '" + current_period_ends_on + "' ORDER BY LoadDate DESC,LoadTime DESC";
            }
        }
    }
}
