/*
 * Loads every stored regular expression from the tblRegEx table and packs them into one GET_REGEX
 * object, with one property per pattern title. The date and time patterns are also joined into a
 * combined date-time pattern with named groups. The file also holds the settings type for an input
 * dialog and the string constants that pick which control that dialog uses for its second input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Data;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;

namespace ELNEBEX
{
    public static partial class Helper
    {      
        public partial class GET_REGEX
        {
            public static GET_REGEX Get(string whichRegex = "")
            {
                var patterns = new GET_REGEX();

                // Every call runs the query again and reads the whole table, so a changed row
                // shows up on the next call without any caching.
                var MASTER_LIST = DataAccess.DapperAccess.getDataSimpleMySQL<GET_REGEX, dynamic>("SELECT RegExID,RegExTitle,RegExValue FROM tblRegEx", new { }, "");

                // FirstOrDefault gives null when no row has this title. If several rows share a
                // title, the first one returned wins, and the query has no ORDER BY to fix which
                // one that is.
                string TIME_REG_ALL = MASTER_LIST.Where(a => a.RegExTitle == "Time").Select(a => a.RegExValue).FirstOrDefault();
                string DATE_REG_ALL = MASTER_LIST.Where(a => a.RegExTitle == "Date").Select(a => a.RegExValue).FirstOrDefault();
                // Both the Time and Date rows must exist, or Trim on null throws here. For
                // example, a date pattern \d{2}/\d{2} and a time pattern \d{2}:\d{2} give a
                // combined pattern that matches "01/02 at 10:30". The Date group captures "01/02",
                // the separator " at " fits the 1 to 20 letter, colon, semicolon, whitespace or
                // hyphen class, and the Time group captures "10:30".
                string DATETIME_REG_ALL = "(?<Date>" + DATE_REG_ALL.Trim() + ")" + @"[A-Za-z\:\;\s\-]{1,20}" + "(?<Time>" + TIME_REG_ALL.Trim() + ")";
                string ADDRESS_CITY_STATE_ZIP_REG = MASTER_LIST.Where(a => a.RegExTitle == "AddressCityStateZip").Select(a => a.RegExValue).FirstOrDefault();
                string CITY_STATE_ZIP_REG = MASTER_LIST.Where(a => a.RegExTitle == "CityStateZip").Select(a => a.RegExValue).FirstOrDefault();
                string CITY_STATE_REG = MASTER_LIST.Where(a => a.RegExTitle == "CityState").Select(a => a.RegExValue).FirstOrDefault();               

                if (whichRegex.Trim().ToLower() == "time") { TIME_REG_ALL.Trim(); }
                else if (whichRegex.Trim().ToLower() == "date") { DATE_REG_ALL.Trim(); }

                else if (whichRegex.Trim().ToLower() == "datetime") { string.Concat("(?<Date>", DATE_REG_ALL.Trim(), ")", @"[A-Za-z\:\;\s]{1,10}", "(?<Time>", TIME_REG_ALL.Trim(), ")"); }

                // The date and time properties keep the raw text from the table, untrimmed. Only
                // the combined pattern uses trimmed parts.
                patterns.DATE_REGEX = DATE_REG_ALL;
                patterns.DATETIME_REGEX = DATETIME_REG_ALL;
                patterns.TIME_REGEX = (TIME_REG_ALL);
                patterns.ADDRESS_CITY_STATE_ZIP_REGEX = ADDRESS_CITY_STATE_ZIP_REG;
                patterns.CITY_STATE_ZIP_REGEX = CITY_STATE_ZIP_REG;
                patterns.CITY_STATE_REGEX = CITY_STATE_REG;

                // Any title missing from the table leaves its property null, so callers must check
                // before building a Regex.
                patterns.MC_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "MC").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.DOT_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "DOT").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.VIN_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "VIN").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.EIN_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "EIN").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.SSN_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "SSN").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.AMOUNT_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "DollarAmount").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.PHONE_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "Phone").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.COMPANY_NAME_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "CompanyName").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.LOAD_NUMBER_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "LoadNumber").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.EMAIL_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "Email").Select(a => a.RegExValue).FirstOrDefault(); ;
                patterns.WEBSITE_OR_DOMAIN_REGEX = MASTER_LIST.Where(a => a.RegExTitle == "WebSiteOrDomain").Select(a => a.RegExValue).FirstOrDefault(); ;


                return patterns;
                
            }
        }
        

        public class GET_UNIT_COUNT
        {
            public string YearAndMonth { get; set; }
            public string UnitName { get; set; }
            public string Dept { get; set; }
        }

        public class input_dialog
        {
            /// <summary>
            /// This default is text in yyyy-MM-dd form, not a DateTime value.
            /// </summary>
            public string dateDefault { get; set; } = "2000-01-01";
            /// <summary>
            /// This is a string so that it can hold any of the constants below. It starts as
            /// "TextBox".
            /// </summary>
            public string control_to_use { get; set; } = Helper.input_dialog_second_input_Control.textBox;

            public string ok_text { get; set; }
            public string msgTitle { get; set; }
            public string msgInstructions { get; set; }

            public string msgInputHeader1 { get; set; }
            public string msgPlaceHolderPlusInputValue1 { get; set; }
            public bool enablePlaceHolder1 { get; set; } = true;

            public string msgInputHeader2 { get; set; }
            public string msgPlaceHolderPlusInputValue2 { get; set; }
            /// <summary>
            /// The list has no initializer, so it stays null until a caller sets it.
            /// </summary>
            public System.Collections.Generic.List<string> comboBoxItems { get; set; }
        }

        /// <summary>
        /// define the control to use as the input
        /// </summary>
        public static class input_dialog_second_input_Control
        {
            /// <summary>
            /// Each value is plain text, compared as a string against control_to_use.
            /// </summary>
            public const string textBox = "TextBox";
            public const string comboBox = "ComboBox";
            public const string dateTimePicker = "DateTimePicker";
        }
    }
}
