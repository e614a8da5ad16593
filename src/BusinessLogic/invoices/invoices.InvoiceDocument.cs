/*
 * Builds a Letter-size PDF invoice for one load from an invoice, its carrier and a factoring
 * company, writes it to disk and returns the file path. A six-column main table is filled by a
 * sixteen-step loop, and a switch picks each row's layout. The last step adds the shipment strip
 * and the line items, then adds the table to the document flow. It then draws a notice box and a
 * totals box at fixed page coordinates through the writer's direct content, followed by the bottom
 * caption. The static PaymentInstructions settings and the invoice's factoring flags decide what
 * the notice box shows.
 */
using Dapper;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SqlCommand = MySql.Data.MySqlClient.MySqlCommand;
using SqlConnection = MySql.Data.MySqlClient.MySqlConnection;
using SqlDataAdapter = MySql.Data.MySqlClient.MySqlDataAdapter;
using SqlParameter = MySql.Data.MySqlClient.MySqlParameter;
using Path = System.IO.Path;
using File = System.IO.File;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace ELNEBEX.BusinessLogic.invoices
{                                                                  
    public partial class invoices
    {
        /// <summary>
        /// Returns the path of the written PDF. doc_Destination is read only when the invoice has
        /// no stored path. Otherwise the stored path is reused and the file there is replaced,
        /// because the stream below opens with FileMode.Create.
        /// </summary>
        public static string createInvoiceDocument(invoices thisInvoice, company thisCarrier, factoringCompany thisFactoringCompany, string doc_Destination)
        {
            // These locals refer to the same objects the caller passed. Assigning
            // full_invoice_path below therefore changes the caller's invoice too, and a later call
            // for that invoice writes to the same file.
            invoices Invoice = thisInvoice;
            company Carrier = thisCarrier;
            factoringCompany FactoringCompany = thisFactoringCompany;

            // A stored path wins, so regenerating an invoice overwrites its earlier PDF instead of
            // creating a second file.
            string thisInvoiceFileDocument = Invoice.full_invoice_path;
            if (String.IsNullOrWhiteSpace(thisInvoiceFileDocument))
            {
                // doc_Destination is joined directly with "/1001/<ticks>-<invoice
                // number>-Invoice.pdf". For example, ticks 638000000000000000 and invoice 5123
                // give .../1001/638000000000000000-5123-Invoice.pdf. The ticks keep separate runs
                // for the same invoice number from sharing a name.
                thisInvoiceFileDocument = doc_Destination + string.Format(@"/1001/{0}-{1}-Invoice.pdf", DateTime.Now.Ticks, Invoice.LoadInvoiceNumber);
                // Storing the generated path on the invoice is what makes later calls reuse it
                // instead of building a new tick-based name.
                Invoice.full_invoice_path = thisInvoiceFileDocument;
            }

            //check that dir exists
            if (!System.IO.Directory.Exists(new System.IO.FileInfo(thisInvoiceFileDocument).DirectoryName))
                System.IO.Directory.CreateDirectory(new System.IO.FileInfo(thisInvoiceFileDocument).DirectoryName);

            // Letter is 612 by 792 points, and the margins are 40 left, 40 right, 60 top and 35
            // bottom, so flowed content starts 60 points below the top edge. The tables drawn
            // later at absolute positions ignore these margins and use page coordinates measured
            // from the bottom-left corner.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.LETTER, 40, 40, 60, 35);
            // FileMode.Create truncates any existing file at the path. The stream is opened before
            // the try so that the finally block can always dispose it, even if the writer or the
            // layout throws.
            System.IO.FileStream fileStream = new System.IO.FileStream(thisInvoiceFileDocument, System.IO.FileMode.Create);
            try
            {
            // The writer must be bound to the document and stream before Open is called. Its
            // DirectContent is the layer used later to draw tables at absolute positions.
            iTextSharp.text.pdf.PdfWriter instance = PdfWriter.GetInstance(doc, fileStream);

            // open the document for writing
            doc.Open();

            // Create main table
            iTextSharp.text.pdf.PdfPTable _table = new iTextSharp.text.pdf.PdfPTable(6);
            // The relative widths sum to 27. With the locked 535-point total, a weight-5 column is
            // 535×5/27 ≈ 99.1 points and a weight-4 column ≈ 79.3 points. Every row below must
            // span exactly six columns for the grid to stay aligned.
            _table.TotalWidth = 535;

            // lock the table's width
            _table.LockedWidth = true;

            //set relative column widths
            float[] widths = new float[] { 5f, 4f, 5f, 5f, 4f, 4f };
            _table.SetWidths(widths);
            _table.HorizontalAlignment = 0;

            // leave a gap before and after the table
            _table.SpacingBefore = 5f;
            _table.SpacingAfter = 5f;
            PdfPCell cell;

            // This first cell is only a holder, because each loop pass replaces it before anything
            // reaches the table.
            cell = new PdfPCell(new iTextSharp.text.Phrase(""));
            cell.Colspan = 0;
            cell.Border = 0;
            cell.HorizontalAlignment = 1;

            // The date prints as an abbreviated month name, the day without a leading zero and a
            // four-digit year. A re-invoice uses its own date only when that date is later than
            // the cutoff in the condition, which keeps an unset default date off the page.
            string _Date = "Date: " + System.DateTime.Now.ToString("MMM d, yyyy");
            if (Invoice.re_Invoice && Invoice.re_Invoice_Date > new System.DateTime(2010, 1, 1))
            {
                _Date = "Date: " + Invoice.re_Invoice_Date.ToString("MMM d, yyyy");
            }
            string _CompanyName = Carrier.CoName;
            // Each " #" becomes ", SUITE ", so a value ending in " #4" ends in ", SUITE 4". The
            // second Replace runs once and halves each pair of spaces, so three spaces become two,
            // not one.
            string _CompanyAddress = Carrier.CoAddress.Replace(" #", ", SUITE ").Replace("  ", " ");
            string _CompanyCityState = Carrier.CoCity + ", " + Carrier.CoState + " " + Carrier.CoZip;
            string _CompanyTel = "TEL#  " + Carrier.CoTelephone;
            string _CompanyFax = "FAX#  ";
            string _CompanyEmail = "Email: " + Carrier.CoEmail;
            // The "Revised " prefix is added only when both the re-invoice flag and the revised
            // flag are set. Header case 5 strips it from this text again and prints it in its own
            // right-aligned cell.
            string _InvoiceNumber = (Invoice.re_Invoice && Invoice.re_Invoice_As_Revised ? "Revised " : "") + "Inv# " + Invoice.LoadInvoiceNumber;
            string _LeftFill = " ";
            string _Bill = "BILL TO:";
            string _ShipmentDate = Invoice.LoadDate.ToString("MM/dd/yyyy");
            string _LoadTruck = Invoice.LoadTruck;
            string _LoadTrailer = Invoice.LoadTrailer;
            string _LoadPO = "";
            string _Terms = "Net 15 Days";
            // The "$ #,##0.00" pattern, used for every amount here, turns 1234.5 into "$
            // 1,234.50". A negative value gains a leading minus, as "-$ 1,234.50".
            string _Line_Haul = Invoice.LoadAmount.ToString("$ #,##0.00");
            string _LoadNumber = Invoice.LoadNumber;
            string _FNumber = thisFactoringCompany.FNumber;

            // Absent charges keep a single space rather than an empty string, so their line-item
            // rows print blank.
            string _Lumper_Title = " ";
            string _Lumper = " ";
            // Any exception inside is swallowed, and the two fields keep whatever was assigned
            // before it. A zero or negative lumper leaves the row blank.
            try
            {
                if (Invoice.LoadLumper > 0)
                {
                    _Lumper = Invoice.LoadLumper.ToString("$ #,##0.00");
                    _Lumper_Title = "LUMPER";
                    if (Invoice.LoadBrokerPaidLumper > 0)
                    {
                        // When the broker paid part of the lumper, the amount column shows only
                        // the remainder and the title spells out both figures. A lumper of 300
                        // with 100 broker-paid shows "$ 200.00" under "LUMPER:  $ 300.00 Less
                        // Broker payment of $ 100.00".
                        _Lumper = (Invoice.LoadLumper - Invoice.LoadBrokerPaidLumper).ToString("$ #,##0.00");
                        _Lumper_Title = String.Format("LUMPER:  {0:$ #,##0.00} Less Broker payment of {1:$ #,##0.00}", Invoice.LoadLumper, Invoice.LoadBrokerPaidLumper);
                    }
                }
            }
            catch { }

            string _Detention_Title = " ";
            string _Detention = " ";
            // Detention and TONU appear only for amounts above zero. Zero or negative values leave
            // their rows blank.
            try { if (Invoice.LoadDetention > 0) { _Detention = Invoice.LoadDetention.ToString("$ #,##0.00"); _Detention_Title = "DETENTION"; } }
            catch { }
            string _TONU_Title = " ";
            string _TONU = " ";
            try { if (Invoice.LoadTONU > 0) { _TONU = Invoice.LoadTONU.ToString("$ #,##0.00"); _TONU_Title = "T.O.N.U."; } }
            catch { }

            string _Other_Title_1 = " ";
            string _Other_1 = " ";
            try
            {
                // Unlike the other charges, this one prints for any nonzero amount, including
                // negatives, which the line-item cell shows in parentheses. A null title throws
                // after the amount is already set, so the amount then prints under a blank title.
                if (Invoice.LoadOther1 != 0)
                {
                    _Other_1 = Invoice.LoadOther1.ToString("$ #,##0.00");
                    _Other_Title_1 = Invoice.LoadOtherTitle1.ToUpper();
                }
            }
            catch { }

            // The broker name becomes the bill-to heading, index 11 of the header values.
            var _BillTo = Invoice.LoadBroker;
            // Each address string is split on commas, and a part is used only when there are
            // exactly four parts. For bill-to, part 0 is the street and parts 1 and 2 form the
            // city line. Any other count leaves the field empty, as does a null address.
            var _BillToAddress = (Invoice.LoadBrokerInvoiceAddress ?? "").Split(',').ToList<string>();
            // Origin and final delivery are split the same way, but without a null fallback, so a
            // null stop value throws out of the method. Only their second and third parts, the
            // city line, are used below.
            var _Origin = Invoice.Stop1.Split(',').ToList<string>();
            var _Destination = Invoice.LoadLastDelivery.Split(',').ToList<string>();

            string _BillToTitle = _BillTo;
            string _Company = "";
            string _Address = _BillToAddress.Count == 4 ? _BillToAddress[0].Trim() : "";
            string _CityStateZip = _BillToAddress.Count == 4 ? _BillToAddress[1].Trim() + ", " + _BillToAddress[2].Trim() : "";
            string _Origin_CityStateZip = _Origin.Count == 4 ? _Origin[1].Trim() + ", " + _Origin[2].Trim() : "";
            string _Destination_CityStateZip = _Destination.Count == 4 ? _Destination[1].Trim() + ", " + _Destination[2].Trim() : "";

            // Each pattern keeps at most four words before a comma, a space and two capital
            // letters, and it drops whatever follows. A city line such as "Salt Lake City, UT"
            // plus a ZIP yields "Salt Lake City, UT". A city of five or more words keeps only its
            // last four. When either side is empty, that side of "  TO  " prints blank.
            string _RouteCityState = Regex.Match(_Origin_CityStateZip, @"\w+?\s?\w+?\s?\w+?\s?\w+\,\s[A-Z]{2}").Value.Trim() + "  TO  " +
                Regex.Match(_Destination_CityStateZip, @"\w+?\s?\w+?\s?\w+?\s?\w+\,\s[A-Z]{2}").Value.Trim();
            string _NoticeOfAssignment = "";

            // Indexes 0 to 14 match the loop counter. 0 is the carrier name, 1 the word INVOICE, 5
            // the invoice number, 10 "BILL TO:", 11 the broker, 13 the street and 14 the city
            // line. Case 4 reads _Date directly, and case 15 does not read index 15.
            string[] columnValues = { _CompanyName, "INVOICE", _CompanyAddress, _CompanyCityState, _Date, _InvoiceNumber, _CompanyTel, _CompanyFax, _CompanyEmail,
                        _LeftFill, _Bill, _BillToTitle, _Company, _Address, _CityStateZip, _NoticeOfAssignment };
            // The six titles and the six values are matched by position, and each set fills
            // exactly one full row of the six-column table.
            string[] colmunTitles = { "SHIPMENT DATE", "LOAD NUMBER", "TRUCK#", "TRAILER#", "P O NUMBER", "TERMS" };
            string[] columnInfo = { _ShipmentDate, _LoadNumber, _LoadTruck, _LoadTrailer, _LoadPO, _Terms };

            string _FCompanyAddress1 = FactoringCompany.FAddress;
            string _FCompanyCityState = FactoringCompany.FCity + ", " + FactoringCompany.FState + " " + FactoringCompany.FZip;

            string FMeName;
            string FMeAddress1;
            string FMeCityState;
            string FMeTel;
            string FMeEmail;
            // Each factoring field falls back to a blank or empty string if reading it throws.
            try { FMeName = FactoringCompany.FName; } catch { FMeName = " "; }
            try { FMeAddress1 = _FCompanyAddress1; } catch { FMeAddress1 = ""; }
            try { FMeCityState = _FCompanyCityState.Trim(); } catch { FMeCityState = ""; }
            try { FMeTel = "Tel: " + FactoringCompany.FTelephone; } catch { FMeTel = ""; }
            try { FMeEmail = "Email: " + FactoringCompany.FEmail; } catch { FMeEmail = ""; }

            string _SealFile;
            if (File.Exists($@"Stamp_{_FNumber}.jpg"))
                _SealFile = $@"Stamp_{_FNumber}.jpg";
            else if (File.Exists($@"Stamp_{_FNumber}.png"))
                _SealFile = $@"Stamp_{_FNumber}.png";

            // One exact factoring-company name is replaced by a different display name before it
            // reaches the notice lines. Any other spelling passes through unchanged.
            if (FMeName == "ALPHA SAMPLE FUNDING CORP")
                FMeName = "BETA EXAMPLE FINANCE GROUP";

            // Rows come from column spans. For i=0 the cell spans 4, and i=1 spans 2 with rowspan
            // 2, so the 4-span cell at i=2 completes the second row beside it. i=3 with i=4 (4+2)
            // and the two cells of i=5 (4+2) complete the next two rows. i=6 to 14 each fill a
            // full row.
            for (int i = 0; i < 16; i++)
            {
                //is row from the loaded invoice array
                cell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 18, Font.BOLD, iTextSharp.text.BaseColor.DARK_GRAY)));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                cell.Colspan = 6;
                cell.HorizontalAlignment = 0;

                switch (i)
                {
                    case 0:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 4;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    // The word INVOICE spans two rows, so the carrier's street line in case 2 sits
                    // beside it rather than below it.
                    case 1:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 18, Font.BOLD, iTextSharp.text.BaseColor.DARK_GRAY)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 2;
                        cell.Rowspan = 2;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    case 2:
                    case 3:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 4;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    // The date takes the right two columns beside the carrier's city line.
                    case 4:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Date, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, Font.BOLD, iTextSharp.text.BaseColor.DARK_GRAY)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 2;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    case 5:

                        #region Revised
                        // This uses the same two flags as _InvoiceNumber. Right-aligning the word
                        // in the 4-span cell puts it next to the number in the 2-span cell, and
                        // the Replace below keeps it from printing twice.
                        string _as_Revised = " ";
                        if (Invoice.re_Invoice_As_Revised && Invoice.re_Invoice)
                            _as_Revised = "Revised ";

                        cell = new PdfPCell(new iTextSharp.text.Phrase(_as_Revised, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 18, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 4;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        _table.AddCell(cell);

                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i].Replace("Revised ", ""), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 18, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 2;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        #endregion
                        break;

                    // Telephone, fax, email, the filler row and the bill-to company, street and
                    // city lines each take a full row in 10-point type. Index 12 is always empty,
                    // so it prints as a blank line.
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 12:
                    case 13:
                    case 14:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.DARK_GRAY)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 6;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    // The "BILL TO:" label and the broker name use the larger 18-point type.
                    case 10:
                    case 11:
                        cell = new PdfPCell(new iTextSharp.text.Phrase(columnValues[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 18, Font.BOLD, iTextSharp.text.BaseColor.DARK_GRAY)));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.Colspan = 6;
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        break;

                    // Case 15 runs once, last, and lays out everything below the header: spacer
                    // rows, the shipment strip, the line items and then the two fixed-position
                    // boxes.
                    case 15:

                        //empty header rows
                        for (int rowno = 1; rowno <= 2; rowno++)
                            _table.AddCell(cell);

                        // Titles sit on gray (221) with 2-point black borders. The value row below
                        // uses the same borders on white, so the pair reads as one boxed strip.
                        for (int cellno = 0; cellno <= colmunTitles.Length - 1; cellno++)
                        {
                            PdfPCell tableCell;
                            tableCell = new PdfPCell(new iTextSharp.text.Phrase(colmunTitles[cellno], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                            tableCell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                            tableCell.BorderColor = new iTextSharp.text.BaseColor(0, 0, 0);
                            tableCell.BorderWidth = 2f;

                            tableCell.HorizontalAlignment = 1;
                            _table.AddCell(tableCell);
                        }

                        for (int cellno = 0; cellno <= colmunTitles.Length - 1; cellno++)
                        {
                            PdfPCell tableCell;
                            tableCell = new PdfPCell(new iTextSharp.text.Phrase(columnInfo[cellno], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                            tableCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                            tableCell.BorderColor = new iTextSharp.text.BaseColor(0, 0, 0);
                            tableCell.BorderWidth = 2f;
                            tableCell.HorizontalAlignment = 1;
                            _table.AddCell(tableCell);
                        }

                        // This is a borderless full-width spacer row that separates the shipment
                        // strip from the line items.
                        PdfPCell empty = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        empty.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        empty.Border = 0;
                        empty.BorderColorLeft = new iTextSharp.text.BaseColor(0, 0, 0);
                        empty.HorizontalAlignment = 2;
                        empty.Colspan = 6;
                        _table.AddCell(empty);

                        // The line-item columns are 1 + 3 + 1 + 1 = 6: quantity, description, unit
                        // price and total. Every line item below follows this split and leaves
                        // quantity and unit price empty.
                        cell = new PdfPCell(new iTextSharp.text.Phrase("QUANTITY", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("DESCRIPTION", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("UNIT PRICE", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("TOTAL", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);

                        #region  Invoice Line Items
                        //MAIN ROW LINE HAUL
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        // The main row's description is the origin-to-destination route, and its
                        // total cell holds the load amount.
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_RouteCityState, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 0;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        // Amounts are right-aligned with a 10-point right indent, so all totals
                        // line up in the TOTAL column.
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Line_Haul, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);

                        //LUMPER
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        // Charge titles are centred in the description span, unlike the
                        // left-aligned route above them.
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Lumper_Title.Length > 0 ? _Lumper_Title : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Lumper.Length > 0 ? _Lumper : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);

                        //DETENTION
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Detention_Title.Length > 0 ? _Detention_Title : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Detention.Length > 0 ? _Detention : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);

                        //BLANK ROW
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);

                        //TONUs
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_TONU_Title.Length > 0 ? _TONU_Title : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_TONU.Length > 0 ? _TONU : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);

                        //OTHERS 1
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Other_Title_1.Length > 0 ? _Other_Title_1 : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 3;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 1;
                        _table.AddCell(cell);
                        // A negative other-charge is shown in parentheses. For example, -1234.5
                        // formats as "-$ 1,234.50", loses "-$ " and becomes "$ (1,234.50)".
                        cell = new PdfPCell(new iTextSharp.text.Phrase(_Other_1.Length > 0 ? _Other_1.Contains("-") ? "$ (" + _Other_1.Replace("-$ ", "") + ")" : _Other_1 : " ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                        cell.HorizontalAlignment = 2;
                        cell.RightIndent = 10f;
                        _table.AddCell(cell);
                        #endregion

                        // Adding the table places it in the margin-bound flow. The boxes below are
                        // drawn at fixed page coordinates instead, so their position does not
                        // depend on how tall this table grows.
                        doc.Add(_table);

                        #region Notice
                        // This one-column table holds the notice. Its width is locked at 440
                        // points so it can be laid out and drawn without the document flow.
                        _table = new PdfPTable(1);
                        // actual width of table in points
                        _table.TotalWidth = 440f;
                        // lock the table's width
                        _table.LockedWidth = true;
                        _table.HorizontalAlignment = 1;
                        _table.SpacingBefore = 25f;
                        _table.SpacingAfter = 10f;

                        // This value is compared below with the exact, case-sensitive text "Yes".
                        // Any other value, including null, lets the notice print.
                        string _Do_Not_Factor = Invoice.doNotFactor;
                        // The embedded newlines make this one cell show a blank line and then two
                        // text lines. It prints only for factoring number "1002".
                        string AddRemit = "\nCLAIMS OR OFFSETS SHOULD BE\nDIRECTED TO 800-555-0199";
                        // The order here sets the box's lines from top to bottom. The " " entry
                        // stays as a visible spacer, because only null or empty lines are skipped.
                        string[] Lines = { "NOTICE OF ASSIGNMENT", "THIS INVOICE HAS BEEN ASSIGNED TO,", "AND MUST BE PAID DIRECTLY TO:", " ", FMeName, FMeAddress1, FMeCityState, FMeTel, FMeEmail, AddRemit };

                        // Payment instructions count only when the static flag is on and all four
                        // bank fields are non-blank. If any one field is blank, the box falls back
                        // to the assignment notice.
                        bool UpdatedPaymentInstructionsActive = PaymentInstructions.EnterPaymentInstructions &&
                            !string.IsNullOrWhiteSpace(PaymentInstructions.BankName) &&
                            !string.IsNullOrWhiteSpace(PaymentInstructions.AccountName) &&
                            !string.IsNullOrWhiteSpace(PaymentInstructions.RoutingNumber) &&
                            !string.IsNullOrWhiteSpace(PaymentInstructions.AccountNumber);
                        // When active, the bank lines replace the notice text entirely. As the
                        // checks below show, they print even for invoices marked not to be
                        // factored.
                        if (UpdatedPaymentInstructionsActive)
                        {
                            Lines = new[]
                            {
                            "MAKE REMITTANCES PAYABLE TO:",
                            "Bank Name: " + PaymentInstructions.BankName,
                            "Account Name: " + PaymentInstructions.AccountName,
                            "Routing Number: " + PaymentInstructions.RoutingNumber,
                            "Account Number: " + PaymentInstructions.AccountNumber
                        };
                        }


                        // Factoring number "0001" always counts as do-not-factor.
                        if (_FNumber == "0001")
                            _Do_Not_Factor = "Yes";

                        for (int rowno = 0; rowno < Lines.Length; rowno++)
                        {
                            // With do-not-factor set and no payment instructions, each line
                            // becomes a blank white cell, and the table is then not drawn at all.
                            if (_Do_Not_Factor != "Yes" || UpdatedPaymentInstructionsActive)
                            {
                                var cellText = Lines[rowno];
                                // Lines holds FMeEmail itself, so this comparison removes the
                                // email line from the assignment notice. It would also remove any
                                // other line that equals that text.
                                if (FMeEmail == cellText)
                                    cellText = string.Empty;

                                // The claims line prints only for factoring number "1002", and for
                                // that number the telephone line is dropped instead.
                                if (_FNumber != "1002" && cellText == AddRemit)
                                    cellText = string.Empty;

                                if (_FNumber == "1002" && cellText == FMeTel)
                                    cellText = string.Empty;

                                // Empty results, including a null factoring address, add no cell,
                                // so the box shrinks instead of showing gaps.
                                if (!string.IsNullOrEmpty(cellText))
                                {
                                    // Payment instructions print in black and the assignment
                                    // notice in red, both in 14-point bold on gray.
                                    cell = new PdfPCell(new iTextSharp.text.Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 14, iTextSharp.text.Font.BOLD, UpdatedPaymentInstructionsActive ? iTextSharp.text.BaseColor.BLACK : iTextSharp.text.BaseColor.RED)));
                                    cell.Colspan = 1;
                                    cell.Border = Rectangle.NO_BORDER;
                                    cell.BackgroundColor = new iTextSharp.text.BaseColor(221, 221, 221);
                                    cell.HorizontalAlignment = 1;
                                    _table.AddCell(cell);
                                }
                            }
                            else
                            {
                                cell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.RED)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.NO_BORDER;
                                cell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                cell.HorizontalAlignment = 1;
                                _table.AddCell(cell);
                            }
                        }

                        // This is the same condition as in the row loop, so the box is drawn only
                        // when it has content. x=87 places the 440-point box from 87 to 527, about
                        // centred on the 612-point page ((612−440)/2 = 86). y=307 is its top edge,
                        // measured from the bottom of the page.
                        if (_Do_Not_Factor != "Yes" || UpdatedPaymentInstructionsActive)
                        {
                            // write the table to an absolute position, the table ALWAYS writes itself with a topmost Y
                            _table.WriteSelectedRows(0, -1, 87, 307, instance.DirectContent);
                        }
                        #endregion

                        // The totals box has two columns of 80 points each, from the locked
                        // 160-point width. It is drawn directly rather than added to the flow.
                        _table = new PdfPTable(2);
                        // actual width of table in points
                        _table.TotalWidth = 160f;
                        // lock the table's width
                        _table.LockedWidth = true;
                        //relative col widths in proportions
                        widths = new float[] { 5f, 5f };
                        _table.SetWidths(widths);
                        _table.HorizontalAlignment = 2;
                        _table.SpacingBefore = 60f;
                        _table.SpacingAfter = 10f;
                        // The colour index advances once per cell: cell 0 gets gray 221, cell 1
                        // white 255, and so on. With two columns, the labels always land on gray
                        // and the values on white.
                        int _RowColor = 0;
                        int[] _RowColors = { 221, 255 };

                        // The ten items make five rows. Only TOTAL DUE carries a value, the
                        // invoice amount in the same money format, while each other label pairs
                        // with a blank cell.
                        foreach (string _item in new string[] { "LINE HAUL", " ", "FSC"," ", "STOP OFF", " ", "UNLOADING", " ", "TOTAL DUE", Invoice.LoadInvoiceAmount.ToString("$ #,##0.00") })
                        {
                            cell = new PdfPCell(new iTextSharp.text.Phrase(_item, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                            cell.Colspan = 1;
                            cell.Border = Rectangle.NO_BORDER;
                            cell.BackgroundColor = new iTextSharp.text.BaseColor(_RowColors[_RowColor % 2], _RowColors[_RowColor % 2], _RowColors[_RowColor % 2]);
                            cell.BackgroundColor = new iTextSharp.text.BaseColor(_RowColors[_RowColor % 2], _RowColors[_RowColor % 2], _RowColors[_RowColor % 2]);
                            cell.HorizontalAlignment = 2;
                            _table.AddCell(cell);
                            _RowColor++;
                        }
                        // The box is drawn with its left edge at x=410 and its top at y=110. The
                        // 160-point box therefore ends at 570, 42 points short of the right page
                        // edge, and its rows extend down toward the bottom margin.
                        _table.WriteSelectedRows(0, -1, 410, 110, instance.DirectContent);

                        int _ExtraRows = 0;
                        foreach (string _item in new string[] { _Lumper, _Detention })
                            if (_item.Length > 0)
                                _ExtraRows++;

                        for (int rowno = 1; rowno <= 15 - _ExtraRows; rowno++)
                            _table.AddCell(empty);

                        //spacer and notice
                        _table.AddCell(cell);
                        cell.BorderColorLeft = new iTextSharp.text.BaseColor(0, 0, 0);
                        cell.BorderWidthLeft = 3;
                        cell = new PdfPCell(new iTextSharp.text.Phrase(" ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        cell.Colspan = 6;
                        cell.Border = Rectangle.NO_BORDER;
                        _table.AddCell(cell);

                        cell.BorderColor = new iTextSharp.text.BaseColor(0, 150, 0);
                        cell = new PdfPCell(new iTextSharp.text.Phrase("UThixo ", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                        _table.AddCell(cell);
                        cell.Border = Rectangle.NO_BORDER;
                        _table.AddCell(cell);
                        cell.BorderWidthLeft = 3;
                        cell.BorderWidthRight = 3;
                        cell.BorderColor = new iTextSharp.text.BaseColor(150, 0, 0);
                        cell.BorderColorLeft = new iTextSharp.text.BaseColor(150, 0, 0);
                        _table.AddCell(cell);
                        break;

                    default:
                        _table.AddCell(" ");
                        _table.AddCell(" ");
                        _table.AddCell(" ");
                        _table.AddCell(" ");
                        _table.AddCell(" ");
                        _table.AddCell(" ");
                        break;
                }
            }

            // write the table to an absolute position, the table ALWAYS writes itself with a topmost Y
            bottomCaption().WriteSelectedRows(0, -1, 15, 15, instance.DirectContent);

            //close the document
            doc.Close();
            }
            finally
            {
                // This runs on success and on failure, releasing the file handle. On failure the
                // exception still propagates, and the file keeps only what was written before it.
                fileStream.Dispose();
            }
            // This is the same path stored on the invoice, whether it was reused or newly
            // generated.
            return thisInvoiceFileDocument;
        }
    }
}
