/*
 * Builds a Letter-size PDF invoice for one load and writes it to the file named by the invoice's
 * invoiceFullPath, copying that path into invoiceFullPath_Final. All of the work happens in the
 * constructor, which keeps no state afterwards. It first turns the invoice, carrier and
 * factoring-company objects into display strings. It then fills a six-column iTextSharp table in a
 * sixteen-step loop, whose last step adds the shipment grid and the charge lines and flows the
 * table into the document. That step also draws a notice-of-assignment box and a totals box at
 * fixed page coordinates, and a caption table is drawn at the bottom before the document is
 * closed.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.companyCarrier;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.invoices
{
    /// <summary>
    /// Exists only for its constructor: creating an instance writes the PDF as a side effect, and
    /// the object holds nothing afterwards.
    /// </summary>
    public class createInvoiceDocument
    {
        /// <summary>
        /// Carrier fields and factor.FNumberID are read outside any try block, so a null carrier or
        /// factor throws before the file is finished. Factor name, phone and email are read inside
        /// try/catch blocks and fall back to blanks.
        /// </summary>
        public createInvoiceDocument(    invoice thisInvoice, company thisCarrier, factoringCompany thisFactoringCompany)
        {
            var invoice = thisInvoice;
            var carrier = thisCarrier;
            var factor = thisFactoringCompany;

            // The output path is copied into invoiceFullPath_Final unchanged, so callers reading
            // that property get the same file that is written here.
            string invFileName = invoice.invoiceFullPath;
            invoice.invoiceFullPath_Final = invFileName;
            // create a new doc- add attributes
            var document = new Document(PageSize.LETTER, 40, 40, 60, 35);
            // FileMode.Create overwrites an existing file at this path. The writer must exist
            // before document.Open, and its DirectContent is used later to place tables at
            // absolute coordinates.
            var writer = PdfWriter.GetInstance(document, new FileStream(invFileName, FileMode.Create));

            // Content can only be added between Open and the Close at the end of the constructor.
            document.Open();

            var documentThirdWidth = (document.PageSize.Width / 3);
            var documentThirdHeight = (document.PageSize.Height / 3);

            // now add the table, that contains all the data in the various cells
            var dataTable = new PdfPTable(6);
            dataTable.TotalWidth = 535;
            dataTable.LockedWidth = true;

            //specify column widths
            float[] widths = new float[] { 5f, 4f, 5f, 5f, 4f, 4f };
            dataTable.SetWidths(widths);
            dataTable.HorizontalAlignment = 0; //leave table left aligned
            //space before/after table
            dataTable.SpacingBefore = 5f;
            dataTable.SpacingAfter = 5f;

            // create the special cell we sometimes need 
            var cell = new PdfPCell(new Phrase());
            cell.Colspan = 0;
            cell.Border = 0;

            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right

            // create variables that will be used in all the building of the pdf
            var invDate = "Date: " + DateTime.Now.ToString("MMM d, yyyy");
            // A re-invoice shows its own date only when that date is later than 1 Jan 2010. An
            // unset or earlier reInvoiceDate falls back to today's date, formatted like "Mar 5,
            // 2024".
            if (invoice.reInvoice && invoice.reInvoiceDate > new DateTime(2010, 1, 1))
            {
                invDate = "Date: " + invoice.reInvoiceDate.ToString("MMM d, yyyy");
            }
            var carrName = carrier.compThisName;
            // Rewrites a unit marker and collapses double spaces in one pass, for example "100
            // Main St #5" becomes "100 Main St, SUITE 5". Runs of three or more spaces are only
            // partly collapsed.
            var carrAdd1 = carrier.compAddress.Replace(" #", ", SUITE ").Replace("  ", " ");
            var carrAdd2 = carrier.compCityStateZip;
            var carrTel = "TEL#  "+formats.format.phoneFormat(carrier.compPhone);
            var carrFax = "FAX#  ";
            var carrEmail = "Email: " + carrier.compEmail;
            // Yields "Revised Inv# 1234" for a re-invoice with a non-blank reInvoiceAsRevised,
            // otherwise "Inv# 1234". Case 5 of the loop later splits the "Revised " prefix into
            // its own cell.
            var invNumber = (invoice.reInvoice && !String.IsNullOrWhiteSpace(invoice.reInvoiceAsRevised) ? "Revised " : "") +
                "Inv# " + invoice.invNumber;
            var tmpTitle = " ";
            var tmpBill = "BILL TO:";
            var loadDate = invoice.loadDate.ToString("MM/dd/yyyy");
            var loadTruck = invoice.loadTruck;
            var loadTrailer = invoice.loadTrailer;
            string loadpoNumber = "";
            var loadFstBill = "Net 15 Days";
            // Currency strings here use the custom format "$ #,##0.00", so 1234.5 prints as "$
            // 1,234.50".
            var loadTotal = invoice.loadAmount.ToString("$ #,##0.00");
            var loadBLnumber = invoice.lodNumber;
            // The factor's ID is used below to look for a stamp image file and to decide whether
            // the assignment notice is printed.
            var fFactorComp = factor.FNumberID;
            var lumperTitle = " ";
            var lumperAmount = " ";
            // Each optional charge keeps blank title and amount strings unless its value is
            // positive. The title is then set after the amount, so both are filled together.
            try { if (invoice.loadLumper > 0) { lumperAmount = invoice.loadLumper.ToString("$ #,##0.00"); lumperTitle = "LUMPER"; } } catch { }
            var detTitle = " ";
            var detAmount = " ";
            try { if (invoice.loadDetention > 0) { detAmount = invoice.loadDetention.ToString("$ #,##0.00"); detTitle = "DETENTION"; } } catch { }
            var tonuTitle = " ";
            var tonuAmount = " ";
            try { if (invoice.loadTONU > 0) { tonuAmount = invoice.loadTONU.ToString("$ #,##0.00"); tonuTitle = "T.O.N.U."; } } catch { }
            var otherTitle = " ";
            var otherAmount = " ";
            // Unlike the other charges, the other charge also shows when it is negative. If
            // loadOtherTitle throws on ToUpper, the amount has already been set but the title
            // stays blank.
            try { if ((invoice.loadOther > 0) || (invoice.loadOther < 0)) { otherAmount = invoice.loadOther.ToString("$ #,##0.00"); otherTitle = invoice.loadOtherTitle.ToUpper(); } }
            catch { }
            var refBroker = invoice.invBroker;
            var tmpB = "";
            var broAdd1 = invoice.brokerStreetAddress;
            var broAdd2 = invoice.brokerCityStateZip;

            var lineCD = invoice.firstStop;
            var lineFA = invoice.lastStop;
            // Each stop keeps only the leftmost match of up to four words, a comma, a space and
            // two capital letters, so "Dallas, TX 75201" to "Salt Lake City, UT 84101" becomes
            // "Dallas, TX  TO  Salt Lake City, UT". The pattern needs at least four word
            // characters before the comma. A stop with no match contributes an empty string.
            var tmpLine = (Regex.Match(lineCD, @"\w+?\s?\w+?\s?\w+?\s?\w+\,\s[A-Z]{2}").Value.Trim()) +
                "  TO  " + (Regex.Match(lineFA, @"\w+?\s?\w+?\s?\w+?\s?\w+\,\s[A-Z]{2}").Value.Trim());
            var tmpBlank = "";

            // Top of the invoice...The tmpData string array contains the invoice/company information
            var tmpData = new[]{
                    carrName,
                    "INVOICE",
                    carrAdd1,
                    carrAdd2,
                    invDate,
                    invNumber,
                    carrTel,
                    carrFax,
                    carrEmail,
                   tmpTitle,
                   tmpBill,
                   refBroker,
                   tmpB,
                   broAdd1,
                   broAdd2,
                    tmpBlank
                   };

            //The second array is the data/cell headers for truck, trailer, etc
            var tmpRowHeader = new[] { "SHIPMENT DATE", "LOAD NUMBER", "TRUCK#", "TRAILER#", "P O NUMBER", "TERMS" };
            //this array contains the data
            var tmpRowData = new[] { loadDate, loadBLnumber, loadTruck, loadTrailer, tmpBlank, loadFstBill };

            // get Factoring company
            var tmpFactorName = "";
            // The factor's street address and city line are read directly here, before the try
            // blocks below. Only the trim of the city line and the reads of name, phone and email
            // are guarded.
            var tmpFactorAddress = factor.factorStreetAddress;
            var tmpFactorCityStateZip = factor.factorCityStateZip;
            var tmpFactorPhone = "";
            var tmpFactorAddress2 = "";
            var tmpFactorEmail = "";
            var tmpFactorFax = "";
            // If a read throws, the name becomes a single space and the phone or email becomes an
            // empty string. These values feed the notice-of-assignment box built in case 15.
            try { tmpFactorName = factor.factorCompName; } catch { tmpFactorName = " "; }
            try { tmpFactorAddress = tmpFactorAddress; } catch { tmpFactorAddress = ""; }
            try { tmpFactorCityStateZip = tmpFactorCityStateZip.Trim(); } catch { tmpFactorCityStateZip = ""; }
            try { tmpFactorPhone = "Tel: " + factor.factorCompPhone; } catch { tmpFactorPhone = ""; }
            try { tmpFactorEmail = "Email: " + factor.factorCompEmail; } catch { tmpFactorEmail = ""; }

            var tmpStampImg = "";
            // Looks for "Stamp_<id>.jpg", then "Stamp_<id>.png", relative to the process's current
            // directory. The jpg wins when both exist.
            if (File.Exists("Stamp_" + fFactorComp + ".jpg")) { tmpStampImg = "Stamp_" + fFactorComp + ".jpg"; }
            else if (File.Exists("Stamp_" + fFactorComp + ".png")) { tmpStampImg = "Stamp_" + fFactorComp + ".png"; }

            // One specific factoring-company name is replaced by a different display name before
            // it is printed in the notice.
            if (tmpFactorName == "FIRST EXAMPLE FACTORS") { tmpFactorName = "SECOND EXAMPLE FUNDING"; }

            // Each index from 0 to 15 adds the cells for tmpData[cells], and every row of the
            // six-column table needs cells spanning six columns in total. Row one is the name (4)
            // plus INVOICE (2, spanning two rows). Row two is the first address line (4), with
            // INVOICE still filling the last two columns. Row three is the city line (4) plus the
            // date (2), and row four is the revision marker (4) plus the number (2).
            for (int cells = 0; cells <= 15; cells++)
            {
                //create a blank cell that can be reused
                PdfPCell cellData = new PdfPCell(
                    new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 18, Font.BOLD, BaseColor.DARK_GRAY)));
                // This blank 18pt full-width cell is rebuilt on every pass. Only case 15 adds it,
                // as two empty rows above the shipment grid.
                cellData.BackgroundColor = new BaseColor(255, 255, 255);
                cellData.BorderColor = new BaseColor(255, 255, 255);
                cellData.Colspan = 6; //not necessary, but no harm to have
                cellData.HorizontalAlignment = 0; //0=left, 1=centre, 2=right

                // Every index from 0 to 15 has its own case label. Cases 2 and 3, cases 6 to 9
                // with 12 to 14, and cases 10 and 11 share a layout.
                switch (cells)
                {
                    // The name takes the first four columns, and the INVOICE cell added next fills
                    // the remaining two.
                    case 0: //alwayss the company name, and for the first line has two rows space
                        PdfPCell celZero = new PdfPCell(
                    new Phrase(tmpData[cells], new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD, BaseColor.BLACK)));

                        celZero.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celZero.BorderColor = new BaseColor(255, 255, 255);
                        celZero.Colspan = 4; //not necessary, but no harm to have
                        celZero.HorizontalAlignment = 0;
                        dataTable.AddCell(celZero);
                        break;
                    // Rowspan 2 keeps the last two columns of the second row occupied, which is
                    // why case 2 only spans four columns.
                    case 1: // the second row is always the word -  INVOICE
                        PdfPCell celOne = new PdfPCell(
                    new Phrase(tmpData[cells], new Font(Font.FontFamily.HELVETICA, 18, Font.BOLD, BaseColor.DARK_GRAY)));

                        celOne.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celOne.BorderColor = new BaseColor(255, 255, 255);
                        celOne.Colspan = 2; //not necessary, but no harm to have
                        celOne.Rowspan = 2;
                        celOne.HorizontalAlignment = 0;
                        dataTable.AddCell(celOne);
                        break;
                    // Address and city line each span four columns. Row two finishes beside the
                    // spanning INVOICE cell, and row three finishes with the date cell from case
                    // 4.
                    case 2: //address lines and TEL lines are 10pt font size
                    case 3:
                        PdfPCell celAddress = new PdfPCell(
                    new Phrase(tmpData[cells], new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        celAddress.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celAddress.BorderColor = new BaseColor(255, 255, 255);
                        celAddress.Colspan = 4; //not necessary, but no harm to have
                        celAddress.HorizontalAlignment = 0;
                        dataTable.AddCell(celAddress);
                        break;

                    // Reads invDate directly rather than tmpData[4]. The two hold the same string.
                    case 4:
                        PdfPCell celFour = new PdfPCell(
                    new Phrase(invDate, new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD, BaseColor.DARK_GRAY)));

                        celFour.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celFour.BorderColor = new BaseColor(255, 255, 255);
                        celFour.Colspan = 2; //not necessary, but no harm to have
                        celFour.HorizontalAlignment = 0;
                        dataTable.AddCell(celFour);
                        break;

                    // The revision marker is right-aligned in four columns so that it ends just
                    // before the invoice number. For a normal invoice a single space keeps the
                    // row's height.
                    case 5:
                        string tmpRev = " ";
                        if (!String.IsNullOrWhiteSpace(invoice.reInvoiceAsRevised) && invoice.reInvoice)
                        { tmpRev = "Revised "; }
                        PdfPCell celRev = new PdfPCell(
                    new Phrase(tmpRev, new Font(Font.FontFamily.HELVETICA, 18, Font.BOLD, BaseColor.BLACK)));
                        celRev.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celRev.BorderColor = new BaseColor(255, 255, 255);
                        celRev.Colspan = 4; //not necessary, but no harm to have
                        celRev.HorizontalAlignment = 2;
                        // tmpData[5] may start with "Revised ", which is stripped here, so the
                        // marker cell and the number cell together read "Revised Inv# 1234".
                        dataTable.AddCell(celRev);
                        // need to split the INV number
                        PdfPCell celFive = new PdfPCell(
                    new Phrase(tmpData[cells].Replace("Revised ", ""), new Font(Font.FontFamily.HELVETICA, 18, Font.BOLD, BaseColor.BLACK)));

                        celFive.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celFive.BorderColor = new BaseColor(255, 255, 255);
                        celFive.Colspan = 2; //not necessary, but no harm to have
                        celFive.HorizontalAlignment = 0;
                        dataTable.AddCell(celFive);
                        break;

                    // Telephone, fax, email, the spacer title, the blank line and the two broker
                    // address lines each occupy a whole row in 10pt dark grey.
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 12:
                    case 13:
                    case 14:
                        PdfPCell celRest = new PdfPCell(
                    new Phrase(tmpData[cells], new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.DARK_GRAY)));

                        celRest.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        celRest.BorderColor = new BaseColor(255, 255, 255);
                        celRest.Colspan = 6; //not necessary, but no harm to have
                        celRest.HorizontalAlignment = 0;
                        dataTable.AddCell(celRest);
                        break;
                    // The BILL TO heading and the broker name are printed as full-width 18pt rows.
                    case 10:
                    case 11:
                        PdfPCell headingCell = new PdfPCell(
                    new Phrase(tmpData[cells], new Font(Font.FontFamily.HELVETICA, 18, Font.BOLD, BaseColor.DARK_GRAY)));
                        headingCell.BackgroundColor = new BaseColor(255, 255, 255);//221,221,221
                        headingCell.BorderColor = new BaseColor(255, 255, 255);
                        headingCell.Colspan = 6; //not necessary, but no harm to have
                        headingCell.HorizontalAlignment = 0;
                        dataTable.AddCell(headingCell);

                        break;
                    // Builds the whole lower part of the invoice in one step. tmpData[15] itself
                    // is never read here.
                    case 15:
                        //add another cell just for spacing

                        for (int j = 1; j <= 2; j++)
                        { dataTable.AddCell(cellData); }
                        //add the cells that are the data headers, ie TRUCK, TRAILER, etc
                        for (int i = 0; i <= tmpRowHeader.Length - 1; i++)
                        {
                            // Six grey header cells with 2pt black borders fill exactly one row,
                            // one per column, matched by position with tmpRowData below. The P O
                            // NUMBER column is filled with tmpBlank.
                            PdfPCell celTruck = new PdfPCell(
                    new Phrase((tmpRowHeader[i]), new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                            celTruck.BackgroundColor = new BaseColor(221, 221, 221); //greyish
                            celTruck.BorderColor = new BaseColor(0, 0, 0); //black
                            celTruck.BorderWidth = 2f;
                            celTruck.HorizontalAlignment = 1;
                            dataTable.AddCell(celTruck);
                        }
                        //add the data cells, truck date, trucknumber or trailer number
                        for (int i = 0; i <= tmpRowHeader.Length - 1; i++)
                        {
                            // Data cells follow in the same order as the headers, for example the
                            // shipment date formatted as MM/dd/yyyy under SHIPMENT DATE.
                            PdfPCell celTruckData = new PdfPCell(
                    new Phrase((tmpRowData[i]), new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                            celTruckData.BackgroundColor = new BaseColor(255, 255, 255);
                            celTruckData.BorderColor = new BaseColor(0, 0, 0); //black
                            celTruckData.BorderWidth = 2f;
                            celTruckData.HorizontalAlignment = 1;
                            dataTable.AddCell(celTruckData);
                        }
                        //add another blank line
                        PdfPCell celBlankLine = new PdfPCell(
                    new Phrase((" "), new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        // A borderless full-width cell separates the shipment grid from the charge
                        // lines. The same cell object is also kept for later use in this case.
                        celBlankLine.BackgroundColor = new BaseColor(255, 255, 255);
                        celBlankLine.Border = 0;
                        celBlankLine.BorderColorLeft = new BaseColor(0, 0, 0); //black
                        celBlankLine.HorizontalAlignment = 2;
                        celBlankLine.Colspan = 6;
                        dataTable.AddCell(celBlankLine);


                        // The charge heading row spans 1 + 3 + 1 + 1 = 6 columns. Each charge row
                        // below follows the same pattern: empty quantity, description over three
                        // columns, empty unit price, and a right-aligned amount indented 10pt from
                        // the cell edge.
                        cellData = new PdfPCell(
                        new Phrase("QUANTITY", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(221, 221, 221);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("DESCRIPTION", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(221, 221, 221);
                        cellData.HorizontalAlignment = 0;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("UNIT PRICE", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(221, 221, 221);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("TOTAL", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm 
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(221, 221, 221);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // add another cell for the number

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // The line-haul row describes the trip with the "city, ST  TO  city, ST"
                        // text built earlier and shows loadAmount as its total.
                        cellData = new PdfPCell(
                    new Phrase(tmpLine, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 0;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase(loadTotal, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // The `Length <= 0` guard swaps an empty string for a space. The titles
                        // start as a single space, so an absent charge still produces an
                        // empty-looking row and keeps the layout fixed.
                        cellData = new PdfPCell(
                    new Phrase((lumperTitle.Length <= 0) ? " " : lumperTitle, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase((lumperAmount.Length <= 0) ? " " : lumperAmount, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // The detention row follows the same pattern as the lumper row above it.
                        cellData = new PdfPCell(
                    new Phrase((detTitle.Length <= 0) ? " " : detTitle, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase((detAmount.Length <= 0) ? " " : detAmount, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);


                        // This row is always blank, separating detention from the T.O.N.U. and
                        // other charges.
                        cellData = new PdfPCell(
                    new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);


                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // The T.O.N.U. row follows the same pattern as the lumper and detention
                        // rows.
                        cellData = new PdfPCell(
                    new Phrase((tonuTitle.Length <= 0) ? " " : tonuTitle, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase((tonuAmount.Length <= 0) ? " " : tonuAmount, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase((otherTitle.Length <= 0) ? " " : otherTitle, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 3; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        cellData = new PdfPCell(
                    new Phrase("", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 1;
                        dataTable.AddCell(cellData);

                        // A negative other charge is shown in parentheses. The format gives "-$
                        // 150.00", the Replace removes "-$ ", and the result is "$ (150.00)".
                        // Positive amounts pass through unchanged.
                        cellData = new PdfPCell(
                    new Phrase((otherAmount.Length <= 0) ? " " : (otherAmount.Contains("-") ? "$ (" + otherAmount.Replace("-$ ", "") + ")" : otherAmount), new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 1; //not necessary, but no harm to have
                        cellData.Border = 0;
                        cellData.BackgroundColor = new BaseColor(255, 255, 255);
                        cellData.HorizontalAlignment = 2;
                        cellData.RightIndent = 10f;
                        dataTable.AddCell(cellData);


                        //make a new table and insert the table into the document
                        document.Add(dataTable);

                        // From here dataTable refers to a new one-column, 440pt table for the
                        // assignment notice. The six-column table has already been flowed into the
                        // document on the line above.
                        dataTable = new PdfPTable(1);
                        dataTable.TotalWidth = 440;
                        dataTable.LockedWidth = true;
                        dataTable.HorizontalAlignment = 1;
                        dataTable.SpacingBefore = 25f;
                        dataTable.SpacingAfter = 10f;

                        //add additional cells for factoring agency information
                        var advanceWarning = invoice.loadDoNotFactor;
                        // Eight entries, one per row of the notice box. The loop below replaces
                        // index 7, the email line, with a blank, so the notice shows the heading,
                        // two sentences, name, address, city line and phone.
                        var tmpFactorData = new[] { "NOTICE OF ASSIGNMENT", "THIS INVOICE HAS BEEN ASSIGNED TO,", "AND MUST BE PAID DIRECTLY TO:", tmpFactorName, tmpFactorAddress, tmpFactorCityStateZip, tmpFactorPhone, tmpFactorEmail };

                        // When the factor ID equals "0001" the notice is suppressed in the same
                        // way as when loadDoNotFactor is "Yes".
                        if (fFactorComp == "0001")
                        {
                            advanceWarning = "Yes";
                        }
                        // Eight rows are always added, either red text on grey or white blanks.
                        // The box therefore has the same height whether or not the notice appears.
                        for (int i = 0; i < 8; i++)
                        {
                            if (advanceWarning != "Yes")
                            {
                                // Prints the factor details in 14pt red, centred, on a grey
                                // background without borders.
                                PdfPCell cellFactor = new PdfPCell(
                                new Phrase(((i == 7) ? " " : (tmpFactorData[i])), new Font(Font.FontFamily.HELVETICA, 14, Font.BOLD, BaseColor.RED)));
                                cellFactor.Colspan = 1; //not necessary, but no harm to have
                                cellFactor.Border = PdfPCell.NO_BORDER;
                                cellFactor.BackgroundColor = new BaseColor(221, 221, 221);
                                cellFactor.HorizontalAlignment = 1;
                                dataTable.AddCell(cellFactor);
                            }
                            else
                            {
                                //filler
                                PdfPCell cellFactor = new PdfPCell(
                                new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 14, Font.BOLD, BaseColor.RED)));
                                // Each filler row is a white, borderless cell holding a single
                                // space.
                                cellFactor.Colspan = 1; //not necessary, but no harm to have
                                cellFactor.Border = PdfPCell.NO_BORDER;
                                cellFactor.BackgroundColor = new BaseColor(255, 255, 255);
                                cellFactor.HorizontalAlignment = 1;
                                dataTable.AddCell(cellFactor);
                            }
                        }

                        //write table to last page start at what X, Y?
                        dataTable.WriteSelectedRows(0, -1, 87, 307, writer.DirectContent);

                        // Builds a two-column, 160pt totals box. The equal widths of 5 and 5 give
                        // each column 80pt.
                        PdfPTable dTable = new PdfPTable(2);
                        dTable.TotalWidth = 160;
                        dTable.LockedWidth = true;
                        //specify column widths
                        float[] widthsT = new float[] { 5f, 5f };
                        dTable.SetWidths(widthsT);
                        dTable.HorizontalAlignment = 2; //leave table right aligned
                                                        //space before/after table
                        dTable.SpacingBefore = 60f;
                        dTable.SpacingAfter = 10f;

                        // rcLine counts the cells added to the totals box and picks their
                        // background.
                        int rcLine = 0;
                        // The two entries are greyscale RGB values: 221 gives grey, 255 gives
                        // white.
                        int[] coloring = new int[] { 221, 255 };
                        // Ten strings fill five label/value rows. Only TOTAL DUE gets a value, and
                        // invAmount must parse as a double in the current culture, or a
                        // FormatException leaves the constructor before the document is closed.
                        foreach (string totals in new string[]{ "LINE HAUL", " ",
                            "FSC", " ",
                            "STOP OFF", " ",
                            "UNLOADING", " ",
                            "TOTAL DUE", double.Parse(invoice.invAmount).ToString("$ #,##0.00")
                          })
                        {
                            PdfPCell cellFactor = new PdfPCell(
                            new Phrase(totals, new Font(Font.FontFamily.HELVETICA, 11, Font.BOLD, BaseColor.BLACK)));
                            cellFactor.Colspan = 1; //not necessary, but no harm to have
                            cellFactor.Border = PdfPCell.NO_BORDER;
                            // Even cell indices are the labels and get grey (221), odd indices are
                            // the values and get white (255), so the colours alternate by column.
                            cellFactor.BackgroundColor = new BaseColor(coloring[rcLine % 2], coloring[rcLine % 2], coloring[rcLine % 2]);
                            cellFactor.BackgroundColor = new BaseColor(coloring[rcLine % 2], coloring[rcLine % 2], coloring[rcLine % 2]);
                            cellFactor.HorizontalAlignment = 2; //
                            dTable.AddCell(cellFactor);
                            rcLine++;
                        }

                        // Draws the totals box with its top-left corner at x=410, y=110 points
                        // from the page's bottom-left. It is placed on the current page, outside
                        // the flowing layout.
                        dTable.WriteSelectedRows(0, -1, 410, 110, writer.DirectContent);

                        int xRow = 0;
                        foreach (string rowSpace in new string[]{ lumperAmount, detAmount})
                        {
                            if (rowSpace.Length > 0)
                            {
                                xRow++;
                            }
                        }
                        for (int xx = 1; xx <= 15 - xRow; xx++)
                        { dataTable.AddCell(celBlankLine); }
                        //add the bottom line
                        dataTable.AddCell(cellData);
                        cellData.BorderColorLeft = new BaseColor(0, 0, 0); //black
                        cellData.BorderWidthLeft = 3f;

                        //add one more cell line
                        cellData = new PdfPCell(
                    new Phrase(" ", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));
                        cellData.Colspan = 6; //not necessary, but no harm to have
                        cellData.Border = 0;
                        dataTable.AddCell(cellData);

                        cellData.BorderColor = new BaseColor(0, 150, 0); //green

                        cellData = new PdfPCell(
                    new Phrase("UThixo ", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, BaseColor.BLACK)));

                        dataTable.AddCell(cellData);
                        cellData.Border = 0;
                        dataTable.AddCell(cellData);
                        cellData.BorderWidthLeft = 3f;
                        cellData.BorderWidthRight = 3f;
                        cellData.BorderColor = new BaseColor(150, 0, 0); //red
                        cellData.BorderColorLeft = new BaseColor(150, 0, 0); //red
                        dataTable.AddCell(cellData);

                        break;


                    default:
                        dataTable.AddCell(" ");
                        dataTable.AddCell(" ");
                        dataTable.AddCell(" ");
                        dataTable.AddCell(" ");
                        dataTable.AddCell(" ");
                        dataTable.AddCell(" ");
                        break;
                }

            }

            // Draws the table returned by formats.ManageDocuments.bottomCaption with its top-left
            // corner at x=15, y=15 points, near the bottom-left corner of the current page.
            formats.ManageDocuments.bottomCaption().WriteSelectedRows(0, -1, 15, 15, writer.DirectContent);

            // Close finishes the PDF. The writer closes the FileStream it was given, which
            // completes the file at invFileName.
            document.Close();
        }
    }
}
