/*
 * Reads mail from the local Outlook profile through COM interop, matching each store by its
 * lowercased display name against a list of requested addresses. Selected messages become saved
 * PDF attachments, pipe-delimited record lines in text files, rows in a MySQL tracker table and
 * documents attached to loads. The two constructors do all their work while the object is built:
 * one gathers https links from message bodies, the other saves PDF attachments and fills the
 * static emailAttachmentsSaved.email_BOL_AttachmentsToProcess list that updatePODs reads right
 * after constructing it. The rate-confirmation and BOL scanners take their per-mailbox cutoff from
 * getLastCheckedEmailData and, after saving files, pass the newest message per mailbox to
 * updateLastCheckedEmailData so the next run starts later. Folder paths and the driver, dispatcher
 * and load tables are shared through static Helper members that these methods both set and read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using System.IO;
using RestSharp.Authenticators;
using ELNEBEX.UI;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using MailKit.Security;
using System.Text.RegularExpressions;
using System.Text.Json;
using Dapper;
using Exception = System.Exception;

namespace ELNEBEX.BusinessLogic.emails
{
	/// <summary>
	/// An instance exists only to run a scan in its constructor; the other members are static
	/// helpers, and each of them opens its own Outlook application and MAPI namespace.
	/// </summary>
	public class readEmailFromOutlook
	{
		/// <summary>
		/// Gets one entry for each message the link-scanning constructor accepts by subject. The
		/// entry is an empty string when that message's body held no matching link, so the count
		/// follows accepted messages, not links found.
		/// </summary>
		private List<string> webLinks_;

		//for partner brokers(tms using outlook as email)
		public class outlookStatus
		{
			/// <summary>
			/// Lowercased display name of an Outlook store, which this code treats as the mailbox
			/// address.
			/// </summary>
			public string emailAddress { get; set; }

			/// <summary>
			/// True when the store's name was in the requested list, whether or not its inbox holds
			/// items; false for every other store in the profile.
			/// </summary>
			public bool isSetup { get; set; }

			/// <summary>
			/// Inbox item count, filled only for requested stores; it stays 0 for the others.
			/// </summary>
			public int emailCount { get; set; }

			/// <summary>
			/// One call copies the same summary text into every status it returns.
			/// </summary>
			public string emailSetupMessage { get; set; }
		};

		public static List<outlookStatus> isOutLookSetup(List<string> outlookEmailAddresses)
		{
			//outlook installed - boolean
			//emails setup - list string
			//number emails set up - int - if transpotation - bol and lumper keywords - if tech - any and all
			//also check number of emails in inbox > 0
			//show message as to which emails are set up

			//which are not setup
			List<string> outLookNotSetup = new List<string>();
			// Only requested stores with a non-empty inbox land here, so the summary counts an
			// empty inbox as not set up even though its status has isSetup true.
			List<string> outLookSetup = new List<string>();

			List<outlookStatus> outlookStatuses = new List<outlookStatus>();

			// Creating the Application attaches to or starts Outlook, and the MAPI namespace
			// exposes the profile's stores.
			var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
			var cOutNameSpace = cOutApplication.GetNamespace("MAPI");
			Microsoft.Office.Interop.Outlook.Stores cOutMailStore = cOutNameSpace.Stores;
			foreach (Microsoft.Office.Interop.Outlook.Store item in cOutMailStore)
			{
				if (outlookEmailAddresses.Contains(item.DisplayName.ToLower()))
				{
					var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
					int cInboxItemCount = cInbox.Items.Count;

					// Both branches build the same status. The item count only decides whether the
					// address joins the set-up list used by the summary.
					if (cInboxItemCount > 0)
					{
						outLookSetup.Add(item.DisplayName.ToLower());

						outlookStatuses.Add(new outlookStatus()
						{
							emailAddress = item.DisplayName.ToLower(),
							isSetup = true,
							emailCount = cInboxItemCount
						});
					}
					else
					{
						outlookStatuses.Add(new outlookStatus()
						{
							emailAddress = item.DisplayName.ToLower(),
							isSetup = true,
							emailCount = cInboxItemCount
						});
					}
				}
				else
				{
					outlookStatuses.Add(new outlookStatus()
					{
						emailAddress = item.DisplayName.ToLower(),
						isSetup = false
					});
				}
			}

			// Any requested address that is not in the set-up list goes to the not-set-up list,
			// including addresses with no store at all.
			foreach (string email in outlookEmailAddresses)
			{
				if (!outLookSetup.Contains(email))
				{
					outLookNotSetup.Add(email);
				}
			}

			// The summary puts each address on its own line under two headings; updatePODs writes
			// this text to outlookSetupStatus.txt.
			string emailsSetup = string.Format("OutLook Setup\n\nEMAILS SETUP: \n{0}\n\nEMAILS NOT SETUP: \n{1}", string.Join("\n", outLookSetup), string.Join("\n", outLookNotSetup));

			string notSetup = string.Join("\n", outLookNotSetup);
			string setup = string.Join("\n", outLookSetup);

			List<string> results = new List<string>();

			results.Add(setup);
			results.Add(notSetup);
			results.Add(emailsSetup);

			// The shared summary is stamped onto every status, so a caller can read it from any
			// entry, such as the first.
			foreach (outlookStatus status in outlookStatuses)
			{
				status.emailSetupMessage = emailsSetup;
			}

			return outlookStatuses;
		}

		/// <summary>
		/// Returns the same list instance the constructor filled, not a copy.
		/// </summary>
		public List<string> WebLinks_
		{
			get { return webLinks_; }
		}

		/// <summary>
		/// Scans the inbox of each requested store (addresses must be lowercase) for messages
		/// received after oldest_email_date_to_check whose subject contains either keyword,
		/// ignoring case. For each such message it stores the first https link from the body in
		/// WebLinks_ and appends one record line to notePad_data_holder_path. An empty keyword is
		/// contained in every subject, so passing one lets every newer message through. Failures
		/// while reading a message skip only that message.
		/// </summary>
		public readEmailFromOutlook(List<string> outlookEmailAddresses, string oldest_email_date_to_check, string email_subject_contains_1, string email_subject_contains_2, string notePad_data_holder_path)
		{
			string receiverAddress = "";

			// Created fresh for each instance, so links from one scan never carry over into
			// another.
			webLinks_ = new List<string>();

			var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
			var cOutNameSpace = cOutApplication.GetNamespace("MAPI");

			int cInboxItemCount = 0;
			int getEmailCount = 0;
			int cEmailCountUnRead = 0;
			int j = -1;

			foreach (Microsoft.Office.Interop.Outlook.Store item in cOutNameSpace.Stores)
			{
				if (outlookEmailAddresses.Contains(item.DisplayName.ToLower()))
				{
					j++;

					receiverAddress = item.DisplayName.ToLower();

					var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
					var items = cInbox.Items;

					cInboxItemCount = items.Count;

					// getEmailCount runs from 0 through the item count inclusive. Outlook
					// collections are 1-based, and an index that cannot be fetched, or whose item
					// is not a MailItem (such as a meeting request), throws and is skipped by the
					// catch.
					for (getEmailCount = 0; cInboxItemCount >= getEmailCount; getEmailCount++)
					{
						MailItem oMsg = null;
						try
						{
							oMsg = items[getEmailCount];
						}
						catch
						{
							continue;
						}

						try
						{
							if (oMsg != null)
							{
								try
								{
									DateTime receivedTime = (oMsg.ReceivedTime);

									// The received time is round-tripped through its
									// current-culture string, which drops fractions of a second.
									// The cutoff string must parse under the current culture; if
									// it does not, the exception lands in the surrounding catch
									// and the message is skipped.
									if (DateTime.Parse(receivedTime.ToString()) > DateTime.Parse(oldest_email_date_to_check))
									{
										cEmailCountUnRead++;

										try
										{
											// Either keyword matches without regard to case. A
											// null subject throws and the message is skipped.
											if (oMsg.Subject.ToLower().Contains(email_subject_contains_1.ToLower()) || oMsg.Subject.ToLower().Contains(email_subject_contains_2.ToLower()))
											{
												string emailBody = "";
												try
												{
													// The body searched for a link comes from the RTF
													// body first. If that attempt throws, the whole HTML
													// body is used, and if both fail the search runs on
													// an empty string.
													emailBody = oMsg.RTFBody.ToString().Substring(0, 60);
												}
												catch
												{
													try
													{
														emailBody = oMsg.HTMLBody.ToString().Substring(0, oMsg.HTMLBody.ToString().Length);
													}
													catch
													{
													
													}
												}

												string regex_check = @"(https:)+[a-zA-Z0-9\.\?\&\/\=\-]{20,}";
												Match match = Regex.Match(emailBody, regex_check);
												string webLink = match.Value;

												// Value is an empty string when nothing matched, and
												// it is still added to the list and written to the
												// file.
												webLinks_.Add(webLink);

												// The record is key:value pairs joined by |, in this
												// order: receiver, sender, fileName (fixed to
												// NotChecked here), subject, received (MM/dd/yyyy
												// HH:mm:ss), emailBody (which holds the link) and
												// senderName.
												string document_data = "receiver:" + receiverAddress + "|sender:" + (oMsg.SenderEmailAddress.ToString()) + "|fileName:" + "NotChecked" + "|subject:" + oMsg.Subject.ToString() + "|received:" + (DateTime.Parse(oMsg.ReceivedTime.ToString()).ToString("MM/dd/yyyy HH:mm:ss")) + "|emailBody:" + webLink + "|senderName:" + oMsg.SenderName.ToString();

												// The file is opened for append and closed again for
												// each message. It grows across runs and is created
												// if missing, but its folder must already exist.
												using (StreamWriter _file = File.AppendText(notePad_data_holder_path))
												{
													_file.WriteLine(document_data ?? "");
												}
											}
										}
										catch
										{
										
										}
									}
								}
								catch
								{
								
								}
							}
						}
						catch
						{
						
						}
					}
				}
			}
		}

		//check for pdf attachment in inbox
		public readEmailFromOutlook(List<string> outlookEmailAddresses,
			string oldest_email_date_to_check,
			List<string> email_subject_contains_1,
			string email_subject_contains_2,
			string downloadedAttachment_Path,
			string notePad_data_holder_path,
			bool emailCounterShow1 = false)
		{
			// Scans each requested store's inbox for messages received after
			// oldest_email_date_to_check whose subject contains a keyword from
			// email_subject_contains_1. Each of their first five attachments whose name contains
			// .pdf is saved into downloadedAttachment_Path, and one record line per saved file is
			// appended to notePad_data_holder_path. Subjects naming a BOL or lumper keyword go
			// into the static attachment list; other subjects get a reply to the sender. Results
			// leave only through that static list and the record file.
			string receiverAddress = "";
			// The static list is replaced before scanning, so it holds only this scan's BOL and
			// lumper attachments when updatePODs reads it after construction.
			emailAttachmentsSaved.email_BOL_AttachmentsToProcess = new List<emailAttachmentsSaved>();

			var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
			Microsoft.Office.Interop.Outlook._NameSpace cOutNameSpace = cOutApplication.GetNamespace("MAPI");

			int j = -1;

			try
			{
				// Asks Outlook to synchronise, without its progress dialog, so recent mail is in
				// the stores before scanning. Any error is ignored and the scan uses whatever the
				// stores already hold.
				cOutNameSpace.SendAndReceive(false);
			}
			catch
			{
			
			}

			Microsoft.Office.Interop.Outlook.Stores cOutMailStore = cOutNameSpace.Stores;

			try
			{
				foreach (Microsoft.Office.Interop.Outlook.Store item in cOutMailStore)
				{
					try
					{
						if (outlookEmailAddresses.Contains(item.DisplayName.ToLower()))
						{
							j++;

							receiverAddress = item.DisplayName.ToLower();

							var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
							var items = cInbox.Items;

							int cInboxItemCount = items.Count;
							DateTime oldestDate = new DateTime();
							// An unparsable cutoff leaves oldestDate at DateTime.MinValue, so
							// every message with a readable received time passes the filter.
							bool isDateSet_ = DateTime.TryParse(oldest_email_date_to_check, out oldestDate);

							// getEmailCount drives only the progress text. It starts at count − 1
							// and drops by one for each message processed below, so with 10 items
							// the third message shows "Processing 2 of 10"; the total is the inbox
							// count, not the filtered count.
							int getEmailCount = cInboxItemCount - 1;

							if (Helper.emailCounterShow)
							{
								showAlert.getProcessingCounter("Email: " + receiverAddress, "Processing, please wait...", 50);
							}

							List<MailItem> emailsToProcess_ = new List<MailItem>();

							try
							{
								// Candidates are gathered first, from the highest index down to 0.
								// Indexes that fail to fetch, hold no MailItem or have no readable
								// received time are skipped.
								for (int i = cInboxItemCount; i > -1; i--)
								{
									try
									{
										MailItem m = items[i];

										try
										{
											if (m.ReceivedTime > oldestDate)
											{
												emailsToProcess_.Add(m);
											}
										}
										catch (Exception vmex)
										{

										}
									}
									catch(Exception vex)
									{
										
									}									
								}
							}
							catch (Exception ex)
							{
								string msg = ex.Message;
							}

							foreach (MailItem m in emailsToProcess_)
							{
								MailItem oMsg = m;

								bool goNext = true;
								DateTime receivedTime;

								try
								{
									receivedTime = (oMsg.ReceivedTime);

									DateTime.Parse(receivedTime.ToString());
								}
								catch
								{
									// A message whose received time cannot be read skips the work
									// below but still advances the progress counter.
									goNext = false;
								}

								try
								{
									if (Helper.emailCounterShow)
									{
										frmProcessCounter.processingStatement = string.Format("Processing {0} of {1}", cInboxItemCount - getEmailCount - 1, cInboxItemCount);
									}

									DateTime sentOn = oMsg.SentOn;

									if (goNext && oMsg.ReceivedTime > oldestDate)
									{
										// Collects the keywords found in the subject, compared
										// without regard to case. A null subject yields no
										// keywords, and an empty keyword in the list matches any
										// non-null subject.
										List<string> subjectKeyWordFound = email_subject_contains_1.
											Where(keyWord => oMsg.Subject != null).
											Where(keyWord => oMsg.Subject.ToString().ToLower().Contains(keyWord.ToLower())).ToList();

										if (oMsg.Attachments.Count > 0 && subjectKeyWordFound.Count > 0)
										{
											// Outlook attachments are 1-based, and only indexes 1
											// through 5 are checked, so a PDF in sixth place or
											// later is not looked at.
											for (int attachmentIndex = 1; attachmentIndex <= (oMsg.Attachments.Count > 5 ? 5 : oMsg.Attachments.Count); attachmentIndex++)
											{
												// The test is a case-insensitive substring check for
												// .pdf anywhere in the file name.
												if (oMsg.Attachments[attachmentIndex].FileName.ToLower().Contains(".pdf"))
												{
													try
													{
														if (!Directory.Exists(downloadedAttachment_Path))
														{
															Directory.CreateDirectory(downloadedAttachment_Path);
														}

														// The path is plain concatenation, so
														// downloadedAttachment_Path must end with a
														// separator. Attachments with the same name write to
														// the same path, and the later one replaces the
														// earlier file.
														string attachmentPath = downloadedAttachment_Path + Path.GetFileName(oMsg.Attachments[attachmentIndex].FileName);
														if (File.Exists(attachmentPath))
														{
															try
															{
																File.Delete(attachmentPath);
															}
															catch
															{
															
															}
														}

														// If the old file could not be deleted it still
														// exists here, and this attachment is neither saved
														// nor recorded.
														if (!File.Exists(attachmentPath))
														{
															oMsg.Attachments[attachmentIndex].SaveAsFile(attachmentPath);

															string emailBody = "";

															string emailSubject = oMsg.Subject.ToString(); 
															string doc_title = "";
															string doc_title_BOL = "";
															string doc_title_Lumper = "";

															try
															{
																// Takes the first 60 characters of the plain-text
																// body, or a single space when the body is blank.
																// The HTML body is used only when reading the plain
																// body throws.
																emailBody = string.IsNullOrWhiteSpace(oMsg.Body) ? " " : oMsg.Body.ToString().Substring(0, oMsg.Body.Length > 60 ? 60 : oMsg.Body.Length);
															}
															catch
															{
																try
																{
																	emailBody = oMsg.HTMLBody.ToString().Substring(0, oMsg.HTMLBody.ToString().Length);
																}
																catch
																{
																
																}
															}

															// Uses the same key:value|… layout as the link scan,
															// with the real attachment name and a body excerpt
															// in place of the link.
															string document_data = "receiver:" + receiverAddress + "|sender:" + (oMsg.SenderEmailAddress.ToString())
																   + "|fileName:" + oMsg.Attachments[attachmentIndex].FileName + "|subject:" + oMsg.Subject.ToString()
																   + "|received:" + (DateTime.Parse(oMsg.ReceivedTime.ToString()).ToString("MM/dd/yyyy HH:mm:ss"))
																   + "|emailBody:" + emailBody + "|senderName:" + oMsg.SenderName.ToString();

															using (StreamWriter _file = File.AppendText(notePad_data_holder_path))
															{
																_file.WriteLine(document_data ?? "");
															}


															// Each keyword list is joined with | into a regex
															// alternation matched without regard to case, so
															// every keyword is read as a regular-expression
															// pattern, not literal text. An empty list gives
															// "()+", which matches any subject.
															string document_title_bol_find = string.Join("|", emailAttachmentsSaved.emailDocument_BOL_SubjectKeyWords.ToArray());
															MatchCollection document_title_bol_find_match = Regex.Matches(emailSubject, @"(" + document_title_bol_find + ")+", RegexOptions.IgnoreCase);

															string document_title_lumper_find = string.Join("|", emailAttachmentsSaved.emailDocument_Lumper_SubjectKeyWords.ToArray());
															MatchCollection document_title_lumper_find_match = Regex.Matches(emailSubject, @"(" + document_title_lumper_find + ")+", RegexOptions.IgnoreCase);

															if (document_title_bol_find_match.Count > 0)
															{
																doc_title_BOL = "BOL";
															}

															if (document_title_lumper_find_match.Count > 0)
															{
																doc_title_Lumper = "Lumper";
															}

															// BOL takes priority, so a subject that matches both
															// lists is titled BOL.
															if (doc_title_BOL != "")
															{
																doc_title = "BOL";
															}
															else
															{
																if (doc_title_Lumper != "")
																{
																	doc_title = "Lumper";
																}
															}

															//only save emails with bol or lumper description
															if (doc_title != "")
															{
																// Each entry keeps the received time as its default
																// string and the full plain body. A blank subject or
																// a null body is stored as a single space.
																emailAttachmentsSaved.email_BOL_AttachmentsToProcess.Add(new emailAttachmentsSaved()
																{
																	receiverEml = receiverAddress,
																	emlReceivedTime = oMsg.ReceivedTime.ToString(),
																	senderEml = oMsg.SenderEmailAddress.ToString(),
																	senderName = oMsg.SenderName.ToString(),
																	emlSubject = (!string.IsNullOrWhiteSpace(oMsg.Subject.ToString()) ? oMsg.Subject.ToString() : " "),
																	emlBodyMessage = (oMsg.Body != null ? oMsg.Body.ToString() : " "),
																	emlAttachment = attachmentPath,
																	doc_title = doc_title
																});
															}
															else
															{
																// A message with a PDF but no BOL or lumper keyword
																// in its subject gets this reply. The reply ends
																// with the company name from Helper.carrier, is
																// addressed back to the sender and carries the saved
																// file.
																string emailMsg = @"<h3 style='color:Tomato;'><b>Auto Document Submission Response</b></h3>
The document you emailed, did not have the required title. 
Please resend with the proper subject, which should include a Load Number and then the document title e.g. Load 123456 BOL or Load 123456 Lumper

 The document is attached, for your reference

<b>If you are not sure of what to do, please contact your dispatcher for more information.</b>

Thank you.
";
								emailMsg += Helper.carrier.Item4.compThisName;

								try
								{
									// The sending mailbox is the store being scanned and the last
									// argument is "Display". Any error from the call is ignored so
									// scanning continues.
									emailDataFunction sendEmail = new emailDataFunction(receiverAddress,
										new List<string>() { oMsg.SenderEmailAddress.ToString() },
										null,
										null,
										"Document Without A Description",
										emailMsg,
										true,
										new List<string>() { attachmentPath },
										"Display");
								}
								catch
								{
							
								}
							}
														}
													}
													catch
													{
													
													}
												}
											}
										}
									}
								}
								catch
								{
								
								}

								getEmailCount--;
							}
						}
					}
					catch (Exception e)
					{
					
					}
				}
			}
			catch (Exception e)
			{
				// An error outside the per-store handler is shown to the user in a message box.
				// Errors for a single message or store are swallowed without notice.
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Runs on every exit so the progress form is left with an empty statement.
				if (Helper.emailCounterShow)
				{
					frmProcessCounter.processingStatement = "";
				}
			}
		}
		
		//update status label counting
		public static void showNoticesForProcess(Label lblNoticesHolder, string noticeMsg)
		{
			// Sets the label text directly, so it must be called on the thread that owns the
			// label.
			lblNoticesHolder.Text = noticeMsg;
		}

		public static List<string> getEmailsForCellProviderData(List<string> outlookEmailAddresses, string last_date_checked)
		{
			List<string> companyEmailsFound = new List<string>();

			//get most recent email that was checked

			try
			{
				DateTime last_date_checked_ = DateTime.Parse(last_date_checked);

				var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
				Microsoft.Office.Interop.Outlook._NameSpace cOutNameSpace = cOutApplication.GetNamespace("MAPI");

				int j = -1;

				try
				{
					cOutNameSpace.SendAndReceive(false);
				}
				catch
				{
				
				}

				Microsoft.Office.Interop.Outlook.Stores cOutMailStore = cOutNameSpace.Stores;

				try
				{
					foreach (Microsoft.Office.Interop.Outlook.Store item in cOutMailStore)
					{
						try
						{
							if (outlookEmailAddresses.Contains(item.DisplayName.ToLower()))
							{
								j++;

								string receiverAddress = item.DisplayName.ToLower();

								var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
								var items = cInbox.Items;

								int cInboxItemCount = items.Count;

								int getEmailCount = cInboxItemCount - 1;

								List<MailItem> emailsToProcess_ = new List<MailItem>();

								try
								{
									// Same backward collection as the attachment scan, filtered on
									// received time against the parsed date.
									for (int i = cInboxItemCount; i > -1; i--)
									{
										try
										{
											MailItem m = items[i];

											try
											{
												if (m.ReceivedTime > last_date_checked_)
												{
													emailsToProcess_.Add(m);
												}
											}
											catch (Exception vmex)
											{

											}
										}
										catch (Exception vex)
										{

										}
									}
								}
								catch (Exception ex)
								{
									string msg = ex.Message;
								}

								foreach (MailItem m in emailsToProcess_)
								{
									MailItem oMsg = m;

									//check for 10 digit email address starting with 1
									string check10Digits = @"[0-9]{9,}";

									try
									{
										string senderEmailAddrStr = "blank";
										try
										{
											senderEmailAddrStr = oMsg.SenderEmailAddress;
										}
										catch
										{
										}

										// A sender address that cannot be read stays "blank",
										// which has no digits and is skipped. A null address
										// throws in IsMatch and is caught, so that message is
										// skipped too.
										if (Regex.IsMatch(senderEmailAddrStr, check10Digits))
										{
											companyEmailsFound.Add(oMsg.SenderEmailAddress);
										}
									}
									catch
									{
									
									}
									
								}
							}
						}
						catch
						{
						
						}
					}
				}
				catch
				{
				
				}
			}
			catch (Exception cex)
			{
			
			}

			return companyEmailsFound;
		}

		/// <summary>
		/// Reads every tracker row for the current carrier's MC number, newest email time first,
		/// with system time breaking ties. Any connection or query error returns an empty list,
		/// which the scanners treat as having no earlier cutoff.
		/// </summary>
		public static List<emailsChecked> getLastCheckedEmailData()
		{
			List<emailsChecked> last_Checked_Emails = new List<emailsChecked>();

			string dbData = "SELECT * FROM tblAutoEmailTracker WHERE MC_Number = @MC_Number ORDER BY EmailTime DESC,System_Time DESC";

			using (IDbConnection cn = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
			{
				try
				{
					if (cn.State == ConnectionState.Closed)
					{
						cn.Open();
					}

					// Dapper maps columns to emailsChecked by name. Buffering is on, so all rows
					// are read before the connection is closed.
					last_Checked_Emails = cn.Query<emailsChecked>(dbData, new { MC_Number = Helper.carrier.Item1 }, null, true, null, CommandType.Text).ToList();
				}
				catch (Exception cex)
				{
			
				}

				try
				{
					cn.Close();
				}
				catch { }
			}

			return last_Checked_Emails;
		}

		/// <summary>
		/// Stores one row per distinct mailbox: the session entry with the latest EmailTime. INSERT
		/// IGNORE makes MySQL skip a row that would break a unique key instead of failing. The
		/// result is the affected-row count of the last insert only, or -1 when the session list is
		/// empty. Example: entries a@x 10:00, a@x 11:00 and b@x 09:00 insert a@x 11:00, then b@x
		/// 09:00, and return b's count. Database errors are not caught here.
		/// </summary>
		public static long updateLastCheckedEmailData(List<emailsChecked> emailsCheckedDuringThisSession)
		{
			long affectedRows = -1;

			// GroupBy keeps first-appearance order, which fixes the insert order and so decides
			// which count is returned.
			List<string> uniqueEmailsChecked = (from a in emailsCheckedDuringThisSession
												select a.CarrierEmailAddress).GroupBy(a => a).Select(a => a.Key).ToList();

			List<emailsChecked> lastChecked = new List<emailsChecked>();

			foreach(string uniqueEmail in uniqueEmailsChecked)
			{
				emailsChecked lastChecked_ = (from a in emailsCheckedDuringThisSession
											  where a.CarrierEmailAddress == uniqueEmail
											  orderby a.EmailTime descending
											  select a).FirstOrDefault();

				if(lastChecked_ != null)
				{
					lastChecked.Add(lastChecked_);
				}	
			}

			// Each row uses a new connection. Dapper opens a closed connection for the command and
			// closes it afterwards.
			if(lastChecked.Count > 0)
			{
				foreach(emailsChecked ec in lastChecked)
				{
					using (IDbConnection cn = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
					{
						string dbData = "INSERT IGNORE INTO tblAutoEmailTracker (AutoEmailTrackerID,CarrierEmailAddress,EmailBody,EmailTime,EmailAttachment,ClientEmailAddress,EmailDept,submittedBy,MC_Number) VALUES(NULL,@CarrierEmailAddress,@EmailBody,@EmailTime,@EmailAttachment,@ClientEmailAddress,@EmailDept,@submittedBy,@MC_Number)";

						affectedRows = cn.Execute(dbData, new
						{
							CarrierEmailAddress = ec.CarrierEmailAddress,
							EmailBody = ec.EmailBody,
							EmailTime = ec.EmailTime,
							EmailAttachment = ec.EmailAttachment,
							ClientEmailAddress = ec.ClientEmailAddress,
							EmailDept = ec.EmailDept,
							submittedBy = ec.submittedBy,
							MC_Number = ec.MC_Number
						});
					}
				}
			}

			return affectedRows;
		}

		/// <summary>
		/// Scans the Sent Mail folder of each requested store (names compared without regard to
		/// case) for messages sent to an active driver after that mailbox's cutoff. The first five
		/// PDF attachments of each are saved into the RateCon folder with the driver number encoded
		/// in the file name, a record is appended to RateConsSent.txt, and one files_downloaded is
		/// returned per saved file. Afterwards the newest saved message per mailbox is written to
		/// the tracker table. last_date_checked must parse or nothing is scanned, but the cutoff
		/// actually used comes from the tracker or defaults to seven days ago.
		/// </summary>
		public static List<files_downloaded> getEmailsSentToDriversWithPDF_RateCon(List<string> outlookEmailAddresses, string last_date_checked)
		{
			List<emailsChecked> last_Checked_Emails = getLastCheckedEmailData();
			List<emailsChecked> emailsCheckedDuringThisSession = new List<emailsChecked>();

			DataTable dtDrivers = Helper.master_Drivers;
			// These Helper paths are shared with the BOL scanner, which sets the same two values,
			// so either method leaves both set for other code.
			string saveFolderPath = Helper.doc_Destination + "/1001/1001/RateCon/";

			Helper.fromOutlookSentRateConFolder = saveFolderPath;
			Helper.fromOutlookInboxBOLFolder = Helper.doc_Destination + "/1001/1001/BOL/";

			//if first time, create the file
			string fromOutlookSentRateConFile = Helper.fromOutlookSentRateConFolder + "RateConsSent.txt";
			string fromOutlookSentRateConFile_Processed = Helper.fromOutlookSentRateConFolder + "RateConsSentProcessed.txt";

			if (!Directory.Exists(Helper.fromOutlookSentRateConFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookSentRateConFolder);
			}

			if (!Directory.Exists(Helper.fromOutlookInboxBOLFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookInboxBOLFolder);
			}

			if (!Directory.Exists(Helper.fromOutlookSentRateConFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookSentRateConFolder);
			}

			// A new tracking file starts with a "Started on" line, so the file exists before it is
			// read below.
			if (!File.Exists(fromOutlookSentRateConFile))
			{
				using (StreamWriter _file = File.AppendText(fromOutlookSentRateConFile))
				{
					_file.WriteLine("Started on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}

			if (!File.Exists(fromOutlookSentRateConFile_Processed))
			{
				using (StreamWriter _file = File.AppendText(fromOutlookSentRateConFile_Processed))
				{
					_file.WriteLine("Started on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}

			var lines = File.ReadAllLines(fromOutlookSentRateConFile);
			var lines2 = File.ReadAllLines(fromOutlookSentRateConFile_Processed);

			//then read the file contents
			List<string> allSentToDriverEmailsOutlook = (from DataRow dr in dtDrivers.AsEnumerable().Where(dr => string.IsNullOrWhiteSpace(dr["EndDate"].ToString()))
														 .Where(dr => DateTime.Parse(format.dateFormat_to_db(dr["EndDate"].ToString())) < new DateTime(2020, 1, 1))
														 select dr["EmailAddress"].ToString().ToLower()).ToList();

			// allSentToDriverEmailsOutlook holds the lowercased addresses of drivers with a blank
			// EndDate that also pass the date check; recipients are matched against this list.
			List<files_downloaded> files_downloaded = new List<files_downloaded>();

			try
			{
				// Parsed only as a check. A failure jumps to the outer catch, giving an empty
				// result and no tracker update, and a good value is replaced per mailbox before it
				// is used.
				DateTime last_date_checked_ = DateTime.Parse(last_date_checked);

				string outlookEmailAddress = "";

				var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
				Microsoft.Office.Interop.Outlook._NameSpace cOutNameSpace = cOutApplication.GetNamespace("MAPI");

				int j = -1;

				try
				{
					cOutNameSpace.SendAndReceive(false);
				}
				catch { }

				Microsoft.Office.Interop.Outlook.Stores cOutMailStore = cOutNameSpace.Stores;

				try
				{
					foreach (Microsoft.Office.Interop.Outlook.Store item in cOutMailStore)
					{
						try
						{
							if (outlookEmailAddresses.Select(a => a?.ToLower()).Contains(item.DisplayName.ToLower()))
							{
								j++;

								outlookEmailAddress = item.DisplayName.ToLower();

								// The folder read is Sent Mail, despite the inbox-style variable
								// names, so this sees messages the mailbox sent.
								var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
								var items = cInbox.Items;

								int cInboxItemCount = items.Count;

								List<MailItem> emailsToProcess_ = new List<MailItem>();

								// The cutoff is the latest tracker row for this mailbox in the
								// "Emailed Rate Con Outbound" department; with no such row the
								// scan looks back seven days from now. Example: a row at 09:15
								// today means only messages sent after 09:15 are considered.
								emailsChecked last_data = (from a in last_Checked_Emails
										  where a.CarrierEmailAddress.ToLower() == outlookEmailAddress && a.EmailDept == "Emailed Rate Con Outbound"
										  orderby a.EmailTime descending
										  select a).FirstOrDefault();

								last_date_checked_ = (last_data != null && last_data.CarrierEmailAddress != null ? last_data.EmailTime : DateTime.Now.AddDays(-7));

								try
								{
									for (int i = cInboxItemCount; i > -1; i--)
									{
										try
										{
											MailItem m = items[i];

											try
											{
												// SentOn is formatted to whole seconds and parsed
												// back, so fractions of a second are dropped before
												// the comparison.
												if (DateTime.Parse(m.SentOn.ToString("yyyy-MM-dd HH:mm:ss")) > last_date_checked_)
												{
													emailsToProcess_.Add(m);
												}
											}
											catch
											{

											}
										}
										catch (Exception vex)
										{

										}
									}
								}
								catch (Exception ex)
								{
									string msg = ex.Message;
								}

								foreach (MailItem m in emailsToProcess_)
								{
									MailItem oMsg = m;

									// The recipient used is the first address in the
									// semicolon-separated To line that is in the driver list. When
									// none is, driverEmailAddress stays the whole To string and
									// passes the check below only if that string alone equals a
									// driver address.
									string driverEmailAddress = oMsg.To;
									foreach (string recipient in oMsg.To.Split(';'))
									{
										if (allSentToDriverEmailsOutlook.Contains(recipient.Trim().ToLower()))
										{
											driverEmailAddress = recipient.Trim();
											break;
										}
									}

									if (allSentToDriverEmailsOutlook.Contains(driverEmailAddress.ToLower()) && oMsg.Attachments.Count > 0)
									{
										// Same rule as the inbox scan: attachments 1 to 5, with
										// .pdf anywhere in the name.
										for (int attachmentIndex = 1; attachmentIndex <= (oMsg.Attachments.Count > 5 ? 5 : oMsg.Attachments.Count); attachmentIndex++)
										{
											lines = File.ReadAllLines(fromOutlookSentRateConFile);

											if (oMsg.Attachments[attachmentIndex].FileName.ToLower().Contains(".pdf"))
											{
												string driverNumber = "";

												// The driver row is found again by address to get
												// DriverNumber. An address with no row or a blank
												// number gives a file name without a prefix.
												DataRow dr = dtDrivers.AsEnumerable().Where(a => a["EmailAddress"].ToString().ToLower() == driverEmailAddress.ToLower()).FirstOrDefault();
												if (dr != null)
												{
													driverNumber = dr["DriverNumber"].ToString();
												}

												try
												{
													if (!Directory.Exists(saveFolderPath))
													{
														Directory.CreateDirectory(saveFolderPath);
													}

													// A driver number becomes a Dri…veR- prefix that
													// DriverNumberCalculated later strips, so driver 42
													// and rc.pdf give Dri42veR-rc.pdf. Any existing file
													// at that path is deleted first.
													string attachmentPath = saveFolderPath + (!string.IsNullOrWhiteSpace(driverNumber) ? "Dri" + driverNumber + "veR-" : "") + Path.GetFileName(oMsg.Attachments[attachmentIndex].FileName);
													if (File.Exists(attachmentPath))
													{
														try
														{
															File.Delete(attachmentPath);
														}
														catch
														{
														
														}
													}

													//receivedOn|received from|received to|filename
													//sentOn
													//check to see if we have seen this document
													string document_data = "sentOn:" + oMsg.SentOn.ToString("yyyyMMddHHmmss") + "|sentFrom:" + outlookEmailAddress + "|sentTo:" + oMsg.To + "|file:" + oMsg.Attachments[attachmentIndex].FileName;

													if (!File.Exists(attachmentPath))
													{
														// The attachment is saved only when the path is
														// free. A file that could not be deleted blocks both
														// the save and every record for this attachment.
														oMsg.Attachments[attachmentIndex].SaveAsFile(attachmentPath);

														//save data
														if (last_date_checked_ < oMsg.SentOn)
														{
															// Records are kept only when the exact SentOn, with
															// its fractions, is still after the cutoff.
															// AttachmentFileName carries the record string
															// (sentOn, sentFrom, sentTo, file) rather than a
															// bare name, and SavedFileName is the path written
															// above.
															files_downloaded.Add(new files_downloaded()
															{
																AttachmentFileName = document_data,
																SavedFileName = attachmentPath,
																EmailAddress = driverEmailAddress.ToLower(),
																FileSourceFrom = "RateConSentToDriver"
															});

															// One entry is collected per saved file;
															// updateLastCheckedEmailData later keeps only the
															// newest entry per mailbox.
															emailsCheckedDuringThisSession.Add(new emailsChecked()
															{
																CarrierEmailAddress = outlookEmailAddress,
																ClientEmailAddress = oMsg.To,
																EmailAttachment = oMsg.Attachments[attachmentIndex].FileName,
																EmailTime = oMsg.SentOn,
																EmailBody = oMsg.Body,
																EmailDept = "Emailed Rate Con Outbound",
																MC_Number = Helper.carrier.Item1,
																submittedBy = time.getUserName()
															});

															// The record line goes to RateConsSent.txt after the
															// save and list updates, so each line stands for a
															// saved file.
															using (StreamWriter _file = File.AppendText(fromOutlookSentRateConFile))
															{
																_file.WriteLine(document_data ?? "");
															}
														}
													}
												}
												catch
												{
												
												}
											}	
										}
									}
								}
							}
						}
						catch
						{
						
						}
					}
				}
				catch
				{
				
				}
			}
			catch (Exception e)
			{
			
			}


			// The tracker is updated once, after all stores, and only when something was saved.
			// Errors from that update are not caught here.
			if (emailsCheckedDuringThisSession.Count > 0)
			{
				updateLastCheckedEmailData(emailsCheckedDuringThisSession);
			}

			return files_downloaded;
		}

		/// <summary>
		/// Works like the rate-confirmation scan, but for incoming mail. It reads each requested
		/// store's inbox and keeps messages received after the mailbox's "Emailed BOL Inbound"
		/// cutoff from a sender in the active driver or dispatcher lists. Their first five PDF
		/// attachments are saved into the BOL folder, records are appended to BOLReceived.txt, and
		/// one files_downloaded tagged BOLReceivedByCarrier is returned per saved file.
		/// </summary>
		public static List<files_downloaded> getEmailsSentToCarrierWithPDF_BOL(List<string> outlookEmailAddresses, string last_date_checked)
		{
			List<emailsChecked> last_Checked_Emails = getLastCheckedEmailData();
			List<emailsChecked> emailsCheckedDuringThisSession = new List<emailsChecked>();

			DataTable dtDrivers = Helper.master_Drivers;
			DataTable dtDispatchers = Helper.master_Dispatchers;
			string saveFolderPath = Helper.doc_Destination + "/1001/1001/RateCon/";
			Helper.fromOutlookSentRateConFolder = saveFolderPath;
			Helper.fromOutlookInboxBOLFolder = Helper.doc_Destination + "/1001/1001/BOL/";
			//if first time, create the file
			string fromOutlookInboxBOLFile = Helper.fromOutlookInboxBOLFolder + "BOLReceived.txt";
			string fromOutlookInboxBOLFile_Processed = Helper.fromOutlookInboxBOLFolder + "BOLReceivedProcessed.txt";
			// The save target switches to the BOL folder here. The RateCon value is still stored
			// in Helper, and its folder is still created below.
			saveFolderPath = Helper.fromOutlookInboxBOLFolder;

			if (!Directory.Exists(Helper.fromOutlookSentRateConFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookSentRateConFolder);
			}

			if (!Directory.Exists(Helper.fromOutlookInboxBOLFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookInboxBOLFolder);
			}

			if (!Directory.Exists(Helper.fromOutlookSentRateConFolder))
			{
				Directory.CreateDirectory(Helper.fromOutlookSentRateConFolder);
			}

			if (!File.Exists(fromOutlookInboxBOLFile))
			{
				using (StreamWriter _file = File.AppendText(fromOutlookInboxBOLFile))
				{
					_file.WriteLine("Started on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}

			if (!File.Exists(fromOutlookInboxBOLFile_Processed))
			{
				using (StreamWriter _file = File.AppendText(fromOutlookInboxBOLFile_Processed))
				{
					_file.WriteLine("Started on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}

			var lines = File.ReadAllLines(fromOutlookInboxBOLFile);
			var lines2 = File.ReadAllLines(fromOutlookInboxBOLFile_Processed);

			//then read the file contents
			List<string> allSentToDriverEmailsOutlook = (from DataRow dr in dtDrivers.AsEnumerable().Where(dr => string.IsNullOrWhiteSpace(dr["EndDate"].ToString()))
														 .Where(dr => DateTime.Parse(format.dateFormat_to_db(dr["EndDate"].ToString())) < new DateTime(2020, 1, 1))
														 select dr["EmailAddress"].ToString().ToLower()).ToList();


			// Dispatcher addresses use the sEndDate and sEmailAddress columns with the same
			// blank-end-date selection as drivers; a sender from either list qualifies.
			List<string> NotificationsEmail = (from DataRow dr in dtDispatchers.AsEnumerable().Where(dr => string.IsNullOrWhiteSpace(dr["sEndDate"].ToString()))
											 .Where(dr => DateTime.Parse(format.dateFormat_to_db(dr["sEndDate"].ToString())) < new DateTime(2020, 1, 1))
											 select dr["sEmailAddress"].ToString().ToLower()).ToList();

			List<files_downloaded> files_downloaded = new List<files_downloaded>();

			try
			{
				DateTime last_date_checked_ = DateTime.Parse(last_date_checked);

				string outlookEmailAddress = "";

				var cOutApplication = new Microsoft.Office.Interop.Outlook.Application();
				Microsoft.Office.Interop.Outlook._NameSpace cOutNameSpace = cOutApplication.GetNamespace("MAPI");

				int j = -1;

				try
				{
					cOutNameSpace.SendAndReceive(false);
				}
				catch
				{
				
				}

				Microsoft.Office.Interop.Outlook.Stores cOutMailStore = cOutNameSpace.Stores;

				try
				{
					foreach (Microsoft.Office.Interop.Outlook.Store item in cOutMailStore)
					{
						try
						{
							if (outlookEmailAddresses.Select(a => a?.ToLower()).Contains(item.DisplayName.ToLower()))
							{
								j++;

								outlookEmailAddress = item.DisplayName.ToLower();

								var cInbox = item.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
								var items = cInbox.Items;

								int cInboxItemCount = items.Count;

								List<MailItem> emailsToProcess_ = new List<MailItem>();


								emailsChecked last_data = (from a in last_Checked_Emails
										  where a.CarrierEmailAddress.ToLower() == outlookEmailAddress && a.EmailDept == "Emailed BOL Inbound"
										  orderby a.EmailTime descending
										  select a).FirstOrDefault();

								// Same cutoff rule as the rate-confirmation scan, keyed by the
								// "Emailed BOL Inbound" department. Here the received time is
								// compared with its fractions of a second intact.
								last_date_checked_ = (last_data != null && last_data.CarrierEmailAddress != null ? last_data.EmailTime : DateTime.Now.AddDays(-7));

								try
								{
									for (int i = cInboxItemCount; i > -1; i--)
									{
										try
										{
											MailItem m = items[i];

											try
											{
												if (m.ReceivedTime > last_date_checked_)
												{
													emailsToProcess_.Add(m);
												}
											}
											catch
											{

											}
										}
										catch (Exception vex)
										{

										}
									}
								}
								catch (Exception ex)
								{
									string msg = ex.Message;
								}

								foreach (MailItem m in emailsToProcess_)
								{
									MailItem oMsg = m;
									string senderEmailAddress = oMsg.SenderEmailAddress.ToLower();

									// A dispatcher sender whose address is not also a driver's
									// gets no driver-number prefix on the saved file.
									if ((allSentToDriverEmailsOutlook.Contains(senderEmailAddress) || NotificationsEmail.Contains(senderEmailAddress)) && oMsg.Attachments.Count > 0)
									{
										for (int attachmentIndex = 1; attachmentIndex <= (oMsg.Attachments.Count > 5 ? 5 : oMsg.Attachments.Count); attachmentIndex++)
										{
											lines = File.ReadAllLines(fromOutlookInboxBOLFile);

											if (oMsg.Attachments[attachmentIndex].FileName.ToLower().Contains(".pdf"))
											{
												string driverNumber = "";

												DataRow dr = dtDrivers.AsEnumerable().Where(a => a["EmailAddress"].ToString().ToLower() == oMsg.SenderEmailAddress.ToLower()).FirstOrDefault();
												if (dr != null)
												{
													driverNumber = dr["DriverNumber"].ToString();
												}

												try
												{
													if (!Directory.Exists(saveFolderPath))
													{
														Directory.CreateDirectory(saveFolderPath);
													}

													string attachmentPath = saveFolderPath + (!string.IsNullOrWhiteSpace(driverNumber) ? "Dri" + driverNumber + "veR-" : "") + Path.GetFileName(oMsg.Attachments[attachmentIndex].FileName);
													if (File.Exists(attachmentPath))
													{
														try
														{
															File.Delete(attachmentPath);
														}
														catch
														{
														
														}
													}

													//receivedOn|received from|received to|filename
													//sentOn
													//check to see if we have seen this document
													string document_data = "receivedOn:" + oMsg.ReceivedTime.ToString("yyyyMMddHHmmss") + "|sentFrom:" + oMsg.SenderEmailAddress + "|sentTo:" + outlookEmailAddress + "|file:" + oMsg.Attachments[attachmentIndex].FileName;

													// The record keys here are receivedOn, sentFrom (the
													// sender), sentTo (this mailbox) and file.
													if (!File.Exists(attachmentPath))
													{
														oMsg.Attachments[attachmentIndex].SaveAsFile(attachmentPath);

														//save data
														if (last_date_checked_ < oMsg.ReceivedTime)
														{
															files_downloaded.Add(new files_downloaded()
															{
																AttachmentFileName = document_data,
																SavedFileName = attachmentPath,
																EmailAddress = oMsg.SenderEmailAddress.ToLower(),
																FileSourceFrom = "BOLReceivedByCarrier"
															});

															// ClientEmailAddress holds the sender here, while
															// the outbound scan stores the To line in the same
															// field.
															emailsCheckedDuringThisSession.Add(new emailsChecked()
															{
																CarrierEmailAddress = outlookEmailAddress,
																ClientEmailAddress = oMsg.SenderEmailAddress,
																EmailAttachment = oMsg.Attachments[attachmentIndex].FileName,
																EmailTime = oMsg.ReceivedTime,
																EmailBody = oMsg.Body,
																EmailDept = "Emailed BOL Inbound",
																MC_Number = Helper.carrier.Item1,
																submittedBy = time.getUserName()
															});

															using (StreamWriter _file = File.AppendText(fromOutlookInboxBOLFile))
															{
																_file.WriteLine(document_data ?? "");
															}
														}
													}
												}
												catch
												{
												
												}
											}
										}
									}
								}
							}
						}
						catch
						{
						
						}
					}
				}
				catch
				{
				
				}
			}
			catch (Exception e)
			{
			
			}


			if (emailsCheckedDuringThisSession.Count > 0)
			{
				updateLastCheckedEmailData(emailsCheckedDuringThisSession);
			}

			return files_downloaded;
		}


		//receivedOn|received from|received to|filename
		public class files_downloaded : IDownloadedEmailDocuments
		{
			/// <summary>
			/// Filled by callers or, when blank, by the first read of DriverNumberCalculated.
			/// </summary>
			public string DriverNumber { get; set; }

			public string EmailAddress { get; set; }

			/// <summary>
			/// Holds the pipe-delimited record string built by the scanners, not just a file name.
			/// </summary>
			public string AttachmentFileName { get; set; }

			public string SavedFileName { get; set; }

			//RateConSentToDriver | BOLReceivedByCarrier
			public string FileSourceFrom { get; set; }

			/// <summary>
			/// Reads the driver number back out of the saved file name: the text before the first
			/// veR-, with Dri removed. Example: a saved name Dri42veR-rc.pdf gives 42, while a name
			/// without veR- or a blank AttachmentFileName gives an empty string. Reading the value
			/// also copies it into DriverNumber when that is blank.
			/// </summary>
			public string DriverNumberCalculated
			{
				get
				{
					string driverNumber_ = "";

					if (!string.IsNullOrWhiteSpace(AttachmentFileName))
					{
						if (SavedFileName.Contains("veR-"))
						{
							// FileInfo.Name limits the search for veR- to the file name, leaving
							// folder names out.
							FileInfo fi = new FileInfo(SavedFileName);
							string str = fi.Name;
							driverNumber_ = str.Substring(0, str.IndexOf("veR-")).Replace("Dri", "");
						}
					}

					if (string.IsNullOrWhiteSpace(DriverNumber))
					{
						DriverNumber = driverNumber_;
					}

					return driverNumber_;
				}
			}
		}


		public static void getEmails()
		{
		}

		//PODs received
		public static void updatePODs()
		{
			// Runs only when carrier company data is loaded; every error inside is swallowed.
			if (Helper.carrier.Item4 != null)
			{
				try
				{
					List<string> specificEmails = null;

					// Looks back three days from today's date, as a yyyy-MM-dd string that the
					// scan constructor parses.
					string getEmailsSince = (DateTime.Today.AddDays(-3)).ToString("yyyy-MM-dd");

					//always select primary carrier email
					List<string> allCarrierEmails = new List<string>() { Helper.carrier.Item4.compEmail.ToLower() };

					//get secondary emails - but primarily tms dispatchers or main office email address
					List<string> getSecondaryEmails = (from d in Helper.carrier.Item4.companyEmailList
													   where d.emailDept != null
													   where d.emailDept.Contains("POD")
													   select d.email.ToLower()).ToList();

					//confirm there are email addresses to get files
					specificEmails = new List<string>();

					// Mailboxes tagged with a POD department replace the primary carrier address
					// rather than joining it. The primary is used only when no such mailbox
					// exists, so a single POD mailbox means the primary inbox is not scanned.
					if (getSecondaryEmails.Count > 0)//if tms or office email are found, return major email first
					{
						specificEmails = getSecondaryEmails;
					}
					else
					{
						specificEmails = allCarrierEmails;
					}

					// The keyword list merges BOL and lumper subject words so the constructor's
					// subject filter accepts either. The status summary is read from the first
					// status, so a profile with no stores throws there and the outer catch ends
					// the method.
					if (specificEmails.Count > 0)
					{
						//get the keywords used to find the bol
						List<string> bol_lumper_keywords = new List<string>();

						foreach (string s in emailAttachmentsSaved.emailDocument_BOL_SubjectKeyWords)
						{
							bol_lumper_keywords.Add(s);
						}

						foreach (string s in emailAttachmentsSaved.emailDocument_Lumper_SubjectKeyWords)
						{
							bol_lumper_keywords.Add(s);
						}

						//see if outlook is setup for company email read BOL/lumpers into database
						List<readEmailFromOutlook.outlookStatus> outLookIsSetup = readEmailFromOutlook.isOutLookSetup(specificEmails);

						//write setup data to file
						File.WriteAllText(Helper.doc_Destination + "/outlookSetupStatus.txt", outLookIsSetup[0].emailSetupMessage);
						emailAttachmentsSaved.email_BOL_AttachmentsToProcess = new List<emailAttachmentsSaved>();

						//does isOutlookSetup... contain email address
						specificEmails = (from outL in outLookIsSetup
										  where outL.isSetup
										  select outL.emailAddress.ToLower()).ToList();

						// specificEmails now holds the requested addresses present as Outlook
						// stores, empty inboxes included. With none, the method ends before
						// anything is downloaded.
						if (specificEmails.Count < 1)
						{
							return;
						}

						// The folder path ends with / because the scan constructor appends file
						// names to it directly.
						emailAttachmentsSaved.bol_downloadFolder = Helper.doc_Destination + "/1001/BOL_Downloads/";
						if (!Directory.Exists(emailAttachmentsSaved.bol_downloadFolder))
						{
							Directory.CreateDirectory(emailAttachmentsSaved.bol_downloadFolder);
						}

						// Construction runs the attachment scan to completion and fills the static
						// list read on the next line; the scan's results are used only through
						// that list.
						readEmailFromOutlook readEmailsWithBOLs_and_Lumpers = new readEmailFromOutlook(specificEmails,
							getEmailsSince,
							bol_lumper_keywords,
							"",
							emailAttachmentsSaved.bol_downloadFolder,
							emailAttachmentsSaved.bol_downloadFolder + "1_new_BOL.txt");


						List<emailAttachmentsSaved> emailAttachments = emailAttachmentsSaved.email_BOL_AttachmentsToProcess;

						//get drivers
						Helper.get_drivers();
						//dispatchers
						Helper.get_dispatchers();
						//get the available loads. before opening modal
						Helper.get_loads();
						// The Helper calls above refresh the static tables before they are copied
						// into these locals.
						DataTable dtDrivers = Helper.master_Drivers;
						DataTable dtDispatchers = Helper.master_Dispatchers;
						DataTable dtLoadsOTR = Helper.master_Loads;

						//get the load docs
						Helper.get_loadDocuments();
						DataTable dt_loaddocs = Helper.master_LoadDocuments;


						//updated the loads data
						foreach (emailAttachmentsSaved docs in emailAttachments)
						{
							string getDriverNumber = "";
							string getLoadNumber = "";

							// The sender is matched without regard to case against driver emails
							// and dispatcher emails; a document from neither is left unassigned.
							List<string> getInfo = (from DataRow drr in dtDrivers.AsEnumerable().Where(drr => drr["EmailAddress"] != null).Where(drr => drr["EmailAddress"].ToString().ToLower() == docs.senderEml.ToLower())
													select drr["DriverNumber"].ToString()).ToList();

							List<string> getInfoDispatchers = (from DataRow drr in dtDispatchers.AsEnumerable().Where(drr => drr["sEmailAddress"] != null).Where(drr => drr["sEmailAddress"].ToString().ToLower() == docs.senderEml.ToLower())
															   select drr["sStaffNumber"].ToString()).ToList();

							if (getInfo.Count > 0 || getInfoDispatchers.Count > 0)
							{
								// A dispatcher-only sender leaves the driver number empty, and the
								// address fallback below compares that empty value with
								// LoadDriver1.
								getDriverNumber = getInfo.Count > 0 ? getInfo[0] : "";

								//check the subject line for key words
								//find the bol number in the email subject
								string email_subject = docs.emlSubject.ToUpper();

								//confirm data has been updated on OTR loads tab
								bool updatedSuccess = false;

								//search for writing like - BOL 2434456  or load 23423454
								//check for number 11090
								MatchCollection matchCollection = Regex.Matches(email_subject, @"[A-Z0-9\-]{4,}");
								//get doc title
								string checkThisDocTitle = "";
								// Title words can be glued to a number, as in LOAD 123456BOL. Each
								// title word found is padded with spaces in the uppercase subject,
								// and tokens of four or more letters, digits or hyphens are taken
								// again, so LOAD 123456BOL gives LOAD and 123456 instead of LOAD
								// and 123456BOL. The last title word found sets the title, so a
								// subject with BOL followed by lump yields Lumper.
								bool checkDocTitle = Regex.IsMatch(email_subject.ToLower(), @"(bol|pod|bill of|lump)+");

								if (checkDocTitle)
								{
									foreach(Match ms in Regex.Matches(docs.emlSubject.ToLower(), @"(bol|pod|bill of|lump)+"))
									{
										string titleWord = ms.Value.ToUpper();
										email_subject = email_subject.Replace(titleWord, " " + titleWord + " ").Replace("  ", " ");

										if (titleWord.Contains("BOL") || titleWord.Contains("POD") || titleWord.Contains("BILL OF"))
										{
											checkThisDocTitle = "BOL";
										}
										else if (titleWord.Contains("LUM"))
										{
											checkThisDocTitle = "Lumper";
										}
									}

									matchCollection = Regex.Matches(email_subject, @"[A-Z0-9\-]{4,}");
								}

								DataRow[] loadRows = null;

								foreach (var m in matchCollection)
								{
									// Each token is tried as an exact LoadNumber in the OTR loads
									// table. Every matching token is used, so a subject naming two
									// loads uploads to both, and load_number ends as the last one.
									loadRows = dtLoadsOTR.Select("LoadNumber = '" + m.ToString().Trim() + "'");
									if (loadRows.Count() > 0)
									{
										getLoadNumber = m.ToString().Trim();

										//update doc title
										if(!string.IsNullOrWhiteSpace(checkThisDocTitle))
										{
											docs.doc_title = checkThisDocTitle;
										}

										//update load
										docs.load_number = getLoadNumber;

										//check if this doc was already saved - it would be saved if it has same name as email attachment
										//doc_name used for driver's app low resolution images
										int cDocInLoad = dt_loaddocs.Select("Other3 = '" + docs.autoUpdaterKey + "'").Count();

										// A document whose autoUpdaterKey already appears in
										// Other3 of the load documents is not uploaded again.
										if (cDocInLoad < 1)
										{
											//put the doc in the load
											new files_ftp.uploadFiles(docs.emlAttachment, getLoadNumber, null, DateTime.Today.ToString("yyyy-MM-dd"), docs.doc_name ?? "", docs.doc_title ?? "", Dept.LOAD_DOCUMENTS, docs.autoUpdaterKey ?? "", null, null);
										}

										// Any token match counts as success and skips the address
										// fallback, even when the upload was skipped as a
										// duplicate.
										updatedSuccess = true;
									}
								}

								if (!updatedSuccess)
								{
									//search for writing like - 123456  lump  - find click
									//bol
									//check for number 11090
									matchCollection = Regex.Matches(email_subject, @"\b[0-9]{5}\b");
									// The fallback starts with standalone five-digit numbers. If
									// title words exist, each is padded with a leading space and
									// every five-digit run is taken, so 90210POD becomes 90210 POD
									// and yields 90210.
									checkThisDocTitle = "";
									checkDocTitle = Regex.IsMatch(email_subject.ToLower(), @"(bol|pod|bill of|lump)+");

									if (checkDocTitle)
									{
										foreach (Match ms in Regex.Matches(docs.emlSubject.ToLower(), @"(bol|pod|bill of|lump)+"))
										{
											string titleWord = ms.Value.ToUpper();
											email_subject = email_subject.Replace(titleWord, " " + titleWord ).Replace("  ", " ");

											if(titleWord.Contains("BOL") || titleWord.Contains("POD") || titleWord.Contains("BILL OF"))
											{
												checkThisDocTitle = "BOL";
											}
											else if (titleWord.Contains("LUM"))
											{
												checkThisDocTitle = "Lumper";
											}
										}

										matchCollection = Regex.Matches(email_subject, @"[0-9]{5}");
									}

									loadRows = null;

									foreach (var m in matchCollection)
									{
										// Each number is looked for anywhere in the last stop
										// address of loads whose last stop date is on or before
										// tomorrow and whose first driver is the sender's driver
										// number; the latest LoadDate wins. This path sets no
										// success flag, so later numbers are still tried and can
										// reassign load_number.
										DataRow[] latestLoadWhereAddressMatch_ = dtLoadsOTR.Select("LoadLastStopAddress LIKE '%" + m.ToString() + "%' AND LoadLastStopDate <= '" + (DateTime.Today.AddDays(1)).ToString("yyyy-MM-dd") + "' AND LoadDriver1 = '" + getDriverNumber + "'", "LoadDate DESC");

										if (latestLoadWhereAddressMatch_.Count() > 0)
										{
											getLoadNumber = latestLoadWhereAddressMatch_[0]["LoadNumber"].ToString();

											//update doc title
											if(!string.IsNullOrWhiteSpace(checkThisDocTitle))
											{
												docs.doc_title = checkThisDocTitle;
											}

											//update load
											docs.load_number = getLoadNumber;

											//check if this doc was already saved - it would be saved if it has same name as email attachment
											//doc_name used for driver's app low resolution images
											int cDocInLoad = dt_loaddocs.Select("Other3 = '" + docs.autoUpdaterKey + "'").Count();

											if (cDocInLoad < 1)
											{
												//put the doc in the load
												new files_ftp.uploadFiles(docs.emlAttachment, getLoadNumber, null, DateTime.Today.ToString("yyyy-MM-dd"), docs.doc_name ?? "", docs.doc_title ?? "", Dept.LOAD_DOCUMENTS, docs.autoUpdaterKey ?? "", null, null);
											}
										}

									}
								}


							}
						}

						// Reloads load documents on a background worker while pumping Windows
						// messages. The UI keeps responding, but this method returns only after
						// the reload ends.
						Helper.updateLoadsNow = "Yes";
						BackgroundWorker bg = new BackgroundWorker();
						bg.DoWork += (s, ee) =>
						{
							Helper.get_loadDocuments();
						};

						bg.RunWorkerCompleted += (s, ee) =>
						{

						};

						bg.RunWorkerAsync();

						while (bg.IsBusy)
						{
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}
				catch
				{
				
				}
			}
		}

		/// <summary>
		/// Builds an emailThru_Other with fixed Gmail SMTP settings (port 465 with STARTTLS) and
		/// example sender and recipient addresses, then reads its _Status.
		/// </summary>
		public static bool emailThruOtherSmtp()
		{
			bool emailSent = false;

			emailThru_Other df = new emailThru_Other
				(new emailClass()
				{
					emailOutgoingSMTP = "smtp.gmail.com",
					emailOutgoingPort = "465",
					emailSSL_Security = "STARTTLS"
				},
					"test.sender@mail.example",
					new List<string>() { "office@freight.example" },
					new List<string>() { "test.sender@mail.example" },
					new List<string>() { "test.sender@mail.example" }, "Testing 123", "This is a test", true, new List<string>(), "");

			if(df._Status == "Success")
			{
			}

			return emailSent;
		}
	}
}
