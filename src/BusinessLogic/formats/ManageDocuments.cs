/*
 * Splits PDFs into single pages and recombines chosen pages, converting image inputs to PDF first.
 * It also stamps a letterhead under every page, opens documents in the app's viewer forms, exports
 * grids and tables to Excel through Office interop, gathers a broker packet of company PDFs, and
 * renders a quarterly IFTA report to PDF. The single-file combineDocuments runs in order:
 * splitDocuments writes one file per page, PageRange expands the page text, and the list overload
 * merges the chosen pages. The class keeps static state: two desktop work folders that are emptied
 * on each split or combine, the last combined path, the last Excel path and the last document
 * display setup. The viewer methods hand their arguments to the form through static Helper fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using iTextSharp.text.pdf;
using ELNEBEX.DataAccess;
using System.Text.RegularExpressions;
using ELNEBEX.BusinessLogic.read_documents;
using iTextSharp.text;
using iTextSharp.text.pdf.parser;
using ELNEBEX.BusinessLogic.settlements;
using Color = System.Drawing.Color;
using ColorTranslator = System.Drawing.ColorTranslator;
using System.ComponentModel;
using ELNEBEX.UI;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.messages;
using System.Windows.Forms.VisualStyles;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.Fuel;
using ELNEBEX.BusinessLogic.formats;
using PdfViewerNet;
using IronOcr;

using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace ELNEBEX.BusinessLogic.formats
{
    public partial class ManageDocuments
    {
        /// <summary>
        /// Work folder for split pages. Every splitDocuments call deletes its top-level files,
        /// except the input path itself, before writing new pages.
        /// </summary>
        static string combinedLocationForSplit = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Split_DocManager/";
        /// <summary>
        /// Output folder for merged PDFs, nested inside the split folder. Both combine overloads
        /// and splitDocuments empty it first, so it normally holds only the newest combined file.
        /// </summary>
        static string combinedLocationCombined = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Split_DocManager/Combined_Docs/";

        /// <summary>
        /// Path of the workbook last written by the DataGridView overload of saveAsExcel, read
        /// through SavedExcelOrPDFDocument. The DataTable overload does not set it.
        /// </summary>
        static string savedExcelOrPDFDocument = "";

        /// <summary>
        /// Last result of any combineDocuments overload. It holds either the merged PDF path or a
        /// message starting "Could not process ", and the combinedFilePath property reads it.
        /// </summary>
        static string combinedFilePath_;
        public static Load_Data.tripSheet_Load ld_trip;
        /// <summary>
        /// The last setup handed to the display methods. The getNewDocument overloads and the setup
        /// overload of docViewerNewDoc replace it.
        /// </summary>
        public static documentDisplaySetup document_display_setup = new documentDisplaySetup();
        public static toDocumentSplit documentSplit = new toDocumentSplit();

        /// <summary>
        /// Carries a file path together with its department and load context. fileTitleList has no
        /// initializer, so it is null until a caller sets it.
        /// </summary>
        public class toDocumentSplit
        {
            public string fullFilePath { get; set; }
            public string dept_name { get; set; }
            public string load_id_number { get; set; }
            public string title { get; set; }
            public string dept { get; set; }
            public List<string> fileTitleList { get; set; }
        }


        /// <summary>
        /// Pairs a driver value with the readRateCon result produced for that driver's rate
        /// confirmation.
        /// </summary>
        public class auto_read_loads
        {
            public string driver { get; set; }
            public readRateCon rateConRead { get; set; }
        }


        /// <summary>
        /// Describes one document found for a load: where it came from, its title and whether it
        /// has been handled.
        /// </summary>
        public class auto_read_load_docs
        {
            public string fileSource { get; set; }
            public string loadNumber { get; set; }

            public string docTitleSource { get; set; }
            public string docTitle { get; set; }

            /// <summary>
            /// The name is rebuilt on every read from the current tick count, so two reads give
            /// different names. A caller that needs a stable name must read it once and keep it.
            /// For example, ticks 100, load "12345" and title "BOL" give "100-12345-BOL.pdf".
            /// </summary>
            public string docName {
                get {
                    return DateTime.Now.Ticks + "-" + loadNumber + "-" + docTitle + ".pdf";
                }
            }

            /// <summary>
            /// Plain flag with no logic in this class. Callers set it to mark a document they have
            /// already handled.
            /// </summary>
            public bool AlreadyProcessed { get; set; }
        }


        /// To allow storage and access to the document used for this action in the coding
        public class documentDisplaySetup
        {
            /// <summary>
            /// Defaults describe a load document. getNewDocument builds its file dialog title from
            /// deptName, SelectedOption and id_number.
            /// </summary>
            public string deptNumber { get; set; } = Dept.LOAD_DOCUMENTS;
            public string deptName { get; set; } = "Load";

            public string file_path { get; set; }
            public string id_number { get; set; }
            public string docTitle { get; set; } = "";
            /// <summary>
            /// Initializers run when the object is built, so this captures Helper.carrier.Item1 at
            /// that moment and does not follow later changes. docViewerNewDoc is passed
            /// Helper.carrier.Item1 directly, not this property.
            /// </summary>
            public string MC_Number { get; set; } = Helper.carrier.Item1;										//Could be empty
            public string docDestination { get; set; } = Helper.doc_Destination;        // The top path of the documents folder
            /// <summary>
            /// These switches are the strings "Yes" and "No", not booleans. docViewerNewDoc copies
            /// them unchanged into Helper's matching fields.
            /// </summary>
            public string showDocSelectionControls { get; set; } = "Yes";
            public string showDeleteButton {get; set;} = "No";
            public string isNewRateCon { get; set; } = "No";
            /// <summary>
            /// Default choices for the document type selector. A new list is built for each
            /// instance, so changing one setup's list does not affect another.
            /// </summary>
            public List<string> dropDownOptions { get; set; } = new List<string>() { "BOL", "Confirmation", "Lumper", "TONU", "Trip Sheet" };
            /// <summary>
            /// When this is empty or whitespace, getNewDocument keeps the file dialog's default
            /// title instead of "Select &lt;option&gt; for &lt;dept&gt; &lt;id&gt;".
            /// </summary>
            public string SelectedOption { get; set; } = "";
            
            public bool showDocRenameControls { get; set; }/// Determines if rename controls should show
            public bool screen2on { get; set; }
            /// <summary>
            /// The setup overload of docViewerNewDoc subtracts this from the computed left edge, so
            /// a positive value moves the viewer further left.
            /// </summary>
            public int extraLeftAdjustment { get; set; }
        }


        /// <summary>
        /// returning a collection of driver ifta
        /// </summary>
        public class quarterlyDriverIFTA
        {
            /// <summary>
            /// Looks the driver up in Helper.master_Drivers on every read with a DataTable.Select
            /// filter on DriverNumber. It returns the first row's FullName, or "" when no row
            /// matches.
            /// </summary>
            public string driverName
            {
                get
                {
                    string rtn = "";
                    DataRow[] drs = Helper.master_Drivers.Select("DriverNumber = '" + driverNumber + "'");
                    if (drs.Count() > 0)
                    {
                        rtn = drs[0]["FullName"].ToString();
                    }

                    return rtn;
                }
            }
            /// <summary>
            /// Lookup key for driverName. It defaults to "", which matches no driver row.
            /// </summary>
            public string driverNumber { get; set; } = "";
            public string truckNumber { get; set; } = "";
            public double ifta_miles { get; set; }
            public double ifta_galons { get; set; }
            public double ifta_miles_per_galon { get; set; }
            public double ifta_tax { get; set; }
            /// <summary>
            /// Defaults to "No file" rather than empty, so callers can show it before a report has
            /// been written.
            /// </summary>
            public string file_path { get; set; } = "No file";
            public string driverCouldHaveLessFuelIn { get; set; } = "";
            public string driverCouldHaveMoreFuelIn { get; set; } = "";
            /// <summary>
            /// Color is kept as a color-name string, defaulting to "LightSkyBlue", rather than as a
            /// Color value.
            /// </summary>
            public string color_code { get; set; } = "LightSkyBlue";
            public string mileageHighOrLow { get; set; } = "";

            /// <summary>
            /// Per-driver detail table. It has no initializer, so it is null until assigned.
            /// </summary>
            public System.Data.DataTable IFTA_DT { get; set; }
        }


        /// <summary>
        /// A packet file's path paired with its date, both stored as strings.
        /// </summary>
        public class BrokerPacketDocuments
        {
            public string FilePath { get; set; }

            public string FileDate { get; set; }
        }


        /// <summary>
        /// Process-wide table shared by every caller. It starts with no columns or rows.
        /// </summary>
        public static System.Data.DataTable quarterlyDriverIFTA_DT = new System.Data.DataTable();


        /// Manages numbers of a document when appropriate
        public static string PageRange(string toReplaceDash)
        {
            // Turns page text such as "2-4,7" into a comma list such as "2,3,4,7". pageList is the
            // fallback: the input with spaces removed and commas and dashes trimmed from the ends.
            // It is returned unchanged if anything in the try block throws, for example int.Parse
            // overflowing on a huge number.
            String pageList = toReplaceDash.Replace(" ", "").Trim(',').Trim('-').Trim();
            try
            {
                // Any letter returns the original text untouched. Callers then split on commas,
                // and int.TryParse drops the non-numeric tokens; "1,a" keeps page 1 only.
                if (Regex.IsMatch(toReplaceDash, @"[a-zA-Z]{1,}"))
                {
                    return toReplaceDash;
                }

                // Normalizes the text: spaces removed, one round of "--" collapsed to "-", line
                // breaks turned into commas, and doubled commas collapsed twice. For example, "2 -
                // 4,\n6" becomes "2-4,,6" and then "2-4,6".
                string expandedList = ""; string str = toReplaceDash.Replace(" ", "").Trim(',').Trim('-').Trim();
                str = str.Replace("--", "-").Trim(',').Trim('-').Trim();
                str = str.Replace("\n", ",");
                str = str.Replace("\r", ",");
                str = str.Replace(",,", ",").Trim(',');
                str = str.Replace(",,", ",").Trim(',');
                // The first word-bounded run of digits, dashes and commas must cover the whole
                // string. Otherwise the input is returned unchanged. For "1;3" the run is only
                // "1", its length 1 differs from 3, and the original text comes back.
                string replaceChars = System.Text.RegularExpressions.Regex.Match(str, @"\b[0-9\-\,]{1,}\b").Value;
                if (str != "" && replaceChars.Length != str.Length)
                {
                    return toReplaceDash;
                }

                // Finds each non-overlapping "a-b" pair. In "1-3-5" only "1-3" matches, so the
                // result is "1,2,3-5", and the later int.TryParse in combineDocuments drops "3-5".
                MatchCollection numbers = System.Text.RegularExpressions.Regex.Matches(str, @"(\d{1,}\-\d{1,})");
                List<string> numberStr = new List<string>();
                foreach (Match match in numbers)
                {
                    string strReplace = "";
                    string[] nums = match.Value.Split(new char[] { '-' });
                    int firstNum = int.Parse(nums[0]); int secondNum = int.Parse(nums[1]);
                    // The loops produce only the numbers strictly between the two ends. Both ends
                    // are added around them when the entry is built below.
                    int forwardStart = firstNum + 1; int backwardStart = firstNum - 1;
                    // Caps one range's expansion. The loop breaks once loopCount passes 10000, so
                    // at most 10001 inner numbers are written.
                    int loopCount = 0; int maxAcceptableValue = 10000;
                    // Ascending case: "2-5" fills "3,4,". Equal ends such as "3-3" produce no
                    // inner numbers and expand to "3,3", which selects that page twice.
                    if (firstNum <= secondNum)
                    {
                        for (int i = forwardStart; i < secondNum; i++)
                        {
                            strReplace += String.Format("{0},", i);
                            loopCount++;

                            if (loopCount > maxAcceptableValue)
                            {
                                break;
                            }
                        }
                    }
                    else if (firstNum > secondNum)
                    {
                        for (int i = backwardStart; i > secondNum; i--)
                        {
                            strReplace += String.Format("{0},", i);
                            loopCount++;

                            if (loopCount > maxAcceptableValue)
                            {
                                break;
                            }
                        }
                    }
                    // Each entry is "<matched text>|<expansion>", for example "2-4|2,3,4". The
                    // replace step below splits on the pipe.
                    numberStr.Add(String.Format("{0}|{1},{2}{3}", match.Value, firstNum, strReplace, secondNum));
                }

                expandedList = str;
                // Regex.Replace replaces every occurrence of the range at once. A repeated range
                // such as "2-4,2-4" is fully expanded on the first pass, and its second entry
                // finds nothing left to replace.
                foreach (var rangeEntry in numberStr)
                {
                    var from = rangeEntry.Split(new char[] { '|' })[0];
                    var to = rangeEntry.Split(new char[] { '|' })[1];
                    // The match must not touch another digit on either side, so replacing "1-2"
                    // leaves "11-2" alone.
                    expandedList = Regex.Replace(expandedList, @"(?<!\d)" + Regex.Escape(from) + @"(?!\d)", to);
                }

                // pageList is overwritten only after every step has succeeded. An exception
                // anywhere above leaves the trimmed fallback in place.
                pageList = expandedList;
            }
            catch
            {
            }
            return pageList;
        }


        /// <summary>
        ///  This method works all files to be combine files >=2
        /// </summary>
        /// <param name="inputFilesList"></param>
        public static string combineDocuments(List<string> inputFilesList)
        {
            // Runs in two phases. First, every non-PDF input is turned into a one-page PDF written
            // beside the source file, overwriting any PDF of that name. Then every input's .pdf
            // counterpart is merged in list order into a new file in the combined folder. One try
            // covers the whole conversion loop, so the first bad image ends all remaining
            // conversions and shows a message, but the merge still runs.
            string extention = ""; int totalPages = 0;

            try
            {
                foreach (string eachFile in inputFilesList)
                {
                    // Extensions are compared case-insensitively, so ".PDF" counts as a PDF and is
                    // not converted.
                    extention = Path.GetExtension(eachFile);
                    var fileName = Path.GetFileName(eachFile);
                    if (!extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        // Formats other than JPEG are first saved as a JPEG copy next to the
                        // original. The PDF step below always reads that .jpg file.
                        if (!extention.Equals(".jpg", StringComparison.OrdinalIgnoreCase))
                        {
                            // Read image file and create jpg file
                            System.Drawing.Image myImage = System.Drawing.Image.FromFile(eachFile);
                            myImage.Save((eachFile.Replace(extention, ".jpg")), System.Drawing.Imaging.ImageFormat.Jpeg);
                        }

                        // Get new file full path
                        string jpgFilePath = Path.ChangeExtension(eachFile, ".jpg");

                        // Create a new pdf document
                        var destinationDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 0, 0);

                        // New pdf stream
                        var pdfStream = new FileStream(Path.ChangeExtension(eachFile, ".pdf"), FileMode.Create, FileAccess.Write, FileShare.None);

                        // Assign pdf stream to destination file
                        var pdfWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(destinationDoc, pdfStream);

                        // Open destination doc
                        destinationDoc.Open();

                        // Create a new image file
                        var imgStrem = new FileStream(Path.ChangeExtension(eachFile, ".jpg"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        // Add in destination doc
                        iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(imgStrem);

                        // Define total height and width of (A4 size) page for scale
                        img.ScaleToFit(680F, 840F);

                        // One image becomes one A4 page with no margins. ScaleToFit keeps the
                        // aspect ratio within 680 by 840 points.
                        destinationDoc.Add(img);;

                        // Closing the document finishes this PDF. The merge phase reads it back
                        // through Path.ChangeExtension, so it must be closed before that phase
                        // starts.
                        destinationDoc.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed image read or save reaches this message. The merge below still runs,
                // and inputs left without a .pdf counterpart are skipped there.
                MessageBox.Show(ex.Message + "\n" + "\n" + " The allowed file formats are .jpg, .PNG, .TIF, .GIF");
            }

            try
            {
                string combinedLocation = combinedLocationCombined;
                if (!Directory.Exists(combinedLocation))
                    Directory.CreateDirectory(combinedLocation);

                // Removes every earlier merged file. A file that cannot be deleted, such as one
                // still open, is left in place silently.
                foreach (string currentfile in Directory.GetFiles(combinedLocation))
                {
                    try
                    {
                        File.Delete(currentfile);
                    }
                    catch
                    {
                    }
                }

                // The stamp uses a one- or two-digit month and a 12-hour "hh" clock with no AM/PM
                // marker. Two calls in the same second get the same name, and FileMode.Create
                // overwrites the earlier file.
                string ticks = DateTime.Now.ToString("Mddyyyyhhmmss");
                combinedFilePath_ = combinedLocation + "Combined_Pages_" + ticks + ".pdf";

                // PdfCopy appends the pages of each reader into this stream in input order. A PDF
                // input keeps all its pages.
                using (var fs = new FileStream(combinedFilePath_, FileMode.Create))
                {
                    totalPages = 0;

                    // Initialize document
                    var destinationDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);

                    // Create pdf copy
                    var pdfCopy = new iTextSharp.text.pdf.PdfCopy(destinationDoc, fs);

                    // Open destination doc
                    destinationDoc.Open();

                    foreach (var input_file in inputFilesList)
                    {
                        try
                        {
                            // Every input is read as its .pdf counterpart, which is why images
                            // were converted above. Inputs that cannot be read are skipped, so the
                            // result may have fewer pages than expected.
                            // Create new reader of current file
                            var reader = new iTextSharp.text.pdf.PdfReader(Path.ChangeExtension(input_file, ".pdf"));

                            // Add current file to destination doc
                            pdfCopy.AddDocument(reader);

                            // Count total pages
                            totalPages += reader.NumberOfPages;
                        }
                        catch
                        {
                        }
                    }//For

                    // Closing the document writes the merged PDF before the using block disposes
                    // the stream.
                    if (destinationDoc != null)
                    {
                        destinationDoc.Close();
                    }
                }//Using
            }
            catch (Exception ex)
            {
                // On failure the shared field holds an error message rather than a path. Callers
                // should test the result with File.Exists, not for an empty string.
                combinedFilePath_ = "Could not process " + ex.Message;
            }

            return combinedFilePath_;
        }//Method


        /// <summary>
        ///  This method works all files to be combine files >=2
        /// </summary>
        /// <param name="inputFilesList"></param>
        public static string combineDocuments(string[] inputFilesList)
        {
            // Array counterpart of the list overload, with the same two phases: image inputs are
            // converted to sibling PDFs, then every input's .pdf counterpart is merged into a new
            // file in the combined folder. It also stores its result in combinedFilePath_.
            string extention = ""; int totalPages = 0;

            try
            {
                foreach (string eachFile in inputFilesList)
                {
                    extention = Path.GetExtension(eachFile);
                    var fileName = Path.GetFileName(eachFile);
                    // Case-insensitive check: only non-PDF inputs go through the image-to-PDF
                    // conversion.
                    if (!extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        // JPEG inputs are used as they are. Other image types are first saved as a
                        // JPEG beside the original.
                        if (!extention.Equals(".jpg", StringComparison.OrdinalIgnoreCase))
                        {
                            // Read image file and create jpg file
                            System.Drawing.Image myImage = System.Drawing.Image.FromFile(eachFile);
                            myImage.Save((eachFile.Replace(extention, ".jpg")), System.Drawing.Imaging.ImageFormat.Jpeg);
                        }

                        // Get new file full path
                        string jpgFilePath = Path.ChangeExtension(eachFile, ".jpg");

                        // Create a new pdf document
                        var destinationDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 0, 0);

                        // New pdf stream
                        var pdfStream = new FileStream(Path.ChangeExtension(eachFile, ".pdf"), FileMode.Create, FileAccess.Write, FileShare.None);

                        // Assign pdf stream to destination file
                        var pdfWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(destinationDoc, pdfStream);

                        // Open destination doc
                        destinationDoc.Open();

                        // Create a new image file
                        var imgStrem = new FileStream(Path.ChangeExtension(eachFile, ".jpg"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        // Add in destination doc
                        iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(imgStrem);

                        // Define total height and width of (A4 size) page for scale
                        img.ScaleToFit(680F, 840F);

                        // One image per A4 page with no margins, scaled to fit within 680 by 840
                        // points.
                        destinationDoc.Add(img);;

                        // The page PDF must be closed here so the merge loop below can open it
                        // with PdfReader.
                        destinationDoc.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing conversion stops the loop, but the merge still runs with
                // whatever .pdf files exist.
                MessageBox.Show(ex.Message + "\n" + "\n" + " The allowed file formats are .jpg, .PNG, .TIF, .GIF");
            }

            try
            {
                string combinedLocation = combinedLocationCombined;
                if (!Directory.Exists(combinedLocation))
                    Directory.CreateDirectory(combinedLocation);

                // Clears earlier merged files. Delete failures are ignored and those files stay.
                foreach (string currentfile in Directory.GetFiles(combinedLocation))
                {
                    try
                    {
                        File.Delete(currentfile);
                    }
                    catch
                    {
                    }
                }

                {
                    // Same stamp as the list overload: a 12-hour clock without AM/PM, so calls in
                    // the same second overwrite one file.
                    string ticks = DateTime.Now.ToString("Mddyyyyhhmmss");
                    combinedFilePath_ = combinedLocation + "Combined_Pages_" + ticks + ".pdf";

                    using (var fs = new FileStream(combinedFilePath_, FileMode.Create))
                    {
                        totalPages = 0;

                        // Initialize document
                        var destinationDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);

                        // Create pdf copy
                        var pdfCopy = new iTextSharp.text.pdf.PdfCopy(destinationDoc, fs);

                        // Open destination doc
                        destinationDoc.Open();

                        // Inputs are read as their .pdf counterparts. A file that cannot be opened
                        // is skipped, so the result can have fewer pages than the inputs.
                        foreach (var input_file in inputFilesList)
                        {
                            try
                            {
                                // Create new reader of current file
                                var reader = new iTextSharp.text.pdf.PdfReader(Path.ChangeExtension(input_file, ".pdf"));

                                // Add current file to destination doc
                                pdfCopy.AddDocument(reader);

                                // Count total pages
                                totalPages += reader.NumberOfPages;
                            }
                            catch
                            {
                            }
                        }//For

                        // Closing the document flushes the merged PDF before the stream is
                        // disposed.
                        if (destinationDoc != null)
                        {
                            destinationDoc.Close();
                        }
                    }//Using
                }
            }
            catch (Exception ex)
            {
                // On failure the returned value is a message starting "Could not process ", not a
                // path.
                combinedFilePath_ = "Could not process " + ex.Message;
            }

            return combinedFilePath_;
        }//Method


        /// <summary>
        /// Instance property over a static field, so every instance sees the result of the last
        /// combineDocuments call made anywhere.
        /// </summary>
        public string combinedFilePath
        {
            get
            {
                return combinedFilePath_;
            }
        }


        /// <summary>
        /// Returns the path the grid export last chose. It is set before Excel starts, so it can
        /// name a file that was never written if that export failed.
        /// </summary>
        public static string SavedExcelOrPDFDocument
        {
            get
            {
                return savedExcelOrPDFDocument;
            }
        }


        /// <summary>
        /// Splits document into individual pages
        /// </summary>
        /// <param name="inputFile"></param>
        public static List<string> splitDocuments(string inputFile)
        {
            // Writes each page of inputFile to its own PDF in the split folder and returns the
            // paths in page order, so index i holds page i+1. It returns an empty list when
            // inputFile is empty or missing. If reading fails partway, it returns the pages
            // written so far.
            List<string> rtn = new List<string>();
            string folder = combinedLocationForSplit;

            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            // The combined folder is created and emptied here too, so a split always starts both
            // work folders fresh.
            if (!Directory.Exists(combinedLocationCombined))
                Directory.CreateDirectory(combinedLocationCombined);
            // Only top-level files are removed, so the nested combined folder survives. The input
            // is spared only when its path string matches exactly.
            foreach (string currentfile in Directory.GetFiles(folder))
            {
                if (inputFile != currentfile)
                {
                    try
                    {
                        File.Delete(currentfile);
                    }
                    catch
                    {
                    }
                }
            }
            foreach (string file in Directory.GetFiles(combinedLocationCombined))
            {
                if (inputFile != file)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }

            if (inputFile.Length > 0)
            {
                if (File.Exists(inputFile))
                {
                    try
                    {
                        // The name suffix below is the tick count with its first ten digits
                        // dropped. That keeps the fast-changing tail, so pages from separate calls
                        // get different names.
                        string PDFFileName = inputFile;

                        // Each output file takes 1 page
                        string indexed = DateTime.Now.Ticks.ToString().Substring(10);
                        PdfReader reader = new PdfReader(PDFFileName);
                        int x = 0;

                        // iTextSharp numbers pages from 1, matching the page numbers PageRange
                        // produces.
                        for (int i = 1; i <= reader.NumberOfPages; i++)
                        {
                            // The output name is the source name with its extension, whatever its
                            // casing, replaced by "<ticks>-Pg <n>.pdf". Pages are numbered from 1,
                            // matching what PageRange produces.
                            string outputPdfPath = folder + Path.GetFileNameWithoutExtension(inputFile) + indexed + "-" + "Pg " + i.ToString() + ".pdf";

                            Document document = new Document();
                            // PdfSmartCopy writes the one imported page into a new document, and
                            // closing the document completes that page's file.
                            PdfSmartCopy copy = new PdfSmartCopy(document, new FileStream(outputPdfPath, FileMode.Create));
                            document.Open();
                            copy.AddPage(copy.GetImportedPage(reader, i));
                            document.Close();
                            // Adding in loop order keeps the list aligned with page numbers. The
                            // single-file combineDocuments relies on this when it indexes with
                            // page - 1.
                            rtn.Add(outputPdfPath);
                            x++;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return rtn;
        }


        /// <summary>
        ///  This method works if document to be combined is only one file
        /// </summary>
        /// <param name="sourceFileToSplitAndCombine"></param>
        public static string combineDocuments(string sourceFileToSplitAndCombine, string pageRangeAndSortOrder)
        {
            // Selects pages from one PDF by text such as "4-2,5", in the given order. It splits
            // the source into pages, expands the text with PageRange and merges the chosen page
            // files. For a five-page source, "4-2,5" becomes "4,3,2,5" and yields pages 4, 3, 2
            // and 5. It returns "" when no valid page is chosen.
            string combinedDocLocation = "";
            List<string> listOfSelectedFiles = new List<string>();
            List<string> originalFileSplits = splitDocuments(sourceFileToSplitAndCombine);

            //convert 2-4 to 2,3,4
            string pageRange = PageRange(pageRangeAndSortOrder);
            foreach (var rng_ in pageRange.Split(new char[] { ',' }))
            {
                // Non-numeric tokens fail TryParse and are dropped. Page numbers below 1 or above
                // the page count are dropped as well. Repeated numbers are kept, so a page can
                // appear twice.
                if (int.TryParse(rng_, out int selectedPage))
                {
                    if (selectedPage > 0 && selectedPage <= originalFileSplits.Count)
                    {
                        listOfSelectedFiles.Add(originalFileSplits[selectedPage - 1]);
                    }
                }
            }

            // The split pages are already PDFs, so the list overload skips its image conversion
            // and only merges them.
            if (listOfSelectedFiles.Count > 0)
            {
                combinedDocLocation = combineDocuments(listOfSelectedFiles);
            }

            return combinedDocLocation;
        }//Method


        /// <summary>
        /// Draws page 1 of letterHeadToAdd beneath every page of docToAddLetterHead, unscaled from
        /// the page origin, and writes the result to docSignedStamped. That path is returned even
        /// if stamping failed, because the catch is empty. Both readers are built before the try,
        /// so an unreadable input path throws to the caller.
        /// </summary>
        public static string AddCompanyStationary(string docToAddLetterHead, string letterHeadToAdd, string docSignedStamped)
        {
            string rtn = docSignedStamped;
            PdfReader reader = new PdfReader(docToAddLetterHead);
            PdfReader factorReader = new PdfReader(letterHeadToAdd);

            try
            {
                // The stamper is disposed at the end of this using, while both readers are still
                // open. It reads their content when it writes the output, and the readers are
                // closed only afterwards in finally.
                using (PdfStamper stamper = new PdfStamper(reader, new FileStream(docSignedStamped, FileMode.Create)))
                {
                    // Insert the company letter head image
                    PdfImportedPage factorLetterHead = stamper.GetImportedPage(factorReader, 1);
                    // GetUnderContent puts the letterhead behind each page's existing content, so
                    // the page's text stays on top.
                    int n = reader.NumberOfPages;
                    for (int i = 1; i <= n; i++)
                    {
                        stamper.GetUnderContent(i).AddTemplate(factorLetterHead, 0, 0);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                factorReader.Close();
                factorReader.Dispose();
                reader.Close();
                reader.Dispose();
            }
            return rtn;
        }


        /// Create document caption
        public static iTextSharp.text.pdf.PdfPTable bottomCaption()
        {
            // Builds a one-cell, 540-point, fixed-width table holding a small italic centered
            // caption. The white border makes the cell edge invisible on a white page. The caller
            // places it with WriteSelectedRows at an absolute position.
            string captionText = "Powered by TalneVik";
            iTextSharp.text.pdf.PdfPTable bottomCaption_ = new iTextSharp.text.pdf.PdfPTable(1);
            bottomCaption_.TotalWidth = 540;
            bottomCaption_.LockedWidth = true;

            iTextSharp.text.pdf.PdfPCell header = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(captionText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.ITALIC, iTextSharp.text.BaseColor.BLACK)));
            header.BackgroundColor = iTextSharp.text.BaseColor.WHITE;
            header.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
            header.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
            bottomCaption_.AddCell(header);

            return bottomCaption_;
        }


        /// <summary>
        /// Shows docSetup.file_path if that file exists; otherwise it asks the user to pick a PDF.
        /// It returns the path shown, "No document selected" on cancel or on any exception, and
        /// "Done" only when the dialog returns OK for a file that no longer exists.
        /// </summary>
        public static string getNewDocument(documentDisplaySetup docSetup)
        {
            string rtn = "Done";
            try
            {
                if (File.Exists(docSetup.file_path))
                {
                    // The setup is stored before the viewer opens, so the shared field holds it
                    // even if showing the document fails.
                    document_display_setup = docSetup;
                    // The carrier and destination come from Helper, not from docSetup's own
                    // MC_Number and docDestination. Screen two and rename controls are always off
                    // here.
                    docViewerNewDoc(docSetup.file_path, docSetup.deptNumber, Helper.carrier.Item1, Helper.doc_Destination, docSetup.showDeleteButton,
                        docSetup.showDocSelectionControls, docSetup.isNewRateCon, false, false, docSetup.SelectedOption); // Display document
                    rtn = docSetup.file_path;
                }
                else
                {
                    OpenFileDialog open_dialog = new OpenFileDialog(); //create dialog
                    open_dialog.Filter = "PDF Documents (*.pdf)|*.pdf"; // file types 
                    using (open_dialog)
                    {
                        // With SelectedOption "BOL", deptName "Load" and id_number "12345", the
                        // dialog title reads "Select BOL for Load 12345".
                        open_dialog.Title = !String.IsNullOrWhiteSpace(docSetup.SelectedOption) ? "Select " + docSetup.SelectedOption + " for " + docSetup.deptName + " " + docSetup.id_number : open_dialog.Title;

                        if (open_dialog.ShowDialog() == DialogResult.OK)
                        {
                            // Stored on OK even when the chosen file then turns out to be missing.
                            document_display_setup = docSetup;
                            if (File.Exists(open_dialog.FileName))
                            {
                                docViewerNewDoc(open_dialog.FileName, docSetup.deptNumber, Helper.carrier.Item1, Helper.doc_Destination, docSetup.showDeleteButton,
                                    docSetup.showDocSelectionControls, docSetup.isNewRateCon, false, false, docSetup.SelectedOption); // Display document
                                // document_display_setup and docSetup are the same object, so this
                                // also updates the caller's file_path.
                                document_display_setup.file_path = open_dialog.FileName;
                                rtn = open_dialog.FileName;
                            }
                        }
                        else
                        {
                            showAlert.msg_Info("No document was selected", "NO DOCUMENT SELECTED");
                            rtn = "No document selected";
                        }
                    }
                }
            }//Try
            catch
            {
                rtn = "No document selected";
            }//Catch

            return rtn;
        }

        /// <summary>
        /// Forwards to displayDocuments.getNewDoc with the given viewer, which may be null.
        /// </summary>
        public static void displayThisPdfDocument(string doc_to_show, PdfViewerNet.PdfViewer pdfViewer = null)
        {
            displayDocuments.getNewDoc(doc_to_show, pdfViewer);
            
        }//Method End

        public static void displayThisPdfDocument(string doc_to_show, Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewer = null)
        {
        }//Method End


        public static void displayThisPdfDocument(string doc_to_show, Form frmShow = null)
        {
        }//Method End


        /// <summary>
        /// Reloads a Syncfusion viewer with a document. A null viewer returns at once. The previous
        /// document is unloaded first, and errors there are ignored. If the load fails and the path
        /// lies under Helper.doc_Destination, the local copy is deleted, fetched again and loaded
        /// once more.
        /// </summary>
        private void getNewDoc(string doc_to_show, Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewer = null, bool UseThisOne = false)
        {
            if (pdfViewer == null)
            {
                return;
            }

            try
            {
                pdfViewer.Unload();
            }
            catch
            {
            }

            if (File.Exists(doc_to_show))
            {
                string docIDNumber_ = "";

                pdfViewer.Load(doc_to_show);

                // Recovery is attempted only when the load did not report an error but left
                // IsDocumentLoaded false.
                if (pdfViewer.IsDocumentLoaded == false)
                {
                    if (doc_to_show.Contains(Helper.doc_Destination))
                    {
                        // The number is the first run of four or more digits after the destination
                        // prefix is removed. For "/1001/55-BOL.pdf" that is "1001", the department
                        // folder name.
                        Match regexMatch = Regex.Match(doc_to_show.Replace(Helper.doc_Destination, ""), @"[0-9]{4,}");
                        if (regexMatch.Success)
                        {
                            docIDNumber_ = regexMatch.Value;

                            // The local file is deleted before the download, so ftp_Download_Doc
                            // writes a fresh copy.
                            ELNEBEX.BusinessLogic.edits.makeEdits.deleteDocuments(doc_to_show, "");

                            try
                            {
                                new ftp_Download_Doc((new FileInfo(doc_to_show)).Name, docIDNumber_);
                            }
                            catch
                            {
                            }

                            try
                            {
                                pdfViewer.Load(doc_to_show);
                            }
                            catch
                            {
                            }
                        }
                    }
                }//If

                // Set whenever the file existed at the start, whether or not the viewer finally
                // loaded it.
                Helper.viewDocPath = doc_to_show;
            }//If File exist

        }//Method


        /// <summary>
        /// Displays docSetup.file_path with its screen-two and rename flags, after only an
        /// extension check. The existence check is left to docViewerNewDoc, which tries a download.
        /// A null path makes FileInfo throw, and the method returns "No document selected".
        /// </summary>
        public static string getNewDocument(documentDisplaySetup docSetup, string existingDocument)
        {
            string rtn = "Done";
            try
            {
                document_display_setup = docSetup;
                // FileInfo does not need the file to exist. The lowercased extension only has to
                // contain "pdf".
                if (new FileInfo(docSetup.file_path).Extension.ToLower().Contains("pdf"))
                {
                    docViewerNewDoc(docSetup.file_path, docSetup.deptNumber, Helper.carrier.Item1, Helper.doc_Destination, docSetup.showDeleteButton,
                        docSetup.showDocSelectionControls, docSetup.isNewRateCon, docSetup.screen2on, docSetup.showDocRenameControls, ""); // Display document
                    rtn = docSetup.file_path;
                }
                else
                {
                    showAlert.msg_Info("No valid pdf document was selected", "NO DOCUMENT SELECTED");
                    rtn = "No document selected";
                }

            }//Try
            catch
            {
                rtn = "No document selected";
            }//Catch

            return rtn;
        }//Method


        /// <summary>
        /// Asks for a PDF and opens it as a load document, without a delete button and with
        /// selection controls. Helper.loadNumberKeeper is set only when the dialog returns OK. OK
        /// returns "Done" even if the chosen file is missing; cancel or an error returns "No
        /// document selected".
        /// </summary>
        public static string getNewDocument(string load_number_number)
        {
            string rtn = "Done";
            try
            {
                OpenFileDialog open_dialog = new OpenFileDialog(); //create dialog
                open_dialog.Filter = "PDF Documents (*.pdf)|*.pdf"; // file types 
                using (open_dialog)
                {
                    if (open_dialog.ShowDialog() == DialogResult.OK)
                    {
                        Helper.loadNumberKeeper = load_number_number;
                        if (File.Exists(open_dialog.FileName))
                        {
                            docViewerNewDoc(open_dialog.FileName, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination, "No", "Yes", "No", false, false, ""); // Display document
                        }
                    }
                    else
                    {
                        showAlert.msg_Info("No document was selected", "NO DOCUMENT SELECTED");
                        rtn = "No document selected";
                    }
                }
            }//Try
            catch
            {
                rtn = "No document selected";
            }//Catch

            return rtn;
        }


        /// <summary>
        /// Reads a rate confirmation and shows it. The path is stored in Helper and on the message
        /// form, and a wait counter appears while readRateCon parses the file. The parsed result is
        /// preloaded into frmRateConReadMessage before that form is created and shown. The PDF
        /// viewer opens last, marked as a new rate con with selection controls hidden.
        /// </summary>
        private static void ShowPreparedRateConDocument(String fileToShow)
        {
            Helper.theRateCon = fileToShow;
            frmRateConReadMessage.rateConJustRead = fileToShow;
            showAlert.getProcessingCounter("New Rate Con...", "Processing, please wait...", 1000);
            try
            {
                readRateCon rateCon = new readRateCon(fileToShow);

                // Preloading puts the parsed result in place before the form is constructed below.
                frmRateConReadMessage.SetPreloadedRateCon(fileToShow, rateCon);
            }
            finally
            {
                // Close wait form here.
                showAlert.getProcessingCounter("", "");
            }

            frmRateConReadMessage rateConMessage = new frmRateConReadMessage();
            rateConMessage.Show();
            // Position and width are captured after Show.
            Helper.rateConLeft = rateConMessage.Left;
            Helper.rateConWidth = rateConMessage.Width;

            if (File.Exists(fileToShow))
            {
                docViewerNewDoc(fileToShow, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "Yes", false, false, ""); // Display document
            }
        }//Method endls


  /// <summary>
  /// Opens a rate confirmation from rateConDoc when that file exists; otherwise it asks the user to
  /// pick one. It returns "Done" whether or not a file was chosen. It returns "No document
  /// selected" after showing an error message when reading or display throws.
  /// </summary>
  public static string getNewDocumentRateCon(string rateConDoc = "")
  {
    validate.protectFiles.mcGet();

    string rtn = "Done";
    // Cleared before each new rate con, so an earlier request to close the rate con and BOL
    // screens does not carry over.
    frmRateConReadMessage.closeRateConAndBOL_Screens = false;


    // The settings file's first part has the form "H<height>:W<width>". For "H900:W1600" the
    // height is 900. Only the height is read here; when parsing fails, Helper.formHeight stays as
    // it was.
    if (File.Exists(Helper.formHeightWidthFile))
    {
      string formHeightWidthExactPosition = File.ReadAllText(Helper.formHeightWidthFile);
      if (!string.IsNullOrWhiteSpace(formHeightWidthExactPosition) && int.TryParse(formHeightWidthExactPosition.Split(':')[0].Replace("H", ""), out int fullHeight))
      {
        Helper.formHeight = fullHeight;
      }
    }

    try
    {
      string fileToShow = "";
      // The default "" fails File.Exists, so calling without an argument goes straight to the
      // dialog.
      if (File.Exists(rateConDoc))
      {
        fileToShow = rateConDoc;
        ShowPreparedRateConDocument(fileToShow);
      }
      else
      {

        OpenFileDialog open_dialog = new OpenFileDialog(); //create dialog
        open_dialog.Filter = "PDF Documents (*.pdf)|*.pdf"; // file types 
        using (open_dialog)
        {
          if (open_dialog.ShowDialog() == DialogResult.OK)
          {
            fileToShow = open_dialog.FileName;
          }

          // After a cancel, fileToShow is still "", so nothing is shown and "Done" is returned.
          if (File.Exists(fileToShow))
          {
            ShowPreparedRateConDocument(fileToShow);
          }
        }
      }
    }//Try
    catch
    {
      showAlert.msg_Info("There was an error while processing the Rate Con, please try again", "ERROR PROCESSING RATE CON");
      rtn = "No document selected";
    }//Catch

    return rtn;
  }//Method



        /// <summary>
        /// Asks for a CSV or Excel file of loads and reads it into a table. When the table has
        /// rows, it processes the loads on a background worker. The UI thread pumps events until
        /// the worker finishes, so the call blocks its caller while the window stays responsive. An
        /// error message appears only for failures outside the worker.
        /// </summary>
        public static string getNewDocumentAmazonLoads()
        {
            validate.protectFiles.mcGet();

            string rtn = "Done";
            try
            {
                string fileToShow = "";
                OpenFileDialog open_dialog = new OpenFileDialog(); //create dialog
                open_dialog.Filter = "Excel,CSV Files (*.csv,*.xls,*.xlsx)|*.csv;*.xls;*.xlsx|CSV Files (*.csv)|*.csv|Excel 97-2003 Files (*.xls)|*.xls|Excel Workbooks (*.xlsx)|*.xlsx";
                open_dialog.FilterIndex = 1;// file types 
                using (open_dialog)
                {
                    if (open_dialog.ShowDialog() == DialogResult.OK)
                    {
                        fileToShow = open_dialog.FileName;
                        // The master tables are captured on the UI thread before the worker
                        // starts, and the worker uses these references.
                        System.Data.DataTable script_CodesAndNames = Helper.master_Loads;
                        System.Data.DataTable call_Trucks_Data = Helper.master_Trucks;
                        System.Data.DataTable call_Drivers_Data = Helper.master_Drivers;

                        System.Data.DataTable dtAmzLoads = readExcelAndCSV.readDataToTable(fileToShow);
                        if (dtAmzLoads.Rows.Count > 0)   // STEP 2: Check if table contains Amazon Data
                        {
                            try
                            {
                                var bw = new BackgroundWorker();
                                // An exception thrown inside DoWork is delivered to
                                // RunWorkerCompleted rather than thrown here. The catch below
                                // therefore sees only failures to start the worker.
                                bw.DoWork += (s, ee) =>
                                {
                                    bool allowUpdate = true;

                                    // First stage: matches the file's rows against broker code
                                    // rows for one fixed broker name. The second stage takes its
                                    // New_Load_Entries together with the loads, trucks and drivers
                                    // tables.
                                    System.Data.DataTable Amz_Cities_States_Codes = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblBrokerCodes WHERE BrokerName = 'AMAZON'");
                                    ELNEBEX.BusinessLogic.read_documents.AmazonLoads amz_Outputs3 = new ELNEBEX.BusinessLogic.read_documents.AmazonLoads(dtAmzLoads, Amz_Cities_States_Codes);

                                    ELNEBEX.BusinessLogic.read_documents.AmazonLoads amz_Outputs4 = new ELNEBEX.BusinessLogic.read_documents.AmazonLoads(
                                        amz_Outputs3.New_Load_Entries, script_CodesAndNames, call_Trucks_Data,
                                        call_Drivers_Data, allowUpdate);
                                };

                                bw.RunWorkerCompleted += (s, ee) =>
                                {
                                };
                                bw.RunWorkerAsync();
                                // DoEvents keeps the form painting and responding while this
                                // method waits for the worker.
                                while ((bw.IsBusy))
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch
                            {

                            }
                            finally
                            {
                                // Set in finally, so the reload flag is raised whether or not
                                // processing succeeded.
                                Helper.updateLoadsNow = "Yes";
                            }
                        }

                    }
                }
            }//Try
            catch
            {
                showAlert.msg_Info("There was an error while processing the Amazon loads, please try again", "ERROR PROCESSING AMAZON LOADS");
                rtn = "No document selected";
            }//Catch

            return rtn;
        }


        /// <summary>
        /// Exports the visible grid columns to a new Excel workbook through interop. It adds a
        /// styled table, optional per-state and total mileage summaries, saves a copy into a new
        /// desktop folder and opens that folder. Any failure shows its message. Excel must be
        /// installed, since a real Excel instance is started.
        /// </summary>
        public static void saveAsExcel(DataGridView dgvSource, string reportName = "", format.columnFormats formatFields = null, string start_date = "", string end_date = "")
        {
            // Without a name, the user is prompted. If the prompt is cancelled, reportName stays
            // "" and the file is named "_Report_<stamp>.xlsx".
            if (reportName == "")
            {
                formForInput frmI = new formForInput("Excel File Name_text_excel", "Any Name");

                frmI.Name = "REPORT NAME OR TITLE";
                frmI.ShowDialog();

                DialogResult dialogResult = frmI.DialogResult;
                if (dialogResult == DialogResult.OK)
                {
                    // After OK, the entered text is read from Helper.okCancel_StringData_1.
                    reportName = Helper.okCancel_StringData_1;
                }
            }

            // Random.Next with bounds 1000 and 5000 returns 1000 to 4999. The suffix keeps two
            // exports in the same minute apart.
            int randomSuffix = new Random().Next(1000, 5000);
            string folderLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/TalneVik/" + "ExcelFiles" + "/" + DateTime.Now.ToString("MM.dd.yyyy hh.mm tt") + "-" + randomSuffix.ToString();
            if (!Directory.Exists(folderLocation))
            {
                Directory.CreateDirectory(folderLocation);
            }

            // Stored before Excel starts, so SavedExcelOrPDFDocument names this path even if the
            // export later fails.
            savedExcelOrPDFDocument = folderLocation + "/" + reportName + "_Report_" + DateTime.Now.ToString("Mddyyyyhhmmss") + ".xlsx";
            try
            {
                //launch excel
                Application oXL = new Application();
                // The new workbook becomes active, so oXL.Cells and oXL.Columns below refer to its
                // first sheet.
                oXL.Application.Workbooks.Add(Missing.Value);
                oXL.Columns.ColumnWidth = 15;

                //export field headers
                int colIndex2 = 0;
                // Hidden columns are skipped, and visible ones are packed left with no gaps. If
                // grid columns A and C are visible and B is hidden, C lands in Excel column 2.
                for (int i = 1; i < dgvSource.Columns.Count + 1; i++)
                {
                    if (dgvSource.Columns[i - 1].Visible == true)
                    {
                        int headerColumn = colIndex2 + 1;
                        string Header = dgvSource.Columns[i - 1].HeaderText.Trim();
                        // Underscores become spaces and "LoadNumber" becomes "Load Number". Other
                        // header text is kept as it is.
                        oXL.Cells[1, headerColumn] = Header.Replace("_", " ").Replace("LoadNumber", "Load Number");
                        colIndex2++; ;
                    }
                }

                //export rows and columns
                colIndex2 = 0;
                // Row 1 holds headers. After the loop, rowIndex is the last data row, which is the
                // row count plus 1.
                int rowIndex = 1;
                for (int i = 0; i < dgvSource.Rows.Count; i++)
                {
                    //for each row
                    rowIndex++;
                    colIndex2 = 0;
                    // A null cell writes nothing, but colIndex2 still advances for each visible
                    // column, so later values stay in the correct Excel columns.
                    for (int j = 0; j < dgvSource.Columns.Count; j++)
                    {
                        if (dgvSource.Columns[j].Visible == true)
                        {
                            if (dgvSource.Rows[i].Cells[j].Value != null)
                            {
                                // formatFields names columns by their Excel letter after hidden
                                // columns are removed, not by grid position.
                                if (formatFields != null)
                                {
                                    int excelColumn = colIndex2 + 1;
                                    string columnLetter = format.columnNumberToColumnLetter(excelColumn);

                                    // Dollar and percent columns are written as numbers. Text that
                                    // does not parse becomes 0.
                                    if ((formatFields.dollarFieldsString != null && formatFields.dollarFieldsString.Contains(columnLetter)) ||
                                        (formatFields.percentFieldsString != null && formatFields.percentFieldsString.Contains(columnLetter)))
                                    {

                                        Double doubleValue = 0;
                                        Double.TryParse(dgvSource.Rows[i].Cells[j].Value.ToString(), out doubleValue);
                                        oXL.Cells[i + 2, excelColumn] = doubleValue;

                                        // Percent is checked first, so a column listed both as
                                        // dollar and percent gets the percent format.
                                        if (formatFields.percentFieldsString != null && formatFields.percentFieldsString.Contains(columnLetter))
                                        {
                                            // Excel shows the stored value times 100, so 0.25
                                            // appears as 25.00%.
                                            oXL.Cells[i + 2, excelColumn].NumberFormat = "#0.00%";
                                        }
                                        else if (formatFields.dollarFieldsString != null && formatFields.dollarFieldsString.Contains(columnLetter))
                                        {
                                            oXL.Cells[i + 2, excelColumn].NumberFormat = "$ #,##0.00";
                                        }

                                    }
                                    else if (formatFields.textFieldsString != null && formatFields.textFieldsString.Contains(columnLetter))
                                    {
                                        // The text format is set before the value, so Excel keeps
                                        // it as typed, including leading zeros.
                                        oXL.Cells[i + 2, excelColumn].NumberFormat = "@";
                                        oXL.Cells[i + 2, excelColumn] = dgvSource.Rows[i].Cells[j].Value.ToString();
                                    }
                                    else
                                    {
                                        oXL.Cells[i + 2, excelColumn] = dgvSource.Rows[i].Cells[j].Value.ToString();
                                    }//If 
                                }
                                else
                                {
                                    // Without formatFields, ID-like columns are forced to text by
                                    // the grid column's Name, not its header text.
                                    if (new List<string>() { "LoadNumber", "Load_Number", "DriverNumber", "LoadDriver1", "LoadTruck", "LoadDispatcher", "Dispatcher" }.Contains(dgvSource.Columns[j].Name))
                                    {
                                        oXL.Cells[i + 2, colIndex2 + 1].NumberFormat = "@";
                                    }

                                    oXL.Cells[i + 2, colIndex2 + 1] = dgvSource.Rows[i].Cells[j].Value.ToString();
                                }
                            }

                            colIndex2++;
                        }//Visible==true

                    }
                }


                // The range width uses the total grid column count, with hidden columns included.
                int columnCount = dgvSource.Columns.Count;
                // With 5 columns and 10 data rows, rowIndex is 11 and the corner is "E11".
                string rightMostCell = String.Format("{0}{1}", format.columnNumberToColumnLetter(columnCount), rowIndex);
                string columnHeaders = format.columnNumberToColumnLetter(columnCount) + "1";


                Microsoft.Office.Interop.Excel.Range xlRange = oXL.get_Range("A1", rightMostCell);
                dynamic xlWorkSheet = oXL.ActiveSheet;
                // Turns the range into an Excel table whose first row is its header (xlYes). The
                // style is then applied by looking the table up by name.
                xlWorkSheet.ListObjects.Add(Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcRange, xlRange, Type.Missing, Microsoft.Office.Interop.Excel.XlYesNoGuess.xlYes, Type.Missing).Name = "TestTable";

                xlWorkSheet.ListObjects["TestTable"].TableStyle = "TableStyleMedium1";
                // Black fill and white text override the table style on the header row only.
                oXL.get_Range("A1", columnHeaders).Interior.Color = ColorTranslator.ToOle(Color.Black);
                oXL.get_Range("A1", columnHeaders).Font.Color = ColorTranslator.ToOle(Color.White);


                /// Totals
                System.Data.DataTable dt = ((System.Data.DataTable)dgvSource.DataSource).Copy();
                // Summaries are added only for the state mileage layout: a State column and fewer
                // than seven columns.
                if (dt != null && dt.Columns.Contains("State") && dt.Columns.Count < 7)
                {
                    try
                    {
                        // Distinct state names in sorted order.
                        List<string> stateNames = dt.AsEnumerable().Select(drr => drr["State"].ToString())
                                        .GroupBy(g => g)
                                        .OrderBy(g => g.Key)
                                        .Select(g => g.Key).ToList();

                        // The state summary starts two columns past the grid column count, leaving
                        // one blank column.
                        string quarterStateSummary1 = format.columnNumberToColumnLetter(columnCount + 2);
                        string quarterStateSummary2 = format.columnNumberToColumnLetter(columnCount + 3);
                        string quarterStateSummary3 = format.columnNumberToColumnLetter(columnCount + 4);

                        oXL.Cells[1, quarterStateSummary1] = "Mileage Summary By State";
                        // Merge(true) merges across each row of the range, giving one title cell
                        // over the two summary columns.
                        oXL.get_Range(quarterStateSummary1 + 1, quarterStateSummary2 + 1).Merge(true); ; //Merging needs to be set to True, when setting value of merged cell
                        oXL.get_Range(quarterStateSummary1 + 1, quarterStateSummary2 + 1).Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                        oXL.get_Range(quarterStateSummary1 + 1, quarterStateSummary2 + 1).Font.Color = ColorTranslator.ToOle(Color.White);
                        oXL.get_Range(quarterStateSummary1 + 1, quarterStateSummary2 + 1).Font.Size = 14;

                        oXL.Cells[2, quarterStateSummary1] = "State";
                        oXL.Cells[2, quarterStateSummary2] = "Miles";

                        rowIndex = 3;
                        foreach (string state in stateNames)
                        {
                            // Sums Total_State_Miles per state. Rows (TX, 100), (TX, 50) and (OK,
                            // 30) give OK 30 and TX 150. A value that does not convert throws, and
                            // the catch skips the rest of this summary.
                            double driverFuelMileageTotal = dt.AsEnumerable().Where(stateRow => stateRow["State"].ToString() == state).Select(stateRow => Convert.ToDouble(stateRow["Total_State_Miles"].ToString())).ToList().Sum();
                            oXL.Cells[rowIndex, quarterStateSummary1] = state;
                            oXL.Cells[rowIndex, quarterStateSummary2] = driverFuelMileageTotal;
                            rowIndex++;
                        }

                        // Table range from the "State/Miles" header in row 2 down to rowIndex.
                        Microsoft.Office.Interop.Excel.Range xlRange2 = oXL.get_Range(quarterStateSummary1 + 2, String.Format("{0}{1}", quarterStateSummary2, rowIndex));
                        dynamic xlWorkSheet2 = oXL.ActiveSheet;
                        xlWorkSheet2.ListObjects.Add(Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcRange, xlRange2, Type.Missing, Microsoft.Office.Interop.Excel.XlYesNoGuess.xlYes, Type.Missing).Name = "TestTable2";
                        xlWorkSheet2.ListObjects["TestTable2"].TableStyle = "TableStyleMedium9";
                        oXL.get_Range(quarterStateSummary1 + "2", quarterStateSummary2 + "2").Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                        oXL.get_Range(quarterStateSummary1 + "2", quarterStateSummary2 + "2").Font.Color = ColorTranslator.ToOle(Color.White);
                    }
                    catch
                    {

                    }

                    try
                    {
                        // Dates are shown through format.dateFormat_to_display. An empty date
                        // stays "".
                        string quarterFuelSoldOn1 = start_date == "" ? "" : format.dateFormat_to_display(start_date);
                        string quarterFuelSoldOn2 = end_date == "" ? "" : format.dateFormat_to_display(end_date);

                        //Driver or truck ?
                        string driverOrTruck = dt.Columns.Contains("Driver") ? "Driver" : "Truck";

                        //driver or truck number
                        string driverOrTruckNumber = dt.Rows.Count > 0 ? dt.Rows[0][driverOrTruck].ToString() : "";

                        // Every row's Total_State_Miles is summed for the total below.
                        List<double> mileageList = dt.AsEnumerable().Select(drr => Convert.ToDouble(drr["Total_State_Miles"].ToString())).ToList();

                        // The totals block starts five columns past the grid column count, leaving
                        // a gap after the state summary.
                        string _quarterFuelSoldOn1_ = format.columnNumberToColumnLetter(columnCount + 5);
                        string _quarterFuelSoldOn2_ = format.columnNumberToColumnLetter(columnCount + 6);
                        string _driverOrTruck_ = format.columnNumberToColumnLetter(columnCount + 7);
                        string _totalMiles_ = format.columnNumberToColumnLetter(columnCount + 8);

                        // With a start date the block has four columns: start, end, driver or
                        // truck, and total miles. Without one it uses only two columns, driver or
                        // truck and total miles.
                        if (start_date != "")
                        {
                            oXL.Cells[1, _quarterFuelSoldOn1_] = "Total Miles " + quarterFuelSoldOn1 + "  -  " + quarterFuelSoldOn2;
                            oXL.get_Range(_quarterFuelSoldOn1_ + 1, _totalMiles_ + 1).Merge(true); ; //Merging needs to be set to True, when setting value of merged cell
                            oXL.get_Range(_quarterFuelSoldOn1_ + 1, _totalMiles_ + 1).Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                            oXL.get_Range(_quarterFuelSoldOn1_ + 1, _totalMiles_ + 1).Font.Color = ColorTranslator.ToOle(Color.White);
                            oXL.get_Range(_quarterFuelSoldOn1_ + 1, _totalMiles_ + 1).Font.Size = 14;

                            oXL.Cells[2, _quarterFuelSoldOn1_] = "Start Date";
                            oXL.Cells[2, _quarterFuelSoldOn2_] = "End Date";
                            oXL.Cells[2, _driverOrTruck_] = driverOrTruck;
                            oXL.Cells[2, _totalMiles_] = "Total Miles";
                        }
                        else
                        {
                            oXL.Cells[1, _quarterFuelSoldOn2_] = "Total Miles";
                            oXL.get_Range(_quarterFuelSoldOn2_ + 1, _driverOrTruck_ + 1).Merge(true); ; //Merging needs to be set to True, when setting value of merged cell
                            oXL.get_Range(_quarterFuelSoldOn2_ + 1, _driverOrTruck_ + 1).Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                            oXL.get_Range(_quarterFuelSoldOn2_ + 1, _driverOrTruck_ + 1).Font.Color = ColorTranslator.ToOle(Color.White);
                            oXL.get_Range(_quarterFuelSoldOn2_ + 1, _driverOrTruck_ + 1).Font.Size = 14;

                            oXL.Cells[2, _quarterFuelSoldOn2_] = driverOrTruck;
                            oXL.Cells[2, _driverOrTruck_] = "Total Miles";
                        }

                        // The totals occupy a single data row at row 3, under the header in row 2.
                        rowIndex = 3;
                        if (start_date != "")
                        {
                            oXL.Cells[rowIndex, _quarterFuelSoldOn1_] = quarterFuelSoldOn1;
                            oXL.Cells[rowIndex, _quarterFuelSoldOn2_] = quarterFuelSoldOn2;
                            oXL.Cells[rowIndex, _driverOrTruck_] = driverOrTruckNumber;
                            oXL.Cells[rowIndex, _totalMiles_] = mileageList.Sum();
                        }
                        else
                        {
                            oXL.Cells[rowIndex, _quarterFuelSoldOn2_] = driverOrTruckNumber;
                            oXL.Cells[rowIndex, _driverOrTruck_] = mileageList.Sum();
                        }

                        // Chooses the two- or four-column range to match the layout written above.
                        Microsoft.Office.Interop.Excel.Range xlRange3 = start_date == "" ? oXL.get_Range(_quarterFuelSoldOn2_ + 2, String.Format("{0}{1}", _driverOrTruck_, rowIndex)) :
                                                                                       oXL.get_Range(_quarterFuelSoldOn1_ + 2, String.Format("{0}{1}", _totalMiles_, rowIndex));
                        dynamic xlWorkSheet3 = oXL.ActiveSheet;
                        xlWorkSheet3.ListObjects.Add(Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcRange, xlRange3, Type.Missing, Microsoft.Office.Interop.Excel.XlYesNoGuess.xlYes, Type.Missing).Name = "TestTable2";
                        xlWorkSheet3.ListObjects["TestTable2"].TableStyle = "TableStyleMedium9";

                        if (start_date != "")
                        {
                            oXL.get_Range(_quarterFuelSoldOn1_ + 2, _totalMiles_ + 2).Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                            oXL.get_Range(_quarterFuelSoldOn1_ + 2, _totalMiles_ + 2).Font.Color = ColorTranslator.ToOle(Color.White);
                        }
                        else
                        {
                            oXL.get_Range(_quarterFuelSoldOn2_ + 2, _driverOrTruck_ + 2).Interior.Color = ColorTranslator.ToOle(appColors.lightNavy2);
                            oXL.get_Range(_quarterFuelSoldOn2_ + 2, _driverOrTruck_ + 2).Font.Color = ColorTranslator.ToOle(Color.White);
                        }
                    }
                    catch
                    {

                    }
                }

                //autofit columns
                oXL.Columns.AutoFit();
                // SaveCopyAs writes the file. Marking the workbook saved keeps Quit from raising a
                // save prompt.
                oXL.ActiveWorkbook.SaveCopyAs(savedExcelOrPDFDocument);
                oXL.ActiveWorkbook.Saved = true;

                //Opening file
                oXL.Quit();
                // Starting the folder path as a process lets the shell open the folder. Failures
                // are ignored.
                Process p = new Process();
                p.StartInfo.FileName = folderLocation;
                try
                {
                    p.Start();
                }
                catch
                {
                }
            }//Try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Excel Download");
            }
        }//Method


        /// <summary>
        /// Writes every column of a DataTable to a new sheet as text, adds a merged title row above
        /// the headers and saves into folderToSaveTo or a new desktop folder. It then opens that
        /// folder. Errors, such as a sheet name Excel rejects, show as a message.
        /// </summary>
        public static void saveAsExcel(System.Data.DataTable dgvSource, string reportName, string folderToSaveTo = "")
        {
            try
            {
                string folderLocation = folderToSaveTo;
                //launch excel
                Application oXL = new Application();
                oXL.Application.Workbooks.Add(Missing.Value);
                oXL.Columns.ColumnWidth = 15;
                //for the header items
                int colIndex2 = 0;
                // Headers use column names as they are, with no underscore replacement.
                for (int i = 1; i < dgvSource.Columns.Count + 1; i++)
                {
                    oXL.Cells[1, colIndex2 + 1] = dgvSource.Columns[i - 1].ColumnName;

                    colIndex2++;
                }
                // Applied after the headers and before the data, so every data value is stored as
                // text.
                oXL.Columns.NumberFormat = "@";
                Worksheet ws = oXL.ActiveSheet;
                ws.Name = reportName;

                colIndex2 = 0;
                for (int i = 0; i < dgvSource.Rows.Count; ++i)
                {
                    colIndex2 = 0;
                    for (int j = 0; j < dgvSource.Columns.Count; ++j)
                    {
                        // A DBNull value is written as "".
                        if (dgvSource.Rows[i][j] != null)
                            oXL.Cells[i + 2, colIndex2 + 1] = dgvSource.Rows[i][j].ToString();
                        colIndex2++;
                    }
                }
                //format heading
                ws.Range[ws.Cells[1, 1], ws.Cells[1, dgvSource.Columns.Count]].Interior.Color = ColorTranslator.ToOle(Color.Silver);
                ws.Range[ws.Cells[1, 1], ws.Cells[1, dgvSource.Columns.Count]].Font.Bold = true;
                ws.Range[ws.Cells[1, 1], ws.Cells[1, dgvSource.Columns.Count]].Font.Size = 12;

                // The autofit range is at least one row tall, so an empty table still fits the
                // header widths.
                ws.Range[ws.Cells[1, 1], ws.Cells[dgvSource.Rows.Count > 0 ? dgvSource.Rows.Count : 1, dgvSource.Columns.Count]].EntireColumn.AutoFit();

                // A row inserted at the top shifts the header and data down one row. The new first
                // row is merged across every column for the title "<reportName> Report".
                int i2 = 1; ws.Range["A" + i2.ToString(), "A" + i2.ToString()].EntireRow.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftDown);
                ws.Range[ws.Cells[1, 1], ws.Cells[1, dgvSource.Columns.Count]].Merge(); ws.Cells[1, 1] = reportName + " Report";

                // Without a folder argument, the same per-export desktop folder pattern as the
                // grid overload is used.
                if (folderLocation == "")
                {
                    int randomSuffix = new Random().Next(1000, 5000);
                    folderLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/TalneVik/" + "ExcelFiles" + "/" + DateTime.Now.ToString("MM.dd.yyyy hh.mm tt") + "-" + randomSuffix.ToString();
                }

                if (!Directory.Exists(folderLocation))
                    Directory.CreateDirectory(folderLocation);

                // The name here is "<reportName>Report_<stamp>.xlsx", without the underscore the
                // grid overload puts before "Report".
                oXL.ActiveWorkbook.SaveCopyAs(folderLocation + "/" + reportName + "Report_" + DateTime.Now.ToString("Mddyyyyhhmmss") + ".xlsx");
                oXL.ActiveWorkbook.Saved = true;

                //Opening file
                oXL.Quit();
                Process p = new Process();
                p.StartInfo.FileName = folderLocation;
                try
                {
                    p.Start();
                }
                catch { }
            }//Try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Excel Download");

            }
        }//Method


        /// <summary>
        /// Collects the newest local PDF for each of three company documents in the 1018 folder,
        /// fetching or asking for any that are missing. Metadata rows choose names to download.
        /// When any document is still missing, the user may pick a file; it is queued, copied
        /// locally, and an insert statement is built for it. All built statements run together at
        /// the end. It returns up to three paths, one per document found.
        /// </summary>
        public static List<string> getBrokerPacketFiles()
        {
            List<string> returnSql = new List<string>();

            // STEP 1: Check for folder destination
            if (!Directory.Exists(Helper.doc_Destination + "/1018")) Directory.CreateDirectory(Helper.doc_Destination + "/1018");
            List<string> existingFiles = new List<string>();
            string authority_letter = Helper.doc_Destination + "/1018" + "/" + "Authority_Letter.pdf";
            string form_w9 = Helper.doc_Destination + "/1018" + "/" + "Form_W-9.pdf";
            string insurance_certificate = Helper.doc_Destination + "/1018" + "/" + "Insurance_Certificate.pdf";
            // Names use underscores because they are matched as file-name suffixes, such as
            // "*Authority_Letter.pdf".
            List<string> docsNeeded = new List<string>() { "Authority_Letter", "Form_W-9", "Insurance_Certificate" };

            string query_ = "SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Dept = '1018' AND Doc_Name LIKE '%.pdf' ORDER BY dateSubmitted DESC";

            System.Data.DataTable dt_BrokerPacketFiles = getData.get_dt(query_);
            // Without metadata rows, nothing is downloaded and existingFiles stays empty, so every
            // document missing from the folder leads to the upload prompt.
            if (dt_BrokerPacketFiles.Rows.Count > 0)
            {
                // Titles must end with the text. Rows come newest first from the query, so index 0
                // is the most recent.
                DataRow[] authority_Letters = dt_BrokerPacketFiles.Select("Doc_Title LIKE '%Authority Letter'");
                DataRow[] form_W9 = dt_BrokerPacketFiles.Select("Doc_Title LIKE '%Form W-9'");
                DataRow[] insurance_Certificates = dt_BrokerPacketFiles.Select("Doc_Title LIKE '%Insurance Certificate'");

                if (authority_Letters.Count() > 0)
                {
                    authority_letter = Helper.doc_Destination + "/1018" + "/" + authority_Letters[0]["Doc_Name"].ToString();
                }

                if (form_W9.Count() > 0)
                {
                    form_w9 = Helper.doc_Destination + "/1018" + "/" + form_W9[0]["Doc_Name"].ToString();
                }

                if (insurance_Certificates.Count() > 0)
                {
                    insurance_certificate = Helper.doc_Destination + "/1018" + "/" + insurance_Certificates[0]["Doc_Name"].ToString();
                }

                // A missing file is requested by name with Dept.COMPANY_DOCUMENTS. Existence is
                // checked again afterwards, so a failed download only leaves that document out.
                if (!File.Exists(authority_letter))
                {
                    new ftp_Download_Doc((new FileInfo(authority_letter)).Name, Dept.COMPANY_DOCUMENTS);
                }

                if (!File.Exists(form_w9))
                {
                    new ftp_Download_Doc((new FileInfo(form_w9)).Name, Dept.COMPANY_DOCUMENTS);
                }

                if (!File.Exists(insurance_certificate))
                {
                    new ftp_Download_Doc((new FileInfo(insurance_certificate)).Name, Dept.COMPANY_DOCUMENTS);
                }

                if (File.Exists(authority_letter))
                    existingFiles.Add(authority_letter);
                if (File.Exists(form_w9))
                    existingFiles.Add(form_w9);
                if (File.Exists(insurance_certificate))
                    existingFiles.Add(insurance_certificate);

            }

            string[] getFilesName = Directory.GetFiles(Helper.doc_Destination + "/1018", "*.pdf");

            List<string> authorityLetterReceivedFiles = new List<string> { authority_letter, form_w9, insurance_certificate };

            // The prompt runs only when fewer than three files were confirmed from metadata. Even
            // then, a document is asked for only when no file in the folder ends with its name.
            if (existingFiles.Count < 3)
            {
                foreach (string docTitle in docsNeeded)
                {
                    if (Directory.GetFiles(Helper.doc_Destination + "/1018", "*" + docTitle + ".pdf").Length < 1)
                    {
                        string requestedDocumentTitle = docTitle; //Authority_Letter.pdf

                        string docT = "";
                        string deptN = Dept.COMPANY_DOCUMENTS;

                        if (requestedDocumentTitle.ToLower().Contains("authority_letter"))
                            docT = "Authority Letter";
                        else if (requestedDocumentTitle.ToLower().Contains("form_w-9"))
                            docT = "Form W-9";
                        else if (requestedDocumentTitle.ToLower().Contains("insurance_certificate"))
                            docT = "Insurance Certificate";

                        showAlert.msg_Info("The " + docT + " was not found.\n Please upload it before you can use this feature", "MISSING " + docT);
                        OpenFileDialog openFileDialog1 = new OpenFileDialog();
                        openFileDialog1.Filter = "PDF Documents (*.pdf)|*.pdf";
                        using (openFileDialog1)
                        {
                            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                // The pick counts only when the user types the document title in
                                // upper case into the confirmation box.
                                if (File.Exists(openFileDialog1.FileName) && (showAlert.confirmActionWithResponseData(docT.ToUpper(), "UPLOADING " + docT.ToUpper(),
                                  "Confirm your selection by typing " + docT.ToUpper() + " below", "Type '" + docT.ToUpper() + "' here", "").answer_ == "Yes"))
                                {
                                    // A ticks prefix makes the name unique and keeps it matching
                                    // the suffix search. For example, "123-Form_W-9.pdf" matches
                                    // "*Form_W-9.pdf".
                                    string addDocName = DateTime.Now.Ticks.ToString() + "-" + docT.Replace(" ", "_") + ".pdf";

                                    DocumentStorageService.QueueDocument(openFileDialog1.FileName, addDocName, "", "",
                                        docT, deptN, Helper.carrier.Item1, Helper.doc_Destination);

                                    string fileSaveFolder = Dept.COMPANY_DOCUMENTS;
                                    if (!Directory.Exists(Helper.doc_Destination + @"/" + fileSaveFolder))
                                    {
                                        Directory.CreateDirectory(Helper.doc_Destination + @"/" + fileSaveFolder);
                                    }

                                    // The local copy is skipped when a file of that name already
                                    // exists.
                                    if (!File.Exists(Helper.doc_Destination + @"/" + fileSaveFolder + @"/" + addDocName))
                                    {
                                        File.Copy(openFileDialog1.FileName, Helper.doc_Destination + @"/" + fileSaveFolder + @"/" + addDocName);
                                    }

                                    // The key joins name, size, date, department, carrier and
                                    // title with underscores.
                                    string docKey = addDocName + "_" + new FileInfo(openFileDialog1.FileName).Length + "_" + DateTime.Today.ToString("yyyy-MM-dd") + "_" + fileSaveFolder + "_" + Helper.carrier.Item1 + "_" + docT;

                                    // INSERT IGNORE skips a row that would clash with a unique
                                    // key, and the NULL Doc_ID lets the table assign the id. The
                                    // statement is only collected here and runs at the end of the
                                    // method.
                                    string sql_ =
                                                "INSERT IGNORE INTO tblTestDocs (Doc_ID,Doc_Name,Doc_Size,Doc_Date,Doc_Dept,Doc_MC,Doc_Title,submittedBy,DocKey,dateSubmitted) " +
                                                String.Format("VALUES(NULL,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')", addDocName, new FileInfo(openFileDialog1.FileName).Length,
                                                                                          DateTime.Today.ToString("yyyy-MM-dd"),
                                                                                          fileSaveFolder, Helper.carrier.Item1, docT, time.getUserName(), docKey, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    returnSql.Add(sql_);
                                }
                            }
                            else
                            {
                                showAlert.msg_Info("No document was selected", "NO DOCUMENT SELECTED");
                            }
                        }
                    }
                }


            }

            List<string> filesNeededToMailout = new List<string>();
            // For each document, the file with the latest creation time is chosen. On equal times
            // the later file in the listing wins, because of >=.
            foreach (string docTitle in docsNeeded)
            {
                string[] getFilesName2 = Directory.GetFiles(Helper.doc_Destination + "/1018", "*" + docTitle + ".pdf");

                string fileToTestForDateCreated = "";
                foreach (var file_ in getFilesName2)
                {
                    DateTime fileNameCreationDateTime = (new FileInfo(file_).CreationTime);
                    if (fileToTestForDateCreated == "" || fileNameCreationDateTime >= (new FileInfo(fileToTestForDateCreated).CreationTime))
                    {
                        fileToTestForDateCreated = file_;
                    }
                }

                if (fileToTestForDateCreated != "")
                    filesNeededToMailout.Add(fileToTestForDateCreated);
            }//Foreach

            // All collected inserts run as one ";"-joined batch after the file list is built.
            if (returnSql.Count > 0)
            {
                List<string> returnString = new List<string>();
                foreach (var returnSQL_ in returnSql.ToList())
                {
                    returnString.Add(returnSQL_);
                }


                updateData.updateQRY(string.Join(";", returnString.ToArray()));


            }//If

            return filesNeededToMailout;
        }


        /// <summary>
        /// Save the IFTA data shown in the grid to PDF
        /// </summary>
        /// <param name="dgvSource"></param>
        public static string save_IFTA_ToPDF(DataGridView dgvSource,
                                                string reportName = "",
                                                string driverNumber = "",
                                                string quarterNumber = "",
                                                string DriverTruckCarrier = "Carrier")
        {
            // Renders the grid's IFTA rows as a Letter-size PDF under doc_Destination/1006: a
            // title, a carrier or driver line, the per-state table and a summary table with
            // fuel-pattern hints. The path is returned even if building failed, because the catch
            // is empty; the file may then be incomplete.
            string file_path = (Path.Combine(Helper.doc_Destination,
                                                "1006",
                                                (DateTime.Now.Ticks + "_I_IFTA.pdf"))) ?? "";

            // These first lists include Total_Due and are reassigned below without it. Total_Due
            // is therefore not printed and is read only for the tax total.
            List<string> field_names = "State,Miles,Galons,Dollars,Tax_Rate,Miles_Per_Galon,Dollars_Per_Galon,Taxable_Galons,Net_Taxable_Galons,TaxOrCredit,Total_Due".Split(',').ToList();
            List<string> field_types = "string,double,double,currency,double,double,currency,double,double,currency,currency".Split(',').ToList();
            
            // The ten names line up by index with the ten titles, the ten types and the ten column
            // widths. SetWidths throws if the counts differ.
            field_names = "State,Miles,Galons,Dollars,Tax_Rate,Miles_Per_Galon,Dollars_Per_Galon,Taxable_Galons,Net_Taxable_Galons,TaxOrCredit".Split(',').ToList();
            List<string> field_title_names = "State,Miles,Galons,Dollars,Tax Rate,Miles Per Galon,Dollars Per Galon,Taxable Galons,Net Taxable Galons,Tax Or (Credit)".Split(',').ToList();
            field_types = "string,double,double,currency,double,double,currency,double,double,currency".Split(',').ToList();


            List<string> states_list = new List<string>();
            double totalGallons = 0, totalMiles = 0, totalDollars = 0, totalTaxDue = 0;
            

            if (!Directory.Exists((new FileInfo(file_path)).DirectoryName))
            {
                Directory.CreateDirectory((new FileInfo(file_path)).DirectoryName);
            }//If 

            // Null when the grid is not bound to a List<ifta>. The row loop then throws, and the
            // catch ends the build.
            List<ifta> modeIftaList =  dgvSource.DataSource as List<ifta>;

            using (Document doc = new Document(PageSize.LETTER, 10f, 10f, 25f, 10f)) // Create document object
            {
            try
            {
                BaseColor headerColorNavy = new BaseColor(1, 1, 72);
                BaseColor normalBlue = new BaseColor(1, 1, 112);
                BaseColor normalGray = new BaseColor(100, 100, 100);
                BaseColor normalBlack = new BaseColor(0, 0, 0);

                using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(file_path, FileMode.Create))) // Create PDF writer
                {
                    doc.Open(); // Open doc for writing
                    doc.AddDocListener(writer);
                    PdfPTable table = new PdfPTable(1);
                    table.TotalWidth = 600f;
                    float[] widths1 = new float[] { 1f };
                    table.SetWidths(widths1);
                    table.LockedWidth = true;
                    PdfPCell cell = new PdfPCell(new Phrase(quarterNumber + " Quarterly IFTA Data", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 15, iTextSharp.text.Font.BOLDITALIC, BaseColor.BLACK)));
                    cell.BackgroundColor = new BaseColor(255, 255, 255);
                    cell.BorderColor = normalBlack;
                    cell.Colspan = 4;
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    doc.Add(table);

                    table = new PdfPTable(1);
                    table.TotalWidth = 600f;
                    widths1 = new float[] { 1f };
                    table.SetWidths(widths1);
                    table.LockedWidth = true;
                    // Without a driver number, the line shows "Carrier:  " followed by
                    // Helper.carrier.Item7.
                    cell = new PdfPCell(new Phrase(DriverTruckCarrier + (String.IsNullOrWhiteSpace(driverNumber) ? (":  " + Helper.carrier.Item7) : (":  " + driverNumber)), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.BOLDITALIC, BaseColor.BLACK)));
                    cell.BackgroundColor = new BaseColor(255, 255, 255);
                    cell.BorderColor = normalBlack;
                    cell.Colspan = 4;
                    cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    table.AddCell(cell);
                    doc.Add(table);

                    
                    //=======Top HEADERS

                    table = new PdfPTable(field_names.Count);
                    table.TotalWidth = 600f;
                    // The State column is narrower at 0.6 of the other nine widths.
                    float[] widths = new float[] { 0.6f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    table.SetWidths(widths);
                    table.LockedWidth = true;
                    table.SpacingAfter = 3f;


                    foreach (string fieldName in field_title_names)
                    {
                        string FieldTitle1 = fieldName.Replace("_", " ");

                        cell = new PdfPCell(new Phrase(FieldTitle1, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 10, iTextSharp.text.Font.BOLD, BaseColor.WHITE)));
                        cell.BackgroundColor = headerColorNavy;
                        cell.BorderColor = normalBlack;
                        cell.Colspan = 1;
                        cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                        cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                        table.AddCell(cell);
                    }

                    foreach (ifta driverFuel in modeIftaList)
                    {
                        //per field
                        foreach (string fieldName in field_names)
                        {
                            // Rows with zero miles and zero gallons print no cells. Their tax and
                            // totals are still counted below.
                            if (driverFuel.Miles == 0 && driverFuel.Galons == 0)
                            {
                                continue;
                            }

                            // Every field value is read through the ifta indexer by name and
                            // turned into a string before formatting.
                            string value = driverFuel[fieldName].ToString();
                            string fieldType = field_types[field_names.IndexOf(fieldName)];

                            if (fieldType == "double" || fieldType == "currency")
                            {
                                // double.Parse throws on a non-numeric value, and the catch then
                                // ends the whole build.
                                double dblvalue = double.Parse(value);
                                if (fieldType == "double")
                                {
                                    // Tax_Rate keeps four decimals, so 0.287 shows as "0.2870".
                                    // Other doubles show like "1,234.50", and currency shows like
                                    // "$ 1,234.50".
                                    if (fieldName == "Tax_Rate")
                                    {
                                        value = dblvalue.ToString("#0.0000");
                                    }
                                    else
                                    {
                                        value = dblvalue.ToString("#,##0.00");
                                    }
                                }
                                if (fieldType == "currency")
                                {
                                    value = dblvalue.ToString("$ #,##0.00");
                                }
                            }

                            cell = new PdfPCell(new Phrase(value, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                            cell.BorderColor = normalBlack;
                            cell.Colspan = 1;
                            cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                            table.AddCell(cell);
                        }


                        try
                        {
                            // Total_Due is summed over every row. Values that fail to parse are
                            // ignored.
                            totalTaxDue += (double.Parse(driverFuel["Total_Due"].ToString()));
                        }
                        catch { }

                        // Miles, gallons and dollars are counted only from the first row of each
                        // state. With rows TX 100 and TX 50, totalMiles gains only 100.
                        if (!states_list.Contains(driverFuel["State"].ToString()))   //Don't add more than once
                        {
                            states_list.Add(driverFuel["State"].ToString());
                            try
                            {
                                totalGallons += (double.Parse(driverFuel["Galons"].ToString()));
                            }
                            catch { }

                            try
                            {
                                totalMiles += (double.Parse(driverFuel["Miles"].ToString()));
                            }
                            catch { }

                            try
                            {
                                totalDollars += (double.Parse(driverFuel["Dollars"].ToString()));
                            }
                            catch { }
                        }
                    }
                    

                    doc.Add(table);
                    //========================================================
                    //(Miles/Galons) = (Total Miles)/(Total Galons)

                    double overAllMilesPerGallons = (totalMiles > 0 && totalGallons > 0) ? (totalMiles / totalGallons) : 0;
                    List<IFTA_SummaryItems> IFTA_Summary = new List<IFTA_SummaryItems>();
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "Total Miles", ColumnDouble = totalMiles.ToString("#,##0.00") });
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "Total Galons", ColumnDouble = totalGallons.ToString("#,##0.00") });
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "Miles/Galons", ColumnDouble = overAllMilesPerGallons.ToString("#,##0.00") });
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "Total Paid", ColumnDouble = totalDollars.ToString("$ #,##0.00") });
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "Dollars/Galon", ColumnDouble = (totalDollars > 0 && totalGallons > 0) ? (totalDollars / totalGallons).ToString("$ #,##0.00") : 0.ToString("$ #,##0.00") });
                    IFTA_Summary.Add(new IFTA_SummaryItems() { ColumnOne = "", ColumnTitle = "IFTA Tax", ColumnDouble = totalTaxDue.ToString("$ #,##0.00") });

                    // Values below 5.5 or above 10 flag the Miles/Galons row at index 2. A zero
                    // MPG counts as low. For 5.0 the note reads "5.0 miles/galon is low.".
                    if (overAllMilesPerGallons < 5.5 || overAllMilesPerGallons > 10)
                    {
                        // "mile" is singular only at exactly 1.
                        string trueMpg = overAllMilesPerGallons.ToString("#0.0") + " mile" + (overAllMilesPerGallons == 1 ? "" : "s") + "/galon";
                        string trueMpg2 = (overAllMilesPerGallons < 5.5) ? (trueMpg + " is low.") : (trueMpg + " is high");
                        IFTA_Summary[2].ColumnOne = "Are you missing data? " + trueMpg2 + ". Please verify all entries";
                    }

                
                    // Index 5 is the "IFTA Tax" row. Its side label follows the sign of the total:
                    // refund, no tax due, or owed.
                    IFTA_Summary[5].ColumnTwo = (totalTaxDue < 0) ? "IFTA Tax Refund" : (totalTaxDue == 0) ? "No Tax Due" : ("IFTA Tax Owed");

                    
                    string tooMuch = "", tooLittle = "", previousState = "";
                    // The per-state fuel check runs only when tax is owed. A row is skipped only
                    // when its state matches the row just before it, so a state that returns later
                    // is checked again.
                    if (totalTaxDue > 0)
                    {
                        foreach (ifta driverFuel in modeIftaList)
                        {
                            string getState = driverFuel["State"].ToString();
                            if (getState != previousState)
                            {
                                previousState = getState;

                                double milesPerState = 0, gallonsPerState = 0, mpgPerState = 0;

                                double.TryParse(driverFuel["Miles"].ToString(), out milesPerState);
                                double.TryParse(driverFuel["Galons"].ToString(), out gallonsPerState);
                                mpgPerState = (milesPerState > 0 && gallonsPerState > 0) ? (milesPerState / gallonsPerState) : 0;

                                if (milesPerState > 0)
                                {
                                    // A state's MPG above the overall MPG, or miles with no
                                    // gallons, means too little fuel was bought there. With an
                                    // overall 6, a state at 8 lands in tooLittle and one at 4 in
                                    // tooMuch; an exact match lands in neither.
                                    if (overAllMilesPerGallons < mpgPerState || (milesPerState > 0 && gallonsPerState == 0))
                                    {
                                        tooLittle += (getState + ",");
                                    }
                                    else if (overAllMilesPerGallons > mpgPerState)
                                    {
                                        tooMuch += (getState + ",");
                                    }
                                }
                            }
                        }

                        if (tooMuch != "")
                        {
                            tooMuch = "Too much fueling in the following states: " +
                                                       tooMuch.Trim(',');
                        }

                        if (tooLittle != "")
                        {
                            tooLittle = "Too little fueling in the following states: " +
                                                       tooLittle.Trim(',');
                        }
                    }//If Majority Tax Owed

                    // The hints go into the first column of the Total Miles and Total Galons rows.
                    if (tooMuch != "")
                    {
                        IFTA_Summary[0].ColumnOne = "   *" + tooMuch;
                    }

                    if (tooLittle != "")
                    {
                        IFTA_Summary[1].ColumnOne = "   *" + tooLittle;
                    }
                    
                    // Each summary row fills ten cells: the first column spans 7, then one cell
                    // each for the side label, title and value.
                    table = new PdfPTable(field_names.Count);
                    table.TotalWidth = 600f;
                    widths = new float[] { 0.6f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    table.SetWidths(widths);
                    table.LockedWidth = true;

                    foreach (IFTA_SummaryItems summaryRow in IFTA_Summary)
                    {
                        // The missing-data warning gets a larger bold italic font on an orange
                        // fill.
                        if (summaryRow.ColumnOne.StartsWith("Are you missing data?"))
                        {
                            cell = new PdfPCell(new Phrase(summaryRow.ColumnOne, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 10, iTextSharp.text.Font.BOLDITALIC, BaseColor.BLACK)));
                            cell.BackgroundColor = new BaseColor(255, 165, 00);
                        }
                        else
                        {
                            cell = new PdfPCell(new Phrase(summaryRow.ColumnOne, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, iTextSharp.text.Font.ITALIC, BaseColor.BLACK)));
                            cell.BackgroundColor = new BaseColor(255, 255, 255);
                        }
                        cell.BorderColor = new BaseColor(255, 255, 255);
                        cell.Colspan = 7;
                        cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                        cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new PdfPCell(new Phrase(summaryRow.ColumnTwo, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                        cell.BorderColor = new BaseColor(255, 255, 255);
                        cell.Colspan = 1;
                        cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                        cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new PdfPCell(new Phrase(summaryRow.ColumnTitle, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, iTextSharp.text.Font.BOLD, BaseColor.WHITE)));
                        cell.BackgroundColor = headerColorNavy;
                        cell.BorderColor = new BaseColor(100, 100, 100);
                        cell.Colspan = 1;
                        cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                        cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new PdfPCell(new Phrase(summaryRow.ColumnDouble, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.TIMES_ROMAN, 9, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                        cell.BorderColor = new BaseColor(100, 100, 100);
                        cell.Colspan = 1;
                        cell.PaddingTop = 2f; cell.PaddingBottom = 2f;
                        cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                        table.AddCell(cell);
                    }//foreach (string summaryRow in IFTA_Summary)

                    // After this table, the settlement caption is drawn at absolute position (15,
                    // 15), near the page bottom, through the writer's direct content.
                    doc.Add(table);
                    //======================================

                    ELNEBEX.BusinessLogic.settlements.newSettleDriver.bottomCaption().WriteSelectedRows(0, -1, 15, 15, writer.DirectContent);

                    // The document is closed here to finish the file, before the writer and the
                    // using blocks dispose.
                    doc.Close();
                    writer.Dispose();
                }
            }
            catch { }
            }
            return file_path;
        }


        /// <summary>
        /// Builds Helper.viewDocsStr, which maps local file paths to display labels, then opens the
        /// viewDocs form. The source is docs, or rows of dtDocs when docs is null, or invoiceDocs
        /// when both are null. selectedFile is stored unchanged in Helper.viewDocSelectedOne.
        /// </summary>
        public static void docViewerMultiple(List<Load_Data.Documents> docs, string selectedFile = "", System.Data.DataTable dtDocs = null, List<ELNEBEX.BusinessLogic.invoices.invoices.load_docs> invoiceDocs = null)
        {
            // A new dictionary each call, so entries from an earlier view do not remain.
            Helper.viewDocsStr = new Dictionary<string, string>();
            Helper.viewDocSelectedOne = selectedFile;


            if (docs == null && dtDocs != null)
            {
                docs = new List<Load_Data.Documents>();
                foreach (DataRow dr in dtDocs.Rows)
                {
                    docs.Add(new Load_Data.Documents()
                    {
                        Doc_ID = dr["Doc_ID"].ToString(),
                        Doc_Name = dr["Doc_Name"].ToString(),
                        Doc_Dept = dr["Doc_Dept"].ToString(),
                        Doc_Title = dr["Doc_Title"].ToString(),
                        Doc_Date = dr["Doc_Date"].ToString(),
                        LoadNumber = dr["LoadNumber"].ToString(),
                        OtherIDNumber = dr["OtherIDNumber"].ToString(),
                        submittedBy = dr["submittedBy"].ToString(),
                        dateSubmitted = dr["dateSubmitted"].ToString(),
                        Doc_MC = dr["Doc_MC"].ToString(),
                        Doc_Size = dr["Doc_Size"].ToString()
                    });
                }
            }

            if (docs != null)
            {
                foreach (Load_Data.Documents dr in docs)
                {
                    // Strips "<carrier>-<dept>-" prefixes for departments 1001 to 1031 from the
                    // stored name. With carrier "123", "123-1001-55-BOL.pdf" becomes "55-BOL.pdf".
                    string removeDeptNumber = "1001|1002|1003|1004|1005|1006|1007|1008|1009|1010|1011|1012|1013|1014|1015|1016|1017|1018|1019|1020|1021|1022|1023|1024|1025|1026|1027|1028|1029|1030|1031";
                    string fileRemoveRegex = @"(" + Helper.carrier.Item1 + @")+\-(" + removeDeptNumber + @")+\-";

                    string fileName_ = Regex.Replace(dr.Doc_Name, fileRemoveRegex, "");
                    // The local copy is expected at doc_Destination/<dept>/<stripped name>.
                    string fFile = Helper.doc_Destination + "/" + dr.Doc_Dept + "/" + fileName_;
                    if (!File.Exists(fFile))
                    {
                        // A missing file is downloaded on a worker while the UI pumps events. Each
                        // download finishes before the next document is handled.
                        BackgroundWorker bw = new BackgroundWorker();
                        bw.DoWork += (s, ee) =>
                        {
                            new ftp_Download_Doc(fileName_, dr.Doc_Dept);
                        };

                        bw.RunWorkerCompleted += (s, ee) =>
                        {
                            // The completion handler runs after the download and adds the entry
                            // only if the file now exists.
                            if (File.Exists(fFile))
                            {
                                if (dr.Doc_Dept != Dept.LOAD_DOCUMENTS)
                                {
                                    try
                                    {
                                        // Labels read "<MM/dd/yyyy hh:mm tt>   <id> - <title>". A
                                        // repeated path makes Dictionary.Add throw, so the first
                                        // entry is kept. An unparsable date drops the document
                                        // from the list.
                                        Helper.viewDocsStr.Add(fFile, DateTime.Parse(dr.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.OtherIDNumber + " - " + dr.Doc_Title);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    try
                                    {
                                        Helper.viewDocsStr.Add(fFile, DateTime.Parse(dr.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.LoadNumber + " - " + dr.Doc_Title);
                                    }
                                    catch { }
                                }
                            }
                        };

                        bw.RunWorkerAsync();
                        while ((bw.IsBusy))
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    else if (File.Exists(fFile))
                    {
                        if (dr.Doc_Dept != Dept.LOAD_DOCUMENTS)
                        {
                            try
                            {
                                Helper.viewDocsStr.Add(fFile, DateTime.Parse(dr.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.OtherIDNumber + " - " + dr.Doc_Title);
                            }
                            catch { }
                        }
                        else
                        {
                            // A load document without OtherIDNumber gets a label with no number
                            // before its title.
                            if (dr.OtherIDNumber == null)
                            {
                                try
                                {
                                    Helper.viewDocsStr.Add(fFile, DateTime.Parse(dr.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "    - " + dr.Doc_Title);
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    Helper.viewDocsStr.Add(fFile, DateTime.Parse(dr.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.LoadNumber + " - " + dr.Doc_Title);
                                }
                                catch { }
                            }
                        }
                    }
                }//foreach            
            }
            else if (invoiceDocs != null)
            {
                foreach (var dr in invoiceDocs)
                {
                    string fFile = dr.doc_full_path;

                    // The date comes from the first run of 18 digits in the name, read as ticks. A
                    // name without one throws outside any try, and the exception leaves this
                    // method.
                    DateTime submittedDate = new DateTime(Int64.Parse(Regex.Match(dr.Doc_Name, @"[0-9]{18}").Value));

                    if (dr.Doc_Dept != Dept.LOAD_DOCUMENTS)
                    {
                        try
                        {
                            Helper.viewDocsStr.Add(fFile, submittedDate.ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.OtherIDNumber + " - " + dr.Doc_Title);
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            Helper.viewDocsStr.Add(fFile, submittedDate.ToString("MM/dd/yyyy hh:mm tt") + "   " + dr.LoadNumber + " - " + dr.Doc_Title);
                        }
                        catch { }
                    }
                }//foreach            
            }


            viewDocs readMessage = new viewDocs();
            // The form's position and height come from displayDocumentsDimension, based on its own
            // width.
            ManageDocuments.displayDocumentFormDimensions displayDocForm = ManageDocuments.displayDocumentsDimension(readMessage.Width);
            readMessage.Top = displayDocForm._top;
            readMessage.Left = displayDocForm._left;
            readMessage.Height = displayDocForm._height;
            readMessage.Show();
        }



        /// <summary>
        /// Display the document
        /// </summary>
        /// <param name="doc_path"></param>
        /// <param name="doc_dept"></param>
        public static void docViewerNewDoc(string doc_path, string doc_dept, string MC,
            string docDestination, string showDeleteButton = "No", string showDocumentSelectionControls = "Yes",
            string isNewRateCon = "No", bool screen2on = false, bool showDocRenameControls = false, string Selected_Option = "")
        {
            // Copies the arguments to Helper's static fields and opens a new displayDocuments
            // form. When doc_path is missing, it looks for a local copy at
            // docDestination/dept/name, downloading it if needed. The shown path switches to that
            // copy only when it exists.
            Helper.viewDocDept = doc_dept;
            Helper.viewDocPath = doc_path;
            Helper.showDocDeleteButton = showDeleteButton;
            Helper.showDocSelectionControls = showDocumentSelectionControls;
            Helper.newRateConLocation = isNewRateCon;
            Helper.showDocRenameControls = showDocRenameControls;
            Helper.selectedOption = Selected_Option;

            if (!File.Exists(doc_path))
            {
                string noDocFound = Helper.doc_Destination + "/1029/20210115_NoDocumentToView.pdf";
                string downLoadedDoc = noDocFound;
                // If the path has no valid file name, for example "", FileInfo throws and the
                // placeholder path is kept.
                try
                {
                    // Doubled separators are collapsed only in the department part. A destination
                    // ending in "/" still joins cleanly.
                    downLoadedDoc = docDestination + ("/" + doc_dept + "/").Replace("//", "/") + (new FileInfo(doc_path)).Name;
                }
                catch
                { }
                if (!File.Exists(downLoadedDoc))
                {
                    if (downLoadedDoc != "")
                    {
                        try
                        {
                            new ftp_Download_Doc((new FileInfo(doc_path)).Name, doc_dept);
                        }
                        catch
                        { }
                    }
                }

                // The placeholder is used only when the local path could not be built. A download
                // that fails otherwise leaves the original missing path.
                if (File.Exists(downLoadedDoc) || downLoadedDoc == noDocFound)
                {
                    Helper.viewDocPath = downLoadedDoc;
                }
            }

            displayDocuments readMessage = new displayDocuments();
            displayDocumentFormDimensions displayDocForm = displayDocumentsDimension(readMessage.Width);
            readMessage.Top = displayDocForm._top;
            readMessage.Left = displayDocForm._left;
            readMessage.Height = displayDocForm._height;
            readMessage.Show();

            // The main screen records the handle as both the display and the rate con handle.
            // Screen two records it only as the BOL handle.
            if (screen2on == false)
                Helper.displayHandle = Helper.displayHandleNewRateCon = readMessage.Handle;
            else if (screen2on == true)
                Helper.displayHandleNewBOL = readMessage.Handle;
        }//Method

        /// <summary>
        /// Display the document
        /// </summary>
        /// <param name="docSetup"></param>
        public static void docViewerNewDoc(documentDisplaySetup docSetup)
        {
            // Setup-based version of the viewer. It sets fewer Helper fields, leaving the rename
            // and selected-option fields unchanged. It has no placeholder fallback and stores
            // docSetup as the shared setup. The left edge is shifted by extraLeftAdjustment.
            Helper.viewDocDept = docSetup.deptNumber;
            string docPath = docSetup.file_path;
            string docDestination = docSetup.docDestination;
            string doc_dept = docSetup.deptNumber;

            Helper.viewDocPath = docPath;
            Helper.showDocDeleteButton = docSetup.showDeleteButton;
            Helper.showDocSelectionControls = docSetup.showDocSelectionControls;
            Helper.newRateConLocation = docSetup.isNewRateCon;

            if (!File.Exists(docPath))
            {
                string noDocFound = Helper.doc_Destination + "/1029/20210115_NoDocumentToView.pdf";
                string downLoadedDoc = noDocFound;
                try
                {
                    downLoadedDoc = docDestination + ("/" + doc_dept + "/").Replace("//", "/") + (new FileInfo(docPath)).Name;
                }
                catch
                { }
                // The download is tried whenever the computed local copy is missing, including
                // when that path could not be built.
                if (!File.Exists(downLoadedDoc))
                {
                    try
                    {
                        new ftp_Download_Doc((new FileInfo(docPath)).Name, doc_dept);
                    }
                    catch
                    { }
                }

                if (File.Exists(downLoadedDoc))
                {
                    Helper.viewDocPath = downLoadedDoc;
                }
            }

            // Stored before the form is created.
            document_display_setup = docSetup;

            displayDocuments readMessage = new displayDocuments();
            displayDocumentFormDimensions displayDocForm = displayDocumentsDimension(readMessage.Width);
            readMessage.Top = displayDocForm._top;
            readMessage.Left = displayDocForm._left - docSetup.extraLeftAdjustment;
            readMessage.Height = displayDocForm._height;

           
            readMessage.Show();

            if (docSetup.screen2on == false)
                Helper.displayHandle = Helper.displayHandleNewRateCon = readMessage.Handle;
            else if (docSetup.screen2on == true)
                Helper.displayHandleNewBOL = readMessage.Handle;
        }//Method


        /// <summary>
        /// Places a form of the given width near the right of the main window. Top is 10, left is
        /// formWidth - width - 40, and height is formHeight - 50. With a main width of 1600 and a
        /// form width of 500, left is 1060; a height of 900 gives 850.
        /// </summary>
        public static displayDocumentFormDimensions displayDocumentsDimension(int formWidth)
        {
            displayDocumentFormDimensions Dimension = new displayDocumentFormDimensions()
            {
                _top = 10,
                _left = Helper.formWidth - formWidth - 40,
                _height = Helper.formHeight - 50,
                _width = formWidth
            };

            // The first line must look like "H<height>:W<width>". Positive parsed values are also
            // written back to Helper.formWidth and Helper.formHeight before the dimensions are
            // recomputed. Other lines are ignored.
            if (File.Exists(Helper.formHeightWidthFile))
            {
                int fullHeight = 0, fullWidth = 0;
                string[] formHeightWidthExactPosition = File.ReadAllLines(Helper.formHeightWidthFile);
                if (formHeightWidthExactPosition.Length > 0 && formHeightWidthExactPosition[0].Split(':').Length == 2 && formHeightWidthExactPosition[0].Split(':')[0].Contains("H") && formHeightWidthExactPosition[0].Split(':')[1].Contains("W"))
                {
                    if (int.TryParse(formHeightWidthExactPosition[0].Split(':')[0].Replace("H", ""), out int _fullHeight))
                    {
                        fullHeight = _fullHeight;
                    }
                    if (int.TryParse(formHeightWidthExactPosition[0].Split(':')[1].Replace("W", ""), out int _fullWidth))
                    {
                        fullWidth = _fullWidth;
                    }

                    if (fullWidth > 0)
                    {
                        Helper.formWidth = fullWidth;
                    }
                    if (fullHeight > 0)
                    {
                        Helper.formHeight = fullHeight;
                    }


                    Dimension._top = 10;
                    Dimension._left = Helper.formWidth - formWidth - 40;
                    Dimension._height = Helper.formHeight - 50;
                    Dimension._width = formWidth;
                }
            }

            return Dimension;
        }


        /// <summary>
        /// Plain position and size for a viewer form. displayDocumentsDimension fills all four.
        /// </summary>
        public class displayDocumentFormDimensions
        {
            public int _top { get; set; }
            public int _left { get; set; }
            public int _width { get; set; }
            public int _height { get; set; }
        }


        /// <summary>
        /// One row of the IFTA summary table. save_IFTA_ToPDF reads ColumnOne as the note,
        /// ColumnTwo as the side label, ColumnTitle as the heading and ColumnDouble as the
        /// preformatted value.
        /// </summary>
        public class IFTA_SummaryItems
        {
            public string ColumnOne { get; set; }
            public string ColumnTwo { get; set; }
            public string ColumnTitle { get; set; }
            public string ColumnDouble { get; set; }
            /// <summary>
            /// A way to use dynamic dimensions
            /// </summary>
            public List<TitleValue> Dimensions { get; set; }

            /// <summary>
            /// A named title with an untyped value, for summaries that need more than the fixed
            /// columns.
            /// </summary>
            public class TitleValue
            {
                public string ColumnName { get; set; }
                public string _Title { get; set; }
                public object _Value { get; set; }
            }
        }
    }//class

}//namespace
