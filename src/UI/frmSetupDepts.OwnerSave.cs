/*
 * Saves an owner record entered on the form. doOwner() builds an Owners object and reports any
 * missing fields. If nothing is missing, the code updates the row or inserts a new one, normalizes
 * the dates and writes through Dapper to MySQL. It then refreshes shared data, calls doOwner with
 * an empty Owners and reloads the owner combo box.
 */
using System;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.Security.Cryptography;
using ELNEBEX.DataAccess;
using Syncfusion.Windows.Forms.Tools;

namespace ELNEBEX.UI {
	public partial class frmSetupDepts : Form {
		#region Clear_TextBoxes
		private void btnOwnerSaveData_Click(object sender, EventArgs e)
		{
			// Dapper binds each @name to the Owners property of the same name, so renamed
			// properties must be renamed here too.
			var sqlInsContactonly = "INSERT INTO tblOwners (OwnerID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,unik_Field_Added,MC_Number) VALUES(NULL,@sFirstName,@sLastName,@sAddress,@sCity,@sState,@sZip,@sPhone,@sPhone2,@sStaffNumber,@sEmailAddress,@sAddressSingleLine,@sStartDate,@sEndDate,@sStaffWorkEmail,@unik_Field_Added,@MC_Number)";
			var sqlUpdContactonly = "UPDATE tblOwners SET sFirstName = @sFirstName,sLastName = @sLastName,sAddress = @sAddress,sCity = @sCity,sState = @sState,sZip = @sZip,sPhone = @sPhone,sPhone2 = @sPhone2,sStaffNumber = @sStaffNumber,sEmailAddress = @sEmailAddress,sAddressSingleLine = @sAddressSingleLine,sStartDate = @sStartDate,sEndDate = @sEndDate,sStaffWorkEmail = @sStaffWorkEmail,unik_Field_Added = @unik_Field_Added,MC_Number = @MC_Number WHERE OwnerID = @OwnerID";

			Owners ownerRow = doOwner();
			// An empty isMissing means every required field is filled; otherwise its text lists
			// what to complete.
			if(ownerRow.isMissing == "")
			{
				// An OwnerID of 0 or more selects UPDATE, while -1 selects INSERT.
				var sqlStr = ownerRow.OwnerID > -1 ? sqlUpdContactonly : sqlInsContactonly;
				ownerRow.sStartDate = dateAsStringOrNull(ownerRow.sStartDate);
				ownerRow.sEndDate = dateAsStringOrNull(ownerRow.sEndDate);
				ownerRow.DateOfBirth = dateAsStringOrNull(ownerRow.DateOfBirth);
				ELNEBEX.DataAccess.DapperAccess.updateDataWithParamsMySQL<Owners>(sqlStr, ownerRow);
				// These refreshes run after the write so the combo box rebuilt below shows the
				// saved row.
				Helper.updateDateFields("Owners");
				Helper.get_owners();
				doOwner(new Owners());
				populateOwnerComboBoxList();
			} else
			{
				MessageBox.Show("Please make sure to complete all of the missing info\n\n" + ownerRow.isMissing,"MISSING REQUIRED DATA");
			}
		}

		#endregion
		#region DefaultCode
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
