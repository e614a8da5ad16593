/*
 * Assigns, removes or transfers a fuel card among one carrier's drivers by sending MySQL
 * statements through DataAccess, with every query limited to MC_Number = Helper.carrier.Item1. The
 * constructor does all the work. It first copies expense rows from tblExpensesMain into
 * tblExpenseForm and collects the card's expense rows. It then sets or clears the driver on those
 * rows, opens or closes the card's row in tblFuelCardsAssigned, and writes or clears the card
 * columns on tblDrivers. A separate static method fills missing driver numbers in tblExpensesMain
 * from tblExpenseForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Fuel
{
  public class assignOrRemoveCard
  {
        
        /// <summary>
        /// Sets Driver_Number on this carrier's tblExpensesMain rows that have none, using the
        /// DriverID of the tblExpenseForm row whose dOther9 equals the row's expKey; a row with no
        /// such match is written NULL again.
        /// </summary>
        public static void updateDriverCardNumbers()
        {
            DataAccess.updateData.updateQRY("UPDATE tblExpensesMain SET Driver_Number = (SELECT DriverID FROM tblExpenseForm WHERE tblExpenseForm.MC_Number = '" + Helper.carrier.Item1 + "' AND tblExpenseForm.dOther9 = tblExpensesMain.expKey AND NOT(tblExpenseForm.dOther9) IS NULL) WHERE tblExpensesMain.MC_Number = '" + Helper.carrier.Item1 + "' AND NOT(tblExpensesMain.expKey) IS NULL AND Driver_Number IS NULL");
        }

        /// <summary>
        /// Escapes a value with MySqlHelper.EscapeString so it can sit inside a single-quoted SQL
        /// literal; null comes back as null.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// addRemoveTransfer is "add", "remove" or "transfer", compared without case, and empty
        /// counts as "add". Any other value only runs the sync step. driverNumToReceiveCardTransfer is read
        /// only by transfer.
        /// </summary>
        public assignOrRemoveCard(string addRemoveTransfer, string driverNum, string cardNum, string cardBy, bool showMessage = true,string driverNumToReceiveCardTransfer="")
        {
            // Copies this carrier's tblExpensesMain rows into tblExpenseForm when their expKey is
            // not yet among the dOther9 values there; INSERT IGNORE skips rows that collide on a
            // unique key. UniqueID lands in dOther9 and Card_Number in TruckNumber, which is how
            // the later queries find a card's copies.
            string syncQry = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID, dExpenseDate, dSelectExpenseType, dExpenseFor, dExpenseAmount, dExpenseAmountRefundable, dExpenseLocation, dOther9, TruckNumber,MC_Number,tblExpenseForm.expKey,submittedDateTime,submittedBy,ChartOfAccNumber) SELECT NULL,Driver_Number,Date,OtherExp1,Vendor_Name,OtherExp3,'0',OtherExp2,UniqueID,Card_Number,MC_Number,expKey,submittedDateTime,submittedBy,ChartOfAcc FROM tblExpensesMain WHERE tblExpensesMain.MC_Number = '" + Helper.carrier.Item1 + "' AND NOT(tblExpensesMain.expKey) IN(SELECT dOther9 FROM tblExpenseForm WHERE tblExpenseForm.MC_Number = '" + Helper.carrier.Item1 + "' AND (dOther9 IS NOT NULL OR LENGTH(dOther9) > 4) AND (TruckNumber IS NOT NULL OR LENGTH(TruckNumber) > 1)) AND Date > '2020-12-31'";
            // A failed sync is swallowed, so the card action still runs on whatever tblExpenseForm
            // already holds.
            try
            {
                DataAccess.updateData.updateQRY(syncQry);
            }
            catch { }
            if(addRemoveTransfer == ""){
                addRemoveTransfer = "add";
            }

            // Builds the card key from the card number, the carrier value and the upper-cased
            // issuer, e.g. "1234", "X", "abc" gives "1234XABC". This is matched case-insensitively
            // against Card_Key in tblFuelCardsAssigned. A null cardBy throws here.
            string cardKey = string.Join ( "", new List <string>() {cardNum,Helper.carrier.Item1,cardBy.ToUpper()  });
            string sqlDriverNum = sqlText(driverNum);
            string sqlCardNum = sqlText(cardNum);
            string sqlCardBy = sqlText(cardBy);
            string sqlCardKey = sqlText(cardKey);
            string sqlReceiverNum = sqlText(driverNumToReceiveCardTransfer);
            // Finds the card's expense rows: issuer equal ignoring case, and Card_Number ending in
            // cardNum because of the leading % wildcard. Rows whose tblExpenseForm copy has a
            // SettleDocNameString longer than 6 characters and a TruckNumber ending in cardNum are
            // left out, so those rows keep their driver.
            var expensesTran = DataAccess.getData.get_dt("SELECT UniqueID,CONCAT(Card_Number,MC_Number,Card_By) AS Card_Key FROM tblExpensesMain WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND LOWER(Card_By) = '" + sqlCardBy.ToLower() + "' AND Card_Number LIKE '%" + sqlCardNum + "' AND NOT(UniqueID) IN(SELECT dOther9 FROM tblExpenseForm WHERE LENGTH(SettleDocNameString) > 6 AND MC_Number = '" + Helper.carrier.Item1 + "' AND TruckNumber LIKE '%" + sqlCardNum + "')");
            DataTable driverInfo = DataAccess.getData.get_dt("SELECT * FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND DriverNumber = '" + sqlDriverNum + "'");
            // Defaults to the first slot (FuelCard/FuelCard_By). Only the add branch reads this
            // pair; remove and transfer clear slots by matching the card value instead.
            string driver_cardNum = "FuelCard";
            string driver_cardBy = "FuelCard_By";
            // Picks the slot from the driver's stored FuelCard. For add, a non-blank FuelCard
            // sends the card to FuelCard_2, e.g. stored "5678", adding "1234" gives FuelCard_2. A
            // blank stored card and cardNum always contain each other, because any string contains
            // "", so that case keeps the first slot.
            if (driverInfo.Rows.Count > 0){
                string driverCard1 = driverInfo.Rows[0]["FuelCard"].ToString(); 
                if (!(string.IsNullOrWhiteSpace(driverCard1)) && (addRemoveTransfer.ToLower() == "add")){
                    driver_cardNum = "FuelCard_2";
                    driver_cardBy = "FuelCard_2_By";
                }
                else if (driverCard1.Contains(cardNum) || cardNum.Contains(driverCard1))
                {
                    if(addRemoveTransfer.ToLower() == "remove")
                    {
                        driver_cardNum = "FuelCard";
                        driver_cardBy = "FuelCard_By";
                    }
                }
                else
                {
                    if (addRemoveTransfer.ToLower() == "remove")
                    {
                        driver_cardNum = "FuelCard_2";
                        driver_cardBy = "FuelCard_2_By";
                    }
                }
            }

            // Lower-cases each UniqueID and doubles its single quotes so the IDs can be joined
            // into a quoted IN list compared with LOWER(dOther9) and LOWER(UniqueID).
            List<string> expensesTransIds = expensesTran.AsEnumerable().Select(dr => dr["UniqueID"].ToString().Replace("'", "''").ToLower()).ToList<string>();

            // With no matching expense rows, this placeholder keeps IN('...') non-empty so the
            // update statements stay valid SQL.
            string expUniqueIds = "akulalutho";
            if (expensesTransIds.Count > 0){
                // For example, IDs a1 and b2 join to a1','b2, which the surrounding quotes turn
                // into IN('a1','b2').
                expUniqueIds = string.Join("','",expensesTransIds);
            }
            

            if (addRemoveTransfer.ToLower() == "add"){
                // Looks for an open assignment of the same key, where DateRemoved is NULL. LIKE
                // with no wildcard acts as case-insensitive equality, apart from any % or _ inside
                // the key.
                DataTable cardDriver = DataAccess.getData.get_dt("SELECT DriverNumber FROM tblFuelCardsAssigned WHERE LOWER(Card_Key) LIKE '" + sqlCardKey.ToLower() + "' AND MC_Number = '" + Helper.carrier.Item1 + "' AND DateRemoved IS NULL");
                // Add changes data only when no open assignment exists: it inserts the assignment
                // row, points the card's expense rows at driverNum and writes the card into the
                // chosen driver slot.
                if (cardDriver.Rows.Count < 1)
                {
                    string driverIdUpdateQry = "UPDATE tblExpenseForm SET DriverID = '" + sqlDriverNum + "' WHERE LOWER(dOther9) IN('"+ expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";

                    string driverIdUpdateQry2 = "UPDATE tblExpensesMain SET Driver_Number = '" + sqlDriverNum + "' WHERE LOWER(UniqueID) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";
                    string cardAssignQry = "INSERT IGNORE INTO tblFuelCardsAssigned (FuelCardsAssignedID,Card_Number,Card_By,DriverNumber,MC_Number,DateAdded,DateRemoved,Assigned_By,submittedDateTime,Card_Key,removedDateTime,Removed_By) VALUES(NULL,@Card_Number,@Card_By,@DriverNumber,@MC_Number,@DateAdded,@DateRemoved,@Assigned_By,@submittedDateTime,@Card_Key,@removedDateTime,@Removed_By)";

                    string cardAssignColumns = "@Card_Number,@Card_By,@DriverNumber,@MC_Number,@DateAdded,@DateRemoved,@Assigned_By,@submittedDateTime,@Card_Key,@removedDateTime,@Removed_By";
                    // The values are positional and must follow the order of the names in
                    // cardAssignColumns. DateRemoved, removedDateTime and Removed_By start null,
                    // which is what marks the assignment as open.
                    List<object> cardAssignValues = new List<object>() {
                        cardNum,
                        cardBy,
                        driverNum,
                        Helper.carrier.Item1,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        null,
                        time_settings.time.getUserName(),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        cardKey,
                        null,
                        null
                    };

                    string driverQry = "UPDATE tblDrivers SET " + driver_cardNum + " = '" + sqlCardNum + "'," + driver_cardBy + " = '" + sqlCardBy.ToUpper() + "' WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND DriverNumber = '" + sqlDriverNum + "'";
                    // The parameterized insert is its own call, made before the three batched
                    // updates.
                    DataAccess.updateData.update_with_Parameters(cardAssignQry, cardAssignColumns.Split(',').ToList(),cardAssignValues);
                    DataAccess.updateData.updateQRY(driverIdUpdateQry + ";" + driverIdUpdateQry2 + ";" + driverQry);
                    return;
                }

                // An open assignment blocks the add even when it belongs to driverNum itself;
                // nothing is written, and the message is shown only when showMessage is true.
                string existingDriverNum = cardDriver.Rows[0]["DriverNumber"].ToString();
                string msg = "Card# " + cardNum + " (" + cardBy + ") is currently assigned to Driver# " + existingDriverNum + "\n\nTo assign to Driver# " + driverNum + ", you would need to first remove the card from Driver# " + existingDriverNum;
                if (showMessage)
                {
                    messages.showAlert.msg_Info(msg, "CARD (" + cardNum + ") IS ALREADY ASSIGNED");
                }
            }
            else if (addRemoveTransfer.ToLower() == "remove") {
                // Remove ignores driverNum in its updates. It clears the driver on the card's
                // expense rows, closes every open assignment of the key and clears whichever slot
                // of any of this carrier's drivers holds this card number and issuer.
                string driverIdUpdateQry = "UPDATE tblExpenseForm SET DriverID = NULL WHERE LOWER(dOther9) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";

                string driverIdUpdateQry2 = "UPDATE tblExpensesMain SET Driver_Number = NULL WHERE LOWER(UniqueID) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";
                string cardAssignQry = "UPDATE tblFuelCardsAssigned SET DateRemoved = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', removedDateTime = CURRENT_TIMESTAMP, Removed_By = '" + sqlText(time_settings.time.getUserName()) + "' WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND LOWER(Card_Key) = '" + sqlCardKey.ToLower() + "' AND DateRemoved IS NULL";

                //delete fuel card num && by from driver
                string driverQry = "UPDATE tblDrivers SET FuelCard = NULL,FuelCard_By = NULL WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND FuelCard = '"+sqlCardNum+"' AND LOWER(FuelCard_By) = '"+ sqlCardBy.ToLower()+"';UPDATE tblDrivers SET FuelCard_2 = NULL,FuelCard_2_By = NULL WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND FuelCard_2 = '" + sqlCardNum + "' AND LOWER(FuelCard_2_By) = '" + sqlCardBy.ToLower() + "'";

                // All four statements go in one semicolon-joined string.
                DataAccess.updateData.updateQRY(driverIdUpdateQry + ";" + driverIdUpdateQry2 + ";" + cardAssignQry + ";" + driverQry);
                return;
            }
            else if (addRemoveTransfer.ToLower() == "transfer")
            {
                // Transfer first repeats the remove steps, except that the first-slot clear
                // matches FuelCard_By exactly instead of lower-casing it.
                string driverIdUpdateQry = "UPDATE tblExpenseForm SET DriverID = NULL WHERE LOWER(dOther9) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";

                string driverIdUpdateQry2 = "UPDATE tblExpensesMain SET Driver_Number = NULL WHERE LOWER(UniqueID) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";
                string cardAssignQry = "UPDATE tblFuelCardsAssigned SET DateRemoved = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', removedDateTime = CURRENT_TIMESTAMP, Removed_By = '" + sqlText(time_settings.time.getUserName()) + "' WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND LOWER(Card_Key) = '" + sqlCardKey.ToLower() + "' AND DateRemoved IS NULL";
                
                //delete fuel card num && by from driver
                string driverQry = "UPDATE tblDrivers SET FuelCard = NULL,FuelCard_By = NULL WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND FuelCard = '" + sqlCardNum + "' AND FuelCard_By = '" + sqlCardBy + "';UPDATE tblDrivers SET FuelCard_2 = NULL,FuelCard_2_By = NULL WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND FuelCard_2 = '" + sqlCardNum + "' AND LOWER(FuelCard_2_By) = '" + sqlCardBy.ToLower() + "'";

                DataAccess.updateData.updateQRY(driverIdUpdateQry + ";" + driverIdUpdateQry2 + ";" + cardAssignQry + ";" + driverQry);

                //now assigned them to new driver
                DataTable cardDriver = DataAccess.getData.get_dt("SELECT DriverNumber FROM tblFuelCardsAssigned WHERE LOWER(Card_Key) LIKE '%" + sqlCardKey.ToLower() + "' AND MC_Number = '" + Helper.carrier.Item1 + "' AND DateRemoved IS NULL");

                // The block runs whenever a receiver number is given, even if an open row is still
                // found. Only an empty receiver combined with a remaining open row falls through
                // to the message.
                if (cardDriver.Rows.Count < 1 || driverNumToReceiveCardTransfer != ""){
                    //assign card to driver
                    DataTable driverInfo2 = DataAccess.getData.get_dt("SELECT * FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND DriverNumber = '" + sqlReceiverNum + "'");
                    string driver_cardNum2 = "FuelCard";
                    string driver_cardBy2 = "FuelCard_By";
                    // The receiver gets FuelCard_2 when its FuelCard is already non-blank;
                    // otherwise it gets the first slot.
                    if (driverInfo2.Rows.Count > 0){
                        string driverCard1 = driverInfo2.Rows[0]["FuelCard"].ToString();
                        if (!(string.IsNullOrWhiteSpace(driverCard1))){
                            driver_cardNum2 = "FuelCard_2";
                            driver_cardBy2 = "FuelCard_2_By";
                        }
                    }
                    // Reuses expUniqueIds collected before the removal, so the same expense rows
                    // move to the receiver.
                    driverIdUpdateQry = "UPDATE tblExpenseForm SET DriverID = '" + sqlReceiverNum + "' WHERE LOWER(dOther9) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";
                    driverIdUpdateQry2 = "UPDATE tblExpensesMain SET Driver_Number = '" + sqlReceiverNum + "' WHERE LOWER(UniqueID) IN('" + expUniqueIds + "') AND MC_Number = '" + Helper.carrier.Item1 + "'";
                    cardAssignQry = "INSERT IGNORE INTO tblFuelCardsAssigned (FuelCardsAssignedID,Card_Number,Card_By,DriverNumber,MC_Number,DateAdded,DateRemoved,Assigned_By,submittedDateTime,Card_Key,removedDateTime,Removed_By) VALUES(NULL,@Card_Number,@Card_By,@DriverNumber,@MC_Number,@DateAdded,@DateRemoved,@Assigned_By,@submittedDateTime,@Card_Key,@removedDateTime,@Removed_By)";

                    string cardAssignColumns = "@Card_Number,@Card_By,@DriverNumber,@MC_Number,@DateAdded,@DateRemoved,@Assigned_By,@submittedDateTime,@Card_Key,@removedDateTime,@Removed_By";
                    // Same positional order as cardAssignColumns, with the receiver as
                    // DriverNumber.
                    List<object> cardAssignValues = new List<object>() {
                        cardNum,
                        cardBy,
                        driverNumToReceiveCardTransfer,
                        Helper.carrier.Item1,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        null,
                        time_settings.time.getUserName(),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        cardKey,
                        null,
                        null
                    };

                    driverQry = "UPDATE tblDrivers SET " + driver_cardNum2 + " = '" + sqlCardNum + "'," + driver_cardBy2 + " = '" + sqlCardBy.ToUpper() + "' WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND DriverNumber = '" + sqlReceiverNum + "'";
                    DataAccess.updateData.update_with_Parameters(cardAssignQry, cardAssignColumns.Split(',').ToList(), cardAssignValues);

                    DataAccess.updateData.updateQRY(driverIdUpdateQry + ";" + driverIdUpdateQry2 + ";" + driverQry);
                    return;
                }

                // Reached only when the receiver is empty and an open assignment remains, so the
                // message names an empty target driver.
                string existingDriverNum = cardDriver.Rows[0]["DriverNumber"].ToString();
                string msg = "Card# " + cardNum + " (" + cardBy + ") is currently assigned to Driver# " + existingDriverNum + "\n\nTo assign to Driver# " + driverNumToReceiveCardTransfer + ", you would need to first remove the card from Driver# " + existingDriverNum;
                if (showMessage)
                {
                    messages.showAlert.msg_Info(msg, "CARD (" + cardNum + ") IS ALREADY ASSIGNED");
                }
            }
        }

    }
}
