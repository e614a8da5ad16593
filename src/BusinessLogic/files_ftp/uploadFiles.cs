/*
 * Records a submitted document's metadata in the database, updates the load rows linked to it,
 * hands the file to document storage, and pushes batches of files to remote servers over SFTP or
 * plain FTP. Creating an uploadFiles instance does the whole save at once: the constructor fills a
 * load_Docs record and calls saveFileToDB. saveFileToDB inserts a row into tblTestDocs, updates
 * settlement or freight columns in tblLoads1 depending on the department code, and then queues or
 * saves the file. SendFileToServer is a separate static sender, and its methods share static
 * stamps, an unsent list and a master list of sftpFiles records. SendLOVES and SendTRIUMPH wait on
 * a background retry while pumping the Windows Forms message loop, and SendRTS sleeps on the
 * calling thread before its retry pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.Diagnostics;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.BusinessLogic.files_ftp
{
    /// <summary>
    /// Creating an instance performs the upload, because the constructor stores the values and
    /// calls saveFileToDB straight away; the status text that call returns is not kept.
    /// </summary>
    internal class uploadFiles
    {
        /// <summary>
        /// Holds the constructor's arguments as strings so saveFileToDB reads every value from one
        /// record.
        /// </summary>
        public class load_Docs
        {
            public string otherID { get; set; }
            public string doc_Dept { get; set; }
            public string doc_Path_Source { get; set; }
            public string doc_Title { get; set; }
            public string submitter { get; set; }
            public string lodNum { get; set; }
            public string doc_Name { get; set; }
            public string doc_Date { get; set; }
            public string doc_SpecialNote { get; set; }
            public string Other1 { get; set; }
            public string Other2 { get; set; }
            /// <summary>
            /// Filled from auto_EmailUpdaterCode and written to the Other3 column.
            /// </summary>
            public string Other3_AutoEmailDocSource { get; set; }
            /// <summary>
            /// When blank, saveFileToDB uses three years after the submit time instead.
            /// </summary>
            public string doc_expiry_date { get; set; }
        }

        // CARRIER Code based on selected carrier
        static string _MC => Helper.carrier.Item1;
        /// <summary>
        /// Set once in the constructor, before saveFileToDB runs and reads from it.
        /// </summary>
        private uploadFiles.load_Docs _save_docs;
        /// <summary>
        /// Pairs a local file with its remote path. SendTRIUMPH swaps sftpTemporaryExtension for
        /// sftpPermanentExtension when checking whether a file already exists, and uses
        /// sftpPermanentExtension to rename names that contain .tmp.
        /// </summary>
        public class sftpFiles
        {
            public string sourceFile { get; set; }
            public string sftpFile { get; set; }
            public string sftpFolder { get; set; }
            public string sftpTemporaryExtension { get; set; }
            public string sftpPermanentExtension { get; set; }
        }
        private List<sftpFiles> filesSent = new List<sftpFiles>();
        /// <summary>
        /// SendRTS waits this long between its upload pass and its second directory listing. 30000
        /// ms is 30 seconds, and because the field is public static a caller can change it before
        /// sending.
        /// </summary>
        public static int ftp_delay_before_rechecking_in_milliseconds = 30000;

        /// <summary>
        /// Optional arguments left out are stored as null in the record, except
        /// auto_EmailUpdaterCode, which defaults to an empty string.
        /// </summary>
        public uploadFiles(string source_doc_Path, string load_number, string otherID_number, string _doc_Date, string _doc_name, string _doc_Title, string _doc_Department, string auto_EmailUpdaterCode = "", List<string> settlementLoadsOrLoadIDs = null, string Other1 = null, string Other2 = null, string _doc_Expiry_Date = null)
        {
            this._save_docs = new load_Docs()
            {
                lodNum = load_number,
                otherID = otherID_number,
                doc_Date = _doc_Date,
                doc_Name = _doc_name,
                doc_Path_Source = source_doc_Path,
                doc_Title = _doc_Title,
                doc_Dept = _doc_Department,
                Other1 = Other1,
                Other2 = Other2,
                Other3_AutoEmailDocSource = auto_EmailUpdaterCode,
                doc_expiry_date = _doc_Expiry_Date
            };

            // An empty settlement list is turned into null, so saveFileToDB sees a single "no
            // loads" case: a list with zero items and a null argument behave the same.
            saveFileToDB(settlementLoadsOrLoadIDs != null && settlementLoadsOrLoadIDs.Count > 0 ? settlementLoadsOrLoadIDs : null);
        }

        private static List<string> settlementLoadParameters(List<string> settlementLoadsOrLoadIDs)
        {
            return settlementLoadsOrLoadIDs.Select((load, index) => "@Load" + index).ToList();
        }

        /// <summary>
        /// Returns a status text: "File Not Found" when the source path does not exist, "Upload
        /// Failed" when a step inside the try throws, and otherwise an accepted message. The steps
        /// run in order: metadata insert, then the department update, then file storage. An
        /// exception from the owner, dispatcher or freight update therefore skips storage, while
        /// the driver settlement update swallows its own errors.
        /// </summary>
        private string saveFileToDB(List<string> settlementLoadsOrLoadIDs = null)
        {
            // One timestamp feeds both dateSubmitted and the default expiry, so the two always
            // agree.
            DateTime oDateSubmitted = DateTime.Now;
            string docsDB = "tblTestDocs";

            string doc_Path_Source = this._save_docs.doc_Path_Source;
            string doc_Name = this._save_docs.doc_Name;
            string doc_Date = this._save_docs.doc_Date; //Date on file submitted; could be Doc_Date, POD_Date, Load_Date (LODdate), etc
            // Blank or whitespace load numbers and other IDs are passed as null to the insert,
            // while the later updates substitute an empty string wherever they need a value.
            string doc_Load_Number = string.IsNullOrWhiteSpace(this._save_docs.lodNum) ? null : this._save_docs.lodNum;
            string doc_OtherID = string.IsNullOrWhiteSpace(this._save_docs.otherID) ? null : this._save_docs.otherID;
            string departmentCode = this._save_docs.doc_Dept;
            string doc_Title = this._save_docs.doc_Title;
            string doc_Other1 = this._save_docs.Other1;
            string doc_Other2 = this._save_docs.Other2;
            string doc_Other3_AutoEmailDocSource = this._save_docs.Other3_AutoEmailDocSource;
            string _userName = ELNEBEX.BusinessLogic.time_settings.time.getUserName();
            string _dateSubmitted = oDateSubmitted.ToString("yyyy-MM-dd HH:mm:ss"); //convert to string
            // Without an expiry value the default is the submit date plus three years, in
            // yyyy-MM-dd form. A supplied value is passed through unchanged, with no format check.
            string _expiryDate = string.IsNullOrWhiteSpace(this._save_docs.doc_expiry_date) ? oDateSubmitted.AddYears(3).ToString("yyyy-MM-dd") : this._save_docs.doc_expiry_date;

            long tableResult = -1;

            // Guard: file must exist before we calculate size or upload.
            // Prevents "Could not find file" exception propagating from DocumentStorageService.
            if (!File.Exists(doc_Path_Source))
                return "File Not Found";

            try
            {
                // FileInfo.Length is a long, and Math.Min caps it at uint.MaxValue so
                // Convert.ToUInt32 cannot overflow. Any file of 4 GiB or more is recorded with the
                // same size, 4294967295.
                uint doc_Size = Convert.ToUInt32(Math.Min((new FileInfo(doc_Path_Source)).Length, uint.MaxValue));
                // INSERT IGNORE makes MySQL skip a row that would break a unique key instead of
                // raising an error. DocKey joins name, size, date, load, other ID, department,
                // carrier and title with underscores. CONCAT_WS leaves out null parts, so a null
                // load number is dropped from the key rather than making the whole key null.
                string queryReplicate = $@"INSERT IGNORE INTO {docsDB} (Doc_ID, Doc_Name, Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,Other1,Other2,Other3,submittedBy,dateSubmitted,DocKey,Doc_Expiry_Date) VALUES(NULL, @Doc_Name, @Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title,@Other1,@Other2,@Other3,@submittedBy,@dateSubmitted,CONCAT_WS('_',@Doc_Name,@Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title),@Doc_Expiry_Date)";
                // The name list and _docValues hold fourteen entries each, in matching order, and
                // are passed side by side to update_with_Parameters.
                List<string> _docParameters = "@Doc_Name,@Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title,@Other1,@Other2,@Other3,@submittedBy,@dateSubmitted,Doc_Expiry_Date".Split(',').ToList();
                List<object> _docValues = new List<object>() { doc_Name, doc_Size, doc_Date, doc_Load_Number, doc_OtherID, departmentCode, _MC, doc_Title, doc_Other1, doc_Other2, doc_Other3_AutoEmailDocSource, _userName, _dateSubmitted, _expiryDate };

                // The scope returned by PipelineDiagnostics.Measure covers only the insert, and
                // the using block disposes it even when the insert throws.
                using (PipelineDiagnostics.Measure("Document.MetadataInsert", doc_Name))
                    updateData.update_with_Parameters(queryReplicate, _docParameters, _docValues);

                // A driver settlement document can cover several loads. For each listed load of
                // the selected carrier, whichever driver slot (LoadDriver1 or LoadDriver2) holds
                // this document's other ID gets the document date, the document name and an amount
                // summary. The other slot keeps its old value through the IF(match, new, old)
                // form.
                if (departmentCode == Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS) // FOR SETTLEMENTS
                {
                    // Errors in this update are swallowed, so a failed driver settlement update
                    // still goes on to store the file and return the accepted message.
                    try
                    {
                        if (settlementLoadsOrLoadIDs != null && settlementLoadsOrLoadIDs.Count > 0)
                        {
                            // The IN list is built from placeholders rather than from the load
                            // values. The values are appended after the four fixed ones, so names
                            // and values line up one to one.
                            List<string> _loadParameters = settlementLoadParameters(settlementLoadsOrLoadIDs);
                            // The summary reads like
                            // LoadAmount=1200|LoadLumper=50|LoadDetention=0|LoadTONU=0|Fuel=30 for
                            // a row whose other title is Fuel. A null LoadOtherTitle1 makes that
                            // last CONCAT null, and CONCAT_WS then drops the part entirely.
                            updateData.update_with_Parameters($@"UPDATE tblLoads1 SET LoadDriver1SettleDate = IF(LoadDriver1 = @OtherIDNumber, @Doc_Date, LoadDriver1SettleDate), LoadDriver2SettleDate = IF(LoadDriver2 = @OtherIDNumber, @Doc_Date, LoadDriver2SettleDate), 
LoadDriver1SettleAddress = IF(LoadDriver1 = @OtherIDNumber, @Doc_Name, LoadDriver1SettleAddress), LoadDriver2SettleAddress = IF(LoadDriver2 = @OtherIDNumber, @Doc_Name, LoadDriver2SettleAddress), 
LoadDriver1SettleAmounts = IF(LoadDriver1 = @OtherIDNumber, CONCAT_WS('|',CONCAT('LoadAmount=',LoadAmount),CONCAT('LoadLumper=',LoadLumper),CONCAT('LoadDetention=',LoadDetention),CONCAT('LoadTONU=',LoadTONU),CONCAT(LoadOtherTitle1,'=',LoadOther1)), LoadDriver1SettleAmounts), 
LoadDriver2SettleAmounts = IF(LoadDriver2 = @OtherIDNumber, CONCAT_WS('|',CONCAT('LoadAmount=',LoadAmount),CONCAT('LoadLumper=',LoadLumper),CONCAT('LoadDetention=',LoadDetention),CONCAT('LoadTONU=',LoadTONU),CONCAT(LoadOtherTitle1,'=',LoadOther1)), LoadDriver2SettleAmounts) 
WHERE LoadThisCo = @Doc_MC AND LoadNumber IN({String.Join(",", _loadParameters.ToArray())})",
                                new List<string>() { "@OtherIDNumber", "@Doc_Date", "@Doc_Name", "@Doc_MC" }.Concat(_loadParameters).ToList(),
                                new List<object>() { doc_OtherID ?? "", doc_Date ?? "", doc_Name ?? "", _MC }.Concat(settlementLoadsOrLoadIDs).ToList());
                        }
                    }
                    catch { }
                }
                else if (departmentCode == Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS) // FOR OWNER SETTLEMENTS
                {
                    // Owner settlements set one group of owner columns on every listed load, with
                    // no driver matching. Unlike the driver branch this update is not wrapped in
                    // its own try, so a failure returns "Upload Failed" and skips storage.
                    if (settlementLoadsOrLoadIDs != null && settlementLoadsOrLoadIDs.Count > 0)
                    {
                        List<string> _loadParameters = settlementLoadParameters(settlementLoadsOrLoadIDs);
                        // IFNULL gives a missing LoadOtherTitle1 the literal name LoadOtherTitle1,
                        // so the last part reads LoadOtherTitle1=30 instead of being dropped.
                        updateData.update_with_Parameters($@"UPDATE tblLoads1 SET LoadOwnerSettleDate = @Doc_Date, 
LoadOwnerSettleAddress = @Doc_Name, 
LoadOwnerSettleAmounts = CONCAT_WS('|',CONCAT('LoadAmount=',LoadAmount),CONCAT('LoadLumper=',LoadLumper),CONCAT('LoadDetention=',LoadDetention),CONCAT('LoadTONU=',LoadTONU),CONCAT(IFNULL(LoadOtherTitle1,'LoadOtherTitle1'),'=',LoadOther1)) 
WHERE LoadThisCo = @Doc_MC AND LoadNumber IN({String.Join(",", _loadParameters.ToArray())})",
                            new List<string>() { "@Doc_Date", "@Doc_Name", "@Doc_MC" }.Concat(_loadParameters).ToList(),
                            new List<object>() { doc_Date ?? "", doc_Name ?? "", _MC }.Concat(settlementLoadsOrLoadIDs).ToList());
                    }
                }
                else if (departmentCode == Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS) // FOR DISPATCHER SETTLEMENTS
                {
                    // Same pattern as the owner branch, but writing the dispatcher columns.
                    if (settlementLoadsOrLoadIDs != null && settlementLoadsOrLoadIDs.Count > 0)
                    {
                        List<string> _loadParameters = settlementLoadParameters(settlementLoadsOrLoadIDs);
                        updateData.update_with_Parameters($@"UPDATE tblLoads1 SET LoadDispatcherSettleDate = @Doc_Date, 
LoadDispatcherSettleAddress = @Doc_Name, 
LoadDispatcherSettleAmounts = CONCAT_WS('|',CONCAT('LoadAmount=',LoadAmount),CONCAT('LoadLumper=',LoadLumper),CONCAT('LoadDetention=',LoadDetention),CONCAT('LoadTONU=',LoadTONU),CONCAT(IFNULL(LoadOtherTitle1,'LoadOtherTitle1'),'=',LoadOther1)) 
WHERE LoadThisCo = @Doc_MC AND LoadNumber IN({String.Join(",", _loadParameters.ToArray())})",
                            new List<string>() { "@Doc_Date", "@Doc_Name", "@Doc_MC" }.Concat(_loadParameters).ToList(),
                            new List<object>() { doc_Date ?? "", doc_Name ?? "", _MC }.Concat(settlementLoadsOrLoadIDs).ToList());
                    }
                }
                else if (departmentCode == Dept.LOAD_DOCUMENTS) //1001 = Freight
                {
                    // Titles that set a document flag. Comparison uses the lowercased title, so
                    // "BOL" and "bol" match alike. A null title throws here and ends in the outer
                    // catch.
                    List<string> confirmationNames = new List<string>() { "confirmation", "tonu", "bol", "proof of delivery", "lumper" };
                    // Maps the title to a column: confirmation or tonu sets RateConfirmation, bol
                    // or proof of delivery sets BOL, and lumper sets LumperDoc. The empty result
                    // for any other title is never sent, because queryFreight only runs for titles
                    // in confirmationNames.
                    string queryFreight = $@"UPDATE tblLoads1 SET {((doc_Title.ToLower() == "confirmation" || doc_Title.ToLower() == "tonu") ? "RateConfirmation = 'Confirmation'" : ((doc_Title.ToLower() == "bol" || doc_Title.ToLower() == "proof of delivery") ? "BOL = 'BOL'" : (doc_Title.ToLower() == "lumper" ? "LumperDoc = 'Lumper'" : "")))} WHERE LoadThisCo = @Doc_MC AND LoadNumber = @LoadNumber";

                    // Marks the load ready to invoice and clears is_new once both RateConfirmation
                    // and BOL are set. It runs after every freight upload, so a BOL arriving after
                    // the confirmation completes the pair and flips the load in the same call.
                    string queryFreightReady = $@"UPDATE tblLoads1 SET ReadyToInvoice = 'Yes',is_new = NULL WHERE RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadThisCo = @Doc_MC AND LoadNumber = @LoadNumber";
                    // For a flag title both statements go in one command separated by a semicolon,
                    // with the flag first so the readiness check sees the new value. Any other
                    // title runs only the readiness check.
                    updateData.update_with_Parameters(confirmationNames.Contains(doc_Title.ToLower()) ? $@"{queryFreight};{queryFreightReady}" : queryFreightReady,
                        new List<string>() { "@Doc_MC", "@LoadNumber" },
                        new List<object>() { _MC, doc_Load_Number ?? "" });
                }

                // QueueLoadDocument is tried first. Only when it returns false is the file written
                // directly through SaveLoadDocument, which also receives the title.
                if (!(DocumentStorageService.QueueLoadDocument(doc_Path_Source, doc_Name, doc_Load_Number, doc_OtherID, departmentCode, _MC, Helper.doc_Destination)))
                    DocumentStorageService.SaveLoadDocument(doc_Path_Source, doc_Name, doc_Load_Number, doc_OtherID, doc_Title, departmentCode, _MC, Helper.doc_Destination);
                return $@"ID {tableResult}: Upload Accepted";
            }
            catch (Exception X)
            {
                // An exception from the size read, the insert, the owner, dispatcher or freight
                // update, or storage lands here and is logged under Document.MetadataSave with the
                // document name.
                PipelineDiagnostics.Error("Document.MetadataSave", X, doc_Name);
                return "Upload Failed";
            }
        }

        /// <summary>
        /// File Sender processes with SFTP Servers
        /// </summary>
        public static class SendFileToServer
        {
            //GLOBAL OPTIONS
            public static string companyLovesCode;
            public static string companyName;
            /// <summary>
            /// Once set, either by a caller or by the first SendLOVES call, the stamp is reused by
            /// later calls instead of being regenerated.
            /// </summary>
            public static string dateStamp; //stays the same, takes precedence
            public static string timeStamp; //stays the same, takes precedence
            /// <summary>
            /// SendLOVES and SendTRIUMPH replace this with a new list at their start, so unSent
            /// reports only the latest call's failures; SendRTS does not touch it.
            /// </summary>
            static List<string> unsent;
            /// <summary>
            /// Replaced at the end of SendLOVES with the entries it built, and at the end of
            /// SendTRIUMPH with the list it was given.
            /// </summary>
            static List<sftpFiles> master_sftp_Files;

            /// <summary>
            /// Returns the shared list itself, so a later send replaces what a caller sees on the
            /// next read.
            /// </summary>
            public static List<string> unSent { get { return unsent; } }
            public static List<sftpFiles> master_SFTP_Files { get { return master_sftp_Files; } }


            //Send LOVE'S
            public static int SendLOVES(List<string> fileNames, string _host, string _username, string _password, string companyFolder, string submitDateTimeFolder)
            {
                // Blank credentials fall back to named connection string entries in the
                // application configuration. A missing entry makes the indexer return null, and
                // reading ConnectionString then throws before any connection is made.
                if (string.IsNullOrWhiteSpace(_username)) { _username = System.Configuration.ConfigurationManager.ConnectionStrings["ftpLovesServerUser"].ConnectionString; }
                if (string.IsNullOrWhiteSpace(_password)) { _password = System.Configuration.ConfigurationManager.ConnectionStrings["ftpLovesServerPword"].ConnectionString; }

                var currDateTimeStamp = DateTime.Now;
                // Stamps are filled only when empty: dateStamp as MMddyy and timeStamp as HHmmss,
                // so 2:05:09 PM gives 140509.
                if (string.IsNullOrWhiteSpace(dateStamp)) { dateStamp = currDateTimeStamp.ToString("MMddyy"); }
                if (string.IsNullOrWhiteSpace(timeStamp)) { timeStamp = currDateTimeStamp.ToString("HHmmss"); }

                // companyFolder also becomes the file-name prefix, but only when no code was set
                // earlier.
                if (string.IsNullOrWhiteSpace(companyLovesCode) && (!string.IsNullOrWhiteSpace(companyFolder))) { companyLovesCode = companyFolder; }

                // The default remote folder is Exhibit_ followed by the date stamp, an underscore
                // and the time stamp.
                if (string.IsNullOrWhiteSpace(submitDateTimeFolder)) { submitDateTimeFolder = "Exhibit_" + dateStamp + "_" + timeStamp; }

                // Port 22 is fixed, and the password is the only authentication method offered.
                ConnectionInfo con = new ConnectionInfo(_host, 22, _username, new PasswordAuthenticationMethod(_username, _password));
                unsent = new List<string>();
                List<sftpFiles> sftp_files = new List<sftpFiles>();

                using (SftpClient sftp = new SftpClient(con))
                {
                    try
                    {
                        sftp.Connect();

                        var path = "/incoming/" + companyFolder + "/" + submitDateTimeFolder + "/";
                        string billOfSale = "";
                        //create directory
                        foreach (string folder in path.Split('/'))
                        {
                            // Walks the path one segment at a time, creating each missing folder
                            // and changing into it, so Exists and CreateDirectory use names
                            // relative to the current directory. Empty segments from the leading
                            // and trailing slashes are skipped.
                            if (!string.IsNullOrWhiteSpace(folder))
                            {
                                if (!sftp.Exists(folder))
                                {
                                    sftp.CreateDirectory(folder);
                                }
                                sftp.ChangeDirectory(folder);
                            }
                        }
                        // This listing before any uploads is the baseline count for the check
                        // after them; both listings count the folder's own entries alike, so those
                        // cancel out in the difference.
                        var files = sftp.ListDirectory(path).ToList();
                        int fileCounter = 0;
                        string successOrFailedUpload = "";
                        sftpFiles thisSFTP = new sftpFiles();
                        foreach (var file in fileNames)
                        {
                            // The progress text shows the next file number and the previous file's
                            // result; on the third of five files it reads Submitting 3 of 5 (#2
                            // OK).
                            Helper.processingInvoice = $"Submitting {++fileCounter} of {fileNames.Count} (#{fileCounter - 1} {successOrFailedUpload})";
                            thisSFTP = new sftpFiles();
                            var uploadfilename = "";

                            // The local file is opened before its remote name is chosen, so a
                            // missing source file throws here, ends the whole batch in the outer
                            // catch and shows the login-failure message.
                            using (FileStream fs = File.OpenRead(file))
                            {
                                var extension1 = new FileInfo(file).Extension;

                                // A spreadsheet is named prefix_date_time.xlsx and a PDF keeps its
                                // own name behind the prefix. Any other extension leaves
                                // uploadfilename empty.
                                if (extension1.ToLower().Contains("xlsx"))
                                {
                                    uploadfilename = companyLovesCode + "_" + dateStamp + "_" + timeStamp + ".xlsx";
                                }
                                else if (extension1.ToLower().Contains("pdf"))
                                    uploadfilename = companyLovesCode + "_" + new FileInfo(file).Name;

                                if (uploadfilename.ToLower().Contains("bill")) billOfSale = path + uploadfilename;

                                // A failed upload adds the remote name to unsent, and the loop
                                // moves on to the next file.
                                try
                                {
                                    sftp.UploadFile(fs, path + uploadfilename);
                                    successOrFailedUpload = "OK";
                                }
                                catch
                                {
                                    unsent.Add(uploadfilename);
                                    successOrFailedUpload = "Failed";
                                }

                                // Each file gets an entry whether or not its upload succeeded.
                                thisSFTP.sftpFile = path + uploadfilename;
                                thisSFTP.sftpFolder = path;
                                thisSFTP.sourceFile = file;

                                sftp_files.Add(thisSFTP);
                            }
                        }
                        //BACKUP CHECK
                        if (sftp.ListDirectory(path).ToList().Count - files.Count != fileNames.Count)
                        {
                            // The retry runs on a BackgroundWorker after a 15 second wait and
                            // reuses the same connected client and the shared counters.
                            BackgroundWorker bkg = new BackgroundWorker();
                            bkg.DoWork += new DoWorkEventHandler((s, ee) => {
                                Thread.Sleep(15000);
                                thisSFTP = new sftpFiles();

                                foreach (var file in fileNames)
                                {
                                    Helper.processingInvoice = $"Submitting {++fileCounter} of {fileNames.Count} (#{fileCounter - 1} {successOrFailedUpload})";
                                    thisSFTP = new sftpFiles();
                                    var uploadfilename = "";

                                    using (FileStream fs = File.OpenRead(file))
                                    {
                                        var extension1 = new FileInfo(file).Extension;

                                        if (extension1.ToLower().Contains("xlsx"))
                                        {
                                            uploadfilename = companyLovesCode + "_" + dateStamp + "_" + timeStamp + ".xlsx";
                                        }
                                        else if (extension1.ToLower().Contains("pdf"))
                                            uploadfilename = companyLovesCode + "_" + new FileInfo(file).Name;

                                        if (uploadfilename.ToLower().Contains("bill")) billOfSale = path + uploadfilename;

                                        // Only files not yet on the server are uploaded again.
                                        if (!sftp.Exists(path + uploadfilename))
                                            try
                                            {
                                                sftp.UploadFile(fs, path + uploadfilename);
                                                successOrFailedUpload = "OK";
                                            }
                                            catch
                                            {
                                                unsent.Add(uploadfilename);
                                                successOrFailedUpload = "Failed";
                                            }

                                        thisSFTP.sftpFile = path + uploadfilename;
                                        thisSFTP.sftpFolder = path;
                                        thisSFTP.sourceFile = file;
                                        // Entries are deduplicated by remote path, so files
                                        // already recorded in the first pass are not added twice.
                                        if (sftp_files.Where(a => a.sftpFile == thisSFTP.sftpFile).Select(a => a.sftpFile).ToList().Count < 1)
                                            sftp_files.Add(thisSFTP);
                                    }
                                }
                            });
                            bkg.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) => { });
                            bkg.RunWorkerAsync();
                            // The calling thread loops on Application.DoEvents while the worker
                            // runs. This keeps the Windows Forms UI processing messages and keeps
                            // the method synchronous for its caller.
                            while (bkg.IsBusy)
                            {
                                Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        var loginError = ex.Message;
                        // Any exception from connecting, folder creation, listing or a file open
                        // is reported as a login failure in a Syncfusion message box.
                        Syncfusion.Windows.Forms.MessageBoxAdv.Show("Log in was not successful. \n\nPlease check the credentials with " +
                            "LOVE'S and make sure that they are correct, before you proceed", $"REMOTE SERVER LOGIN FAILURE - FILE{(fileNames.Count == 1 ? "" : "S")} NOT SENT");
                    }

                    // Saved even after a failure, so master_SFTP_Files holds whatever entries were
                    // built before the error.
                    master_sftp_Files = sftp_files;
                    sftp.Disconnect();
                }

                // Returns 0 on every path; failures show only in unSent and the message box.
                return 0;
            }

            //Send TRIUMPH
            public static int SendTRIUMPH(List<sftpFiles> sftpFil, string _host, string _username, string _password)
            {
                //PARAMETERS have been already set
                var path = "";

                // If the host does not start with "file" but contains it, everything before the
                // first occurrence is cut off, so a host string with three characters before
                // "file" loses those three.
                if (!_host.StartsWith("file", StringComparison.OrdinalIgnoreCase))
                {
                    int indexIs = _host.IndexOf("file", StringComparison.OrdinalIgnoreCase);
                    if (indexIs >= 0)
                        _host = _host.Substring(indexIs);
                }

                ConnectionInfo con = new ConnectionInfo(_host, 22, _username, new PasswordAuthenticationMethod(_username, _password));
                // Reset even when the list is empty and nothing is sent.
                unsent = new List<string>();

                // An empty list skips all server work, but master_SFTP_Files is still replaced
                // with it at the end.
                if (sftpFil.Count > 0)
                {
                    path = sftpFil.FirstOrDefault().sftpFolder;
                    // The folder is taken from the first entry only: a path containing "archive"
                    // is kept, and anything else, including null, becomes /TMS_INPUT/. Each file
                    // is still uploaded to its own sftpFile path.
                    path = path != null && path.ToLower().Contains("archive") ? path : "/TMS_INPUT/";

                    if (string.IsNullOrWhiteSpace(path))
                        return -1;

                    using (SftpClient sftp = new SftpClient(con))
                    {
                        try
                        {
                            sftp.Connect();

                            //create directory
                            foreach (var folder in path.Split('/'))
                            {
                                // Same segment-by-segment creation as SendLOVES, relative to the
                                // current directory.
                                if (!string.IsNullOrWhiteSpace(folder))
                                {
                                    if (!sftp.Exists(folder))
                                    {
                                        sftp.CreateDirectory(folder);
                                    }
                                    sftp.ChangeDirectory(folder);
                                }
                            }

                            // Baseline listing for the count check after the uploads.
                            var filesPrev = sftp.ListDirectory(path);

                            int fileCounter = 0;
                            string successOrFailedUpload = "";

                            foreach (var f in sftpFil)
                            {
                                Helper.processingInvoice = $"Submitting {++fileCounter} of {sftpFil.Count} (#{fileCounter - 1} {successOrFailedUpload})";
                                f.sftpFile.Replace(f.sftpTemporaryExtension, f.sftpPermanentExtension);
                                // A file is uploaded only when neither its name nor its name with
                                // the temporary extension swapped for the permanent one already
                                // exists, so files renamed by an earlier run are not sent again.
                                // Both extension fields must be non-empty, since String.Replace
                                // throws on a null or empty search value, which ends the batch in
                                // the catch below.
                                if (!sftp.Exists(f.sftpFile) && (!sftp.Exists(f.sftpFile.Replace(f.sftpTemporaryExtension, f.sftpPermanentExtension))))
                                    using (FileStream fs = File.OpenRead(f.sourceFile))
                                    {
                                        try
                                        {
                                            sftp.UploadFile(fs, f.sftpFile);
                                            successOrFailedUpload = "OK";
                                        }
                                        catch
                                        {
                                            unsent.Add(f.sftpFile);
                                            successOrFailedUpload = "Failed";
                                        }
                                    }

                            }

                            // After all uploads, each remote name containing .tmp is renamed by
                            // swapping .tmp for the permanent extension, so inv1.tmp with .pdf
                            // becomes inv1.pdf. Rename errors are ignored.
                            foreach (var fF in sftpFil)
                            {
                                if (fF.sftpFile.Contains(".tmp"))
                                {
                                    try
                                    {
                                        sftp.RenameFile(fF.sftpFile, fF.sftpFile.Replace(".tmp", fF.sftpPermanentExtension));
                                    }
                                    catch { }
                                }
                            }
                            // A file skipped because it already existed also makes the counts
                            // differ, which starts the retry.
                            var filesNow = sftp.ListDirectory(path).ToList(); // double check as some server may send an "access warning", on file uploads
                            //check to see if two lists are not equal
                            if (sftpFil.Count != (filesNow.Count - filesPrev.ToList().Count))
                            {
                                // The retry waits 15 seconds, uploads files still missing under
                                // either name, and then repeats the .tmp renames, all on the same
                                // connected client.
                                var retryWorker = new BackgroundWorker();
                                retryWorker.DoWork += new DoWorkEventHandler((s, ee) => {
                                    Thread.Sleep(15000);
                                    foreach (var f in sftpFil)
                                    {
                                        Helper.processingInvoice = $"Submitting {++fileCounter} of {sftpFil.Count} (#{fileCounter - 1} {successOrFailedUpload})";
                                        if (!sftp.Exists(f.sftpFile) && (!sftp.Exists(f.sftpFile.Replace(f.sftpTemporaryExtension, f.sftpPermanentExtension))))
                                            using (FileStream fs = File.OpenRead(f.sourceFile))
                                            {
                                                try
                                                {
                                                    sftp.UploadFile(fs, f.sftpFile);
                                                    successOrFailedUpload = "OK";
                                                }
                                                catch
                                                {
                                                    unsent.Add(f.sftpFile);
                                                    successOrFailedUpload = "Failed";
                                                }
                                            }
                                    }

                                    foreach (var fF in sftpFil)
                                        if (fF.sftpFile.Contains(".tmp"))
                                        {
                                            try { sftp.RenameFile(fF.sftpFile, fF.sftpFile.Replace(".tmp", fF.sftpPermanentExtension)); }
                                            catch { }
                                        }
                                });

                                retryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) => { });

                                retryWorker.RunWorkerAsync();
                                // Blocks while pumping Windows Forms messages, as in SendLOVES.
                                while (retryWorker.IsBusy)
                                {
                                    Application.DoEvents();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception inside the try, not only a failed login, ends here,
                            // and the remaining files are not sent.
                            var loginError = ex.Message;
                            MessageBox.Show("Log in was not successful. \n\nPlease check the credentials with " +
                                "TRIUMPH and make sure that they are correct, before you proceed", $"REMOTE SERVER LOGIN FAILURE - FILE{(sftpFil.Count == 1 ? "" : "S")} NOT SENT");
                        }

                        // Runs after the try whether it completed or failed.
                        sftp.Disconnect();
                    }
                }

                // The entries' sftpFile values still hold the names they were uploaded under, even
                // where the server file was renamed to the permanent extension.
                master_sftp_Files = sftpFil;
                // Returns 0 at the end regardless of how many uploads succeeded.
                return 0;
            }

            //Send RTS
            /// <summary>
            /// Send RTS Function
            /// </summary>
            /// <param name="sftpFil">List of SFTP Files to Paths</param>
            /// <returns></returns>
            public static int SendRTS(List<sftpFiles> sftpFil, string _host, string _username, string _password)
            {
                // The log file in the document destination folder is deleted first, so it holds
                // only this call's lines; if the delete fails, new lines are appended to the old
                // file.
                string pathDir = Helper.doc_Destination + "/FactorUploadsNow.txt";
                if (File.Exists(pathDir)) try { File.Delete(pathDir); }
                    catch { }
                string makeLog = "";
                int countNow = 0;
                List<sftpFiles> sftp_files = new List<sftpFiles>();

                // Picks source paths containing .pdf, case-insensitively, and then at most one
                // spreadsheet: the first path containing .xls that exists locally. .xlsx also
                // matches because it contains .xls.
                List<string> PDF_and_XLS = sftpFil.Where(str => str.sourceFile.ToLower().Contains(".pdf")).Select(str => str.sourceFile).ToList();

                var xlsOrCSVFileOrFolder = sftpFil.Where(str => str.sourceFile.ToLower().Contains(".xls") && File.Exists(str.sourceFile)).Select(str => str.sourceFile).FirstOrDefault();
                if (xlsOrCSVFileOrFolder != null && !string.IsNullOrWhiteSpace(xlsOrCSVFileOrFolder))
                PDF_and_XLS.Add(xlsOrCSVFileOrFolder);

                // Each failed upload is stored as "destination|source|size" for the retry pass.
                List<string> failedAttempts1 = new List<string>();

                string URI = String.Format("{0}{1}/{2}", "ftp://", _host, "");
                // Create FtpWebRequest
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(URI);

                // Listing the root first acts as a login check: bad credentials throw from
                // GetResponse and go straight to the message box, with no uploads attempted.
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(_username, _password);
                try
                {
                    // Get Response Data and covert to string
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    StreamReader sr = new StreamReader(response.GetResponseStream());

                    var responseData = sr.ReadToEnd();

                    sr.Close();
                    response.Close();

                    foreach (var file in PDF_and_XLS)
                    {
                        var currDateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

                        string uploadfilename = new FileInfo(file).Name, extension1 = new FileInfo(file).Extension;
                        // Spreadsheet and CSV names get the current DateTime.Now.Ticks value in
                        // front, so each upload of the same spreadsheet gets a new name. PDFs keep
                        // their local name.
                        if ((new List<string>() { "xls", "xlsx", "csv" }).Contains(extension1.ToLower().Replace(".", "")))
                        {
                            uploadfilename = DateTime.Now.Ticks.ToString() + "_" + uploadfilename;
                        }

                        string sourceFile = file;
                        string destinationFile = String.Format("{0}{1}/{2}", "ftp://", _host, uploadfilename);
                        var fileSz = new FileInfo(file).Length / 1024;
                        // fileSz is whole kilobytes by integer division. From 1024 KB up it is
                        // shown in MB, again by integer division, so 1536 KB shows 1 MB and 900 KB
                        // shows 900 KB.
                        string fSize = fileSz >= 1024 ? String.Format("{0} MB", Math.Round(double.Parse($"{fileSz / 1024}"), 2)) : $"{Math.Round((double)(fileSz), 2)} KB";
                        sftpFiles SFTP_FILE = new sftpFiles { sftpFile = destinationFile, sourceFile = sourceFile };
                        sftp_files.Add(SFTP_FILE);

                        using (var client = new WebClient())
                        {
                            client.Credentials = new NetworkCredential(_username, _password);
                            try
                            {
                                // STOR writes the file at the destination URI; on success the log
                                // line and the success count are updated.
                                client.UploadFile(SFTP_FILE.sftpFile, "STOR", SFTP_FILE.sourceFile);

                                makeLog = currDateTime + " - Uploaded File: " + uploadfilename;
                                countNow = countNow + 1;
                            }
                            catch { failedAttempts1.Add(destinationFile + "|" + sourceFile + "|" + fSize); }
                        }
                        // A line is appended after every file; after a failed upload it repeats
                        // the last successful line, or is empty if none has succeeded yet.
                        using (StreamWriter sw = File.AppendText(pathDir))
                        {
                            sw.WriteLine(makeLog);
                        }
                    }

                    // Unlike the other senders, this wait is a plain Sleep on the calling thread,
                    // so no UI messages are processed during it.
                    System.Threading.Thread.Sleep(ftp_delay_before_rechecking_in_milliseconds); //allow server short breath (30 seconds?) passes before we do a final check.

                    request = (FtpWebRequest)WebRequest.Create(URI);
                    request.Method = WebRequestMethods.Ftp.ListDirectory;
                    request.Credentials = new NetworkCredential(_username, _password);
                    // An error from this second listing, after the uploads, still goes to the
                    // login-failure message, but countNow keeps the uploads already counted.
                    response = (FtpWebResponse)request.GetResponse();

                    sr = new StreamReader(response.GetResponseStream());

                    responseData = sr.ReadToEnd();

                    sr.Close();
                    response.Close();

                    if (failedAttempts1.Count > 0)
                    {
                        foreach (string f1 in failedAttempts1)
                        {
                            string[] failedThree = f1.Split('|');
                            // Entries with fewer than three parts are skipped, and each failed
                            // file gets exactly one more attempt.
                            if (failedThree.Length > 2)
                            {
                                string fName = failedThree[0], fromSrc = failedThree[1], fileSz = failedThree[2];

                                if (File.Exists(fromSrc) && !string.IsNullOrWhiteSpace(fName))
                                {
                                    using (var client = new WebClient())
                                    {
                                        client.Credentials = new NetworkCredential(_username, _password);
                                        try {
                                            // A successful retry adds to countNow, while a second
                                            // failure is dropped silently.
                                            client.UploadFile(fName, "STOR", fromSrc);
                                            countNow = countNow + 1;
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception cx)
                {
                    var loginError = cx.Message;
                    // Shown for any exception in the block above, including ones from uploads or
                    // listings after a successful login.
                    MessageBox.Show("Log in was not successful. \n\nPlease check the credentials with " +
                        "RTS and make sure that they are correct, before you proceed", $"REMOTE SERVER LOGIN FAILURE - FILE{(sftpFil.Count == 1 ? "" : "S")} NOT SENT");
                }

                // Zero successful uploads, including the login-failure case, gives -1; otherwise
                // the count of files sent is returned, so 3 of 4 uploaded gives 3.
                if (countNow == 0) countNow = -1;

                return countNow;
            }
                }
    }

}
