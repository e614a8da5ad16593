/*
 * Plain data types nested in the invoices class hold server settings, summary totals, carrier and
 * factoring company records, dialog settings and settlement choices. Most are property bags with
 * no behavior, but a few members compute values or have side effects. The
 * factor_direct_bill_inputs_and_results constructor derives its flags, folder paths and statement
 * file name from the mode string and the invoice list. It also creates the working folders on disk
 * and deletes a text file. invoice_summary and factoringCompany also expose a string indexer that
 * reads and writes properties by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.invoices;
namespace ELNEBEX.BusinessLogic.invoices
{
	public partial class invoices
	{
		public partial class loadDocServer
		{
			public string server_userName { get; set; }

			public string server_password { get; set; }

			public string server_sub_directories { get; set; }

			/// <summary>
			/// Returns server_name alone when server_sub_directories is blank. Otherwise it joins
			/// the two, turns each "//" into "/" in one pass, and strips every space. For example,
			/// "docs/" plus "/carrier a" becomes "docs//carrier a", then "docs/carrier a", then
			/// "docs/carriera". Spaces are removed only in the joined case, never from server_name
			/// on its own.
			/// </summary>
			public string server_folder_to_use
			{
				get
				{
					if (string.IsNullOrWhiteSpace(server_sub_directories))
					{
						return server_name;
					}

					return (server_name + server_sub_directories).Replace("//", "/").Replace(" ", "");
				}
			}
		}

		/// <summary>
		/// Totals are kept as amount and count pairs per category. The indexer lets callers address
		/// each field by its property name, for example summary["Load_TONU_Count"].
		/// </summary>
		public class invoice_summary
		{
			public double Load_Amount { get; set; }
			public int Load_Count { get; set; }

			public double Load_Detention_Amount { get; set; }
			public int Load_Detention_Count { get; set; }

			public double Load_Lumper_Amount { get; set; }
			public int Load_Lumper_Count { get; set; }

			public double Load_TONU_Amount { get; set; }
			public int Load_TONU_Count { get; set; }

			public double Load_Other_Amount { get; set; }
			public int Load_Other_Count { get; set; }

			public double Invoice_Amount { get; set; }
			public int Invoice_Count { get; set; }

			public double Factored_Amount { get; set; }
			public int Factored_Count { get; set; }

			public double Direct_Bill_Amount { get; set; }
			public int Direct_Bill_Count { get; set; }

			public double Factor_Fee_Amount { get; set; }
			public int Factor_Fee_Count { get; set; }

			public double Factor_Funded_Amount { get; set; }
			public int Factor_Funded_Count { get; set; }

			public double Broker_Paid_Amount { get; set; }
			public int Broker_Paid_Count { get; set; }

			public double Reserve_Paid_Amount { get; set; }
			public int Reserve_Paid_Count { get; set; }

			public double Factored_Receivable_Amount { get; set; }
			public int Factored_Receivable_Count { get; set; }

			public double Broker_Receivable_Amount { get; set; }
			public int Broker_Receivable_Count { get; set; }

			public double Broker_Receivable_Direct_Bill_Amount { get; set; }
			public int Broker_Receivable_Direct_Bill_Count { get; set; }

			public object this[string propertyName]
			{
				// Looks the property up by exact, case-sensitive name on every call. An unknown
				// name makes GetProperty return null, so GetValue or SetValue then throws a
				// NullReferenceException.
				get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
				set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
			}
		}

		/// <summary>
		/// One dated total (amount and count) tagged with a department string.
		/// </summary>
		public class prior_processing
		{
			public DateTime Date { get; set; }

			public double Amount { get; set; }

			public int Count { get; set; }

			public string Dept { get; set; }
		}

		public class company
		{
			public string CompanyID { get; set; }

			public string CoName { get; set; }

			public string CoDBA_Name { get; set; }

			public string CoAddress { get; set; }

			public string CoCity { get; set; }

			public string CoState { get; set; }

			public string CoZip { get; set; }

			public string CoAddress2 { get; set; }

			public string CoCity2 { get; set; }

			public string CoState2 { get; set; }

			public string CoZip2 { get; set; }

			public string CoTelephone { get; set; }

			public string CoTelephone2 { get; set; }

			public string CoFax { get; set; }

			public string CoEmail { get; set; }

			public string CoEmail2 { get; set; }

			public string CoWebsite { get; set; }

			/// <summary>
			/// New instances start numbering at 1001 unless the value is assigned.
			/// </summary>
			public long Next_Invoice_Number { get; set; } = 1001;

			public string CoNumber { get; set; }

			public string MC_Number { get; set; }

			public string CoFactorRate { get; set; }

			public string ColorChoice { get; set; }

			public string CoContactName { get; set; }

			public string CoContactTitle { get; set; }

			public string CoContactPhone { get; set; }

			public string CoContactEmail { get; set; }

			public string Company_Logo { get; set; }

			public string InvoiceNickName { get; set; }

			public string lastFactoringSchedule { get; set; }
		}

		public class factoringCompany
		{
			public string FactoringCompanyID { get; set; }

			public string FName { get; set; }

			public string FAddress { get; set; }

			public string FCity { get; set; }

			public string FState { get; set; }

			public string FZip { get; set; }

			public string FTelephone { get; set; }

			public string FFax { get; set; }

			public string FEmail { get; set; }

			public string FAddressCo { get; set; }

			public string FCityCo { get; set; }

			public string FStateCo { get; set; }

			public string FZipCo { get; set; }

			public string FTelephoneCo { get; set; }

			public string FEmailCo { get; set; }

			public string FContactName { get; set; }

			public string FContactTitle { get; set; }

			public string FContactPhone { get; set; }

			public string FContactEmail { get; set; }

			public string FStatement1 { get; set; }

			public string FStatement2 { get; set; }

			public string FStatement3 { get; set; }

			public string FStatement4 { get; set; }

			public string FStatement5 { get; set; }

			public string FStatementDate { get; set; }

			public string FStatementFirstInputCell { get; set; }

			public string FStatementColumnsNumber { get; set; }

			public string FStatementTemplateLocation { get; set; }

			public string DDocNameString { get; set; }

			public string FactorRate { get; set; }

			public string FNumber { get; set; }

			public string WireFee { get; set; }

			public string OtherFee { get; set; }

			public string MC { get; set; }

			public string ftpUserName { get; set; }

			public string ftpPassword { get; set; }

			public string ftpWebPath { get; set; }

			public string FactorReserve { get; set; }

			public string CompanyIDCode { get; set; }

			public string useIntergrationToSubmit { get; set; }

			public string IncludeRepEmail { get; set; }

			public string IncludeCarrierEmail { get; set; }

			/// <summary>
			/// True only when ftpWebPath is non-blank and either CompanyIDCode is non-blank or both
			/// ftpUserName and ftpPassword are non-blank. For example, a path with a user name but
			/// a blank password and no code gives false.
			/// </summary>
			public bool hasFactoringCredentials
			{
				get
				{
					var hasCredentials = false;
					if (!string.IsNullOrWhiteSpace(this.ftpWebPath))
					{
						// there's credentials to login to factoring site
						if (!string.IsNullOrWhiteSpace(this.CompanyIDCode) || (!string.IsNullOrWhiteSpace(this.ftpUserName) && !string.IsNullOrWhiteSpace(this.ftpPassword)))
						{
							// credentials are there for factoring company web site
							hasCredentials = true;
						}
					}

					return hasCredentials;
				}
			}

			public object this[string propertyName]
			{
				// Same reflection lookup as invoice_summary's indexer, so an unknown name throws
				// here too.
				get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
				set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
			}
		}

		/// <summary>
		/// Collects the inputs for one factoring or direct bill run, plus the paths and lists that
		/// later steps fill in. Building it prepares the folders on disk.
		/// </summary>
		public class factor_direct_bill_inputs_and_results
		{
			public string mc_number { get; set; }
			public string factor_or_direct_bill { get; set; }
			public bool re_do { get; set; }
			public bool isDirectBilling { get; set; }
			public List<invoices> invoices { get; set; }
			public List<string> documentsForUpload { get; set; }
			public invoices.company carrier { get; set; }
			public invoices.factoringCompany factorComp { get; set; }
			public string doc_Destination { get; set; }
			public string template_folder { get; set; }
			public string statement_folder { get; set; }
			public string invoice_folder { get; set; }
			public string desk_top_package_folder { get; set; }
			public List<string> statements_prepared_path_list { get; set; }
			public List<string> update_SQL_list { get; set; } // holds list of update statements
			public string template_file { get; set; }
			public string FactorOrDirectBillStatementName { get; set; }

			/// <summary>
			/// These lists map the mode string to flags by exact, case-sensitive match. Any other
			/// value, such as "Invoice", leaves both flags false, so the run is named as factoring.
			/// </summary>
			List<string> for_direct_bill = new List<string>() { "Direct Bill", "ReDirect Bill" };
			List<string> for_factoring = new List<string>() { "Factor", "ReFactor" };
			List<string> for_Re_Do = new List<string>() { "ReFactor", "ReDirect Bill" };
			public int max_file_size_for_email_MB { get; set; } = 20;

			public bool hasMissingDocs
			{
				get
				{
					bool result = false;
					// Inside this class, invoices names the list property. A null list throws, and
					// an empty list gives false. The loop does not stop early, so every document
					// of every invoice is checked.
					foreach (invoices invoice in invoices)
					{
						foreach (invoices.load_docs doc in invoice.Docs)
						{
							if (!doc.file_exists)
							{
								result = true;
							}
						}
					}

					return result;
				}
			}

			public string ftpFolderPath { get; set; }

			/// <summary>
			/// doc_Destination must be set first, because the three numbered folder paths are built
			/// from it. The mc number is appended with no separator.
			/// </summary>
			public factor_direct_bill_inputs_and_results(string mc_numb, string invoice_or_factor_or_direct_bill, List<invoices> invoiceList)
			{
				this.mc_number = mc_numb;
				this.doc_Destination = Helper.pre_doc_Destination + mc_number;
				this.factor_or_direct_bill = invoice_or_factor_or_direct_bill;
				this.invoices = invoiceList;
				// re_do is true only for "ReFactor" and "ReDirect Bill".
				this.re_do = this.for_Re_Do.Contains(factor_or_direct_bill) ? true : false;
				this.isDirectBilling = this.for_direct_bill.Contains(factor_or_direct_bill) ? true : false;
				this.invoice_folder = doc_Destination + "/1001";
				this.template_folder = doc_Destination + "/1029";
				this.statement_folder = doc_Destination + "/1022";
				// The timestamp has a resolution of one second, so two runs started in the same
				// second share one package folder.
				this.desk_top_package_folder = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/TalneVik/" + "MC_" + Helper.carrier.Item1 + "/" + DateTime.Now.ToString("MM.dd.yyyy hh.mm.ss tt") + " " + (this.isDirectBilling ? "DirectBilling" : "Factoring") + "Package";

				if (this.isDirectBilling)
				{
					// The name is the date as MMddyyyy, then the invoice count padded to at least
					// three digits, then the total in cents padded to at least eight digits. For
					// example, 3 invoices totalling 1234.56 give the date, then "003", then
					// "00123456", then " - DirectBillingStatement.pdf". The cents value is rounded
					// to a whole number by the format.
					FactorOrDirectBillStatementName = DateTime.Now.ToString("MMddyyyy") + this.invoices.Count.ToString("00#") + (this.invoices.Sum(a => a.LoadInvoiceAmount) * 100).ToString("0000000#") + " - DirectBillingStatement.pdf";
				}
				else
				{
					// Uses the same layout as the direct billing name and differs only in the
					// suffix.
					FactorOrDirectBillStatementName = DateTime.Now.ToString("MMddyyyy") + this.invoices.Count.ToString("00#") + (this.invoices.Sum(a => a.LoadInvoiceAmount) * 100).ToString("0000000#") + " - FactoringStatement.pdf";
				}

				// Each folder is created here so that later steps can write into it without
				// checking again.
				if (!Directory.Exists(invoice_folder))
				{
					Directory.CreateDirectory(invoice_folder);
				}

				if (!Directory.Exists(template_folder))
				{
					Directory.CreateDirectory(template_folder);
				}

				if (!Directory.Exists(statement_folder))
				{
					Directory.CreateDirectory(statement_folder);
				}

				// Creating the FTP_Files subfolder also creates the timestamped package folder
				// above it.
				if (!Directory.Exists(desk_top_package_folder + "/FTP_Files/"))
				{
					Directory.CreateDirectory(desk_top_package_folder + "/FTP_Files/");
				}

				// The list path is fixed and shared by all carriers. Its folder is created before
				// the existing file is removed.
				var invoices_files_list = "C:/TalneVik/Carriers/" + "Files Uploaded.txt";
				if (!Directory.Exists((new FileInfo(invoices_files_list)).DirectoryName))
				{
					Directory.CreateDirectory((new FileInfo(invoices_files_list)).DirectoryName);
				}

				// remove factoring hist
				if (File.Exists(invoices_files_list))
				{
					// Any failure to delete, such as a locked file, is ignored so that
					// construction still finishes. In that case the old file stays in place.
					try
					{
						File.Delete(invoices_files_list);
					}
					catch
					{
					}
				}

				// create factoring doc folders
				var master_invoice_add = doc_Destination + "/1001/1001";
				// A second 1001 folder is nested inside invoice_folder.
				if (!Directory.Exists(master_invoice_add))
				{
					Directory.CreateDirectory(master_invoice_add);
				}
			}
		}

		/// <summary>
		/// By default only ach_ is true. The amounts start at zero.
		/// </summary>
		public class settlement_options
		{
			public double ach_amount { get; set; }
			public double wire_amount { get; set; }
			public double fuel_card_amount { get; set; }

			public bool ach_ { get; set; } = true;

			public bool wire_ { get; set; } = false;

			public bool fuel_card_ { get; set; } = false;
		}

		/// <summary>
		/// Carries text and defaults for an input dialog. control_to_use starts as "TextBox", and
		/// both location values start at -1 until set.
		/// </summary>
		public class input_dialog
		{
			public string ok_text { get; set; }
			public string msgTitle { get; set; }
			public string msgInstructions { get; set; }
			public string msgInputHeader1 { get; set; }
			public string msgPlaceHolderPlusInputValue1 { get; set; }
			public string msgInputHeader2 { get; set; }
			public string msgPlaceHolderPlusInputValue2 { get; set; }
			public List<string> comboBoxItems { get; set; }
			public string dateDefault { get; set; } = "2000-01-01";

			public string control_to_use { get; set; } = "TextBox";

			public int locationLeft { get; set; } = -1;

			public int locationTop { get; set; } = -1;
		}
	}
}
