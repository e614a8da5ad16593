/*
 * Fetches missing load documents by FTP and merges each invoice's PDFs into one package file, then
 * copies that package into an FTP_Files folder. For each invoice, combineDocsForFactoring first
 * calls downloadLoadDocs. It then works out the output paths and merges the documents in a fixed
 * order by title. Errors are gathered for each invoice without stopping the run, and at the end
 * they are appended to the shared static InvoiceErrorMessages text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ELNEBEX.BusinessLogic.invoices
{
    /// <summary>
    /// This class contains a methods and classes for building and sending factor packages
    /// </summary>
    public partial class invoices
    {

        /// <summary>
        /// This method downloads the missing load docs from the ftp location to the doc location.
        /// </summary>
        /// <param name="inv"></param>
        /// <param name="ftpServer"></param>
        public static void downloadLoadDocs(invoices inv, loadDocServer ftpServer)
        {
            // Only the directory of the first non-blank build path is created here, so any other
            // build paths are expected to share that folder.
            var buildPaths = inv.Docs.Where(a => !string.IsNullOrWhiteSpace(a.doc_full_path_build)).Select(a => a.doc_full_path_build).ToList();
            if (buildPaths.Count > 0)
            {
                var fileSaveLocation = buildPaths[0];
                var fileInfo = new FileInfo(fileSaveLocation);
                if (!Directory.Exists(fileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                }
            }

            try
            {
                foreach (var doc in inv.Docs)
                {
                    if (!doc.file_exists)
                    {
                        string remoteFileUrl = string.Format("{0}{1}/{2}", "ftp://", ftpServer.server_folder_to_use, doc.Doc_MC + "-" + doc.Doc_Dept + "-" + doc.Doc_Name);

                        // A new client is created for each missing document and disposed once that
                        // download ends.
                        using (WebClient request = new WebClient())
                        {
                            request.Credentials = new NetworkCredential(ftpServer.server_userName, ftpServer.server_password);
                            try
                            {
                                // The file is saved to doc_full_path. A failure is caught here, so
                                // the remaining documents are still attempted.
                                request.DownloadFile(remoteFileUrl, doc.doc_full_path);
                            }
                            catch (Exception ex)
                            {
                                var x = ex.Message;
                            }
                        }
                    }
                }

            }
            catch
            {
            }
        }

        #region Factoring Methods

        /// <summary>
        /// This method combines the docs into the final package.
        /// </summary>
        /// <param name="processThese"></param>
        public static void combineDocsForFactoring(factor_direct_bill_inputs_and_results processThese)
        {
            //?1. Downloaded the load docs from the FTP server if the doc does not exist in the doc folder.
            //?2. Combines the docs to make the factoring or direct billing package.

            var invoiceList = processThese.invoices;
            // An empty invoice list returns at once, with no package built and no error message
            // added.
            switch (invoiceList.Count >= 1)
            {
                case false:
                    return;
            }

            var errorList = new List<string>();
            var error = "";
            var failCounter = 0;

            var destination = "";
            var combinedLoadDocumentPath = "";

            //make sure the 1st file path exists
            var checkPath = new FileInfo(processThese.desk_top_package_folder + "/FTP_Files/dirr.pdf");
            // dirr.pdf is never written; the FileInfo only serves to get the FTP_Files directory
            // under the package folder so that it can be created.
            if (!Directory.Exists(checkPath.DirectoryName))
            {
                Directory.CreateDirectory(checkPath.DirectoryName);
            }

            // This total is declared outside the invoice loop, so it adds up the pages of every
            // invoice in the run.
            var totalPageCount = 0;

            foreach (var inv in invoiceList)
            {
                // Downloads run before the merge so that documents fetched from the server can be
                // in this invoice's package.
                downloadLoadDocs(inv, new loadDocServer
                {
                    server_name = Helper.setupFileServerNew,
                    server_userName = Helper.setupFileUserNew,
                    server_password = Helper.setupFilePassNew
                });

                // Clearing the error text for each invoice keeps messages tied to the invoice that
                // caused them.
                error = "";
                failCounter = failCounter + 1;

                // With direct billing, both the package and its FTP copy are named after
                // packageName. For example, load "L100" in folder "C:/pk" gives C:/pk/L100.pdf and
                // C:/pk/FTP_Files/L100.pdf. With factoring, nickname "ABC" and invoice "5001" give
                // "C:/pk/ABC Invoice 5001.pdf" and C:/pk/FTP_Files/5001.pdf.
                string packageName = DirectBillOptions.NamePackageWithLoadNumber ? inv.LoadNumber : inv.LoadInvoiceNumber;
                destination = processThese.desk_top_package_folder + "/FTP_Files/" + (processThese.isDirectBilling ? packageName : inv.LoadInvoiceNumber) + ".pdf";
                combinedLoadDocumentPath = processThese.isDirectBilling ? processThese.desk_top_package_folder + "/" + packageName + ".pdf" : processThese.desk_top_package_folder + "/" + processThese.carrier.InvoiceNickName + " Invoice " + inv.LoadInvoiceNumber + ".pdf";

                //set the path
                inv.combinedLoadDocumentPath = combinedLoadDocumentPath;
                // Both paths are stored on the invoice before any writing starts, so they are set
                // even when the merge later fails.
                inv.combinedFTPDocumentPath = destination;

                try
                {
                    // FileMode.Create overwrites a package left by an earlier run for the same
                    // name.
                    using (FileStream stream = new FileStream(combinedLoadDocumentPath, FileMode.Create))
                    {
                        try
                        {
                            using (var doc = new Document(PageSize.A4))
                            {
                                try
                                {
                                    using (var pdfCopyProvider = new PdfCopy(doc, stream))
                                    {
                                        try
                                        {
                                            // The document must be opened before PdfCopy can
                                            // append pages to it.
                                            doc.Open();

                                            //!* BOL invoices - START
                                            var docsList = new List<string>
                                            {
                                                (from a in inv.Docs where a.file_exists && a.Doc_Title == "Invoice" orderby a.Doc_ID descending  select a.doc_full_path).FirstOrDefault()
                                            };
                                            // Package order is the Invoice with the highest
                                            // Doc_ID, then Confirmation, TONU, BOL, Lumper and
                                            // finally any title containing "Other". When no
                                            // Invoice exists, FirstOrDefault puts a null in the
                                            // list, and the File.Exists check below skips it.
                                            docsList.AddRange((from a in inv.Docs where a.file_exists && a.Doc_Title == "Confirmation" select a.doc_full_path).ToArray());
                                            docsList.AddRange((from a in inv.Docs where a.file_exists && a.Doc_Title == "TONU" select a.doc_full_path).ToArray());
                                            docsList.AddRange((from a in inv.Docs where a.file_exists && a.Doc_Title == "BOL" select a.doc_full_path).ToArray());
                                            docsList.AddRange((from a in inv.Docs where a.file_exists && a.Doc_Title == "Lumper" select a.doc_full_path).ToArray());
                                            docsList.AddRange((from a in inv.Docs where a.file_exists && a.Doc_Title.Contains("Other") select a.doc_full_path).ToArray());
                                            //!* BOL Invoices - END

                                            foreach (var s in docsList)
                                            {
                                                try
                                                {
                                                    // This check also skips documents that are flagged
                                                    // as present but whose file is gone from disk.
                                                    if (File.Exists(s))
                                                    {
                                                        var reader = new PdfReader(s);
                                                        PdfReader.unethicalreading = true;
                                                        // AddDocument appends every page of the source PDF
                                                        // in its own order.
                                                        pdfCopyProvider.AddDocument(reader);
                                                        //Add the pages of the doc to the combined doc page count per load.
                                                        totalPageCount += reader.NumberOfPages;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failing source file is recorded with its path,
                                                    // and merging goes on with the next file, so the
                                                    // package may lack that document.
                                                    error = error + "  " + s + ": " + ex.Message + "\n";
                                                }
                                            }
                                            if (doc != null)
                                            {
                                                // Closing the document completes the merged PDF
                                                // before the copy is made.
                                                doc.Close();
                                            }
                                            try
                                            {
                                                // File.Copy with overwrite replaces any earlier
                                                // upload copy with the rebuilt package.
                                                System.IO.File.Copy(combinedLoadDocumentPath, destination, true);
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed copy leaves the desktop package in place
                                                // but records the error for this invoice.
                                                error = error + "  " + ex.Message + "\n";
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            error = error + "  " + e.Message + "\n";
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    error = error + "  " + e.Message + "\n";
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            error = error + "  " + e.Message + "\n";
                        }
                    }
                }
                catch (Exception e)
                {
                    error = error + "  " + e.Message + "\n";
                }
                // Only invoices that gathered errors are listed, each headed by its load and
                // invoice numbers with its messages indented.
                if (!string.IsNullOrWhiteSpace(error))
                {
                    errorList.Add("LoadNumber: " + inv.LoadNumber + "   InvoiceNumber: " + inv.LoadInvoiceNumber + "\n" + "  " + error);
                }

            }
            // Packaging errors go to InvoiceErrorMessages, which the caller shows after the run.
            if (errorList.Count > 0)
            {
                // The new entries are appended under a "Package errors" heading rather than
                // replacing the existing text.
                InvoiceErrorMessages = InvoiceErrorMessages + "\nPackage errors\n\n" + string.Join("\n", errorList);
            }
        }


        #endregion

    }

}
