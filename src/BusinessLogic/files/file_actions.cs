/*
 * Builds a file-dialog filter string from a caption and two parallel comma-separated lists of
 * extensions and display names. The static helper fills a getFileFilter object and reads its
 * getFilter property, which yields one combined entry for every extension followed by one entry
 * per extension.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using ELNEBEX.BusinessLogic.messages;
using System.Security.AccessControl;

namespace ELNEBEX.BusinessLogic.files
{
    public class file_actions
    {
        public static string getFileFilterDone(string filterName, string fileExtensionOptions, string fileExtensionOptionsAKA)
        {
            getFileFilter src = new getFileFilter
            {
                filterName = filterName,
                fileExtensionOptions = fileExtensionOptions,
                fileExtensionOptionsAKA = fileExtensionOptionsAKA
            };

            return src.getFilter;
        }

        public class getFileFilter
        {
            public string filterName { get; set; }
            public string fileExtensionOptions { get; set; }
            public string fileExtensionOptionsAKA { get; set; }
            public string getFilter
            {
                get
                {
                    string inputForCaption = this.filterName + "|";
                    string inputForFileNameFilters = "";

                    // Entries are not trimmed, so a space after a comma stays in the pattern, and
                    // both strings must be non-null.
                    List<string> fileTypes = this.fileExtensionOptions.Split(',').ToList<string>();
                    List<string> fileTypesAKA = this.fileExtensionOptionsAKA.Split(',').ToList<string>();

                    // The names list is indexed by the extensions' positions, so fewer names than
                    // extensions throws an out-of-range exception.
                    for (int i = 0; i < fileTypes.Count; i++)
                    {
                        inputForCaption += "*." + fileTypes[i].ToLower() + ";" + "*." + fileTypes[i].ToLower() + ";";
                        inputForFileNameFilters += "|" + fileTypesAKA[i].ToUpper() + "|" + "*." + fileTypes[i].ToUpper() + ";" + "*." + fileTypes[i].ToLower();
                    }

                    // For "Images", "png,jpg" and "Png,Jpeg" this returns
                    // "Images|*.png;*.png;*.jpg;*.jpg;|PNG|*.PNG;*.png|JPEG|*.JPG;*.jpg".
                    return inputForCaption + inputForFileNameFilters;
                }
            }
        }
    }
}
