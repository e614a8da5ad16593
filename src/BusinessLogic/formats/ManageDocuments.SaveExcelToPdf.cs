/*
 * Writes pay stubs, trip sheets and driver load audits as landscape PDF tables. Each public method
 * builds its DataTables, either a Field/Value table made by fieldsTable from an object's scalar
 * properties or a table passed in, and hands them with a title, department and file name to
 * savePdf. savePdf lays each table out under the carrier name and title in a timestamped file
 * under the department folder, then passes that path to docViewerNewDoc.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.settlements;

namespace ELNEBEX.BusinessLogic.formats
{
    public partial class ManageDocuments
    {
        public static void saveExcelToPdf_payCheckStub(payCheck pChk)
        {
            savePdf($"PAY STUB  {pChk.payeeName}  ({pChk.payeeID})  PAY DATE {pChk.payDate}", Dept.CHECKS_DOCUMENTS, "PayStub-" + pChk.payeeID, fieldsTable(pChk));
        }

        public static void saveExcelToPdf_Trip_Sheet_Instructions(Load_Data.tripSheet_Load trip)
        {
            DataTable fields = fieldsTable(trip);
            // ToList snapshots the matching rows first, since Delete on rows still in the Added
            // state removes them from the table at once and would change the collection
            // mid-enumeration. The match is on the property name that fieldsTable puts in column
            // 0.
            if (!trip.ShowRate)
                fields.AsEnumerable().Where(r => r[0].ToString() == nameof(trip.loadAmount)).ToList().ForEach(r => r.Delete());
            savePdf($"TRIP SHEET  LOAD {trip.loadNumber}  DRIVER {trip.driverNumber}  TRUCK {trip.truckNumber}  TRAILER {trip.trailerNumber}", Dept.LOAD_DOCUMENTS, "TripSheet-" + trip.loadNumber,
                fields, Helper.CreateDataTable(trip.loadStops ?? new System.Collections.Generic.List<Load_Data.Stop>()));
        }

        public static void saveExcelToPdf_Audit_Loads(DataTable loads, string startDate, string endDate, DataTable drivers, string driverNumber)
        {
            // A null drivers table, or no row with that exact DriverNumber, leaves the name as "",
            // so the title still builds.
            string driverName = drivers?.AsEnumerable().Where(r => r["DriverNumber"].ToString() == driverNumber).Select(r => r["FullName"].ToString()).FirstOrDefault() ?? "";
            savePdf($"LOADS AUDIT  DRIVER {driverNumber} {driverName}  {startDate} TO {endDate}", "1007", "LoadsAudit-" + driverNumber, loads);
        }

        /// <summary>One row per public property that is not a list: name and value.</summary>
        static DataTable fieldsTable(object source)
        {
            DataTable t = new DataTable();
            t.Columns.Add("Field");
            t.Columns.Add("Value");
            // Indexers are skipped, string properties are kept even though string is IEnumerable,
            // and other enumerable properties such as lists are left out; a trip's loadStops
            // therefore appear only through the second table built by the caller.
            foreach (var p in source.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && (p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType))))
                t.Rows.Add(p.Name, p.GetValue(source, null));
            return t;
        }

        /// <summary>Writes the title and the tables into a PDF of the department's folder and opens it in the document viewer.</summary>
        static void savePdf(string title, string dept, string name, params DataTable[] tables)
        {
            string folder = Helper.doc_Destination + "/" + dept + "/";
            Directory.CreateDirectory(folder);
            // The Ticks prefix gives each save its own file name, so repeated saves of the same
            // pay stub or load do not land on one path under FileMode.Create.
            string path = folder + $"{DateTime.Now.Ticks}-{name}.pdf";
            Font font = FontFactory.GetFont(FontFactory.HELVETICA, 8f), bold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 9f);
            // 792 × 612 points is a landscape letter page; margins are 20 points left and right,
            // 30 top and bottom.
            Document doc = new Document(new iTextSharp.text.Rectangle(792f, 612f), 20f, 20f, 30f, 30f);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph(Helper.carrier.Item4?.compThisName + "\n" + title, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12f)));
                foreach (DataTable t in tables.Where(t => t != null && t.Columns.Count > 0))
                {
                    PdfPTable pt = new PdfPTable(t.Columns.Count) { WidthPercentage = 100f, SpacingBefore = 10f };
                    foreach (DataColumn c in t.Columns) pt.AddCell(new Phrase(c.ColumnName, bold));
                    // Rows marked Deleted are skipped, because reading a deleted row's ItemArray
                    // throws.
                    foreach (DataRow r in t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                        foreach (object v in r.ItemArray) pt.AddCell(new Phrase(v?.ToString() ?? "", font));
                    doc.Add(pt);
                }
                // Close finishes the PDF inside the using block, and the viewer is given the path
                // only after the stream has released the file.
                doc.Close();
            }
            docViewerNewDoc(path, dept, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "No", false, false, "");
        }
    }
}
