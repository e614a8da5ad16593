/*
 * Gathers carrier safety data from public FMCSA web pages and keeps it in a disk cache of XML
 * table files. GetDOT_DataSet serves the cached tables from the DOTTables folder when they are
 * fresh enough, and otherwise calls getDataSetNow. getDataSetNow reads the SAFER snapshot page for
 * the carrier's identifiers and a text summary. It then reads the SMS complete profile page into a
 * DataSet of a carrier-info table, one table per HTML table and any violations tables, and writes
 * each table back to the cache. GetMissingDocs refreshes the shared MissingDocs list only when it
 * lacks the current carrier. Exceptions in fetching, parsing or writing files are caught and
 * ignored, so callers get whatever tables were built before the failure.
 */
using AE.Net.Mail;
using HtmlAgilityPack;
using MySql.Data.MySqlClient;
using PdfPrintingNet;
using RestSharp;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Twilio.Rest.Sync.V1.Service.Document;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.SqlServer.Server;
using Syncfusion.XlsIO;
using Syncfusion.Windows.Forms.Tools;
using Newtonsoft.Json.Linq;



namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// Returns the shared static MissingDocs list itself, not a copy. It first rebuilds the
        /// list through getMissingDocumentsReport(true) when the list is null or empty, or has no
        /// entry whose MC_Number equals Helper.carrier.Item1.
        /// </summary>
        public static List<MissingDoc> GetMissingDocs()
        {
            if ((MissingDocs == null || MissingDocs.Count < 1) || MissingDocs.Where(d => d.MC_Number == Helper.carrier.Item1).Count() < 1)
            {
                getMissingDocumentsReport(true);
            }

            return MissingDocs;
        }

        public static DataSet GetDOT_DataSet(string dot_number, string mc_number = "")
        {
            DataSet ds = new DataSet();

            // The FileInfo only locates the DOTTables folder so it can be created, which keeps
            // Directory.GetFiles below from failing on a missing folder.
            FileInfo sampleFile = new FileInfo($"{DOTTables}/Sample.xml");
            if (!sampleFile.Directory.Exists)
            {
                sampleFile.Directory.Create();
            }

            string[] files = Directory.GetFiles(DOTTables, "*.xml");
            try
            {
                FileInfo firstFile = files != null && files.Length > 0 ? new FileInfo(files[0]) : null;
                // Freshness is judged from files[0] alone. When its CreationTime is within the
                // last seven days, every XML file in the folder is loaded, whatever dot_number or
                // mc_number was passed. Otherwise the web pages are fetched again.
                if (files != null && files.Length != 0 && firstFile != null && firstFile.Exists && firstFile.CreationTime > DateTime.Now.AddDays(-7))
                {
                    foreach (string file in files)
                    {
                        DataTable table = new DataTable();
                        // Each table takes its file name without the extension, so "Carrier
                        // Info.xml" becomes "Carrier Info". These are the names getDataSetNow
                        // writes. ReadXml relies on the schema those files were written with.
                        string tableName = new FileInfo(file).Name.Replace(".xml", "");
                        table.TableName = tableName;
                        table.ReadXml(Path.GetFullPath(file));
                        ds.Tables.Add(table);
                    }
                }
                else
                {
                    ds = getDataSetNow(dot_number, mc_number, "");
                }
            }
            catch
            {

            }

            // If an exception was caught, ds holds only the tables loaded before it, or none.
            return ds;
        }

        /// <summary>
        /// Fetches the SAFER snapshot first, because a match there can replace dot_number with the
        /// scraped value used for the profile URL. It then builds the DataSet from the profile page
        /// and refreshes the XML cache. The url argument is overwritten before use.
        /// </summary>
        public static DataSet getDataSetNow(string dot_number, string mc_number = "", string url = "")
        {
            DataTable violationsDataTable = new DataTable();

            DataSet ds = new DataSet();

            string mc_number_url = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string={mc_number}";


            if (!string.IsNullOrWhiteSpace(mc_number) || !string.IsNullOrWhiteSpace(dot_number))
            {
                if (!string.IsNullOrWhiteSpace(dot_number))
                {
                    // When both numbers are given, the USDOT query replaces the MC query.
                    mc_number_url = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string={dot_number}";
                }

                var snapshotWeb = new HtmlWeb();
                var snapshotDoc = snapshotWeb.Load(mc_number_url);

                var snapshotTables = snapshotDoc.DocumentNode.SelectNodes("//table");
                // A snapshot page with no tables ends the call with an empty DataSet, so the
                // profile page is not read.
                if (snapshotTables is null)
                    return ds;
                foreach (var item in snapshotTables)
                {
                    // Only a table whose text contains the MC number without leading zeros is
                    // parsed, so "001234" is searched as "1234". With an empty mc_number,
                    // Contains("") is true for every table, so the first table with a DOT match
                    // wins.
                    if (item.InnerText.Contains(mc_number.TrimStart('0')))
                    {
                        MatchCollection tDOT = Regex.Matches(item.InnerText, "(DOT Number:)+\\s?[0-9]{4,}");
                        MatchCollection tMC = Regex.Matches(item.InnerText, "(MC-)+[0-9]{4,}");
                        MatchCollection tcurname = Regex.Matches(item.InnerText, "(Legal Name:)+[0-9A-Za-z\\s\\,\\.\\-\\#]{6,}");
                        MatchCollection tDBAname = Regex.Matches(item.InnerText, "(DBA Name:)+[0-9A-Za-z\\s\\,\\.\\-\\#]{4,}");
                        // Both address patterns run on text with &nbsp; and runs of spaces
                        // collapsed. Each match must end in a five-digit code or a
                        // three-plus-three alphanumeric code.
                        MatchCollection tphysicaladdress = Regex.Matches(item.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), "(Physical Address:)+[0-9A-Za-z\\s\\,\\.\\r\\&\\;\\n\\#\\-]{7,}\\s{1,3}([0-9]{5}|[0-9A-Z]{3}\\s?\\-?[0-9A-Z]{3})+");
                        MatchCollection tmailingaddress = Regex.Matches(item.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), "(Mailing Address:)+[0-9A-Za-z\\s\\,\\.\\r\\&\\;\\n\\#\\-]{7,}\\s{1,3}([0-9]{5}|[0-9A-Z]{3}\\s?\\-?[0-9A-Z]{3})+");
                        MatchCollection tcurphone = Regex.Matches(item.InnerText, "(Phone:)+[0-9\\-\\(\\)\\s]{10,}");
                        MatchCollection tcurtrucks = Regex.Matches(item.InnerText, "(Power Units:)+[0-9\\s]{1,}");
                        MatchCollection tcurdrivers = Regex.Matches(item.InnerText, "(Drivers:)+[0-9\\s]{1,}");
                        if (tDOT.Count > 0)
                        {

                            // The dot_number parameter is overwritten here with the scraped value,
                            // and the profile URL later in this method is built from it.
                            dot_number = (from Match dd in tDOT
                                          select dd.Value).FirstOrDefault().Replace("DOT Number:", "").Trim();
                            // MC_Number falls back to 0 when no "MC-" match exists or its digits
                            // don't parse.
                            var MC_Number = int.TryParse((from Match dd in tMC
                                                          select dd.Value)?.FirstOrDefault()?.Replace("MC-", ""), out var tmpMC_Number) ? tmpMC_Number : 0;

                            // The custom format pads to six digits, so 12345 becomes "012345".
                            var MC_NUMBER = MC_Number.ToString("00000#");
                            var DOT_NUMBER = (from Match dd in tDOT
                                              select dd.Value).FirstOrDefault()?.Replace("DOT Number:", "").Trim();
                            var CUR_NAME = (from Match dd in tcurname
                                            select dd.Value).FirstOrDefault()?.Replace("Legal Name:", "").Trim();
                            var DBA_NAME = (from Match dd in tDBAname
                                            select dd.Value).FirstOrDefault()?.Replace("DBA Name:", "").Trim();


                            // Line breaks in the matched address become commas and doubled spaces
                            // are reduced. Stray 'P' characters and commas are then trimmed from
                            // both ends.
                            var PHYSICAL_ADDRESS = (from Match dd in tphysicaladdress
                                                    select dd.Value).FirstOrDefault()?.Replace("Physical Address:", "").Trim()
                                                    .Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ").Trim('P').Trim(',').Trim();
                            var MAILING_ADDRESS = (from Match dd in tmailingaddress
                                                   select dd.Value).FirstOrDefault()?.Replace("Mailing Address:", "").Trim()
                                                  .Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " "); ;
                            var phone = (from Match dd in tcurphone
                                         select dd.Value).FirstOrDefault()?.Replace("Phone:", "").Trim();
                            var TRUCKS = (from Match dd in tcurtrucks
                                          select dd.Value).FirstOrDefault()?.Replace("Power Units:", "").Trim();
                            var DRIVERS = (from Match dd in tcurdrivers
                                           select dd.Value).FirstOrDefault()?.Replace("Drivers:", "").Trim();

                            // The summary goes to the shared CarrierFoundInfo field and to the
                            // CarrierFoundInfoTXT file. A failed write leaves the field set and is
                            // ignored.
                            CarrierFoundInfo = $"MC: {MC_NUMBER} DOT: {DOT_NUMBER} Trucks: {TRUCKS} Drivers: {DRIVERS}" +
                                $"\nPhone: {phone}\nCarrier: {CUR_NAME}  DBA Name: {DBA_NAME}\nPhysical Address: {PHYSICAL_ADDRESS} " +
                                $"\nMailing Address: {MAILING_ADDRESS}";
                            FileInfo carrierFile = new FileInfo(CarrierFoundInfoTXT);
                            if (!carrierFile.Directory.Exists)
                            {
                                carrierFile.Directory.Create();
                            }
                            try
                            {
                                File.WriteAllText(CarrierFoundInfoTXT, CarrierFoundInfo);
                            }
                            catch
                            {

                            }
                            // Only the first table that has a DOT match is used.
                            break;
                        }

                    }
                }

            }

            // If no snapshot table matched, this still uses the dot_number passed in.
            url = $"{Helper.publicSite("ai.fmcsa.dot.gov")}/SMS/Carrier/{dot_number}/CompleteProfile.aspx#Downloads";

            var web = new HtmlWeb();
            try
            {
                var doc = web.Load(url);





                // Rebuilds a grid from flat cell texts in which "End Row" marks row ends. Both
                // splits keep their captured separators as elements. For ["Date","Number","End
                // Row","a","b","End Row"], the joined text "|Date|Number|End Row|a|b|End Row"
                // splits into "|Date|Number|", "End Row", "|a|b|", "End Row" and "". The first
                // becomes ["", "|", "Date", "|", "Number", "|", ""], seven elements, while "End
                // Row" and "" become one-element rows.
                DataTable create_table(List<string> list_sorted_table_from_html)
                {
                    string[] as_list = Regex.Split("|" + string.Join("|", list_sorted_table_from_html), @"(End Row)+");
                    List<object[]> tmp_table = new List<object[]>();

                    foreach (var chk in as_list)
                    {
                        var splitCells = Regex.Split(chk, @"(\|)+");
                        tmp_table.Add(splitCells);
                    }
                    // The widest row sets the column count, and the first row of that width
                    // supplies the header names.
                    var columnsCounter = (from row in tmp_table
                                          select row.Length).Max();
                    var headerCells = (from widestRow in tmp_table.Where(row => row.Length == columnsCounter)
                               select widestRow).FirstOrDefault();

                    DataTable dtAfter = new DataTable();
                    int cellPosition = 0;
                    List<int> _indx = new List<int>();
                    foreach (var headerCell in headerCells)
                    {
                        var v = headerCell.ToString();
                        // Blank header cells become "Column{position}", so the example's first and
                        // last cells give Column0 and Column6.
                        var _v = !string.IsNullOrWhiteSpace(v) ? v.Trim() : $"Column{cellPosition}";

                        // Separator elements are skipped, and _indx keeps the raw positions of
                        // real cells, [0, 2, 4, 6] in the example.
                        if (_v != "|")
                        {
                            // A repeated header name gets its raw position appended, so a second
                            // "Type" at position 8 becomes "Type8".
                            if (dtAfter.Columns.Contains(_v))
                            {
                                _v = $"{_v}{cellPosition}";
                            }

                            dtAfter.Columns.Add(_v, typeof(string));
                            _indx.Add(cellPosition);
                        }

                        cellPosition++;
                    }

                    // Only rows exactly as wide as the header row are kept, so marker rows and
                    // shorter rows are dropped. The header row itself is added as the first data
                    // row.
                    foreach (var lstArray in tmp_table.Where(row => row.Length == columnsCounter))
                    {
                        List<object> listItems = new List<object>();
                        foreach (var indexToAdd in _indx)
                        {

                            listItems.Add(lstArray[indexToAdd]);
                        }

                        dtAfter.Rows.Add(listItems.ToArray());
                    }

                    // Violations are extracted only when all five inspection headers are present
                    // as column names.
                    List<string> inspectionListHeaders = "Inspection Date,Number,State,Plate Number,Type".Split(',').ToList();

                    var coundOfColumns = inspectionListHeaders.Where(str => dtAfter.Columns.Contains(str)).Count();
                    List<string> resultSet = new List<string>();
                    if (coundOfColumns == inspectionListHeaders.Count)
                    {
                        DataTable violationsTable = new DataTable();
                        int maxLenghtColumns = 0;
                        try
                        {
                            // This is the width of rows that hold a cell containing "Violation"
                            // and longer than 100 characters. With no such row, Max throws on the
                            // empty sequence and the width stays 0.
                            maxLenghtColumns = (from row in tmp_table
                                                from cell in row
                                                where cell.ToString().Contains("Violation") && cell.ToString().Length > 100
                                                select row).ToList().Select(row => row.Length).Max();
                        }
                        catch { }

                        string inspectionDate = "";
                        string inspectionNumber = "";
                        foreach (var itm in tmp_table)
                        {
                            // Header-width rows set the current inspection date and number, which
                            // the violation rows after them reuse. The violation rows must
                            // therefore follow their inspection row. The header row itself first
                            // sets both to its own header text.
                            if (itm.Length == columnsCounter)
                            {
                                var headerRow = (from drw in tmp_table.Where(drr => drr.Length == columnsCounter)
                                                 select drw).ToList().FirstOrDefault();
                                // IndexOf compares the raw, untrimmed cell text with the header
                                // names exactly.
                                int dateIndex = headerRow.ToList().IndexOf(inspectionListHeaders[0]);
                                int numberIndex = headerRow.ToList().IndexOf(inspectionListHeaders[1]);
                                inspectionDate = itm[dateIndex].ToString();
                                inspectionNumber = itm[numberIndex].ToString();
                                var profileHtml = doc.DocumentNode.OuterHtml;
                                int linkStart = Math.Max(0, profileHtml.IndexOf(inspectionNumber) - 100);
                                var inspectionLink = profileHtml.IndexOf(inspectionNumber) < 0 ? "" : Regex.Match(profileHtml.Substring(linkStart, Math.Min(130, profileHtml.Length - linkStart)), @"(/SMS/Event/Inspection/)+[0-9]{5,}(.aspx)+").Value.ToString();
                            }
                            else if (itm.Length == maxLenghtColumns)
                            {


                                // Every cell of a violation-width row that mentions "Violation"
                                // becomes one row of the violations table.
                                for (int ih = 0; ih < itm.Length; ih++)
                                {

                                    var r = itm[ih].ToString();

                                    if (r.Contains("Violation"))
                                    {
                                        r = r.Replace("\r\n", " ").Trim();
                                        // Runs of two or more whitespace characters become field
                                        // separators, and "|(OOS)" is then removed.
                                        r = Regex.Replace(r, @"[\s]{2,}", "|").Trim();
                                        r = r.Replace("|(OOS)", "");
                                        // The next real cell is at ih + 2, because ih + 1 holds a
                                        // captured "|" separator. It is appended only when that
                                        // index exists. A row is thus date|number|violation
                                        // fields|next cell.
                                        string val = inspectionDate + "|" + inspectionNumber + "|" + r + (itm.Length > ih + 2 ? "|" + itm[ih + 2].ToString().Replace("\r\n", " ").Trim() : "");
                                        resultSet.Add(val);

                                        if (violationsTable.Columns.Count != val.Split('|').ToList().Count)
                                        {
                                            List<string> headers = "".Split('|').ToList();
                                            // Because val always has at least three fields,
                                            // headers (a single empty string) never matches
                                            // columnCount, so new columns are always named
                                            // Column{n}.
                                            int columnCount = val.Split('|').ToList().Count + 1;
                                            // Columns are added whenever a row needs more of them,
                                            // sized one wider than that row's field count.
                                            if (violationsTable.Columns.Count < columnCount)
                                            {
                                                for (int cbx = violationsTable.Columns.Count; cbx < columnCount; cbx++)
                                                {
                                                    if (headers.Count == columnCount)
                                                    {
                                                        violationsTable.Columns.Add(headers[cbx], typeof(string));
                                                    }
                                                    else
                                                    {
                                                        violationsTable.Columns.Add($"Column{cbx}", typeof(string));
                                                    }
                                                }
                                            }
                                        }

                                        // Rows.Add fills the leading columns, and any columns
                                        // beyond the value count stay null.
                                        object[] violationRow = val.Split('|').ToArray();
                                        violationsTable.Rows.Add(violationRow);
                                    }
                                }
                            }

                        }

                        // This assigns the enclosing method's violationsDataTable, which the table
                        // loop checks right after each create_table call.
                        violationsDataTable = violationsTable;
                    }

                    return dtAfter;
                }


                // The full profile HTML is kept in the shared SAFER_OuterHtml field.
                SAFER_OuterHtml = doc.DocumentNode.OuterHtml;
                var table = doc.DocumentNode.SelectNodes("//table");

                List<List<string>> MatrixData = new List<List<string>>();
                List<tblMatches> list = new List<tblMatches>();
                List<string> cellTextsInOrder = new List<string>();
                try
                {
                    // When the basicInfo heading is missing, SelectNodes returns null and the
                    // chained call throws. The catch returns ds while it is still empty.
                    _ = doc.DocumentNode.SelectNodes(@"//*[@id=""basicInfo""]/div/h3").FirstOrDefault().InnerText;
                }
                catch { return ds; }
                var _carr = doc.DocumentNode.SelectNodes(@"//*[@id=""basicInfo""]/div/h3").FirstOrDefault().InnerText;
                // With CRLF removed, runs of whitespace become ", " and ":," becomes ":". So
                // "Address:   123 Main St" turns into "Address: 123 Main St", and the label is
                // stripped when the row is added.
                var _carrAddress = Regex.Replace(
                    doc.DocumentNode.SelectNodes(@"//*[@id=""basicInfo""]/ul/li[1]").FirstOrDefault().InnerText.Replace("\r\n", "").Trim(), @"[\s]{2,}", ", ").Replace(":,", ":");
                var _carrVeh = Regex.Replace(
                    doc.DocumentNode.SelectNodes(@"//*[@id=""basicInfo""]/ul/li[2]").FirstOrDefault().InnerText.Replace("\r\n", "").Trim(), @"[\s]{2,}", ", ").Replace(":,", ":");
                var _carDrv = Regex.Replace(doc.DocumentNode.SelectNodes(@"//*[@id=""basicInfo""]/ul/li[3]").FirstOrDefault().InnerText.Replace("\r\n", "").Trim(), @"[\s]{2,}", ", ").Replace(":,", ":");
                var _carrDot = Regex.Replace(doc.DocumentNode.SelectNodes(@"//*[@id=""dot-num-li""]").FirstOrDefault().InnerText.Replace("\r\n", "").Trim(), @"[\s]{2,}", ", ").Replace(":,", ":");

                DataTable dt = new DataTable();
                dt.Columns.Add("Title", typeof(string));
                dt.Columns.Add("Value", typeof(string));

                dt.Rows.Add(new object[] { "DOT Number", _carrDot.Replace("U.S. DOT#: ", "") });
                dt.Rows.Add(new object[] { "Carrier Name", _carr });
                dt.Rows.Add(new object[] { "Carrier Address", _carrAddress.Replace("Address: ", "") });
                dt.Rows.Add(new object[] { "Carrier Vehicles", _carrVeh.Replace("Number of Vehicles: ", "") });
                dt.Rows.Add(new object[] { "Carrier Drivers", _carDrv.Replace("Number of Drivers: ", "") });

                // The carrier summary is always Tables[0], named "Carrier Info".
                ds.Tables.Add(dt);
                ds.Tables[0].TableName = "Carrier Info";



                foreach (var table1 in table)
                {
                    // Descendants also returns rows of nested tables, so their cells appear in the
                    // outer table's list too.
                    foreach (HtmlNode row in table1.Descendants("tr").Skip(0))
                    {
                        IEnumerable<HtmlNode> cells = row.Elements("td");
                        IEnumerable<HtmlNode> thCells = row.Elements("th");
                        List<int> lastIndexN = new List<int>();
                        foreach (var htm in cells)
                        {
                            // Cells are keyed by their start offset in the HTML, so sorting later
                            // restores document order across td and th cells.
                            list.Add(new tblMatches() { str_index = htm.InnerStartIndex, str_value = htm.InnerText.Trim() });
                            lastIndexN.Add(htm.InnerStartIndex + 1);
                        }
                        foreach (var htm in thCells)
                        {
                            list.Add(new tblMatches() { str_index = htm.InnerStartIndex, str_value = htm.InnerText.Trim() });
                            lastIndexN.Add(htm.InnerStartIndex + 1);
                        }
                        if (list.Count > 0 && lastIndexN.Count > 0)
                        {
                            // The marker's key is one past the start of the row's last cell. It
                            // therefore sorts after that cell and before the next row's cells.
                            list.Add(new tblMatches() { str_index = lastIndexN.Max(), str_value = "End Row" });
                        }
                    }
                    cellTextsInOrder = (from d in list.OrderBy(d => d.str_index) select d.str_value).ToList();
                    MatrixData.Add(cellTextsInOrder);
                    // The list is cleared per HTML table, so each generated table holds only its
                    // own rows.
                    list = new List<tblMatches>();

                    int k = ds.Tables.Count;
                    // create_table must run before the violations check below, since it is what
                    // fills violationsDataTable.
                    ds.Tables.Add(create_table(cellTextsInOrder));
                    // Tables are named by their index in ds, so the first HTML table becomes
                    // "Table 1".
                    ds.Tables[k].TableName = $"Table {k}";
                    if (violationsDataTable.Columns.Count > 1)
                    {
                        k = ds.Tables.Count;
                        ds.Tables.Add(violationsDataTable);
                        // The first violations table is "Violations", and later ones are suffixed
                        // with their index. The variable is then reset so a table is added only
                        // once.
                        ds.Tables[k].TableName = ds.Tables.Contains("Violations") ? $"Violations {k}" : $"Violations";
                        violationsDataTable = new DataTable();
                    }
                }




                // Every table, including the carrier info and violations tables, is written to
                // {DOTTables}/{TableName}.xml, the names GetDOT_DataSet reads back.
                foreach (DataTable dat in ds.Tables)
                {


                    var file_name = $@"{DOTTables}/{dat.TableName}" + ".xml";

                    FileInfo finfo = new FileInfo(file_name);



                    if (!finfo.Directory.Exists)
                    {
                        finfo.Directory.Create();
                    }

                    // A file is rewritten only when it is missing or its CreationTime is more than
                    // seven days old. Newer files are left as they are.
                    if ((finfo.Exists && finfo.CreationTime < DateTime.Now.AddDays(-7)) || !finfo.Exists)
                    {
                        try
                        {
                            dat.WriteXml(file_name, System.Data.XmlWriteMode.WriteSchema);
                            // The creation time is set explicitly because overwriting an existing
                            // file keeps its old creation time, which would defeat the seven-day
                            // check in GetDOT_DataSet.
                            File.SetCreationTime(file_name, DateTime.Now);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }
            catch
            {

            }

            // After a caught exception, ds contains only the tables added before it.
            return ds;
        }
    }
}
