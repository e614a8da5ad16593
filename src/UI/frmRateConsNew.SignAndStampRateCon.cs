using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ELNEBEX.BusinessLogic.classes;
    using ELNEBEX.BusinessLogic.formats;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public partial class frmRateConsNew : MetroForm
    {
        private void txtManageDocumentsPageRange_Leave(object sender, EventArgs e)
        {
            //it checks to see, if the page range given is a valid set of texts
            if (string.IsNullOrWhiteSpace(txtManageDocumentsPageRange.Text)) return;

            try
            {
                // A blank load number is stored as "NO LOAD #" so the new row still has a value to
                // match against.
                string loadNumber = comboBox1.Text.Trim() == "" ? "NO LOAD #" : comboBox1.Text.Trim().ToUpper();
                // Typed text that is not one of the combo's items falls back to the BOL category.
                string docCategory = cmbDisplaySaveDocument.Items.Contains(cmbDisplaySaveDocument.Text.Trim()) ? cmbDisplaySaveDocument.Text.Trim() : "BOL";

                //after the page range is validated only then we proceeded to combine the said pages
                List<string> pdfs2Combine = new List<string>();

                //list all the pages that were split from the said pdf doc, to get the files only for this range
                string rangeWanted = ManageDocuments.PageRange(txtManageDocumentsPageRange.Text);
                string newDocCreatedPDF = "";
                List<string> splitDocuments = ManageDocuments.splitDocuments(lblGetThisFileAsSourceDoc.Text);

                // PageRange is expected to return page numbers separated by commas.
                string[] splitByComma = rangeWanted.Split(',');

                foreach (string pageNumber in splitByComma)
                {
                    string pdfToSearch = "";
                    try
                    {
                        // A range entry such as "3" matches a split file whose name contains "-Pg
                        // 3.pdf". When nothing matches, [0] throws, the catch leaves pdfToSearch
                        // empty, and File.Exists then skips that page. Pages are combined in the
                        // order they appear in the range.
                        pdfToSearch = splitDocuments.Where(fl => new FileInfo(fl).Name.Contains($"-Pg {pageNumber}.pdf")).ToList()[0];
                    }
                    catch
                    {
                    }

                    if (File.Exists(pdfToSearch))
                    {
                        //add the splitted document that we're combining now to the list of 
                        //pdfs to combine
                        pdfs2Combine.Add(pdfToSearch);
                    }
                }

                if (pdfs2Combine.Count > 0)
                {
                    newDocCreatedPDF = ManageDocuments.combineDocuments(pdfs2Combine);
                }

                //let's copy the combined pdf to the newly create one by the user to proper destination here.
                if (File.Exists(newDocCreatedPDF))
                {
                    //try to copy and entry the new doc here, then proceed to loading it.
                    string fileCopyDestFolder = Helper.doc_Destination + @"/1001/split_combine_files/";

                    if (!Directory.Exists(fileCopyDestFolder)) Directory.CreateDirectory(fileCopyDestFolder);
                    string copyDestFile = fileCopyDestFolder + new FileInfo(newDocCreatedPDF).Name;

                    // File.Copy fails if a file with that name is already in the folder. The
                    // failure is swallowed, and the existing file is shown and listed instead.
                    try
                    { File.Copy(newDocCreatedPDF, copyDestFile); }
                    catch { }

                    if (File.Exists(copyDestFile))
                    {
                        ViewerAndGroupBox(copyDestFile, pdfViewerControl1, groupBoxDocViewer1);

                        //show the combined documents here

                        //add the new documents file we've just combined and add the label/docTitle we entered that represents it.
                        List<get_load_number_and_pod_title> loadDocuments = (List<get_load_number_and_pod_title>)dgvBOLs.DataSource;
                        // This cast assumes dgvBOLs is bound to a List of
                        // get_load_number_and_pod_title. Any other DataSource throws here. The
                        // finally block still runs the matching.
                        loadDocuments.Add(new get_load_number_and_pod_title(copyDestFile, Helper.master_Loads) { load_Number = loadNumber, doc_Title = docCategory });

                        //refresh the load combobox data together and reset also...
                        //for effects 
                        dgvBOLs.DataSource = new List<get_load_number_and_pod_title>();
                        // Binding an empty list first makes the grid rebind. Reassigning the same
                        // list reference would not show the added row.
                        dgvBOLs.DataSource = loadDocuments;
                        // Both grids now share one list instance, so a change through either grid
                        // is seen by the other.
                        sfDataGridLoadDocuments.DataSource = loadDocuments;
                    }
                }
            }
            finally
            {
                //just call the function to match loads to BOLs and to Rate Cons here instead...
                match_loads_to_bol_pod();
            }
        }

        private void match_loads_to_bol_pod()
        {
            foreach (DataGridViewRow row in dgvBOLs.Rows)
            {
                if (!row.IsNewRow)
                {
                    // The load_Number cell must hold a value, because ToString on a null cell
                    // throws.
                    string loadNo = row.Cells["load_Number"].Value.ToString().Trim();

                    //check to set the bool value
                    bool newDocMatches = false;

                    foreach (DataGridViewRow loadRow in dgvLoadsData2.Rows)
                    {
                        // A document counts as matched when its load number equals a row in the
                        // loads grid. This is checked alongside the all_load_numbers table below.
                        if (!loadRow.IsNewRow && loadRow.Cells["load_number"].Value != null && loadRow.Cells["load_number"].Value.ToString() == loadNo)
                        {
                            newDocMatches = true;
                            break;
                        }
                    }

                    //no need to keep track of it here, just check each time
                    row.Cells["load_Matched"].Value = all_load_numbers.Select($"LoadNumber = '{loadNo.Replace("'", "''")}'").Count() > 0 || newDocMatches ? true : false;
                }
            }

            //also refresh the main loads data grid here...
            foreach (Syncfusion.Data.RecordEntry rd in this.sfDataGridLoadDocuments.View.Records)
            {
                bool matchBOL = false;
                string loadNumber = "";
                bool bol_ = false;
                // A record holds either a BOL/POD entry or a freshly read load. A failed cast
                // tells them apart, and only BOL/POD entries get load_Matched updated.
                try { loadNumber = ((ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title)rd.Data).load_Number; bol_ = true; }
                catch { try { loadNumber = ((ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read)rd.Data).load_number; } catch { } bol_ = false; }

                if (bol_)
                {
                    // Single quotes are doubled because DataTable.Select uses quoted string
                    // literals in its filter expression.
                    if (!string.IsNullOrWhiteSpace(loadNumber) && Helper.master_AllLoadNumbersOnly.Select($"LoadNumber = '{loadNumber.Replace("'", "''")}'").Count() > 0)
                    {
                        matchBOL = true;
                    }

                    //set the value...
                    ((ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title)rd.Data).load_Matched = matchBOL;
                }

                sfDataGridLoadDocuments.Refresh();
            }
        }

        /// <summary>
        /// CopyFromScreen grabs whatever pixels are on screen over the control. The control must be
        /// visible and not covered, or the capture includes other windows.
        /// </summary>
        static Bitmap DrawControlToBitmap(Control control)
        {
            //create a new bitmap from the control
            Bitmap bitmap = new Bitmap(control.Width, control.Height);

            //create a graphics object from the bitmap
            Graphics.FromImage(bitmap).CopyFromScreen(control.RectangleToScreen(control.ClientRectangle).Location,
                Point.Empty, control.Size);

            //return the bitmap
            return bitmap;
        }

        private void createStampImage()
        {
            //set up the path to store the stamp images
            stampSignatureItself = Helper.doc_Destination + @"/Rate_Con_Stamp.jpg";

            // Bringing the panel to the front just before capture keeps other controls out of the
            // stamp image.
            panelStamp.BringToFront();
            // The JPEG is written to a fixed path under doc_Destination, so each signing
            // overwrites the previous stamp image.
            DrawControlToBitmap(panelStamp).Save(stampSignatureItself, ImageFormat.Jpeg);
        }

        public static void justAddImage(string srcPDF, string srcImage, string outPDF, string stampPos_str, int pageToStamp = 0)
        {
            //let's get the width and height of an A4 paper: 8.3 by 11.7 in.
            //using dots per inch: 96 so that we have 8.3 * 96 = 797.28 as width and height of 11.7 * 96 = 1123.2

            //it's Logo: Width: 84; Height: 53
            //Signature stamp itself: Width 250, Height 300
            //We add padding 20 – we initially decided

            //it shouldn't be too wide, as if it can't stamp fully if the table is wide, we can add it in the protected zone...

            //the stamp itself can't fully deviate from the centre as it'll say overlapping, so it should be centre 

            //800 - 420 = 380 / 2 = 190 + 125 = 315 //that's how to calculate you left x-axis point

            //the horizontal column width: 3: 850 / 3 = 283
            //Then we get the left point depending which of the 3 columns.

            string[] stampPositions = {
                "30,690",   //top left
                "200,600",    //top centre
                "350,690",   //top right
                "206,410",      //centre
                "30,20",     //bottom left [100 - 592]
                "200,20",      //bottom centre
                "350,20"       //bottom right
            };
            // stampPos_str is an index into stampPositions, so it must parse to 0 through 6. "6"
            // selects bottom right at 350,20. Parsing happens outside the try, so non-numeric text
            // throws to the caller instead of showing a message box.
            int stampPosition = int.Parse(stampPos_str);

            try
            {
                using (Stream inputPdfStream = new FileStream(srcPDF, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Stream inputImageStream = new FileStream(srcImage, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Stream outputPdfStream = new FileStream(outPDF, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var reader = new PdfReader(inputPdfStream);
                    var stamper = new PdfStamper(reader, outputPdfStream);
                    var image = iTextSharp.text.Image.GetInstance(inputImageStream);

                    var pages = reader.NumberOfPages;

                    for (int i = 1; i <= pages; i++)
                    {
                        // Each page gets a rotation between 0 and 14 degrees, so repeated stamps
                        // do not look identical.
                        int random_rotation = new Random().Next(0, 15);

                        // A pageToStamp of zero or less stamps every page. Otherwise only that
                        // page is stamped, counting from 1 as iText pages do.
                        if (pageToStamp <= 0 || i == pageToStamp)
                        {
                            var content = stamper.GetOverContent(i);

                            //set absolute position of the stamp...
                            image.SetAbsolutePosition(float.Parse(stampPositions[stampPosition].Split(',')[0]), float.Parse(stampPositions[stampPosition].Split(',')[1]));

                            image.RotationDegrees = random_rotation;
                            // ScaleToFit keeps the image's aspect ratio inside a 250 by 300 point
                            // box. SetAbsolutePosition gives the lower-left corner, measured in
                            // points from the page's bottom-left.
                            image.ScaleToFit(250, 300);

                            //Tells iTextSharp to remember the graphics state, so we start looking at where the last content went in.
                            content.SaveState();

                            //Makes a variable to set our state
                            PdfGState gstate = new PdfGState();
                            //Opacity of 60%
                            gstate.FillOpacity = 0.6f;
                            //Set that instruction to stamp.
                            content.SetGState(gstate);

                            // The image is drawn between SaveState and RestoreState, so the 60%
                            // fill opacity applies only to the stamp and not to content added
                            // later.
                            content.AddImage(image);

                            //Restore the canvas
                            content.RestoreState();
                        }
                    }
                    // Closing the stamper writes the finished PDF to outputPdfStream. It has to
                    // happen before the using block disposes the streams.
                    stamper.Close();
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown, not rethrown. Callers go on and test whether the output
                // file exists.
                MessageBox.Show(ex.Message, "Stamping The Rate Con");

                try { if (File.Exists(outPDF)) File.Delete(outPDF); } catch { }
            }
        }

        private void btnSignRateCon_Click(object sender, EventArgs e)
        {
            //ensure we at least have these
            string carrierName = Helper.carrier.Item4.compThisName;
            string carrierMC = Helper.carrier.Item1;

            string load_number = this.textBoxLoadNumber.Text.ToUpper().Trim();
            string driverNumber = this.txtLoadInfoDriver1.Text.ToUpper().Trim();
            string truckNumber = "";
            string trailerNumber = "";

            string driver_stamp = "";
            string phone_stamp = "";

            //get the driver booked 
            List<Drivers> drivers = Helper.master_DriverList.Where(a => a.DriverNumber == driverNumber).Select(a => a).ToList();
            // An unknown driver number leaves the name and phone blank, and the stamp still goes
            // ahead.
            if (drivers.Count > 0)
            {
                var driver = drivers[0];
                driver_stamp = driver.FirstName;
                phone_stamp = driver.CellPhone;
            }

            truckNumber = this.txtLoadInfoTruck.Text.ToUpper().Trim();
            trailerNumber = this.txtLoadInfoTrailer.Text.ToUpper().Trim();

            //make the carrier dispatcher sign the Rate Con
            if (string.IsNullOrWhiteSpace(carrierName) || string.IsNullOrWhiteSpace(carrierMC) ||
                string.IsNullOrWhiteSpace(driverNumber) || string.IsNullOrWhiteSpace(truckNumber) ||
                string.IsNullOrWhiteSpace(trailerNumber))
            {
                // The carrier name and MC number are also checked here, even though the message
                // mentions only driver, truck and trailer.
                MessageBox.Show("Driver, Truck & Trailer Numbers are required, before you proceed...");
                return;
            }

            //get the current load the user is stamping to sign
            List<rate_con_read> loads = rate_cons.Where(a => a.load.load_number == load_number).Select(a => a).ToList();
            // When no rate con was read for this load number, the method returns without any
            // message.
            if (loads.Count < 1) return;

            //show the stamp panel
            panelStamp.Visible = true;
            // The panel is placed at a fixed spot on the form, where it is captured on screen.
            panelStamp.Left = 700;
            panelStamp.Top = 450;
            panelStamp.BringToFront();

            lblStampCarrier.Text = carrierName;

            lblStampMC.Text = "MC# " + carrierMC;

            this.lblStampDispatch.Text = "DISPATCH DEPT.   DATE: " + this.dtpSignatureDate.Value.ToString("MM/dd/yyyy");
            // These sample lines are replaced straight after with the real driver, truck and
            // trailer values.
            this.lblStampDriver.Text = "DRIVER: YOUR NAME HERE  CELL: 123-456-7890  ";
            this.lblStampTruck.Text = "TRUCK#: 202      TRAILER#: 002125  ";

            //set the driver
            lblStampDriver.Text = "DRIVER: " + new spaceFormat(driver_stamp.Substring(0, driver_stamp.Length > 9 ? 9 : driver_stamp.Length), 10).RetStringWithSpaces_PostStr + " CELL: " + phone_stamp;
            // The driver's first name is cut to 9 characters and formatted to width 10. Truck and
            // trailer are each formatted to width 8 so the stamp columns line up.
            lblStampTruck.Text = "TRUCK#: " + new spaceFormat(truckNumber, 8).RetStringWithSpaces_PostStr + " TRAILER#: " + new spaceFormat(trailerNumber, 8).RetStringWithSpaces_PostStr;

            //Use a background worker to stop flicker...
            var stampWorker = new BackgroundWorker();

            //do the works here!!
            stampWorker.DoWork += (s, ee) =>
            {
                //do something here...
                Thread.Sleep(50);

                // DoWork only delays by 50 ms. This gives the panel time to paint before
                // RunWorkerCompleted captures it on the UI thread.
                return;
            };

            //after done
            stampWorker.RunWorkerCompleted += (s, ee) =>
            {
                //create the image here
                createStampImage();

                //let's stamp the Rate Con path! It's called load_number.rate_con_path
                var load = loads[0]; //the primary_key is 1 row only, so index 0 of theList...

                //sign and set the Rate Con path
                string srcFile = load.rate_con_path;
                // The signed copy sits beside the source, for example load.pdf becomes
                // load_signed.pdf. The load's path is then switched to it when stamping produced it.
                string outPDF = Path.Combine(Path.GetDirectoryName(srcFile), Path.GetFileNameWithoutExtension(srcFile) + "_signed" + Path.GetExtension(srcFile));

                //stamp it with the correct positions, i.e. JUST Sign stamp
                justAddImage(srcFile, stampSignatureItself, outPDF, "6");

                //show the signed Rate Con documents here
                if (File.Exists(outPDF)) load.rate_con_path = outPDF;

                //show the created documents here...
                if (File.Exists(load.rate_con_path))
                {
                    // The viewer only loads the signed file when stamping actually produced it.
                    ViewerAndGroupBox(load.rate_con_path, pdfViewerControl1, groupBoxDocViewer1);
                }

                // The panel is hidden only after capture and stamping, because capture needs it on
                // screen.
                panelStamp.Visible = false; //hide the stamps here...
                return;
            };

            //And begin this run here...
            stampWorker.RunWorkerAsync();

            //Before we end, let's wait until this processs is being done...
            while (stampWorker.IsBusy)
            {
                //let's show the user we're busy here...
                Application.DoEvents();
            }
        }

        private void labelNewLoads_Click(object sender, EventArgs e)
        {
            // Height minus 25 collapses the lower pane to a 25-pixel strip, leaving the new-loads
            // view in the upper pane.
            splitContainerNewLoadsNewBOLs.SplitterDistance = splitContainerNewLoadsNewBOLs.Height - 25;

            btnGetMultiBOL2.Visible = false;
            btnGetMultiRateCon2.Visible = true;

            dgvLoadNumberFinder.Visible = false;
            buttonBOLPODRateCon.Text = "Switch To\nNew PODs/BOLs";
        }

        private void labelNewPODs_Click(object sender, EventArgs e)
        {
            // A distance of 25 collapses the upper pane, which shows the PODs/BOLs view.
            splitContainerNewLoadsNewBOLs.SplitterDistance = 25;

            btnGetMultiBOL2.Visible = true;
            btnGetMultiRateCon2.Visible = false;

            dgvLoadNumberFinder.Visible = true;

            buttonBOLPODRateCon.Text = "Switch To\nNew Loads";
        }

        private void buttonBOLPODRateCon_Click(object sender, EventArgs e)
        {
            string buttonText = buttonBOLPODRateCon.Text;

            // The toggle direction is read from the button's own text, so that text must keep
            // containing "New PODs/BOLs" or "New Loads".
            if (buttonText.Contains("New PODs/BOLs"))
            {
                // The label handlers already set the button text. The assignment after this only
                // restates the same value.
                labelNewPODs_Click(labelNewPODs, null);

                buttonText = "Switch To\nNew Loads";

            }
            else
            {
                labelNewLoads_Click(labelNewLoads, null);

                buttonText = "Switch To\nNew PODs/BOLs";
            }

            buttonBOLPODRateCon.Text = buttonText;

        }

        private void splitContainerNewLoadsNewBOLs_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // After a manual drag both panes can be partly visible, so both sets of buttons and
            // the finder grid are shown.
            btnGetMultiBOL2.Visible = true;
            btnGetMultiRateCon2.Visible = true;

            dgvLoadNumberFinder.Visible = true;
        }
    }
}
