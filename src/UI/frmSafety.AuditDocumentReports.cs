/*
 * Builds per-driver settlement and fuel PDF reports and starts truck and trailer document jobs for
 * the safety form. The settlement and fuel handlers each read a date range and a driver from the
 * form, query a table, and turn each result row into a pipe-separated string. They then render
 * those strings with iTextSharp into a Letter-size PDF: an optional logo, a centered title block,
 * and a titled section with a gray column header and one bordered cell per field. The settlement
 * report is merged with the stored statement files it lists before viewing, while the fuel report
 * is opened alone. The truck and trailer handlers only read their inputs and pass them to
 * printSendSafetyDocs on a background task.
 */
namespace ELNEBEX.UI
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ELNEBEX.BusinessLogic.files_ftp;
    using ELNEBEX.BusinessLogic.formats;
    using ELNEBEX.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmSafety
    {
        /// <summary>
        /// Writes a schedule page listing the driver's settlement documents in the date range, puts
        /// it first, and appends each listed document file that exists locally or after a download
        /// attempt. The merged file is then opened in the viewer.
        /// </summary>
        private void btnSettlementDocumentGet_Click(object sender, EventArgs e)
        {
            string DateFrom = DateTime.Parse(this.dtpSettlementDocumentFrom.Text).ToString("yyyy-MM-dd");
            string DateTo = DateTime.Parse(this.dtpSettlementDocumentTo.Text).ToString("yyyy-MM-dd");
            // SelectedValue is preferred when the combo box is bound; otherwise the typed text is
            // used, trimmed so a blank entry becomes empty and triggers the early return below.
            string Driver = cmbSettlementDocumentDriver.SelectedValue?.ToString() ?? cmbSettlementDocumentDriver.Text.Trim();

            if (string.IsNullOrWhiteSpace(Driver)) return;
            // Doubling single quotes lets the driver number sit inside the single-quoted literals
            // of the SQL text and the DataTable.Select filter.
            string DriverKey = Driver.Replace("'", "''");

            // Rows come back in Doc_Date order, and that order carries through to both the
            // schedule table and the merged files.
            DataTable dt = getData.get_dt("SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Title,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + MCNumber + "' AND Doc_Title LIKE '%Settlement%' AND Doc_Dept = '1007' AND Doc_Date BETWEEN '" + DateFrom + "' AND '" + DateTo + "' AND OtherIDNumber = '" + DriverKey + "' ORDER BY Doc_Date ASC");
            // Each row becomes a two-field string, for example a document dated the first of March
            // yields "yyyy-MM-dd|Settlement Statement" with that date. The two fields fill exactly
            // one row of the two-column table built below.
            List<string> theData = (from drow in dt.AsEnumerable() select DateTime.Parse(drow["Doc_Date"].ToString()).ToString("yyyy-MM-dd") + "|Settlement Statement").ToList();

            string Driver_Phone = "";

            // If the driver number is not found in master_Drivers, Driver_Phone stays empty and
            // the title block simply ends after the driver number.
            DataRow[] drv = Helper.master_Drivers.Select("DriverNumber = '" + DriverKey + "'");
            if (drv.Count() > 0)
            {
                Driver_Phone = " " + drv[0]["FullName"].ToString() + "\n" + drv[0]["CellPhone"].ToString();
            }

            string fileToMerge = "";
            try
            {
                // The output name combines the range and driver number, so running the same driver
                // and range again overwrites the earlier report (FileMode.Create).
                fileToMerge = Doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + DateFrom.dateFormat_to_db() + " - " + DateTo.dateFormat_to_db() + "_Driver_" + Driver + " SettlementStatementReport.pdf";
                using (Document document = new Document(iTextSharp.text.PageSize.LETTER, 10f, 10f, 42f, 35f))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fileToMerge, FileMode.Create)))
                    {
                        document.Open();

                        // The logo is optional. If it exists but cannot be loaded as an image, the
                        // file is deleted so later reports skip it, and the report continues
                        // without a logo.
                        if (File.Exists(ManageTrucksClientLogo))
                        {
                            try
                            {
                                iTextSharp.text.Image imgLogo = iTextSharp.text.Image.GetInstance(ManageTrucksClientLogo);
                                imgLogo.ScaleToFit(100f, 125f);
                                document.Add(imgLogo);
                            }
                            catch
                            {
                                try
                                {
                                    File.Delete(ManageTrucksClientLogo);
                                }
                                catch
                                {
                                }
                            }
                        }

                        // The title spans all four columns of a borderless white table, so it
                        // renders as one centered block; font style 3 in iTextSharp is bold
                        // italic.
                        string headerText = "\nSettlement Statements Schedule\n" + DateFrom.dateFormat_to_display() + " - " + DateTo.dateFormat_to_display() + "\nDriver#  " + Driver + "\n" + Driver_Phone;
                        PdfPTable table = new PdfPTable(4);
                        PdfPCell cell = new PdfPCell(new Phrase(headerText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, 3, BaseColor.BLACK)));
                        cell.BackgroundColor = new BaseColor(255, 255, 255);
                        cell.BorderColor = new BaseColor(255, 255, 255);
                        cell.Colspan = 4;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        table.SpacingAfter = 3;
                        document.Add(table);

                        List<List<string>> headerCols = new List<List<string>>()
                        {
                            new List<string>() { "Document Date", "Document Title" }
                        };

                        // data holds a single list, so the section loop runs once with i = 0 and
                        // uses the first entry of the section titles, header labels and widths.
                        List<List<string>> data = new List<List<string>>() { theData };
                        List<float[]> tblColumnWidths = new List<float[]>
                        {
                            new float[] { 10f, 15f }
                        };

                        // Section titles are indexed by the same i as data, headerCols and
                        // tblColumnWidths, so these lists must stay aligned position by position.
                        var SettlementDocumentGetSections = "SETTLEMENT STATEMENT DATA,ELD DISCONNECTS,DRIVER LOGGED NOTES".Split(',').ToList();
                        for (int i = 0; i < data.Count; i++)
                        {
                            List<string> pdfRow = data[i];
                            int intDeviceCounter = 0;

                            foreach (string pdfLine in pdfRow)
                            {
                                // The title and header are written only when the first line
                                // arrives, so an empty result produces no section title and no
                                // column header.
                                if (intDeviceCounter == 0) //If this is the first line then print the table title and add the header.
                                {
                                    table = new PdfPTable(1);
                                    table.TotalWidth = 600f;
                                    table.SpacingBefore = 3;
                                    cell = new PdfPCell(new Phrase(SettlementDocumentGetSections[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 11, 0, BaseColor.WHITE)));
                                    cell.BackgroundColor = new BaseColor(100, 100, 100);
                                    cell.BorderColor = new BaseColor(255, 255, 255);
                                    cell.Colspan = 1;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    table.AddCell(cell);
                                    document.Add(table);

                                    // Relative widths are scaled to the locked 600-point total:
                                    // for { 10, 15 } the date column gets 10/25 × 600 = 240 points
                                    // and the title column 360.
                                    table = new PdfPTable(headerCols[i].Count);
                                    table.TotalWidth = 600f;
                                    table.SetWidths(tblColumnWidths[i]);
                                    table.LockedWidth = true;
                                    table.SpacingAfter = 3;
                                    // Header
                                    for (int j = 0; j < headerCols[i].Count; j++)
                                    {
                                        cell = new PdfPCell(new Phrase(headerCols[i][j] ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 10, 0, BaseColor.WHITE)));
                                        cell.BackgroundColor = new BaseColor(100, 100, 100);
                                        cell.BorderColor = new BaseColor(255, 255, 255);
                                        cell.Colspan = 1;
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        table.AddCell(cell);
                                    }
                                }
                                intDeviceCounter += 1;

                                //Print the line to the doc.
                                List<string> LinesToPrint = pdfLine.Split('|').ToList();
                                // Cells are added one field at a time and the table wraps to a new
                                // row after each column count, so every line must hold exactly as
                                // many fields as the header has labels.
                                foreach (string lineToPrint in LinesToPrint)
                                {
                                    cell = new PdfPCell(new Phrase(lineToPrint ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 8, 0, BaseColor.BLACK)));
                                    cell.BackgroundColor = new BaseColor(255, 255, 255);
                                    cell.BorderColor = new BaseColor(0, 0, 0);
                                    cell.Colspan = 1;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    table.AddCell(cell);
                                }
                            }

                            document.Add(table);
                        }
                        document.Close();
                    }
                }
            }
            catch
            {
            }

            // The generated schedule stays at the front of the merge list, followed by the
            // statement files in query order.
            var filesToViewer = new List<string>() { fileToMerge };
            foreach (DataRow drow in dt.AsEnumerable())
            {
                string FilePath = Doc_Destination + @"/" + drow["Doc_Dept"].ToString() + @"/" + drow["Doc_Name"].ToString();
                // When the stored file is missing locally, ftp_Download_Doc is constructed with
                // its name and department, and the path is checked again. Only files present after
                // that check are merged, so missing ones are left out silently.
                if (!File.Exists(FilePath)) { new ftp_Download_Doc(drow["Doc_Name"].ToString(), drow["Doc_Dept"].ToString()); }
                if (File.Exists(FilePath)) { filesToViewer.Add(FilePath); }
            }

            // The viewer opens only if combineDocuments returned a path that exists on disk.
            string finalFile = ManageDocuments.combineDocuments(filesToViewer);
            if (File.Exists(finalFile)) ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(finalFile, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "Yes", "No", false, false, "");
        }

        /// <summary>
        /// Writes a fuel transaction table for the driver and date range, one row per expense
        /// record, and opens it in the viewer.
        /// </summary>
        private void btnFuelDocumentGet_Click(object sender, EventArgs e)
        {
            // Unlike the settlement handler, the dates keep DateTime's default string form here,
            // and dateFormat_to_db and dateFormat_to_display are applied to that form when the SQL
            // and title text are built.
            string DateFrom = DateTime.Parse(this.dtpFuelDocumentFrom.Text).ToString();
            string DateTo = DateTime.Parse(this.dtpFuelDocumentTo.Text).ToString();
            string Driver = cmbFuelDocumentDriver.SelectedValue?.ToString() ?? cmbFuelDocumentDriver.Text;
            string Driver_Phone = "";

            if (string.IsNullOrWhiteSpace(Driver)) return;
            string DriverKey = Driver.Replace("'", "''");

            DataRow[] drv = master_Drivers.Select("DriverNumber = '" + DriverKey + "'");
            if (drv.Count() > 0) { Driver_Phone = " " + drv[0]["FullName"].ToString() + "\n" + drv[0]["CellPhone"].ToString(); }

            // Rows whose OtherExp1 starts with "Transaction " are excluded. The rest are sorted by
            // date, then time, so each day's purchases appear in order.
            DataTable dt = getData.get_dt("SELECT Date,Time,Card_Number,Driver_Number,Vendor_Name,OtherExp2,OtherExp1,Truck_Diesel_Galons,OtherExp3 FROM tblExpensesMain WHERE MC_Number = '" + MCNumber + "' AND Driver_Number = '" + DriverKey + "' AND Date BETWEEN '" + DateFrom.dateFormat_to_db() + "' AND '" + DateTo.dateFormat_to_db() + "' AND NOT(OtherExp1) LIKE 'Transaction %' ORDER BY Date ASC,Time ASC");
            List<string> theData = new List<string>();

            List<string> cols = "Date,Time,Card Number,Driver Number,Vendor Name,Vendor Location,Item,Quantity,Price".Split(',').ToList();

            List<string> miscCols = new List<string>() { "Miles", "Hours", "Between These Locations", "Suggested Fine" };
            List<string> eldCols = new List<string>() { "Date", "Subject", "Driver Entry", "LogBook Location", "Duration" };

            // Each width array has one entry per label in the matching header list: nine for fuel,
            // four for misc, five for ELD. For fuel the total is 16.3, so Vendor Name at 3.5 gets
            // about 129 of the 600 points.
            float[] fuelColumnWidths = new float[] { 1.5f, 1.2f, 1.2f, 1.2f, 3.5f, 3.1f, 2f, 1.3f, 1.3f };
            float[] miscFuelColumnWidths = new float[] { 1f, 1f, 10f, 1f};
            float[] eldColumnWidths = new float[] { 1, 2f, 3f, 4, 3f };

            // dtCols maps position by position onto the labels in cols, so OtherExp2 is shown as
            // Vendor Location, OtherExp1 as Item and OtherExp3 as Price. Reordering one list
            // requires reordering the other.
            List<string> dtCols = "Date,Time,Card_Number,Driver_Number,Vendor_Name,OtherExp2,OtherExp1,Truck_Diesel_Galons,OtherExp3".Split(',').ToList();
            // Each record becomes nine pipe-separated fields, starting with Date and then
            // appending "|value" for the other eight, which fill one row of the nine-column table.
            foreach (DataRow drow in dt.AsEnumerable())
            {
                string dtStr = drow[dtCols[0] ?? ""].ToString();
                for (int i = 1; i < dtCols.Count; i++)
                {
                    // Only the price field goes through moneyFormat_to_display; other fields use
                    // the database value's plain ToString.
                    if (dtCols[i] == "OtherExp3") { dtStr = dtStr + "|" + drow[dtCols[i]].ToString().moneyFormat_to_display(); }
                    else
                    {
                        dtStr = dtStr + "|" + drow[dtCols[i]].ToString();
                    }
                }

                theData.Add(dtStr ?? "");
            }

            try
            {
                // The report is named by range and driver and written into the company documents
                // folder, replacing any earlier file of the same name.
                string fileToMerge = Doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + DateFrom.dateFormat_to_db() + " - " + DateTo.dateFormat_to_db() + "_Driver_" + Driver + " FuelTransactionReport.pdf";

                using (Document document = new Document(iTextSharp.text.PageSize.LETTER, 10f, 10f, 42f, 35f))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fileToMerge, FileMode.Create)))
                    {
                        document.Open();
                        if (File.Exists(ManageTrucksClientLogo))
                        {
                            try
                            {
                                iTextSharp.text.Image imgLogo = iTextSharp.text.Image.GetInstance(ManageTrucksClientLogo);
                                imgLogo.ScaleToFit(100f, 125f);
                                document.Add(imgLogo);
                            }
                            catch
                            {
                                try
                                {
                                    File.Delete(ManageTrucksClientLogo);
                                }
                                catch
                                {
                                }
                            }
                        }

                        string headerText = "\nFuel Transaction Report\n" + DateFrom.dateFormat_to_display() + " - " + DateTo.dateFormat_to_display() + "\nDriver#  " + Driver + "\n" + Driver_Phone;
                        PdfPTable table = new PdfPTable(4);
                        PdfPCell cell = new PdfPCell(new Phrase(headerText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, 3, BaseColor.BLACK)));
                        cell.BackgroundColor = new BaseColor(255, 255, 255);
                        cell.BorderColor = new BaseColor(255, 255, 255);
                        cell.Colspan = 4;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        table.SpacingAfter = 3;
                        document.Add(table);

                        // Only index 0 (cols and fuelColumnWidths) is reached, since data holds
                        // one list. The misc and ELD entries are kept aligned by index with
                        // cFuelHeaders.
                        List<List<string>> headerCols = new List<List<string>>()
                        {
                            cols,
                            miscCols,
                            eldCols
                        };

                        List<List<string>> data = new List<List<string>>() { theData };

                        List<float[]> tblColumnWidths = new List<float[]>
                        {
                            fuelColumnWidths,
                            miscFuelColumnWidths,
                            eldColumnWidths
                        };

                        var cFuelHeaders = "FUEL TRANSACTION DATA,ELD DISCONNECTS,DRIVER LOGGED NOTES".Split(',').ToList();
                        for (int i = 0; i < data.Count; i++)
                        {
                            List<string> pdfRow = data[i];
                            int intDeviceCounter = 0;

                            foreach (string pdfLine in pdfRow)
                            {
                                if (intDeviceCounter == 0) //If this is the first line then print the table title and add the header.
                                {
                                    table = new PdfPTable(1);
                                    table.TotalWidth = 600f;
                                    table.SpacingBefore = 3;
                                    cell = new PdfPCell(new Phrase(cFuelHeaders[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 11, 0, BaseColor.WHITE)));
                                    cell.BackgroundColor = new BaseColor(100, 100, 100);
                                    cell.BorderColor = new BaseColor(255, 255, 255);
                                    cell.Colspan = 1;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    table.AddCell(cell);
                                    document.Add(table);

                                    table = new PdfPTable(headerCols[i].Count);
                                    table.TotalWidth = 600f;
                                    table.SetWidths(tblColumnWidths[i]);
                                    table.LockedWidth = true;
                                    table.SpacingAfter = 3;
                                    // Header
                                    for (int j = 0; j < headerCols[i].Count; j++)
                                    {
                                        cell = new PdfPCell(new Phrase(headerCols[i][j] ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 11, 0, BaseColor.WHITE)));
                                        cell.BackgroundColor = new BaseColor(100, 100, 100);
                                        cell.BorderColor = new BaseColor(255, 255, 255);
                                        cell.Colspan = 1;
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        table.AddCell(cell);
                                    }
                                }
                                intDeviceCounter += 1;

                                //Print the line to the doc.
                                List<string> LinesToPrint = pdfLine.Split('|').ToList();
                                foreach (string lineToPrint in LinesToPrint)
                                {
                                    // Fuel body cells use 9-point text, one point larger than the
                                    // settlement schedule, because they fill a nine-column row.
                                    cell = new PdfPCell(new Phrase(lineToPrint ?? "", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, 0, BaseColor.BLACK)));
                                    cell.BackgroundColor = new BaseColor(255, 255, 255);
                                    cell.BorderColor = new BaseColor(0, 0, 0);
                                    cell.Colspan = 1;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    table.AddCell(cell);
                                }
                            }

                            document.Add(table);
                        }
                        document.Close();
                    }
                }

                // The viewer call is inside the try, so any failure while building the PDF also
                // skips opening it.
                if (File.Exists(fileToMerge)) ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(fileToMerge, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "Yes", "No", false, false, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dates and the selected truck are read here on the UI thread, then captured as strings,
        /// so the background task never touches form controls.
        /// </summary>
        private void btnTruckDocumentGet_Click(object sender, EventArgs e)
        {
            string startDate = DateTime.Parse(this.dtpTruckDocumentFrom.Text).ToString();
            string endDate = DateTime.Parse(this.dtpTruckDocumentTo.Text).ToString();
            string driver = cmbTruckDocumentTruck.SelectedValue?.ToString() ?? cmbTruckDocumentTruck.Text;

            if (string.IsNullOrWhiteSpace(driver)) return;

            // StartNew runs printSendSafetyDocs on a thread-pool thread and the handler returns at
            // once. The "Trucks" argument selects truck documents, null fills the third parameter,
            // and "Yes" is the final flag.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                printSendSafetyDocs(driver, "Trucks", null, startDate, endDate, "Yes");
            });
        }

        /// <summary>
        /// Same flow as the truck handler, but it reads the trailer controls and passes "Trailers"
        /// to printSendSafetyDocs.
        /// </summary>
        private void btnTrailerDocumentGet_Click(object sender, EventArgs e)
        {
            string startDate = DateTime.Parse(this.dtpTrailerDocumentFrom.Text).ToString();
            string endDate = DateTime.Parse(this.dtpTrailerDocumentTo.Text).ToString();
            string driver = cmbTrailerDocumentTrailer.SelectedValue?.ToString() ?? cmbTrailerDocumentTrailer.Text;

            if (string.IsNullOrWhiteSpace(driver)) return;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                printSendSafetyDocs(driver, "Trailers", null, startDate, endDate, "Yes");
            });
        }
    }
}
