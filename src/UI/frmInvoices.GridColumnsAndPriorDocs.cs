using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.files_ftp;
using Syncfusion.Windows.Forms;
using APP = ELNEBEX.BusinessLogic.invoices;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : MetroForm
    {
        // Loads shown in the grid, and the broker-balance list filled beside them.
        private List<APP.invoices> invss = new List<APP.invoices>();
        private List<APP.invoices> invss_with_broker_balances = new List<APP.invoices>();

        // Grid columns shown now (names, headers, fill weights), and the sets for each view.
        private List<string> visible = new List<string>(), visibleAKA = new List<string>();
        private List<int> visibleWeight = new List<int>();
        private List<string> invoiceVisible = new List<string>(), invoiceVisibleAKA = new List<string>();
        private List<int> invoiceVisibleWeight = new List<int>();
        private List<string> factorVisible = new List<string>(), factorVisibleAKA = new List<string>();
        private List<int> factorVisibleWeight = new List<int>();
        private List<string> directVisible = new List<string>();

        /// <summary>
        /// Title of the documents a prior run produced: invoices, or the factoring or direct
        /// billing statements (the names the loads keep in LoadInvoiceAddress and the statement
        /// address columns).
        /// </summary>
        private string prior_invoicing_Title => radioButtonFactor.Checked ? "Factoring Statement" : radioButtonDirectBill.Checked ? "Direct Billing Statement" : "Invoice";

        private void hide_show_columns(string view_opt)
        {
            if (view_opt == "Invoice")
            {
                visible = invoiceVisible; visibleAKA = invoiceVisibleAKA; visibleWeight = invoiceVisibleWeight;
            }
            else
            {
                // Direct billing shows the same columns as factoring.
                visible = view_opt == "Direct" ? directVisible : factorVisible;
                visibleAKA = factorVisibleAKA; visibleWeight = factorVisibleWeight;
            }
        }

        /// <summary>
        /// Fetches to this computer the statements and/or invoices of the last 30 days of runs, so
        /// the prior-processing lists open their documents without waiting for downloads.
        /// </summary>
        private void fetch_invoice_docs_for_priorprocessing(bool statements, bool invoiceDocs)
        {
            string mc = _MC ?? Helper.carrier.Item1;
            var titles = new List<string>();
            if (statements) titles.AddRange(new[] { "Factoring Statement", "Direct Billing Statement" });
            if (invoiceDocs) titles.Add("Invoice");
            if (titles.Count < 1) return;
            try
            {
                using (var conn = new MySqlConnection(Helper.ConnectionString))
                {
                    var docs = conn.Query("SELECT Doc_Name,Doc_Dept FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept IN('1022','1001') AND Doc_Title IN @titles AND dateSubmitted >= @since ORDER BY dateSubmitted DESC",
                        new { mc, titles, since = DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd") }).ToList();
                    foreach (var doc in docs)
                    {
                        string name = doc.Doc_Name, dept = doc.Doc_Dept;
                        if (!File.Exists(Path.Combine(Helper.pre_doc_Destination + mc, dept, name)))
                            new ftp_Download_Doc(name, dept, mc, Helper.pre_doc_Destination + mc);
                    }
                }
            }
            catch { }
        }
    }
}
