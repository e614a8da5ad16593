/*
 * A partial form class that adds a background save step to a screen that reads rate confirmations.
 * Its static fields hold driver, truck, trailer and document values, plus processing flags, that
 * every instance of the form shares. A save stores the load, checks that an insert produced an ID,
 * then uploads the confirmation and BOL at the same time and waits for both. Two background-worker
 * pairs each sleep on a worker thread, then change UI or flag state on completion; one of them
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.files_ftp;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.readRateCon;

namespace ELNEBEX.UI
{
    public partial class frmRateConReadMessage :  Form
    {
        /// <summary>
        /// These fields are static, so their values outlive any single form instance and are seen
        /// by all instances.
        /// </summary>
        public static string driverNum = "";
        public static string driverFirstName = "";
        public static string driverNumCellPhone = "";
        public static string truckNum = "";
        public static string trailerNum = "";
        public static string rateConJustRead = "";
        public static string BOLJustRead = "";
        
        public static bool isNewRateConBeingProcessed = false;

        public static bool closeRateConAndBOL_Screens = false;
        public static bool autoEmailRateConToDriver = false;

        static string preloadedRateConPath = "";

        public static string DeptSelected = "Broker"; 
                
        public static string MCNumber = "";
        public static string BrokerAddress = "";

        private void bw_startProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ee)
        {
            // This runs after the three-second DoWork delay, so the delete button is hidden and
            // both indices reset to -1 only then.
            btnDeleteStopData.Visible = false;
            rowIndexToDelete = -1; columnIndexToDelete = -1;
        }

        private void bw_startProcess_DoWork(object sender, DoWorkEventArgs ee)
        {
            System.Threading.Thread.Sleep(3000);
        }

        private static string getStopAddress(one_Load.load_stop st)
        {
            return st.StopAddress;
        }

        private void saveLoadAndUploadDocuments(one_Load ld, string load_number_for_docs, string rateCon_to_upload, string bol_to_upload)
        {
            saveLoad saved = new saveLoad(ld);
            // Only an INSERT without a positive LastID counts as failure; an update goes on to the
            // uploads. The exception stops the method before any upload begins.
            if (saved.InsertOrUpdate == "INSERT" && saved.LastID <= 0L)
            {
                throw new InvalidOperationException("Load " + ld.LoadNumber + " was not inserted into the database.");
            }

            // For load number 123 this gives a name like "<ticks>-123-Confirmation.pdf". The two
            // names take separate Ticks readings.
            string rateConJustRead_Name = DateTime.Now.Ticks.ToString() + "-" + load_number_for_docs + "-Confirmation.pdf";
            string BOLJustRead_Name = DateTime.Now.Ticks.ToString() + "-" + load_number_for_docs + "-BOL.pdf";

            // The confirmation upload runs without checking its path. The BOL upload runs only if
            // its file exists.
            Task uploadRateCon = Task.Factory.StartNew(() =>
            {
                new uploadFiles(rateCon_to_upload, load_number_for_docs, "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), rateConJustRead_Name, "Confirmation", Dept.LOAD_DOCUMENTS, "", null, null, null, null);
            });

            Task uploadBOL = Task.Factory.StartNew(() =>
            {
                if (!string.IsNullOrWhiteSpace(bol_to_upload) && File.Exists(bol_to_upload))
                {
                    // This upload files the BOL under load_number_for_docs, as the confirmation
                    // does.
                    new uploadFiles(bol_to_upload, load_number_for_docs, "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), BOLJustRead_Name, "BOL", Dept.LOAD_DOCUMENTS, "", null, null, null, null);
                }
            });

            // This blocks the caller until both uploads finish. A failed upload surfaces here as
            // an AggregateException.
            Task.WaitAll(new Task[] { uploadRateCon, uploadBOL });
        }

        private void uploadBOLForLoad(string load_number_for_docs, string bol_to_upload)
        {
            string BOLJustRead_Name = DateTime.Now.Ticks.ToString() + "-" + load_number_for_docs + "-BOL.pdf";
            new uploadFiles(bol_to_upload, load_number_for_docs, "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), BOLJustRead_Name, "BOL", Dept.LOAD_DOCUMENTS, "", null, null, null, null);
            // The flag is set only after the upload call returns.
            Helper.updateLoadsNow = "Yes";
        }

        private void bw_loadDataFromDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ee)
        {
            // This runs once DoWork's one-second sleep ends. It clears the flag and then closes
            // the form.
            closeRateConAndBOL_Screens = false;
            this.Close();
        }

        private void bw_loadDataFromDB_DoWork(object sender, DoWorkEventArgs ee)
        {
            // The flag is set on the worker thread and stays true for roughly the one-second
            // sleep.
            closeRateConAndBOL_Screens = true;
            Thread.Sleep(1000);     
        }
    }
}
