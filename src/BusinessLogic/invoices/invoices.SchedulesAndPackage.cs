using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        /// <summary>The state that one invoicing, factoring or direct-billing run carries between its steps.</summary>
        private sealed partial class invoiceRun
        {
            public factor_direct_bill_inputs_and_results invoice_summarized_;
            public company comp;
            public factoringCompany factCo;
            public string doc_Table, starttime, submitter, submitTime;

            internal void doCreateInvoices(string mc, List<invoices> invs) => createInvoices(mc, invs);
            internal void doFactorInvoices(factor_direct_bill_inputs_and_results factor) => factorInvoices(factor);
            internal void doDirectBillInvoices(factor_direct_bill_inputs_and_results directBill) => directBillInvoices(directBill);

            /// <summary>Closes the run's timing note once its schedule and statements are made.</summary>
            internal void noteEndTime(object state) => starttime += "\nEnd Time:  " + DateTime.Now.ToString();

            // The schedules of accounts of a factoring or direct billing run, in createFactoringPackage's layout.
            void TriumphSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, @"Advance Business Capital LLC d/b/a Triumph Business Capital (""TRIUMPH"")");
            void RTSFinancialSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, run.factorComp.FName);
            void Pay4FreightSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, run.factorComp.FName);
            void phoenixCapitalSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, run.factorComp.FName);
            void Loves_Schedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, run.factorComp.FName);
            void generalBillingSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, run.factorComp.FName);
            void DirectBillingSchedule(factor_direct_bill_inputs_and_results run) => writeSchedule(run, "", true);

            /// <summary>
            /// Writes the run's statement (FactorOrDirectBillStatementName, in its statement folder) and its spreadsheet
            /// in the package folder. The invoices point at the statement for createExtraStatementForFactoringEtc, and it
            /// goes first in statements_prepared_path_list: stored under 1022, its name recorded on the loads.
            /// </summary>
            void writeSchedule(factor_direct_bill_inputs_and_results run, string assignee, bool directBilling = false)
            {
                string statement = run.statement_folder + "/" + run.FactorOrDirectBillStatementName;
                createFactoringPackage.writeSchedule(run.invoices.Select(i => new invoice { invBroker = i.LoadBroker, invBrokerAddr = i.LoadBrokerInvoiceAddress, invNumber = i.LoadInvoiceNumber,
                    invDate = i.LoadInvoiceDate.ToString("MM/dd/yyyy"), lodNumber = i.LoadNumber, dollarAmount = i.LoadInvoiceAmount }).ToList(), run.factorComp.FNumber, statement,
                    run.desk_top_package_folder, run.re_do, run.mc_number, run.carrier.CoName, phoneFormat(run.carrier.CoTelephone), run.carrier.CoContactName + ", " + run.carrier.CoContactTitle, assignee, directBilling);
                run.invoices.ForEach(i => i.LoadFactoringStatementAddress = statement);
                run.statements_prepared_path_list.Add(statement);
            }
        }

        /// <summary>Builds the factoring or direct-billing package of one run.</summary>
        private sealed class factoringPackageBuilder
        {
            public string factoringStatementSource;
            public string invoiceCombineErrors = "";

            /// <summary>Points the invoice at the statement of this package.</summary>
            internal void pointAtStatement(invoices inv) => inv.LoadFactoringStatementAddress = factoringStatementSource;

            /// <summary>Combines the PDF files into one; files that cannot be read are listed in invoiceCombineErrors.</summary>
            internal void combinePdfFiles(string combinedFile, List<string> files)
            {
                Document document = new Document();
                using (FileStream fs = new FileStream(combinedFile, FileMode.Create))
                {
                    PdfCopy copy = new PdfCopy(document, fs);
                    document.Open();
                    foreach (string file in files.Where(f => f.ToLower().EndsWith(".pdf")))
                    {
                        try
                        {
                            PdfReader reader = new PdfReader(file);
                            for (int p = 1; p <= reader.NumberOfPages; p++)
                                copy.AddPage(copy.GetImportedPage(reader, p));
                            reader.Close();
                        }
                        catch (Exception ex)
                        {
                            invoiceCombineErrors += "\n" + new FileInfo(file).Name + ": " + ex.Message;
                        }
                    }
                    try { document.Close(); } catch (Exception ex) { invoiceCombineErrors += "\n" + ex.Message; }
                }
            }
        }
    }
}
