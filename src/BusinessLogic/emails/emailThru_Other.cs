/*
 * Builds an SMTP message from the given sender, recipients, subject, body and attachment paths,
 * and sends it from within the constructor, leaving the outcome in _status and email_not_sent for
 * the caller to read afterwards. The first attempt uses the configured host and port with SSL and
 * a 10-second timeout. If that attempt throws, a second one goes to the same host on port 587 with
 * a 30-second timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace ELNEBEX.BusinessLogic.emails
{
    /// <summary>
    /// Takes in information to send an email through pre-set domain.
    /// </summary>

    public class emailThru_Other
    {
        public string email_Not_Sent { get { return email_not_sent; } }
        public string _Status { get { return _status; } }
        private string _status;
        private string email_not_sent;
        public emailThru_Other(emailClass  smtpClientHost, string emailSender, List<string> emailReceiver, List<string> emailCC, List<string> emailBCC, string emailSubject, string emailBody, bool isHTML_Body, List<string> emailAttachments, string emailPWord)
        {
            // Status starts as "Failed" so that any exception path that skips the later assignment
            // leaves it that way.
            _status = "Failed";
            try
            {

                // Receivers are joined with commas, a form MailMessage accepts as an address list.
                // For HTML bodies each "\n" becomes "<br>", so "a\nb" is sent as "a<br>b".
                using (MailMessage mailMessage = new MailMessage(emailSender, String.Join(",", emailReceiver), emailSubject, isHTML_Body ? emailBody.Replace("\n", "<br>") : emailBody))
                {
                    if (isHTML_Body) { mailMessage.IsBodyHtml = true; }
                    // A CC or BCC list that MailMessage rejects is dropped silently, and the
                    // message is still sent without it.
                    try
                    { if (emailCC != null) { mailMessage.CC.Add(String.Join(",", emailCC)); } }
                    catch { }
                    try
                    { if (emailBCC != null) { mailMessage.Bcc.Add(String.Join(",", emailBCC)); } }
                    catch { }
                    if (emailAttachments != null && emailAttachments.Count > 0)
                    {
                        foreach (string attachment in emailAttachments)
                        {
                            // Attachments are opened by file path. A path that can't be opened
                            // throws to the outer catch, so nothing is sent and email_not_sent is
                            // filled.
                            mailMessage.Attachments.Add(new Attachment(attachment));
                        }
                    }

                    try
                    {
                        // The port is parsed here, so a non-numeric port throws inside this try
                        // and falls through to the port-587 attempt. A null host is passed as an
                        // empty string.
                        using (SmtpClient client = new SmtpClient(smtpClientHost.emailOutgoingSMTP == null ? "" : smtpClientHost.emailOutgoingSMTP, int.Parse(smtpClientHost.emailOutgoingPort)))
                        {
                            client.DeliveryMethod = SmtpDeliveryMethod.Network;
                            client.UseDefaultCredentials = false;
                            client.EnableSsl = true;
                            client.Timeout = 10000;
                            client.Credentials = new NetworkCredential(emailSender, emailPWord);
                            client.Send(mailMessage);
                            client.Dispose();
                            _status = "Success";
                        }
                    }
                    catch (Exception ex1)
                    {
                        string err = ex1.Message;
                        _status = "Failed";
                    }

                    // The retry is not wrapped in its own try, so a failure here reaches the outer
                    // catch and records the message as not sent.
                    if (_status != "Success")
                    {
                        using (SmtpClient client = new SmtpClient(smtpClientHost.emailOutgoingSMTP == null ? "" : smtpClientHost.emailOutgoingSMTP, 587))
                        {
                            client.DeliveryMethod = SmtpDeliveryMethod.Network;
                            client.UseDefaultCredentials = false;
                            client.EnableSsl = true;
                            client.Timeout = 30000;
                            client.Credentials = new NetworkCredential(emailSender, emailPWord);
                            client.Send(mailMessage);
                            client.Dispose();
                            _status = "Success";
                        }
                    }
                }
                // This point is reached only after one of the two sends succeeded, so an empty
                // string means the message went out.
                email_not_sent = "";

            }
            catch (Exception ex)
            {
                string err = ex.Message;
                _status = "Failed";
                // The sender and subject identify which message failed when the caller reports it.
                email_not_sent = "Email: " + emailSender + ", Subject: " + emailSubject;
            }

        }
    }
}
