/*
 * Two checks run before acting on user input. confirmAction shows the shared input dialog and
 * answers "Yes" only when the typed text equals a keyword. validDateRangeAndCurrent builds a
 * newline-separated list of problems with a sequence of stop date-times, and an empty result means
 * every stop passed. Both work through Helper's static fields: the dialog reads and writes
 * Helper.msg*, and the date check uses the database date cached by time.todaysDateFromUTC and the
 * configured day limits.
 */
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.validate
{
    public class validateActions
    {
        public static string confirmAction(string ok_keyword, string msgTitleSrc, string msgInstructionSrc, string msgPlaceHolderSrc, string msgPlaceHolderNewTitleSrc = "", string msgPlaceHolderNewValueSrc = "")
        {
            string rVal = "No";
            var fc = new frmInputCommands();
            // The form reads its texts from Helper, so they must be set before ShowDialog. The
            // entered values come back through the same fields.
            Helper.msgHeader = msgTitleSrc;
            Helper.msgInstruction = msgInstructionSrc;
            Helper.msgPlaceHolder = msgPlaceHolderSrc;
            Helper.msgPlaceHolderNewHeader = msgPlaceHolderNewTitleSrc;
            Helper.msgPlaceHolderNewValue = msgPlaceHolderNewValueSrc;
            fc.TopMost = true;
            fc.BringToFront();
            if (fc.ShowDialog() != DialogResult.OK)
            {
                // Any result other than OK clears both answers, so a cancelled dialog can never
                // match the keyword.
                Helper.msgPlaceHolder = "";
                Helper.msgPlaceHolderNewValue = "";
            }

            // An exact, case-sensitive match in either the main field or the second field gives
            // "Yes": with keyword "DELETE", typing "delete" stays "No".
            if (Helper.msgPlaceHolder != "" && Helper.msgPlaceHolder.Equals(ok_keyword, StringComparison.Ordinal))
            {
                rVal = "Yes";
            }

            if (Helper.msgPlaceHolderNewValue != "" && Helper.msgPlaceHolderNewValue.Equals(ok_keyword, StringComparison.Ordinal))
            {
                rVal = "Yes";
            }
            return rVal;
        }

        public static string validDateRangeAndCurrent(List<string> stopDateTimes)
        {
            string msg = "";
            DateTime _now_CST = DateTime.Now;
            DateTime _now_CST_fromDB;
            // Falls back to the local clock when the cached database date is missing or does not
            // parse.
            _now_CST_fromDB = DateTime.TryParse(Helper._now_CST_fromDB, out _now_CST_fromDB) ? _now_CST_fromDB : _now_CST;
            double todayDiff = _now_CST.Subtract(_now_CST_fromDB).TotalDays;
            //if computer date is wrong or database is inaccessible because mac time not updated
            if (todayDiff > 1 || todayDiff < -1 || string.IsNullOrWhiteSpace(Helper._now_CST_fromDB))
            {
                time_settings.time.todaysDateFromUTC();
                _now_CST_fromDB = DateTime.Parse(Helper._now_CST_fromDB);
                _now_CST = _now_CST_fromDB;
            }



            int i = 0;
            foreach (string stopDateTime in stopDateTimes)
            {
                i++;
                // Text shorter than 12 characters is rejected without parsing, on the view that a
                // bare date is too short to also carry a time.
                if (stopDateTime.Length < 12)
                {
                    msg = msg + string.Format("Stop {0} does not have a valid Date and Time\n", i);
                }
                else
                {
                    if (DateTime.TryParse(stopDateTime, out DateTime stopDateTime_Parsed))
                    {
                        // Positive means the stop is in the past. For example, with "now" 3.5 days
                        // after the stop and daysBeforeToday at 3, the "more than 3 days ago"
                        // message is added.
                        double stopDateDiff = _now_CST.Subtract(stopDateTime_Parsed).TotalDays;   //how many days before

                        //when dates like this "0001-01-01" are in stops, it kicks off incorrect before or after TODAY warning messages
                        if (stopDateTime_Parsed.ToString("yyyy-MM-dd") == "0001-01-01")
                        {
                            msg = msg + string.Format("Stop {0} does not have a valid Date and Time\n", i);
                        }
                        else if (stopDateTime_Parsed < new DateTime(2020, 1, 1))  //hack for Jan dates back in 2011 yield false alarms
                        {
                            // Stops earlier than this fixed cutoff are reported as invalid rather
                            // than as too old.
                            msg = msg + string.Format("Stop {0} does not have a valid Date and Time\n", i);
                        }
                        else if (stopDateDiff > Helper.daysBeforeToday)
                        {
                            msg = msg + string.Format("Stop {0} Date is more than {1} day{2} ago\n", i, Helper.daysBeforeToday, Helper.daysBeforeToday == 1 ? "" : "s");
                        }
                        else if (stopDateDiff < -1 * Helper.daysAfterToday)
                        {
                            msg = msg + string.Format("Stop {0} Date is more than {1} day{2} in the future\n", i, Helper.daysAfterToday, Helper.daysAfterToday == 1 ? "" : "s");
                        }

                        //again if previous stop exists check to see we aren't more that 'max_days_between_pick_and_delivery' days apart
                        if (i > 1)
                        {
                            DateTime.TryParse(stopDateTimes[i - 2], out DateTime prevDateTime_Parsed);
                            double diffBetweenStopDates = stopDateTime_Parsed.Subtract(prevDateTime_Parsed).TotalDays;   //how many days before
                            // A negative gap means the stops are out of order; both times appear
                            // in the message in display format.
                            if (diffBetweenStopDates < 0)
                            {
                                msg = msg + string.Format("Stop {0} Date and Time ({1}) is before Stop {2} Date and Time ({3})\n  Please correct these stops info.\n", i, new formatMy(stopDateTime_Parsed.ToString(), 1, 2).DateTimeToDisplay, i - 1, new formatMy(prevDateTime_Parsed.ToString(), 1, 2).DateTimeToDisplay);
                            }

                            // A gap above max_days_between_pick_and_delivery is reported in
                            // rounded days: 2.6 days shows as 3 days.
                            if (diffBetweenStopDates > Helper.max_days_between_pick_and_delivery)
                            {
                                msg = msg + string.Format("Stop {0} Date and Time ({1}) is {2} day{3} after Stop {4} Date and Time ({5})\n  Please correct these stop date info.\n",
                                    i, new formatMy(stopDateTime_Parsed.ToString(), 1, 2).DateTimeToDisplay, Math.Round(diffBetweenStopDates, 0), Math.Round(diffBetweenStopDates, 0) == 1 ? "" : "s", i - 1, new formatMy(prevDateTime_Parsed.ToString(), 1, 2).DateTimeToDisplay);
                            }
                        }
                    }
                    else
                    {
                        // Text of 12 or more characters that still fails to parse gets the same
                        // invalid message as short text.
                        msg = msg + string.Format("Stop {0} does not have a valid Date and Time\n", i);
                    }
                }
            }
            return msg;
        }
    }
}
