/*
 * Captures the on-screen stamp panel as a JPEG and overlays it on every page of the current
 * rate-con PDF, writing a "-Signed" copy next to it. The constructor colors the panel's border and
 * text labels, and Load fills the labels from Helper and frmRateConReadMessage, then logs the
 * current rate-con path. Closing the form runs the stamping through work_the_Stamper and
 * effectTheStamp. It then copies the result into a SignedRateCon folder under
 * Helper.doc_Destination and points Helper.theRateCon and Helper.viewDocPath at that copy. The
 * static loadNumberForSignature is read only when naming that copy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

//PDF Stamper using C#
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Threading;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.UI
{
    public partial class frmSignatureStamp : Form
    {
        /// <summary>
        /// Text file that Load appends each shown rate-con path to, one per line; AppendText
        /// creates the file if it is missing.
        /// </summary>
        string fileWithPath = @"C:/TalneVik/Carriers/fileWithRateConPath.txt";
        public frmSignatureStamp()
        {
            InitializeComponent();
            // The four border labels get the stamp color as background, and the text labels get it
            // as foreground, so the whole stamp shares one color.
            lblStampTop.BackColor = lblStampLeft.BackColor = lblStampRight.BackColor = lblStampBottom.BackColor = appColors.signatureStampColor;
            lblStampAccepted.ForeColor = lblStampDispatch.ForeColor = lblStampDriver.ForeColor = lblStampTruck.ForeColor = lblStampMC.ForeColor = lblStampCarrier.ForeColor = appColors.signatureStampColor;
            TopMost = true;
        }
        public static string loadNumberForSignature = "";

        /// <summary>
        /// Copies screen pixels rather than asking the control to paint itself. The panel must
        /// therefore be visible and not covered when this runs, which TopMost helps with; anything
        /// drawn over it ends up in the stamp.
        /// </summary>
        private static Bitmap DrawControlToBitmap(Control control)
        {
            var bmp = new Bitmap(control.Width, control.Height);
            using (var graphics = Graphics.FromImage(bmp))
                graphics.CopyFromScreen(control.RectangleToScreen(control.ClientRectangle).Location, Point.Empty, control.Size);
            return bmp;
        }
        /// <summary>
        /// Only rate_con_path is passed on to effectTheStamp.
        /// </summary>
        private void work_the_Stamper(string rate_con_path, string load_numb = "", string doc_Path="")
        {
            effectTheStamp(rate_con_path);
        }
        private void effectTheStamp(string rateCon_Path)
        {
            string chooseStamp = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
            string thefilePDF = rateCon_Path;
            // The captured panel is written to this fixed JPEG path on each run, overwriting the
            // previous capture.
            string theStampPath = @"C:/TalneVik/AcceptanceStamp0010015215.jpg";
            // The extension is dropped whatever its case, and "-Signed.pdf" is appended to the
            // remaining path.
            string fileResult = Path.ChangeExtension(thefilePDF, null) + "-Signed.pdf";
            // Index into stampPositions. "6" selects "350,20", so the image's lower-left corner
            // sits at x=350, y=20 in PDF points, near the bottom right of a letter page.
            string stampPos_str = "6";
            try
            {
                // If the source PDF is missing, nothing is written and Helper.theRateCon stays
                // unchanged.
                if (File.Exists(thefilePDF))
                {
                    // justAddImage writes fileResult first. The block below then opens fileResult
                    // again with FileMode.Create and rebuilds it from the original PDF, so the
                    // file it leaves holds one stamp per page.
                    DrawControlToBitmap(panelStamp).Save(theStampPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    justAddImage(thefilePDF, theStampPath, fileResult, "6");
                    string[] stampPositions = { "30,690", "200,600", "350,690", "206,410", "30,20", "200,20", "350,20" };
                    int stampPos = int.Parse(stampPos_str);
                    try
                    {
                        using (Stream inputPdfStream = new FileStream(thefilePDF, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (Stream inputImageStream = new FileStream(theStampPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (Stream outputPdfStream = new FileStream(fileResult, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            PdfReader reader = new PdfReader(inputPdfStream);
                            PdfStamper stamper = new PdfStamper(reader, outputPdfStream);
                            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(inputImageStream);
                            int pages = reader.NumberOfPages;
                            // iTextSharp numbers pages from 1, so the loop runs 1..NumberOfPages
                            // inclusive.
                            for (int i = 1; i <= pages; i++)
                            {
                                // Each page gets its own tilt from 0 to 14 degrees, because Next's
                                // upper bound is exclusive.
                                int stampRotation = new Random().Next(0, 15);
                                PdfContentByte pdfPageContents = stamper.GetOverContent(i);
                                image.SetAbsolutePosition(float.Parse(stampPositions[stampPos].Split(',')[0]), float.Parse(stampPositions[stampPos].Split(',')[1]));
                                image.RotationDegrees = stampRotation;
                                // Scales the image, keeping its aspect ratio, to fit within 250 by
                                // 300 points.
                                image.ScaleToFit(250, 300);
                                // SaveState and RestoreState keep the 0.6 fill opacity confined to
                                // the stamp image, so later drawing on the page is not made
                                // translucent.
                                pdfPageContents.SaveState();
                                PdfGState state = new PdfGState();
                                state.FillOpacity = 0.6F;
                                pdfPageContents.SetGState(state);
                                pdfPageContents.AddImage(image);
                                pdfPageContents.RestoreState();
                            }
                            stamper.Close();
                            reader.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Stamping The Rate Con");

                        // Removes any partly written output so that the File.Exists check below
                        // does not adopt a broken file.
                        try { if (File.Exists(fileResult)) File.Delete(fileResult); } catch { }
                    }
                    // This runs only when the source PDF exists and stamping produced the "-Signed"
                    // file. Later steps then work on it instead of the original.
                    if (File.Exists(fileResult)) Helper.theRateCon = fileResult;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Does the same per-page stamping as effectTheStamp but reports errors only in a message
        /// box and does not delete a partial outPDF. stampPos_str must parse to 0..6, or the
        /// exception is shown the same way.
        /// </summary>
        private void justAddImage(string srcPDF, string srcImage, string outPDF, string stampPos_str)
        {
            string[] stampPositions = { "30,690", "200,600", "350,690", "206,410", "30,20", "200,20", "350,20" };
            int stampPos = int.Parse(stampPos_str);
            try
            {
                using (Stream inputPdfStream = new FileStream(srcPDF, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Stream inputImageStream = new FileStream(srcImage, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Stream outputPdfStream = new FileStream(outPDF, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    PdfReader reader = new PdfReader(inputPdfStream);
                    PdfStamper stamper = new PdfStamper(reader, outputPdfStream);
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(inputImageStream);
                    int pages = reader.NumberOfPages;
                    for (int i = 1; i <= pages; i++)
                    {
                        int stampRotation = new Random().Next(0, 15);
                        PdfContentByte pdfPageContents = stamper.GetOverContent(i);
                        image.SetAbsolutePosition(float.Parse(stampPositions[stampPos].Split(',')[0]), float.Parse(stampPositions[stampPos].Split(',')[1]));
                        image.RotationDegrees = stampRotation;
                        image.ScaleToFit(250, 300);
                        pdfPageContents.SaveState();
                        PdfGState state = new PdfGState();
                        state.FillOpacity = 0.6F;
                        pdfPageContents.SetGState(state);
                        pdfPageContents.AddImage(image);
                        pdfPageContents.RestoreState();
                    }
                    stamper.Close();
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Stamping The Rate Con");
            }
        }

        /// <summary>
        /// Runs before the form is shown, so the labels hold real data when the panel is captured
        /// at closing.
        /// </summary>
        private void frmSignatureStamp_Load(object sender, EventArgs e)
        {
            lblStampCarrier.Text = Helper.carrier.Item4.compThisName;
            lblStampMC.Text = "MC# " + Helper.carrier.Item1;
            lblStampDispatch.Text = "DISPATCH DEPT.   DATE: " + DateTime.Now.ToString("MM/dd/yyyy");
            // The driver's first name is cut to at most 9 characters before spaceFormat pads it to
            // width 10; a name like "Christopher" becomes "Christoph".
            lblStampDriver.Text = "DRIVER: " + new spaceFormat(frmRateConReadMessage.driverFirstName.Substring(0, frmRateConReadMessage.driverFirstName.Length > 9 ? 9 : frmRateConReadMessage.driverFirstName.Length), 10).RetStringWithSpaces_PostStr
                + " CELL: " + frmRateConReadMessage.driverNumCellPhone;
            lblStampTruck.Text = "TRUCK#: " + new spaceFormat(frmRateConReadMessage.truckNum, 8).RetStringWithSpaces_PostStr
                + " TRAILER#: "
                + new spaceFormat(frmRateConReadMessage.trailerNum, 8).RetStringWithSpaces_PostStr;
            // This records the rate-con path as it stands before stamping; the signed path is set
            // later, during closing.
            using (System.IO.StreamWriter file = System.IO.File.AppendText(fileWithPath))
            {
                file.WriteLine(Helper.theRateCon);
            }
        }
        private void frmSignatureStamp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stamping runs first, so that Helper.theRateCon already points at the "-Signed" file,
            // when one was made, before the copy below.
            this.work_the_Stamper(Helper.theRateCon);
            string themainCarrierPath = Helper.doc_Destination + @"/SignedRateCon/";
            if (!Directory.Exists(themainCarrierPath))
            {
                Directory.CreateDirectory(themainCarrierPath);
            }
            // The folder is emptied of PDFs first, so it holds only the newest accepted rate con
            // and File.Copy does not hit an existing target.
            foreach (var file in Directory.GetFiles(themainCarrierPath, "*.pdf"))
            {
                try { File.Delete(file); } catch { }
            }
            try
            {
                // With Item1 "123" and loadNumberForSignature "45", this gives
                // "MC_123_Load_45_Accepted_RateCon.pdf". If the copy fails, Helper.theRateCon
                // keeps its earlier value.
                string signedDocPath = themainCarrierPath + "MC_" + Helper.carrier.Item1 + "_Load_" + loadNumberForSignature + "_Accepted_RateCon.pdf";
                File.Copy(Helper.theRateCon, signedDocPath);
                Helper.theRateCon = signedDocPath;
            }
            catch { }
            Helper.openItem(themainCarrierPath);
            // Pauses the UI thread for half a second after asking Helper to open the folder,
            // before the display is flagged for refresh.
            Thread.Sleep(500);
            Helper.viewDocPath = Helper.theRateCon;
            displayDocuments.UPDATE_DOC_DISPLAY = true;
        }
    }
}
