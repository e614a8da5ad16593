/*
 * Holds string constants for three document categories, a five-property record of email and file
 * details for a load, and a routine that saves one load to MySQL. InsertLoad works on one
 * connection in a fixed order. It inserts the load row, then updates that row from carrier
 * settings using the new id. It then sends a batched reset and rewrite of the load's per-state
 * mileage rows, and finally a multi-row stop insert for long routes. Every step after the first
 * needs a positive id from it, and the caller learns the outcome only through the out id and
 * saveResult.loads_omitted.
 */
using FluentValidation;
using HtmlAgilityPack;
using IronOcr;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.one_Load;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using PdfPrintingNet;
using RestSharp;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
	public partial class frmRateConsNew : MetroForm
	{
		/// <summary>
		/// Groups string constants for document categories. The values contain spaces and capitals,
		/// so any comparison against them must match that exact text.
		/// </summary>
		public class DocDepts
		{
			public const string Rate_Confirmation = "Rate Confirmation";

			public const string Bill_Of_Lading = "Bill Of Lading";

			public const string Email_Report = "Email Report";
		}

		/// <summary>
		/// Plain data holder with auto-properties and no logic. EmailDate defaults to
		/// DateTime.MinValue and the string properties to null until they are set.
		/// </summary>
		public class BOL_SubData
		{
			public string DriverEmail
			{
				get;
				set;
			}

			public DateTime EmailDate
			{
				get;
				set;
			}

			public string EmailTo
			{
				get;
				set;
			}

			public string File_Path
			{
				get;
				set;
			}

			public string LoadNumber
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Inserts one load into tblLoads1, then resets and rewrites its per-state IFTA miles and,
		/// for loads with more than twelve stops, stores every stop in tblStops.
		/// last_inserted_id_number receives the new row id, or -1 when the insert raised an error;
		/// a load that ends with no positive id (a failed insert, or a duplicate that the insert
		/// ignores and reports as 0) is added to saveResult.loads_omitted.
		/// </summary>
		private static void InsertLoad(Load load, out long last_inserted_id_number, List<iftaMiles> allIFTA, ref main_execution_checks_pde saveResult)
		{
			// Stays at -1 unless ExecuteNonQuery returns normally. Every later step tests it
			// against zero.
			long insertedId = -1L;
			// Captured once so that the IFTA keys and parameters below use the same load number as
			// the inserted row.
			string loadNumber = load.LoadNumber;
			// Writes to the caller's Load object itself, so the billing account number stays set
			// on it after this method returns, whatever the insert's outcome.
			load.BillingAccountNumber = Helper.carrier.Item4.billingAccountNumber;
			// INSERT IGNORE means a row that collides with an existing key is skipped rather than
			// raising an error; in that case LastInsertedId is typically 0, so insertedId stays at or
			// below zero and the carrier-settings update and all IFTA and stop writes are skipped.
			string query = "INSERT IGNORE INTO tblLoads1 (LoadID,LoadNumber,LoadDriver1,LoadDriver2,LoadDispatcher,LoadTruck,LoadTrailer,LoadBroker,LoadAmount,LoadBrokerContact,LoadBrokerPhone,LoadBrokerEmail,LoadBrokerInvoiceEmail,LoadThisCo,LoadLumper,LoadDetention,LoadTONU,broker_emails_phones_from_rate_con,Stop1,Stop1_Date,Stop1_Time,Stop2,Stop2_Date,Stop2_Time,Stop3,Stop3_Date,Stop3_Time,Stop4,Stop4_Date,Stop4_Time,Stop5,Stop5_Date,Stop5_Time,Stop6,Stop6_Date,Stop6_Time,Stop7,Stop7_Date,Stop7_Time,Stop8,Stop8_Date,Stop8_Time,Stop9,Stop9_Date,Stop9_Time,Stop10,Stop10_Date,Stop10_Time,Stop11,Stop11_Date,Stop11_Time,Stop12,Stop12_Date,Stop12_Time,LoadDate,LoadTime,LoadDispatchFee,LoadDispatchPercent,LoadLastStopDate,LoadLastStopTime,RateConfirmation,BOL,LumperDoc,loadKey,is_new,ReadyToInvoice,LoadBrokerInvoiceAddress,dispatcher_Capture,loadSubmissionTimes,deadHeadStartStop,LoadMappedMileage,LoadMappedDeadHeadMileage,Stop1_TimeZone,Stop2_TimeZone,Stop3_TimeZone,Stop4_TimeZone,Stop5_TimeZone,Stop6_TimeZone,Stop7_TimeZone,Stop8_TimeZone,Stop9_TimeZone,Stop10_TimeZone,Stop11_TimeZone,Stop12_TimeZone,Stop1_LatLon,Stop2_LatLon,Stop3_LatLon,Stop4_LatLon,Stop5_LatLon,Stop6_LatLon,Stop7_LatLon,Stop8_LatLon,Stop9_LatLon,Stop10_LatLon,Stop11_LatLon,Stop12_LatLon,LoadLastDelivery) VALUES(@LoadID,@LoadNumber,@LoadDriver1,@LoadDriver2,@LoadDispatcher,@LoadTruck,@LoadTrailer,@LoadBroker,@LoadAmount,@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail,@LoadThisCo,@LoadLumper,@LoadDetention,@LoadTONU,@broker_emails_phones_from_rate_con,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,@LoadDate,@LoadTime,@LoadDispatchFee,@LoadDispatchPercent,@LoadLastStopDate,@LoadLastStopTime,@RateConfirmation,@BOL,@LumperDoc,@loadKey,@is_new,@ReadyToInvoice,@LoadBrokerInvoiceAddress,@dispatcher_Capture,@loadSubmissionTimes,@deadHeadStartStop,@LoadMappedMileage,@LoadMappedDeadHeadMileage,@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@Stop1_LatLon,@Stop2_LatLon,@Stop3_LatLon,@Stop4_LatLon,@Stop5_LatLon,@Stop6_LatLon,@Stop7_LatLon,@Stop8_LatLon,@Stop9_LatLon,@Stop10_LatLon,@Stop11_LatLon,@Stop12_LatLon,@LoadLastDelivery)";
			// Opened outside any try block, so a failure to connect reaches the caller before
			// last_inserted_id_number is assigned or the load is listed as omitted. The same open
			// connection serves every later command in this method.
			using (MySqlConnection connection = new MySqlConnection(Helper.ConnectionString))
			{
				connection.Open();
				using (MySqlCommand mySqlCommand = new MySqlCommand(query, connection))
				{
					// Each placeholder in the query gets a parameter with exactly the same name,
					// so the values travel separately from the SQL text.
					mySqlCommand.Parameters.AddWithValue("@LoadID", load.LoadID);
					mySqlCommand.Parameters.AddWithValue("@LoadNumber", load.LoadNumber);
					mySqlCommand.Parameters.AddWithValue("@LoadDriver1", load.LoadDriver1);
					mySqlCommand.Parameters.AddWithValue("@LoadDriver2", load.LoadDriver2);
					mySqlCommand.Parameters.AddWithValue("@LoadDispatcher", load.LoadDispatcher);
					mySqlCommand.Parameters.AddWithValue("@LoadTruck", load.LoadTruck);
					mySqlCommand.Parameters.AddWithValue("@LoadTrailer", load.LoadTrailer);
					mySqlCommand.Parameters.AddWithValue("@LoadBroker", load.LoadBroker);
					mySqlCommand.Parameters.AddWithValue("@LoadAmount", load.LoadAmount);
					mySqlCommand.Parameters.AddWithValue("@LoadBrokerContact", load.LoadBrokerContact);
					mySqlCommand.Parameters.AddWithValue("@LoadBrokerPhone", load.LoadBrokerPhone);
					mySqlCommand.Parameters.AddWithValue("@LoadBrokerEmail", load.LoadBrokerEmail);
					mySqlCommand.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", load.LoadBrokerInvoiceEmail);
					mySqlCommand.Parameters.AddWithValue("@LoadThisCo", load.LoadThisCo);
					mySqlCommand.Parameters.AddWithValue("@LoadLumper", load.LoadLumper);
					mySqlCommand.Parameters.AddWithValue("@LoadDetention", load.LoadDetention);
					mySqlCommand.Parameters.AddWithValue("@LoadTONU", load.LoadTONU);
					mySqlCommand.Parameters.AddWithValue("@broker_emails_phones_from_rate_con", load.broker_emails_phones_from_rate_con);
					mySqlCommand.Parameters.AddWithValue("@Stop1", load.Stop1);
					mySqlCommand.Parameters.AddWithValue("@Stop1_Date", load.Stop1_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop1_Time", load.Stop1_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop2", load.Stop2);
					mySqlCommand.Parameters.AddWithValue("@Stop2_Date", load.Stop2_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop2_Time", load.Stop2_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop3", load.Stop3);
					mySqlCommand.Parameters.AddWithValue("@Stop3_Date", load.Stop3_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop3_Time", load.Stop3_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop4", load.Stop4);
					mySqlCommand.Parameters.AddWithValue("@Stop4_Date", load.Stop4_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop4_Time", load.Stop4_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop5", load.Stop5);
					mySqlCommand.Parameters.AddWithValue("@Stop5_Date", load.Stop5_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop5_Time", load.Stop5_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop6", load.Stop6);
					mySqlCommand.Parameters.AddWithValue("@Stop6_Date", load.Stop6_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop6_Time", load.Stop6_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop7", load.Stop7);
					mySqlCommand.Parameters.AddWithValue("@Stop7_Date", load.Stop7_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop7_Time", load.Stop7_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop8", load.Stop8);
					mySqlCommand.Parameters.AddWithValue("@Stop8_Date", load.Stop8_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop8_Time", load.Stop8_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop9", load.Stop9);
					mySqlCommand.Parameters.AddWithValue("@Stop9_Date", load.Stop9_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop9_Time", load.Stop9_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop10", load.Stop10);
					mySqlCommand.Parameters.AddWithValue("@Stop10_Date", load.Stop10_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop10_Time", load.Stop10_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop11", load.Stop11);
					mySqlCommand.Parameters.AddWithValue("@Stop11_Date", load.Stop11_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop11_Time", load.Stop11_Time);
					mySqlCommand.Parameters.AddWithValue("@Stop12", load.Stop12);
					mySqlCommand.Parameters.AddWithValue("@Stop12_Date", load.Stop12_Date);
					mySqlCommand.Parameters.AddWithValue("@Stop12_Time", load.Stop12_Time);
					mySqlCommand.Parameters.AddWithValue("@LoadDate", load.LoadDate);
					mySqlCommand.Parameters.AddWithValue("@LoadTime", load.LoadTime);
					mySqlCommand.Parameters.AddWithValue("@LoadDispatchFee", load.LoadDispatchFee);
					mySqlCommand.Parameters.AddWithValue("@LoadDispatchPercent", load.LoadDispatchPercent);
					mySqlCommand.Parameters.AddWithValue("@LoadLastStopDate", load.LoadLastStopDate);
					mySqlCommand.Parameters.AddWithValue("@LoadLastStopTime", load.LoadLastStopTime);
					mySqlCommand.Parameters.AddWithValue("@RateConfirmation", load.RateConfirmation);
					mySqlCommand.Parameters.AddWithValue("@BOL", load.BOL);
					mySqlCommand.Parameters.AddWithValue("@LumperDoc", load.LumperDoc);
					mySqlCommand.Parameters.AddWithValue("@loadKey", load.loadKey);
					mySqlCommand.Parameters.AddWithValue("@is_new", load.is_new);
					mySqlCommand.Parameters.AddWithValue("@ReadyToInvoice", load.ReadyToInvoice);
					mySqlCommand.Parameters.AddWithValue("@LoadBrokerInvoiceAddress", load.LoadBrokerInvoiceAddress);
					mySqlCommand.Parameters.AddWithValue("@dispatcher_Capture", load.dispatcher_Capture);
					mySqlCommand.Parameters.AddWithValue("@loadSubmissionTimes", load.loadSubmissionTimes);
					mySqlCommand.Parameters.AddWithValue("@deadHeadStartStop", load.deadHeadStartStop);
					mySqlCommand.Parameters.AddWithValue("@LoadMappedMileage", load.LoadMappedMileage);
					mySqlCommand.Parameters.AddWithValue("@LoadMappedDeadHeadMileage", load.LoadMappedDeadHeadMileage);
					mySqlCommand.Parameters.AddWithValue("@Stop1_TimeZone", load.Stop1_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop2_TimeZone", load.Stop2_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop3_TimeZone", load.Stop3_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop4_TimeZone", load.Stop4_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop5_TimeZone", load.Stop5_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop6_TimeZone", load.Stop6_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop7_TimeZone", load.Stop7_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop8_TimeZone", load.Stop8_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop9_TimeZone", load.Stop9_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop10_TimeZone", load.Stop10_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop11_TimeZone", load.Stop11_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop12_TimeZone", load.Stop12_TimeZone);
					mySqlCommand.Parameters.AddWithValue("@Stop1_LatLon", load.Stop1_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop2_LatLon", load.Stop2_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop3_LatLon", load.Stop3_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop4_LatLon", load.Stop4_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop5_LatLon", load.Stop5_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop6_LatLon", load.Stop6_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop7_LatLon", load.Stop7_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop8_LatLon", load.Stop8_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop9_LatLon", load.Stop9_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop10_LatLon", load.Stop10_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop11_LatLon", load.Stop11_LatLon);
					mySqlCommand.Parameters.AddWithValue("@Stop12_LatLon", load.Stop12_LatLon);
					mySqlCommand.Parameters.AddWithValue("@LoadLastDelivery", load.LoadLastDelivery);
					mySqlCommand.Parameters.AddWithValue("@BillingAccountNumber", load.BillingAccountNumber);
					try
					{
						mySqlCommand.ExecuteNonQuery();
						insertedId = mySqlCommand.LastInsertedId;
					}
					catch (Exception)
					{
						// A failed insert leaves insertedId at -1, which later routes the load to
						// loads_omitted.
					}
				}
				// Runs only for a load that actually created a row, so an ignored duplicate keeps
				// its existing record untouched by the carrier-settings step.
				if (insertedId > 0)
				{
					// Called outside any try block. An exception thrown here leaves the method at
					// once, skipping the IFTA and stop writes and the omitted-load bookkeeping.
					ELNEBEX.BusinessLogic.read_documents.saveLoad.updateLoadFromCarrierSettings(load.LoadBroker, insertedId);
				}
				// Batch header that zeroes all three mileage columns on every row for this MC
				// number and load, and stamps them with the current local time. It is only sent
				// together with the per-state statements below, so when allIFTA is empty no
				// command runs and existing rows keep their miles.
				string iftaBatch = "UPDATE tblIFTA SET Miles_NonToll = '0',Miles_Toll = '0',Miles_Total = '0',AddressChange = 'Last Change: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE MC_Number = @MC_Number AND LoadNumber = @LoadNumber;";
				// Shared parameter list for the growing batch. The two fixed entries serve the
				// header and every per-state insert, and indexed entries are appended for each
				// item.
				List<KeyValuePair<string, object>> iftaParameters = new List<KeyValuePair<string, object>>
				{
					new KeyValuePair<string, object>("@MC_Number", Helper.carrier.Item1),
					new KeyValuePair<string, object>("@LoadNumber", loadNumber)
				};
				// Any exception escaping the per-command handlers lands in the empty catch at the
				// end. A null emptyOrLoaded reaching ToLower is one such case, and it silently
				// stops the remaining IFTA and stop writes.
				try
				{
					if (insertedId > 0)
					{
						// Suffix that keeps parameter names unique across the concatenated
						// statements. Item 0 uses @State0, @Miles0 and @Key0, item 1 uses @State1,
						// @Miles1 and @Key1, and so on.
						int iftaIndex = 0;
						foreach (iftaMiles item in allIFTA)
						{
							string emptyOrLoaded = item.emptyOrLoaded;
							string miles = item.miles.ToString();
							// Toll and non-toll columns are always written as the literal '0'.
							// Only Miles_Total carries the item's miles, passed as a string.
							string tollMiles = "0";
							string nonTollMiles = "0";
							// The key joins MC number, load number and state, and appends _Empty
							// when emptyOrLoaded is "empty" in any letter case, so loaded and
							// empty miles in one state get separate rows. For MC 123, load L9,
							// state TX and "Empty" the key is 123_L9_TX_Empty; for "Loaded" it is
							// 123_L9_TX.
							string iftaKey = Helper.carrier.Item1 + "_" + loadNumber + "_" + item.state + ((emptyOrLoaded.ToLower() == "empty") ? "_Empty" : "");
							// Adds the row only when its key is new, with submittedAt set to the
							// current time and AddressChange left null.
							string insertIftaRow = "INSERT IGNORE INTO tblIFTA (IFTAID,MC_Number,LoadNumber,State,Miles_NonToll,Miles_Toll,Miles_Total,AddressChange,submittedAt,ifta_Key) VALUES(NULL,@MC_Number,@LoadNumber,@State" + iftaIndex + ",'" + nonTollMiles + "','" + tollMiles + "',@Miles" + iftaIndex + ",NULL,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Key" + iftaIndex + ");";
							// Runs after the insert, so a row that already existed under this key
							// and one just created both end with this item's miles and a fresh
							// Last Change stamp. Together the pair acts as an insert-or-update.
							string updateIftaRow = "UPDATE tblIFTA SET Miles_NonToll = '" + nonTollMiles + "',Miles_Toll = '" + tollMiles + "',Miles_Total = @Miles" + iftaIndex + ",AddressChange = 'Last Change: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ifta_Key = @Key" + iftaIndex + ";";
							iftaParameters.Add(new KeyValuePair<string, object>("@State" + iftaIndex, item.state));
							iftaParameters.Add(new KeyValuePair<string, object>("@Miles" + iftaIndex, miles));
							iftaParameters.Add(new KeyValuePair<string, object>("@Key" + iftaIndex, iftaKey));
							iftaIndex++;
							// The batch is never cleared, so each pass sends the header plus every
							// pair built so far. With three items the passes send one, two and
							// three pairs. Each pass first zeroes all of the load's rows and then
							// rewrites the listed states, so after the last pass only states in
							// allIFTA hold miles.
							iftaBatch += insertIftaRow;
							iftaBatch += updateIftaRow;
							// A new command is built on every pass, and all accumulated parameters
							// are added again so every placeholder in the longer batch has a
							// value.
							using (MySqlCommand mySqlCommand2 = new MySqlCommand(iftaBatch, connection))
							{
								foreach (KeyValuePair<string, object> parameter in iftaParameters)
								{
									mySqlCommand2.Parameters.AddWithValue(parameter.Key, parameter.Value);
								}
								// A failed pass is swallowed and the loop continues. The next pass
								// resends the same statements, so a later success still writes the
								// earlier items.
								try
								{
									mySqlCommand2.ExecuteNonQuery();
								}
								catch
								{
								}
							}
						}
						// tblLoads1 has only twelve fixed Stop columns, so past that count every
						// stop, including the first twelve, is written to tblStops. A null list or
						// twelve or fewer stops skips this step.
						if (load.stops_unlimited != null && load.stops_unlimited.Count > 12)
						{
							// A single INSERT IGNORE with one VALUES tuple per stop. Tuples whose
							// key already exists are skipped without failing the rest.
							string insertStops = "INSERT IGNORE INTO tblStops (StopsID,Stop_Number,Stop_Address,Stop_Date,Stop_Time,Time_Zone,LatLon,Stop_DateTime,Load_Number,MC_Number) VALUES";
							List<KeyValuePair<string, object>> stopParameters = new List<KeyValuePair<string, object>>();
							int stopIndex = 0;
							foreach (Stops stop in load.stops_unlimited)
							{
								// Each tuple ends with a comma; the trailing one is trimmed before
								// the command is created.
								insertStops += $"(NULL,@Stop_Number{stopIndex},@Stop_Address{stopIndex},@Stop_Date{stopIndex},@Stop_Time{stopIndex},@Time_Zone{stopIndex},@LatLon{stopIndex},@Stop_DateTime{stopIndex},@Load_Number{stopIndex},@MC_Number{stopIndex}),";
								// Every value goes through string interpolation, so each column
								// receives text and a null property becomes an empty string rather
								// than SQL NULL. Stop_DateTime takes Stop_DateTime_To_DB instead
								// of a raw date.
								stopParameters.Add(new KeyValuePair<string, object>("@Stop_Number" + stopIndex, $"{stop.Stop_Number}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Stop_Address" + stopIndex, $"{stop.Stop_Address}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Stop_Date" + stopIndex, $"{stop.Stop_Date}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Stop_Time" + stopIndex, $"{stop.Stop_Time}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Time_Zone" + stopIndex, $"{stop.Time_Zone}"));
								stopParameters.Add(new KeyValuePair<string, object>("@LatLon" + stopIndex, $"{stop.LatLon}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Stop_DateTime" + stopIndex, $"{stop.Stop_DateTime_To_DB}"));
								stopParameters.Add(new KeyValuePair<string, object>("@Load_Number" + stopIndex, $"{stop.Load_Number}"));
								stopParameters.Add(new KeyValuePair<string, object>("@MC_Number" + stopIndex, $"{stop.MC_Number}"));
								stopIndex++;
							}
							if (load.stops_unlimited.Count > 1)
							{
								// Trim(',') strips commas only from the ends of the text, which
								// removes the one after the last tuple.
								using (MySqlCommand mySqlCommand3 = new MySqlCommand(insertStops.Trim(','), connection))
								{
									foreach (KeyValuePair<string, object> parameter in stopParameters)
									{
										mySqlCommand3.Parameters.AddWithValue(parameter.Key, parameter.Value);
									}
									// A failure here drops all of the load's stops at once. The
									// load row stays inserted, and the method still reports its
									// positive id.
									try
									{
										mySqlCommand3.ExecuteNonQuery();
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
			}
			// Reports -1 when the load insert itself failed; an ignored duplicate reports 0. Both
			// leave the load unsaved, so both list it as omitted.
			last_inserted_id_number = insertedId;
			if (insertedId <= 0)
			{
				saveResult.loads_omitted.Add(load);
			}
		}
	}
}
