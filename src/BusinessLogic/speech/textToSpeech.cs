/*
 * Builds a daily compliance report for the current carrier and reads it aloud through the speech
 * synthesizer. The one-argument constructor speaks any text asynchronously, switching between two
 * named voices on each call through a static counter. The two-argument constructor queries
 * expiring driver and truck items plus one training tip on a background worker, then builds a
 * padded text for a file and a speech text with identifiers spelled digit by digit. It speaks the
 * greeting, notices and tip by constructing the one-argument form, writes the file and opens it.
 * The caller is held in a message-pumping loop until the worker is no longer busy.
 */
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Dapper.SqlMapper;

namespace ELNEBEX.BusinessLogic.speech
{
    public class textToSpeech
    {
        /// <summary>
        /// Each call makes its own synthesizer and returns while speech continues, because
        /// SpeakAsync does not wait. Any exception, including a voice name that is not installed,
        /// is swallowed, and then nothing is spoken.
        /// </summary>
        public textToSpeech(string textToRead)
        {
            // The counter starts at 1, so the first call makes it 2, which is even and picks the
            // first voice. The next call makes it 3, which is odd and picks the other voice.
            whoSpeaks++; // <-- keeps track of who is speaking . . so when one talks again , it changes its voice

            try
            {
                try
                {
                    // A failure while disposing is ignored so that a new synthesizer is still
                    // created below.
                    if (speak_ != null) speak_.Dispose();
                }
                catch { }
                speak_ = new SpeechSynthesizer();
                // SelectVoice throws when no installed voice has that name. The outer catch then
                // skips speaking.
                if (whoSpeaks % 2 == 0) { speak_.SelectVoice("Microsoft Zira Desktop"); }
                else { speak_.SelectVoice("Microsoft David Desktop"); }
                speak_.SpeakAsync(textToRead);
            }
            catch { }
        }

        /// <summary>
        /// Neither string parameter is read; the two-string signature only separates this report
        /// constructor from the speaking one.
        /// </summary>
        public textToSpeech(string reportNow, string reportRightNow)
        {
            {
                string setupFolder = @"C:/TalneVik/SetUp/";
                string reportText = setupFolder + "todaysReport.txt";
                // The folder must exist before File.WriteAllText runs later, or the write would
                // fail.
                if (!Directory.Exists(setupFolder)) Directory.CreateDirectory(setupFolder);

                DataSet dtExpirations = new DataSet();
                DataTable dtFMCSA = new DataTable();

                // A null carrier MC becomes an empty string, and the escaped value is quoted into
                // every query below.
                var carrierMc = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
                // This has no FROM for TrNumber or TrMC and is used only as a subquery inside the
                // tblTrucks queries, whose columns it compares against.
                var getNewestMaintenanceDateSql = "SELECT Date FROM tblTruckMaintenance WHERE Truck_Number = TrNumber AND MC_Number = TrMC ORDER BY Date DESC LIMIT 1";
                // Used with NOT IN below to keep trucks that have no maintenance row for this
                // carrier.
                var getAvailableTrucks_In_tblTrucks = "SELECT DISTINCT Truck_Number FROM tblTruckMaintenance WHERE MC_Number = TrMC";
                // Ten SELECTs separated by semicolons, five on tblDrivers and five on tblTrucks,
                // each giving one result table. Every row has an id column first, then _Date, a
                // constant Title and Days, which is that date minus today, so past dates are
                // negative. Only rows with a null end date count. The first eight take dates up to
                // one month ahead, overdue ones included. The last two take trucks whose newest
                // maintenance, or whose start date when none exists, is over a month old.
                var findExpirations = @"SELECT DriverNumber,FullName,ExpDate AS _Date,'Driver License Expiration Date' AS Title, DATEDIFF(ExpDate, CURDATE()) AS Days FROM tblDrivers WHERE ExpDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND MC_Number = '" + carrierMc + @"' AND EndDate IS NULL ORDER BY ExpDate ASC;"
                                                           + @"SELECT DriverNumber,FullName,MedicalCardExpDate AS _Date,'Medical Card Expiration Date' AS Title, DATEDIFF(MedicalCardExpDate, CURDATE()) AS Days FROM tblDrivers WHERE MedicalCardExpDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND MC_Number = '" + carrierMc + @"' AND EndDate IS NULL ORDER BY MedicalCardExpDate ASC;"
                                                           + @"SELECT DriverNumber,FullName,MVR_ExpDate AS _Date,'MVR Renewal Date' AS Title, DATEDIFF(MVR_ExpDate, CURDATE()) AS Days FROM tblDrivers WHERE MVR_ExpDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND MC_Number = '" + carrierMc + @"' AND EndDate IS NULL ORDER BY MVR_ExpDate ASC;"
                                                           + @"SELECT DriverNumber,FullName,DrugClearingHouseDate AS _Date,'Drug And Alcohol Clearing House Renewal Date' AS Title, DATEDIFF(DrugClearingHouseDate, CURDATE()) AS Days FROM tblDrivers WHERE DrugClearingHouseDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND MC_Number = '" + carrierMc + @"' AND EndDate IS NULL ORDER BY DrugClearingHouseDate ASC;"
                                                           + @"SELECT DriverNumber,FullName,CertificationOfViolationsDate AS _Date,'Certificate Of Violations Renewal Date' AS Title, DATEDIFF(CertificationOfViolationsDate, CURDATE()) AS Days FROM tblDrivers WHERE CertificationOfViolationsDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND MC_Number = '" + carrierMc + @"' AND EndDate IS NULL ORDER BY CertificationOfViolationsDate ASC;"
                                                           + @"SELECT TrNumber,TrMake,TrExpDate AS _Date,'Registration Renewal Date' AS Title, DATEDIFF(TrExpDate, CURDATE()) AS Days FROM tblTrucks WHERE TrExpDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND TrMC = '" + carrierMc + @"' AND TrEndDate IS NULL ORDER BY TrExpDate ASC;"
                                                           + @"SELECT TrNumber,TrMake,TrInspectionDate AS _Date,'Federal Inspection Renewal Date' AS Title, DATEDIFF(TrInspectionDate, CURDATE()) AS Days FROM tblTrucks WHERE TrInspectionDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND TrMC = '" + carrierMc + @"' AND TrEndDate IS NULL ORDER BY TrInspectionDate ASC;"
                                                           + @"SELECT TrNumber,TrMake,TrInspectionStateDate AS _Date,'State Inspection Renewal Date' AS Title, DATEDIFF(TrInspectionStateDate, CURDATE()) AS Days FROM tblTrucks WHERE TrInspectionStateDate BETWEEN '2020-01-01' AND ADDDATE(CURDATE(), INTERVAL 1 MONTH) AND TrMC = '" + carrierMc + @"' AND TrEndDate IS NULL ORDER BY TrInspectionStateDate ASC;"
                                                           + @"SELECT TrNumber,TrMake,(" + getNewestMaintenanceDateSql + @") AS _Date,'Last Maintenance Date Recorded' AS Title, DATEDIFF((" + getNewestMaintenanceDateSql + @"), CURDATE()) AS Days FROM tblTrucks WHERE (" + getNewestMaintenanceDateSql + @") < ADDDATE(CURDATE(), INTERVAL -1 MONTH) AND TrMC = '" + carrierMc + @"' AND TrEndDate IS NULL ORDER BY 3 ASC;"
                                                           + @"SELECT TrNumber,TrMake,TrStartDate AS _Date,'No Maintenance Records On File ' AS Title, DATEDIFF(TrStartDate, CURDATE()) AS Days FROM tblTrucks WHERE TrStartDate < ADDDATE(CURDATE(), INTERVAL -1 MONTH) AND TrMC = '" + carrierMc + @"' AND NOT(TrNumber) IN(" + getAvailableTrucks_In_tblTrucks + ") AND TrEndDate IS NULL ORDER BY 3 ASC;"
                                                           ;


                // Database work runs in DoWork; formatting, speaking and file output run in
                // RunWorkerCompleted once both results are assigned.
                var reportWorker = new BackgroundWorker();
                reportWorker.DoWork += (s, ee) =>
                {
                    // The tables are walked in order below, so report sections follow the order of
                    // the SELECTs.
                    dtExpirations = getData.get_DataSet(findExpirations);

                    dtFMCSA = getData.get_dt("SELECT FMCSA_TrainingID,Regulation,Question,Guidance FROM tblFMCSA_Training");
                };
                reportWorker.RunWorkerCompleted += (s, ee) =>
                {

                    // verbalOut goes to the file and speech_verbalOut is spoken; the two are built
                    // side by side from the same rows.
                    string verbalOut = "TODAY'S NOTICES:  " + DateTime.Now.ToString("yyyy-MM-dd") + "\n";
                    string speech_verbalOut = "Today's Notices:\n\n";

                    foreach (DataTable expirationTable in dtExpirations.Tables)
                    {
                        if (expirationTable.Rows.Count > 0)
                        {
                            // A heading is added only for a non-empty table, taken from the first
                            // row's Title, because every row of one table carries the same
                            // constant Title.
                            verbalOut += " \n-------------------------------------------------------------------------------------------------------------\n" + expirationTable.Rows[0]["Title"].ToString().ToUpper() + "\n";
                        }
                        foreach (var r in expirationTable.AsEnumerable())
                        {
                            // If parsing fails, days stays 0.
                            double days; double.TryParse(r["Days"].ToString(), out days);
                            // The first column's name tells a driver table from a truck table.
                            if (expirationTable.Columns[0].ColumnName == "DriverNumber")
                            {
                                // Relative wording: 0 gives Today, -1 Yesterday, 1 Tomorrow, -5 "5
                                // days ago" and 12 "In 12 days time". The file line ends with the
                                // driver's full name.
                                verbalOut += new spaceFormat(r["Title"].ToString(), 30).RetStringWithSpaces_PostStr + " for Driver Number " + new spaceFormat(r["DriverNumber"].ToString(), 10).RetStringWithSpaces_PostStr + " is " + DateTime.Parse(r["_Date"].ToString()).ToString("yyyy-MM-dd") + " ; " + new spaceFormat(days == 0 ? " Today."
                                    : days == -1 ? " Yesterday." : days == 1 ? " Tomorrow." : days < 0 ? $" {-1 * days} days ago." : $" In {days} days time.", 19).RetStringWithSpaces_PostStr + $" {r["FullName"].ToString()}\n";

                                // The spoken line spells the driver number digit by digit and
                                // leaves out the name.
                                speech_verbalOut += new spaceFormat(r["Title"].ToString(), 30).RetStringWithSpaces_PostStr + " for Driver Number " + new spaceFormat(speech_formatted_id_number(r["DriverNumber"].ToString()), 10).RetStringWithSpaces_PostStr + " is " + DateTime.Parse(r["_Date"].ToString()).ToString("yyyy-MM-dd") + " ; " + (days == 0 ? " Today."
                                    : days == -1 ? " Yesterday." : days == 1 ? " Tomorrow." : days < 0 ? $" {-1 * days} days ago." : $" In {days} days time.") + $"\n";
                            }
                            else if (expirationTable.Columns[0].ColumnName == "TrNumber")
                            {
                                var ttl = r["Title"].ToString();
                                // For the no-maintenance section, matched case-insensitively on
                                // Title, the wording becomes "since starting on" followed by the
                                // truck's start date.
                                verbalOut += new spaceFormat(ttl, 30).RetStringWithSpaces_PostStr + " for Truck Number " + new spaceFormat(r["TrNumber"].ToString(), 10).RetStringWithSpaces_PostStr + " " + (ttl.ToLower().Contains("no maintenance records on file".ToLower()) ? "since starting on" : "is") + " " + DateTime.Parse(r["_Date"].ToString()).ToString("yyyy-MM-dd") + " ; " + (days == 0 ? " Today."
                                    : days == -1 ? " Yesterday." : days == 1 ? " Tomorrow." : days < 0 ? $" {-1 * days} days ago." : $" In {days} days time.") + $"\n";

                                // Same as the file line, with the truck number spelled digit by
                                // digit for speech.
                                speech_verbalOut += new spaceFormat(ttl, 30).RetStringWithSpaces_PostStr + " for Truck Number " + new spaceFormat(speech_formatted_id_number(r["TrNumber"].ToString()), 10).RetStringWithSpaces_PostStr + " " + (ttl.ToLower().Trim().Contains("no maintenance records on file".ToLower()) ? "since starting on" : "is") + " " + DateTime.Parse(r["_Date"].ToString()).ToString("yyyy-MM-dd") + " ; " + (days == 0 ? " Today."
                                    : days == -1 ? " Yesterday." : days == 1 ? " Tomorrow." : days < 0 ? $" {-1 * days} days ago." : $" In {days} days time.") + $"\n";

                            }
                        }
                    }

                    // Next(0, n) picks an index from 0 to n-1. With no training rows (an empty
                    // table, or a failed query) the report goes out without a tip.
                    var tipText = "";
                    if (dtFMCSA.Rows.Count > 0)
                    {
                        // A new Random is made for each report, so the tip is chosen afresh each
                        // time.
                        var tipIndex = new Random().Next(0, dtFMCSA.Rows.Count);
                        var drFMCSA = dtFMCSA.Rows[tipIndex];

                        string regulations = drFMCSA["Regulation"].ToString();
                        // Turns a numbered label such as "Question 12:" into "Question:" so the
                        // number is not read out; the colon must be present for the match.
                        string questionText = Regex.Replace(drFMCSA["Question"].ToString(), @"(Question)+\s[0-9]{1,}\s?\:", "Question:");
                        string guidance = drFMCSA["Guidance"].ToString();
                        tipText = $"Today's tip from Regulation {regulations}.\n\n {questionText}\n {guidance}";
                    }



                    // Hours 0 to 11 give Morning, 12 to 17 Afternoon and 18 onward Evening; at
                    // 17:59 the greeting is Afternoon.
                    var greeting = $"Good {(DateTime.Now.Hour < 12 ? "Morning" : DateTime.Now.Hour < 18 ? "Afternoon" : "Evening")}.";
                    // This goes through the one-argument constructor, so it bumps the shared voice
                    // counter, and file writing goes on while speech plays.
                    new textToSpeech(greeting + ": " + speech_verbalOut + ".\n\n" + tipText);

                    // The tip comes first in the file, ahead of the notices. The file is then
                    // opened with whatever program the desktop has associated with .txt files.
                    File.WriteAllText(reportText, tipText + "\n\n" + verbalOut);
                    Helper.openItem(reportText);
                };

                // The loop keeps window messages flowing while this constructor waits for the
                // worker to stop being busy.
                reportWorker.RunWorkerAsync();
                while (reportWorker.IsBusy) Application.DoEvents();
            }
        }

        /// <summary>
        /// Spells an identifier one character at a time so speech reads digits singly, e.g. "T12"
        /// becomes "T 1 2". Null or whitespace input gives an empty string.
        /// </summary>
        public static Func<string, string> speech_formatted_id_number = (idNumber) =>
        {
            var numbers = "";
            if (!string.IsNullOrWhiteSpace(idNumber))
            {
                foreach (var c in idNumber.ToCharArray())
                {
                    numbers += c.ToString() + " ";
                }
            }

            // Trim removes the space added after the last character.
            return numbers.Trim();
        };

        SpeechSynthesizer speak_;
        SpeechRecognitionEngine engine_;
        /// <summary>
        /// Static, so every instance shares it and voices switch across the whole program, not per
        /// object.
        /// </summary>
        static int whoSpeaks = 1;

    }
}
