/*
 * Deletes, downloads, re-uploads and renames document files on an FTP server whose address and
 * credentials come from configuration connection strings, so a local document folder stays in step
 * with it. Remote names carry a "carrier-department-" prefix before the file name, while local
 * paths are destination/department/name without it. Each class does its work in its constructor
 * and reports through a status string instead of throwing, so a caller reads the status property
 * after construction. Downloads try the Files.Files download helper first, then the current FTP
 * server, then the old one, and stop once the local file exists. Uploads that still fail are kept
 * in Helper.master_file_re_uploads for a later pass.
 */
using System;
using System.Collections.Generic;
using ELNEBEX.BusinessLogic.classes;
using System.IO;
using RestSharp;

using System.Net;
using System.Configuration;
using ELNEBEX.BusinessLogic.Files;

namespace ELNEBEX.BusinessLogic.files_ftp
{
    /*
    FTP handling is slow; but is more certain.  
    Basically, you want the file system of the local computer to match with the central server.
    We'll take precedence of handling to local
    and but also utilize FTP.
    If FTP is unavilable, you can get it next time.
    Else, if it did go through, you'll know if it's there when checking "master ref" later.
    Having the master ref allows us to know what is the latest upload.
    */

    public class ftp_Delete_Doc
    {
        /// <summary>
        /// Set to the server's status text when the delete succeeds, to "File could not be found"
        /// when the request to the server fails, and to "Failed" when building the request throws,
        /// for example because a connection string entry is absent.
        /// </summary>
        string deleteStatus;
        public string DeleteStatus { get { return deleteStatus; } }
        /// <summary>
        /// Stays empty unless the server confirms the delete; then it holds the local path of the
        /// same document, which a caller can use to remove the local copy too.
        /// </summary>
        public string FileToDelete { get { return fileToDelete; } }

        /// <summary>
        /// Read from Helper.carrier.Item1 on every access, so the prefix follows any later change
        /// to Helper.carrier.
        /// </summary>
        static string _MC { get { return Helper.carrier.Item1; } }
        public string doc_Destination { get; set; }
        string fileToDelete = "";
        /// <summary>
        /// Accepts a name with or without the prefix: it is stripped for the local path and added
        /// back for the remote one, so both forms reach the same server file. Example: carrier
        /// "123", department "Fuel", name "123-Fuel-a.pdf" gives fileName "a.pdf", remote name
        /// "123-Fuel-a.pdf" and local path Helper.doc_Destination + "/Fuel/a.pdf".
        /// </summary>
        public ftp_Delete_Doc(string doc_NameSrc, string doc_Dept)
        {
            try
            {
                string source_pre = _MC + "-" + doc_Dept + "-";
                string fileName = doc_NameSrc;
                // Contains and Replace match anywhere in the name, and Replace removes every
                // occurrence, not only a leading one.
                if (doc_NameSrc.Contains(source_pre))
                {
                    fileName = doc_NameSrc.Replace(source_pre, "");
                }

                string fullPath = Helper.doc_Destination + "/" + doc_Dept + "/" + fileName;

                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, source_pre + fileName));

                req.Method = WebRequestMethods.Ftp.DeleteFile;
                req.Credentials = new System.Net.NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
   

                // This inner try separates a failing server call, reported as not found whatever
                // the cause, from a failure while building the request, which falls to the outer
                // catch as "Failed".
                try
                {
                    using (FtpWebResponse response = (FtpWebResponse)req.GetResponse())
                    {
                        deleteStatus = response.StatusDescription;
                        // Set only after the server answers, so FileToDelete never points at a
                        // file the server kept.
                        fileToDelete = fullPath;
                    }
                }
                catch
                {
                    deleteStatus = "File could not be found";
                }
                
            }
            catch
            {
                deleteStatus = "Failed";
            }
        }

        /// <summary>
        /// Same steps as the two-argument constructor, except the carrier part of the prefix comes
        /// from the _MC argument, which hides the static _MC property inside this body.
        /// </summary>
        public ftp_Delete_Doc(string doc_NameSrc, string doc_Dept, string _MC, string doc_Destination)
        {
            try
            {
                string source_pre = _MC + "-" + doc_Dept + "-";
                string fileName = doc_NameSrc;
                if (doc_NameSrc.Contains(source_pre))
                {
                    fileName = doc_NameSrc.Replace(source_pre, "");
                }

                string fullPath = Helper.doc_Destination + "/" + doc_Dept + "/" + fileName;

                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, source_pre + fileName));

                req.Method = WebRequestMethods.Ftp.DeleteFile;
                req.Credentials = new System.Net.NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);

                try
                {
                    using (FtpWebResponse response = (FtpWebResponse)req.GetResponse())
                    {
                        deleteStatus = response.StatusDescription;
                        fileToDelete = fullPath;

                    }
                }
                catch
                {
                    deleteStatus = "File could not be found";
                }
            }
            catch
            {
                deleteStatus = "Failed";
            }
        }
    }

    /// <summary>
    /// Every constructor records the local target in DownloadFilePath and sets DownloadStatus to
    /// "Success", "File Exists" or "Failed"; if each source fails without throwing past its own
    /// catch, the status stays null.
    /// </summary>
    public class ftp_Download_Doc
    {
        string downloadStatus;
        string downloadFilePath;
        public string DownloadStatus { get { return downloadStatus; } }
        public string DownloadFilePath { get { return downloadFilePath; }}
        public string _MC { get { return Helper.carrier.Item1; } }

        /// <summary>
        /// Tries sources in order: the Files.Files helper, the current FTP server, then the old FTP
        /// server with its own credentials. Each later step runs only while File.Exists still finds
        /// no local file, so the first source that writes the file wins. A file already present
        /// skips all network work and yields "File Exists".
        /// </summary>
        public ftp_Download_Doc(string doc_NameSrc, string doc_Dept)
        {
            try
            {
                string fileName = doc_NameSrc;
                string source_pre = _MC + "-" + doc_Dept + "-";
                if (doc_NameSrc.Contains(source_pre))
                {
                    fileName = doc_NameSrc.Replace(source_pre, "");
                }

                string fullSourcePathSaved = Helper.doc_Destination + "/" + doc_Dept + "/" + fileName;

                downloadFilePath = fullSourcePathSaved;

                // The department folder is created first so the helper and WebClient.DownloadFile
                // have a directory to write into.
                if (!Directory.Exists(new FileInfo(downloadFilePath).DirectoryName))
                {
                    Directory.CreateDirectory(new FileInfo(downloadFilePath).DirectoryName);
                }

                if (!File.Exists(fullSourcePathSaved))
                {
                    // Passing true makes the helper receive department and carrier value and use
                    // the carrier file server.
                    if (TryAzureDownload(fileName, doc_Dept, _MC, fullSourcePathSaved, true))
                    {
                        downloadStatus = "Success";
                    }

                    // Both URLs are built even when the helper succeeded; they are only used while
                    // the file is still missing.
                    string fromFTP = String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, source_pre + fileName);
                    string oldFTPPath = String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs_old"].ConnectionString, source_pre + fileName);
                    if (!File.Exists(fullSourcePathSaved))
                    {
                        using (var client = new WebClient())
                        {
                            client.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                            try
                            {
                                client.DownloadFile(fromFTP, fullSourcePathSaved);
                                downloadStatus = "Success";
                            }
                            catch (Exception ee1)
                            {
                                // Each FTP error is swallowed so the next source still gets its
                                // turn; the message is kept only in this local.
                                string errorMessage = ee1.Message;
                            }
                        }
                    }

                    if (!File.Exists(fullSourcePathSaved))
                    {
                        using (var client = new WebClient())
                        {
                            // The old server uses its own _old user and password connection
                            // strings.
                            client.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser_old"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword_old"].ConnectionString);
                            try
                            {
                                client.DownloadFile(oldFTPPath, fullSourcePathSaved);
                                downloadStatus = "Success";
                            }
                            catch (Exception ee2)
                            {
                                string errorMessage = ee2.Message;
                            }
                        }
                    }
                }
                else
                {
                    downloadStatus = "File Exists";
                }
            }
            catch(Exception ex)
            {
                string errorMessage = ex.Message;
                downloadStatus = "Failed";
            }

        }

        /// <summary>
        /// Adds three options to the carrier-value form: includePrePendDocName "no" in any case
        /// drops the prefix from the remote FTP names and makes the helper use the default file
        /// server without department or carrier value; a non-blank fulDownloadPath replaces the
        /// computed local path. Example: name "a.pdf", department "Fuel", option "NO" fetches
        /// ".../a.pdf" instead of ".../123-Fuel-a.pdf". A null option throws at ToLower and ends in
        /// "Failed".
        /// </summary>
        public ftp_Download_Doc(string doc_NameSrc, string doc_Dept, string _MC, string doc_Destination, string includePrePendDocName="", string fulDownloadPath = "")
        {
            try
            {
                string fileName = doc_NameSrc;
                string source_pre = _MC + "-" + doc_Dept + "-";
                // Stripping happens before source_pre may be cleared, so a prefixed name still
                // loses its prefix when the option is "no".
                if (doc_NameSrc.Contains(source_pre))
                {
                    fileName = doc_NameSrc.Replace(source_pre, "");
                }

                if(includePrePendDocName.ToLower() == "no")
                {
                    source_pre = "";
                }

                // Built from the doc_Destination argument, unlike the other constructors, which
                // use Helper.doc_Destination.
                string fullSourcePathSaved = doc_Destination + "/" + doc_Dept + "/" + fileName;

                if (!string.IsNullOrWhiteSpace(fulDownloadPath))
                {
                    fullSourcePathSaved = fulDownloadPath;
                }

                downloadFilePath = fullSourcePathSaved;
                    if (!Directory.Exists(new FileInfo(downloadFilePath).DirectoryName))
                {
                    Directory.CreateDirectory(new FileInfo(downloadFilePath).DirectoryName);
                }

                if (!File.Exists(fullSourcePathSaved))
                {
                    // This flag is the same test as the ToLower check above, written as a
                    // case-insensitive compare.
                    if (TryAzureDownload(fileName, doc_Dept, _MC, fullSourcePathSaved, !string.Equals(includePrePendDocName, "no", StringComparison.OrdinalIgnoreCase)))
                    {
                        downloadStatus = "Success";
                    }

                    string fromFTP = String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, source_pre + fileName);
                    string oldFTPPath = String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs_old"].ConnectionString, source_pre + fileName);

                    if (!File.Exists(fullSourcePathSaved))
                    {
                        using (var client = new WebClient())
                        {
                            client.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                            try
                            {
                                client.DownloadFile(fromFTP, fullSourcePathSaved);
                                downloadStatus = "Success";
                            }
                            catch (Exception ee1)
                            {
                                string errorMessage = ee1.Message;
                            }
                        }
                    }

                    if (!File.Exists(fullSourcePathSaved))
                    {
                        using (var client = new WebClient())
                        {
                            client.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser_old"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword_old"].ConnectionString);
                            try
                            {
                                client.DownloadFile(oldFTPPath, fullSourcePathSaved);
                                downloadStatus = "Success";
                            }
                            catch (Exception ee2)
                            {
                                string errorMessage = ee2.Message;
                            }
                        }
                    }
                }
                else
                {
                    downloadStatus = "File Exists";
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                downloadStatus = "Failed";
            }
        }

        /// <summary>
        /// Wraps Files.Files.downloadFiles so any exception becomes false and the FTP fallbacks
        /// still run. With includeCarrierPrefix false, department and carrier value are passed as
        /// null and defaultFileServer is used; otherwise carrierFileServer is used. Callers still
        /// recheck File.Exists before FTP, so a true result and the file on disk are both honoured.
        /// </summary>
        private static bool TryAzureDownload(string documentName, string department, string mcNumber, string destinationPath, bool includeCarrierPrefix)
        {
            try
            {
                return Files.Files.downloadFiles(new Files.Files.file_info
                {
                    doc_Name = documentName,
                    doc_Dept = includeCarrierPrefix ? department : null,
                    doc_MC = includeCarrierPrefix ? mcNumber : null,
                    full_path_destination = destinationPath
                }, includeCarrierPrefix ? Files.Files.carrierFileServer : Files.Files.defaultFileServer);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For setup files the caller gives the full local path, and the file comes only from
        /// Helper.setupFileServerNew with the setup credentials, under exactly doc_NameSrc with no
        /// prefix. There is no old-server fallback, so a failed download leaves DownloadStatus
        /// null.
        /// </summary>
        public ftp_Download_Doc(string doc_NameSrc, string fullSourcePathSaved, bool isSetupFile, bool isSetupNewAuto)
        {
            try
            {
                string fileName = doc_NameSrc;

                downloadFilePath = fullSourcePathSaved;

                if (!Directory.Exists(new FileInfo(downloadFilePath).DirectoryName))
                {
                    Directory.CreateDirectory(new FileInfo(downloadFilePath).DirectoryName);
                }

                if (!File.Exists(fullSourcePathSaved))
                {
                    string fromFTP = String.Format("{0}{1}/{2}", "ftp://", Helper.setupFileServerNew, "" + fileName);

                    using (var client = new WebClient())
                    {

                        client.Credentials = new NetworkCredential(Helper.setupFileUserNew, Helper.setupFilePassNew);

                        try
                        {
                            client.DownloadFile(fromFTP, fullSourcePathSaved);
                            downloadStatus = "Success";
                        }
                        catch (Exception ee)
                        {
                            string errorMessage = ee.Message;
                        }
                    }


                }
                else
                {
                    downloadStatus = "File Exists";
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                downloadStatus = "Failed";
            }

        }

    }

    public class ftp_EnsureUpload
    {
        public string source_file { get; set; }
        public string elnebex_folder_file { get; set; }
        public string ftp_folder_file { get; set; }
        public string file_dept_number { get; set; }

        /// <summary>
        /// Any successful GetFileSize reply counts as present. Every WebException, including
        /// connection or login failures, counts as absent, which makes the caller upload; other
        /// exception types propagate out.
        /// </summary>
        static bool CheckIfFileExistsOnServer_Light(ftp_EnsureUpload _file)
        {
            var request = (FtpWebRequest)WebRequest.Create(_file.ftp_folder_file);
            request.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
            request.Method = WebRequestMethods.Ftp.GetFileSize;

            try
            {
                using (var response = (FtpWebResponse)request.GetResponse())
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
        /// For each item whose local source still exists and is not yet on the server, uploads it
        /// and, on success, copies it to the second local path if nothing is there. Uploaded items
        /// are removed from the list passed in, and that same list is then stored in
        /// Helper.master_file_re_uploads, so the caller's list shrinks in place. Items whose source
        /// is gone or that are already on the server stay in it.
        /// </summary>
        public static void re_upload_previous_upload_failures(List<ftp_EnsureUpload> docs)
        {
            List<ftp_EnsureUpload> completedUploads = new List<ftp_EnsureUpload>();
            foreach (var d in docs)
            {
                string source_path = d.source_file;
                if (File.Exists(source_path))
                {
                    string ftp_path = d.ftp_folder_file;

                    if(CheckIfFileExistsOnServer_Light(d)==false)
                    {
                        using (var client = new WebClient())
                        {
                            client.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                            try
                            {

                                client.UploadFile(ftp_path, WebRequestMethods.Ftp.UploadFile, 
                                    source_path); 


                                // Added only after UploadFile returns, so a failed upload keeps
                                // the item for the next call.
                                completedUploads.Add(d);

                                if (!File.Exists(d.elnebex_folder_file))
                                {
                                    try
                                    {
                                        File.Copy(d.source_file, d.elnebex_folder_file);
                                    }
                                    catch
                                    {
                                        //Ignore if ELNEBEX Directory fails; we'll have a copy in the application's directory
                                    }
                                }

                                
                                
                            }
                            catch (Exception ex)
                            {
                                string errorMessage = ex.Message;
                            }
                        }

                    }
                    
                }
            }

            // Removal waits until the loop ends because removing from docs inside its own foreach
            // would throw InvalidOperationException.
            foreach(var comp in completedUploads)
            {
                // ftp_EnsureUpload defines no Equals, so Contains and Remove match the exact
                // objects taken from docs.
                if (docs.Contains(comp))
                {
                    docs.Remove(comp);
                }
            }
            Helper.master_file_re_uploads = docs;
        }

    }

    /// <summary>
    /// Renames a file on the docs FTP server; _Status is "Success" once the server answers and
    /// "Failed" on any exception.
    /// </summary>
    public class ftp_MoveRename_Doc
    {
        string _status;
        public string _Status { get { return _status; } }

        /// <summary>
        /// Makes sure both names start with "carrier-department-", looking only at their first 14
        /// characters. Example: MC_Num "123" and department "Fuel" give the 9-character prefix
        /// "123-Fuel-"; "a.pdf" becomes "123-Fuel-a.pdf", while "123-Fuel-a.pdf" is left alone. A
        /// prefix longer than 14 characters is never seen there and gets added again.
        /// </summary>
        public ftp_MoveRename_Doc(string currentDocName, string newDocName, string doc_Dept, string MC_Num)
        {
            try
            {
                string _currentDocName = currentDocName;
                string _newDocName = "FileRenamed.old";
                string source_pre = MC_Num + "-" + doc_Dept + "-";

                _newDocName = newDocName;
                
                // Math.Min keeps Substring in range for names shorter than 14 characters.
                if (!_currentDocName.Substring(0, Math.Min(14, _currentDocName.Length)).Contains(source_pre))
                {
                    _currentDocName = source_pre + _currentDocName;
                }

                if (!_newDocName.Substring(0, Math.Min(14, _newDocName.Length)).Contains(source_pre))
                {
                    _newDocName = source_pre + _newDocName;
                }


                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, _currentDocName));

                request.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                request.Method = WebRequestMethods.Ftp.Rename;

                request.RenameTo = _newDocName;

                request.UseBinary = false;
                request.UsePassive = true;

                // GetResponse throws on an error reply, which the catch turns into "Failed"; the
                // response is closed at once because only success matters.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();


               
                _status = "Success";
            }
            catch
            {
                _status = "Failed";
            }
        }

        /// <summary>
        /// Uses both names exactly as given, with no prefix added, so the caller must pass the full
        /// server names.
        /// </summary>
        public ftp_MoveRename_Doc(string currentDocName, string newDocName)
        {
            try
            {
                string _currentDocName = currentDocName;
                string _newDocName =  newDocName;
                _newDocName = newDocName;


                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(String.Format("{0}{1}/{2}", "ftp://", ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString, _currentDocName));

                request.Credentials = new NetworkCredential(ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString, ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString);
                request.Method = WebRequestMethods.Ftp.Rename;

                request.RenameTo = _newDocName;

                request.UseBinary = false;
                request.UsePassive = true;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();



                _status = "Success";
            }
            catch
            {
                _status = "Failed";
            }
        }
    }

}
