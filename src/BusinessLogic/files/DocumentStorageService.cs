/*
 * Stores a document file on the carrier file server, preferring a background queue and falling
 * back to an immediate upload. QueueDocument fills in a document name when none is given, then
 * tries QueueLoadDocument. That method copies the file under a local department folder and
 * enqueues the copy in DocumentUploadQueue. When queuing fails, SaveLoadDocument uploads directly
 * and, if that fails, hands the file to the FTP saver. SaveLocalCopy is used by both routes.
 */
using ELNEBEX.BusinessLogic.Diagnostics;
using System;
using System.Globalization;
using System.IO;

namespace ELNEBEX.BusinessLogic.Files
{
    internal static class DocumentStorageService
    {
        /// <summary>
        /// Returns true once the file is either queued or stored directly. It returns false only
        /// when the source is missing or both routes fail. The || short-circuits, so a successful
        /// queue never triggers the direct upload.
        /// </summary>
        public static bool QueueDocument(string sourcePath, string documentName, string loadNumber, string otherIdNumber, string documentTitle, string department, string mcNumber, string localDocumentRoot)
        {
            if (string.IsNullOrWhiteSpace(sourcePath) || !File.Exists(sourcePath))
                return false;

            if (string.IsNullOrWhiteSpace(documentName))
            {
                string extension = Path.GetExtension(sourcePath).TrimStart('.');
                // Load documents other than invoices are named by load number; invoices, and
                // documents of every other department, use otherIdNumber. The title comparison
                // ignores case, so "Invoice" and "INVOICE" both count.
                string reference = department == Dept.LOAD_DOCUMENTS && !string.Equals(documentTitle, "invoice", StringComparison.OrdinalIgnoreCase) ? loadNumber : otherIdNumber;
                // Example: with Ticks 638000000000000000, reference "L1", title "BOL" and source
                // "scan.pdf", the name is "638000000000000000-L1-BOL.pdf".
                documentName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}.{3}", DateTime.Now.Ticks, reference, documentTitle, extension);
            }

            return QueueLoadDocument(sourcePath, documentName, loadNumber, otherIdNumber, department, mcNumber, localDocumentRoot) ||
                SaveLoadDocument(sourcePath, documentName, loadNumber, otherIdNumber, documentTitle, department, mcNumber, localDocumentRoot);
        }

        public static bool QueueLoadDocument(string sourcePath, string documentName, string loadNumber, string otherIdNumber, string department, string mcNumber, string localDocumentRoot)
        {
            if (string.IsNullOrWhiteSpace(sourcePath) || !File.Exists(sourcePath))
                return false;

            // The queue entry points at the local copy, so the caller's own file may change
            // afterwards. With no local root, though, SaveLocalCopy hands back the original path,
            // and the queue then depends on that file staying put.
            string localPath = SaveLocalCopy(sourcePath, documentName, department, localDocumentRoot);
            // A null from SaveLocalCopy means the copy failed; returning false here sends
            // QueueDocument on to the direct upload.
            if (string.IsNullOrWhiteSpace(localPath) || !File.Exists(localPath))
                return false;

            return DocumentUploadQueue.Enqueue(new DocumentUploadQueue.PendingUpload
            {
                SourcePath = localPath,
                DocumentName = documentName,
                Department = department,
                McNumber = mcNumber,
                LoadNumber = loadNumber,
                OtherIdNumber = otherIdNumber
            });
        }

        /// <summary>
        /// Uploads at once instead of queuing. Returns true after an upload, or after an FTP save
        /// that throws nothing. Returns false only when the source is missing or the FTP step
        /// throws.
        /// </summary>
        public static bool SaveLoadDocument(string sourcePath, string documentName, string loadNumber, string otherIdNumber, string documentTitle, string department, string mcNumber, string localDocumentRoot)
        {
            if (string.IsNullOrWhiteSpace(sourcePath) || !File.Exists(sourcePath))
                return false;

            bool uploaded = false;
            try
            {
                using (PipelineDiagnostics.Measure("Document.AzureUpload", documentName))
                {
                    uploaded = Files.uploadFile(new Files.file_info
                    {
                        full_path_source = sourcePath,
                        doc_Name = documentName,
                        doc_MC = mcNumber,
                        LoadNumber = loadNumber,
                        OtherIDNumber = otherIdNumber,
                        doc_Dept = department
                    }, Files.carrierFileServer);
                }
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Document.AzureUpload", ex, documentName);
            }

            // An exception from the upload leaves uploaded false, so it takes the FTP branch just
            // like a refused upload.
            if (uploaded)
            {
                // The result of the local copy is ignored here: a failed copy still reports
                // success, because the upload already went through.
                SaveLocalCopy(sourcePath, documentName, department, localDocumentRoot);
                return true;
            }

            try
            {
                using (PipelineDiagnostics.Measure("Document.FtpFallback", documentName))
                {
                    // The FTP save runs inside the constructor; the object itself is discarded,
                    // and only an exception counts as failure.
                    new ELNEBEX.BusinessLogic.files_ftp.ftp_Save_Doc(sourcePath, documentName, loadNumber, otherIdNumber, documentTitle, department, mcNumber, localDocumentRoot);
                }
                return true;
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Document.FtpFallback", ex, documentName);
                return false;
            }
        }

        private static string SaveLocalCopy(string sourcePath, string documentName, string department, string localDocumentRoot)
        {
            try
            {
                // Without a local root no copy is made, and the source path is returned as the
                // local path.
                if (string.IsNullOrWhiteSpace(localDocumentRoot))
                    return sourcePath;

                // A null department puts the file straight into the root folder.
                string deptDir = Path.Combine(localDocumentRoot, department ?? "");
                Directory.CreateDirectory(deptDir);
                string destPath = Path.Combine(deptDir, documentName);
                // Copying a file onto itself would throw, so the copy is skipped when both full
                // paths match ignoring case. An existing file of the same name is overwritten.
                if (!string.Equals(Path.GetFullPath(sourcePath), Path.GetFullPath(destPath), StringComparison.OrdinalIgnoreCase))
                    File.Copy(sourcePath, destPath, true);
                return destPath;
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Document.LocalCopy", ex, documentName);
                return null;
            }
        }
    }
}
