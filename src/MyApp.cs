/*
 * Declares shared string constants for document category codes, product packages, user levels and
 * file or load actions. It also declares two property-only interfaces, one for autocomplete search
 * parameters and one for records of documents taken from email. None of it holds logic, and each
 * value is compared or passed as plain text, so renaming a constant is safe while changing its
 * value changes what it equals.
 */
namespace ELNEBEX
{
	/// <summary>
	/// Document category codes run from "1001" to "1030" with no gaps or repeats, and each constant
	/// has its own value. New categories should take an unused code.
	/// </summary>
	public static class Dept
	{
		public const string LOAD_DOCUMENTS = "1001";
		public const string DRIVER_DOCUMENTS = "1002";
		public const string TRUCK_DOCUMENTS = "1003";
		public const string TRAILER_DOCUMENTS = "1004";
		public const string STAFF_DISPATCHER_DOCUMENTS = "1005";
		public const string DRIVER_PREVIEW_SETTLEMENT_DOCUMENTS = "1006";
		public const string DRIVER_FINAL_SETTLEMENT_DOCUMENTS = "1007";
		public const string OWNER_PREVIEW_SETTLEMENT_DOCUMENTS = "1008";
		public const string OWNER_FINAL_SETTLEMENT_DOCUMENTS = "1009";
		public const string TRUCK_PREVIEW_SETTLEMENT_DOCUMENTS = "1010";
		public const string TRUCK_FINAL_SETTLEMENT_DOCUMENTS = "1011";
		public const string TRAILER_PREVIEW_SETTLEMENT_DOCUMENTS = "1012";
		public const string TRAILER_FINAL_SETTLEMENT_DOCUMENTS = "1013";
		public const string STAFF_DISPATCHER_PREVIEW_SETTLEMENT_DOCUMENTS = "1014";
		public const string STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS = "1015";
		public const string OWNER_DOCUMENTS = "1016";
		public const string INSURANCE_DOCUMENTS = "1017";
		public const string COMPANY_DOCUMENTS = "1018";
		public const string EXPENSE_DOCUMENTS = "1019";
		public const string FACTORING_COMPANY_DOCUMENTS = "1020";
		public const string CHECKS_DOCUMENTS = "1021";
		public const string FACTORING_STATEMENT_DOCUMENTS = "1022";
		public const string BANK_STATEMENT_DOCUMENTS = "1023";
		public const string BANK_DOCUMENTS = "1024";
		public const string MAINTENANCE_DOCUMENTS = "1025";
		public const string FMCSA_AUDIT_DOCUMENTS = "1026";
		public const string BROKER_DOCUMENTS = "1027";
		/// <summary>
		/// This code is distinct from FMCSA_AUDIT_DOCUMENTS even though the names differ only by
		/// the suffix.
		/// </summary>
		public const string FMCSA_AUDIT_DOCUMENTS2 = "1028";
		public const string TEMPLATES = "1029";
		public const string OTHER_FUNCTIONS = "1030";
	}
	/// <summary>
	/// Search fields for autocomplete lookups. Every member is a settable string, so an implementer
	/// may leave any of them null or empty.
	/// </summary>
	public interface IAutoCompleteParamsClass
	{
		string Status { get; set; }

		string Number { get; set; }

		string Name { get; set; }

		string CellPhone { get; set; }

		string EmailAddress { get; set; }

		string Description { get; set; }

		string Plate_Number { get; set; }

		string VIN { get; set; }
	}
	/// <summary>
	/// Record of an attachment pulled from email, keeping both the attachment's own file name and
	/// the name it was saved under.
	/// </summary>
	public interface IDownloadedEmailDocuments
	{
		string DriverNumber { get; set; }

		string EmailAddress { get; set; }

		string AttachmentFileName { get; set; }

		string SavedFileName { get; set; }
		
		string FileSourceFrom { get; set; }
		
		/// <summary>
		/// This property is read-only, so implementers compute it rather than accept it from
		/// callers.
		/// </summary>
		string DriverNumberCalculated { get; }
	}

	
	/// <summary>
	/// Package names held as their own display text; Accounting and Safety share their text with
	/// the matching user levels.
	/// </summary>
	static public class ELNEBEX_Package
	{
		public const string Standard = "Standard";
		public const string Safety = "Safety";
		public const string Settlements = "Settlements";
		public const string Accounting = "Accounting";
		public const string Mobile = "Mobile";
		public const string Dispatcher = "Dispatcher";
		public const string Interactive = "Interactive";
	}
	/// <summary>
	/// User level names, also stored as plain text.
	/// </summary>
	static public class ELNEBEX_UserLevel
	{
		public const string Dispatch = "Dispatch";
		public const string Accounting = "Accounting";
		public const string Safety = "Safety";
		public const string Manager = "Manager";
		public const string Admin = "Admin";
	}
		/// <summary>
		/// Action labels whose values are the readable text shown for each action. The invoice,
		/// factor and cancel actions each come in a pair with a reversing label, while deleteLoad
		/// has none.
		/// </summary>
		static public class act_on
	{
		public const string downloadFile = "Download";
		public const string uploadFile = "Upload";
		public const string renameFile = "Rename";
		public const string deleteFile = "Delete";
		public const string existsFile = "Exists";
		public const string doNotInvoice = "Do Not Invoice";
		public const string doNotInvoiceReverse = "OK To Invoice";
		public const string doNotFactor = "Do Not Factor";
		public const string doNotFactorReverse = "OK To Factor";
		public const string cancelLoad = "Cancel This Load";
		public const string cancelLoadRestoreOrReverse = "Restore This Load";
		public const string deleteLoad = "Delete This Load";
	}
}
