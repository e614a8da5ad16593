/*
 * Writes a password-protected copy of a PDF entirely within the constructor and exposes the
 * outcome through outputFile. The copy opens only with the given password and grants only
 * screen-reader access.
 */
using iTextSharp.text.pdf;
using System;
using System.IO;

namespace ELNEBEX.BusinessLogic.Files
{
    public class addPasswordToPDF
    {
        private string _outputFile;
        /// <summary>
        /// Holds the written path on success but the exception message on failure, so callers can't
        /// tell the two apart by type.
        /// </summary>
        public string outputFile { get { return _outputFile; } }

        public addPasswordToPDF(string unprotectedFile, string protectedFile, string _password)
        {
            string unprotectedPdf = unprotectedFile;
            string protectedPdf = protectedFile;

            // Only an empty string triggers the derived name; any other value is used as given.
            if (protectedFile == "")
            {
                // Replaces only the file extension in the same folder, e.g. "a.pdf" gives
                // "a_enc.pdf".
                protectedPdf = Path.Combine(Path.GetDirectoryName(unprotectedPdf), Path.GetFileNameWithoutExtension(unprotectedPdf) + "_enc.pdf");
            }
            try
            {
                using (Stream input = new FileStream(unprotectedPdf, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // FileMode.Create overwrites an existing protected file.
                    using (Stream output = new FileStream(protectedPdf, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (PdfReader reader = new PdfReader(input))
                        {
                            // The true flag selects 128-bit encryption, and _password becomes the
                            // user password needed to open the file.
                            PdfEncryptor.Encrypt(reader, output, true, _password, "<OWNER_PASSWORD>", PdfWriter.ALLOW_SCREENREADERS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _outputFile = ex.Message;
                return;
            }

            _outputFile = protectedPdf;
        }
    }
}
