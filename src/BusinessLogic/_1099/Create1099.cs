/*
 * Fills 1099 forms by writing payer and payee values as bold text at fixed page coordinates into a
 * separate PDF, then drawing that page beneath every page of a blank form template with
 * AddCompanyStationary. The values PDF must be closed before that stamping step, because the
 * stamper reads it from disk. The first constructor always uses one MISC layout. The second
 * chooses among three coordinate sets, masks SSN-shaped payee IDs, and can merge an expense table
 * and settlement statements after the form. Both constructors append to Printed1099.txt in the
 * document folder and leave a pipe-delimited record in EnteredData, while getLabelsDone reuses the
 * same stamping to lay out names 30 per sheet on a label template.
 */
using ELNEBEX.BusinessLogic.files_ftp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.formats;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;

namespace ELNEBEX.BusinessLogic._1099
{
	/// <summary>
	/// All work happens inside the constructors; the only state kept afterwards is enteredData,
	/// which is read back through EnteredData.
	/// </summary>
	public class Create1099
	{
		/// <summary>
		/// Set near the end of either constructor, and left null when the second constructor
		/// returns early because no template file exists.
		/// </summary>
		private string enteredData;

		/// <summary>
		/// One ledger row for the optional expense page; only Ledger_Account, Charged and Refunded
		/// reach the PDF, and the column headed Account Description is filled from Ledger_Account.
		/// </summary>
		public class AnnualExpense
		{
			public string GL_Code { get; set; }
			public string Ledger_Account { get; set; }
			public string Acc_Description { get; set; }
			public double Charged { get; set; }
			public double Refunded { get; set; }
		}

		/// <summary>
		/// The second constructor writes completedRawFile back with the final PDF path, while
		/// completedOutputFile is only copied into the log lines. AnnualExpenses must be non-null
		/// when either Include flag is set, and SettlementStatements must be non-null when
		/// IncludeSettlements is set.
		/// </summary>
		public class Create1099_Inputs
		{
			public string companyName { get; set; }
			public string companyAddress { get; set; }
			public string companyEIN { get; set; }
			public string taxYear { get; set; }
			public string payeeName { get; set; }
			public string payeeAddress { get; set; }
			public string payeeSSN_EIN { get; set; }
			public double payeeDollars { get; set; }
			public string payeeDept { get; set; }
			public string companyEmail { get; set; }
			public string payeeEmail { get; set; }
			public string payeeID { get; set; }
			public string completedRawFile { get; set; }
			public string completedOutputFile { get; set; }
			public List<string> SettlementStatements { get; set; }
			public bool IncludeSettlements { get; set; }
			public bool IncludeExpenses { get; set; }
			public List<AnnualExpense> AnnualExpenses { get; set; }
		}

		public string EnteredData => enteredData;

		/// <summary>
		/// Draws page 1 of the second PDF beneath the content of every page of the first and writes
		/// the result to the third path. Callers pass the template first and the generated values
		/// page second. Exceptions during stamping are caught and "Done" is returned in every case,
		/// so whether the output exists can only be learned from disk.
		/// </summary>
		public static string AddCompanyStationary(string docToAddLetterHead, string letterHeadToAdd, string docSignedStamped)
		{
			PdfReader pdfReader = new PdfReader(docToAddLetterHead);
			PdfReader reader = new PdfReader(letterHeadToAdd);
			try
			{
				using (PdfStamper pdfStamper = new PdfStamper(pdfReader, new FileStream(docSignedStamped, FileMode.Create)))
				{
					PdfImportedPage importedPage = pdfStamper.GetImportedPage(reader, 1);
					int numberOfPages = pdfReader.NumberOfPages;
					for (int i = 1; i <= numberOfPages; i++)
					{
						PdfContentByte underContent = pdfStamper.GetUnderContent(i);
						underContent.AddTemplate(importedPage, 0f, 0f);
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Closing both readers in finally releases the input files even when stamping
				// failed.
				reader.Close();
				reader.Dispose();
				pdfReader.Close();
				pdfReader.Dispose();
			}
			return "Done";
		}

		/// <summary>
		/// Expects a payee address with at least two commas, e.g. "12 Main St, Springfield, IL
		/// 62701" gives street "12 Main St", city "Springfield", state "IL" and ZIP "62701"; with
		/// fewer commas, the Split(',')[1] used to build enteredData throws.
		/// </summary>
		public Create1099(string taxYear, string companyName, string companyAddress, string companyEIN, string payeeName, string payeeAddress, string payeeSSN_EIN, double payeeDollars, string payeeDept, string templatePath, string documentFolder, string payeeEmail, string companyEmail)
		{
			string printedLogFile = documentFolder + "Printed1099.txt";
			string payeeKey = payeeDept + " " + payeeSSN_EIN;
			string payeeStreet = payeeAddress.Split(',')[0];
			// Removes the street and its comma, so the example above leaves "Springfield, IL
			// 62701".
			string payeeCityStateZip = payeeAddress.Replace(payeeStreet + ",", "").Trim();
			string payeeDollarsText = payeeDollars.ToString();
			string filledValuesFile = documentFolder + "1099_MISC_" + payeeKey + ".pdf";
			// Tax IDs are parsed as numbers and re-patterned, so leading zeros come back from the
			// format: "01-2345678" becomes 12345678 and then "01-2345678" again, and any non-digit
			// left after stripping makes double.Parse throw. Dollars are rounded to whole units
			// with Math.Round's default to-even rule, so 1234.5 gives "1,234.00" and 1234.56 gives
			// "1,235.00".
			List<string> formValues = new List<string>
			{
				companyName + "\n" + companyAddress,
				$"{double.Parse(companyEIN.Replace("-", "").Replace(" ", "")):0#-#######}",
				$"{double.Parse(payeeSSN_EIN.Replace("-", "").Replace(" ", "")):00#-##-####}",
				payeeName,
				payeeStreet,
				payeeCityStateZip,
				Math.Round(double.Parse(payeeDollarsText.Replace("$", "").Replace(",", "")), 0).ToString("#,##0.00")
			};
			// Each x,y pair is in PDF points from the page's bottom-left corner and matches
			// formValues by index; it marks the top-left of a 420-point borderless table.
			List<List<int>> valuePositions = new List<List<int>>
			{
				new List<int> { 60, 720 },
				new List<int> { 60, 640 },
				new List<int> { 200, 640 },
				new List<int> { 60, 595 },
				new List<int> { 60, 560 },
				new List<int> { 60, 525 },
				new List<int> { 317, 578 }
			};
			Document document = new Document(PageSize.LETTER, 10f, 10f, 30f, 10f);
			PdfWriter pdfWriter = PdfWriter.GetInstance(document, new FileStream(filledValuesFile, FileMode.Create));
			document.Open();
			for (int i = 0; i < formValues.Count; i++)
			{
				PdfPTable pdfPTable = new PdfPTable(1)
				{
					TotalWidth = 420f,
					LockedWidth = true
				};
				// Font style 1 is bold; a null value prints as empty text.
				PdfPCell pdfPCell = new PdfPCell(new Phrase(formValues[i] ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, 1, BaseColor.BLACK)))
				{
					HorizontalAlignment = 0,
					BorderWidth = 0f
				};
				pdfPTable.AddCell(pdfPCell);
				pdfPTable.WriteSelectedRows(0, -1, valuePositions[i][0], valuePositions[i][1], pdfWriter.DirectContent);
			}
			// The document must be closed before stamping, so that filledValuesFile is complete on
			// disk.
			document.Close();
			pdfWriter.Dispose();
			string completedFile = filledValuesFile.Replace(".pdf", "_Complete.pdf");
			if (!File.Exists(templatePath))
			{
				// The template is fetched by its file name only when missing, and a failed
				// download is ignored.
				string address = "https://www.formsvendor.example/invoices/" + new FileInfo(templatePath).Name;
				WebClient webClient = new WebClient();
				try
				{
					webClient.DownloadFile(address, templatePath);
				}
				catch
				{
				}
			}
			AddCompanyStationary(templatePath, filledValuesFile, completedFile);
			using (StreamWriter streamWriter = File.AppendText(printedLogFile))
			{
				// One line per form: timestamp, the unmasked payee ID and the rounded dollar text.
				streamWriter.WriteLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + payeeSSN_EIN + " : " + payeeDollarsText);
			}
			// Field order: company name, address, EIN, payee ID, name, street, city, two-letter
			// state, five-digit ZIP, output path, payee email, company email.
			enteredData = companyName + "|" + companyAddress + "|" + companyEIN + "|" + payeeSSN_EIN + "|" + payeeName + "|" + payeeAddress.Split(',')[0] + "|" + payeeCityStateZip.Split(',')[0] + "|" + Regex.Match(payeeCityStateZip.Split(',')[1].Trim(), "[A-Z]{2}").Value + "|" + Regex.Match(payeeCityStateZip.Split(',')[1].Trim(), "[0-9]{5}").Value + "|" + completedFile + "|" + payeeEmail + "|" + companyEmail;
			Helper.openItem(printedLogFile);
		}

		/// <summary>
		/// An unknown isMISC_or_NEC value, or "nec" with a template name that matches none of the
		/// NEC checks, still produces a file, but no values are drawn on it.
		/// </summary>
		public Create1099(Create1099_Inputs info1099, string templatePath, string documentFolder, string isMISC_or_NEC = "", string useThisTemplatePath = "")
		{
			string printedLogFile = documentFolder + "Printed1099.txt";
			string allDataLogFile = documentFolder + "Printed1099_AllData.txt";
			// "2021" becomes "21"; any other length is used unchanged.
			string shortTaxYear = ((info1099.taxYear.Length == 4) ? info1099.taxYear.Substring(2) : info1099.taxYear);
			if (!File.Exists(templatePath))
			{
				try
				{
					// Tries to fetch the template by name through ftp_Download_Doc; any failure is
					// ignored, and the existence check below decides what happens next.
					new ftp_Download_Doc(new FileInfo(templatePath).Name, Dept.TEMPLATES, Helper.carrier.Item1, Helper.doc_Destination, "no", useThisTemplatePath);
				}
				catch
				{
				}
			}
			if (!Directory.Exists(documentFolder))
			{
				Directory.CreateDirectory(documentFolder);
			}
			if (!File.Exists(templatePath))
			{
				// Without a template nothing is written, enteredData stays null and
				// info1099.completedRawFile is not set.
				return;
			}
			// Example: department "East", year "21", ID "77" gives "East_21_77".
			string payeeKey = info1099.payeeDept + "_" + shortTaxYear + "_" + info1099.payeeID;
			string companyAddressLines = info1099.companyAddress.Split(',')[0].Trim();
			// "1 Elm St, Town, ST 12345" becomes "1 Elm St" on one line and "Town, ST 12345" on
			// the next; Replace removes every occurrence of the first segment, not only the
			// leading one.
			companyAddressLines = companyAddressLines + "\n" + info1099.companyAddress.Replace(companyAddressLines, "").Trim(',').Trim();
			string companyEINText = info1099.companyEIN;
			try
			{
				companyEINText = formatMy.einFormat(companyEINText);
			}
			catch
			{
				// An EIN that einFormat rejects prints as a placeholder instead of stopping the
				// form.
				companyEINText = "XX-XXXXXXX";
			}
			string payeeTaxId = info1099.payeeSSN_EIN;
			// An ID with no hyphen is reformatted by ssnFormat before the masking test.
			if (payeeTaxId.Split('-').Length < 2)
			{
				payeeTaxId = formatMy.ssnFormat(payeeTaxId);
			}
			// Three or more hyphen-separated parts mark an SSN shape, so "123-45-6789" prints as
			// "***-**-6789"; an EIN such as "12-3456789" has two parts and prints in full.
			if (payeeTaxId.Split('-').Length > 2)
			{
				payeeTaxId = "***-**-" + payeeTaxId.Trim().Substring(payeeTaxId.Trim().Length - 4);
			}
			string payeeStreet = info1099.payeeAddress.Split(',')[0];
			string payeeCityStateZip = info1099.payeeAddress.Replace(payeeStreet + ",", "").Trim();
			string payeeDollarsText = info1099.payeeDollars.ToString();
			try
			{
				// Same to-even rounding as the first constructor; unparsable text prints as
				// "0.00".
				payeeDollarsText = Math.Round(double.Parse(payeeDollarsText.Replace("$", "").Replace(",", "")), 0).ToString("#,##0.00");
			}
			catch
			{
				payeeDollarsText = "0.00";
			}
			// This name is used for every form type, and any leftover copy is removed first so
			// that FileMode.Create below starts clean.
			string filledValuesFile = documentFolder + "1099_MISC_" + payeeKey + ".pdf";
			if (File.Exists(filledValuesFile))
			{
				try
				{
					File.Delete(filledValuesFile);
				}
				catch
				{
				}
			}
			// The eighth value, the two-digit year, has a position only in the NEC 1099-NEC and
			// "2021-" layout; the other two layouts have seven positions, so it is left off them.
			List<string> formValues = new List<string>
			{
				info1099.companyName + "\n" + companyAddressLines,
				companyEINText,
				payeeTaxId,
				info1099.payeeName,
				payeeStreet,
				payeeCityStateZip,
				payeeDollarsText,
				shortTaxYear
			};
			// Seven positions; the year value at index 7 is skipped by the i < Count guard.
			List<List<int>> miscPositions = new List<List<int>>
			{
				new List<int> { 60, 720 },
				new List<int> { 60, 640 },
				new List<int> { 200, 640 },
				new List<int> { 60, 595 },
				new List<int> { 60, 560 },
				new List<int> { 60, 525 },
				new List<int> { 317, 578 }
			};
			// The only set with eight entries, so it is indexed without a guard.
			List<List<int>> necPositions = new List<List<int>>
			{
				new List<int> { 60, 730 },
				new List<int> { 60, 675 },
				new List<int> { 200, 675 },
				new List<int> { 60, 645 },
				new List<int> { 60, 617 },
				new List<int> { 60, 592 },
				new List<int> { 317, 675 },
				new List<int> { 432, 700 }
			};
			// Seven positions with the amount higher on the page, matching the layout chosen for
			// "2020-" template names.
			List<List<int>> nec2020Positions = new List<List<int>>
			{
				new List<int> { 60, 730 },
				new List<int> { 60, 635 },
				new List<int> { 200, 635 },
				new List<int> { 60, 597 },
				new List<int> { 60, 562 },
				new List<int> { 60, 525 },
				new List<int> { 317, 675 }
			};
			Document document = new Document(PageSize.LETTER, 10f, 10f, 30f, 10f);
			PdfWriter pdfWriter = PdfWriter.GetInstance(document, new FileStream(filledValuesFile, FileMode.Create));
			document.Open();
			for (int i = 0; i < formValues.Count; i++)
			{
				PdfPTable pdfPTable = new PdfPTable(1);
				pdfPTable.TotalWidth = 420f;
				pdfPTable.LockedWidth = true;
				PdfPCell pdfPCell = new PdfPCell(new Phrase(formValues[i] ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, 1, BaseColor.BLACK)))
				{
					HorizontalAlignment = 0,
					BorderWidth = 0f
				};
				pdfPTable.AddCell(pdfPCell);
				// Template names are tested in this order, so a name containing both "1099-NEC"
				// and "2021-" uses the first branch; comparisons ignore the case of isMISC_or_NEC
				// but not of the file name.
				if (isMISC_or_NEC.ToLower() == "nec" && new FileInfo(templatePath).Name.Contains("1099-NEC"))
				{
					pdfPTable.WriteSelectedRows(0, -1, necPositions[i][0], necPositions[i][1], pdfWriter.DirectContent);
				}
				else if (isMISC_or_NEC.ToLower() == "nec" && new FileInfo(templatePath).Name.Contains("2021-"))
				{
					pdfPTable.WriteSelectedRows(0, -1, necPositions[i][0], necPositions[i][1], pdfWriter.DirectContent);
				}
				else if (isMISC_or_NEC.ToLower() == "nec" && new FileInfo(templatePath).Name.Contains("2020-") && i < nec2020Positions.Count)
				{
					pdfPTable.WriteSelectedRows(0, -1, nec2020Positions[i][0], nec2020Positions[i][1], pdfWriter.DirectContent);
				}
				else if (isMISC_or_NEC.ToLower() == "" && i < miscPositions.Count)
				{
					pdfPTable.WriteSelectedRows(0, -1, miscPositions[i][0], miscPositions[i][1], pdfWriter.DirectContent);
				}
			}
			document.Close();
			pdfWriter.Dispose();
			// Ticks make the name unique per run, so repeated runs for the same payee do not
			// overwrite each other.
			string completedRawFile = documentFolder + $"1099_NEC_{payeeKey}_Complete{DateTime.Now.Ticks}.pdf";
			info1099.completedRawFile = completedRawFile;
			if (File.Exists(completedRawFile))
			{
				try
				{
					File.Delete(completedRawFile);
				}
				catch
				{
				}
			}
			// "…Complete<ticks>.pdf" becomes "…Complete<ticks>1.pdf", an intermediate that is
			// later merged or renamed to completedRawFile.
			string stampedFile = completedRawFile.Replace(".pdf", "1.pdf");
			AddCompanyStationary(templatePath, filledValuesFile, stampedFile);
			using (StreamWriter streamWriter = File.AppendText(printedLogFile))
			{
				streamWriter.WriteLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + info1099.payeeSSN_EIN + " : " + payeeDollarsText + "  File: " + info1099.completedOutputFile);
			}
			string payeeStateZip = "";
			try
			{
				// Takes the part after the first comma of city/state/ZIP, and stays empty when
				// there is none.
				payeeStateZip = payeeCityStateZip.Split(',')[1].Trim();
			}
			catch
			{
			}
			// The first regex match wins: "IL 62701-1234" gives "IL" and "62701", and lowercase
			// states give an empty field.
			enteredData = info1099.companyName + "|" + info1099.companyAddress.Replace("\n", "|") + "|" + info1099.companyEIN + "|" + info1099.payeeSSN_EIN + "|" + info1099.payeeName + "|" + info1099.payeeAddress.Split(',')[0] + "|" + payeeCityStateZip.Split(',')[0] + "|" + Regex.Match(payeeStateZip, "[A-Z]{2}").Value + "|" + Regex.Match(payeeStateZip, "[0-9]{5}").Value + "|" + completedRawFile + "|" + info1099.payeeEmail + "|" + info1099.companyEmail + "|" + info1099.completedOutputFile;
			using (StreamWriter streamWriter2 = File.AppendText(allDataLogFile))
			{
				streamWriter2.WriteLine(enteredData);
			}
			// Either flag alone brings in the expense page whenever AnnualExpenses has rows.
			if (info1099.IncludeExpenses || info1099.IncludeSettlements)
			{
				string expensesFile = completedRawFile.Replace(".pdf", "Exp.pdf");
				// The page is built only for a non-empty list; otherwise expensesFile is never
				// created and the merge below skips it.
				if (info1099.AnnualExpenses.Count > 0)
				{
					Syncfusion.Pdf.PdfDocument pdfDocument = new Syncfusion.Pdf.PdfDocument();
					Syncfusion.Pdf.PdfPage pdfPage = pdfDocument.Pages.Add();
					PdfGrid pdfGrid = new PdfGrid();
					DataTable expensesTable = new DataTable();
					Helper.CreateDataTable(info1099.AnnualExpenses);
					// Amounts are added as preformatted strings such as "$ 1,234.50".
					expensesTable.Columns.Add("Account Description");
					expensesTable.Columns.Add("Amount");
					expensesTable.Columns.Add("Refunded");
					foreach (AnnualExpense annualExpense in info1099.AnnualExpenses)
					{
						expensesTable.Rows.Add(annualExpense.Ledger_Account, annualExpense.Charged.ToString("$ #,##0.00"), annualExpense.Refunded.ToString("$ #,##0.00"));
					}
					pdfGrid.DataSource = expensesTable;
					PdfGridBuiltinStyleSettings pdfGridBuiltinStyleSettings = new PdfGridBuiltinStyleSettings();
					pdfGridBuiltinStyleSettings.ApplyStyleForBandedRows = true;
					pdfGridBuiltinStyleSettings.ApplyStyleForHeaderRow = true;
					pdfGrid.ApplyBuiltinStyle(PdfGridBuiltinStyle.GridTable4Accent1, pdfGridBuiltinStyleSettings);
					PdfStringFormat format = new PdfStringFormat("C2")
					{
						Alignment = PdfTextAlignment.Right,
						LineAlignment = PdfVerticalAlignment.Middle
					};
					pdfGrid.Columns[1].Format = format;
					pdfGrid.Columns[2].Format = format;
					// The three column widths add up to 360 points.
					pdfGrid.Columns[0].Width = 220f;
					pdfGrid.Columns[1].Width = 70f;
					pdfGrid.Columns[2].Width = 70f;
					// Syncfusion measures from the top-left, so the title at y=20 sits above the
					// grid at y=35.
					pdfGrid.Draw(pdfPage, new PointF(10f, 35f));
					string title = info1099.taxYear + " Expenses And Refunds From Finalized Settlements (with Expense Codes)";
					PdfGraphics graphics = pdfPage.Graphics;
					PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
					PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
					graphics.DrawString(title, font, brush, new PointF(10f, 20f));
					pdfDocument.Save(expensesFile);
					pdfDocument.Close(true);
				}
				// Merge order: the stamped form, then the expense page, then the settlement
				// statements in list order.
				List<string> filesToMerge = new List<string> { stampedFile };
				if (File.Exists(expensesFile))
				{
					filesToMerge.Add(expensesFile);
				}
				if (info1099.IncludeSettlements)
				{
					filesToMerge.AddRange(info1099.SettlementStatements.ToArray());
				}
				// Paths that do not exist are dropped without notice, so the merged file only
				// holds what was found on disk.
				List<string> existingFiles = new List<string>();
				foreach (string item in filesToMerge)
				{
					if (File.Exists(item))
					{
						existingFiles.Add(item);
					}
				}
				string[] files = existingFiles.ToArray();
				Syncfusion.Pdf.PdfDocument mergedDocument = new Syncfusion.Pdf.PdfDocument();
				PdfDocumentBase.Merge(mergedDocument, files);
				mergedDocument.Save(completedRawFile);
				mergedDocument.Close(true);
				// Intermediates are removed after the merge; errors here are ignored.
				try
				{
					File.Delete(stampedFile);
				}
				catch
				{
				}
				try
				{
					File.Delete(expensesFile);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					// With no attachments, the stamped file simply takes the final name.
					File.Move(stampedFile, completedRawFile);
				}
				catch
				{
				}
			}
			Helper.openItem(completedRawFile);
		}

		/// <summary>
		/// Lays the strings out three across and ten down per letter sheet, stamps each sheet onto
		/// "avery 5160.pdf", combines the sheets and returns the number of strings placed. A
		/// literal backslash-n in a string becomes a line break. With an empty list, no page is
		/// closed or stamped, and an empty list is passed to combineDocuments.
		/// </summary>
		public static int getLabelsDone(List<string> nameAndFullAddress_Max_30_Names)
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Avery 3 by 10 mailers/";
			string ticks = DateTime.Now.Ticks.ToString();
			string labelsFile = folderPath + "Completed/" + ticks + ".pdf";
			string mergedLabelsFile = folderPath + "Completed/" + ticks + "-Merged.pdf";
			string labelTemplate = folderPath + "avery 5160.pdf";
			if (!Directory.Exists(new FileInfo(labelsFile).DirectoryName))
			{
				Directory.CreateDirectory(new FileInfo(labelsFile).DirectoryName);
			}
			if (!Directory.Exists(folderPath + "Completed/"))
			{
				Directory.CreateDirectory(folderPath + "Completed/");
			}
			int labelCount = 0;
			List<string> labelFiles = new List<string>();
			Document document = new Document(PageSize.LETTER, 10f, 10f, 30f, 10f);
			PdfWriter pdfWriter = PdfWriter.GetInstance(document, new FileStream(labelsFile, FileMode.Create));
			document.Open();
			int x = 30;
			int y = 810;
			for (int i = 0; i < nameAndFullAddress_Max_30_Names.Count; i++)
			{
				// A fresh document starts at index 30, 60, and so on, after the previous one was
				// closed at index 29, 59, and so on.
				if (i % 30 == 0 && i > 10)
				{
					ticks = DateTime.Now.Ticks.ToString();
					labelsFile = folderPath + "Completed/" + ticks + ".pdf";
					mergedLabelsFile = folderPath + "Completed/" + ticks + "-Merged.pdf";
					x = 30;
					y = 810;
					document = new Document(PageSize.LETTER, 10f, 10f, 30f, 10f);
					pdfWriter = PdfWriter.GetInstance(document, new FileStream(labelsFile, FileMode.Create));
					document.Open();
				}
				PdfPTable pdfPTable = new PdfPTable(1)
				{
					TotalWidth = 200f,
					LockedWidth = true
				};
				PdfPCell pdfPCell = new PdfPCell(new Phrase(nameAndFullAddress_Max_30_Names[i].Replace("\\n", "\n") ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, 1, BaseColor.BLACK)))
				{
					HorizontalAlignment = 0,
					BorderWidth = 0f
				};
				pdfPTable.AddCell(pdfPCell);
				// Columns sit at x = 30, 230 and 430, and each new row drops by 72 points, so row
				// 1 is at y = 738 and row 10 is at y = 90.
				if (i % 3 == 0)
				{
					x = 30;
					y -= 72;
				}
				if (i % 3 == 1)
				{
					x += 200;
				}
				if (i % 3 == 2)
				{
					x += 200;
				}
				pdfPTable.WriteSelectedRows(0, -1, x, y, pdfWriter.DirectContent);
				labelCount++;
				// For 35 names, the first sheet closes at index 29 and the second at index 34,
				// giving two stamped files and a return value of 35.
				if (i % 30 == 29 || i == nameAndFullAddress_Max_30_Names.Count - 1)
				{
					document.Close();
					pdfWriter.Dispose();
					AddCompanyStationary(labelTemplate, labelsFile, mergedLabelsFile);
					labelFiles.Add(mergedLabelsFile);
				}
			}
			Helper.openItem(ManageDocuments.combineDocuments(labelFiles));
			return labelCount;
		}
	}
}
