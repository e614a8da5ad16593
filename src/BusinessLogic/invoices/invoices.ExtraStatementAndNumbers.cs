/*
 * Assembles a factoring or direct-billing package for a batch of invoices and works out the next
 * invoice number. createExtraStatementForFactoringEtc resolves the statement source from the first
 * invoice and draws a one-page schedule of accounts PDF when that source exists and the factor
 * number or billing mode qualifies. It then copies statements into the desktop package folder,
 * appends a text summary and queues the SQL updates on the result. Last, it sorts the files from
 * filesForFTPFactoringCompany into email-sized groups that are copied and combined per group.
 * next_invoice_number_calculate reads stored invoice documents and returns one more than the
 * number it picks, never below 1001.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        #region MAIN METHODS

        /// <summary>
        /// returnThese starts as processThese, so the result carries the input fields plus the
        /// update_SQL_list entry and documentsForUpload filled in below.
        /// </summary>
        public static factor_direct_bill_inputs_and_results createExtraStatementForFactoringEtc(factor_direct_bill_inputs_and_results processThese)
        {
            factoringPackageBuilder packageWorker = new factoringPackageBuilder();
            factor_direct_bill_inputs_and_results returnThese = processThese;
            string fNumber = processThese.factorComp.FNumber;
            string fName = processThese.factorComp.FName;
            string carrierName = processThese.carrier.CoName;
            List<invoices> all_invoices = processThese.invoices;
            int all_invoices_count = processThese.invoices.Count;

            // An empty batch returns at once, with no PDF, summary, SQL or email groups produced.
            if (all_invoices_count < 1)
            {
                return returnThese;
            }



            // The first invoice's broker stands for the whole batch; it becomes the TO name on a
            // direct-billing schedule.
            string invoice_source_broker = processThese.invoices.Count > 0 ? processThese.invoices.FirstOrDefault().LoadBroker : "";

            double sum = all_invoices.Sum(a => a.LoadInvoiceAmount);

            string cSigName = processThese.carrier.CoContactName, desk_top_package_folder = processThese.desk_top_package_folder, statement_folder = processThese.statement_folder;

            // The source path comes from the first invoice only. A relative address is placed
            // under statement_folder: with statement_folder "C:/stmts" and address "batch.pdf" the
            // source is "C:/stmts/batch.pdf", while an address already starting with "C:/stmts" is
            // used unchanged.
            packageWorker.factoringStatementSource = processThese.invoices[0].LoadFactoringStatementAddress.StartsWith(statement_folder) == false ? statement_folder + "/" + processThese.invoices[0].LoadFactoringStatementAddress : processThese.invoices[0].LoadFactoringStatementAddress;

            // pointAtStatement runs for each invoice only after factoringStatementSource has been
            // set.
            processThese.invoices.ForEach(packageWorker.pointAtStatement);

            System.IO.FileInfo fileInfoExist = new FileInfo(packageWorker.factoringStatementSource);
            // Creating the source folder when it is missing does not create the statement itself;
            // the File.Exists check below still decides whether the schedule is drawn.
            if (!Directory.Exists(fileInfoExist.DirectoryName))
            {
                System.IO.Directory.CreateDirectory(fileInfoExist.DirectoryName);
            }

            string factoringStatementSourceFilename = "";
            // Only the file name of the first prepared statement is kept, for the
            // statement-address columns in the SQL. An empty list, a null list or a bad path
            // leaves it as "", since any exception here is swallowed.
            try
            {
                if (processThese.statements_prepared_path_list.Count > 0)
                {
                    factoringStatementSourceFilename = new FileInfo(processThese.statements_prepared_path_list?.FirstOrDefault())?.Name;
                }
            }
            catch { }

            // pDate is the full local date and time printed in the signature block;
            // docTodayString, in yyyy-MM-dd form, is what the SQL stores as the billing or
            // factored date.
            string pDate = DateTime.Now.ToString();
            string docTodayString = DateTime.Now.ToString("yyyy-MM-dd");
            // Without a source statement on disk the schedule is not drawn, yet the summary, SQL
            // and email grouping further down still run.
            if (File.Exists(packageWorker.factoringStatementSource))
            {
                // Only the listed factor numbers, or any direct billing, get a schedule of
                // accounts.
                if (fNumber == "1002" || fNumber == "1003" || fNumber == "1004" || fNumber == "1005" || fNumber == "1008" || processThese.isDirectBilling)
                {


                    // The base name is the MMddyyyy date, the invoice count padded to at least
                    // three digits, then the total in cents padded to at least eight digits.
                    // Example: 4 invoices totalling 1234.56 give count "004" and cents "00123456",
                    // followed by " - FactoringStatement.pdf", or " - DirectBillingStatement.pdf"
                    // for direct billing.
                    string factoringStatementRemoveExtSourceBase = DateTime.Now.ToString("MMddyyyy") + all_invoices_count.ToString("00#") + (sum * 100).ToString("0000000#") + " - " + (processThese.isDirectBilling ? "DirectBilling" : "Factoring") + "Statement.pdf";

                    var statementReader = new PdfReader(packageWorker.factoringStatementSource);
                    PdfReader.unethicalreading = true;

                    // The source is opened only to read its page count for the "Page 1 of N"
                    // header, and it is closed before the new PDF is written.
                    int statementPageCount = statementReader.NumberOfPages;
                    statementReader.Close();

                    // Only factoring names contain "FactoringStatement", so " -
                    // FactoringStatement.pdf" becomes " - FactoringStatement-Ext.pdf" while a
                    // direct-billing name passes through unchanged.
                    string fxBaseName = factoringStatementRemoveExtSourceBase.Replace("FactoringStatement", "FactoringStatement-Ext");
                    string factoringStatementRemoveExtFinal = statement_folder + "/" + fxBaseName;


                    // For "1004" the replacement runs on the already extended name, giving
                    // "FactoringStatement-2-Ext.pdf".
                    if (fNumber == "1004")
                        factoringStatementRemoveExtFinal = statement_folder + "/" + fxBaseName.Replace("FactoringStatement", "FactoringStatement-2");

                    // On a re-run an existing output is renamed with "-old-" and a 12-hour
                    // timestamp with AM/PM, so FileMode.Create below does not overwrite it.
                    // Without re_do an existing output is overwritten.
                    if ((processThese.re_do) && File.Exists(factoringStatementRemoveExtFinal) == true)
                    {
                        File.Move(factoringStatementRemoveExtFinal, factoringStatementRemoveExtFinal.Replace(".pdf", "-old-" + DateTime.Now.ToString("MMddyyyyhhmmsstt") + ".pdf"));
                    }


                    float[] widths = new float[] { 10f, 3.50F, 3.50F, 5.0F, 6.0F };
                    Document pdfDoc = new Document(PageSize.LETTER, 20f, 20f, 55f, 35f);

                    var tWriter = PdfWriter.GetInstance(pdfDoc, new FileStream(factoringStatementRemoveExtFinal, FileMode.Create));
                    // Open follows GetInstance, so the writer is attached before any content is
                    // added.
                    pdfDoc.Open();

                    var path = "";
                    if (File.Exists(path))
                    {
                        var logo1 = iTextSharp.text.Image.GetInstance(path);
                        logo1.ScaleToFit(140f, 175f);
                        logo1.SetAbsolutePosition(pdfDoc.PageSize.Width - 20f - 540f,
                                                 pdfDoc.PageSize.Height - 20f - 56f);
                        pdfDoc.Add(logo1);
                    }


                    //Title Line
                    pdfDoc.Add(new iTextSharp.text.Paragraph(new iTextSharp.text.Phrase("                                                                                                                 SCHEDULE OF ACCOUNTS", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))));

                    PdfPTable aTable0 = new PdfPTable(5) { SpacingBefore = 14, TotalWidth = 500f, LockedWidth = true };
                    // The header counts the schedule as page 1. N is fixed at 1 for "1002"; for
                    // other numbers it is the source statement's page count read above.
                    PdfPCell pageNumberCell = new PdfPCell(new Phrase(string.Format("Page 1 of {0}", fNumber == "1002" ? 1 : statementPageCount), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)))
                    {
                        BackgroundColor = new BaseColor(255, 255, 255),
                        BorderColor = new BaseColor(255, 255, 255),
                        Colspan = 5,
                        HorizontalAlignment = PdfPCell.ALIGN_RIGHT
                    };
                    aTable0.AddCell(pageNumberCell);

                    //TO-FROM
                    if (fNumber != "1002")
                    {
                        // The TO name is the factor name, or the first invoice's broker for direct
                        // billing. "1002" schedules have no TO/FROM line at all.
                        string userCompany = fName;
                        if (processThese.isDirectBilling)
                        {
                            userCompany = invoice_source_broker;
                        }

                        PdfPCell toFromCell = new PdfPCell(new Phrase("TO: " + userCompany + "           FROM:  " + carrierName, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)))
                        {
                            BackgroundColor = new BaseColor(255, 255, 255),
                            BorderColor = new BaseColor(255, 255, 255),
                            Colspan = 5,
                            HorizontalAlignment = PdfPCell.ALIGN_LEFT
                        };
                        aTable0.AddCell(toFromCell);
                    }
                    pdfDoc.Add(aTable0);


                    // CREATE INVOICE TABLE

                    PdfPTable aTable = new PdfPTable(5) { TotalWidth = 500f, LockedWidth = true };
                    // Widths are relative and sum to 28, so in the locked 500-point table the
                    // broker column gets 500 × 10 / 28 ≈ 178.6 points and the invoice number and
                    // date columns 500 × 3.5 / 28 = 62.5 points each.
                    aTable.SetWidths(widths);
                    aTable.HorizontalAlignment = Element.ALIGN_CENTER;
                    aTable.SpacingBefore = 23;
                    aTable.SpacingAfter = 4;

                    var normalFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                    var boldtFont = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);

                    // Both header sets hold exactly five entries, one per table column; indexing
                    // accountArray[i] for i up to 4 depends on that.
                    var accountArray = new string[] { "DTR_NAME", "INVOICE#", "INV_DATE", "PO", "INVAMT" };

                    //other factoring companies get broker and load number headers
                    if (fNumber != "1002")
                    {
                        accountArray = new string[] { "BROKER NAME", "INVOICE#", "INV_DATE", "LOAD NUMBER", "AMOUNT" };
                    }

                    for (int i = 0; i <= 4; i++)
                    {
                        PdfPCell cell = new PdfPCell();
                        switch (i)
                        {
                            case 10:
                            case 30:
                            case 50:
                                cell = new PdfPCell(new Phrase(accountArray[i], boldtFont));
                                cell.Border = 0;
                                cell.BorderWidthBottom = 1;

                                if (fNumber != "1002")
                                {
                                    cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                                }
                                break;
                            default:
                                // Header cells are light gray. For "1002" they are centred; for
                                // other factor numbers they are left-aligned with an indent, and
                                // the fifth (amount) header is right-aligned to sit over the
                                // right-aligned amounts.
                                cell = new PdfPCell(new Phrase(accountArray[i], normalFont));
                                cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;

                                if (fNumber != "1002")
                                {
                                    cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                                    cell.Indent = 2;
                                }
                                else
                                {
                                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                                }

                                if (fNumber != "1002" && i == 4)
                                {
                                    cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                                }
                                cell.RightIndent = 10;
                                break;
                        }
                        aTable.AddCell(cell);
                    }

                    //INVOICE LIST- adding rows to the table
                    for (int i = 1; i <= 30; i++)
                    {

                        // The table always has 30 body rows: invoices fill from the top in list
                        // order and the rest are blank. An invoice past the 30th gets no row,
                        // though the count and total below still include it.
                        if (i <= all_invoices_count)
                        {
                            invoices invoice = all_invoices[i - 1];

                            PdfPCell cell = new PdfPCell(new Phrase(invoice.LoadBroker, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            aTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(invoice.LoadInvoiceNumber, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            aTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(invoice.LoadInvoiceDate.ToString("MM/dd/yyyy"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            aTable.AddCell(cell);

                            cell = new PdfPCell(new Phrase(invoice.LoadNumber, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.Indent = 2;
                            aTable.AddCell(cell);

                            // C2 uses the current culture's currency format, while the total below
                            // uses a fixed "$  #,##0.00" pattern.
                            cell = new PdfPCell(new Phrase(invoice.LoadInvoiceAmount.ToString("C2"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                            cell.RightIndent = 10;
                            aTable.AddCell(cell);
                        }
                        else
                        {
                            // A blank row still needs five cells, or the cells that follow would
                            // shift into the wrong columns.
                            for (int k = 1; k <= 5; k++)
                            {
                                PdfPCell cell = new PdfPCell(new Phrase(" ", normalFont));
                                aTable.AddCell(cell);
                            }
                        }
                    }

                    //SUM LINE
                    PdfPCell aCell = new PdfPCell(new Phrase(" "))
                    {
                        Colspan = 5,
                        Border = 0
                    };
                    aTable.AddCell(aCell);

                    //just count the invoices
                    aCell = new PdfPCell(new Phrase(string.Format("{0}  {1} - THIS SCHEDULE:", all_invoices_count, all_invoices_count == 1 ? "INVOICE" : "INVOICES")))
                    {
                        // The count spans four columns, so the total in the next cell lands under
                        // the amount column; a count of 1 prints "1  INVOICE", any other count
                        // "INVOICES".
                        Border = 0,
                        Colspan = 4,
                        HorizontalAlignment = PdfPCell.ALIGN_CENTER
                    };
                    aTable.AddCell(aCell);

                    //SUM
                    aCell = new PdfPCell(new Phrase(sum.ToString("$  #,##0.00")))
                    {
                        // The thicker border marks the total. Example: a sum of 1234.5 prints as
                        // "$  1,234.50".
                        BorderWidth = 1.25F,
                        HorizontalAlignment = PdfPCell.ALIGN_RIGHT,
                        Colspan = 1
                    };
                    aTable.AddCell(aCell);

                    //CERTIFICATION OF INVOICES
                    Phrase assignInvoiceThese = new iTextSharp.text.Phrase("For valuable consideration, receipt of which is hereby acknowledged, the undersigned hereby SELLS, assigns, sets over and transfers to " + ((fNumber == "1002") ? "Advance Business Capital LLC d/b/a Triumph Business Capital (\"TRIUMPH\")" : fName) + ", its successors or assigns, all its rights, title and interest in and to the invoices listed above, including all monies due or to become due thereon, all in accordance with and pursuant to the Factoring and Security Agreement now existing by and between the undersigned and " + ((fNumber == "1002") ? "TRIUMPH" : fName) + ", the conditions, representations, warranties and agreements of which are made part of this SALE and assignment and incorporated herein by reference.", new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8.25f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK));

                    // Direct billing blanks the assignment text but still adds its cell, so the
                    // layout below keeps the same rows.
                    if (processThese.isDirectBilling == true)
                    {
                        assignInvoiceThese = new Phrase(" ");
                    }

                    aCell = new PdfPCell(new Phrase(" "));
                    aCell.Colspan = 5;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(assignInvoiceThese);
                    aCell.Colspan = 5;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase(" "));
                    aCell.Colspan = 5;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);


                    //COMPANY INFORMATION
                    aCell = new PdfPCell(new Phrase("Company Name", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                    // Each row below adds up to five columns: carrier name 2 plus blank 3;
                    // signature label 2, gap 1, date label 2; signer 2, gap 1, date 2. Changing
                    // any Colspan moves the labels out from over their values.
                    aCell.Colspan = 5;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase(carrierName));
                    aCell.Colspan = 2;
                    aCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase(" "));
                    aCell.Colspan = 3;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);


                    aCell = new PdfPCell(new Phrase("Authorization Signature", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                    aCell.Colspan = 2;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase(" "));
                    aCell.Colspan = 1;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);


                    // The date label reads "Date of Assignment" for factoring and "Billing Date"
                    // for direct billing.
                    var formCellName = !processThese.isDirectBilling ? "Date of Assignment" : "Billing Date";
                    if (formCellName == null)


                        formCellName = "";
                    aCell = new PdfPCell(new Phrase(formCellName, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7.5f, Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                    aCell.Colspan = 2;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase("" + cSigName + ""));
                    aCell.Colspan = 2;
                    aCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase(" "));
                    aCell.Colspan = 1;
                    aCell.Border = 0;
                    aTable.AddCell(aCell);

                    aCell = new PdfPCell(new Phrase("" + pDate + ""));
                    aCell.Colspan = 2;
                    aCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    aTable.AddCell(aCell);

                    pdfDoc.Add(aTable);

                    // Closing the document writes the finished PDF; the existence check and copy
                    // that follow rely on it.
                    pdfDoc.Close();

                    //COPY FACTORING STATEMENT
                    if (File.Exists(factoringStatementRemoveExtFinal))
                    {
                        try
                        {
                            // File.Copy does not overwrite, so if InvoicingStatementFormatted.pdf
                            // already exists the copy fails, the error is swallowed and the older
                            // file stays.
                            File.Copy(factoringStatementRemoveExtFinal, desk_top_package_folder + "/InvoicingStatementFormatted.pdf");
                        }
                        catch { }
                    }

                }


            }

            if (File.Exists(packageWorker.factoringStatementSource) && !processThese.isDirectBilling)
            {
                // This copy runs for factoring only. It has no try block and does not overwrite,
                // so an existing Factoring_Statement.pdf makes it throw out of the method before
                // the summary and SQL are built.
                File.Copy(packageWorker.factoringStatementSource, desk_top_package_folder + "/Factoring_Statement.pdf");
            }

            string updateQuerySQL = "";
            string sourceInvoiceFile = desk_top_package_folder + "/" + (processThese.isDirectBilling ? "Direct_Billed" : "Factored") + "_Invoice_Summary.txt";
            string sField = "Inv. Number|Inv. Date|Inv. Broker|Inv. Load Number|Inv. Amount";
            try
            {
                // AppendText adds to an existing summary file, so a re-run writes a second block
                // after the first.
                using (StreamWriter sw = File.AppendText(sourceInvoiceFile))
                {
                    sw.WriteLine(" " + (processThese.isDirectBilling ? "DIRECT BILLED" : "FACTORED") + " INVOICE SUMMARY");
                    sw.WriteLine(sField);
                    foreach (invoices all_invoice in all_invoices)
                    {
                        // One pipe-separated line per invoice, in the same order as the header; an
                        // amount of 1234.5 is written as "1,234.50".
                        sField = $"{all_invoice.LoadInvoiceNumber}|{all_invoice.LoadInvoiceDate:MM/dd/yyyy}|{all_invoice.LoadBroker}|{all_invoice.LoadNumber}|{all_invoice.LoadInvoiceAmount:#,##0.00}";
                        sw.WriteLine(sField);

                        if (processThese.isDirectBilling)
                        {
                            // Direct billing sets the billing date, statement file name and
                            // amount, and clears every factoring column for the row.
                            updateQuerySQL = updateQuerySQL + "UPDATE tblLoads1 SET DirectBillingDate = '" + docTodayString + "', DirectBillingStatementAddress = '" + factoringStatementSourceFilename + "', DirectBillingAmount = LoadInvoiceAmount, LoadFactoringCompany = NULL, LoadFactoringStatementAddress = NULL, LoadFactoredAmount = 0, LoadFactoredDate = NULL WHERE LoadInvoiceNumber = '" + all_invoice.LoadInvoiceNumber + "' AND LoadThisCo = '" + all_invoice.LoadThisCo + "';";
                        }
                        else
                        {
                            // Factoring records the date, the factor name with single quotes
                            // doubled, the statement file name and the invoice amount as factored
                            // amount. Each row is matched on invoice number and LoadThisCo, and
                            // the statements are joined by ";" into one string.
                            updateQuerySQL = updateQuerySQL + "UPDATE tblLoads1 SET LoadFactoredDate = '" + docTodayString + "', LoadFactoringCompany = '" + fName.Replace("'","''") + "', LoadFactoringStatementAddress = '" + factoringStatementSourceFilename + "', LoadFactoredAmount = LoadInvoiceAmount WHERE LoadInvoiceNumber = '" + all_invoice.LoadInvoiceNumber + "' AND LoadThisCo = '" + all_invoice.LoadThisCo + "';";
                        }
                    }
                    //END LOOP FOR LOADS

                    sw.WriteLine("------------------------------------------------------");
                    sw.WriteLine($"Sum Total Invoice(s):  {sum:$ #,##0.00}");
                    sw.WriteLine($"Count Total Invoice(s):     {all_invoices_count}");
                }
                //END WRITING INVOICE SUMMARY
            }
            catch { }
            // All updates go in as one list entry. If writing the summary failed, the entry holds
            // only the statements built before the failure, possibly none.
            returnThese.update_SQL_list.Add(updateQuerySQL);
            //COMBINE PDF FOR THE INDIVIDUAL PACKAGES

            //SPLIT FILES by the email size limit
            double forEmailMaxSizeMB = returnThese.max_file_size_for_email_MB;
            long currentFileSize = 0L;
            // The cast truncates before multiplying: 9.9 MB becomes 9 × 1024 × 1024 = 9437184
            // bytes.
            long max_size = (long)forEmailMaxSizeMB * 1024 * 1024;
            List<string> tempList = new List<string>() { };
            List<string> unsendables = new List<string>() { };
            List<string> unsendableFiles = new List<string>() { };
            List<List<string>> forSplit = new List<List<string>>() { };
            int currentCounter = 0;

            List<string> documentsForZip = filesForFTPFactoringCompany(desk_top_package_folder);
            returnThese.documentsForUpload = documentsForZip;
            packageWorker.invoiceCombineErrors = "";
            // Files are grouped in list order. A file that keeps the running total under max_size
            // joins the current group; otherwise the current group is closed and the file starts a
            // new one. Groups are stored only when closed or at the last file. Example with a 10
            // MB limit and files of 4, 4 and 4 MB: the first two form one group and the third, not
            // fitting, is stored as its own group.
            foreach (var file in documentsForZip)
            {
                if (currentFileSize > max_size)
                {
                    currentFileSize = 0;
                }

                currentCounter++;
                var fileInfo1 = new FileInfo(file);
                long curFileSize = fileInfo1.Length;
                long nextFileSize = documentsForZip.IndexOf(file) < documentsForZip.Count - 1 ? new FileInfo(documentsForZip[documentsForZip.IndexOf(file) + 1]).Length : 0L;

                // A file at or above the limit is recorded as unsendable and copied aside later,
                // but it still passes through the grouping below.
                if (curFileSize >= max_size)
                {
                    string documentType = fileInfo1.Name.Replace(fileInfo1.Extension, "");
                    // The label is the last two space-separated words of the file name, so "Load
                    // 77 Rate Confirmation" gives "Rate Confirmation". A one-word name throws on
                    // index -1, and the full name is kept.
                    string[] docSplit = documentType.Split(' ');
                    if (docSplit.Length > 0)
                    {
                        try
                        {
                            documentType = docSplit[docSplit.Length - 2] + " " + docSplit[docSplit.Length - 1];
                        }
                        catch { }
                    }
                    // Integer division truncates to whole MB before rounding: 16,000,000 bytes is
                    // about 15.26 MB but prints as 15.
                    unsendables.Add($"File Size: {Math.Round(Double.Parse((curFileSize / 1024 / 1024).ToString()), 2)} MB -  {documentType}");
                    unsendableFiles.Add(file);
                }

                if (currentFileSize + curFileSize < max_size && currentCounter < documentsForZip.Count)
                {
                    tempList.Add(file);
                    currentFileSize += curFileSize;
                }
                else if (currentCounter < documentsForZip.Count)
                {
                    if (tempList.Count > 0)
                    {
                        forSplit.Add(tempList);
                    }
                    currentFileSize = curFileSize;
                    tempList = new List<string>() { file };
                }
                else if (currentFileSize != curFileSize && currentFileSize + curFileSize < max_size)
                {
                    tempList.Add(file);
                    forSplit.Add(tempList);
                    currentFileSize += curFileSize;
                }
                else
                {
                    if (tempList.Count > 0)
                    {
                        forSplit.Add(tempList);
                    }
                    tempList = new List<string>() { file };
                    forSplit.Add(tempList);
                    currentFileSize += curFileSize;
                }
            }

            if (unsendables.Count > 0)
            {
                // Oversized files are copied into one folder without overwriting; a name that
                // already exists there is skipped through the swallowed exception.
                string unsendablesFolder = desk_top_package_folder + "/Files_Potentially_Too_Large_For_Emailing";
                if (Directory.Exists(unsendablesFolder) == false)
                {
                    Directory.CreateDirectory(unsendablesFolder);
                }

                foreach (var unsendableFile in unsendableFiles)
                {
                    try
                    {
                        File.Copy(unsendableFile, unsendablesFolder + "/" + new FileInfo(unsendableFile).Name, false);
                    }
                    catch { }
                }
            }

            if (forSplit.Count > 0)
            {
                int filesCreated = 0;
                int forSplitCountSize = forSplit.Count;
                foreach (var forzipFiles in forSplit)
                {
                    filesCreated++;
                    // Folders are numbered per group; the second of three groups gets
                    // For_Email_Number_2_of_3 and Combined_For_Email_Number_2_of_3.
                    var forZipFolder = desk_top_package_folder + $@"/For_Email_Number_{filesCreated}_of_{forSplitCountSize}";
                    var forCombineFolder = desk_top_package_folder + $@"/Combined_For_Email_Number_{filesCreated}_of_{forSplitCountSize}";
                    if (Directory.Exists(forZipFolder) == false)
                    {
                        Directory.CreateDirectory(forZipFolder);
                    }
                    if (Directory.Exists(forCombineFolder) == false)
                    {
                        Directory.CreateDirectory(forCombineFolder);
                    }

                    if (filesCreated == 1)
                    {
                        // Only the first group's combined folder gets the spreadsheets;
                        // Contains(".xls") matches .xls and .xlsx paths alike.
                        var nonPDFs = documentsForZip.Where(a => a.Contains(".xls")).Select(a => a).ToList();
                        foreach (string nonPDF in nonPDFs)
                        {
                            try
                            {
                                File.Copy(nonPDF, forCombineFolder + "/" + new FileInfo(nonPDF).Name, false);
                            }
                            catch { }
                        }
                    }

                    foreach (var forzipFile in forzipFiles)
                    {
                        try
                        {
                            // Copies do not overwrite, so files already present from an earlier
                            // run stay as they were.
                            File.Copy(forzipFile, forZipFolder + "/" + new FileInfo(forzipFile).Name, false);
                        }
                        catch { }
                    }

                    // The group's own file list, not the copies, is passed for combining into
                    // Invoice_Attachment_k.pdf in the combined folder.
                    packageWorker.combinePdfFiles(forCombineFolder + $"/Invoice_Attachment_{filesCreated}.pdf", forzipFiles);
                }
            }

            return returnThese;


        }

        public static List<string> filesForFTPFactoringCompany(string baseFactoringPackageFolder)
        {

            // PDFs come first and spreadsheets after, and the email grouping keeps this order. The
            // FTP_Files subfolder must exist, or GetFiles throws.
            var filesForUpload = Directory.GetFiles(baseFactoringPackageFolder + @"/FTP_Files", "*.pdf*").ToList();
            filesForUpload.AddRange(Directory.GetFiles(baseFactoringPackageFolder + @"/FTP_Files", "*.xls*").ToArray());

            // When FTP_Files holds no spreadsheet, those at the top level of the package folder
            // are added instead; subfolders are not searched.
            if (filesForUpload.Where(a => a.Contains(".xls")).Count() < 1)
            {
                filesForUpload.AddRange(Directory.GetFiles(baseFactoringPackageFolder, "*.xls*").ToArray());
            }

            return filesForUpload;

        }

        #endregion




        #region OLD INVOICING NUMBER-RELYING ON DOC-COUNT=
        public static long next_invoice_number_calculate()
        {

            long invoice_number_calc = 0;

            // Backslashes and single quotes are doubled so the carrier value sits inside the
            // quoted SQL literal.
            string carrierMC = ("" + Helper.carrier.Item1).Replace("\\", "\\\\").Replace("'", "''");

            // Only documents titled Invoice in department "1001" for this carrier with a non-empty
            // OtherIDNumber are read; InvoiceNumber is that text converted to an unsigned number
            // for sorting.
            DataTable docCountDataTable = ELNEBEX.DataAccess.getData.get_dt("SELECT Doc_ID,Doc_Name,Doc_Date,LoadNumber,CONVERT(OtherIDNumber, UNSIGNED) AS InvoiceNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,dateSubmitted,System_Time FROM tblTestDocs WHERE Doc_MC = '" + carrierMC + "' AND Doc_Dept = '1001' AND OtherIDNumber IS NOT NULL AND OtherIDNumber <> '' AND Doc_Title = 'Invoice' ORDER BY CONVERT(OtherIDNumber, UNSIGNED) DESC");

            List<(long Doc_ID, long InvoiceNumber)> tupleList = new List<(long Doc_ID, long InvoiceNumber)>();

            // For each OtherIDNumber length from 4 to 14 characters, the row with the highest
            // numeric InvoiceNumber is kept; numbers of other lengths are ignored.
            for (int lengthIterate = 4; lengthIterate < 15; lengthIterate++)
            {

                DataTable maxInvoiceDT = new DataView(docCountDataTable, $"LEN(OtherIDNumber) = {lengthIterate}", "InvoiceNumber DESC", DataViewRowState.CurrentRows).ToTable();

                if (maxInvoiceDT != null)
                {
                    if (maxInvoiceDT.Rows.Count > 0)
                    {
                        tupleList.Add(
                            (
                                long.Parse(
                                    maxInvoiceDT.Rows[0]["Doc_ID"].ToString()
                                    ),
                                long.Parse(
                                    maxInvoiceDT.Rows[0]["InvoiceNumber"].ToString()
                                    )
                            )
                        );
                    }

                }
            }

            // Among those per-length maxima, the one whose document has the highest Doc_ID wins,
            // not the largest number. Example: length 4 top 1050 with Doc_ID 300 and length 6 top
            // 200010 with Doc_ID 250 give 1050, so the result is 1051.
            var valueDesc = tupleList.OrderByDescending(a => a.Doc_ID).FirstOrDefault();


            // No candidate, or a winner below 1001, starts numbering at 1001.
            if (tupleList.Count < 1 || valueDesc.Item2 < 1001)
            {
                invoice_number_calc = 1001;
            }
            else
            {
                invoice_number_calc = valueDesc.Item2 + 1;
            }


            // The length of the returned number is stored in InvoiceNumberLength as a side effect,
            // so 1051 stores 4.
            InvoiceNumberLength = invoice_number_calc.ToString().Trim().Length;

            return invoice_number_calc;
        }
        #endregion


    }

}
