/*
 * Uploads documents to an FTP server whose host and login come from the application's connection
 * strings, copies some of them into a local department folder, and offers FTP file-existence
 * checks and directory listings. Each constructor performs one save and leaves its outcome in
 * SaveStatus and the other read-only properties. The first two constructors run the work on a
 * BackgroundWorker but wait on Application.DoEvents until it ends, so the caller sees the final
 * state when the constructor returns. A failed save whose source file still exists is appended to
 * Helper.master_file_re_uploads as an ftp_EnsureUpload. The constructor that takes a list of those
 * entries replays the uploads to their stored URLs.
 */
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.files_ftp
{
    /// <summary>
    /// Holds the result of a single save. A new instance is created per document, and its state is
    /// written only by the constructor that ran.
    /// </summary>
    public class ftp_Save_Doc
    {
        /// <summary>
        /// Takes "Success", "Failed" or "File Exists". It stays null when a constructor never
        /// attempts an upload, for example when the source file is missing.
        /// </summary>
        private string saveStatus;
        private string _loadNumber;
        private string _otherIDNumber;
        private string _doc_title;
        private string _dept;
        private string _doc_Name;
        /// <summary>
        /// Local copy path built as destination/dept/name. It is set before the upload is tried, so
        /// it is filled even when the upload or the copy fails.
        /// </summary>
        private string _savedFilePath;
        private string docu_Destination;
        private string docu_MC;

        /// <summary>
        /// The properties below only expose what the constructors stored. Most of them stay null if
        /// the save threw before reaching its assignments.
        /// </summary>
        public string LoadNumber
        {
            get
            {
                return _loadNumber;
            }
        }

        public string OtherIDNumber
        {
            get
            {
                return _otherIDNumber;
            }
        }

        public string Doc_title
        {
            get
            {
                return _doc_title;
            }
        }

        public string Dept
        {
            get
            {
                return _dept;
            }
        }

        public string Doc_Name
        {
            get
            {
                return _doc_Name;
            }
        }

        public string SaveStatus
        {
            get
            {
                return saveStatus;
            }
        }

        /// <summary>
        /// Returns docu_MC, so the name prefix built from it is only correct after a constructor
        /// has assigned that field.
        /// </summary>
        public string _MC
        {
            get
            {
                return docu_MC;
            }
        }

        public string doc_Destination
        {
            get
            {
                return docu_Destination;
            }
        }

        public string SavedFilePath
        {
            get
            {
                return _savedFilePath;
            }
        }

        #region "FTP SAVING METHODS"

        // Checks if the file exists on the ftp server.
        public static bool CheckIfFileExistsOnServer_Light(string currentDocName, string ftpDomain, string ftpUserName, string ftpPassWord)
        {
            // The URL is the given host plus only the file name part of currentDocName, so any
            // folders in a local path are dropped.
            string FtpUrl = $@"{"ftp://"}{ftpDomain}/";
            string fileDest = new FileInfo(currentDocName).Name;
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FtpUrl + fileDest);
            ftpWebRequest.Credentials = new NetworkCredential(ftpUserName, ftpPassWord);
            // A GetFileSize request succeeds only if the remote file exists. Any WebException,
            // including login or connection errors, is reported as false.
            ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            try
            {
                using (FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Same existence check, but it uses the configured server and credentials and may add a
        /// prefix of Helper.carrier.Item1, the dept and dashes to the file name.
        /// </summary>
        public static bool CheckIfFileExistsOnServer_Light( string fileNameSrc, string _dept, bool file_has_a_dept = true) 
        {
            string FtpUrl = $@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/";
            // Example: if Item1 is "X", _dept is "D" and the file is "a.pdf", the checked name is
            // "X-D-a.pdf". A name that already contains "X-D-" is checked unchanged.
            string fileDest = Helper.carrier.Item1 + "-" + _dept + "-";
            string _file = new FileInfo(fileNameSrc).Name;
            // if the  the file does not have a department add, check the card title for 1001-33-mcid. 
            if (!file_has_a_dept)
                fileDest = "";
            else if (_file.Contains(fileDest))
                fileDest = "";

            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FtpUrl + fileDest + _file);
            ftpWebRequest.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
            ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            try
            {
                using (FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        // Checks if the file exists on the ftp server.
        private bool CheckIfFileExistsOnServer_Light(string fileNameSrc, string _dept)
        {
            string FtpUrl = $@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/";

            // Instance version that builds the prefix from _MC instead. It must be called after
            // docu_MC is set, as the second constructor does.
            string fileDest = _MC + "-" + _dept + "-";

            string _file = new FileInfo(fileNameSrc).Name;

            if (_file.Contains(fileDest))
                fileDest = "";

            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(FtpUrl + fileDest + _file);


            ftpWebRequest.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
            ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            try
            {
                using (FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }

        }

        /// <summary>
        /// Checks the complete URL stored in a retry entry, with no prefix logic.
        /// </summary>
        private bool CheckIfFileExistsOnServer_Light(ftp_EnsureUpload _file)
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(_file.ftp_folder_file);

            ftpWebRequest.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
            ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            try
            {
                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                return true;
            }
            catch (WebException)
            {
                return false;
            }

        }

        /// <summary>
        /// Lists the names in the server's root folder, one entry per line read, so LF and CRLF
        /// line endings both split correctly. Errors propagate to the caller.
        /// </summary>
        public static List<string> filesInftp()
        {
            List<string> fileNames = new List<string>();
            FtpWebRequest _request = (FtpWebRequest)FtpWebRequest.Create($@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/" ?? "");
            _request.Method = WebRequestMethods.Ftp.ListDirectory;
            _request.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
            using (FtpWebResponse _resp = (FtpWebResponse)_request.GetResponse())
            {
                using (Stream _stream = _resp.GetResponseStream())
                {
                    StreamReader _reader = new StreamReader(_stream);
                    string _file = _reader.ReadLine();
                    while (_file != null)
                    {
                        fileNames.Add(_file);
                        _file = _reader.ReadLine();
                    }
                }
            }
            return fileNames;
        }

        /// <summary>
        /// Also lists the root folder, but reads it all and splits only on CRLF, dropping empty
        /// entries. The catch rethrows every exception unchanged.
        /// </summary>
        public static List<string> ListFiles()
        {
            try
            {

                FtpWebRequest _request = (FtpWebRequest)FtpWebRequest.Create($@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/" ?? "");

                _request.Method = WebRequestMethods.Ftp.ListDirectory;
                _request.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);

                FtpWebResponse _resp = (FtpWebResponse)_request.GetResponse();

                StreamReader _reader = new StreamReader(_resp.GetResponseStream());

                string _names = _reader.ReadToEnd();

                _reader.Close();

                _resp.Close();

                // If the server separated names with bare LF, the result would be a single entry
                // holding every name.
                return _names.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

            }
            catch (Exception)
            {
                throw;
            }

        }

        // Uploads a file to the ftp server.
        // A background worker thread is used to ensure that the application does not freeze..
        //save documents function
        public ftp_Save_Doc(string fullSourcePath, string doc_Name, string loadNumber, string otherIDNumber, string doc_title, string dept, string doc_MC, string doc_DestinedFor = "")
        {
            

            // The constructor blocks until DoWork finishes. The DoEvents loop below keeps the
            // window responsive while it waits.
            BackgroundWorker _newBgw = new BackgroundWorker();
            _newBgw.DoWork += (object s, DoWorkEventArgs ee) =>
            {
                // These are declared outside the try so the finally block can queue them. They
                // stay empty if the failure happens before the URLs are built.
                string elnebex_folder_file = "";
                string ftp_folder_file = "";
                try
                {
                    docu_Destination = doc_DestinedFor;
                    // docu_MC must be assigned before namePrefix is built, because _MC reads that
                    // field.
                    docu_MC = doc_MC;

                    string namePrefix = $@"{_MC + "-" + dept + "-"}"; // for the ftp directory

                    string fileExtn = new FileInfo(fullSourcePath).Extension.Replace(".", ""); // get the current file extension
                   
                    // The name starts with the current tick count and a dash, which gives a
                    // unique, time-ordered name, for example "638400000000000000-".
                    string currentDocName = $@"{DateTime.Now.Ticks}-"; // for the time stamping process.

                    const string invoice = "invoice";
                    
                    // allow 1001 files (/header forms) timestamping to use loadnumber to search files, else use otherid 
                    if (dept == ELNEBEX.Dept.LOAD_DOCUMENTS)
                    {
                            // For LOAD_DOCUMENTS, an invoice is named by otherIDNumber and
                            // anything else by loadNumber. The comparison ignores case but the
                            // title keeps its case, e.g. title "Invoice", other id "A123" and pdf
                            // give "<ticks>-A123-Invoice.pdf".
                            if (doc_title.ToLower() == invoice)
                                currentDocName += otherIDNumber + "-" + doc_title + "." + fileExtn;
                            else
                                currentDocName += loadNumber + "-" + doc_title + "." + fileExtn;
                    }
                    else
                    {
                        currentDocName += otherIDNumber + "-" + doc_title + "." + fileExtn;
                    }
                        
                    // A doc_Name that is not blank replaces the generated name completely,
                    // timestamp included.
                    if (!string.IsNullOrWhiteSpace(doc_Name))
                    currentDocName = doc_Name;
                    


                    // The remote file sits flat in the server root with the MC-dept- prefix, while
                    // the local copy uses a dept subfolder and no prefix.
                    ftp_folder_file = $@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/{namePrefix + currentDocName}";

                    // This constructor takes its local root from Helper.doc_Destination. The
                    // second constructor uses the doc_Destination property instead.
                    elnebex_folder_file = Helper.doc_Destination + @"/" + dept + @"/" + currentDocName;

                    _savedFilePath = elnebex_folder_file;

                    // if the directory does not exist, create it..
                    if (!Directory.Exists(new FileInfo(elnebex_folder_file).DirectoryName))
                        Directory.CreateDirectory(new FileInfo(elnebex_folder_file).DirectoryName);


                        // Unlike the second constructor, this one does not check whether the file
                        // already exists, so its status is never "File Exists".
                        using (WebClient wc = new WebClient())
                        {
                            wc.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                        try
                        {
                            wc.UploadFile(ftp_folder_file, WebRequestMethods.Ftp.UploadFile, fullSourcePath);
                            saveStatus = "Success";
                        }
                        catch (Exception ex)
                            {
                                saveStatus = "Failed";
                                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("Document.LegacyCloudUpload", ex, currentDocName);
                            }
                        }

                        try // added this to save it to the elnebex drive along the cloud...Windows desktop app 
                        {
                            // The local copy is attempted whatever the upload result. File.Copy
                            // without overwrite throws if the target exists, and the empty catch
                            // hides that and any other copy error.
                            System.IO.File.Copy(fullSourcePath, elnebex_folder_file);
                        }
                        catch
                        {
                        }
                    
                    
                    // These are reached only if nothing above threw. _doc_Name records the final
                    // name, generated or passed in.
                    _loadNumber = loadNumber;
                    _otherIDNumber = otherIDNumber;
                    _doc_title = doc_title;
                    _dept = dept;
                    _doc_Name = currentDocName;
                    
                }
                catch (Exception ex)
                {
                    // Any failure before or around the upload ends here, so the finally block can
                    // queue a retry.
                    saveStatus = "Failed";
                    ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("Document.LegacySave", ex, doc_Name);
                }
                finally
                {
                    // A document is queued for a later retry only when the status is neither
                    // "Success" nor "File Exists" and the source file is still on disk. If the
                    // failure came before the URLs were built, the queued entry carries empty
                    // ftp_folder_file and elnebex_folder_file strings.
                    if (saveStatus != "Success" && System.IO.File.Exists(fullSourcePath) && saveStatus != "File Exists")
                    {
                        Helper.master_file_re_uploads.Add(new ftp_EnsureUpload
                        {
                            source_file = fullSourcePath,
                            ftp_folder_file = ftp_folder_file,
                            elnebex_folder_file = elnebex_folder_file
                        }); ;
                    }
                }


            };

            _newBgw.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs ee) =>
            {

            };

            // DoWork runs on a thread-pool thread and writes instance fields directly. Nothing
            // reads them until the loop below has finished.
            _newBgw.RunWorkerAsync();

            // IsBusy stays true until the worker completes, so properties read after construction
            // reflect the finished save.
            while (_newBgw.IsBusy)
            {
                Application.DoEvents();
            }
        }
        // Uploads a file to the ftp server.
        // A background worker thread is used to ensure that the application does not freeze..
        //save documents function
        public ftp_Save_Doc(string fullSourcePath, string otherIDNumber, string doc_Name, string dept, string doc_MC, string doc_DestinedFor)
        {
            // Takes a ready-made document name, with no timestamp or title logic, and checks for
            // an existing remote copy before uploading.
            BackgroundWorker _newBgw = new BackgroundWorker();
            _newBgw.DoWork += (object s, DoWorkEventArgs ee) =>
            {
                string elnebex_folder_file = "";
                string ftp_folder_file = "";
                try
                {
                    docu_Destination = doc_DestinedFor;
                    docu_MC = doc_MC;
                    string namePrefix = $@"{_MC + "-" + dept + "-"}"; // ftp dir
                    string fileExtn = new FileInfo(fullSourcePath).Extension.Replace(".", ""); // file extension
                    // If the source path already contains the MC-dept- prefix, the remote name is
                    // used without adding it again.
                    if (fullSourcePath.Contains(namePrefix))
                        namePrefix = "";
                    string currentDocName = $"{doc_Name}";
                    ftp_folder_file = $@"{"ftp://"}{System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/{namePrefix + currentDocName}";
                    // Uses the doc_Destination property, which returns doc_DestinedFor assigned
                    // just above.
                    elnebex_folder_file = doc_Destination + @"/" + dept + @"/" + currentDocName;
                    _savedFilePath = elnebex_folder_file;
                    if (!Directory.Exists(new FileInfo(elnebex_folder_file).DirectoryName))
                        Directory.CreateDirectory(new FileInfo(elnebex_folder_file).DirectoryName);
                    try
                    {

                        using (WebClient wc = new WebClient())
                        {
                            try
                            {
                                // The check uses the file name part of doc_Name and the same
                                // prefix rule. A "File Exists" result skips the upload and also
                                // keeps the finally block from queuing a retry.
                                if (!CheckIfFileExistsOnServer_Light(doc_Name, dept))
                                {
                                    wc.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                                    wc.UploadFile(ftp_folder_file, WebRequestMethods.Ftp.UploadFile, fullSourcePath);
                                    saveStatus = "Success";
                                }
                                else
                                    saveStatus = "File Exists";
                            }
                            catch (Exception)
                            {
                                saveStatus = "Failed";
                            }
                        }
                        try // added this to save it to the elnebex drive along the cloud...Windows desktop app 
                        {
                            System.IO.File.Copy(fullSourcePath, elnebex_folder_file);
                        }
                        catch
                        {
                        }
                        _otherIDNumber = otherIDNumber;
                        try
                        {
                            // This assumes names shaped like the first constructor's: 18 tick
                            // digits, a dash, the id and a dash. With id "A123",
                            // "638400000000000000-A123-invoice.pdf" skips 24 characters to
                            // "invoice.pdf", then removing "pdf" and trimming dots gives
                            // "invoice". A shorter name throws, and _doc_title stays unchanged.
                            _doc_title = doc_Name.Substring(20 + otherIDNumber.Length).Replace(fileExtn, "").Trim(new char[] { '.' });
                        }
                        catch
                        {

                        }
                        _dept = dept;
                        _doc_Name = doc_Name;

                    }
                    catch (WebException)
                    {
                        saveStatus = "Failed";
                    }
                }
                catch
                {
                    saveStatus = "Failed";
                }
                finally
                {

                    // The same retry rule as the first constructor. Entries queued after an early
                    // failure carry empty URL and path strings.
                    if (saveStatus != "Success" && File.Exists(fullSourcePath) && saveStatus != "File Exists")
                    {
                        Helper.master_file_re_uploads.Add(new ftp_EnsureUpload
                        {
                            source_file = fullSourcePath,
                            ftp_folder_file = ftp_folder_file,
                            elnebex_folder_file = elnebex_folder_file
                        });
                    }

                }

            };

            _newBgw.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs ee) =>
            {

            };

            _newBgw.RunWorkerAsync();

            while (_newBgw.IsBusy)
            {
                Application.DoEvents();
            }
        }

        // Uploads a file to the ftp server.
        public ftp_Save_Doc(string fullSourcePath)
        {
            //save file that does not have an dept number
            if (File.Exists(fullSourcePath))
            {

                // Runs on the caller's thread with no background worker and no local copy,
                // uploading under the bare file name in the server root. A missing source file
                // does nothing and leaves SaveStatus null.
                string fileName = new FileInfo(fullSourcePath).Name;
                string ftp_folder_file = $@"{"ftp://"}{ System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString}/{fileName}";
                using (WebClient wc = new WebClient())
                {
                    wc.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                    try
                    {
                        wc.UploadFile(ftp_folder_file, WebRequestMethods.Ftp.UploadFile, fullSourcePath);
                        saveStatus = "Success";
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                        // Any upload exception here sets "Failed", and the document is queued
                        // for a later retry.
                        saveStatus = "Failed";
                        // elnebex_folder_file is empty because this path never makes a local copy.
                        Helper.master_file_re_uploads.Add(new ftp_EnsureUpload
                        {
                            source_file = fullSourcePath,
                            ftp_folder_file = ftp_folder_file,
                            elnebex_folder_file = ""
                        });
                    }
                }

            }
        }

        /// <summary>
        /// Uploads to a caller-supplied host with caller-supplied credentials, using doc_Name as
        /// the remote name. Failures only set "Failed" and are never queued for retry.
        /// </summary>
        public ftp_Save_Doc(string fullSourcePath, string doc_Name, string ftpDomain, string ftpUserName, string ftpPassWord)
        {
            try
            {
                string currentDocName = $"{doc_Name}";
                string ftp_folder_file = $@"{"ftp://"}{ftpDomain}/{currentDocName}";

                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        try
                        {
                            wc.Credentials = new NetworkCredential(ftpUserName, ftpPassWord);
                            wc.UploadFile(ftp_folder_file, WebRequestMethods.Ftp.UploadFile, fullSourcePath);
                            saveStatus = "Success";
                        }
                        catch (Exception)
                        {
                            saveStatus = "Failed";
                        }
                    }

                }
                catch (WebException)
                {
                    saveStatus = "Failed";
                }

            }
            catch
            {
                saveStatus = "Failed";

            }

        }

        /// <summary>
        /// Replays queued uploads in list order to each entry's stored full URL. Entries whose
        /// source file no longer exists are skipped silently, and no entry is removed from the list
        /// here.
        /// </summary>
        public ftp_Save_Doc(List<ftp_EnsureUpload> docs)
        {
            foreach (var _doc in docs)
            {
                string fullSourcePath = _doc.source_file;

                if (File.Exists(fullSourcePath))
                {
                    // proceed to upload file
                    string currentDocName = _doc.ftp_folder_file;
                    using (WebClient wc = new WebClient())
                    {
                        // Credentials are read again from configuration for each entry, so the
                        // stored URL must point at the configured server.
                        wc.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                        try
                        {
                            wc.UploadFile(currentDocName, WebRequestMethods.Ftp.UploadFile, fullSourcePath);
                            // Example: for a failure followed by a success the status ends
                            // "Failed". If no entry's source file exists, it stays null.
                            if (saveStatus != "Failed")
                                saveStatus = "Success";
                        }
                        catch (Exception ex)
                        {
                            string error = ex.Message;
                            // Any exception is reported as "Failed", and a later success does
                            // not overwrite it, so after the loop the status says whether every
                            // document whose source file existed was sent.
                            saveStatus = "Failed";
                        }
                    }
                }
            }
        }

        #endregion
    }
}
