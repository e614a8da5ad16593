/*
 * Deletes the current carrier's loads (Helper.carrier.Item1) from the database and builds the file
 * paths of those loads' documents. delete_Load first reads tblTestDocs to map each document row to
 * a path and stores the list in a static field that filesToDelete exposes. Only then does it
 * delete the rows from tblTestDocs and seven other tables in one batched statement. The method
 * itself removes no files; callers read filesToDelete after it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.Sql;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.delete
{
    public class loadDelete
    {
        /// <summary>
        /// Replaced by every call that gets past the null check, and shared by all callers because
        /// it is static.
        /// </summary>
        private static List<string> _filesToDelete;
        public static List<string> filesToDelete {
            get { return _filesToDelete; }
        }

        public static string delete_Load(List<string> loadNumbers, List<string> invoiceNumber = null)
        {
            string deleteStatus = "";
            List<string> riskFiles = new List<string>();
            string deleteNumbersInString = "";
            string riskFilesLogLoc = Helper.doc_Destination + @"/1001/";
            string childDirectory = "";

            // invoiceNumber is read only in this test, so the early return happens only when both
            // lists are null; a successful run returns deleteStatus still empty.
            if (loadNumbers == null && invoiceNumber == null)
            {
                deleteStatus = "No Loads selected for deletion";
                return deleteStatus;
            }
            if (loadNumbers != null && loadNumbers.Count() > 0)
            {
                // Each number is escaped, then joined with ',' so that the surrounding quotes in
                // the queries turn {"A1","B2"} into IN('A1','B2').
                deleteNumbersInString = string.Join("','", loadNumbers.Select(MySqlHelper.EscapeString).ToArray());
            }


            // The document names are read here because the batch below deletes these same rows.
            var searchRisks = getData.get_dt(@"SELECT Doc_Name,Doc_Dept FROM tblTestDocs WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND Doc_MC = '" + Helper.carrier.Item1 + "'");

            foreach (DataRow dr in searchRisks.AsEnumerable()) {

                //Note: Logic for removing riskfiles
                string riskCompleteFilePath = "";
                // Each row's path is the destination folder plus that row's Doc_Dept, which
                // replaces the value set before the loop.
                riskFilesLogLoc = Helper.doc_Destination + @"/" + dr["Doc_Dept"] + @"/";

                //1001-My Doc Department is here
                childDirectory = Helper.carrier.Item1 + "-" + dr["Doc_Dept"] + "-";


                string File_Name_location_entry = dr["Doc_Name"].ToString();

                //note: To avoid problems while retrieving the risk docs, the file is only subtracted if the certain characters are hit
                if (File_Name_location_entry.Length >= childDirectory.Length && File_Name_location_entry.Substring(0, childDirectory.Length) == childDirectory)
                {


                   string RisksFileName = File_Name_location_entry.Substring(childDirectory.Length);
                    riskCompleteFilePath = riskFilesLogLoc + RisksFileName;
                }
                else {
                    riskCompleteFilePath = riskFilesLogLoc + File_Name_location_entry;
                }






                riskFiles.Add(riskCompleteFilePath);
            }

            _filesToDelete = riskFiles;

            string loadQry = @"DELETE FROM tblLoads1 WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND LoadThisCo = '" + Helper.carrier.Item1 + @"'";
            string DocsQry = @"DELETE FROM tblTestDocs WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND Doc_MC = '" + Helper.carrier.Item1 + @"'";
            string ExpenseQry = @"DELETE FROM tblExpenseForm WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND MC_Number = '" + Helper.carrier.Item1 + @"'";
            string notesQry = @"DELETE FROM tblNotes WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND MC_Number = '" + Helper.carrier.Item1 + @"'";

            string settlementQry = @"DELETE FROM tblDispatcherAndOwnerSettle WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND MC_Number = '" + Helper.carrier.Item1 + @"'";
            string IFTAQry = @"DELETE FROM tblIFTA WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND MC_Number = '" + Helper.carrier.Item1 + @"'";
            string rateConQry = @"DELETE FROM tblRateConData WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND LoadMC = '" + Helper.carrier.Item1 + @"'";
            string adjustmentQry = @"DELETE FROM tblIncomeAdjustments WHERE LoadNumber IN('" + deleteNumbersInString + @"') AND MC_Number = '" + Helper.carrier.Item1 + @"'";

            // All eight deletes are sent as one semicolon-separated string, each limited to the
            // same load numbers and to the current carrier.
            updateData.updateQRY(loadQry + ";" + DocsQry + ";" + ExpenseQry + ";" + notesQry + ";" + settlementQry + ";" + IFTAQry + ";" + rateConQry + ";" + adjustmentQry);
            return deleteStatus;
        }
    }
}
