/*
 * Builds the messages for the form's scrolling display from the driver and truck tables and from
 * ELD data. LoadData loads the master tables through Helper only when they are missing or empty.
 * It treats rows with a blank end date as active and turns license, medical card and plate
 * expirations due within 30 days into orange or red alerts. It then awaits a GoMotive logbook
 * analysis run on a thread-pool task and adds fleet count comparisons, connection, speed and
 * pairing entries, and logbook findings. The sections are joined in a fixed order,
 * CheckFleetStateLicenses is called, and the result replaces MessagesToScroll.
 */
using Newtonsoft.Json;
using Syncfusion.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every entry is collected in local lists, and MessagesToScroll is assigned only at the
        /// very end, so the form's field never holds a partly built list from this method.
        /// </summary>
        private async Task LoadData()
        {
            List<ScrollMessages> MessagesToScroll_ = new List<ScrollMessages>();

            List<ScrollMessages> TrucksDrivers = new List<ScrollMessages>();
            List<ScrollMessages> MessagesMotive = new List<ScrollMessages>();
            List<ScrollMessages> LogBookDiagnostics = new List<ScrollMessages>();

            // Each table is fetched only when it is null or has no rows, so tables Helper already
            // loaded are reused on later calls.
            if (Helper.master_Trucks == null || Helper.master_Trucks.Rows.Count < 1)
                Helper.get_trucks();
            if (Helper.master_Drivers == null || Helper.master_Drivers.Rows.Count < 1)
                Helper.get_drivers();

            // These are references to Helper's DataTables, not copies, so the FullName cleanup
            // below also rewrites Helper.master_Drivers.
            MASTER_DRIVERS = Helper.master_Drivers;
            MASTER_TRUCKS = Helper.master_Trucks;

            // Any run of two or more whitespace characters in FullName becomes one space, e.g. two
            // spaces or a tab plus a space between names. This runs before any driver message text
            // is built.
            MASTER_DRIVERS.AsEnumerable().ForEach(a => a["FullName"] = System.Text.RegularExpressions.Regex.Replace(a["FullName"].ToString(), @"[\s]{2,}", " "));

            List<string> ActiveDriverNumbers = MASTER_DRIVERS.AsEnumerable().Select(row => new { row, Active = string.IsNullOrWhiteSpace(row["EndDate"].ToString()) }).Where(a => a.Active).Select(a => a.row["DriverNumber"].ToString()).ToList();
            // A driver or truck is active when its end-date column is blank or whitespace.
            // DriversMessage and TrucksMessage feed only the counts in the summary entries below.
            var Drivers = MASTER_DRIVERS.AsEnumerable().Select(row => new { row, Active = string.IsNullOrWhiteSpace(row["EndDate"].ToString()) }).Where(a => a.Active);
            var DriversMessage = Drivers.Select(a => new ScrollMessages() { Message = $"ELNEBEX Driver #{a.row["DriverNumber"].ToString()} - {a.row["FullName"].ToString().ToUpper()}", Caption = "Active Drivers", Back_Color = Color.LightSkyBlue, Fore_Color = Color.Black }).ToList();
            var Trucks = MASTER_TRUCKS.AsEnumerable().Select(row => new { row, Active = string.IsNullOrWhiteSpace(row["TrEndDate"].ToString()) }).Where(a => a.Active);
            var TrucksMessage = Trucks.Select(a => new ScrollMessages() { Message = $"ELNEBEX Truck #{a.row["TrNumber"].ToString()} - {a.row["TrYear"].ToString() + " " + a.row["TrMake"].ToString().ToUpper() + " " + a.row["TrModel"].ToString().ToUpper()}", Caption = "Active Trucks", Back_Color = Color.LightSkyBlue, Fore_Color = Color.Black }).ToList();

            // An unparsable ExpDate becomes DateTime.MinValue, which always passes the 31-day
            // filter and reads "Missing Expiration Date" because it falls before 1900. Worked
            // cases: due in 10 days gives Days 10, Orange on Black and "Expiring". Due today fails
            // Today < DATE, so it is Red but still worded "Expiring". Already past is Red and
            // "Expired". Due in exactly 31 days is dropped by the Where filter.
            List<ScrollMessages> messages = MASTER_DRIVERS.AsEnumerable().Select(row => new { row, DATE = DateTime.TryParse(row["ExpDate"].ToString(), out DateTime date) ? date : DateTime.MinValue }).Select(a => new { a, Active = string.IsNullOrWhiteSpace(a.row["EndDate"].ToString()) })
                        .Where(a => a.Active).Select(a => new { a, IsDateWithin30Days = DateTime.Today < a.a.DATE && a.a.DATE.Subtract(DateTime.Today).Days < 31 })
                        .Select(a => new { a, IsExpired = DateTime.Today > a.a.a.DATE })
                        .Where(a => a.a.a.a.DATE < DateTime.Today.AddDays(31))
                        .Select(a => new ScrollMessages()
                        {
                            Message = $@"#{a.a.a.a.row["DriverNumber"].ToString()} - {a.a.a.a.row["FullName"].ToString().ToUpper()}{(a.a.a.a.DATE < new DateTime(1900, 1, 1) ? " - License Is Missing Expiration Date" : $" - License Expir{(a.a.a.a.DATE < DateTime.Today ? "ed" : "ing")} On {a.a.a.a.DATE.ToString("MM/dd/yyyy")}")}",
                            Back_Color = a.a.IsDateWithin30Days ? Color.Orange : Color.Red,
                            Fore_Color = a.a.IsDateWithin30Days ? Color.Black : Color.White
                        }).ToList();
            // Applies the same filter, colors and wording as the license query to
            // MedicalCardExpDate, for active drivers only.
            List<ScrollMessages> messagesMed = MASTER_DRIVERS.AsEnumerable().Select(row => new { row, DATE = DateTime.TryParse(row["ExpDate"].ToString(), out DateTime date) ? date : DateTime.MinValue }).Select(a => new { a, Active = string.IsNullOrWhiteSpace(a.row["EndDate"].ToString()) })
                        .Where(a => a.Active).Select(a => new { a, MedicalDATE = DateTime.TryParse(a.a.row["MedicalCardExpDate"].ToString(), out DateTime dt) ? dt : DateTime.MinValue })
                        .Select(a => new { a, IsDateWithin30Days = DateTime.Today < a.MedicalDATE && a.MedicalDATE.Subtract(DateTime.Today).Days < 31 })
                        .Select(a => new { a, IsExpired = DateTime.Today > a.a.MedicalDATE })
                        .Where(a => a.a.a.MedicalDATE < DateTime.Today.AddDays(31))
                        .Select(a => new ScrollMessages()
                        {
                            Message = $@"#{a.a.a.a.a.row["DriverNumber"].ToString()} - {a.a.a.a.a.row["FullName"].ToString().ToUpper()}{(a.a.a.MedicalDATE < new DateTime(1900, 1, 1) ? " - Medical Card Is Missing Expiration Date" : $" - Medical Card Expir{(a.a.a.MedicalDATE < DateTime.Today ? "ed" : "ing")} On {a.a.a.MedicalDATE.ToString("MM/dd/yyyy")}")}",
                            Back_Color = a.a.IsDateWithin30Days ? Color.Orange : Color.Red,
                            Fore_Color = a.a.IsDateWithin30Days ? Color.Black : Color.White
                        }).ToList();
            // Applies the same expiration rules to plates, using TrExpDate and TrEndDate from the
            // trucks table. The message shows truck number, year, make and model.
            List<ScrollMessages> messagesPlates = MASTER_TRUCKS.AsEnumerable().Select(row => new { row, DATE = DateTime.TryParse(row["TrExpDate"].ToString(), out DateTime date) ? date : DateTime.MinValue }).Select(a => new { a, Active = string.IsNullOrWhiteSpace(a.row["TrEndDate"].ToString()) })
                        .Where(a => a.Active).Select(a => new { a, IsDateWithin30Days = DateTime.Today < a.a.DATE && a.a.DATE.Subtract(DateTime.Today).Days < 31 })
                        .Select(a => new { a, IsExpired = DateTime.Today > a.a.a.DATE })
                        .Where(a => a.a.a.a.DATE < DateTime.Today.AddDays(31))
                        .Select(a => new ScrollMessages()
                        {
                            Message = $@"#{a.a.a.a.row["TrNumber"].ToString()} - {a.a.a.a.row["TrYear"].ToString().ToUpper()} {a.a.a.a.row["TrMake"].ToString().ToUpper()} {a.a.a.a.row["TrModel"].ToString().ToUpper()}{(a.a.a.a.DATE < new DateTime(1900, 1, 1) ? " - Plate Is Missing Expiration Date" : $" - Plate Expir{(a.a.a.a.DATE < DateTime.Today ? "ed" : "ing")} On {a.a.a.a.DATE.ToString("MM/dd/yyyy")}")}",
                            Back_Color = a.a.IsDateWithin30Days ? Color.Orange : Color.Red,
                            Fore_Color = a.a.IsDateWithin30Days ? Color.Black : Color.White
                        }).ToList();
            TrucksDrivers.AddRange(messages);
            TrucksDrivers.AddRange(messagesMed);
            TrucksDrivers.AddRange(messagesPlates);

            // None of the three expiration lists assigns Caption, so the order comes from Message.
            // Because Message starts with "#" and the number, numbers sort as text: "#10" comes
            // before "#2".
            TrucksDrivers = TrucksDrivers.OrderBy(a => a.Caption).ThenBy(a => a.Message).ToList();

            // AnalyzeLogBooks covers only today, as both the start and end date, and runs on the
            // thread pool. Awaiting it keeps the caller from blocking while it runs.
            var tasksGoMotive = Task.Run(() => GoMotive.AnalyzeLogBooks(Helper.carrier.Item1, Helper.carrier.Item3, DateTime.Today, DateTime.Today));

            // Any of the five results may be null. Each block below checks only the lists it uses.
            var (LogAnalyses, Strings, LAST_DETECTEDList, Drivers_Get, Trucks_Get) = await tasksGoMotive;

            // The ELD counts appear only when the logbook analysis returned entries. If
            // Drivers_Get, Trucks_Get or their lists are null, the count expression is null and
            // prints as nothing after the colon.
            if (LogAnalyses != null && LogAnalyses.Count > 0)
            {
                // Only users with role "driver" and status "active" are counted, so this number is
                // comparable with the ELNEBEX active-driver count.
                MessagesToScroll_.Add(new ScrollMessages()
                {
                    Message = $"ELNEBEX Active Drivers: {DriversMessage.Count}  |  ELD Active Drivers: {Drivers_Get?.users?.Where(a => a?.user?.role == "driver" && a?.user?.status == "active").Count()}",
                    Caption = "ELNEBEX Active",
                    Back_Color = Color.LightSkyBlue,
                    Fore_Color = Color.Black
                });
                // Vehicles are counted only when their status is "active", to match the ELNEBEX
                // active-truck count.
                MessagesToScroll_.Add(new ScrollMessages()
                {
                    Message = $"ELNEBEX Active Trucks: {TrucksMessage.Count}  |  ELD Active Trucks: {Trucks_Get?.vehicles?.Where(a => a?.vehicle?.status == "active").Count()}",
                    Caption = "ELNEBEX Active",
                    Back_Color = Color.LightSkyBlue,
                    Fore_Color = Color.Black
                });
            }
            else
            {
                // With no logbook analyses, only the ELNEBEX counts are shown, with the same
                // caption and colors.
                MessagesToScroll_.Add(new ScrollMessages()
                {
                    Message = $"ELNEBEX Active Drivers: {DriversMessage.Count}",
                    Caption = "ELNEBEX Active",
                    Back_Color = Color.LightSkyBlue,
                    Fore_Color = Color.Black
                });
                MessagesToScroll_.Add(new ScrollMessages()
                {
                    Message = $"ELNEBEX Active Trucks: {TrucksMessage.Count}",
                    Caption = "ELNEBEX Active",
                    Back_Color = Color.LightSkyBlue,
                    Fore_Color = Color.Black
                });
            }

            // Entries are split by IsDriverConnected, so the two summary counts always add up to
            // the total shown in the caption.
            if (LAST_DETECTEDList != null && LAST_DETECTEDList.Count > 0)
            {
                var stillConnected = LAST_DETECTEDList.Where(a => a.IsDriverConnected).ToList();
                var notConnected = LAST_DETECTEDList.Where(a => !a.IsDriverConnected).ToList();
                // The verb follows the count: 1 gives "1 driver is", while 0 or 3 give "0 drivers
                // are" or "3 drivers are".
                MessagesMotive.Add(new ScrollMessages()
                {
                    Message = $"{stillConnected.Count} driver{(stillConnected.Count == 1 ? " is" : "s are")} connected to ELD",
                    Caption = $"ELD Connection Stats: {LAST_DETECTEDList.Count} Active",
                    Back_Color = Color.LightGreen,
                    Fore_Color = Color.Black
                });
                MessagesMotive.Add(new ScrollMessages()
                {
                    Message = $"{notConnected.Count} driver{(notConnected.Count == 1 ? " is" : "s are")} NOT connected to ELD",
                    Caption = $"ELD Connection Stats: {LAST_DETECTEDList.Count} Active",
                    Back_Color = Color.DarkRed,
                    Fore_Color = Color.White
                });

                // Disconnected drivers are listed before connected ones so they appear first in
                // the scroll.
                MessagesMotive.AddRange(notConnected.Select(a => new ScrollMessages()
                { 
                    Message = a.MessageLocation, 
                    Caption = $"ELD Disconnected: {notConnected.Count}", 
                    Back_Color = Color.Red,
                    Fore_Color = Color.White
                }).ToList());

                MessagesMotive.AddRange(stillConnected.Select(a => new ScrollMessages()
                { 
                    Message = a.MessageLocation, 
                    Caption = $"ELD Connected: {stillConnected.Count}", 
                    Back_Color = Color.LightGreen, 
                    Fore_Color = Color.Black
                }).ToList());

                // Only connected drivers with a nonzero speed are listed. Speeds above 70 are red
                // on white; exactly 70 stays light blue.
                var truckSpeed = stillConnected.Where(a => a.Speed != 0.0).Select(a => new ScrollMessages() 
                { 
                    Message = $"Speed: {a.Speed}  | Duty Status: {a.Duty_Status}  |  Driver: {a.Driver}  Truck: {a.TruckNumber}",
                    Caption = "Speed",
                    Back_Color = a.Speed > 70.0 ? Color.Red : Color.LightSkyBlue,
                    Fore_Color = a.Speed > 70.0 ? Color.White : Color.Black,
                }).ToList();
                // The caption is set after ToList because the total is known only once every entry
                // exists. Three moving trucks each get "Speed: 3".
                truckSpeed.ForEach(a => a.Caption = $"Speed: {truckSpeed.Count}");

                MessagesMotive.AddRange(truckSpeed);

                // Entries whose TruckID is the empty string are left out. A blank TruckNumber is
                // shown as "Not connected to a Driver" in red.
                var truckDriverPairing = stillConnected.Where(a => a.TruckID != "").Select(a => new ScrollMessages()
                {
                    Message = $"Driver: {a.DriverNumber} - {a.Driver.ToUpper()}  | Truck: {(string.IsNullOrWhiteSpace(a.TruckNumber) ? "Not connected to a Driver" : $"{a.TruckNumber} - {a.TruckVIN}")}",
                    Caption = "Driver Truck Pairing",
                    Back_Color = string.IsNullOrWhiteSpace(a.TruckNumber) ? Color.Red : Color.LightSkyBlue,
                    Fore_Color = string.IsNullOrWhiteSpace(a.TruckNumber) ? Color.White : Color.Black
                }).ToList();

                truckDriverPairing.ForEach(a => a.Caption = $"Driver Truck Pairing: {truckDriverPairing.Count}");

                MessagesMotive.AddRange(truckDriverPairing);
            }
            // Any exception while building the logbook messages is discarded, so the rest of the
            // list still loads. All five lists are added only after every one has been built, so a
            // failure leaves LogBookDiagnostics with no entries from this block.
            try
            {
                if (LogAnalyses != null && LogAnalyses.Count > 0)
                {
                    // Each query keeps only analyses whose message of that kind is not blank and
                    // prefixes it with the driver's name in upper case. A null name part throws,
                    // and the catch below discards the whole block.
                    var msgPreTrip = LogAnalyses.Where(a => !string.IsNullOrWhiteSpace(a.PreTripInspectionMessage)).Select(a => new ScrollMessages() { Message = $"{a.LOG.driver_first_name.ToUpper()} {a.LOG.driver_last_name.ToUpper()}: {a.PreTripInspectionMessage}", Back_Color = Color.Yellow, Fore_Color = Color.Black }).ToList();
                    var msgBreak = LogAnalyses.Where(a => !string.IsNullOrWhiteSpace(a.BreakTimeMessage)).Select(a => new ScrollMessages() { Message = $"{a.LOG.driver_first_name.ToUpper()} {a.LOG.driver_last_name.ToUpper()}: {a.BreakTimeMessage}", Back_Color = Color.Yellow, Fore_Color = Color.Black }).ToList();
                    var msgOrigin = LogAnalyses.Where(a => !string.IsNullOrWhiteSpace(a.OriginMessage)).Select(a => new ScrollMessages() { Message = $"{a.LOG.driver_first_name.ToUpper()} {a.LOG.driver_last_name.ToUpper()}: {a.OriginMessage}", Back_Color = Color.Yellow, Fore_Color = Color.Black }).ToList();
                    var msgDestination = LogAnalyses.Where(a => !string.IsNullOrWhiteSpace(a.DestinationMessage)).Select(a => new ScrollMessages() { Message = $"{a.LOG.driver_first_name.ToUpper()} {a.LOG.driver_last_name.ToUpper()}: {a.DestinationMessage}", Back_Color = Color.Yellow, Fore_Color = Color.Black }).ToList();
                    var msgShippingNum = LogAnalyses.Where(a => !string.IsNullOrWhiteSpace(a.ShippingNumberMessage)).Select(a => new ScrollMessages() { Message = $"{a.LOG.driver_first_name.ToUpper()} {a.LOG.driver_last_name.ToUpper()}: {a.ShippingNumberMessage}", Back_Color = Color.Yellow, Fore_Color = Color.Black }).ToList();

                    // As with the speed list, the category count is put into every caption once
                    // the list is complete. Two break findings both read "30 Minute Break: 2".
                    msgPreTrip.ForEach(a => a.Caption = $"Pre-Trip Inspection: {msgPreTrip.Count}");
                    msgBreak.ForEach(a => a.Caption = $"30 Minute Break: {msgBreak.Count}");
                    msgOrigin.ForEach(a => a.Caption = $"Origin: {msgOrigin.Count}");
                    msgDestination.ForEach(a => a.Caption = $"Destination: {msgDestination.Count}");
                    msgShippingNum.ForEach(a => a.Caption = $"Shipping Number: {msgShippingNum.Count}");

                    LogBookDiagnostics.AddRange(msgPreTrip);
                    LogBookDiagnostics.AddRange(msgBreak);
                    LogBookDiagnostics.AddRange(msgOrigin);
                    LogBookDiagnostics.AddRange(msgDestination);
                    LogBookDiagnostics.AddRange(msgShippingNum);
                }
            }
            catch { }
            // Final scroll order is the two summary entries, then the sorted expirations, then ELD
            // status, then the logbook findings.
            MessagesToScroll_.AddRange(TrucksDrivers);
            MessagesToScroll_.AddRange(MessagesMotive);
            MessagesToScroll_.AddRange(LogBookDiagnostics);

            // The date string is the first day of the month that holds the day 30 days back. On
            // the 10th it names the previous month; on the 31st it names the current month.
            CheckFleetStateLicenses(Helper.carrier.Item1, DateTime.Today.AddDays(-30).ToString("yyyy-MM-01"));

            // The assignment replaces the previous list instead of appending, so entries from an
            // earlier load do not linger.
            if (MessagesToScroll_ != null)
                MessagesToScroll = MessagesToScroll_;
        }
    }
}
