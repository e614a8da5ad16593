/*
 * Sends a batch of prepared text messages and can also pass message notices to text-to-speech. The
 * constructor does its work on a BackgroundWorker but does not return until the worker finishes,
 * pumping window messages with Application.DoEvents meanwhile so the form keeps responding. For
 * each message it sends approved texts that are not blank and logs each one that has a recipient
 * to tblAutoSentEmailsTexts. It also gathers the recipients whose phone provider is not set up;
 * that list is written to a text file and opened, followed by the sent-messages file.
 * readMessageNotices hands a time-of-day greeting to textToSpeech, then joins each message's
 * subject and body into one text and hands that over too.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;

using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.speech;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.Auto_Communicate
{

    public class sendMultipleNotices
    {
        List<string> notSetupDrivers = new List<string>();

        //Auto Comm Msgs
        public sendMultipleNotices(List<sendTextMessage.sendTextMessageParameters> messages)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, ee) =>
            {
                string phone_setup_not_found_txt = Helper.doc_Destination + "/textSetupRequired.txt";
                List<string> not_Setup_phone_numbers = new List<string>();

                // The previous sent-messages file is removed before sending; if the delete fails,
                // the error is ignored and sending goes on.
                if (File.Exists(sendTextMessage.textMessageSentFile))
                {
                    try
                    {
                        File.Delete(sendTextMessage.textMessageSentFile);
                    }
                    catch { }
                }

                foreach (var msg in messages)
                {
                    // Only approved messages with text are sent, but the setup check below runs
                    // for every message, sent or not.
                    if (!string.IsNullOrWhiteSpace(msg.textMessage) &&
                        msg.sendingIsApproved == true)
                    {
                        new sendTextMessage(msg);

                        if (!string.IsNullOrWhiteSpace(msg.thisEmailText.sentTo))
                        {
                            bool addNew = false;
                            // A blank ID means no saved row exists yet, so null is passed as the
                            // key value instead of the ID.
                            if (string.IsNullOrWhiteSpace(msg.thisEmailText.AutoSentEmailsTextsID))
                            {
                                addNew = true;
                            }
                            updateData.insertUpdateSQL("AutoSentEmailsTextsID,staffID,LoadNumber,sentTo,sentFrom,deptName,deptNumber,emailOrText,subject,bodyMessage,attachments,MC_Number,sentBy",
                                                   "tblAutoSentEmailsTexts",
                                                   "AutoSentEmailsTextsID",
                                                   new List<object>()
                                                   {
                                                    addNew ? null : msg.thisEmailText.AutoSentEmailsTextsID,
                                                    msg.thisEmailText.staffID,
                                                    msg.thisEmailText.LoadNumber,
                                                    msg.thisEmailText.sentTo,
                                                    msg.thisEmailText.sentFrom,
                                                    msg.thisEmailText.deptName,
                                                    msg.thisEmailText.deptNumber,
                                                    msg.thisEmailText.emailOrText,
                                                    msg.thisEmailText.subject,
                                                    msg.thisEmailText.bodyMessage,
                                                    msg.thisEmailText.attachments_to_db,
                                                    Helper.carrier.Item1,
                                                    msg.thisEmailText.sentBy
                                                   });
                        }

                    }


                    if (msg.textSetupIsMissing)
                    {
                        // Entries are compared as whole strings, so the same department, ID and
                        // phone listed twice appear once.
                        var s_line = msg.dept + " ID#: " + msg.id_number + "   Phone: " + msg.textTo;

                        if (!not_Setup_phone_numbers.Contains(s_line))
                        {
                            not_Setup_phone_numbers.Add(s_line);
                        }
                    }
                }

                // Entries from notSetupDrivers are added after the messages' own entries, skipping
                // exact duplicates.
                if (notSetupDrivers.Count > 0)
                {
                    foreach (var driver in notSetupDrivers)
                    {
                        if (!not_Setup_phone_numbers.Contains(driver))
                        {
                            not_Setup_phone_numbers.Add(driver);
                        }
                    }
                }

                if (not_Setup_phone_numbers.Count > 0)
                {
                    // The report is a header line, a blank line, then one entry per line; it is
                    // written only when at least one entry exists, and it replaces any earlier
                    // report.
                    File.WriteAllText(phone_setup_not_found_txt, "PHONE PROVIDER NOT SETUP\n\n" + string.Join("\n", not_Setup_phone_numbers.ToArray()));

                    if (File.Exists(phone_setup_not_found_txt))
                        Helper.openItem(phone_setup_not_found_txt);
                }

                Helper.openItem(sendTextMessage.textMessageSentFile);
            };
            worker.RunWorkerCompleted += (s, ee) =>
            {

            };
            worker.RunWorkerAsync();

            // Blocks the caller until DoWork ends while still processing UI events;
            // RunWorkerCompleted does nothing.
            while (worker.IsBusy)
                Application.DoEvents();

        }

        /// <summary>
        /// Returns the constant "Spoken" in every case; the greeting goes to textToSpeech before
        /// the notices are gathered.
        /// </summary>
        public static string readMessageNotices(List<sendTextMessage.sendTextMessageParameters> messages)
        {
            string greeting;

            DateTime timeOfDay = DateTime.Now;

            // Hours 0–11 give morning, 12–17 afternoon and 18–23 evening, e.g. 17:59 is afternoon
            // and 18:00 is evening.
            if (timeOfDay.Hour < 12)
                greeting = "morning";
            else if (timeOfDay.Hour < 18)
                greeting = "afternoon";
            else
                greeting = "evening";


            textToSpeech speech_intro = new textToSpeech("Good " + greeting + ".");
            string notices = "";

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, ee) =>
            {
                foreach (var msg in messages)
                {
                    var head = msg.thisEmailText.subject;
                    var body = msg.thisEmailText.bodyMessage;

                    // Each message adds "subject.\tbody.\t", so two messages give
                    // "S1.\tB1.\tS2.\tB2.\t"; an empty list leaves the text empty.
                    notices += head + ".\t" + body + ".\t";
                }
            };
            worker.RunWorkerCompleted += (s, ee) =>
            {

            };
            worker.RunWorkerAsync();

            // The wait makes sure notices is complete before it is handed to textToSpeech.
            while (worker.IsBusy)
                Application.DoEvents();

            textToSpeech speech_notices = new textToSpeech(notices);
            return "Spoken";
        }
    }
}
