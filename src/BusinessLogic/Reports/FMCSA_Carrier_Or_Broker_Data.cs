/*
 * Turns the HTML of carrier registry pages into a DataSet of named tables (Search_Results,
 * Company_Info, Company_Inspections, Company_Crashes) and a flat carrierBrokerData record, using
 * string splits, regexes and HtmlAgilityPack. The nested get_FMCSA_Data_Now class loads a page by
 * DOT number, MC number or name in a WinForms WebBrowser. Its DocumentCompleted handler builds a
 * new parsed instance into the shared static _data, and polling loops read that field. The carrier
 * and broker update methods call that loader and, when the first page has no legal name, fall back
 * to loading each search hit in turn; the carrier path also writes truck, driver and DOT figures
 * into tblThisCo. A monthly census text file is downloaded, unzipped and read from a local folder
 * so that broker hits listed in it can be excluded. The loaders pump messages with
 * Application.DoEvents, so they must run on the UI thread.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using Syncfusion.Drawing;
using System.Windows.Forms.VisualStyles;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp;

namespace ELNEBEX.BusinessLogic.Reports
{
    /// <summary>
    /// An instance is either empty, from the parameterless constructor, or filled once by the
    /// parsing constructor; nothing in this class changes it afterwards.
    /// </summary>
    public class FMCSA_Carrier_Or_Broker_Data
    {
        /// <summary>
        /// Holds the parsed tables. It stays null on instances made with the parameterless
        /// constructor, which is why callers test DtQuery for null before using it.
        /// </summary>
        private DataSet dtQuery;

        /// <summary>
        /// Created at the start of the parsing constructor, before any early return, so a parsed
        /// instance always has a record, though its fields stay null when the detail tables are not
        /// found.
        /// </summary>
        private carrierBrokerData fmcsa_Data;
        public DataSet DtQuery { get { return this.dtQuery; } }


        public carrierBrokerData FMCSA_Data { get { return this.fmcsa_Data; } }


        /// <summary>
        /// Returns the text after the first occurrence of firstWord, up to the next occurrence of
        /// secondWord. Example: firstWord "&gt;", secondWord "&lt;", str "x&gt;Phone:&lt;y" gives a
        /// start of 2 and an end of 8, so the result is "Phone:". Any exception, including a null
        /// str or a start position past the end of the string, gives an empty string.
        /// </summary>
        public static string GetBetweenTwoWords(string firstWord, string secondWord, string str)
        {
            try
            {
                int scIndex = str.IndexOf(firstWord) + firstWord.Length;
                if (scIndex < 0)
                {
                    scIndex = 0;
                }

                int firstIndex = str.IndexOf(secondWord, scIndex);
                // When secondWord does not occur after the start, the slice runs to the
                // next-to-last character of str rather than to the end.
                if (firstIndex < scIndex)
                {
                    firstIndex = str.Length - 1;
                }
                return str.Substring(scIndex, firstIndex - scIndex);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A shared instance made with the parameterless constructor, so its DtQuery and FMCSA_Data
        /// are null.
        /// </summary>
        public static FMCSA_Carrier_Or_Broker_Data FMCSA_Data_Response = new FMCSA_Carrier_Or_Broker_Data();

        public FMCSA_Carrier_Or_Broker_Data()
        {

        }
        /// <summary>
        /// When url is non-blank the page is fetched and htmlSourceData is ignored; otherwise
        /// htmlSourceData is parsed as given. selectedState is not read. Search_Results is always
        /// added. The other tables and the record fields are filled only when the page yields at
        /// least 17 comment-marked table chunks.
        /// </summary>
        public FMCSA_Carrier_Or_Broker_Data(string url, string htmlSourceData, string selectedState = "")
        {
            this.dtQuery = new DataSet();
            this.fmcsa_Data = new carrierBrokerData();
            int count = 0;
            string data = htmlSourceData;

            if (!string.IsNullOrWhiteSpace(url))
            {
                HtmlWeb web = new HtmlAgilityPack.HtmlWeb();
                data = web.Load(url).DocumentNode.OuterHtml;
            }

            string pageHtml = data;

            // Splits at each search-hit link's query prefix, so every piece after the first begins
            // with the DOT number of one hit, followed by that hit's name and location markup.
            List<string> hitPieces = Regex.Split(pageHtml, "searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&original_query_param=NAME&query_string=").ToList();

            #region Search_Results

            DataTable dt = new DataTable();
            dt.Columns.Add("Carrier", typeof(string));
            dt.Columns.Add("City", typeof(string));
            dt.Columns.Add("State", typeof(string));
            dt.Columns.Add("DOT_Number", typeof(string));

            for (int u = 0; u < hitPieces.Count; u++)
            {
                // The length check keeps the Substring(0, 10) below in range.
                if (hitPieces[u].Length > 10)
                {
                    // The DOT number is the first run of four or more digits within the first ten
                    // characters of the piece. Pieces without such a run, such as the text before
                    // the first hit, add no row.
                    string dotNumber = Regex.Match(hitPieces[u].Substring(0, 10), "[0-9]{4,}").Value;

                    if (!string.IsNullOrWhiteSpace(dotNumber))
                    {
                        // Keeps only text fragments: longer than two characters, with no quotes or
                        // line breaks, and not "table". Example: "ACME</A></TD><TD
                        // class=\"x\">DALLAS, TX</TD>" leaves "ACME" and "DALLAS, TX", because the
                        // tag fragments are either too short or contain a quote.
                        List<string> metaData = hitPieces[u].Split(new string[] { ">", "</" }, StringSplitOptions.RemoveEmptyEntries).Cast<string>().Where(val => val.Length > 2 && !val.Contains('"') && val.ToLower() != "table" && !val.Contains("\r") && !val.Contains("\n")).ToList();

                        // A row is added only when the second fragment contains a comma, which
                        // marks it as a "city, state" pair.
                        if (metaData.Count > 1 && metaData[1].Trim().Contains(","))
                        {
                            string carrier = metaData[0].Trim();

                            string[] carrierInfo = metaData[1].Trim().Split(',');
                            string city = "";
                            string state = "";
                            // Only the first two comma parts are used: "DALLAS, TX" gives the city
                            // DALLAS and the state TX. With a single part, city and state stay
                            // empty.
                            if (carrierInfo.Length > 1)
                            {
                                city = carrierInfo[0].Trim();
                                state = carrierInfo[1].Trim();
                            }

                            dt.Rows.Add(carrier, city, state, dotNumber);
                            carrier = city = state = dotNumber = "";
                        }
                    }
                }
            }




            // The count is read before the Add, so Tables[count] is the table just added. The same
            // pattern names every table below.
            count = dtQuery.Tables.Count;
            this.dtQuery.Tables.Add(dt);
            this.dtQuery.Tables[count].TableName = "Search_Results";


            #endregion
            // Splits at each help-linked label. Because the pattern has a capture group,
            // Regex.Split also puts the captured "A" or "a" strings into the array. Those give a
            // blank title and value and are dropped by the check further down.
            string[] companyInformation = Regex.Split(pageHtml, @"<(A|a)+ class=""querylabel"" href=""saferhelp\.aspx\#");
            List<string> allInformation = new List<string>();

            DataTable companyInformationData = new DataTable();
            companyInformationData.Columns.Add("Title", typeof(string));
            companyInformationData.Columns.Add("Value", typeof(string));

            foreach (string d in companyInformation)
            {
                // The title is the label text between the link's closing ">" and the next "<". The
                // raw value is the contents of the first TD cell that follows.
                string info_title = GetBetweenTwoWords(">", "<", d).Trim();
                string info_value = "";
                string v = GetBetweenTwoWords("<TD ", "</TD>", d).Trim();
                // The inner loop overwrites info_value for every non-blank fragment, so the last
                // fragment after splitting on ">" is the one kept.
                foreach (string m in v.Replace("<br>", "").Replace("<BR>", "").Split('>'))
                {

                    if (info_title.ToLower().Contains("number") && info_title.ToLower().Contains("mc/"))
                    {
                        // For the MC/MX/FF label the value is the first "MC-" plus two or more
                        // digits found anywhere in the cell, for example "MC-123456", rather than
                        // the last fragment.
                        info_value = Regex.Match(v, "(MC-)+[0-9]{2,}").Value;
                    }
                    else if (!string.IsNullOrWhiteSpace(m))
                    {
                        if (info_title.ToLower().Contains("address"))
                        {
                            // Address lines are joined with commas and runs of spaces are
                            // collapsed. Example: "123 MAIN ST\r\nDALLAS, TX  75201" becomes "123
                            // MAIN ST,DALLAS, TX 75201", which is the comma layout the formatted
                            // address properties split on.
                            info_value = m.Replace("&nbsp;", "").Replace("\r\n", ",").Replace("    ", "").Replace("    ", " ").Replace("  ", " ").Replace("</b", "").Trim(',').Trim();
                            info_value = info_value.Replace("   ,", ",").Replace("  ,", ",");

                            info_value = info_value.Replace(" ,", ",").Trim().Trim(',');
                        }
                        else
                        {
                            info_value = m.Replace("&nbsp;", "").Replace("\r\n", "").Replace("    ", " ").Replace("  ", " ").Replace("</b", "").Trim(',').Trim();
                        }
                    }
                }

                // A chunk is kept when either its title or its value is non-blank.
                if (!string.IsNullOrWhiteSpace(info_title) || !string.IsNullOrWhiteSpace(info_value))
                {
                    allInformation.Add(info_title + "|" + info_value);
                    // Rows whose value contains the text "USDOT Number" are kept in allInformation
                    // but left out of the table.
                    if (!info_value.Contains("USDOT Number"))
                    {
                        companyInformationData.Rows.Add(info_title, info_value);

                        // Reading stops after the MCS-150 Mileage row, so later labelled chunks on
                        // the page are not added.
                        if (info_title.Contains("MCS-150 Mileage"))
                        {
                            break;
                        }
                    }
                }
            }

            // Splits at each "<!-- BEGIN:" style comment and keeps the first TABLE element of each
            // piece. The capture groups also put the captured "<!" and "BEGIN:" strings into the
            // array. Those become "<TABLE </TABLE>" entries, and they count toward the threshold
            // below.
            string[] allTables = Regex.Split(pageHtml, @"(<!)+[\-\s]+(BEGIN:)+");
            List<string> allTablesList = new List<string>();
            foreach (string d in allTables)
            {
                allTablesList.Add("<TABLE " + GetBetweenTwoWords("<TABLE ", "</TABLE>", d).Trim() + "</TABLE>");
            }


            // Pages with fewer chunks, such as name search result pages, end here. They keep only
            // Search_Results, and every field of fmcsa_Data stays null.
            if (allTablesList.Count < 17)
            {
                return;
            }


            // The review table is found by this exact opening tag text, so any difference in its
            // attributes or spacing on the page means it is not matched.
            string tableStart = "<TABLE border=\"1\" bordercolor=\"silver\" width=70% cellpadding=3 cellspacing=0 summary=\"Review Information\">";
            string tableEnd = "</TABLE>";
            string tableHTML = tableStart + GetBetweenTwoWords(tableStart, tableEnd, pageHtml).Trim() + tableEnd;


            HtmlAgilityPack.HtmlDocument htmldocument = new HtmlAgilityPack.HtmlDocument();
            htmldocument.LoadHtml(tableHTML);

            int pick = 1;
            string tag1 = "table";
            string tag1_1 = "th";
            string tag2 = "tr";
            string tag2_1 = "td";
            if (pick != 0)
            {
                tag1 = tag1.ToUpper();
                tag1_1 = tag1_1.ToUpper();
                tag2 = tag2.ToUpper();
                tag2_1 = tag2_1.ToUpper();
            }

            HtmlNodeCollection table = htmldocument.DocumentNode.SelectNodes("//" + tag2 + "/" + tag1_1);


            // Each cell's text sits on its own line in the inner text, so splitting at line breaks
            // followed by whitespace gives one piece per cell. The captured "\r\n" groups also
            // appear in the array, and the filter below removes them.
            string[] rows = Regex.Split(htmldocument.DocumentNode.InnerText, @"(\r\n)+\s", RegexOptions.Singleline);

            List<string> rowsVal = new List<string>();

            foreach (string vd in rows)
            {
                if (!string.IsNullOrWhiteSpace(vd) && !vd.Contains("\r\n"))
                {
                    rowsVal.Add(vd.Trim());
                }
            }



            // Cells are paired as title and value starting from the second cell, so the first cell
            // is skipped. Example: [caption, "Rating Date:", "None", "Review Date:", "None"] adds
            // two rows. A final title with no value after it is dropped by the bounds check.
            for (int d = 1; d < rowsVal.Count; d += 2)
            {
                if (d + 1 < rowsVal.Count)
                {
                    companyInformationData.Rows.Add(rowsVal[d], rowsVal[d + 1]);
                }
            }

            count = dtQuery.Tables.Count;
            this.dtQuery.Tables.Add(companyInformationData);
            this.dtQuery.Tables[count].TableName = "Company_Info";

            if (dtQuery.Tables.Contains("Company_Info"))
            {
                string cName = "Value";
                DataTable dd = companyInformationData;

                // Each field takes the Value of the first row whose Title contains the label,
                // using LIKE with % wildcards, and becomes an empty string when no row matches.
                // After this block no field is null, which the MC wait loop in
                // get_current_data_from_FMCSA depends on.
                this.fmcsa_Data.Entity_Type = dd.Select("Title LIKE '%Entity Type:%'").Count() > 0 ? dd.Select("Title LIKE '%Entity Type:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.New_Entrant_Status = dd.Select("Title LIKE '%New Entrant Status:%'").Count() > 0 ? dd.Select("Title LIKE '%New Entrant Status:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Operating_Status = dd.Select("Title LIKE '%Operating Status:%'").Count() > 0 ? dd.Select("Title LIKE '%Operating Status:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Out_of_Service_Date = dd.Select("Title LIKE '%Out of Service Date:%'").Count() > 0 ? dd.Select("Title LIKE '%Out of Service Date:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Legal_Name = dd.Select("Title LIKE '%Legal Name:%'").Count() > 0 ? dd.Select("Title LIKE '%Legal Name:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.DBA_Name = dd.Select("Title LIKE '%DBA Name:%'").Count() > 0 ? dd.Select("Title LIKE '%DBA Name:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Physical_Address = dd.Select("Title LIKE '%Physical Address:%'").Count() > 0 ? dd.Select("Title LIKE '%Physical Address:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Mailing_Address = dd.Select("Title LIKE '%Mailing Address:%'").Count() > 0 ? dd.Select("Title LIKE '%Mailing Address:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Phone = dd.Select("Title LIKE '%Phone:%'").Count() > 0 ? dd.Select("Title LIKE '%Phone:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.MC_MX_FF_Numbers = dd.Select("Title LIKE '%MC/MX/FF Number(s):%'").Count() > 0 ? dd.Select("Title LIKE '%MC/MX/FF Number(s):%'")[0][cName].ToString() : "";
                this.fmcsa_Data.USDOT_Number = dd.Select("Title LIKE '%USDOT Number:%'").Count() > 0 ? dd.Select("Title LIKE '%USDOT Number:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Power_Units = dd.Select("Title LIKE '%Power Units:%'").Count() > 0 ? dd.Select("Title LIKE '%Power Units:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Drivers = dd.Select("Title LIKE '%Drivers:%'").Count() > 0 ? dd.Select("Title LIKE '%Drivers:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.MCS_150_Form_Date = dd.Select("Title LIKE '%MCS-150 Form Date:%'").Count() > 0 ? dd.Select("Title LIKE '%MCS-150 Form Date:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.MCS_150_Mileage_Year = dd.Select("Title LIKE '%MCS-150 Mileage (Year):%'").Count() > 0 ? dd.Select("Title LIKE '%MCS-150 Mileage (Year):%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Rating_Date = dd.Select("Title LIKE '%Rating Date:%'").Count() > 0 ? dd.Select("Title LIKE '%Rating Date:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Review_Date = dd.Select("Title LIKE '%Review Date:%'").Count() > 0 ? dd.Select("Title LIKE '%Review Date:%'")[0][cName].ToString() : "";
                this.fmcsa_Data.Rating = dd.Select("Title LIKE '%Rating:%'").Count() > 0 ? dd.Select("Title LIKE '%Rating:%'")[0][cName].ToString() : "";
                // "Type:" also matches other titles that contain it, so the Entity Type row is
                // skipped and the first remaining row is the one used.
                this.fmcsa_Data.Type_Rating = dd.Select("Title LIKE '%Type:%' AND Title NOT LIKE '%Entity Type:%'").Count() > 0 ? dd.Select("Title LIKE '%Type:%' AND Title NOT LIKE '%Entity Type:%'")[0][cName].ToString() : "";
            }

            //Inspections
            List<string> inspectionsList = allTablesList.Where(a => a.ToLower().Contains("inspections") && a.ToLower().Contains("inspection type")).ToList();
            // Uses the first chunk whose lower-cased text contains both "inspections" and
            // "inspection type". Without one, no Company_Inspections table is added.
            if (inspectionsList.Count > 0)
            {
                HtmlAgilityPack.HtmlDocument htmldocument2 = new HtmlAgilityPack.HtmlDocument();
                htmldocument2.LoadHtml(inspectionsList[0]);
                HtmlNodeCollection table2 = htmldocument2.DocumentNode.SelectNodes("//" + tag2 + "/" + tag1_1);

                // Same cell splitting as for the review table; the filter below drops the captured
                // line-break entries and blank pieces.
                string[] rows2 = Regex.Split(htmldocument2.DocumentNode.InnerText, @"(\r\n)+\s", RegexOptions.Singleline);
                List<string> rowsVal2 = new List<string>();
                foreach (string vd in rows2)
                {
                    if (!string.IsNullOrWhiteSpace(vd) && !vd.Contains("\r\n"))
                    {
                        rowsVal2.Add(vd.Trim());
                    }
                }

                DataTable dt2 = new DataTable();
                int colCount = 5;

                // The flat cell list is folded into rows of five. The first five cells become
                // column names, and i2 then steps 1, 6, 11 and so on, each later step taking cells
                // i2 to i2+4 (1-based). Example: 13 cells give a header, one full row, and a last
                // row with 3 values; DataRow.Add leaves the missing columns null. At least five
                // cells are needed for the header, and a repeated header text makes Columns.Add
                // throw.
                for (int i2 = 1; i2 <= rowsVal2.Count; i2 += colCount)
                {
                    List<object> rowObjInsp = new List<object>();

                    if (i2 == 1)
                    {
                        for (int h = 1; h <= colCount; h++)
                        {
                            dt2.Columns.Add(rowsVal2[h - 1], typeof(string));
                        }
                        continue;
                    }

                    if (i2 <= rowsVal2.Count)
                    {
                        for (int jj = i2; jj < colCount + i2; jj++)
                        {
                            // Reading past the end of the list throws, and the catch ends the row
                            // early, which is how a short final row is produced.
                            try { rowObjInsp.Add(rowsVal2[jj - 1]); }
                            catch { break; }
                        }

                        dt2.Rows.Add(rowObjInsp.ToArray());
                        rowObjInsp = new List<object>();
                    }
                }

                count = dtQuery.Tables.Count;
                this.dtQuery.Tables.Add(dt2);
                this.dtQuery.Tables[count].TableName = "Company_Inspections";
            }

            // Uses the first chunk whose lower-cased text contains both "crashes" and "type", and
            // folds it into five-column rows the same way as the inspections table.
            List<string> crashesList = allTablesList.Where(a => a.ToLower().Contains("crashes") && a.ToLower().Contains("type")).ToList();
            if (crashesList.Count > 0)
            {
                HtmlAgilityPack.HtmlDocument htmldocument3 = new HtmlAgilityPack.HtmlDocument();
                htmldocument3.LoadHtml(crashesList[0]);
                HtmlNodeCollection table3 = htmldocument3.DocumentNode.SelectNodes("//" + tag2 + "/" + tag1_1);

                string[] rows3 = Regex.Split(htmldocument3.DocumentNode.InnerText, @"(\r\n)+\s", RegexOptions.Singleline);
                List<string> rowsVal3 = new List<string>();
                foreach (string vd in rows3)
                {
                    if (!string.IsNullOrWhiteSpace(vd) && !vd.Contains("\r\n"))
                    {
                        rowsVal3.Add(vd.Trim());
                    }
                }

                DataTable dt3 = new DataTable();
                int colCount = 5;

                // Same folding as the inspections table: the first five cells are headers, each
                // later group of five is one row, and a short tail becomes a partly filled row.
                for (int i2 = 1; i2 <= rowsVal3.Count; i2 += colCount)
                {
                    List<object> rowObjCrashes = new List<object>();

                    if (i2 == 1)
                    {
                        for (int h = 1; h <= colCount; h++)
                        {
                            dt3.Columns.Add(rowsVal3[h - 1], typeof(string));
                        }
                        continue;
                    }

                    if (i2 <= rowsVal3.Count)
                    {
                        for (int jj = i2; jj < colCount + i2; jj++)
                        {
                            try { rowObjCrashes.Add(rowsVal3[jj - 1]); }
                            catch { break; }
                        }

                        dt3.Rows.Add(rowObjCrashes.ToArray());
                        rowObjCrashes = new List<object>();
                    }
                }

                count = dtQuery.Tables.Count;
                this.dtQuery.Tables.Add(dt3);
                this.dtQuery.Tables[count].TableName = "Company_Crashes";
            }

            int th = allTablesList.Count;
        }

        /// <summary>
        /// Holds the label values exactly as scraped, all as strings. The getters below derive
        /// address parts, entity kind and a padded MC number from them each time they are read.
        /// </summary>
        public class carrierBrokerData
        {
            public string Entity_Type { get; set; }
            public string New_Entrant_Status { get; set; }
            public string Operating_Status { get; set; }
            public string Out_of_Service_Date { get; set; }
            public string Legal_Name { get; set; }
            public string DBA_Name { get; set; }
            public string Physical_Address { get; set; }
            public string Mailing_Address { get; set; }
            public string Phone { get; set; }
            public string MC_MX_FF_Numbers { get; set; }
            public string USDOT_Number { get; set; }
            public string Power_Units { get; set; }
            public string Drivers { get; set; }
            public string MCS_150_Form_Date { get; set; }
            public string MCS_150_Mileage_Year { get; set; }
            public string Rating_Date { get; set; }
            public string Review_Date { get; set; }
            public string Rating { get; set; }
            public string Type_Rating { get; set; }

            /// <summary>
            /// Reformats Physical_Address based on how many comma parts it has. With three parts it
            /// appends USA when the third part holds five digits and CAN otherwise. With four
            /// parts, the first two are joined as the street, and "TX 75201" is rebuilt from the
            /// last part. Example: "123 MAIN ST,SUITE 4,DALLAS, TX 75201" becomes "123 MAIN ST
            /// SUITE 4, DALLAS, TX 75201, USA". Any other count gives "", and a null or blank
            /// address is returned unchanged.
            /// </summary>
            public string Physical_Address_Formatted
            {
                get
                {
                    string physicalAddress = this.Physical_Address;

                    if (!string.IsNullOrWhiteSpace(physicalAddress))
                    {
                        string[] addressParts = physicalAddress.Split(',');

                        if (addressParts.Length == 3)
                        {
                            if (Regex.IsMatch(addressParts[2], "[0-9]{5}"))
                            {
                                physicalAddress = this.Physical_Address + ", " + "USA";
                            }
                            else if (!Regex.IsMatch(addressParts[2], "[0-9]{5}"))
                            {
                                physicalAddress = this.Physical_Address + ", " + "CAN";
                            }
                        }
                        else if (addressParts.Length == 4)
                        {
                            // The state is the first two capitals followed by whitespace, and the
                            // zip is what remains once that match is removed. For " TX 75201" that
                            // gives "TX" and "75201".
                            physicalAddress = addressParts[0] + " " + addressParts[1] + ", " + addressParts[2] + ", " + Regex.Match(addressParts[3], "[A-Z]{2}\\s").Value.Trim() + " " + Regex.Replace(addressParts[3], "[A-Z]{2}\\s", "").Trim();

                            if (Regex.IsMatch(addressParts[3], "[0-9]{5}"))
                            {
                                physicalAddress = physicalAddress + ", " + "USA";
                            }
                            else if (!Regex.IsMatch(addressParts[3], "[0-9]{5}"))
                            {
                                physicalAddress = physicalAddress + ", " + "CAN";
                            }
                        }
                        else
                        {
                            physicalAddress = "";
                        }
                    }

                    return physicalAddress;
                }
            }

            /// <summary>
            /// Applies the same rules as Physical_Address_Formatted to Mailing_Address: three parts
            /// get USA or CAN from a five-digit test, four parts have the street rejoined and the
            /// state and zip rebuilt, and any other count gives "".
            /// </summary>
            public string Mailing_Address_Formatted
            {
                get
                {
                    string mailingAddress = this.Mailing_Address;

                    if (!string.IsNullOrWhiteSpace(mailingAddress))
                    {
                        string[] addressParts = mailingAddress.Split(',');

                        if (addressParts.Length == 3)
                        {
                            if (Regex.IsMatch(addressParts[2], "[0-9]{5}"))
                            {
                                mailingAddress = this.Mailing_Address + ", " + "USA";
                            }
                            else if (!Regex.IsMatch(addressParts[2], "[0-9]{5}"))
                            {
                                mailingAddress = this.Mailing_Address + ", " + "CAN";
                            }
                        }
                        else if (addressParts.Length == 4)
                        {
                            mailingAddress = addressParts[0] + " " + addressParts[1] + ", " + addressParts[2] + ", " + Regex.Match(addressParts[3], "[A-Z]{2}\\s").Value.Trim() + " " + Regex.Replace(addressParts[3], "[A-Z]{2}\\s", "").Trim();

                            if (Regex.IsMatch(addressParts[3], "[0-9]{5}"))
                            {
                                mailingAddress = mailingAddress + ", " + "USA";
                            }
                            else if (!Regex.IsMatch(addressParts[3], "[0-9]{5}"))
                            {
                                mailingAddress = mailingAddress + ", " + "CAN";
                            }
                        }
                        else
                        {
                            mailingAddress = "";
                        }
                    }

                    return mailingAddress;
                }
            }




            /// <summary>
            /// These getters split the formatted address and need exactly four parts, otherwise
            /// they return "". Example: "123 MAIN ST, DALLAS, TX 75201, USA" gives "123 MAIN ST",
            /// "DALLAS", state "TX", zip "75201" and country "USA". They call Split on the
            /// formatted value, so the underlying address must not be null.
            /// </summary>
            public string Physical_Address_Only { get { return this.Physical_Address_Formatted.Split(',').Length != 4 ? "" : this.Physical_Address_Formatted.Split(',')[0].Trim(); } }
            public string Physical_Address_City { get { return this.Physical_Address_Formatted.Split(',').Length != 4 ? "" : this.Physical_Address_Formatted.Split(',')[1].Trim(); } }
            public string Physical_Address_State { get { return this.Physical_Address_Formatted.Split(',').Length != 4 ? "" : Regex.Match(this.Physical_Address_Formatted.Split(',')[2].Trim(), "[A-Z]{2}\\s").Value.Trim(); } }
            public string Physical_Address_Zip { get { return this.Physical_Address_Formatted.Split(',').Length != 4 ? "" : Regex.Replace(this.Physical_Address_Formatted.Split(',')[2].Trim(), "[A-Z]{2}\\s", "").Trim(); } }
            public string Physical_Address_Country { get { return this.Physical_Address_Formatted.Split(',').Length != 4 ? "" : this.Physical_Address_Formatted.Split(',')[3].Trim(); } }

            /// <summary>
            /// Same four-part split as the physical address getters, applied to
            /// Mailing_Address_Formatted.
            /// </summary>
            public string Mailing_Address_Only { get { return this.Mailing_Address_Formatted.Split(',').Length != 4 ? "" : this.Mailing_Address_Formatted.Split(',')[0].Trim(); } }
            public string Mailing_Address_City { get { return this.Mailing_Address_Formatted.Split(',').Length != 4 ? "" : this.Mailing_Address_Formatted.Split(',')[1].Trim(); } }
            public string Mailing_Address_State { get { return this.Mailing_Address_Formatted.Split(',').Length != 4 ? "" : Regex.Match(this.Mailing_Address_Formatted.Split(',')[2].Trim(), "[A-Z]{2}\\s").Value.Trim(); } }
            public string Mailing_Address_Zip { get { return this.Mailing_Address_Formatted.Split(',').Length != 4 ? "" : Regex.Replace(this.Mailing_Address_Formatted.Split(',')[2].Trim(), "[A-Z]{2}\\s", "").Trim(); } }
            public string Mailing_Address_Country { get { return this.Mailing_Address_Formatted.Split(',').Length != 4 ? "" : this.Mailing_Address_Formatted.Split(',')[3].Trim(); } }

            /// <summary>
            /// Case-insensitive containment test on Entity_Type. Example: "CARRIER/BROKER" gives
            /// "Broker And Carrier"; text with neither word, or a null Entity_Type, gives "". The
            /// broker search tests this value for "broker".
            /// </summary>
            public string isCarrierOrBroker
            {
                get
                {
                    string carrier_Broker_Check = "";

                    if (this.Entity_Type != null)
                    {
                        if (this.Entity_Type.ToLower().Contains("carrier") && this.Entity_Type.ToLower().Contains("broker"))
                        {
                            carrier_Broker_Check = "Broker And Carrier";
                        }
                        else if (this.Entity_Type.ToLower().Contains("carrier"))
                        {
                            carrier_Broker_Check = "Carrier";
                        }
                        else if (this.Entity_Type.ToLower().Contains("broker"))
                        {
                            carrier_Broker_Check = "Broker";
                        }
                        else
                        {
                            carrier_Broker_Check = "";
                        }

                    }
                    else
                    {
                        carrier_Broker_Check = "";
                    }

                    return carrier_Broker_Check;
                }
            }


            /// <summary>
            /// Takes the first run of digits from MC_MX_FF_Numbers and left-pads values shorter
            /// than six digits with zeros. Example: "MC-1234" gives "001234", and "MC-123456" stays
            /// "123456". An empty string has no digits, so TryParse fails and zero is formatted as
            /// six zeros. Only a null source gives "".
            /// </summary>
            public string MC_Number_Formatted
            {
                get
                {
                    string mc_Number_Formatted = "";
                    if (this.MC_MX_FF_Numbers != null)
                    {
                        string mc_Number_To_Store = Regex.Match(this.MC_MX_FF_Numbers, "[0-9]+").Value;

                        mc_Number_Formatted = mc_Number_To_Store.Length < 6 ? Int32.TryParse(mc_Number_To_Store, out int mc_number_int) ? (mc_number_int).ToString("00000#") : (0).ToString("00000#") : mc_Number_To_Store;
                    }

                    return mc_Number_Formatted;
                }
            }


            public string Legal_Name_AlphaNumeric { get { return format.getAlphaNumericOnly(Legal_Name); } }

        }



        /// <summary>
        /// Static helpers that drive the page loads. _data is a single shared slot: each lookup
        /// resets it, the browser handler replaces it, and the polling loops read it.
        /// </summary>
        public class get_FMCSA_Data_Now
        {
            public static FMCSA_Carrier_Or_Broker_Data _data = new FMCSA_Carrier_Or_Broker_Data();

            /// <summary>
            /// Doubles single quotes for use inside quoted literals in SQL text and DataView
            /// filters, so "O'NEIL" becomes "O''NEIL". A null value becomes an empty string.
            /// </summary>
            private static string escapeQuotes(string value)
            {
                return (value ?? "").Replace("'", "''");
            }

            /// <summary>
            /// Returns the lines of the monthly census text file. Only the most recently created
            /// FMCSA_CENSUS1_* folder is checked, and it must hold exactly one *FMCSA*.txt. The file is downloaded
            /// again when it is missing or was created more than 29 days ago.
            /// </summary>
            public static string[] FMCSA_Census
            {
                get
                {
                    // The placeholder text is replaced by the month token both here and in the
                    // local path below, so the downloaded zip and its extract folder are named
                    // after the month.
                    string tFile_Year_Month_Replace = "https://ai.fmcsa.dot.gov/SMS/files/FMCSA_CENSUS1_ReplaceYearMonthHere.zip";
                    string[] carrier_s = new string[] { };
                    string[] all_current_census_dirs = Directory.GetDirectories(@"C:/IFTA_App/FMCSA_CENSUS/", "FMCSA_CENSUS1_*");

                    string carriersTextFile = "";
                    if (all_current_census_dirs.Length != 0)
                    {
                        // The newest folder by creation time is searched. When it holds no
                        // matching file, or more than one, the path stays empty, so the
                        // File.Exists check below fails and a download starts.
                        string[] searchCol = Directory.GetFiles(all_current_census_dirs.OrderByDescending(d => Directory.GetCreationTime(d)).First(), "*FMCSA*.txt");
                        if (searchCol.Length == 1)
                        {
                            carriersTextFile = searchCol[0];
                        }
                    }

                    if (!File.Exists(carriersTextFile) || DateTime.Now.Subtract(new FileInfo(carriersTextFile).CreationTime).TotalDays > 29)
                    {

                        List<string> files_to_delete = new List<string>();
                        try
                        {
                            string baseUrl = @"C:/IFTA_App/FMCSA_CENSUS/FMCSA_CENSUS1_ReplaceYearMonthHere.zip";

                            DateTime now = DateTime.Now;

                            int chkMonth = 0;
                            bool dl_complete = false;

                            string file_to_dl = "";
                            string file_to_dl_no_ext = "";

                            using (WebClient downloadClient = new WebClient())
                            {
                                // Tries the current month first and then up to five earlier months
                                // (chkMonth 0 to -5), stopping at the first zip that extracts. The
                                // month token is the four-digit year followed by the culture's
                                // abbreviated month name. A failed extraction is swallowed, but a
                                // failed download leaves the loop and goes to the outer catch.
                                while (!dl_complete && chkMonth > -6)
                                {
                                    string month = string.Format("{0:yyyyMMM}", now.AddMonths(chkMonth));
                                    file_to_dl = baseUrl.Replace("ReplaceYearMonthHere", month);
                                    // Strips trailing '.', 'z', 'i' and 'p' characters, which
                                    // removes the .zip extension and gives the extraction folder
                                    // path.
                                    file_to_dl_no_ext = file_to_dl.TrimEnd('.', 'z', 'i', 'p', '.').Trim('.');
                                    // Both paths are queued for cleanup in the finally block.
                                    // Directory.Delete is not recursive, so a folder that holds
                                    // the extracted text is kept, while File.Delete removes the
                                    // zip.
                                    files_to_delete.Add(file_to_dl);
                                    files_to_delete.Add(file_to_dl_no_ext);

                                    downloadClient.DownloadFile(tFile_Year_Month_Replace.Replace("ReplaceYearMonthHere", month), file_to_dl);
                                    try
                                    {
                                        ZipFile.ExtractToDirectory(file_to_dl, file_to_dl_no_ext);
                                        dl_complete = true;
                                    }
                                    catch { }
                                    chkMonth--;
                                }
                            }


                            // When several files match, the last one listed is used.
                            foreach (string f in Directory.GetFiles(file_to_dl_no_ext, "*FMCSA*.txt"))
                            {
                                if (Path.GetFileName(f).ToUpper().Contains("FMCSA"))
                                {
                                    carriersTextFile = f;
                                }
                            }
                        }
                        catch { return File.ReadAllLines(carriersTextFile); }
                        finally
                        {
                            foreach (string file in files_to_delete)
                            {
                                try { Directory.Delete(file); }
                                catch { }
                                try { File.Delete(file); }
                                catch { }
                            }
                        }
                    }

                    return File.ReadAllLines(carriersTextFile);
                }
            }
            /// <summary>
            /// Does the same check and download as FMCSA_Census on a BackgroundWorker. The lambdas
            /// capture carriersTextFile, and DoWork sets it to "" and then to any file it finds, so
            /// the completion handler reads the path that DoWork chose rather than the argument.
            /// </summary>
            public static string[] getFMCSA_Census(string carriersTextFile)
            {
                string carrierCensusDataFile = "https://ai.fmcsa.dot.gov/SMS/files/FMCSA_CENSUS1_ReplaceYearMonthHere.zip";
                string[] censusLines = new string[] { };

                BackgroundWorker bwCensus = new BackgroundWorker();

                bwCensus.DoWork += (s, ee) =>
                {

                    // Same newest-folder search as FMCSA_Census: a matching file is used only when
                    // exactly one is found.
                    string[] all_current_census_dirs = Directory.GetDirectories(@"C:/IFTA_App/FMCSA_CENSUS/", "FMCSA_CENSUS1_*");
                    carriersTextFile = "";
                    if (all_current_census_dirs.Length != 0)
                    {
                        string[] searchCol = Directory.GetFiles(all_current_census_dirs.OrderByDescending(d => Directory.GetCreationTime(d)).First(), "*FMCSA*.txt");
                        if (searchCol.Length == 1)
                        {
                            carriersTextFile = searchCol[0];
                        }
                    }

                    if (!File.Exists(carriersTextFile) || DateTime.Now.Subtract(new FileInfo(carriersTextFile).CreationTime).TotalDays > 29)
                    {

                        List<string> files_to_delete = new List<string>();

                        try
                        {
                            string baseUrl = @"C:/IFTA_App/FMCSA_CENSUS/FMCSA_CENSUS1_ReplaceYearMonthHere.zip";

                            DateTime now = DateTime.Now;

                            int chkMonth = 0;
                            bool dl_complete = false;

                            string file_to_dl = "";
                            string file_to_dl_no_ext = "";

                            using (WebClient downloadClient = new WebClient())
                            {
                                // Same month-by-month download and extraction as FMCSA_Census,
                                // stopping at the first month whose zip extracts.
                                while (!dl_complete && chkMonth > -6)
                                {
                                    string month = string.Format("{0:yyyyMMM}", now.AddMonths(chkMonth));
                                    file_to_dl = baseUrl.Replace("ReplaceYearMonthHere", month);
                                    file_to_dl_no_ext = file_to_dl.TrimEnd('.', 'z', 'i', 'p', '.').Trim('.');
                                    files_to_delete.Add(file_to_dl);
                                    files_to_delete.Add(file_to_dl_no_ext);

                                    downloadClient.DownloadFile(carrierCensusDataFile.Replace("ReplaceYearMonthHere", month), file_to_dl);
                                    try
                                    {
                                        ZipFile.ExtractToDirectory(file_to_dl, file_to_dl_no_ext);
                                        dl_complete = true;
                                    }
                                    catch { }
                                    chkMonth--;
                                }
                            }


                            foreach (string f in Directory.GetFiles(file_to_dl_no_ext, "*FMCSA*.txt"))
                            {
                                if (Path.GetFileName(f).ToUpper().Contains("FMCSA"))
                                {
                                    carriersTextFile = f;
                                }
                            }
                        }
                        catch { return; }
                        finally
                        {
                            foreach (string file in files_to_delete)
                            {
                                try { Directory.Delete(file); }
                                catch { }
                                try { File.Delete(file); }
                                catch { }
                            }
                        }
                    }

                    return;
                };

                bwCensus.RunWorkerCompleted += (s, ee) =>
                {
                    // When the chosen file is missing, an empty file is created at that path and
                    // an empty array is returned.
                    if (File.Exists(carriersTextFile))
                    {
                        censusLines = File.ReadAllLines(carriersTextFile);
                    }
                    else
                    {
                        File.Create(carriersTextFile);
                    }

                    return;
                };

                bwCensus.RunWorkerAsync();

                // Busy-waits with DoEvents. This must run on the UI thread so that
                // RunWorkerCompleted, which fills censusLines, can be delivered.
                while (bwCensus.IsBusy)
                {
                    Application.DoEvents();
                }

                return censusLines;
            }

            /// <summary>
            /// Loads the registry page in a WebBrowser and returns the parsed result through the
            /// static _data. The DOT number takes precedence over MC, and the name is used only
            /// when both are blank. Each wait is capped at about 10 seconds, and on timeout
            /// whatever _data holds is returned. searchState is not used. This needs an STA UI
            /// thread for the WebBrowser control.
            /// </summary>
            public static FMCSA_Carrier_Or_Broker_Data get_current_data_from_FMCSA(string searchName, string searchDot, string searchMc = "", string searchState = "")
            {
                // Reset first so that a result from an earlier call is not returned if this page
                // never completes.
                _data = new FMCSA_Carrier_Or_Broker_Data();
                string mc_number = "";
                DataTable foundCarriersInner = new DataTable();
                WebBrowser web = new WebBrowser();
                web.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(Webb_DocumentCompleted);
                web.ScriptErrorsSuppressed = true;
                // Only "&" is encoded, as "%26", so that a name such as "A&B" stays a single query
                // value; other characters are placed in the URL as they are.
                searchName = searchName.Replace("&", "%26");




                // Runs on every DocumentCompleted event and parses the browser's current HTML
                // without fetching again. Each event replaces _data with a fresh instance.
                void Webb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs f)
                {
                    var browser = sender as System.Windows.Forms.WebBrowser;
                    _data = new FMCSA_Carrier_Or_Broker_Data("", browser.DocumentText ?? "", "");
                }

                // The name search URL is the default; it is replaced below when a DOT or MC number
                // is given.
                var url_to_go = Helper.publicSite("safer.fmcsa.dot.gov") + "/keywordx.asp?searchstring=" + searchName + "&SEARCHTYPE=ANY";


                if (!string.IsNullOrWhiteSpace(searchDot) || !string.IsNullOrWhiteSpace(searchMc))
                {
                    if (!string.IsNullOrWhiteSpace(searchDot))
                    {
                       url_to_go = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string=" + searchDot;
                    }
                    else if (!string.IsNullOrWhiteSpace(searchMc))
                    {
                       url_to_go = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string=" + searchMc;
                    }
             
                    //Navigating WebBrowser
                    web.Navigate(url_to_go);
                    //The sleep and do event are so that it has time to load
                    Thread.Sleep(100);
                    DateTime deadline = DateTime.Now.AddSeconds(10);
                    // The wait ends once MC_Number_Formatted is non-blank or ten seconds pass. A
                    // snapshot page that passes the table-count check sets MC_MX_FF_Numbers to a
                    // non-null string, so the formatted value is non-blank even without an MC
                    // number and the wait ends. Pages that fail that check leave the field null,
                    // so the full ten seconds are spent.
                    while (string.IsNullOrWhiteSpace(mc_number) && DateTime.Now < deadline)
                    {
                        if (_data != null && _data.FMCSA_Data != null && !string.IsNullOrWhiteSpace(_data.FMCSA_Data.MC_Number_Formatted))
                        {
                            mc_number = string.IsNullOrWhiteSpace(_data.FMCSA_Data.MC_Number_Formatted) ? "" : _data.FMCSA_Data.MC_Number_Formatted;
                        }

                        // The empty worker gives each pass a short round trip, during which
                        // DoEvents pumps messages so the browser can load and raise
                        // DocumentCompleted on this thread. A new worker is created on each pass.
                        BackgroundWorker bwFMCSA = new BackgroundWorker();

                        bwFMCSA.DoWork += (s, ee) =>
                        {
                            return;
                        };

                        bwFMCSA.RunWorkerCompleted += (s, ee) =>
                        {
                            return;
                        };

                        bwFMCSA.RunWorkerAsync();

                        while (bwFMCSA.IsBusy)
                        {
                            Application.DoEvents();
                        }
                    }
                }
                else
                {
                    //Navigating WebBrowser
                    web.Navigate(url_to_go);
                    //The sleep and do event are so that it has time to load
                    Thread.Sleep(1500);
                    DateTime deadline = DateTime.Now.AddSeconds(10);
                    // The name search waits until _data holds a Search_Results table with columns
                    // or ten seconds pass. The parsing constructor always adds that table with
                    // four columns, so any completed document ends the wait, even one with no
                    // hits.
                    while (foundCarriersInner.Columns.Count < 1 && DateTime.Now < deadline)
                    {
                        BackgroundWorker bwFMCSA = new BackgroundWorker();

                        bwFMCSA.DoWork += (s, ee) =>
                        {
                            // The short sleep sets a small delay per pass while DoEvents runs on
                            // the UI thread.
                            Thread.Sleep(10);
                            return;
                        };

                        bwFMCSA.RunWorkerCompleted += (s, ee) =>
                        {
                            const string SearchResults = "Search_Results";
                            if (_data != null && _data.DtQuery != null && _data.DtQuery.Tables != null && _data.DtQuery.Tables.Contains(SearchResults))
                            {
                                if (_data.DtQuery.Tables[SearchResults].Columns.Count > 0)
                                {
                                    foundCarriersInner = _data.DtQuery.Tables[SearchResults];
                                }
                            }

                            return;
                        };

                        bwFMCSA.RunWorkerAsync();

                        while (bwFMCSA.IsBusy)
                        {
                            Application.DoEvents();
                        }
                    }
                }

                return _data;
            }

            /// <summary>
            /// Blank arguments are taken from Helper.carrier. Returns the instance that supplied
            /// the data, or null. A tblThisCo update is made only when both power units and drivers
            /// are non-blank.
            /// </summary>
            public static FMCSA_Carrier_Or_Broker_Data update_fmcsa_sourced_data_for_carrier(string carrier_name, string carrier_mc, string carrier_state, string carrier_dot)
            {
                FMCSA_Carrier_Or_Broker_Data data_found = null;


                if (string.IsNullOrWhiteSpace(carrier_name)) { carrier_name = Helper.carrier.Item7; }
                if (string.IsNullOrWhiteSpace(carrier_mc)) { carrier_mc = Helper.carrier.Item1; }
                if (string.IsNullOrWhiteSpace(carrier_state)) { carrier_state = Helper.carrier.Item4.compState; }
                if (string.IsNullOrWhiteSpace(carrier_dot)) { carrier_dot = Helper.carrier.Item4.compDOT; }

                // The first lookup uses the DOT number, then the MC number, and falls back to the
                // name search.
                FMCSA_Carrier_Or_Broker_Data outerCarrier = get_FMCSA_Data_Now.get_current_data_from_FMCSA(carrier_name, carrier_dot, carrier_mc, carrier_state);
                if (outerCarrier != null && outerCarrier.FMCSA_Data != null)
                {
                    // The fallback runs when the first lookup parsed no legal name, which is the
                    // case for a name search result page.
                    if (outerCarrier == null || outerCarrier.FMCSA_Data==null || outerCarrier.FMCSA_Data.Legal_Name==null)
                    {
                        // Search_Results is always the first table added, so when any table exists
                        // it can be indexed by that name.
                        if (outerCarrier.DtQuery.Tables.Count > 0 && outerCarrier.DtQuery.Tables["Search_Results"].Rows.Count > 0)
                        {
                            // Only hits in carrier_state are tried, each with its own page load of
                            // up to about ten seconds. The first hit whose padded MC number ends
                            // with carrier_mc is taken. An empty carrier_mc matches any hit,
                            // because EndsWith("") is true.
                            foreach (DataRow dr in new DataView(outerCarrier.DtQuery.Tables["Search_Results"], "State = '" + escapeQuotes(carrier_state) + "'", "", DataViewRowState.CurrentRows).ToTable().AsEnumerable())
                            {

                                string carrier_to_check = dr["Carrier"].ToString(), state_to_check = dr["State"].ToString(), dot_to_check = dr["DOT_Number"].ToString();
                                FMCSA_Carrier_Or_Broker_Data innerCarrier = get_FMCSA_Data_Now.get_current_data_from_FMCSA(carrier_to_check, dot_to_check, "", "");

                                if (innerCarrier != null)
                                {
                                    if (innerCarrier.FMCSA_Data != null)
                                    {

                                        if (innerCarrier.FMCSA_Data.Legal_Name != null)
                                        {
                                            if (innerCarrier.FMCSA_Data.MC_Number_Formatted.EndsWith(carrier_mc))
                                            {
                                                string power_unit = innerCarrier.FMCSA_Data.Power_Units, driver = innerCarrier.FMCSA_Data.Drivers, dot = innerCarrier.FMCSA_Data.USDOT_Number;

                                                data_found = innerCarrier;
                                                if (!string.IsNullOrWhiteSpace(power_unit) && !string.IsNullOrWhiteSpace(driver))
                                                {
                                                    // Writes the scraped power units, drivers and DOT
                                                    // number to the tblThisCo row with this MC number,
                                                    // through updateData.updateQRY, with each value
                                                    // quote-escaped.
                                                    updateData.updateQRY("UPDATE tblThisCo SET NumberOfTrucks = '" + escapeQuotes(power_unit) + "', NumberOfDrivers = '" + escapeQuotes(driver) + "',CoDOT = '" + escapeQuotes(dot) + "' WHERE MC_Number = '" + escapeQuotes(carrier_mc) + "'");
                                                }
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // The fallback runs only when Legal_Name is null, and this block only when it is
                // not, so at most one of the two sets data_found.
                if (outerCarrier != null && outerCarrier.FMCSA_Data != null && outerCarrier.FMCSA_Data.Legal_Name != null)
                {
                    string power_unit = outerCarrier.FMCSA_Data.Power_Units, driver = outerCarrier.FMCSA_Data.Drivers, dot = outerCarrier.FMCSA_Data.USDOT_Number;

                    data_found = outerCarrier;
                    if (!string.IsNullOrWhiteSpace(power_unit) && !string.IsNullOrWhiteSpace(driver))
                    {
                        updateData.updateQRY("UPDATE tblThisCo SET NumberOfTrucks = '" + escapeQuotes(power_unit) + "', NumberOfDrivers = '" + escapeQuotes(driver) + "',CoDOT = '" + escapeQuotes(dot) + "' WHERE MC_Number = '" + escapeQuotes(carrier_mc) + "'");
                    }
                }

                return data_found;
            }

            /// <summary>
            /// Returns every broker found, with no two entries sharing a USDOT number. The fallback
            /// search is used when the first lookup yields no legal name. No database update is
            /// made here.
            /// </summary>
            public static List<FMCSA_Carrier_Or_Broker_Data> update_fmcsa_sourced_data_for_broker(string broker_name, string broker_mc, string broker_state, string broker_dot)
            {
                List<FMCSA_Carrier_Or_Broker_Data> data_found = new List<FMCSA_Carrier_Or_Broker_Data>();
                FMCSA_Carrier_Or_Broker_Data outerBroker = get_FMCSA_Data_Now.get_current_data_from_FMCSA(broker_name,broker_dot,broker_mc,broker_state);

                if (outerBroker != null && outerBroker.FMCSA_Data != null)
                {
                    // Adds a result only when it has a non-blank legal name and no listed entry
                    // has the same USDOT number.
                    void add_valid_new_broker(FMCSA_Carrier_Or_Broker_Data new_data)
                    {
                        if (new_data != null)
                        {
                            if (new_data.FMCSA_Data != null)
                            {
                                if (!string.IsNullOrWhiteSpace(new_data.FMCSA_Data.Legal_Name))
                                {
                                    if (data_found.Count == 0 || data_found.Where(o=>o.FMCSA_Data.USDOT_Number == new_data.FMCSA_Data.USDOT_Number).Count()<1)
                                    {
                                        data_found.Add(new_data);
                                    }
                                }
                            }
                        }

                        return;
                    };

                    const string SearchResultsString = "Search_Results";

                    // The fallback runs when the first lookup parsed no legal name, as on a name
                    // search result page.
                    if (outerBroker == null || outerBroker.FMCSA_Data==null || outerBroker.FMCSA_Data.Legal_Name==null)
                    {
                        if (outerBroker.DtQuery.Tables.Count > 0 && outerBroker.DtQuery.Tables[SearchResultsString].Rows.Count > 0)
                        {
                            DataTable brokerDataSearchResults = new DataTable();
                       
                            // Reading the census may start a download and extraction before the
                            // search continues.
                            string[] all_Carriers_In_FMSCA_Database = get_FMCSA_Data_Now.FMCSA_Census;

                            brokerDataSearchResults = outerBroker.DtQuery.Tables[SearchResultsString];

                            // A DOT number longer than two characters narrows the hits to that
                            // number. Otherwise a state longer than one character narrows them to
                            // that state; with neither, all hits are kept.
                            if (!string.IsNullOrWhiteSpace(broker_dot) && broker_dot.Length>2)
                            {
                                brokerDataSearchResults = new DataView(outerBroker.DtQuery.Tables[SearchResultsString], "DOT_Number = '" + escapeQuotes(broker_dot) + "'", "", DataViewRowState.CurrentRows).ToTable();
                             }
                            else if (!string.IsNullOrWhiteSpace(broker_state)&& broker_state.Length>1)
                            {
                                brokerDataSearchResults = new DataView(outerBroker.DtQuery.Tables[SearchResultsString], "State = '" + escapeQuotes(broker_state) + "'", "", DataViewRowState.CurrentRows).ToTable();
                            }

                            List<string> dot_numbers_as_strings_in_file = new List<string>();
                         
                            foreach (DataRow dr in brokerDataSearchResults.AsEnumerable())
                            {
                                string dot_to_check_on = dr["DOT_Number"].ToString();
                                // A hit counts as listed in the census when its DOT number appears
                                // anywhere in the first 12 characters of a line. Containment is
                                // used, so "1234" also matches a line that starts with "51234".
                                // Every census line must be at least 12 characters long, or
                                // Substring throws.
                                string found_data_txt_file = all_Carriers_In_FMSCA_Database.Where(a=>a.Substring(0,12).Contains(dot_to_check_on)).FirstOrDefault();
                                if (found_data_txt_file != null)
                                {
                                    dot_numbers_as_strings_in_file.Add(dr["DOT_Number"].ToString());
                                }
                            }

                            if (dot_numbers_as_strings_in_file.Count > 0)
                            {
                                // Hits found in the census are removed. DOT numbers here come from
                                // the digit-only regex, so they can be joined into the IN list
                                // without escaping.
                                brokerDataSearchResults = new DataView(brokerDataSearchResults, "NOT DOT_Number IN('" + string.Join("','", dot_numbers_as_strings_in_file.ToArray()) + "')", "", DataViewRowState.CurrentRows).ToTable();
                            }
                            // Each remaining hit costs one page load of up to about ten seconds.
                            foreach (DataRow brokerData in brokerDataSearchResults.AsEnumerable())
                            {
                                string carrier_to_check = brokerData["Carrier"].ToString(), state_to_check = brokerData["State"].ToString(), dot_to_check = brokerData["DOT_Number"].ToString();
                                FMCSA_Carrier_Or_Broker_Data innerBroker = get_FMCSA_Data_Now.get_current_data_from_FMCSA(carrier_to_check, dot_to_check, "", "");

                                // With an MC number, the first hit whose padded MC ends with it is
                                // added and the loop stops.
                                if (!string.IsNullOrWhiteSpace(broker_mc) && innerBroker != null)
                                {
                                    if (innerBroker.FMCSA_Data != null)
                                    {
                                        if (innerBroker.FMCSA_Data.Legal_Name != null)
                                        {
                                            if (innerBroker.FMCSA_Data.MC_Number_Formatted.EndsWith(broker_mc))
                                            {
                                                string power_unit = innerBroker.FMCSA_Data.Power_Units, driver = innerBroker.FMCSA_Data.Drivers, dot = innerBroker.FMCSA_Data.USDOT_Number;
                                                add_valid_new_broker(innerBroker);
                                                break;
                                            }
                                        }
                                    }
                                }

                                // With a state, a hit is added when its entity type mentions a
                                // broker and its physical state matches, ignoring case. The
                                // continue skips the no-filter branch. When an MC is given without
                                // a state and no hit matches the MC, nothing is added.
                                if (!string.IsNullOrWhiteSpace(broker_state) && innerBroker != null)
                                {
                                    if (innerBroker.FMCSA_Data != null)
                                    {
                                        if (innerBroker.FMCSA_Data.Legal_Name != null)
                                        {
                                            if (innerBroker.FMCSA_Data.isCarrierOrBroker.ToLower().Contains("broker") && innerBroker.FMCSA_Data.Physical_Address_State.ToLower() == broker_state.ToLower())
                                            {
                                                add_valid_new_broker(innerBroker);
                                            }
                                        }
                                    }

                                    continue;
                                }

                                // With neither MC nor state given, every hit whose entity type
                                // mentions a broker is added.
                                if (string.IsNullOrWhiteSpace(broker_state) && string.IsNullOrWhiteSpace(broker_mc) && innerBroker != null)
                                {
                                    if (innerBroker.FMCSA_Data != null)
                                    {
                                        if (innerBroker.FMCSA_Data.Legal_Name != null)
                                        {
                                            if (innerBroker.FMCSA_Data.isCarrierOrBroker.ToLower().Contains("broker"))
                                            {
                                                add_valid_new_broker(innerBroker);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (outerBroker != null && outerBroker.FMCSA_Data!=null)
                    {
                        if (outerBroker != null)
                        {
                            if (outerBroker.FMCSA_Data.Legal_Name != null)
                            {
                                    // The first lookup's own result is added when it has a legal
                                    // name, subject to the same blank-name and duplicate USDOT
                                    // checks.
                                    add_valid_new_broker(outerBroker);
                            }
                        }
                    }
                }
                return data_found;
            }
        }
    }
}
