/*
 * Adds the document split/combine panel, a set of menu handlers and the load-entry search grid to
 * the main form. Files dropped onto the list box or its panel become list items. Combining first
 * turns each non-PDF item into a one-page A4 PDF beside it, using a JPEG copy when the item is not
 * already a JPEG, and then merges each item's PDF into one timestamped file in a Desktop
 * Combined_Docs folder. Splitting writes each page of the first item to its own file in Desktop
 * Split_Docs, and both actions empty their output folder first. Other handlers set static fields
 * on other forms before creating and showing them, copy the clicked search row into the textbox
 * that Helper.txtAffectedByEdit points at, and shift stop times by fixed US time-zone hour offsets
 * keyed by codes such as EST and EDT.
 */
using Google.Protobuf.WellKnownTypes;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ELNEBEX
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Appends each dropped path to the list in drop order, without checking for duplicates. If
		/// a drop carries no file list, the cast gives null and the exception from the loop is
		/// shown in a message box.
		/// </summary>
		private void lbxCombineFiles_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				foreach (string droppedFile in e.Data.GetData(DataFormats.FileDrop) as string[])
				{
					this.lbxCombineFiles.Items.Add(droppedFile);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Drag Drop File Combination");
			}
		}

		/// <summary>
		/// Accepts any drag over the list so that DragDrop can fire. The data type is only checked
		/// later, when the drop is read.
		/// </summary>
		private void lbxCombineFiles_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}

		/// <summary>
		/// Works in two passes over the list: the first makes a PDF for each non-PDF item, and the
		/// second merges each item's PDF into one new file. A failure in the first pass stops
		/// conversion at that item, but the merge still runs. Items that fail in the merge are
		/// collected and reported at the end.
		/// </summary>
		private void btnCombineFiles_Click(object sender, EventArgs e)
		{
			// Holds the paths whose PDF could not be read during the merge pass, for the report
			// shown after the list is cleared.
			List<string> lst_errorFilePath = new List<string>();
			// Convert non-PDF files to PDF first
			try
			{
				IEnumerator enumerator = this.lbxCombineFiles.Items.GetEnumerator();
				while (enumerator.MoveNext())
				{
					string source = (string)enumerator.Current;
					// The extension test ignores case, so ".PDF" and ".JPG" files are handled
					// like ".pdf" and ".jpg".
					this.extOfFile = Path.GetExtension(source);
					Path.GetFileName(source);
					// Only non-PDF items are converted. For scan.png, a scan.jpg is saved next to
					// it, and scan.pdf is then built from that JPEG.
					if (!string.Equals(this.extOfFile, ".pdf", StringComparison.OrdinalIgnoreCase))
					{
						if (!string.Equals(this.extOfFile, ".jpg", StringComparison.OrdinalIgnoreCase))
						{
							// System.Drawing re-saves a non-JPEG image as JPEG. A file it cannot
							// read as an image throws, which ends this pass and shows the allowed
							// formats.
							System.Drawing.Image.FromFile(source).Save(source.Replace(this.extOfFile, ".jpg"), ImageFormat.Jpeg);
						}
						Path.ChangeExtension(source, ".jpg");
						// Each converted image becomes a PDF with no margins, written at the
						// source path with a .pdf extension; FileMode.Create replaces any file
						// already there.
						Document document = new Document(PageSize.A4, 0f, 0f, 0f, 0f);
						FileStream outputStream = new FileStream(Path.ChangeExtension(source, ".pdf"), FileMode.Create, FileAccess.Write, FileShare.None);
						PdfWriter.GetInstance(document, outputStream);
						document.Open();
						// The image is read from the source itself when it is a JPEG, and from the
						// JPEG made above otherwise. ScaleToFit keeps the aspect ratio while
						// bounding the image to 680 by 840 points.
						iTextSharp.text.Image instance = iTextSharp.text.Image.GetInstance(new FileStream(string.Equals(this.extOfFile, ".jpg", StringComparison.OrdinalIgnoreCase) ? source : Path.ChangeExtension(source, ".jpg"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
						instance.ScaleToFit(680f, 840f);
						document.Add(instance);
						document.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// Items after the failing one are not converted. The merge pass below records them
				// as errors if no PDF exists for them.
				MessageBox.Show(ex.Message + "\n\n The allowed file formats are .jpg, .PNG, .TIF, .GIF");
			}

			// Combine files
			try
			{
				// The output folder is created if missing and then emptied on every run; files
				// that cannot be deleted are skipped silently.
				string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Combined_Docs/";
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				foreach (string oldFile in Directory.GetFiles(path))
				{
					try
					{
						System.IO.File.Delete(oldFile);
					}
					catch { }
				}
				// The month has no leading zero, and hours use a 12-hour clock with no AM/PM
				// marker.
				string timeStamp = DateTime.Now.ToString("Mddyyyyhhmmss");
				this.targetPDF = path + "Combined_Pages_" + timeStamp + ".pdf";
				using (FileStream fileStream = new FileStream(this.targetPDF, FileMode.Create))
				{
					// Reset because the count is a form field that adds up across merged items.
					this.combinedPageCount = 0;
					Document document = new Document(PageSize.A4);
					// PdfCopy appends whole documents into fileStream; the document must be open
					// before AddDocument is called.
					PdfCopy pdfCopy = new PdfCopy(document, fileStream);
					document.Open();
					IEnumerator enumerator = this.lbxCombineFiles.Items.GetEnumerator();
					while (enumerator.MoveNext())
					{
						string listedFile = (string)enumerator.Current;
						try
						{
							// A PDF item, in any case, is combined as it is; an image through its
							// .pdf sibling, the file made in the first loop.
							string pdfPath = string.Equals(Path.GetExtension(listedFile), ".pdf", StringComparison.OrdinalIgnoreCase) ? listedFile : Path.ChangeExtension(listedFile, ".pdf");
							// Each PDF is opened twice, once to copy it and once to count its
							// pages. An exception from either read puts the item in the error
							// list.
							pdfCopy.AddDocument(new PdfReader(pdfPath));
							this.combinedPageCount += new PdfReader(pdfPath).NumberOfPages;
						}
						catch
						{
							lst_errorFilePath.Add(listedFile);
						}
					}
					// The document is always closed here so PdfCopy can finish the file before the
					// folder is opened. If no page was added, Close throws and the catch below
					// shows its message.
					if (document != null)
					{
						document.Close();
					}
					// Reports the pages that were successfully counted, then clears the list and
					// opens the output folder.
					System.Windows.Forms.MessageBox.Show(this.combinedPageCount.ToString() + " Pages Combined\n\n Please remember to save this document.");
					lbxCombineFiles.Items.Clear();
					Helper.openItem(path);
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message, "Combine Files");

			}

			// Cleared again outside the try, so the list ends empty whether the merge succeeded or
			// failed.
			lbxCombineFiles.Items.Clear();

			if (lst_errorFilePath.Count > 0)
			{
				// Chooses singular or plural wording: one failure gives "file" and "ERROR FILE",
				// two give "files" and "ERROR FILES".
				string message = $"Could not process the following file{(lst_errorFilePath.Count == 1 ? "" : "s")}:\n\n" + string.Join("\n", lst_errorFilePath.ToArray());
				ELNEBEX.BusinessLogic.messages.showAlert.msg_Info(message, $"ERROR FILE{(lst_errorFilePath.Count == 1 ? "" : "S")}");
			}

			lblSplitCombineDocsSize.Text = "0 KB";
		}

		/// <summary>
		/// Splits only the first listed item. The output folder is created and emptied before the
		/// list is checked, so clicking with an empty list still clears earlier split output.
		/// </summary>
		private void btnSplitFiles_Click(object sender, EventArgs e)
		{

			string file_path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Split_Docs/";

			if (Directory.Exists(file_path) == false)
				Directory.CreateDirectory(file_path);

			foreach (string filePath in Directory.GetFiles(file_path))
			{
				try
				{
					System.IO.File.Delete(filePath);
				}
				catch { }
			}

			if (lbxCombineFiles.Items.Count < 1)
			{
				ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("No file to split, was found", "FILE REQUIRED");
				return;
			}

			string fileToSplit = lbxCombineFiles.Items[0].ToString();
			// The path must exist. A non-PDF file passes this check, fails in PdfReader, and its
			// message is shown.
			if (fileToSplit.Length > 0 && System.IO.File.Exists(fileToSplit))
			{
				try
				{
					PdfReader pdfReader = new PdfReader(fileToSplit);
					int numberOfPages = 0;
					// Pages are numbered from 1, so the loop runs from 1 through NumberOfPages
					// inclusive; a three-page file yields three files, Pg 1 to Pg 3.
					for (int p = 1; p <= pdfReader.NumberOfPages; p++)
					{
						// Each page gets its own Document and PdfSmartCopy, and closing the
						// document completes that one-page file.
						Document document = new Document();
						// Each page goes to "<name>-Pg N.pdf", numbered from 1, where <name> is
						// the file name without its extension.
						PdfSmartCopy pdfCopyProvider = new PdfSmartCopy(document, new FileStream(file_path + Path.GetFileNameWithoutExtension(fileToSplit) + "-Pg " + p.ToString() + ".pdf", FileMode.Create));
						document.Open();
						pdfCopyProvider.AddPage(pdfCopyProvider.GetImportedPage(pdfReader, p));
						document.Close();
						numberOfPages++;
					}
					MessageBox.Show("Your document has been split into " + numberOfPages.ToString() + " separate documents", "Split Complete");
					Helper.openItem(file_path);
					// The list is cleared only on success, so after a failure the item stays for
					// another attempt.
					lbxCombineFiles.Items.Clear();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Split Files");
				}
			}
			else
			{
				MessageBox.Show("File not found", "Split Files");
			}
			lblSplitCombineDocsSize.Text = "0 KB";
		}

		/// <summary>
		/// Handled the same way as a drop on the list box, so files dropped anywhere on the panel
		/// join the same list.
		/// </summary>
		private void panelSplitCombineDocs_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				foreach (string droppedFile in e.Data.GetData(DataFormats.FileDrop) as string[])
				{
					this.lbxCombineFiles.Items.Add(droppedFile);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Drag Drop File Combination");
			}
		}

		private void panelSplitCombineDocs_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}

		/// <summary>
		/// Hides the panel by sending it behind its sibling controls and discards the pending list.
		/// </summary>
		private void btnSplitCombineDocsExit_Click(object sender, EventArgs e)
		{
			panelSplitCombineDocs.SendToBack();
			lbxCombineFiles.Items.Clear();
		}

		private void btnSplitCombine_Click(object sender, EventArgs e)
		{
			showCombine_Split_Panel();
		}

		private void btnSplitCombineDocsRemove_Click(object sender, EventArgs e)
		{

			// Selected items are copied out before removal, so Items is not changed while
			// SelectedItems is being enumerated. Remove deletes the first matching string, so with
			// duplicate paths the earliest copy is removed.
			List<string> fileToRemove = new List<string>();

			foreach (var item in lbxCombineFiles.SelectedItems)
			{
				fileToRemove.Add(item.ToString());
			}

			foreach (var item in fileToRemove)
			{
				lbxCombineFiles.Items.Remove(item);
			}
		}

		/// <summary>
		/// This method will open the form that is passed to it.
		/// 
		/// If it is already open, it will bring it to the front.
		/// 
		/// Other wise it will open it new.
		/// </summary>
		/// <param name="frmNew">New Form</param>
		private void openFormJustOne(Form frmNew)
		{
			FormCollection allForms = Application.OpenForms;
			List<IntPtr> lst_selectForm_handle = new List<IntPtr>();
			// Forms are matched by their Name property, not by type or instance. When a match
			// exists, frmNew itself is never shown.
			foreach (Form selectForm in Application.OpenForms.OfType<Form>())
			{
				if (selectForm.Name == frmNew.Name)
				{
					lst_selectForm_handle.Add(selectForm.Handle);
				}
			}
			if (lst_selectForm_handle.Count > 0)
			{
				// When several open forms share the name, the first one in Application.OpenForms
				// order is brought to the front.
				IntPtr handle = lst_selectForm_handle[0];
				(Control.FromHandle(handle) as Form).BringToFront();
			}
			else
			{
				frmNew.Show();
			}
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Sets the static flag as soon as closing starts, without checking e.Cancel or the
			// close reason.
			Form1.close_elnebex = true;
		}

		private void addReadLoadNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Does nothing when no load is current. Otherwise it reads the notes for the current
			// carrier's MC number and this load number; single quotes are doubled so each value
			// stays inside its SQL literal.
			if (currentLoad != null)
			{
				DataTable note_stickies = getData.get_dt("SELECT * FROM tblNotes WHERE MC_Number = '" + Helper.carrier.Item1.Replace("'", "''") + "' AND LoadNumber = '" + currentLoad.Load.LoadNumber.Replace("'", "''") + "'");
				enterNotes.displayNotesStatic(Dept.LOAD_DOCUMENTS, currentLoad.Load.LoadNumber, note_stickies, "Yes", "");
			}
		}

		private void brokerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears the shared current broker name before opening the broker setup dialog
			// modally.
			Helper.current_broker_name = "";
			frmSetupBrokers frmSetupBrokers = new frmSetupBrokers();
			frmSetupBrokers.ShowDialog();
		}

		private void dispatcherToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each department menu item sets the static deptSelected first and then opens the
			// shared setup form modally, so the field holds that item's department when the form
			// is created.
			UI.frmSetupDepts.deptSelected = "Dispatchers";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();
		}

		private void driverToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UI.frmSetupDepts.deptSelected = "Drivers";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();
		}

		private void truckToolStripMenuItem_Click(object sender, EventArgs e)
		{

			UI.frmSetupDepts.deptSelected = "Trucks";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();
		}

		private void trailerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UI.frmSetupDepts.deptSelected = "Trailers";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();
		}

		private void ownerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UI.frmSetupDepts.deptSelected = "Owners";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();
		}

		private void staffToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UI.frmSetupDepts.deptSelected = "Staff";
			frmSetupDepts frmSetupDepts = new frmSetupDepts();
			frmSetupDepts.ShowDialog();

		}

		private void iFTAIRPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tblIFTA tblIFTA = new tblIFTA();
			tblIFTA.Show();
		}

		private void changeUserToolStripMenuItem_Click(object sender, EventArgs e)
		{
			switchUserNames();
		}

		private void enterNewLoadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Refreshes the database time, resets the document display setup, and then calls
			// getNewDocumentRateCon with an empty string.
			Helper.get_Now_CST_fromDB();
			ManageDocuments.document_display_setup = new ManageDocuments.documentDisplaySetup();
			ManageDocuments.getNewDocumentRateCon("");
		}

		private void dgvSearchBroker_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// The flag is set before the header and new-row check, so it is true even for clicks
			// that are ignored.
			Helper.currentlySavingLoad = true;

			if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvSearchBroker.Rows[e.RowIndex].IsNewRow)
				return;

			DataRow selectedRow = (dgvSearchBroker.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

			if (Helper.txtAffectedByEdit == txtLoadInfoBrokerName)
			{

				string invoice_columnName = "BrokerLineAddressInvoice";

				// Reset the broker value
				txtLoadInfoBrokerName.Text = "";

				string brokerName = selectedRow["BrName"].ToString();
				string invoice_brokername = selectedRow[invoice_columnName].ToString().Trim();

				// Removes the first eight characters when the address is longer than eight:
				// "ABCDEFGH Main St" becomes "Main St". A value of eight or fewer characters is
				// kept whole.
				invoice_brokername = invoice_brokername.Length > 8 ? invoice_brokername.Substring(8).Trim() : invoice_brokername.Trim();

				// Select the value
				switch (Helper.txtAffectedByEdit)
				{
					case TextBox _:
						txtLoadInfoBrokerName.Text = brokerName;

						// Matches additional-info rows whose first cell contains "invoice address"
						// in any case. Only the first match is updated, and an empty address is
						// stored as null.
						var new_rows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>()
							.Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();

						if (new_rows.Count > 0)
						{
							dgvLoadAdditionalInfo["Additional Broker Info", new_rows[0].Index].Value = invoice_brokername == "" ? null : invoice_brokername;
						}

						break;
				}
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoDispatcher || Helper.txtAffectedByEdit == txtLoadInfoTrailer || Helper.txtAffectedByEdit == txtLoadInfoTruck)
			{

				string id_number = "";
				// Dispatcher, trailer and truck each take their id from a different column of the
				// clicked row.
				if (Helper.txtAffectedByEdit == txtLoadInfoDispatcher)
				{
					id_number = selectedRow["sStaffNumber"].ToString();
				}
				else if (Helper.txtAffectedByEdit == txtLoadInfoTrailer)
				{
					id_number = selectedRow["TrailNumber"].ToString();
				}
				else if (Helper.txtAffectedByEdit == txtLoadInfoTruck)
				{
					id_number = selectedRow["TrNumber"].ToString();
				}

				Helper.txtAffectedByEdit.Text = id_number;
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoDriver1 || Helper.txtAffectedByEdit == txtLoadInfoDriver2)
			{

				string driverName = txtLoadInfoDriver1.Text.Trim().ToUpper();

				// Select the value
				switch (Helper.txtAffectedByEdit)
				{
					case TextBox _:
						// Driver 1 first gets the searchResultsValue for Helper.id_number, and
						// then the edited box gets the row's DriverNumber. When driver 1 is the
						// box being edited, the second write replaces the first.
						txtLoadInfoDriver1.Text = id_directory.searchResultsValue(Helper.id_number);
						break;
				}

				string id_number = "";
				if (Helper.txtAffectedByEdit == txtLoadInfoDriver1)
				{
					id_number = selectedRow["DriverNumber"].ToString();
				}
				else if (Helper.txtAffectedByEdit == txtLoadInfoDriver2)
				{
					id_number = selectedRow["DriverNumber"].ToString();
				}

				Helper.txtAffectedByEdit.Text = id_number;

				string selectedDriver = txtLoadInfoDriver1.Text;
				// Looks up the newest load (LoadDate DESC) for driver 1's final text whose truck,
				// trailer and dispatcher are all assigned.
				DataRow[] dr = Helper.master_Loads.Select($@"LoadDriver1 = '{selectedDriver.Replace("'", "''")}' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");

				// Truck and trailer are copied from that load only when driver 1 was edited. The
				// dispatcher is copied only when its box is blank or UNASSIGNED, so a dispatcher
				// already chosen is kept.
				if (dr.Count() > 0 && Helper.txtAffectedByEdit == txtLoadInfoDriver1)
				{

					if (string.IsNullOrWhiteSpace(txtLoadInfoDispatcher.Text) || txtLoadInfoDispatcher.Text == "UNASSIGNED")
					{
						try { txtLoadInfoDispatcher.Text = dr[0]["LoadDispatcher"].ToString(); } catch { }
					}

					try { txtLoadInfoTruck.Text = dr[0]["LoadTruck"].ToString(); } catch { }
					try { txtLoadInfoTrailer.Text = dr[0]["LoadTrailer"].ToString(); } catch { }
				}

			}
		}

		/// <summary>
		/// Hides the grid and moves focus on from the edited field: broker to dispatcher,
		/// dispatcher to driver 1, driver 1 to driver 2, driver 2 back to driver 1, truck to
		/// trailer, and trailer to the amounts grid.
		/// </summary>
		private void dgvSearchBroker_Leave(object sender, EventArgs e)
		{

			if (Helper.txtAffectedByEdit == txtLoadInfoBrokerName)
			{
				txtLoadInfoDispatcher.Focus();
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoDispatcher)
			{
				txtLoadInfoDriver1.Focus();
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoDriver1)
			{
				txtLoadInfoDriver2.Focus();
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoDriver2)
			{
				txtLoadInfoDriver1.Focus();
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoTruck)
			{
				txtLoadInfoTrailer.Focus();
			}
			else if (Helper.txtAffectedByEdit == txtLoadInfoTrailer)
			{
				dgvLoadAmounts.Focus();
			}

			dgvSearchBroker.Visible = false;

		}

		/// <summary>
		/// Imports loads from a chosen CSV or Excel file on a background worker while the form is
		/// dimmed. The handler does not return until the worker finishes.
		/// </summary>
		private void newLoadsAmazonToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Add new loads from an excel file
			using (var amazonLoadsFileDialog = new OpenFileDialog() { Filter = "Excel,CSV Files (*.csv,*.xls,*.xlsx)|*.csv;*.xls;*.xlsx|CSV Files (*.csv)|*.csv|Excel 97-2003 Files (*.xls)|*.xls|Excel Workbooks (*.xlsx)|*.xlsx", FilterIndex = 1 })
			{

				if (amazonLoadsFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					string filePath = amazonLoadsFileDialog.FileName;

					// old loads are needed to check if the load is already in the system.
					DataTable dt_loads = Helper.master_Loads;
					DataTable dt_trucks = Helper.master_Trucks;
					DataTable dt_drivers = Helper.master_Drivers;

					DataTable dtAmzLoads = new DataTable();

					DataTable new_load_entries = BusinessLogic.read_documents.readExcelAndCSV.readDataToTable(filePath, "", true, "Select Data Source File");
					
					dtAmzLoads = new_load_entries;

					// When the file yields no rows, nothing else runs and Helper.updateLoadsNow is
					// left unchanged.
					if (dtAmzLoads.Rows.Count > 0)
					{
						try
						{
							this.Opacity = 0.70;

							BackgroundWorker bw = new BackgroundWorker();
							
							// Runs on the worker thread. The first AmazonLoads pass builds
							// New_Load_Entries from the file rows and the AMAZON broker codes. The
							// second pass takes those entries together with the loads, trucks and
							// drivers captured before the worker started.
							bw.DoWork += (s, ee) =>
							{

								bool load_is_updating = true;

								DataTable dt_broker_codes = getData.get_dt("SELECT * FROM tblBrokerCodes WHERE BrokerName = 'AMAZON'");
								AmazonLoads al1 = new AmazonLoads(dtAmzLoads, dt_broker_codes);
								AmazonLoads al2 = new AmazonLoads(al1.New_Load_Entries, dt_loads, dt_trucks, dt_drivers, load_is_updating, null);

							};

							// Runs on the UI thread after DoWork. An exception from DoWork arrives
							// here as ee.Error and is shown. The codes form opens only when the
							// static table exists and has rows.
							bw.RunWorkerCompleted += (s, ee) =>
							{
								Opacity = 1;

								if (ee.Error != null)
								{
									MessageBox.Show(ee.Error.Message, "Amazon Loads");
									return;
								}

								if (AmazonLoads.dtAmazonCodesToUpdate != null)
								{
									if (AmazonLoads.dtAmazonCodesToUpdate.Rows.Count > 0)
									{
										frmAmazonCodes frm_AmazonCodes = new frmAmazonCodes() { TopMost = true };
										frm_AmazonCodes.Show();
									}
								}
							};

							bw.RunWorkerAsync();
							// Pumping messages with DoEvents keeps the dimmed window repainting
							// and lets the posted completion handler run. Other UI events can also
							// be handled during this wait.
							while (bw.IsBusy)
							{
								System.Windows.Forms.Application.DoEvents();
							}

							return;
						}
						catch { return; }
						finally
						{
							// Runs once the worker has finished, or if starting it threw. It marks
							// loads for refresh and restores full opacity in both cases.
							Helper.updateLoadsNow = "Yes";
							Opacity = 1;
						}
					}
				}
			}
		}

		private void oneNewLoadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// These menu items forward to existing handlers, passing the forwarded item as sender
			// and null event args.
			this.enterNewLoadToolStripMenuItem_Click(this.enterNewLoadToolStripMenuItem, null);
		}

		private void amazonLoadsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.newLoadsAmazonToolStripMenuItem_Click(this.newLoadsAmazonToolStripMenuItem, null);
		}

		private void multipleNewLoadsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fromFolderLocalToolStripMenuItem1_Click(this.fromFolderLocalToolStripMenuItem1, null);
		}

		private void enterNewBOLToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens document management only when both the load number and the broker name are
			// non-blank.
			if (!string.IsNullOrWhiteSpace(this.txtLoadInfoLoadNumber.Text.Trim()) && !string.IsNullOrWhiteSpace(this.txtLoadInfoBrokerName.Text.Trim()))
			{
				this.btnManageDocuments_Click(this.btnManageDocuments, null);
			}
		}

		private void viewLoadOnDriverAppToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The viewer form reads the load number from a static field, so the trimmed,
			// upper-cased number is set before the form is created.
			frmDriverAppView.LoadNumber = txtLoadInfoLoadNumber.Text.Trim().ToUpper();
			frmDriverAppView showForm = new frmDriverAppView();
			showForm.Show();
		}

		private void updateAmazonLoadStopCodesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears the table that the import completion checks, so the codes form opened here
			// starts with no pending rows.
			AmazonLoads.dtAmazonCodesToUpdate = null;
			frmAmazonCodes frm_AmazonCodes = new frmAmazonCodes();
			frm_AmazonCodes.Show();
		}

		private void elneBexMiniToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passes each MC_Number in the carrier combo's bound table to the mini form through a
			// static list. The cast throws if DataSource is not a DataTable.
			frmELNEBEXMini.MCs = ((DataTable)comboBoxCarrierData.DataSource).AsEnumerable().Select(row => row["MC_Number"].ToString()).ToList();
			frmELNEBEXMini frm = new frmELNEBEXMini();
			frm.Show();
		}

		private void safetyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmSafety frm = new frmSafety();
			frm.Show();
		}

		private void safetyToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			frmSafety frm = new frmSafety();
			frm.Show();
		}

		private void form1099ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frm1099 frm = new frm1099();
			frm.Show();
		}

		private void calculatorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmCalculator frm = new frmCalculator();
			frm.Show();
		}

		/// <summary>
		/// Totals LoadAmount over the records left after filtering, reading the property by
		/// reflection. A missing property or an unparseable value adds 0. For amounts 1200.5 and
		/// 300, the label reads "$ 1,500.50 (2)".
		/// </summary>
		private void sfDataGridLoadsAll_FilterChanged(object sender, FilterChangedEventArgs e)
		{
			var filtered = sfDataGridLoadsAll.View.Records;

			double sum = 0;
			int rowIndex = 0;
			foreach (RecordEntry rec in sfDataGridLoadsAll.View.Records)
			{
				object rowData = sfDataGridHelper.GetCellValue(sfDataGridLoadsAll, rowIndex, "LoadAmount");
				object n_rowData = rec.Data;

				var amountStr = n_rowData.GetType().GetProperty("LoadAmount")?.GetValue(n_rowData)?.ToString();
				sum += double.TryParse(amountStr, out double val) ? val : 0;

				rowIndex++;
			}
		   
			lblReportFilterStats.Text = $@"{sum:$ #,##0.00} ({filtered.Count})";
		}

		/// <summary>
		/// Builds a broker status email for the current load and opens it in the email form. When
		/// none of the three radio buttons is checked, the handler returns without doing anything.
		/// </summary>
		private void sfButtonSendEmailBrokerUpdater_Click(object sender, EventArgs e)
		{
			string arrive_departure = "";
			string display_LocationEntered = "";
			string driver_currentLocation = "";

			// Validate the correct selection
			if (radioButtonAdv1.Checked)
			{
				arrive_departure = "Arrive";
			}
			else if (radioButtonAdv2.Checked)
			{
				arrive_departure = "Depart";
			}
			else if (radioButtonAdv3.Checked)
			{
				arrive_departure = "Location";
			}
			// Nothing is checked then return
			else
				return;

			string email_brokerPOC = currentLoad.Load.LoadBrokerEmail;
			string loadNumberUpdate = currentLoad.Load.LoadNumber;

			display_LocationEntered = comboBoxSelectStop.Text;


			string coded_address_locationEntered = "";
			if (comboBoxSelectStop.SelectedValue != null)
			{
				coded_address_locationEntered = comboBoxSelectStop.SelectedValue.ToString();
			}


			driver_currentLocation = textBoxCurrentLocation.Text.Trim();

			// Joins the date from dateTimePicker1 and the clock time from dateTimePicker2 into one
			// value by formatting them and parsing the result.
			DateTime date_arrival_departure_location = DateTime.Parse($@"{dateTimePicker1.Value:yyyy-MM-dd} {dateTimePicker2.Value:HH:mm:ss}");

			string location_type_display = "";

			switch (arrive_departure)
			{
				case "Arrive":
					location_type_display = "Arrival";
					break;

				case "Depart":
					location_type_display = "Departure";
					break;
				case "Location":
					location_type_display = "Driver Location";
					break;
			}

			var date_arrival_departure_location_UTC = getTimeFromOrToUTC(coded_address_locationEntered, date_arrival_departure_location, false);

			// Need to update the tie zones, based on the daylight savings time
			coded_address_locationEntered = (DateTime.Now.IsDaylightSavingTime()) ? coded_address_locationEntered.ToUpper().Replace("S", "D") : coded_address_locationEntered.ToUpper().Replace("D", "S");

			// The zone code has already been switched to its current daylight form (CST becomes
			// CDT in summer), but only its first letter decides the region label.
			string timeZoneName = TimeZoneToDisplay(coded_address_locationEntered);

			// The email shows the entered time as it is, labelled with the region name; no offset
			// is applied to it.
			DateTime date_arrival_departure_location_converted = date_arrival_departure_location;

			// frmEmail takes its recipients, sender, subject and body from static fields, so all
			// of them are set before the form is created. CC, BCC and attachments start empty on
			// every send.
			frmEmail.emailTo = new List<string>() { email_brokerPOC };
			frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
			frmEmail.emailCC = new List<string>();
			frmEmail.emailBCC = new List<string>();
			frmEmail.emailAttachments = new List<string>();

			// Driver Current Location
			if (location_type_display == "Driver Location")
			{
				frmEmail.emailMessage = "Current Driver Location: " + driver_currentLocation + "\n\nThank you for your business";

				frmEmail.emailSubject = $"Location Check - Load# {loadNumberUpdate}";
			}
			// Standard Email Setup
			else
			{
				frmEmail.emailMessage = $"{location_type_display} location: {display_LocationEntered}\n{location_type_display} time: {date_arrival_departure_location_converted:MM/dd/yyyy hh:mm tt} {timeZoneName}\n\nThank you for your business";

				frmEmail.emailSubject = $"{location_type_display} Notice - Load# {loadNumberUpdate}";
			}

			frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;

			frmEmail frm = new frmEmail();
			frm.Show();
		}

		/// <summary>
		/// With toUTC false, subtracts the offset of the zone as given; with toUTC true, adds the
		/// offset of that zone in its current daylight form. For 10:00 EST during daylight time,
		/// false gives 05:00 (minus 5) and true gives 14:00 (plus EDT's 4).
		/// </summary>
		public static DateTime getTimeFromOrToUTC(string timeZone, Object dateAffected, bool toUTC)
		{
			// Get day light savings time check
			var daylight_saving_time = DateTime.Now.IsDaylightSavingTime();

			DateTime dateTimeValue;
			// An unparseable value becomes DateTime's minimum value, which the checks below treat
			// as having no date; that minimum is then returned.
			DateTime datValueAffected = DateTime.TryParse(dateAffected.ToString(), out dateTimeValue) ? dateTimeValue : default(DateTime);

			Dictionary<string, int> timeZoneValue = new Dictionary<string, int>
			{
				{ "EDT", 4 },
				{ "EST", 5 },
				{ "CDT", 5 },
				{ "CST", 6 },
				{ "MDT", 6 },
				{ "MST", 7 },
				{ "PDT", 7 },
				{ "PST", 8 }
			};

			int timeZoneSelected = 0;
			int timeZoneDaylight = 0;

			// An unknown code leaves the offset at 0, because TryGetValue sets the out value to
			// its default on a miss, so the date passes through unshifted.
			timeZoneValue.TryGetValue(timeZone.ToUpper(), out timeZoneSelected);
			timeZoneValue.TryGetValue(daylight_saving_time ? timeZone.ToUpper().Replace("S", "D") : timeZone.ToUpper().Replace("D", "S"), out timeZoneDaylight);

			var outTime = new DateTime(01, 01, 01);
			var outTimeUTC = new DateTime(01, 01, 01);

			if (datValueAffected != new DateTime(01, 01, 01))
			{
				outTime = datValueAffected.AddHours(-1 * timeZoneSelected);
			}

			if (datValueAffected != new DateTime(01, 01, 01))
			{
				outTimeUTC = datValueAffected.AddHours(1 * timeZoneDaylight);
			}

			// Possible UTC Stop value
			return (toUTC) ? outTimeUTC : outTime;
		}

		/// <summary>
		/// Chooses the label from the first letter alone, so EST, EDT and CST-style codes map to
		/// Eastern, Central and so on. Blank input becomes NONE and, like any other unmatched
		/// letter, yields an empty string.
		/// </summary>
		private string TimeZoneToDisplay(string tZone)
		{
			if (string.IsNullOrWhiteSpace(tZone))
				tZone = "NONE";

			var displayText = "";

			switch (tZone.Substring(0, 1).ToUpper())
			{
				case "E":
					displayText = "Eastern:";
					break;

				case "C":
					displayText = "Central";
					break;

				case "M":
					displayText = "Mountain";
					break;

				case "P":
					displayText = "Pacific";
					break;

				default:
					displayText = "";
					break;
			}

			return displayText;
		}

		private void sfButtonCloseBrokerUpdater_Click(object sender, EventArgs e)
		{
			this.gradientPanelExtLocationUpdates.Visible = false;
		}

		private void comboBoxSelectStop_SelectedValueChanged(object sender, EventArgs e)
		{

			// When the stop changes, this shows the stop's region label and sets both pickers to
			// the current time in the stop's zone.
			var tZone = comboBoxSelectStop.SelectedValue?.ToString() ?? "NONE";
			if (string.IsNullOrWhiteSpace(tZone))
				tZone = "NONE";
			var displayText = TimeZoneToDisplay(tZone);

			this.gradientLabel4.Text = displayText;

			var timeUtc = DateTime.UtcNow;
			var timeNow = DateTime.Now;

			// Get day light savings time check
			tZone = DateTime.Now.IsDaylightSavingTime() ? tZone.Replace("S", "D") : tZone.Replace("D", "S");

			// The starting offset is this machine's own UTC offset in hours, so an unmatched code,
			// including NONE or a lowercase code, leaves the pickers at local time. A matched code
			// replaces it with fixed hours; for example, CST during daylight time becomes CDT and
			// gives UTC minus 5.
			var timeOffset = Math.Round(timeUtc.Subtract(timeNow).TotalHours, 1);
			switch (tZone)
			{
				case "EDT":
					timeOffset = 4;
					break;
				case "EST":
					timeOffset = 5;
					break;
				case "CDT":
					timeOffset = 5;
					break;
				case "CST":
					timeOffset = 6;
					break;
				case "MDT":
					timeOffset = 6;
					break;
				case "MST":
					timeOffset = 7;
					break;
				case "PDT":
					timeOffset = 7;
					break;
				case "PST":
					timeOffset = 8;
					break;
				default:
					break;
			}

			DateTime stopTime = timeUtc.AddHours(-1d * timeOffset);
			this.dateTimePicker2.Value = stopTime;
			// Both pickers get the same value; when the email is built, dateTimePicker1 supplies
			// the date and dateTimePicker2 the time.
			this.dateTimePicker1.Value = stopTime;
		}
	}
}
