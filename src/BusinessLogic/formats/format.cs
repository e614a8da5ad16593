/*
 * Gathers the program's formatting helpers in one static class. Most members forward to methods
 * kept in other classes, either as public Func fields or as one-line wrappers. The class's own
 * logic covers duplicate counting, Excel column letters, control colours, RichTextBox highlighting
 * and load status colour codes. formatExtensions exposes the string formats as extension methods
 * that call back into format, so both ways of calling run the same code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.UI;

namespace ELNEBEX.BusinessLogic.formats
{
    /// <summary>
    /// The formats shared across the program. Where a format already stands in another class
    /// (frmSetupDepts, formatMy, Load, time, readExcelAndCSV, InvoiceReceipts), this points at it.
    /// </summary>
    public static class format
    {
        /// <summary>
        /// These are public mutable fields bound once when the type initializes, so assigning one
        /// replaces that formatter for every caller.
        /// </summary>
        public static Func<string, string> phoneFormat = frmSetupDepts.phoneFormat;
        public static Func<string, string> Identifier_Number_Formatted = frmSetupDepts.Identifier_Number_Formatted;
        public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace = ELNEBEX.BusinessLogic.Load.ReplaceCamelCaseUnderScoreWithSpace;

        /// <summary>
        /// Unlike the Func fields, these wrappers always call the current target method and cannot
        /// be reassigned.
        /// </summary>
        public static string properFormat(string s) => frmSetupDepts.properFormat(s);
        public static string moneyFormat_to_db(string s) => frmSetupDepts.moneyFormat_to_db(s);
        public static string moneyFormat_to_display(string s) => frmSetupDepts.moneyFormat_to_display(s);
        public static double toDouble_string(string s) => frmSetupDepts.toDouble_string(s);
        public static string percentFormat_to_db(string s) => frmSetupDepts.percentFormat_to_db(s);
        public static string percentFormat_from_db(string s, string format_percent_decimals = "") => frmSetupDepts.percentFormat_from_db(s, format_percent_decimals);
        public static string percentFormat_from_number(string s, string format_percent_decimals = "") => frmSetupDepts.percentFormat_from_number(s, format_percent_decimals);

        public static DateTime toDateTime(string s) => read_documents.readExcelAndCSV.toDateTime(s);
        /// <summary>
        /// Both date forms parse through toDateTime first, so any input it accepts can be written
        /// either for display or for the database.
        /// </summary>
        public static string dateFormat_to_display(string s) => toDateTime(s).ToString("MM/dd/yyyy");
        public static string dateFormat_to_db(string s) => toDateTime(s).ToString("yyyy-MM-dd");
        public static string timeFormat_to_display(string s) => read_documents.readExcelAndCSV.timeFormat_to_display(s);
        public static string timeFormat_to_db(string s) => read_documents.readExcelAndCSV.timeFormat_to_db(s);
        public static string get_duration_from_seconds_2(int seconds, bool showHoursMinutesSeconds = false) => time_settings.time.get_duration_from_seconds_2(seconds, showHoursMinutesSeconds);

        /// <summary>
        /// A null input is treated as empty, so "A-1 b" gives "A1b" and null gives "".
        /// </summary>
        public static Func<string, string> getAlphaNumericOnly = s => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray());
        public static Func<string, string> getAlphaOnly = formatMy.alphaOnly;
        public static Func<string, string> getNumericOnly = formatMy.numericOnly;
        /// <summary>
        /// 10 km gives 6.21371192, which rounds to 6.21 with the default two decimals.
        /// </summary>
        public static double kilometers_To_Miles(double kilometers, int decimals = 2) => Math.Round(kilometers * 0.621371192, decimals);

        public static string FindDuplicateLinQ(string[] arr, int countToBeGreaterThan = 1) => SpreadsheetUploads.InvoiceReceipts.FindDuplicateLinQ(arr, countToBeGreaterThan);

        /// <summary>Each distinct value seen more than countToBeGreaterThan times, with its count.</summary>
        public static List<Tuple<string, int>> FindDuplicateLinQTuple(string[] arr, int countToBeGreaterThan = 1)
        {
            // Grouping uses default string equality, which is case-sensitive: {"a","a","A"} with
            // the default threshold of 1 yields only ("a", 2).
            return arr.GroupBy(x => x).Where(g => g.Count() > countToBeGreaterThan).Select(g => Tuple.Create(g.Key, g.Count())).ToList();
        }

        /// <summary>1 gives "A", 26 "Z", 27 "AA" (Excel column letters).</summary>
        public static string columnNumberToColumnLetter(int columnNumber)
        {
            string letters = "";
            // Subtracting one before each step makes the letters base 26 with no zero digit. For
            // 28, (27 % 26) = 1 gives "B", the number becomes 27 / 26 = 1, and (0 % 26) gives "A",
            // so the result is "AB". Zero or a negative number returns "".
            for (; columnNumber > 0; columnNumber = (columnNumber - 1) / 26)
                letters = (char)('A' + (columnNumber - 1) % 26) + letters;
            return letters;
        }

        public static void controlBackColorAndForeColor(Control ctrl, Color backColor, Color foreColor)
        {
            ctrl.BackColor = backColor;
            ctrl.ForeColor = foreColor;
        }

        public static void controlBackColorAndForeColor(Control ctrl, string backColor, string foreColor)
        {
            // Color.FromName does not throw on an unknown name. It returns a colour with all ARGB
            // parts zero.
            controlBackColorAndForeColor(ctrl, Color.FromName(backColor), Color.FromName(foreColor));
        }

        /// <summary>Marks every occurrence of each word in the box with the given colors and font.</summary>
        public static void formatRichTextBox(this RichTextBox rtb, List<string> words, Color backColor, Color foreColor, Font font, RichTextBoxFinds finds)
        {
            // Empty words are skipped because an empty match would never move the search start
            // forward.
            foreach (string word in words.Where(w => !string.IsNullOrEmpty(w)))
            {
                // Each search starts after the previous match, so overlapping matches are not
                // marked twice: "aa" in "aaa" marks only the match at position 0.
                for (int at = rtb.Find(word, 0, finds); at > -1 && at < rtb.TextLength; at = rtb.Find(word, at + word.Length, finds))
                {
                    rtb.Select(at, word.Length);
                    rtb.SelectionBackColor = backColor;
                    rtb.SelectionColor = foreColor;
                    rtb.SelectionFont = font;
                    // A match that ends at the end of the text stops the loop, so the next search
                    // never starts past the text.
                    if (at + word.Length >= rtb.TextLength) break;
                }
            }
            // Collapsing the selection to the start leaves the last highlighted word unselected.
            rtb.Select(0, 0);
        }

        public class color_code_load_result
        {
            public string LoadNumber { get; set; }
            public string CodeValue { get; set; }
            public Color CodeBackColor { get; set; }
            public Color CodeForeColor { get; set; }
        }

        /// <summary>
        /// The status of each load (from a table of loads, one row, or one Load) with its colors:
        /// Cancelled, Not Invoiced, Not Paid, Not Settled, or "" once all of that is done.
        /// </summary>
        public static List<color_code_load_result> color_code_load(DataTable loads, DataRow loadRow, ELNEBEX.BusinessLogic.Load ld)
        {
            // Every source becomes a getter that returns "" for a missing column. Table rows come
            // first, then loadRow, then ld, and all non-null sources are included in the result.
            var rows = new List<Func<string, string>>();
            if (loads != null) rows.AddRange(loads.AsEnumerable().Select(r => (Func<string, string>)(c => r.Table.Columns.Contains(c) ? r[c].ToString() : "")));
            if (loadRow != null) rows.Add(c => loadRow.Table.Columns.Contains(c) ? loadRow[c].ToString() : "");
            if (ld != null) rows.Add(c => ld[c]?.ToString() ?? "");

            return rows.Select(get =>
            {
                // The tests run in order and the first match wins. Any non-blank Cancelled value
                // beats everything else. An invoiced load whose factored and broker receipts sum
                // to 0 or less is Not Paid. A paid load with a driver 1 settle date before the
                // year 2000 is Not Settled.
                var (code, back, fore) =
                    !string.IsNullOrWhiteSpace(get("Cancelled")) ? ("Cancelled", Color.Red, Color.White)
                    : string.IsNullOrWhiteSpace(get("LoadInvoiceNumber")) ? ("Not Invoiced", Color.Orange, Color.Black)
                    : toDouble_string(get("LoadFactoredAmountReceipt")) + toDouble_string(get("LoadBrokerAmountReceipt")) <= 0 ? ("Not Paid", Color.Yellow, Color.Black)
                    : toDateTime(get("LoadDriver1SettleDate")).Year < 2000 ? ("Not Settled", Color.LightBlue, Color.Black)
                    : ("", Color.LightGreen, Color.Black);
                return new color_code_load_result { LoadNumber = get("LoadNumber"), CodeValue = code, CodeBackColor = back, CodeForeColor = fore };
            }).ToList();
        }

        /// <summary>Excel column letters (as "B,C,F") whose cells are written as dollars, percents or text.</summary>
        public class columnFormats
        {
            public string dollarFieldsString { get; set; }
            public string percentFieldsString { get; set; }
            public string textFieldsString { get; set; }
        }
    }

    /// <summary>The formats above, called on the text itself, as "12.5".moneyFormat_to_db().</summary>
    public static class formatExtensions
    {
        /// <summary>
        /// Each extension only forwards to format, so a change there reaches both calling styles.
        /// </summary>
        public static string properFormat(this string s) => format.properFormat(s);
        public static string moneyFormat_to_db(this string s) => format.moneyFormat_to_db(s);
        public static string moneyFormat_to_display(this string s) => format.moneyFormat_to_display(s);
        public static string percentFormat_to_db(this string s) => format.percentFormat_to_db(s);
        public static string percentFormat_from_db(this string s, string format_percent_decimals = "") => format.percentFormat_from_db(s, format_percent_decimals);
        public static string percentFormat_from_number(this string s, string format_percent_decimals = "") => format.percentFormat_from_number(s, format_percent_decimals);
        public static string dateFormat_to_display(this string s) => format.dateFormat_to_display(s);
        public static string dateFormat_to_db(this string s) => format.dateFormat_to_db(s);
        public static string timeFormat_to_db(this string s) => format.timeFormat_to_db(s);
    }
}
