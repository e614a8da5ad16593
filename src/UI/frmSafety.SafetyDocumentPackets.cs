/*
 * Builds PDF packets of safety records for a driver, truck or trailer and hands them on for
 * sending and viewing. printSendSafetyDocs reads the record's details from in-memory DataTables
 * and draws a cover page with iTextSharp. The cover page lists either maintenance rows in a date
 * range or the titles of chosen documents. It then appends each referenced PDF, downloading
 * missing files first, and stores the merged path in the shared safetyAttachment field. That field
 * feeds an Outlook email to the last known driver and the document viewer. scheduleFile draws a
 * cover page of named tables from parallel lists and merges it with the files listed in a
 * DataTable through ManageDocuments.combineDocuments.
 */
#region

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.emails;
using MySql.Data.MySqlClient;
using PdfFont = iTextSharp.text.Font;

#endregion

namespace ELNEBEX.UI
{
	public partial class frmSafety : Syncfusion.Windows.Forms.MetroForm
	{
		/// <summary>
		/// The isMaintenance argument picks the mode: "Yes" builds maintenance records for the date
		/// range, and "" builds the documents listed in safetyDocumentsIDs. Any other value, or
		/// "Yes" with no matching rows, returns at the save-location step without making a file or
		/// an email.
		/// </summary>
		private void printSendSafetyDocs(string ID__Num, string deptCategoryAffected, List<string> safetyDocumentsIDs = null, string startDate = "", string endDate = "", string isMaintenance = "")
		{
			multipleMaintenanceFiles = new List<string>();
			safetyAttachment = "";
			ELNEBEX.BusinessLogic.companyCarrier.company comp = Helper.carrier.carrEx;
			string _CAttachment = "";
			string _WAttachment = "";
			string mailEmail = "";
			string mailContact = "";

			mailEmail = comp.compEmail;
			mailContact = $"{comp.compThisName}\nMC# {MCNumber}";

			// Document mode passes no dates; they are read as 1900-01-01.
			if (startDate=="" || endDate == "")
			{
				startDate = "1900-01-01";
				endDate = "1900-01-01";
			}
			List<DateTime> dates = new List<DateTime> {DateTime.Parse(startDate),DateTime.Parse(endDate)};
			// Parallel to maintenanceModFields: label i heads field i. Headers are written in this
			// list's order, but data cells follow the column order of master_Maintenance, so the
			// two orders must match for values to sit under the right labels.
			List<string> maintenanceSelectedFields = new List<string> { "Date", "Odometer", "Type_of_Service", "Maintenance_Description", "Service_Center", "City_State", "Next_Service_Date", "Amount_Paid" };

			List<string> maintenanceModFields =
				new List<string>
				{
					"Date Of Service",
					"Odometer",
					"Type Of Service", 
					"Maintenance Description",
					"Shop/Service Center Name",
					"City & State", 
					"Next Service Date", 
					"Amount Paid"
				};

			// Same pairing for document mode: a single Doc_Title column labelled "Document Name".
			List<string> docMetadataFields = new List<string>() {"Doc_Title"};
			List<string> docMetadataMods = new List<string>() {"Document Name"};

			#region Cover Sheet, Safety_Attachment
			string targetType = "";
			// Trim('s') strips the plural, so "Trucks" gives "TRUCK MAINTENANCE RECORDS" and
			// "Drivers" in document mode gives "DRIVER FILES".
			string reportTitle = isMaintenance == "Yes" ? $"{deptCategoryAffected.Trim('s').ToUpper()} MAINTENANCE RECORDS" : $"{deptCategoryAffected.Trim('s').ToUpper()} FILES";
			reportTitle ??= "";
			// The progress indicator opened here is cleared in the finally block, which also runs
			// on the early returns.
			showAlert.getProcessingCounter(reportTitle,"Getting info, please wait...",1000);
			
			try
			{
				string emailSubject = "";
				string driverEmail = "";
				string truckDriverId = "";
				string vin_chasis = "";
				string tireSize = "";
				string tireCount = "";
				// The tick count keeps each temporary cover-sheet name unique; any file already at
				// that path is deleted below before it is written.
				string safetyDoc_coverSheet = $@"C:/DraroRixRight/1{System.DateTime.Now.Ticks.ToString()}Maintain CoverPg.pdf";
				string mod_description = "";
				
				float[] maintainColWidths = { 1f, 1f, 3f, 3f, 2f, 2f, 1f, 1f };
				int maintenanceVisibleColumnsCount = maintenanceSelectedFields.Count;
				// Names the column that holds each attached file's stored path. It becomes
				// "Doc_Name" for drivers and in document mode.
				string _attachment = "Document";

				if (File.Exists(safetyDoc_coverSheet))
					try
					{
						File.Delete(safetyDoc_coverSheet);
					}
					catch
					{
					}


				#region Email Info - Workshop

				DataRow[] dr1 = null;
				// Each lookup is wrapped on its own, so a missing driver row leaves driverEmail
				// empty instead of ending the run.
				if (deptCategoryAffected == "Drivers")
				{
					dr1 = master_Drivers.Select($"DriverNumber = '{ID__Num}'"); //driver email
					try
					{
						driverEmail = dr1[0]["EmailAddress"].ToString();
					}
					catch
					{
					}

					mod_description = "Driver";
					_attachment = "Doc_Name";

					targetType = Dept.DRIVER_DOCUMENTS;
				}
				else if (deptCategoryAffected == "Trucks")
				{
					try
					{
						// Sorting by LoadDate DESC makes row 0 the truck's latest load. With no
						// loads the index throws, truckDriverId stays empty, and the email lookup
						// below finds nothing.
						truckDriverId = master_DT.Select($"LoadTruck = '{ID__Num}'", "LoadDate DESC")[0]["LoadDriver1"].ToString(); //Get truck's last driver
					}
					catch
					{
					}

					dr1 = master_Drivers.Select($"DriverNumber = '{truckDriverId}'"); //driver email
					try
					{
						driverEmail = dr1[0]["EmailAddress"].ToString();
					}
					catch
					{
					}

					try
					{
						// Tire size and count appear only on the maintenance cover page.
						DataRow truckInfoRow = master_Trucks.Select($"TrNumber = '{ID__Num}'")[0];
						vin_chasis = truckInfoRow["TrVIN"].ToString(); //truck's vin info
						tireSize = truckInfoRow["TrTireSize"].ToString();
						tireCount = truckInfoRow["TrTireCount"].ToString();
					}
					catch
					{
					}

					mod_description = "Truck";
					targetType = Dept.TRUCK_DOCUMENTS;
				}
				else if (deptCategoryAffected == "Trailers")
				{
					try
					{
						// Same latest-load lookup as for trucks, matched on LoadTrailer.
						truckDriverId = master_DT.Select($"LoadTrailer = '{ID__Num}'", "LoadDate DESC")[0]["LoadDriver1"].ToString(); //Get trailers's last driver
					}
					catch
					{
					}

					dr1 = master_Drivers.Select($"DriverNumber = '{truckDriverId}'"); //driver email

					try
					{
						driverEmail = dr1[0]["EmailAddress"].ToString();
					}
					catch
					{
					}

					try
					{
						DataRow truckInfoRow = master_Trailers.Select($"TrailNumber = '{ID__Num}'")[0];
						vin_chasis = truckInfoRow["TrailVIN"].ToString(); //trailer's vin info
						tireSize = truckInfoRow["TrailTireSize"].ToString();
						tireCount = truckInfoRow["TrailTireCount"].ToString();
					}
					catch
					{
					}

					mod_description = "Trailer";
					targetType = Dept.TRAILER_DOCUMENTS;
				}

				multipleMaintenanceFiles = new List<string>();
				#endregion



				#region Docs

					if (safetyDocumentsIDs == null)
					{
						safetyDocumentsIDs = new List<string>();
						safetyDocumentsIDs.Add($"123456789098765432134324343243432435600100");
					}
					
					#region MAINTENANCE
					// Starts as every maintenance row for this ID, with no Dept or date limit;
					// maintenance mode narrows it below.
					DataRow[] maintenanceRows = master_Maintenance.Select($@"Truck_Number = '{ID__Num}'");
					// Both values are escaped with MySqlHelper.EscapeString before they go into
					// the SQL text on the next line.
					string ID_Num_Esc = MySqlHelper.EscapeString(ID__Num);
					string MC_Num_Esc = MySqlHelper.EscapeString(MCNumber ?? "");

					// Only the five listed department codes are read, ordered by department and
					// then by title descending.
					DataTable documents = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{MC_Num_Esc}' AND OtherIDNumber = '{ID_Num_Esc}' AND Doc_Dept IN('1002','1003','1004','1025','1026') ORDER BY Doc_Dept,Doc_Title DESC");
					DataRow[] documentRows = documents.Select();

					if (isMaintenance == "Yes")
					{
						#region MAINTENANCE FILE
						try
						{
							// If the filter throws, maintenanceRows keeps every row for the truck from the
							// earlier Select, without the date or Dept limits.
							maintenanceRows = master_Maintenance.Select($@"Truck_Number = '{ID__Num}' AND Dept = '{targetType}' AND Date >= '{format.dateFormat_to_db(startDate)}' AND Date <= '{format.dateFormat_to_db(endDate)}'", "Date ASC");
						}
						catch
						{
						}
						#endregion

					}
					else
					{
						#region DOCS ON FILE
						// IDs are joined without quotes; for example "12" and "15" give "Doc_ID
						// IN(12,15)".
						string docs = "Doc_ID IN(" + string.Join(",",safetyDocumentsIDs.ToArray()) + ")";

						documentRows = documents.Select(docs);
						#endregion
					}
					
					#endregion

					#region DOCUMENT SAVE LOCATION

					// Both runnable modes store files under Doc_Destination in the department's
					// folder.
					if (isMaintenance == "Yes" && maintenanceRows.Count() > 0)
					{
						_WAttachment = $"{Doc_Destination}/{targetType}";
					}
					else if (isMaintenance == "")
					{
						_WAttachment = $"{Doc_Destination}/{targetType}";
						_attachment = "Doc_Name";
					}
					else
					{
						// Returns inside the try, so the finally block still clears the progress
						// indicator.
						return;
					}
					#endregion
					#endregion 
				
					#region Cover Sheet
					// Sorting makes the cover page show the earlier date first even if the caller
					// passed the range reversed.
					dates.Sort();
					try
					{
						// If display formatting fails, the raw input string is kept.
						startDate = format.dateFormat_to_display(dates[ 0].ToString());
					}
					catch
					{
					}
					try
					{

						endDate = format.dateFormat_to_display(
							dates[dates.Count -1].ToString());

					}
					catch
					{
					}

					if (maintenanceRows.Count() > 0 || isMaintenance == "")
					{
						string mailAddress = $"{comp.compThisName}\n" +
						                     $"{comp.compAddress}\n" +
						                     $"{comp.compCityStateZip}\n" +
						                     $"Telephone: {format.phoneFormat(comp.compPhone)}\n" +
						                     $"MC# {MCNumber}";
						/******Safety Attachment - Cover Page***/
						using (Document d = new Document(PageSize.LETTER, 10, 10, 42, 35))
						{
							using (PdfWriter p = PdfWriter.GetInstance(d,
								new FileStream(safetyDoc_coverSheet, FileMode.Create)))
							{

								d.Open();


								// A logo iTextSharp cannot load is deleted, so later runs skip it
								// through this existence check.
								if (File.Exists(DraroRixClientLogo))
								{
									try
									{
										Image gif = Image.GetInstance(DraroRixClientLogo);
										gif.ScaleToFit(100, 125); //scaletofit replaces scale percent 
										d.Add(gif);
									}
									catch
									{
										try
										{
											File.Delete(DraroRixClientLogo);
										}
										catch
										{
										}
									}
								}

								// Maintenance header. Document mode replaces it below with the
								// record's own start and end dates; those lookups are not wrapped,
								// so a missing row jumps to the outer catch and nothing is sent.
								string header2 = $"\n\n\n{mod_description} Maintenance Records\n{startDate} - {endDate}\n\n{mod_description}#  {ID__Num}\nVIN# {vin_chasis}";
								if (isMaintenance == "")
								{
									if (deptCategoryAffected == "Drivers")
									{
										startDate = Helper.get_date(master_Drivers.Select($"DriverNumber = '{ID__Num}'")[0]["StartDate"].ToString(), "Display").ToString();
										endDate = Helper.get_date(master_Drivers.Select($"DriverNumber = '{ID__Num}'")[0]["EndDate"].ToString(), "Display").ToString();
										header2 = $"\n\n\n{mod_description} Records\nFrom: {startDate} - {endDate}\n\n{mod_description}#  {ID__Num}";
									}
									else if (deptCategoryAffected == "Trucks")
									{
										startDate = Helper.get_date(master_Trucks.Select($"TrNumber = '{ID__Num}'")[0]["TrStartDate"].ToString(), "Display").ToString();
										endDate = Helper.get_date(master_Trucks.Select($"TrNumber = '{ID__Num}'")[0]["TrEndDate"].ToString(), "Display").ToString();
										header2 = $"\n\n\n{mod_description} Records\nFrom: {startDate} - {endDate}\n\n{mod_description}#  {ID__Num}\nVIN# {vin_chasis}";
									}
									else if (deptCategoryAffected == "Trailers")
									{
										startDate = Helper.get_date(master_Trailers.Select($"TrailNumber = '{ID__Num}'")[0]["TrailStartDate"].ToString(), "Display").ToString();
										endDate = Helper.get_date(master_Trailers.Select($"TrailNumber = '{ID__Num}'")[0]["TrailEndDate"].ToString(), "Display").ToString();
										header2 = $"\n\n\n{mod_description} Records\nFrom: {startDate} - {endDate}\n\n{mod_description}#  {ID__Num}\nVIN# {vin_chasis}";
									}
								}
								PdfPTable coverPgTbl = new PdfPTable(4);
								PdfPCell cell = new PdfPCell(
									new Phrase($@"{header2}",
										new PdfFont(PdfFont.FontFamily.HELVETICA, 25, PdfFont.BOLDITALIC, BaseColor.BLACK)));
								cell.BackgroundColor = new BaseColor(255, 255, 255);
								cell.BorderColor = new BaseColor(255, 255, 255);
								cell.Colspan = 4;
								cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
								coverPgTbl.AddCell(cell);
								d.Add(coverPgTbl);
								//**************************************
								coverPgTbl = new PdfPTable(4);
								coverPgTbl.TotalWidth = 350f;

								cell = new PdfPCell(
									new Phrase("\n\n\n\n\n\n\n\n" + mailAddress,
										new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 11, PdfFont.BOLD, BaseColor.BLACK)));
								cell.BackgroundColor = new BaseColor(255, 255, 255);
								cell.BorderColor = new BaseColor(255, 255, 255);
								cell.Colspan = 4;
								cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
								coverPgTbl.AddCell(cell);
								coverPgTbl.WriteSelectedRows(0, -1, 245f, 840f, p.DirectContent);

								if (isMaintenance == "Yes")
								{
									coverPgTbl = new PdfPTable(4);
									cell = new PdfPCell(
										new Phrase("\n\nTire Size: " + tireSize + "    Tire Count: " + tireCount + "\n\n",
											new PdfFont(PdfFont.FontFamily.HELVETICA, 15, PdfFont.NORMAL, BaseColor.BLACK)));
									cell.BackgroundColor = new BaseColor(255, 255, 255);
									cell.BorderColor = new BaseColor(255, 255, 255);
									cell.Colspan = 4;
									cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
									coverPgTbl.AddCell(cell);
									d.Add(coverPgTbl);

									maintainColWidths = new float[] { 1f, 1f, 3f, 3f, 2f, 2f, 1f, 1f };
								}
								else if (isMaintenance == "")
								{
									// Document mode has one column, and SetWidths needs an array
									// whose length equals the column count.
									maintenanceVisibleColumnsCount = docMetadataFields.Count;
									maintainColWidths = new float[] { 1f };
								}
								coverPgTbl = new PdfPTable(maintenanceVisibleColumnsCount);
								coverPgTbl.TotalWidth = 600f;
								coverPgTbl.SetWidths(maintainColWidths);
								coverPgTbl.LockedWidth = true;

								if (isMaintenance == "Yes")
								{
									// rowI only gates the header: it is 0 just before the first
									// selected cell of the first row, so the labels are written
									// once.
									int rowI = 0;
									foreach (DataRow mdRow in maintenanceRows)
									{
										// PdfPTable wraps to a new row after as many cells as it
										// has columns. Each record fills exactly one row only when
										// all eight selected fields exist as columns.
										foreach (DataColumn col in master_Maintenance.Columns)
										{
											string entry = mdRow[col.ColumnName].ToString();

											//Safety Maintenance Sepcial selection here
											if (maintenanceSelectedFields.Contains(col.ColumnName))
											{
												//HEADER for each column
												if (rowI == 0)
													for (int i = 0; i < maintenanceSelectedFields.Count; i++)
													{
														cell = new PdfPCell(new Phrase($"{maintenanceModFields[i].Replace("\n", " ")}",
															new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 8, PdfFont.NORMAL, BaseColor.WHITE)));
														cell.BackgroundColor = new BaseColor(100, 100, 100);
														cell.BorderColor = new BaseColor(255, 255, 255);
														cell.Colspan = 1;
														cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
														coverPgTbl.AddCell(cell);
													}

												rowI++;
												//original fromat e.g. 2021-11-13
												if (col.ColumnName == "Date" || col.ColumnName == "Next_Service_Date")
												{
													
													// Dates are converted to display form and
													// Amount_Paid to money display; other values are
													// written as stored.
													entry = Helper.get_date(entry, "Display").ToString();
												}
												else if (col.ColumnName == "Amount_Paid")
												{
													entry = format.moneyFormat_to_display(entry);
												}

												cell = new PdfPCell(new Phrase($"{entry}",
													new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 8, PdfFont.NORMAL, BaseColor.BLACK)));
												cell.BackgroundColor = new BaseColor(255, 255, 255);
												cell.BorderColor = new BaseColor(0, 0, 0);
												cell.Colspan = 1;
												cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
												coverPgTbl.AddCell(cell);
											}
										}
									}
								}
								else if (isMaintenance == "")
								{

									// Same one-time header pattern as the maintenance loop, but
									// only the Doc_Title column passes, so each document gives one
									// row.
									int idx = 0;
									foreach (DataRow mdRow in documentRows)
									{
										foreach (DataColumn col in documents.Columns)
										{
											string entry = mdRow[col.ColumnName].ToString();

											//Safety Maintenance Sepcial selection here
											if (docMetadataFields.Contains(col.ColumnName))
											{
												//HEADER for each column
												if (idx == 0)
													for (int i = 0; i < docMetadataFields.Count; i++)
													{
														cell = new PdfPCell(new Phrase($"{docMetadataMods[i].Replace("\n", " ")}",
															new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 8, PdfFont.NORMAL, BaseColor.WHITE)));
														cell.BackgroundColor = new BaseColor(100, 100, 100);
														cell.BorderColor = new BaseColor(255, 255, 255);
														cell.Colspan = 1;
														cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
														coverPgTbl.AddCell(cell);
													}

												idx++;
												//original fromat e.g. 2021-11-13
												if (col.ColumnName == "Date" || col.ColumnName == "Next_Service_Date")
												{
													
													entry = Helper.get_date(entry, "Display").ToString();
												}
												else if (col.ColumnName == "Amount_Paid")
												{
													entry = format.moneyFormat_to_display(entry);
												}

												cell = new PdfPCell(new Phrase($"{entry}",
													new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 8, PdfFont.NORMAL, BaseColor.BLACK)));
												cell.BackgroundColor = new BaseColor(255, 255, 255);
												cell.BorderColor = new BaseColor(0, 0, 0);
												cell.Colspan = 1;
												cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
												coverPgTbl.AddCell(cell);
											}
										}
									}
								}

								d.Add(coverPgTbl);

								d.Close();
								p.Dispose();
							}
						} //end document and pdfwriter using segments
						/*******DONE SAVE COVER PG DOC HERE */

						_CAttachment = $@"C:/DraroRixRight/1{System.DateTime.Now.Ticks.ToString()} {(isMaintenance == "Yes" ? "Maintenance " : "")}{mod_description} {ID__Num}.pdf";
						// The output name joins the tick count, "Maintenance " in that mode, the
						// record type and the ID; for example "...Maintenance Truck 104.pdf".
						using (System.IO.FileStream fs = new FileStream(_CAttachment, System.IO.FileMode.Create))
						{
							using (Document document = new Document(PageSize.A4))
							{
								// PdfCopy appends whole pages from each reader, so the cover sheet
								// is page one and the attached files follow in row order.
								using (PdfCopy copy = new PdfCopy(document, fs))
								{
									//write cover page
									document.Open();
									copy.AddDocument(new PdfReader(safetyDoc_coverSheet));

									//write other documents
									if (isMaintenance == "Yes")
									{
										#region MAINTENANCE DOCS

										foreach (DataRow dr in maintenanceRows)
										{
											
											// Only the file name of the stored path is kept and
											// joined to the department folder.
											string filepath3 = _WAttachment + "/" +
											                   new FileInfo(dr[_attachment].ToString()).Name;
											if (!File.Exists(filepath3))
											{
												new ftp_Download_Doc(new FileInfo(filepath3).Name, targetType);
											}
											// A file that cannot be read is deleted, fetched again
											// and tried once more. A second failure skips it, so
											// the packet can lack that file.
											try
											{
												copy.AddDocument(new PdfReader(filepath3));
											}
											catch
											{
												try
												{
													File.Delete(filepath3);
												}
												catch
												{
												}

												try
												{
													new ftp_Download_Doc(new FileInfo(filepath3).Name, targetType);
												}
												catch
												{
												}

												try
												{
													copy.AddDocument(new PdfReader(filepath3));
												}
												catch
												{
												}
											}
										}
										#endregion
									}
									else if (isMaintenance == "")
									{
										#region DOCS ON FILE

										// Same path building and retry as in maintenance mode, run
										// over the selected document rows.
										foreach (DataRow dr in documentRows)
										{
											string filepath3 = _WAttachment + "/" +
											                   new FileInfo(dr[_attachment].ToString()).Name;

											if (!File.Exists(filepath3))
											{
												new ftp_Download_Doc(new FileInfo(filepath3).Name, targetType);
											}
											try
											{
												copy.AddDocument(new PdfReader(filepath3));
											}
											catch
											{
												try
												{
													File.Delete(filepath3);
												}
												catch
												{
												}

												try
												{
													new ftp_Download_Doc(new FileInfo(filepath3).Name, targetType);
												}
												catch
												{
												}

												try
												{
													copy.AddDocument(new PdfReader(filepath3));
												}
												catch
												{
												}
											}
										}
										#endregion
									}

									if (document != null)
									{
										document.Close();
									}
								} //release resource
							} //released resource
						} //released resource

						
						
						#endregion
					
						// Set only when a packet was built; both the email and the viewer read
						// this field.
						safetyAttachment = _CAttachment;
					}

					#region Send EMAIL 
					if (string.IsNullOrWhiteSpace(driverEmail))
					{
						// Puts visible prompt text into the recipient field when no driver email
						// was found.
						driverEmail = "Enter a valid email address here";
					}

					if (string.IsNullOrWhiteSpace(emailSubject))
					{
						emailSubject = (isMaintenance=="Yes"? $"{format.dateFormat_to_display(startDate)} - {format.dateFormat_to_display(endDate)} Maintenance Record: " :"Documents On File: ") + deptCategoryAffected.Trim('s');
					}
					//SEND EMAIL- PROMPT THEN PASS ARGUMENT BELOW IN THE FUNCTION
					try
					{
						// Uses multipleMaintenanceFiles only when it holds more than one path,
						// otherwise the single packet. A failure while sending is swallowed and
						// the viewer still opens.
						new emailThru_Outlook(mailEmail, new List<string>(){driverEmail}, new List<string>(), new List<string>(), $"{emailSubject} Number {ID__Num}", $"\n\nThank you\n\n{mailContact}", true, 
							multipleMaintenanceFiles.Count() > 1 ? multipleMaintenanceFiles : new List<string>() {safetyAttachment});
					}
					catch
					{
					}
					#endregion

					#region Doc Viewer - Final Report
					// The viewer opens only when a packet file exists on disk.
					if (File.Exists(safetyAttachment))
					{
						ManageDocuments.docViewerNewDoc(safetyAttachment, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "Yes", "No", false, false);
					}
					#endregion
				
				return;
				#endregion
				
			}
			catch (Exception ex)
			{
				// Any other failure ends the method without output; the finally block still closes
				// the progress indicator.
				string expected = ex.Message;
				return;
			}
			finally
			{
				showAlert.getProcessingCounter("", "");
			}
		}
		
		/// <summary>
		/// Index ctr links tblNames, headers, widths and entries. Each string in entries[ctr] is
		/// one row whose cells are separated by '|', and widths[ctr] must have one value per
		/// header. The cover page goes to _coverSheet and is merged first with the files in
		/// dtLoadDocs.
		/// </summary>
		private string scheduleFile(string startDate, string endDate, string _coverSheet, DataTable dtLoadDocs, string intro_, List<List<string>> headersValues, List<List<string>> entryValues, List<float[]> widthsValues, List<string> tblNameValues)
		{
			List<List<string>> headers = headersValues;
			List<List<string>> entries = entryValues;
			List<float[]> widths = widthsValues;
			List<string> tblNames = tblNameValues;
			List<string> docsToCombine;
			try
			{
				//Print to PDF

				using (Document d = new Document(PageSize.LETTER, 10, 10, 42, 35))
				{
					using (PdfWriter p = PdfWriter.GetInstance(d,
						new FileStream(_coverSheet, FileMode.Create)))
					{
						d.Open();

						if (File.Exists(DraroRixClientLogo))
						{
							try
							{
								Image gif = Image.GetInstance(DraroRixClientLogo);
								gif.ScaleToFit(100, 125); //scaletofit replaces scale percent 
								d.Add(gif);
							}
							catch
							{
								try
								{
									File.Delete(DraroRixClientLogo);
								}
								catch
								{
								}
							}
						}

						PdfPTable coverPgTbl = new PdfPTable(4);
						PdfPCell cell = new PdfPCell(
							new Phrase($@"{intro_}",
								new PdfFont(PdfFont.FontFamily.HELVETICA, 15, PdfFont.BOLDITALIC, BaseColor.BLACK)));
						cell.BackgroundColor = new BaseColor(255, 255, 255);
						cell.BorderColor = new BaseColor(255, 255, 255);
						cell.Colspan = 4;
						cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
						coverPgTbl.AddCell(cell);
						coverPgTbl.SpacingAfter = 3f;
						d.Add(coverPgTbl);

						// A table whose entry list is empty gets no title bar and no header row.
						for (int ctr = 0; ctr < entries.Count; ctr++)
						{
							List<string> entry = entries[ctr];

							int rowI = 0;
							foreach (var entry_ in entry)
							{
								// The first row of each table triggers a one-column title bar,
								// then a new main table with its column headers.
								if (rowI == 0)
								{
									coverPgTbl = new PdfPTable(1);
									coverPgTbl.TotalWidth = 600f;
									coverPgTbl.SpacingBefore = 3f;
									cell = new PdfPCell(
										new Phrase($@"{tblNames[ctr]}",
											new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 11, PdfFont.NORMAL, BaseColor.WHITE)));
									cell.BackgroundColor = new BaseColor(100, 100, 100);
									cell.BorderColor = new BaseColor(255, 255, 255);
									cell.Colspan = 1;
									cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
									coverPgTbl.AddCell(cell);

									d.Add(coverPgTbl);

									//Main Table
									coverPgTbl = new PdfPTable(headers[ctr].Count);
									coverPgTbl.TotalWidth = 600f;
									coverPgTbl.SetWidths(widths[ctr]);
									coverPgTbl.LockedWidth = true;
									coverPgTbl.SpacingAfter = 3f;
									//Create Col Headers
									for (int i = 0; i < headers[ctr].Count; i++)
									{
										cell = new PdfPCell(new Phrase($"{headers[ctr][i]}",
											new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 10, PdfFont.NORMAL, BaseColor.WHITE)));
										cell.BackgroundColor = new BaseColor(100, 100, 100);
										cell.BorderColor = new BaseColor(255, 255, 255);
										cell.Colspan = 1;
										cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
										coverPgTbl.AddCell(cell);
									}
								}

								rowI++;

								// For example, "A|B|C" becomes three cells, and the table starts a
								// new row after headers[ctr].Count cells.
								List<string> entryArr = entry_.Split('|').ToList(); //split each entry by the delimiter |
								foreach (var entryVal in entryArr)
								{
									cell = new PdfPCell(new Phrase($"{entryVal}",
										new PdfFont(PdfFont.FontFamily.TIMES_ROMAN, 10, PdfFont.NORMAL, BaseColor.BLACK)));
									cell.BackgroundColor = new BaseColor(255, 255, 255);
									cell.BorderColor = new BaseColor(0, 0, 0);
									cell.Colspan = 1;
									cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
									coverPgTbl.AddCell(cell);
								}
							}

							d.Add(coverPgTbl);
						}

						d.Close();
						p.Dispose();
					}
				} //end document and pdfwriter using segments
			}
			catch
			{
			}


			// The cover sheet comes first. Each listed file is looked for at
			// Doc_Destination/Doc_Dept/Doc_Name, fetched if missing, and added only if it then
			// exists.
			docsToCombine = new List<string> {_coverSheet};
			foreach (DataRow dr in dtLoadDocs.AsEnumerable())
			{
				string path = $"{Doc_Destination}/{dr["Doc_Dept"].ToString()}/{dr["Doc_Name"].ToString()}";
				if (File.Exists(path))
				{
					docsToCombine.Add(path);
					continue;
				}

				var dl = new ftp_Download_Doc(dr["Doc_Name"].ToString(), dr["Doc_Dept"].ToString());
				if (File.Exists(path))
				{
					docsToCombine.Add(path);
				}

			}

			// Returns whatever combineDocuments gives for the ordered list of paths.
			return ManageDocuments.combineDocuments(docsToCombine);
		}
	}
}
