/*
 * Produces the schedule of accounts for one package: a PDF statement listing the invoices with a
 * signature line and a spreadsheet of the same invoices. Each per-factor wrapper passes its
 * package data and the assignee name to the instance writeSchedule. That method builds the
 * statement path, makes sure the statement folder exists and records the path in
 * factorCo.factorStatements. The static writeSchedule does the writing, first the PDF and then the
 * spreadsheet. It copies upload files into FTP_Files only for factoring packages, and File.Copy
 * needs that folder to exist already.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Syncfusion.XlsIO;

namespace ELNEBEX.BusinessLogic.invoices
{
    /// <summary>
    /// The schedules of accounts sent with a factoring or direct billing package: a signed PDF
    /// statement, filed in 1022 and named factorSttDoc, and a spreadsheet of the same invoices
    /// in the package folder. Factors that take uploads get their files in FTP_Files.
    /// </summary>
    public partial class createFactoringPackage
    {
        /// <summary>
        /// Triumph is the only wrapper that names a fixed assignee, so the TO line and both
        /// mentions in the assignment paragraph print this string instead of factoringCompName.
        /// </summary>
        private void triumphSchedule(string mc, string compName, string phone, string factorSttDoc)
            => writeSchedule(mc, compName, phone, factorSttDoc, @"Advance Business Capital LLC d/b/a Triumph Business Capital (""TRIUMPH"")");

        /// <summary>
        /// The wrappers from here through generalBillingSchedule differ only in name, and each one
        /// names factoringCompName as the assignee.
        /// </summary>
        private void RTSFinancialSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void Pay4FreightSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void gulfCreditSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void integraFunding(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void BAM_CapitalSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void phoenixCapitalSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        private void generalBillingSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);

        /// <summary>
        /// The empty assignee is never printed, because directBilling=true drops both the TO line
        /// and the assignment paragraph. It also stops the method before the FTP copies.
        /// </summary>
        private void directBillingSchedule(string mc, string compName, string phone, string factorSttDoc) => writeSchedule(mc, compName, phone, factorSttDoc, "", true);

        private void Loves_Schedule(string mc, string compName, string phone, string factorSttDoc)
        {
            // The flag is set only after writeSchedule returns, so if the write throws it keeps
            // its old value.
            writeSchedule(mc, compName, phone, factorSttDoc, factoringCompName);
            // The upload waits for this flag.
            Loves_Schedule_Done = "Yes";
        }

        /// <summary>Writes the schedule of this package; its PDF statement is added to factorStatements.</summary>
        private void writeSchedule(string mc, string compName, string phone, string factorSttDoc, string assignee, bool directBilling = false)
        {
            // The file name is joined with "/" to factorStatement_Path, so factorSttDoc must
            // already carry its ".pdf" extension for a redo rename to match.
            string statementPath = factorStatement_Path + @"/" + factorSttDoc;
            if (!Directory.Exists(factorStatement_Path)) Directory.CreateDirectory(factorStatement_Path);
            // Redo is on only when reFactorNow is exactly "Yes", and the signature line reads
            // "mgrName, mgrTitle".
            writeSchedule(factorCo.invoiceItems, FNumberID, statementPath, factoringPackFolder, reFactorNow == "Yes", mc, compName, phone, $"{mgrName}, {mgrTitle}", assignee, directBilling);
            // The path is recorded only after both files are written, so a failed write leaves
            // factorStatements unchanged.
            factorCo.factorStatements.Add(statementPath);
        }

        /// <summary>
        /// Writes the PDF statement at statementPath and the spreadsheet of the same invoices in
        /// packageFolder; for factoring, RTS (1004) and Love's (1014) also get their upload files in FTP_Files.
        /// assignee is who the invoices are sold to; direct billing has none. Serves this package
        /// and the factoring and direct billing runs of invoices.
        /// </summary>
        internal static void writeSchedule(List<invoice> items, string fNumber, string statementPath, string packageFolder, bool redo, string mc, string compName, string phone, string signer, string assignee, bool directBilling)
        {
            // The "d" format is the current culture's short date. The same value is printed in the
            // header and beside the signature line.
            string myNowNow = DateTime.Now.ToString("d");
            // On a redo the old statement is renamed aside with a 12-hour timestamp and AM/PM,
            // e.g. "x.pdf" becomes "x-old-MMddyyyyhhmmssPM.pdf". Without a redo, FileMode.Create
            // just overwrites it.
            if (redo && File.Exists(statementPath)) File.Move(statementPath, statementPath.Replace(".pdf", "-old-" + DateTime.Now.ToString("MMddyyyyhhmmsstt") + ".pdf"));

            Font font = new Font(Font.HELVETICA, 9, Font.NORMAL), bold = new Font(Font.HELVETICA, 10, Font.BOLD);
            using (var stream = new FileStream(statementPath, FileMode.Create))
            using (var doc = new Document(PageSize.Letter, 20, 20, 40, 35))
            {
                PdfWriter.GetInstance(doc, stream);
                doc.Open();
                doc.Add(new Paragraph((directBilling ? "DIRECT BILLING SCHEDULE" : "SCHEDULE OF ACCOUNTS"), new Font(Font.HELVETICA, 14, Font.BOLD)) { Alignment = Element.ALIGN_CENTER });
                doc.Add(new Paragraph((directBilling ? "" : $"TO: {assignee}\n") + $"FROM: {compName}   MC# {mc}   Phone: {phone}\nDate: {myNowNow}", bold) { SpacingAfter = 12 });

                // HeaderRows = 1 repeats the heading row on every page when the list runs long.
                PdfPTable table = new PdfPTable(5) { WidthPercentage = 100, HeaderRows = 1 };
                // These are relative widths, so the broker column takes 10 of 28 parts, about 36%
                // of the page width.
                table.SetWidths(new float[] { 10f, 3.5f, 3.5f, 5f, 6f });
                foreach (string heading in new[] { "BROKER NAME", "INVOICE#", "INV_DATE", "LOAD NUMBER", "AMOUNT" })
                    table.AddCell(new PdfPCell(new Phrase(heading, bold)) { BackgroundColor = new BaseColor(211, 211, 211) });
                foreach (invoice item in items)
                {
                    foreach (string value in new[] { item.invBroker, item.invNumber, item.invDate, item.lodNumber })
                        table.AddCell(new PdfPCell(new Phrase(value, font)));
                    table.AddCell(new PdfPCell(new Phrase(item.dollarAmount.ToString("C2"), font)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                }
                // The label spans the first four columns, e.g. "1 INVOICE - THIS SCHEDULE:" or "3
                // INVOICES - THIS SCHEDULE:".
                table.AddCell(new PdfPCell(new Phrase($"{items.Count} {(items.Count == 1 ? "INVOICE" : "INVOICES")} - THIS SCHEDULE:", bold)) { Colspan = 4, HorizontalAlignment = Element.ALIGN_RIGHT });
                table.AddCell(new PdfPCell(new Phrase(items.Sum(a => a.dollarAmount).ToString("C2"), bold)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                doc.Add(table);

                if (!directBilling)
                    doc.Add(new Paragraph("For valuable consideration, receipt of which is hereby acknowledged, the undersigned hereby SELLS, assigns, sets over and transfers to " + assignee +
                        ", its successors or assigns, all its rights, title and interest in and to the invoices listed above, including all monies due or to become due thereon, " +
                        "all in accordance with and pursuant to the Factoring and Security Agreement now existing by and between the undersigned and " + assignee +
                        ", the conditions, representations, warranties and agreements of which are made part of this SALE and assignment and incorporated herein by reference.",
                        new Font(Font.HELVETICA, 8, Font.NORMAL)) { SpacingBefore = 14 });
                doc.Add(new Paragraph($"\n\n______________________________          Date: {myNowNow}\n{signer}\n{compName}", font) { SpacingBefore = 10 });
            }

            // A "/" in the company name is replaced so it cannot create a subfolder, e.g. "A/B
            // Freight" gives "A-B Freight FactoringSchedule.xlsx".
            string schedulePath = packageFolder + $@"/{compName.Replace("/", "-")} {(directBilling ? "DirectBillingSchedule" : "FactoringSchedule")}.xlsx";
            var schedule = new DataTable();
            foreach (string heading in new[] { "Broker Name", "Broker Address", "Invoice Number", "Invoice Date", "Load Number" }) schedule.Columns.Add(heading);
            // Amount is typed as double so the sheet gets numeric cells rather than text.
            schedule.Columns.Add("Amount", typeof(double));
            foreach (var item in items) schedule.Rows.Add(item.invBroker, item.invBrokerAddr, item.invNumber, item.invDate, item.lodNumber, item.dollarAmount);
            // The total row puts "Total" in the Load Number column and the sum under Amount.
            schedule.Rows.Add(null, null, null, null, "Total", items.Sum(a => a.dollarAmount));
            IWorkbook workbook = new ExcelEngine().Excel.Workbooks.Create(1);
            // Headers go in row 1 and the data starts in row 2 of the single sheet.
            workbook.Worksheets[0].ImportDataTable(schedule, true, 1, 1);
            workbook.SaveAs(schedulePath);
            if (directBilling) return;
            // RTS takes the spreadsheet by upload under this name; Love's takes the signed schedule first, as the Bill of Sale.
            if (fNumber == "1004") File.Copy(schedulePath, packageFolder + @"/FTP_Files/RTS_FTP.xlsx", true);
            if (fNumber == "1014") File.Copy(statementPath, packageFolder + $@"/FTP_Files/{mc} Bill of Sale.pdf", true);
        }
    }
}
