/*
 * Sends one message through the SMTP host in the "gmailSmtpServer" connection string, with SSL and
 * the sender's own address and password as credentials. Everything happens in the constructor. It
 * tries port 587 first and port 465 only if that fails. The outcome is exposed through _Status
 * ("Success" or "Failed") and email_Not_Sent, which is "" after success and names the sender and
 * subject after failure.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using MailKit.Net.Smtp;



namespace ELNEBEX.BusinessLogic.emails
{
    public class emailThru_Gmail
    {
        /// <summary>
        /// Starts as "Failed" and becomes "Success" only after a Send call returns.
        /// </summary>
        string _status;
        string email_not_sent;       

        public string email_Not_Sent => email_not_sent;
        public string _Status => _status;


        public emailThru_Gmail(string emailSender,
        System.Collections.Generic.List<string> emailReceiver,
        System.Collections.Generic.List<string> emailCC,
        System.Collections.Generic.List<string> emailBCC,
        string
        emailSubject, string emailBody, bool isHTML_Body, System.Collections.Generic.List<string> emailAttachments, string emailPWord)
        {
            _status = "Failed";
            try
            {

                // Receivers are comma-joined into one "to" string. HTML bodies get newlines turned
                // into <br>.
                using (MailMessage mail = new MailMessage(emailSender, string.Join(",", emailReceiver), emailSubject,
                       isHTML_Body ? emailBody.Replace("\n", "<br>") : emailBody))
                {
                    if (isHTML_Body) { mail.IsBodyHtml = true; }

                    try
                    {
                        // CC and BCC are comma-joined as well. If the list is empty or malformed,
                        // Add throws, the error is ignored, and the mail goes out without those
                        // addresses.
                        if (emailCC != null)
                        {
                            mail.CC.Add(string.Join(",", emailCC));
                        }
                    }
                    catch
                    {

                    }

                    try
                    {
                        if (emailBCC != null)
                        {
                            mail.Bcc.Add(string.Join(",", emailBCC));
                        }
                    }
                    catch
                    {

                    }

                    if (emailAttachments != null && emailAttachments.Count > 0)
                    {
                        foreach (string file in emailAttachments)
                        {
                            // A missing or unreadable file throws into the outer catch, so nothing
                            // is sent and the mail is marked failed.
                            mail.Attachments.Add(new System.Net.Mail.Attachment(file));
                        }
                    }

                    try
                    {
                        // First attempt, on port 587 with EnableSsl. Any error is caught here so
                        // that the second port can be tried.
                        using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(System.Configuration.ConfigurationManager.ConnectionStrings["gmailSmtpServer"].ConnectionString, 587))
                        {
                            smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                            smtp.UseDefaultCredentials = false;
                            smtp.EnableSsl = true;
                            smtp.Credentials = new System.Net.NetworkCredential(emailSender, emailPWord);
                            smtp.Send(mail);
                            smtp.Dispose();
                            _status = "Success";
                        }
                    }
                    catch(Exception ex)
                    {
                        string exceptionMessage = ex.Message;

                        _status = "Failed";
                    }


                    if (_status != "Success")
                    {

                        // Second attempt, on port 465. There is no local catch, so a failure here
                        // reaches the outer handler and fills email_Not_Sent.
                        using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(System.Configuration.ConfigurationManager.ConnectionStrings["gmailSmtpServer"].ConnectionString, 465))
                        {
                            smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                            smtp.UseDefaultCredentials = false;
                            smtp.EnableSsl = true;
                            smtp.Credentials = new System.Net.NetworkCredential(emailSender, emailPWord);
                            smtp.Send(mail);
                            smtp.Dispose();
                            _status = "Success";
                        }

                       
                    }

                }

                email_not_sent = "";
            }
            catch(Exception ex)
            {

                string exceptionMessage = ex.Message;

                _status = "Failed";

                email_not_sent = "Email: " + emailSender + ", Subject: " + emailSubject;
            }



        }


        /// <summary>
        /// Leaves _Status and email_Not_Sent null.
        /// </summary>
        public emailThru_Gmail()
        {
        }
    }
}
