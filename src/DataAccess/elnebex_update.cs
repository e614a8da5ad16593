/*
 * Checks an FTP /Setup folder for newer ELNEBEX release files, downloads them into a fixed local
 * updates folder and applies them with Squirrel; it can also publish setup files to that same
 * server. The server listing flows through get_updates, which picks the highest a.b.c version and
 * returns five file names. is_elnebex_up_to_date compares that result with the running version and
 * may trigger CheckForUpdates_Downloads. That method clears and refills the local folder, then
 * calls CheckForUpdates. Squirrel reads RELEASES and the .nupkg files from updates_folder, so the
 * download step must finish before CheckForUpdates runs.
 */
using ELNEBEX.BusinessLogic.Files;
using Squirrel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using static ELNEBEX.BusinessLogic.Files.Files;

namespace ELNEBEX.DataAccess
{
    public class elnebex_update
    {
        /// <summary>
        /// These three values are read once, when the type is first used; if a named connection
        /// string is missing from the config, the lookup yields null and type initialization fails.
        /// </summary>
        public static string connectPath = ConfigurationManager.ConnectionStrings["ftpServerForDocsNew"].ConnectionString;
        public static string connectUser = ConfigurationManager.ConnectionStrings["ftpServerUserNew"].ConnectionString;
        public static string connectPass = ConfigurationManager.ConnectionStrings["ftpServerPwordNew"].ConnectionString;
        /// <summary>
        /// is_elnebex_up_to_date overwrites this on every check.
        /// </summary>
        public static bool IsELNEBEX_Current = true;
        public static string version_new = "";
        /// <summary>
        /// This is both the download target and the release source that Squirrel's UpdateManager
        /// reads in CheckForUpdates.
        /// </summary>
        public static string updates_folder = @"C:/TalneVik/Carrier/Setup/Updates/Updates";
        /// <summary>
        /// CheckForUpdates_Downloads replaces this with the latest server listing.
        /// </summary>
        public static List<string> stFiles = new List<string>();

        public static void AddVersionNumber()
        {
            // Reads the file version resource of the executing assembly's file, not its assembly
            // version.
            version_new = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        public static List<string> ListFiles()
        {
            try
            {
                // Takes server and credentials from Helper settings rather than from a FileServer.
                var request = (System.Net.FtpWebRequest)WebRequest.Create(($"ftp://{Helper.setupFileServerNew}/" ?? ""));
                request.Method = WebRequestMethods.Ftp.ListDirectory; //NOTE: to list Files and directories both, use `WebRequestMethods.Ftp.ListDirectoryDetails`
                request.Credentials = new NetworkCredential(Helper.setupFileUserNew, Helper.setupFilePassNew); //<-- here save FTP username & password
                var response = (FtpWebResponse)request.GetResponse();
                StreamReader streamReader = new StreamReader(response.GetResponseStream());
                String names = streamReader.ReadToEnd();
                streamReader.Close();
                response.Close();
                // The listing has one name per CRLF line; empty entries are dropped, so a blank
                // reply gives an empty list.
                return names.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            catch (Exception ex)
            {
                // Unlike the FileServer overload, any FTP failure is rethrown to the caller.
                throw;
            }
        }

        public static List<string> ListFiles(FileServer fileServer)
        {
            try
            {
                var request = (System.Net.FtpWebRequest)WebRequest.Create(($"ftp://{fileServer.server_folder_to_use}/" ?? ""));
                request.Method = WebRequestMethods.Ftp.ListDirectory; //NOTE: to list Files and directories both, use `WebRequestMethods.Ftp.ListDirectoryDetails`
                request.Credentials = new NetworkCredential(fileServer.server_userName, fileServer.server_password); //<-- here save FTP username & password
                var response = (FtpWebResponse)request.GetResponse();
                StreamReader streamReader = new StreamReader(response.GetResponseStream());
                String names = streamReader.ReadToEnd();
                streamReader.Close();
                response.Close();
                return names.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            catch (Exception ex)
            {
                // An empty list makes get_updates return five empty strings, which callers treat
                // as "nothing to update".
                return new List<string>();
            }
        }

        public static (string, string, string, string, string) get_updates(List<string> files_in_ftp)
        {
            string delta_package_name = "";
            string full_package_name = "";
            string releases_name = "";
            string setup_exe = "";
            string setup_msi = "";
            (string, string, string, string, string) return_val = (delta_package_name, full_package_name, releases_name, setup_exe, setup_msi);

            // Joins all names and pulls out every digits.digits.digits run, parsing each into a
            // Version; the fallback of 0.0 only applies if a part is too large for an int, and it
            // sorts last.
            var versions_list = Regex.Matches(string.Join(",", files_in_ftp.ToArray()), @"[0-9]{1,}\.[0-9]{1,}\.[0-9]{1,}")
                    .Cast<Match>()
                    .Select(mt => new
                    {
                        version_value = mt.Value,
                        version_number = Version.TryParse(mt.Value, out var parsedVersion) ? parsedVersion : new Version()
                    }).ToList();
            // Sorting uses Version, not text, so 1.10.0 ranks above 1.2.3.
            var versionsNewestFirst = versions_list.OrderByDescending(a => a.version_number).Select(a => a).ToList();
            // With no version match, all five results stay empty strings; otherwise any file not
            // found below becomes null.
            if (versionsNewestFirst.Count > 0)
            {
                // The delta and full package names must start with "ELNEBEX" (case-sensitive) and
                // contain the newest version. For example, with ELNEBEX-1.10.0-delta.nupkg and
                // ELNEBEX-1.2.3-full.nupkg, the newest version is 1.10.0, so delta is found and
                // full is null.
                delta_package_name = files_in_ftp.Where(a => a.Contains(versionsNewestFirst[0].version_value)
                        && a.StartsWith("ELNEBEX") && a.ToLower().Contains("delta.nupkg")).FirstOrDefault();
                full_package_name = files_in_ftp.Where(a => a.Contains(versionsNewestFirst[0].version_value)
                        && a.StartsWith("ELNEBEX") && a.ToLower().Contains("full.nupkg")).FirstOrDefault();
                // RELEASES, setup.exe and setup.msi are matched by whole name, ignoring case, and
                // do not depend on the version.
                releases_name = files_in_ftp.Where(a => a.ToLower() == "releases").FirstOrDefault();
                setup_exe = files_in_ftp.Where(a => a.ToLower() == "setup.exe").FirstOrDefault();
                setup_msi = files_in_ftp.Where(a => a.ToLower() == "setup.msi").FirstOrDefault();
                return_val = (delta_package_name, full_package_name, releases_name, setup_exe, setup_msi);
            }

            return return_val;
        }

        public static async Task<string> is_elnebex_up_to_date()
        {
            var _current = false;
            string _updateStr = "";
            string currVersion = Helper.version_;
            var _server = new FileServer
            {
                server_name = connectPath,
                server_userName = connectUser,
                server_password = connectPass,
                server_sub_directories = @"/Setup"
            };

            // Refreshes Helper.version_ so the comparison below uses the running build's version.
            Helper.AddVersionNumber();
            currVersion = Helper.version_;

            // Uses the overload that swallows errors, so an unreachable server looks like "no full
            // package".
            var latestFiles = get_updates(ListFiles(_server));

            _current = string.IsNullOrWhiteSpace(latestFiles.Item2) || new FileInfo(latestFiles.Item2).Name.Contains(Helper.version_.Replace(".0", ""));
            IsELNEBEX_Current = _current;
            var updatesFolder = updates_folder + @"/";
            var dir = new DirectoryInfo(updatesFolder);
            if (!dir.Exists) dir.Create();
            var allDocs = Directory.GetFiles(updatesFolder, "*full.nupkg").ToList();
            var upgradeFile = allDocs.FirstOrDefault();
            // Item4 is the setup.exe name from the server; a previously downloaded copy is looked
            // for locally.
            var exeFile = Path.Combine(updatesFolder, latestFiles.Item4);
            // An update is also attempted when the app is current but no full package has been
            // downloaded locally yet.
            if (!_current || string.IsNullOrWhiteSpace(upgradeFile))
            {
                _updateStr = $"ELNEBEX is updating." + "\n" +
                        "This may take several minutes." + "\n" +
                        "Note that the system may restart once during this process" + "\n" +
                        "Please wait...";
                if (File.Exists(exeFile))
                {
                    // Fire-and-forget: the method does not wait for Helper.openItem, and any
                    // exception from it is discarded.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            Helper.openItem(exeFile);
                        }
                        catch
                        {

                        }
                    });
                }
                else
                {
                    // Downloads and applies the release first, then opens setup.exe only if the
                    // download produced it.
                    await elnebex_update.CheckForUpdates_Downloads();
                    if (File.Exists(exeFile))
                    {
                        try
                        {
                            Helper.openItem(exeFile);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            else _updateStr = $"ELNEBEX is up to date";
            // The final message depends on local state. If the app was not current and the full
            // package now exists locally, it reports an install. When the app was current but the
            // package was missing, it falls through to "No ELNEBEX update was found".
            if (_updateStr == $"ELNEBEX is up to date") _updateStr = $"ELNEBEX is up to date (Version " + currVersion + ")";
            else if (File.Exists(Path.Combine(updatesFolder, latestFiles.Item2)) && !_current)
                _updateStr = "A new and updated version of ELNEBEX is ready and has been installed.\n Please restart ELNEBEX";
            else _updateStr = "No ELNEBEX update was found.\nPlease check back later";

            return _updateStr;
        }

        public static async Task<string> upload_elnebex_updates(List<string> elnebex_setup_files)
        {
            ELNEBEX.BusinessLogic.Files.Files.FileServer _server = new FileServer
            {
                server_name = connectPath,
                server_userName = connectUser,
                server_password = connectPass,
                server_sub_directories = @"/Setup"
            };
            // Ensures /Setup exists on the server before any existence check or upload.
            ELNEBEX.BusinessLogic.Files.Files.createNewFolderFTP(null, _server, _server.server_sub_directories);
            await Task.Run(() =>
            {
                // Only the first file's name is checked; if it already exists, none of the files
                // are uploaded. An empty list throws here, and the exception surfaces through the
                // await.
                if (!ELNEBEX.BusinessLogic.Files.Files.CheckIfFileExistsOnServer_Light(new file_info { doc_Name = new FileInfo(elnebex_setup_files[0]).Name }, _server))
                {
                    foreach (var file in elnebex_setup_files)
                        ELNEBEX.BusinessLogic.Files.Files.uploadFile(new file_info { full_path_source = file }, _server);
                }
            });

            // Returned after the background work completes, whatever uploadFile reported.
            return "Uploaded!!!";
        }

        public static async Task CheckForUpdates_Downloads()
        {
            bool proceedWithUpdates = false;
            ELNEBEX.BusinessLogic.Files.Files.FileServer _server = new FileServer
            {
                server_name = connectPath,
                server_userName = connectUser,
                server_password = connectPass,
                server_sub_directories = @"/Setup"
            };

            await Task.Run(() =>
            {
                try
                {
                    stFiles = ListFiles(_server);
                    var latestFiles = get_updates(stFiles);

                    // Skips blank or null names (missing entries from get_updates) and reports
                    // false for them; otherwise it downloads to the given full local path.
                    Func<string, string, bool> downloadFile = (fileToDld, destinationFilePathFull) =>
                    {
                        bool thisDownloadFiles = false;
                        if (!string.IsNullOrWhiteSpace(fileToDld))
                        {
                            thisDownloadFiles = ELNEBEX.BusinessLogic.Files.Files.downloadFiles(new file_info { doc_Name = fileToDld, full_path_destination = destinationFilePathFull }, _server);
                        }
                        return thisDownloadFiles;
                    };

                    //latestFiles are tuple elements
                    var updatesFolder = updates_folder + @"/";
                    if (!Directory.Exists(updatesFolder))
                        Directory.CreateDirectory(updatesFolder);
                    var delFiles = Directory.GetFiles(updatesFolder, "*.nupkg").ToList();
                    // The local path is built as updatesFolder plus the name, the same prefix form
                    // the folder listing returns. Work happens only when the newest full package
                    // is not already present locally and the server actually has one.
                    if (!delFiles.Contains(updatesFolder + latestFiles.Item2) && !string.IsNullOrWhiteSpace(latestFiles.Item2))
                    {
                        //first delete all files in updates folder
                        try
                        {
                            // Old packages, RELEASES and Setup.* files are removed one by one so a
                            // locked file does not stop the rest; Squirrel then sees only the new
                            // release set.
                            foreach (var file in delFiles)
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch
                                {

                                }
                            }
                            var releases = Directory.GetFiles(updatesFolder, "*RELEASES*").ToList();
                            foreach (var file in releases)
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch
                                {

                                }
                            }
                            var setups = Directory.GetFiles(updatesFolder, "*Setup.*").ToList();
                            foreach (var file in setups)
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {

                        }
                        //Download the updates now
                        List<bool> ifCorrectDownloaded = new List<bool>();
                        // All five files are attempted in order: delta, full, RELEASES, setup.exe,
                        // setup.msi. Their results are collected but not consulted before
                        // proceeding.
                        ifCorrectDownloaded.Add(downloadFile(latestFiles.Item1, updatesFolder + latestFiles.Item1));
                        ifCorrectDownloaded.Add(downloadFile(latestFiles.Item2, updatesFolder + latestFiles.Item2));
                        ifCorrectDownloaded.Add(downloadFile(latestFiles.Item3, updatesFolder + latestFiles.Item3));
                        ifCorrectDownloaded.Add(downloadFile(latestFiles.Item4, updatesFolder + latestFiles.Item4));
                        ifCorrectDownloaded.Add(downloadFile(latestFiles.Item5, updatesFolder + latestFiles.Item5));
                        proceedWithUpdates = true;
                    }
                    else
                        proceedWithUpdates = false;
                    // Pauses two seconds inside the background task before it ends.
                    System.Threading.Thread.Sleep(2000);
                }
                catch
                {

                }
            });
            // Stays false if an exception occurred before the downloads, since every error in the
            // task is swallowed.
            if (proceedWithUpdates)
            {
                // Applies whatever was just placed in updates_folder.
                await CheckForUpdates();
            }
        }

        public static async Task CheckForUpdates()
        {
            if (!Directory.Exists(updates_folder))
                Directory.CreateDirectory(updates_folder);
            // Squirrel's UpdateManager uses the local folder path as its update source; UpdateApp
            // checks the RELEASES file there and installs any newer package. The using block
            // disposes the manager afterwards.
            using (var manager = new UpdateManager(updates_folder))
            {
                await manager.UpdateApp();
            }
        }
    }
}
