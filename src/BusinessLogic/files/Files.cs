/*
 * Stores and fetches documents in one Azure Blob Storage container, and prepares PDFs on the local
 * machine. Most blob methods resolve a FileServer through useServer. They then build a blob name
 * with GetBlobName: the server's sub-directories as a prefix, then usually MC-Dept-Name. The
 * container itself comes from a client cached in static fields behind a lock. A separate local
 * chain works on PDFs: splitDocuments writes one file per page into a desktop folder, PageRange
 * expands a list such as 3-1,5, and combineDocuments merges the chosen pages into a fresh file in
 * a subfolder. Several methods share static fields, such as the last combined path and the
 * signature image paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO;
using HtmlAgilityPack;
using Syncfusion.WinForms.DataGrid;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ExcelDataReader;
using ELNEBEX.BusinessLogic.messages;
using System.Drawing.Imaging;
using System.Text.Json;
using Newtonsoft.Json;
using System.Configuration;
using Azure;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
namespace ELNEBEX.BusinessLogic.Files
{
    public class Files
    {
        /// <summary>
        /// Guards the first creation of cachedBlobContainerClient, so that concurrent callers build
        /// the client and create the container only once.
        /// </summary>
        private static readonly object BlobContainerClientLock = new object();
        /// <summary>
        /// Set once by GetBlobContainerClient and never reset. Later changes to
        /// azureBlobConnectionString or azureBlobContainerName therefore do not reach a client that
        /// is already cached.
        /// </summary>
        private static BlobContainerClient cachedBlobContainerClient;
        /// <summary>
        /// Shared by the list and array combineDocuments overloads. It holds the path of the last
        /// combined PDF or a "Could not process" message, and each call overwrites it.
        /// </summary>
        private static string combinedFilePath_;

        /// <summary>
        /// Describes where a document lives. Among the blob calls in this class, only
        /// server_sub_directories is read: it becomes the blob name prefix. The name and
        /// credentials are carried along, and only useServer looks at them.
        /// </summary>
        public class FileServer
        {
            public string server_name { get; set; }
            public string server_userName { get; set; }
            public string server_password { get; set; }
            public string server_sub_directories { get; set; }
            public string server_folder_to_use
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(server_sub_directories))
                    {
                        return server_name;
                    }
                    else
                    {
                        // Joins the name and sub-directories, collapses doubled slashes and strips
                        // every space. For example, "docs/" + "/Setup Files" gives
                        // "docs/SetupFiles".
                        string full_path_ = server_name + server_sub_directories;
                        return full_path_.Replace("//", "/").Replace(" ", "");
                    }
                }
            }
        }

        /// <summary>
        /// Starts with every property null. Passed to the blob calls, its null sub-directories put
        /// blobs at the container root.
        /// </summary>
        public static FileServer file_server = new FileServer();
        /// <summary>
        /// Builds a new object from the configured values on each read, with no sub-directories.
        /// Edits to one returned instance do not affect the next read, and blobs addressed through
        /// it sit at the container root.
        /// </summary>
        public static FileServer defaultFileServer
        {
            get
            {
                return new FileServer { server_name = connectPath, server_userName = connectUser, server_password = connectPass };
            }
        }

        // Separate file server for carrier documents.
        public static FileServer carrierFileServer
        {
            get
            {
                return new FileServer { server_name = connectPathCarrierDocs, server_userName = connectUserCarrierDocs, server_password = connectPassCarrierDocs };
            }
        }

        /// <summary>
        /// Read once when the class is first used, so these six entries must exist in the
        /// configuration. The indexer gives null for a missing name, and reading ConnectionString
        /// from that null throws inside the type initializer, which makes the whole class unusable.
        /// </summary>
        public static string connectPath = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocsNew"].ConnectionString;
        public static string connectUser = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUserNew"].ConnectionString;
        public static string connectPass = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPwordNew"].ConnectionString;

        public static string connectPathCarrierDocs = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerForDocs"].ConnectionString;
        public static string connectUserCarrierDocs = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerUser"].ConnectionString;
        public static string connectPassCarrierDocs = System.Configuration.ConfigurationManager.ConnectionStrings["ftpServerPword"].ConnectionString;

        /// <summary>
        /// Uses ?. so a missing entry leaves this null. GetBlobContainerClient then throws
        /// InvalidOperationException, which every blob method here catches before returning its
        /// failure value.
        /// </summary>
        public static string azureBlobConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["AzureBlobStorage"]?.ConnectionString;
        /// <summary>
        /// AppSettings yields null for a missing key, so the fixed default applies in that case. A
        /// value that is present but blank is replaced later, in GetBlobContainerClient.
        /// </summary>
        public static string azureBlobContainerName = System.Configuration.ConfigurationManager.AppSettings["AzureBlobContainerForDocs"] ?? "elnebex-ftp-legacy-docs";

        public static string UploadedFilesFile = "C:/TalneVik/FileUploads/FileUploads.txt";

        /// <summary>
        /// Takes the newest documents recorded for one MC and department. Each one that exists on
        /// local disk but has no blob yet is uploaded through the carrier server. That server's
        /// null sub-directories place each blob at the container root as MC-Dept-Name.
        /// </summary>
        public static void EnsureFileUpload(string MC, string Dept)
        {
            // Leading and trailing backslashes are trimmed so that Path.Combine below joins the
            // root and the relative path with a single separator.
            string docRoot = Helper.pre_doc_Destination.Trim('\\') ?? "";
            // CONCAT_WS with a single-backslash separator builds the relative path MC\Dept\Name.
            // Rows come newest first by Doc_Date and are capped at 150.
            List<file_info> documents = ELNEBEX.DataAccess.DapperAccess.getDataSimpleMySQL<file_info, object>("SELECT CONCAT_WS('\\\\',Doc_MC,Doc_Dept, Doc_Name) AS full_path_source,Doc_Dept AS doc_Dept,Doc_MC AS doc_MC,Doc_Name AS doc_Name FROM tblTestDocs WHERE Doc_MC = @Doc_MC AND Doc_Dept = @Doc_Dept ORDER BY Doc_Date DESC LIMIT 150", new { Doc_MC = MC, Doc_Dept = Dept }, "");
            foreach (file_info document in documents)
            {
                try
                {
                    // The path stored in the database is made relative to the local document root,
                    // e.g. root "D:/Docs" with "123\Ins\a.pdf" gives "D:/Docs/123/Ins/a.pdf".
                    document.full_path_source = Path.Combine(docRoot, document.full_path_source.Replace('\\', '/'));
                }
                catch { }
            }

            // Runs only after every path has been rebased. A document is uploaded when its local
            // file exists and the existence check returns false. That check also returns false
            // when storage cannot be reached, so an unreachable store still leads to upload
            // attempts, whose errors uploadFile logs.
            foreach (file_info document in documents)
            {
                if (document != null)
                {
                    if (System.IO.File.Exists(document.full_path_source) && !CheckIfFileExistsOnServer_Light(document, carrierFileServer))
                    {
                        uploadFile(document, carrierFileServer);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the one shared container client, creating the container on the first successful
        /// call. It throws when no connection string is configured. A failure inside
        /// CreateIfNotExists leaves the cache null, so the next call tries again.
        /// </summary>
        private static BlobContainerClient GetBlobContainerClient()
        {
            if (string.IsNullOrWhiteSpace(azureBlobConnectionString))
            {
                throw new InvalidOperationException("Missing Azure Blob Storage connection string. Add connectionStrings['AzureBlobStorage'] to App.config/Web.config.");
            }

            // Only a configured but blank AppSettings value reaches this fallback, and the static
            // field itself is overwritten.
            if (string.IsNullOrWhiteSpace(azureBlobContainerName))
            {
                azureBlobContainerName = "elnebex-docs";
            }

            // Fast path that skips the lock once the client exists.
            if (cachedBlobContainerClient != null)
            {
                return cachedBlobContainerClient;
            }

            lock (BlobContainerClientLock)
            {
                // Checked again under the lock, because another thread may have filled the cache
                // while this one waited.
                if (cachedBlobContainerClient == null)
                {
                    // Azure requires lower-case container names, so a mixed-case setting is
                    // lowered here.
                    BlobContainerClient containerClient = new BlobContainerClient(azureBlobConnectionString, azureBlobContainerName.ToLowerInvariant());
                    // Because the container is created on first use, the later Exists check in
                    // GetCanConnectToFTP normally succeeds.
                    containerClient.CreateIfNotExists();
                    cachedBlobContainerClient = containerClient;
                }
            }

            return cachedBlobContainerClient;
        }

        /// <summary>
        /// Turns a folder or file name into a blob path. Backslashes become slashes, repeated
        /// slashes collapse, outer slashes are trimmed and every space is removed. For example,
        /// \Setup\ Templates// becomes Setup/Templates. Null or whitespace input gives an empty
        /// string.
        /// </summary>
        private static string NormalizeBlobPath(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }

            value = value.Replace("\\", "/").Replace("//", "/").Trim();
            // A single Replace turns /// into //, leaving a double slash behind, so the loop
            // repeats until none remains.
            while (value.Contains("//"))
            {
                value = value.Replace("//", "/");
            }

            return value.Trim('/').Replace(" ", "");
        }

        /// <summary>
        /// A null server means no prefix, so the blob is addressed at the container root.
        /// </summary>
        private static string GetBlobPrefix(FileServer fileServer)
        {
            if (fileServer == null)
            {
                return "";
            }

            return NormalizeBlobPath(fileServer.server_sub_directories);
        }

        /// <summary>
        /// Chooses the file part of the blob name, in this order: MC-Dept-Name when all three are
        /// set; otherwise doc_Name; then the file name of the source path; then that of the
        /// destination path; otherwise an empty string.
        /// </summary>
        private static string GetBlobFileName(file_info _file)
        {
            if (_file == null)
            {
                return "";
            }

            if (!string.IsNullOrWhiteSpace(_file.doc_Dept) && !string.IsNullOrWhiteSpace(_file.doc_MC) && !string.IsNullOrWhiteSpace(_file.doc_Name))
            {
                // Any MC-Dept- prefix already inside doc_Name is removed first so it is not
                // doubled. MC 123, Dept Ins and name 123-Ins-a.pdf give 123-Ins-a.pdf, the same
                // result as name a.pdf.
                return _file.doc_MC + "-" + _file.doc_Dept + "-" + _file.doc_Name.Replace(_file.doc_MC + "-" + _file.doc_Dept + "-", "");
            }

            if (!string.IsNullOrWhiteSpace(_file.doc_Name))
            {
                return _file.doc_Name;
            }

            if (!string.IsNullOrWhiteSpace(_file.full_path_source))
            {
                return new FileInfo(_file.full_path_source).Name;
            }

            if (!string.IsNullOrWhiteSpace(_file.full_path_destination))
            {
                return new FileInfo(_file.full_path_destination).Name;
            }

            return "";
        }

        /// <summary>
        /// Joins the server prefix and the normalized file part, and returns either one alone when
        /// the other is empty. For example, prefix Setup/Templates and file Rates.xlsx give
        /// Setup/Templates/Rates.xlsx.
        /// </summary>
        private static string GetBlobName(file_info _file, FileServer fileServer)
        {
            string blobPrefix = GetBlobPrefix(fileServer);
            string blobFileName = NormalizeBlobPath(GetBlobFileName(_file));

            if (string.IsNullOrWhiteSpace(blobPrefix))
            {
                return blobFileName;
            }

            if (string.IsNullOrWhiteSpace(blobFileName))
            {
                return blobPrefix;
            }

            return NormalizeBlobPath(blobPrefix + "/" + blobFileName);
        }

        /// <summary>
        /// Same joining rule as GetBlobName, but for a name given directly; renameFile uses it for
        /// the target.
        /// </summary>
        private static string GetBlobNameFromExplicitFileName(string fileName, FileServer fileServer)
        {
            string blobPrefix = GetBlobPrefix(fileServer);
            fileName = NormalizeBlobPath(fileName);

            if (string.IsNullOrWhiteSpace(blobPrefix))
            {
                return fileName;
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                return blobPrefix;
            }

            return NormalizeBlobPath(blobPrefix + "/" + fileName);
        }

        /// <summary>
        /// Copies the blob for _file into full_path_destination and returns true only when a
        /// download took place. It returns false when storage is unreachable, when the destination
        /// file already exists, when the blob is absent, or on any error.
        /// </summary>
        public static bool downloadFiles(file_info _file, FileServer ftpServer)
        {
            // _file must not be null, because it is read before any try block. When no server is
            // passed, the carrier server is used whenever doc_Dept is not null, even if it is
            // empty.
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));
            if (ftpServer == null)
            {
                return false;
            }

            // The destination folder is created first, because DownloadTo writes to a file path
            // whose folder must already exist.
            if (!string.IsNullOrWhiteSpace(_file.full_path_destination) && false == Directory.Exists(new FileInfo(_file.full_path_destination).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(_file.full_path_destination).DirectoryName);
            }

            bool download = false;
            try
            {
                // Each download checks the container first. On failure, showAlert.msg_Info is
                // called and false is returned.
                bool canConnect = GetCanConnectToFTP();
                if (!canConnect)
                {
                    showAlert.msg_Info("Unable to connect to Azure document storage", "SERVER CONNECTION ERROR");
                    return download;
                }

                // An existing local copy is never overwritten. In that case the method returns
                // false even though the file is present.
                if (false == System.IO.File.Exists(_file.full_path_destination))
                {
                    BlobContainerClient containerClient = GetBlobContainerClient();
                    string blobName = GetBlobName(_file, ftpServer);
                    BlobClient blobClient = containerClient.GetBlobClient(blobName);

                    if (blobClient.Exists().Value)
                    {
                        blobClient.DownloadTo(_file.full_path_destination);
                        download = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is swallowed, and the method returns false.
                string error = exception.Message;
            }

            return download;
        }

        /// <summary>
        /// Uploads the local file at full_path_source to the blob named from _file, replacing any
        /// blob of that name. It returns false when the source file is missing or the upload
        /// throws.
        /// </summary>
        public static bool uploadFile(file_info _file, FileServer ftpServer)
        {
            // The server is chosen by the same doc_Dept rule as in downloadFiles.
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));
            if (ftpServer == null)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_file.full_path_destination) && false == Directory.Exists(new FileInfo(_file.full_path_destination).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(_file.full_path_destination).DirectoryName);
            }

            bool upload = false;
            try
            {
                if (_file != null && true == System.IO.File.Exists(_file.full_path_source))
                {
                    // A blank doc_Name is filled from the source file name on the caller's own
                    // object. The blob name then becomes MC-Dept-file when MC and Dept are set,
                    // and later calls with the same object see the filled name.
                    if (string.IsNullOrWhiteSpace(_file.doc_Name))
                    {
                        _file.doc_Name = new FileInfo(_file.full_path_source).Name;
                    }

                    BlobContainerClient containerClient = GetBlobContainerClient();
                    string blobName = GetBlobName(_file, ftpServer);
                    BlobClient blobClient = containerClient.GetBlobClient(blobName);

                    using (FileStream sourceStream = System.IO.File.OpenRead(_file.full_path_source))
                    {
                        // overwrite: true replaces an existing blob instead of throwing.
                        blobClient.Upload(sourceStream, overwrite: true);
                    }

                    upload = true;
                }
            }
            catch (Exception exception)
            {
                // The failure is logged with the document name as context, and the method returns
                // false.
                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("Document.AzureUpload", exception, _file == null ? null : _file.doc_Name);
            }

            return upload;
        }

        /// <summary>
        /// Deletes the blob for _file. It returns true only when the blob existed and was removed;
        /// a missing blob or any error gives false.
        /// </summary>
        public static bool deleteFile(file_info _file, FileServer ftpServer)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));
            if (ftpServer == null)
            {
                return false;
            }

            bool deleteFile = false;
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string blobName = GetBlobName(_file, ftpServer);
                BlobClient blobClient = containerClient.GetBlobClient(blobName);
                deleteFile = blobClient.DeleteIfExists().Value;
            }
            catch { }

            return deleteFile;
        }
        /// <summary>
        /// Picks the server to use. A null server becomes a fresh carrier or default server,
        /// depending on the flag. A server with a blank name but non-null sub-directories gets the
        /// default name and credentials written into the caller's own object, keeping its
        /// sub-directories. Any other server is returned unchanged, so the result is never null.
        /// </summary>
        private static FileServer useServer(FileServer ftpServer, bool ForCarrierDocuments = false)
        {
            if (ftpServer == null)
            {
                if (ForCarrierDocuments)
                {
                    ftpServer = carrierFileServer;
                }
                else
                {
                    ftpServer = defaultFileServer;
                }
            }
            else if (string.IsNullOrWhiteSpace(ftpServer.server_name))
            {
                // A blank-named server whose sub-directories are null is left as it is.
                if (ftpServer.server_sub_directories != null)
                {
                    ftpServer.server_name = defaultFileServer.server_name;
                    ftpServer.server_userName = defaultFileServer.server_userName;
                    ftpServer.server_password = defaultFileServer.server_password;
                }
            }


            return ftpServer;
        }

        /// <summary>
        /// Renames a blob by downloading it to a local temp file, uploading it under the new name
        /// and deleting the old blob. The target name comes from doc_Name_New_Name by the same
        /// MC-Dept rule as GetBlobFileName. For example, MC 123, Dept Ins, doc_Name a.pdf and new
        /// name b.pdf move 123-Ins-a.pdf to 123-Ins-b.pdf. An existing target is overwritten.
        /// </summary>
        public static bool renameFile(file_info _file, FileServer ftpServer = null)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));
            if (ftpServer == null)
            {
                return false;
            }

            bool renameFile = false;
            string tempPath = "";
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string sourceBlobName = GetBlobName(_file, ftpServer);
                string targetFileName = "";

                if (!string.IsNullOrWhiteSpace(_file.doc_Dept) && !string.IsNullOrWhiteSpace(_file.doc_MC) && !string.IsNullOrWhiteSpace(_file.doc_Name_New_Name))
                {
                    targetFileName = _file.doc_MC + "-" + _file.doc_Dept + "-" + _file.doc_Name_New_Name.Replace(_file.doc_MC + "-" + _file.doc_Dept + "-", "");
                }
                else if (!string.IsNullOrWhiteSpace(_file.doc_Name_New_Name))
                {
                    targetFileName = _file.doc_Name_New_Name;
                }

                // Without a source name or a new name there is nothing to rename, so false is
                // returned; the finally block still runs.
                if (string.IsNullOrWhiteSpace(sourceBlobName) || string.IsNullOrWhiteSpace(targetFileName))
                {
                    return renameFile;
                }

                string targetBlobName = GetBlobNameFromExplicitFileName(targetFileName, ftpServer);
                BlobClient sourceBlobClient = containerClient.GetBlobClient(sourceBlobName);
                BlobClient targetBlobClient = containerClient.GetBlobClient(targetBlobName);

                // A missing source blob leaves the result false and creates no temp file.
                if (sourceBlobClient.Exists().Value)
                {
                    // A GUID in the temp file name keeps concurrent renames from sharing one file.
                    tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_blobrename.tmp");
                    sourceBlobClient.DownloadTo(tempPath);

                    using (FileStream sourceStream = System.IO.File.OpenRead(tempPath))
                    {
                        targetBlobClient.Upload(sourceStream, overwrite: true);
                    }

                    // The source is deleted only after the upload to the target has succeeded. A
                    // failure before this point leaves the source blob in place.
                    sourceBlobClient.DeleteIfExists();
                    renameFile = true;
                }
            }
            catch { }
            finally
            {
                // Removes the temp file on every path, including failures. A delete error is
                // ignored so that it cannot replace the result.
                try
                {
                    if (!string.IsNullOrWhiteSpace(tempPath) && System.IO.File.Exists(tempPath))
                    {
                        System.IO.File.Delete(tempPath);
                    }
                }
                catch { }
            }

            return renameFile;
        }

        /// <summary>
        /// Returns the blob's last-modified time converted to local time. When the blob is missing
        /// or any call fails, it returns the current local time instead, so callers cannot tell
        /// those cases apart from a blob changed just now.
        /// </summary>
        public static DateTime lastModifiedDateFile(file_info _file, FileServer ftpServer)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));

            DateTime lastModified_ = DateTime.Now;
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string blobName = GetBlobName(_file, ftpServer);
                BlobClient blobClient = containerClient.GetBlobClient(blobName);

                if (blobClient.Exists().Value)
                {
                    BlobProperties properties = blobClient.GetProperties().Value;
                    lastModified_ = properties.LastModified.LocalDateTime;
                }
            }
            catch { }

            return lastModified_;
        }

        /// <summary>
        /// Holds the result of the most recent GetCanConnectToFTP call.
        /// </summary>
        public static bool canConnect = false;

        /// <summary>
        /// Reports whether the container exists and stores the answer in canConnect. Any exception,
        /// including a missing connection string, gives false. Since GetBlobContainerClient creates
        /// the container on first use, true is the usual answer whenever storage is reachable.
        /// </summary>
        public static bool GetCanConnectToFTP()
        {
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                canConnect = containerClient.Exists().Value;
                return canConnect;
            }
            catch (Exception exception)
            {
                string error = exception.Message;
                canConnect = false;
                return canConnect;
            }
        }

        /// <summary>
        /// Returns true only when the blob for _file exists. Errors give false, so callers cannot
        /// tell a missing blob from unreachable storage.
        /// </summary>
        public static bool CheckIfFileExistsOnServer_Light(file_info _file, FileServer ftpServer)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));
            if (ftpServer == null)
            {
                return false;
            }

            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string blobName = GetBlobName(_file, ftpServer);
                BlobClient blobClient = containerClient.GetBlobClient(blobName);
                return blobClient.Exists().Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Blob storage has no real folders, so a folder is marked by an empty blob named .folder
        /// under the prefix, written again on each call. The prefix is the server's
        /// sub-directories, or new_folders when those are blank. An empty prefix returns false.
        /// </summary>
        public static bool createNewFolderFTP(file_info _file, FileServer ftpServer, string new_folders)
        {
            // _file may be null here; the null check then keeps the carrier flag false, so a null
            // server becomes the default server.
            ftpServer = useServer(ftpServer, _file != null && (_file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept)));
            if (ftpServer == null)
            {
                return false;
            }

            bool create = false;

            try
            {
                string folderPrefix = ftpServer.server_sub_directories;
                if (string.IsNullOrWhiteSpace(folderPrefix) && !string.IsNullOrWhiteSpace(new_folders))
                {
                    folderPrefix = new_folders;
                }

                folderPrefix = NormalizeBlobPath(folderPrefix);
                if (string.IsNullOrWhiteSpace(folderPrefix))
                {
                    return false;
                }

                BlobContainerClient containerClient = GetBlobContainerClient();
                // For example, sub-directories /Setup/Templates give the marker blob
                // Setup/Templates/.folder, which the listing methods skip.
                BlobClient marker = containerClient.GetBlobClient(folderPrefix.TrimEnd('/') + "/.folder");

                using (MemoryStream emptyStream = new MemoryStream(new byte[0]))
                {
                    marker.Upload(emptyStream, overwrite: true);
                }

                create = true;
            }
            catch
            {
                create = false;
            }

            return create;
        }
        /// <summary>
        /// Shows a single-selection open dialog with the built filter. It returns a list holding
        /// the chosen path, or an empty list when the user cancels. Like any WinForms dialog, it
        /// needs an STA thread.
        /// </summary>
        public static List<string> getFilesThruDialog(string filterName = "PDF Files", string fileExtensionOptions = "pdf", string fileExtensionOptionsAKA = "PDF")
        {
            List<string> stringfilePath = new List<string>();
            string filter_ = getFileFilterDone(filterName, fileExtensionOptions, fileExtensionOptionsAKA);
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = filter_;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    stringfilePath.Add(openFileDialog.FileName);
                }
            }

            return stringfilePath;
        }

        /// <summary>
        /// With multipleSelect true, every selected path is returned in the dialog's FileNames
        /// order. Cancelling gives an empty list.
        /// </summary>
        public static List<string> getFilesThruDialog(bool multipleSelect, string filterName = "PDF Files", string fileExtensionOptions = "pdf", string fileExtensionOptionsAKA = "PDF")
        {
            string[] arrFileName = null;
            List<string> stringfilePath = new List<string>();

            string filter_ = getFileFilterDone(filterName, fileExtensionOptions, fileExtensionOptionsAKA);
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = filter_;
                openFileDialog.Multiselect = multipleSelect;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    arrFileName = openFileDialog.FileNames;
                    foreach (string fileName in arrFileName)
                    {
                        stringfilePath.Add(fileName);
                    }
                }
            }

            return stringfilePath;
        }

        public static string getFileFilterDone(string filterName, string fileExtensionOptions, string fileExtensionOptionsAKA)
        {
            getFileFilter this_file_filter_ = new getFileFilter() { filterName = filterName, fileExtensionOptions = fileExtensionOptions, fileExtensionOptionsAKA = fileExtensionOptionsAKA };
            return this_file_filter_.getFilter;
        }

        public class getFileFilter
        {
            public string filterName { get; set; }
            public string fileExtensionOptions { get; set; }
            public string fileExtensionOptionsAKA { get; set; }
            /// <summary>
            /// Builds a filter string of description|pattern pairs: first one combined entry
            /// holding every lower-case pattern, then one entry per extension. For example, name
            /// PDF Files, extension pdf and AKA PDF give "PDF Files|*.pdf;*.pdf;|PDF|*.PDF;*.pdf".
            /// </summary>
            public string getFilter
            {
                get
                {
                    string filterFileExtensionsToLower = filterName + "|";
                    string filterFileExtensionsToUpper = "";
                    List<string> optionToUse = fileExtensionOptions.Split(',').ToList();
                    // Both lists are split on commas without trimming. The loop indexes the AKA
                    // list by the extension index, so it needs at least as many entries as the
                    // extension list, or an ArgumentOutOfRangeException is thrown.
                    List<string> optionToUseAKA = fileExtensionOptionsAKA.Split(',').ToList();

                    for (int option = 0; option < optionToUse.Count; option++)
                    {
                        filterFileExtensionsToLower = filterFileExtensionsToLower + "*." + optionToUse[option].ToLower() + ";*." + optionToUse[option].ToLower() + ";";
                        filterFileExtensionsToUpper = filterFileExtensionsToUpper + "|" + optionToUseAKA[option].ToUpper() + "|*." + optionToUse[option].ToUpper() + ";*." + optionToUse[option].ToLower();
                    }

                    return filterFileExtensionsToLower + filterFileExtensionsToUpper;
                }
            }
        }

        /// <summary>
        /// Lists the blob names under the server's prefix, with the prefix removed and .folder
        /// markers skipped. _file only steers which server is chosen.
        /// </summary>
        public static List<string> filesInftp(file_info _file, FileServer ftpServer)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));

            List<string> files = new List<string>();
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string folderPrefix = GetBlobPrefix(ftpServer);
                if (!string.IsNullOrWhiteSpace(folderPrefix))
                {
                    // The trailing slash stops prefix Setup/Templates from also matching blobs
                    // under Setup/TemplatesOld.
                    folderPrefix = folderPrefix.TrimEnd('/') + "/";
                }

                // The listing is flat, so a blob in a deeper folder keeps its remaining path:
                // Setup/Templates/x/a.pdf is listed as x/a.pdf. With no prefix, the whole
                // container is listed.
                foreach (BlobItem blobItem in containerClient.GetBlobs(prefix: folderPrefix))
                {
                    string name = blobItem.Name;
                    if (!string.IsNullOrWhiteSpace(folderPrefix) && name.StartsWith(folderPrefix))
                    {
                        name = name.Substring(folderPrefix.Length);
                    }

                    if (!string.IsNullOrWhiteSpace(name) && name != ".folder")
                    {
                        files.Add(name);
                    }
                }
            }
            catch { }

            // After an error, the names gathered before it are still returned.
            return files;
        }

        /// <summary>
        /// Same prefix handling as filesInftp, but each entry is a line describing the blob. Any
        /// error returns a new empty list, dropping the lines already gathered.
        /// </summary>
        public static List<string> ListFiles(file_info _file, FileServer ftpServer)
        {
            ftpServer = useServer(ftpServer, _file.doc_Dept != null || !string.IsNullOrWhiteSpace(_file.doc_Dept));

            List<string> files = new List<string>();
            try
            {
                BlobContainerClient containerClient = GetBlobContainerClient();
                string folderPrefix = GetBlobPrefix(ftpServer);
                if (!string.IsNullOrWhiteSpace(folderPrefix))
                {
                    folderPrefix = folderPrefix.TrimEnd('/') + "/";
                }

                foreach (BlobItem blobItem in containerClient.GetBlobs(prefix: folderPrefix))
                {
                    string name = blobItem.Name;
                    if (!string.IsNullOrWhiteSpace(folderPrefix) && name.StartsWith(folderPrefix))
                    {
                        name = name.Substring(folderPrefix.Length);
                    }

                    if (name == ".folder")
                    {
                        continue;
                    }

                    // Each line holds the local modified time as yyyy-MM-dd HH:mm:ss, a tab, the
                    // size in bytes, a tab and the name. For example, a 2048-byte blob
                    // Setup/Templates/a.xlsx under that prefix gives time\t2048\ta.xlsx. A missing
                    // size shows 0 and a missing time leaves an empty field.
                    string length = blobItem.Properties.ContentLength.HasValue ? blobItem.Properties.ContentLength.Value.ToString() : "0";
                    string modified = blobItem.Properties.LastModified.HasValue ? blobItem.Properties.LastModified.Value.LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss") : "";
                    files.Add(modified + "\t" + length + "\t" + name);
                }
            }
            catch (Exception e)
            {
                return new List<string>();
            }

            return files;
        }

        /// <summary>
        /// A WebClient whose requests time out after 6000 milliseconds.
        /// </summary>
        private class MyWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                w.Timeout = 6000;
                return w;
            }
        }

        /// <summary>
        /// Calls the blob method named by action_to_take, compared case-sensitively, and returns
        /// its result. Any other action string returns false.
        /// </summary>
        public static bool File_Act(string action_to_take, string file_name, file_info fl_info, FileServer file_server)
        {
            bool action = false;
            switch (action_to_take)
            {
                case "Upload":
                    action = uploadFile(fl_info, file_server);
                    break;
                case "Download":
                    action = downloadFiles(fl_info, file_server);
                    break;
                case "Rename":
                    action = renameFile(fl_info, file_server);
                    break;
                case "Delete":
                    action = deleteFile(fl_info, file_server);
                    break;
                case "Exists":
                    action = CheckIfFileExistsOnServer_Light(fl_info, file_server);
                    break;
            }

            return action;
        }

        /// <summary>
        /// Moves one template between local disk and the blob folder Setup/Templates, writing its
        /// marker blob first. With download true, the blob is saved to full_file_destination_path;
        /// otherwise full_file_source_path is uploaded. It returns "Yes" on success and "No"
        /// otherwise, including when the blob or source file is missing or storage fails.
        /// </summary>
        public static string get_setup_template(string full_file_destination_path, string full_file_source_path, string dept, bool download = true)
        {
            string processComplete = "No";
            FileServer _server = new FileServer() { server_name = connectPath, server_userName = connectUser, server_password = connectPass, server_sub_directories = "/Setup/Templates" };
            // The result of the marker call is ignored, so a failed marker does not stop the
            // transfer attempt.
            createNewFolderFTP(null, _server, "/Setup/Templates");

            // No MC is set, so GetBlobName falls back to doc_Name alone under the Setup/Templates
            // prefix.
            file_info fileInfo = new file_info() { doc_Dept = dept, full_path_destination = full_file_destination_path, full_path_source = full_file_source_path };
            void processAzureBlobStorage()
            {
                try
                {
                    BlobContainerClient containerClient = GetBlobContainerClient();

                    // Whenever a source path is given, the blob name comes from the source file
                    // name, even when downloading. For example, a download with source
                    // C:\x\Rates.xlsx and destination D:\y\copy.xlsx reads blob
                    // Setup/Templates/Rates.xlsx into copy.xlsx. The destination name decides only
                    // when there is no source.
                    if (!string.IsNullOrWhiteSpace(fileInfo.full_path_source))
                    {
                        if (string.IsNullOrWhiteSpace(fileInfo.doc_Name))
                        {
                            fileInfo.doc_Name = new FileInfo(fileInfo.full_path_source).Name;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(fileInfo.full_path_destination) && string.IsNullOrWhiteSpace(fileInfo.doc_Name))
                    {
                        fileInfo.doc_Name = new FileInfo(fileInfo.full_path_destination).Name;
                    }

                    string blobName = GetBlobName(fileInfo, _server);
                    BlobClient blobClient = containerClient.GetBlobClient(blobName);

                    if (download)
                    {
                        if (!string.IsNullOrWhiteSpace(fileInfo.full_path_destination) && false == Directory.Exists(new FileInfo(fileInfo.full_path_destination).DirectoryName))
                        {
                            Directory.CreateDirectory(new FileInfo(fileInfo.full_path_destination).DirectoryName);
                        }

                        if (blobClient.Exists().Value)
                        {
                            blobClient.DownloadTo(fileInfo.full_path_destination);
                            processComplete = "Yes";
                        }
                    }
                    else if (!download && !string.IsNullOrWhiteSpace(fileInfo.full_path_source) && System.IO.File.Exists(fileInfo.full_path_source))
                    {
                        using (FileStream sourceStream = System.IO.File.OpenRead(fileInfo.full_path_source))
                        {
                            blobClient.Upload(sourceStream, overwrite: true);
                        }
                        processComplete = "Yes";
                    }
                }
                catch (Exception exception)
                {
                    string error = exception.Message;
                }
            }

            processAzureBlobStorage();

            return processComplete;
        }

        /// <summary>
        /// Carries one document through the blob methods. MC, department and name build the blob
        /// name, the two paths are the local ends of a transfer, and doc_Name_New_Name is the
        /// rename target.
        /// </summary>
        public class file_info
        {
            public string full_path_source { get; set; }
            public string full_path_destination { get; set; }
            public string doc_Name { get; set; }
            public string doc_Dept { get; set; }
            public string doc_MC { get; set; }
            public string LoadNumber { get; set; }
            public string OtherIDNumber { get; set; }
            public string doc_Name_New_Name { get; set; }
        }

        public class toDocumentSplit
        {
            public string fullFilePath { get; set; }
            public string dept_name { get; set; }
            public string load_id_number { get; set; }
            public string title { get; set; }
            public string dept { get; set; }
            public List<string> fileTitleList { get; set; }                
        }

        public static toDocumentSplit documentSplit = new toDocumentSplit();

        /// <summary>
        /// Builds a one-cell table, 540 points wide, holding a small italic caption; a blank
        /// captionText falls back to the built-in text. HorizontalAlignment 1 is iText's centre
        /// value, and the white border hides the cell outline on a white page.
        /// </summary>
        public static PdfPTable bottomCaption(string captionText = "")
        {
            string text = "Powered by TalneVik";
            if (!string.IsNullOrWhiteSpace(captionText))
            {
                text = captionText;
            }

            // create a table object and give it a total width and no. of columns
            PdfPTable ttable = new PdfPTable(1);
            ttable.TotalWidth = 540;
            ttable.LockedWidth = true;

            PdfPCell cell1 = new PdfPCell(new Phrase(text, (new Font(Font.FontFamily.HELVETICA, 7, Font.ITALIC, BaseColor.BLACK))));
            cell1.BackgroundColor = BaseColor.WHITE;
            cell1.HorizontalAlignment = 1;
            cell1.BorderColor = new BaseColor(255, 255, 255);

            ttable.AddCell(cell1);
            return ttable;
        }

        /// <summary>
        /// Expands a page list into explicit comma-separated page numbers, in the order written:
        /// 2-5 gives 2,3,4,5, 5-2 gives 5,4,3,2 and 3-3 gives 3,3. Text holding any letter, or any
        /// character other than digits, dashes and commas after cleaning, is returned unchanged.
        /// Empty input gives an empty string.
        /// </summary>
        public static string PageRange(string toReplaceDash)
        {
            // Result used if parsing throws below, for example when int.Parse overflows on a
            // number too long for an int. It is the input with spaces removed and outer commas and
            // dashes trimmed.
            string fileRangeAndSortOrder_ = toReplaceDash.Replace(" ", "").Trim(','). Trim('-').Trim();
            try
            {
                if (Regex.IsMatch(toReplaceDash,"[a-zA-Z]{1,}"))
                {
                    return toReplaceDash;
                }

                string fileRangeAndSortOrder = "";
                // Cleaning removes spaces, turns a double dash into one, turns line breaks into
                // commas and collapses doubled commas, so 1-3 followed by CR LF and 5 becomes
                // 1-3,5.
                string fileRangeAndSortOrder_Orig = toReplaceDash.Replace(" ", "").Trim(',').Trim('-').Trim();
                fileRangeAndSortOrder_Orig = fileRangeAndSortOrder_Orig.Replace("--", "-").Trim(',').Trim('-').Trim();
                fileRangeAndSortOrder_Orig = fileRangeAndSortOrder_Orig.Replace("\n", ",");
                fileRangeAndSortOrder_Orig = fileRangeAndSortOrder_Orig.Replace("\r", ",");
                fileRangeAndSortOrder_Orig = fileRangeAndSortOrder_Orig.Replace(",,", ",").Trim(',');
                fileRangeAndSortOrder_Orig = fileRangeAndSortOrder_Orig.Replace(",,", ",").Trim(',');
                // The first run of digits, dashes and commas must cover the whole cleaned text.
                // Anything else, such as a tab or a period in 1.5, makes the match shorter, and
                // the original text is returned.
                string fileRangeAndSortOrder_Check = Regex.Match(fileRangeAndSortOrder_Orig, @"\b[0-9\-\,]{1,}\b").Value; // *** pull out characters as a test
                if (fileRangeAndSortOrder_Orig != "" && fileRangeAndSortOrder_Check.Length != fileRangeAndSortOrder_Orig.Length)
                {
                    return toReplaceDash;
                }

                MatchCollection matches = Regex.Matches(fileRangeAndSortOrder_Orig, @"(\d{1,}\-\d{1,})"); // *** pull out any with dashes
                List<string> ToReplace_matches = new List<string>();
                foreach (Match match in matches)  // *** now cycle through each one
                {
                    string matchValue = "";
                    string[] valuesMatch = match.Value.Split('-');
                    int matchFrom = int.Parse(valuesMatch[0]);
                    int matchTo = int.Parse(valuesMatch[1]);
                    // Only the pages strictly between the two ends are generated here; the ends
                    // are added when the replacement is formatted below.
                    int i1 = matchFrom + 1;
                    int i0 = matchFrom - 1;
                    int iCount = 0;
                    // Caps each range at 10001 generated middle pages, so 1-50000 expands to
                    // 1,2,...,10002,50000.
                    int iTotalProtect = 10000;
                    if (matchFrom <= matchTo)
                    {
                        for (int i = i1; i < matchTo; i++)
                        {
                            matchValue = matchValue + string.Format("{0},", i);
                            iCount = iCount + 1;
                            if (iCount > iTotalProtect) { break; }
                        }
                    }
                    else if (matchFrom > matchTo)
                    {
                        for (int i = i0; i > matchTo; i--)
                        {
                            matchValue = matchValue + string.Format("{0},", i);
                            iCount = iCount + 1;
                            if (iCount > iTotalProtect) { break; }
                        }
                    }

                    // Each entry has the form original|expansion, for example 2-5|2,3,4,5, and is
                    // split on the pipe below.
                    ToReplace_matches.Add(string.Format("{0}|{1},{2}{3}", match.Value, matchFrom, matchValue, matchTo));
                }

                fileRangeAndSortOrder = fileRangeAndSortOrder_Orig;
                foreach (string replaceThis in ToReplace_matches)
                {
                    string originalValue = replaceThis.Split('|')[0];
                    string newValue_ = replaceThis.Split('|')[1];
                    // The match must not touch another digit on either side, so replacing "1-3"
                    // leaves "11-3" alone.
                    fileRangeAndSortOrder = Regex.Replace(fileRangeAndSortOrder, @"(?<!\d)" + Regex.Escape(originalValue) + @"(?!\d)", newValue_);
                }

                // Only a pass that completes without an exception replaces the fallback result.
                fileRangeAndSortOrder_ = fileRangeAndSortOrder;
            }
            catch { }

            return fileRangeAndSortOrder_;
        }

        /// <summary>
        /// Merges the given files, in list order, into a new PDF in combinedLocationCombined and
        /// returns its path. First each non-PDF input gets a PDF beside it: non-JPEG images are
        /// saved again as JPEG, and each JPEG is placed alone on a zero-margin A4 page. Then the
        /// output folder is emptied and the PDF of each input is appended.
        /// </summary>
        public static string combineDocuments(List<string> inputFilesList)
        {
            int totalPages = 0;
            string fileExt = "";
            try
            {
                foreach (string fileToProcess in inputFilesList)
                {
                    fileExt = Path.GetExtension(fileToProcess);
                    string fileName_ = Path.GetFileName(fileToProcess);
                    // The extension check ignores case, so ".PDF" files are not converted and
                    // ".JPG" files are not saved again.
                    if (!fileExt.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!fileExt.Equals(".jpg", StringComparison.OrdinalIgnoreCase))
                        {
                            // Image.FromFile decodes the other image types, so they can be written
                            // as a JPEG next to the source.
                            System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(fileToProcess);
                            sourceImage.Save(fileToProcess.Replace(fileExt, ".jpg"), ImageFormat.Jpeg);
                        }

                        string jpgFile = Path.ChangeExtension(fileToProcess, ".jpg");

                        Document pdfDoc = new Document(PageSize.A4, 0f, 0f, 0f, 0f);

                        FileStream fileStream = new FileStream(Path.ChangeExtension(fileToProcess, ".pdf"), FileMode.Create, FileAccess.Write, FileShare.None);
                        PdfWriter.GetInstance(pdfDoc, fileStream);
                        pdfDoc.Open();

                        // ScaleToFit shrinks or grows the image to fit within 680 by 840 points
                        // while keeping its aspect ratio.
                        FileStream fileStreamImgFS = new FileStream(Path.ChangeExtension(fileToProcess, ".jpg"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);                        
                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(fileStreamImgFS);
                        image.ScaleToFit(680, 840);
                        
                        pdfDoc.Add(image);
                        pdfDoc.Close();
                    }
                }
            }
            catch (Exception errorOnConverting)
            {
                // The first conversion error shows a message box and stops the remaining
                // conversions. The merge below still runs and skips any input without a readable
                // PDF.
                MessageBox.Show(errorOnConverting.Message + "\n\n The allowed file formats are .jpg, .PNG, .TIF, .GIF");
            }

            // Every file already in the output folder is deleted first, so only the newest
            // combined PDF remains; a file that cannot be deleted is skipped.
            string folderCombineDocs = combinedLocationCombined;
            try
            {
                if (!Directory.Exists(folderCombineDocs))
                {
                    Directory.CreateDirectory(folderCombineDocs);
                }

                string[] provFiles = Directory.GetFiles(folderCombineDocs);
                foreach (string prov_file in provFiles)
                {
                    try
                    {
                        System.IO.File.Delete(prov_file);
                    }
                    catch { }
                }

                // The stamp is the month without a leading zero, then day, year and a 12-hour time
                // to the second.
                string nowNowDateFile = DateTime.Now.ToString("Mddyyyyhhmmss");
                combinedFilePath_ = folderCombineDocs + "Combined_Pages_" + nowNowDateFile + ".pdf";

                using (FileStream stream_ = new FileStream(combinedFilePath_, System.IO.FileMode.Create))
                {
                    totalPages = 0;
                    Document doc = new Document(PageSize.A4);
                    // PdfCopy appends whole documents page by page. Each input is read through its
                    // .pdf sibling, so PDF inputs are used as they are.
                    PdfCopy pdf = new PdfCopy(doc, stream_);
                    doc.Open();
                    foreach (string fileToProcess in inputFilesList)
                    {
                        try
                        {                            
                            string pdfFile = Path.ChangeExtension(fileToProcess, ".pdf");
                            // An input whose PDF cannot be opened is skipped silently, and the
                            // merge goes on.
                            pdf.AddDocument(new PdfReader(pdfFile));
                            totalPages = totalPages + new PdfReader(pdfFile).NumberOfPages;
                        }
                        catch
                        { }
                    }

                    if (doc != null)
                    {
                        doc.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Callers receive this message in place of a path and have to check for it.
                combinedFilePath_ = "Could not process " + e.Message;
            }

            return combinedFilePath_;
        }

        /// <summary>
        /// Array form of the list overload, with the same conversion, folder emptying, naming and
        /// merge steps.
        /// </summary>
        public static string combineDocuments(string[] inputFilesList)
        {
            int totalPages = 0;
            string fileExt = "";
            try
            {
                foreach (string fileToProcess in inputFilesList)
                {
                    fileExt = Path.GetExtension(fileToProcess);
                    string fileName_ = Path.GetFileName(fileToProcess);
                    if (!fileExt.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!fileExt.Equals(".jpg", StringComparison.OrdinalIgnoreCase))
                        {
                            System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(fileToProcess);
                            sourceImage.Save(fileToProcess.Replace(fileExt, ".jpg"), ImageFormat.Jpeg);
                        }

                        string jpgFile = Path.ChangeExtension(fileToProcess, ".jpg");

                        Document pdfDoc = new Document(PageSize.A4, 0f, 0f, 0f, 0f);

                        FileStream fileStream = new FileStream(Path.ChangeExtension(fileToProcess, ".pdf"), FileMode.Create, FileAccess.Write, FileShare.None);
                        PdfWriter.GetInstance(pdfDoc, fileStream);
                        pdfDoc.Open();

                        FileStream fileStreamImgFS = new FileStream(Path.ChangeExtension(fileToProcess, ".jpg"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(fileStreamImgFS);
                        image.ScaleToFit(680, 840);

                        pdfDoc.Add(image);
                        pdfDoc.Close();
                    }
                }
            }
            catch (Exception errorOnConverting)
            {
                MessageBox.Show(errorOnConverting.Message + "\n\n The allowed file formats are .jpg, .PNG, .TIF, .GIF");
            }

            string folderCombineDocs = combinedLocationCombined;
            try
            {
                if (!Directory.Exists(folderCombineDocs))
                {
                    Directory.CreateDirectory(folderCombineDocs);
                }

                string[] provFiles = Directory.GetFiles(folderCombineDocs);
                foreach (string prov_file in provFiles)
                {
                    try
                    {
                        System.IO.File.Delete(prov_file);
                    }
                    catch { }
                }

                {
                    string nowNowDateFile = DateTime.Now.ToString("Mddyyyyhhmmss");
                    combinedFilePath_ = folderCombineDocs + "Combined_Pages_" + nowNowDateFile + ".pdf";

                    using (FileStream stream_ = new FileStream(combinedFilePath_, System.IO.FileMode.Create))
                    {
                        totalPages = 0;
                        Document doc = new Document(PageSize.A4);
                        PdfCopy pdf = new PdfCopy(doc, stream_);
                        doc.Open();
                        foreach (string fileToProcess in inputFilesList)
                        {
                            try
                            {
                                string pdfFile = Path.ChangeExtension(fileToProcess, ".pdf");
                                pdf.AddDocument(new PdfReader(pdfFile));
                                totalPages = totalPages + new PdfReader(pdfFile).NumberOfPages;
                            }
                            catch
                            { }
                        }

                        if (doc != null)
                        {
                            doc.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                combinedFilePath_ = "Could not process " + e.Message;
            }

            return combinedFilePath_;
        }
        /// <summary>
        /// Desktop working folders: split pages go into Split_DocManager and combined output into
        /// its Combined_Docs subfolder. splitDocuments empties both, and combineDocuments empties
        /// the subfolder.
        /// </summary>
        public static string combinedLocationForSplit = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Split_DocManager/";
        public static string combinedLocationCombined = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Split_DocManager/Combined_Docs/";
        private static string savedExcelOrPDFDocument = "";

        /// <summary>
        /// Writes each page of inputFile as a separate PDF in combinedLocationForSplit and returns
        /// their paths, page 1 first, so index n-1 holds page n. Before that, it deletes the files
        /// directly inside both working folders, keeping only a file whose path string equals
        /// inputFile exactly. On a read error, the pages written so far are returned.
        /// </summary>
        public static List<string> splitDocuments(string inputFile)
        {
            List<string> allFiles = new List<string>();
            string folder = combinedLocationForSplit;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            if (!Directory.Exists(combinedLocationCombined))
            {
                Directory.CreateDirectory(combinedLocationCombined);
            }

            string[] provFiles = Directory.GetFiles(folder);
            foreach (string prov_file in provFiles)
            {
                if (inputFile != prov_file)
                {
                    try
                    {
                        System.IO.File.Delete(prov_file);
                    }
                    catch { }
                }
            }

            string[] provFilesCombined = Directory.GetFiles(combinedLocationCombined);
            foreach (string prov_file in provFilesCombined)
            {
                if (inputFile != prov_file)
                {
                    try
                    {
                        System.IO.File.Delete(prov_file);
                    }
                    catch { }
                }
            }

            // An empty path or a missing file skips the split, so an empty list comes back after
            // the folders have already been emptied.
            if (inputFile.Length > 0 && true == System.IO.File.Exists(inputFile))
            {
                try
                {
                    // split for each page with numbers! so 1,2,3
                    var timeStamp_ = DateTime.Now.Ticks.ToString().Substring(10);
                    // The time stamp above is the digits of DateTime.Now.Ticks after the first
                    // ten; every page of one call shares it.
                    PdfReader reader = new PdfReader(inputFile);
                    int pageCount = 0;
                    for (int pageNumber = 1; pageNumber <= reader.NumberOfPages; pageNumber++)
                    {
                        // The extension, whatever its casing, is replaced by the time stamp, the
                        // page number and ".pdf", so every page gets its own path.
                        string outputPdfPath = folder + Path.GetFileNameWithoutExtension(inputFile) + timeStamp_ + "-Pg " + pageNumber.ToString() + ".pdf";
                        Document document = new Document();
                        // PdfSmartCopy writes one imported page into a new document, and closing
                        // that document finishes the page's file.
                        PdfSmartCopy copy = new PdfSmartCopy(document, new FileStream(outputPdfPath, FileMode.Create));
                        document.Open();
                        copy.AddPage(copy.GetImportedPage(reader, pageNumber));
                        document.Close();
                        allFiles.Add(outputPdfPath);
                        pageCount = pageCount + 1;
                    }
                }
                catch (Exception exer)
                { }
            }

            return allFiles;
        }

        /// <summary>
        /// Splits the source into pages, expands the range with PageRange and merges the chosen
        /// pages in the written order. For example, a five-page file with 3-1,5,9 expands to
        /// 3,2,1,5,9; page 9 is out of range and dropped, so pages 3, 2, 1 and 5 are merged.
        /// Repeated numbers repeat pages. The result is an empty string when no page is chosen.
        /// </summary>
        public static string combineDocuments(string sourceFileToSplitAndCombine, string pageRangeAndSortOrder)
        {
            string combinedFilePath = "";
            List<string> selectedPages = new List<string>();
            List<string> splitFilesList = splitDocuments(sourceFileToSplitAndCombine);

            string[] pageTokens = PageRange(pageRangeAndSortOrder).Split(',');
            foreach (var pageToken in pageTokens)
            {
                int pageToGet;
                bool success = int.TryParse(pageToken, out pageToGet);
                // Tokens that are not numbers, that are zero, or that point past the last page are
                // ignored.
                if (success && pageToGet > 0 && pageToGet <= splitFilesList.Count)
                {
                    selectedPages.Add(splitFilesList[pageToGet - 1]);
                }
            }

            if (selectedPages.Count > 0)
            {
                // The split pages are already PDFs, so the list overload only merges them, after
                // emptying Combined_Docs.
                combinedFilePath = combineDocuments(selectedPages);
            }

            return combinedFilePath;
        }
        
        /// <summary>
        /// Overlays page 1 of letterHeadToAdd onto every page of docToAddLetterHead, or only onto
        /// pageNumberToStamp when it is not 0, and writes the result to docSignedStamped. The
        /// letterhead is placed at the page origin, over the existing content. Errors while
        /// stamping are swallowed, and the output path is returned regardless.
        /// </summary>
        public static string AddCompanyStationary(string docToAddLetterHead, string letterHeadToAdd, string docSignedStamped, int pageNumberToStamp = 0) // 0  All pages
        {
            // Both readers are opened outside the try block, so a missing input throws to the
            // caller. Once they are open, the finally block closes both.
            PdfReader reader = new PdfReader(docToAddLetterHead);
            PdfReader letterHeadReader = new PdfReader(letterHeadToAdd); 

            try
            {
                // Disposing the stamper writes and closes the output file.
                using (PdfStamper pdfStamper = new PdfStamper(reader, new FileStream(docSignedStamped, System.IO.FileMode.Create)))
                {
                    var importPage = pdfStamper.GetImportedPage(letterHeadReader, 1);
                    var pageCount = reader.NumberOfPages;

                    if (pageNumberToStamp == 0)
                    {
                        for (int i = 1; i <= pageCount; i++)
                        {
                            PdfContentByte content = pdfStamper.GetOverContent(i);
                            content.AddTemplate(importPage, 0, 0);
                        }
                    }
                    else
                    {
                        // A page number outside 1 to the page count makes this call fail, and the
                        // error is swallowed.
                        PdfContentByte content = pdfStamper.GetOverContent(pageNumberToStamp);
                        content.AddTemplate(importPage, 0, 0);
                    }
                }
            }
            catch { }
            finally
            {
                letterHeadReader.Close();
                letterHeadReader.Dispose();
                reader.Close();
                reader.Dispose();
            }

            return docSignedStamped;
        }
        
        /// <summary>
        /// Image paths read by createSignatureDoc. Callers set them before calling it, and they
        /// stay set for later calls.
        /// </summary>
        public static string stampSignatureItself = "";
        public static string signatureItself = "";
        /// <summary>
        /// Writes a one-page Letter PDF for a signature to docPath. If the stamp image exists, only
        /// that image is drawn, tilted 5 degrees near the lower right. Otherwise the caption and
        /// date are drawn as a right-aligned two-row table, with the signature image just above it
        /// when that file exists.
        /// </summary>
        public static void createSignatureDoc(string docPath, string signatureDate, string bottomCaption = "Powered by TalneVik")
        {
            Document signatureDoc = new Document(PageSize.LETTER, 40, 40, 60, 35);
            PdfWriter writer = PdfWriter.GetInstance(signatureDoc, new FileStream(docPath, FileMode.Create));
            signatureDoc.Open();

            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read. The parsed date is then shown as MM/dd/yyyy.
            string signatureDateNow = DateTime.Parse(signatureDate).ToString("MM/dd/yyyy");
            PdfPTable captionAndDateTable = new PdfPTable(1);
            captionAndDateTable.TotalWidth = 460;
            captionAndDateTable.LockedWidth = true;
            
            PdfPCell textCell = new PdfPCell(new Phrase(bottomCaption, (new Font(Font.FontFamily.HELVETICA, 12, Font.ITALIC , BaseColor.BLACK))));
            // Alignment 2 is iText's right alignment, and the white border keeps the cell outline
            // from showing.
            textCell.HorizontalAlignment = 2;
            textCell.BorderColor = new BaseColor(255, 255, 255);
            captionAndDateTable.AddCell(textCell);
            
            textCell = new PdfPCell(new Phrase(signatureDateNow, (new Font(Font.FontFamily.HELVETICA, 12, Font.ITALIC , BaseColor.BLACK))));
            textCell.HorizontalAlignment = 2;
            textCell.BorderColor = new BaseColor(255, 255, 255);
            captionAndDateTable.AddCell(textCell);

            if (File.Exists(stampSignatureItself))
            {
                iTextSharp.text.Image image_itselfstamp = iTextSharp.text.Image.GetInstance(stampSignatureItself);
                image_itselfstamp.RotationDegrees = 5;
                image_itselfstamp.ScaleToFit(100f, 120f);
                image_itselfstamp.SetAbsolutePosition(370f, 72f);
                signatureDoc.Add(image_itselfstamp);
            }
            else if (File.Exists(signatureItself))
            {
                // WriteSelectedRows with end -1 draws all rows, with the table's top-left corner
                // at x 15, y 105, in points from the page's lower-left corner.
                captionAndDateTable.WriteSelectedRows(0, -1, 15, 105, writer.DirectContent);
                iTextSharp.text.Image image_itself = iTextSharp.text.Image.GetInstance(signatureItself);
                image_itself.ScaleToFit(300f, 20f);
                // y 112 places the signature, scaled into a 300 by 20 point box, just above the
                // table's top edge at 105.
                image_itself.SetAbsolutePosition(400f, 112f);
                signatureDoc.Add(image_itself);
            }
            else
            {
                captionAndDateTable.WriteSelectedRows(0, -1, 15, 105, writer.DirectContent);
            }

            signatureDoc.Close();
        }

        /// <summary>
        /// Returns every file under path, recursively, listing a folder's own files before those of
        /// its subfolders. A folder that cannot be read is skipped without stopping the rest of the
        /// walk.
        /// </summary>
        public static List<string> list_files(string path)
        {
            var filesInFolder = new List<string>();

            try
            {
                // Directory.GetFiles already returns entries prefixed with path, so for a rooted
                // path Path.Combine returns each entry unchanged.
                var files = Directory.GetFiles(path);
                foreach (var file in files)
                    filesInFolder.Add(Path.Combine(path, file));
            }
            catch { }

            // Files and subfolders are read in separate try blocks, so an error listing one does
            // not lose the other.
            try
            {
                foreach (var dir in Directory.GetDirectories(path))
                {
                    foreach (var file in list_files(Path.Combine(path, dir)))
                        filesInFolder.Add(file);
                }
            }
            catch { }

            return filesInFolder;
        }
        /// <summary>
        /// Derives a comparison key from a file name.
        /// </summary>
        public class doc_comparer
        {
            public string file_name { get; set; }
            public string file_name_load_key
            {
                get
                {
                    // The key is the file name, upper-cased with spaces and commas removed, from
                    // its first digit onward: Inv 12,345.pdf gives INV12345.PDF and then
                    // 12345.PDF. A name with no digit produces a failed match whose Index is 0, so
                    // the whole cleaned name is returned.
                    string _file_name = new FileInfo(file_name).Name.ToUpper().Replace(" ", "").Replace(",", "");
                    int index_1 = Regex.Match(_file_name, @"[0-9]{1}").Index;
                    index_1 = Regex.Match(_file_name, @"[0-9]{1}").Index;
                    return _file_name.Substring(index_1);
                }
            }
        }        
    }
}
