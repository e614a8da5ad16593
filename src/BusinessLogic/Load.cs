/*
 * Holds one freight load as a flat record covering the broker, charges, drivers and equipment,
 * invoicing, factoring and settlement, and up to twelve numbered stops. Each stop has its own
 * address, date, time, coordinates and time zone fields, and almost every value is kept as a
 * string. A nested Stop type describes a single stop and reports which of its fields are blank,
 * using the shared static formatter to turn property names into readable labels. Both types expose
 * a string indexer that reads and writes properties by name through reflection. With it, callers
 * can walk numbered fields such as Stop1 to Stop12 by building each name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic
{
	public class Load
	{
		/// <summary>
		/// Turns an identifier into capitalised words separated by spaces. It puts a space before
		/// each uppercase letter, turns underscores into spaces and collapses doubled spaces once,
		/// then lowercases each word and capitalises its first letter. For example "Stop_Number"
		/// becomes " Stop_ Number", then " Stop  Number", then " Stop Number", and finally "Stop
		/// Number". "LatLon" gives "Lat Lon" and "StopsID" gives "Stops I D".
		/// </summary>
		public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace =
			(wordToFormat) =>
			{
				// Null, empty or whitespace-only input skips all processing and returns this empty
				// string.
				string formattedString = "";

				if(!string.IsNullOrWhiteSpace(wordToFormat))
				{
					char[] characters = wordToFormat.Trim().ToCharArray();

					foreach(char c in characters)
					{
						if(char.IsUpper(c))
						{
							formattedString += " " + c.ToString();
						}
						else
						{
							formattedString += c.ToString();
						}
					}

					formattedString = formattedString.Replace("_", " ");
					// A single Replace pass: an underscore followed by a capital leaves two
					// spaces, as "_N" becomes "  N", and this pass collapses them to one.
					formattedString = formattedString.Replace("  ", " ");
					string uppered = null;

					if(formattedString.Length > 0)
					{
						// Trim drops the space added before the first capital, and lowercasing
						// before the split means acronyms lose their case, so "MC_Number" yields
						// "M C Number".
						var splitted = formattedString.Trim().ToLower().Split(' ');
						uppered = "";

						foreach(var split in splitted)
						{
							// Capitalises the first letter of each word and lowercases the rest,
							// appending a trailing space that the Trim below removes.
							uppered += (split.Substring(0, 1).ToUpper() + split.Substring(1) + " ");
						}

						formattedString = uppered.Trim();
					}
					else
					{
						formattedString = null;
					}
				}

				return formattedString;
			};
		/// <summary>
		/// Amounts, dates, mileage and flags are all held as strings; only the three DateTime
		/// properties further down carry typed values.
		/// </summary>
		public string LoadID { get; set; }
		public string LoadBroker { get; set; }
		public string LoadNumber { get; set; }
		public string LoadAmount { get; set; }
		public string LoadLumper { get; set; }
		public string LoadDetention { get; set; }
		public string LoadLabor { get; set; }
		public string LoadGateFee { get; set; }
		public string LoadTONU { get; set; }
		public string LoadOther1 { get; set; }
		public string LoadOtherTitle1 { get; set; }
		public string LoadOther2 { get; set; }
		public string LoadOtherTitle2 { get; set; }
		public string LoadOther3 { get; set; }
		public string LoadOtherTitle3 { get; set; }
		public string LoadDate { get; set; }
		public string LoadTime { get; set; }
		/// <summary>
		/// Twelve numbered stop slots, so code can reach a stop through the indexer by building the
		/// name, as in "Stop" + n.
		/// </summary>
		public string Stop1 { get; set; }
		public string Stop2 { get; set; }
		public string Stop3 { get; set; }
		public string Stop4 { get; set; }
		public string Stop5 { get; set; }
		public string Stop6 { get; set; }
		public string Stop7 { get; set; }
		public string Stop8 { get; set; }
		public string Stop9 { get; set; }
		public string Stop10 { get; set; }
		public string Stop11 { get; set; }
		public string Stop12 { get; set; }
		public string LoadLastStop { get; set; }
		public string LoadLastStopAddress { get; set; }
		public string LoadLastStopDate { get; set; }
		public string LoadLastStopTime { get; set; }
		public string LoadLastDelivery { get; set; }
		public string LoadDriver1 { get; set; }
		public string LoadDriver2 { get; set; }
		public string LoadTruck { get; set; }
		public string LoadTrailer { get; set; }
		public string LoadDispatcher { get; set; }
		public string LoadDispatchFee { get; set; }
		public string LoadBrokerContact { get; set; }
		public string LoadBrokerPhone { get; set; }
		public string LoadBrokerEmail { get; set; }
		public string LoadPickUpNumber { get; set; }
		public string LoadMappedMileage { get; set; }
		public string LoadMileage { get; set; }
		public string LoadMappedDeadHeadMileage { get; set; }
		public string LoadDeadHeadMileage { get; set; }
		public string LoadDispatchPercent { get; set; }
		public string LoadThisCo { get; set; }
		public string LoadFreight { get; set; }
		public string LoadShipper { get; set; }
		public string LoadShipperPhone { get; set; }
		public string LoadShipperContact { get; set; }
		public string LoadInvoiceNumber { get; set; }
		public string LoadInvoiceDate { get; set; }
		public string LoadInvoiceAmount { get; set; }
		public string MarkedForFactoring { get; set; }
		public string LoadInvoiceAddress { get; set; }
		public string LoadBrokerInvoiceAddress { get; set; }
		public string LoadBrokerInvoiceEmail { get; set; }
		public string ReadyToInvoice { get; set; }
		public string LoadFactoredDate { get; set; }
		public string LoadFactoredAmount { get; set; }
		public string LoadFactoringCompany { get; set; }
		public string LoadFactoringStatementAddress { get; set; }
		public string LoadFactoredAmountReceipt { get; set; }
		public string LoadBrokerAmountReceipt { get; set; }
		public string LoadFactoredAmountReceiptDate { get; set; }
		public string LoadBrokerAmountReceiptDate { get; set; }
		public string LoadDriverPaidLumper { get; set; }
		public string LoadDetentionToDriver { get; set; }
		public string LoadFactoredAmountFee { get; set; }
		public string LoadReserveAmountReceipt { get; set; }
		public string LoadReserveAmountReceiptDate { get; set; }
		public string LoadBrokerPaidLumper { get; set; }

		/// <summary>
		/// Coordinates per stop, matched to Stop1 to Stop12 by the shared number in the name.
		/// </summary>
		public string Stop1_LatLon { get; set; }
		public string Stop2_LatLon { get; set; }
		public string Stop3_LatLon { get; set; }
		public string Stop4_LatLon { get; set; }
		public string Stop5_LatLon { get; set; }
		public string Stop6_LatLon { get; set; }
		public string Stop7_LatLon { get; set; }
		public string Stop8_LatLon { get; set; }
		public string Stop9_LatLon { get; set; }
		public string Stop10_LatLon { get; set; }
		public string Stop11_LatLon { get; set; }
		public string Stop12_LatLon { get; set; }

		/// <summary>
		/// Time zone per stop, numbered the same way as the stops and their coordinates.
		/// </summary>
		public string Stop1_TimeZone { get; set; }
		public string Stop2_TimeZone { get; set; }
		public string Stop3_TimeZone { get; set; }
		public string Stop4_TimeZone { get; set; }
		public string Stop5_TimeZone { get; set; }
		public string Stop6_TimeZone { get; set; }
		public string Stop7_TimeZone { get; set; }
		public string Stop8_TimeZone { get; set; }
		public string Stop9_TimeZone { get; set; }
		public string Stop10_TimeZone { get; set; }
		public string Stop11_TimeZone { get; set; }
		public string Stop12_TimeZone { get; set; }

		public string System_Time { get; set; }
		public string Cancelled { get; set; }
		public string LoadDriver1SettleDate { get; set; }
		public string LoadDriver1SettleAddress { get; set; }
		public string LoadDriver2SettleDate { get; set; }
		public string LoadDriver2SettleAddress { get; set; }
		public string LoadDispatcherSettleDate { get; set; }
		public string LoadDispatcherSettleAddress { get; set; }
		public string LoadDriver1SettleAmounts { get; set; }
		public string LoadDriver2SettleAmounts { get; set; }
		public string LoadDispatcherSettleAmounts { get; set; }
		public string LoadOwnerSettleAmounts { get; set; }
		public string LoadInvoiceSettleAmounts { get; set; }
		public string LoadSaveAmountTracker { get; set; }
		public string LoadOwnerSettleDate { get; set; }
		public string LoadOwnerSettleAddress { get; set; }
		public string LoadNotes { get; set; }
		public string LoadWeight { get; set; }
		/// <summary>
		/// The only non-string properties; as DateTime structs they default to DateTime.MinValue,
		/// not null, when never set.
		/// </summary>
		public DateTime LoadDateTime { get; set; }
		public DateTime LoadLastStopDateTime { get; set; }
		public DateTime NowTime { get; set; }
		public string RateConfirmation { get; set; }
		public string BOL { get; set; }
		public string LumperDoc { get; set; }
		public string OtherDoc { get; set; }
		public string loadSubmissionTimes { get; set; }
		public string driver1_Capture { get; set; }
		public string driver2_Capture { get; set; }
		public string dispatcher_Capture { get; set; }
		public string doNotInvoice { get; set; }
		public string doNotFactor { get; set; }
		public string loadKey { get; set; }

		/// <summary>
		/// Each stop's date and time sit in separate string fields, paired by the stop number.
		/// </summary>
		public string Stop1_Date { get; set; }
		public string Stop1_Time { get; set; }
		public string Stop2_Date { get; set; }
		public string Stop2_Time { get; set; }
		public string Stop3_Date { get; set; }
		public string Stop3_Time { get; set; }
		public string Stop4_Date { get; set; }
		public string Stop4_Time { get; set; }
		public string Stop5_Date { get; set; }
		public string Stop5_Time { get; set; }
		public string Stop6_Date { get; set; }
		public string Stop6_Time { get; set; }
		public string Stop7_Date { get; set; }
		public string Stop7_Time { get; set; }
		public string Stop8_Date { get; set; }
		public string Stop8_Time { get; set; }
		public string Stop9_Date { get; set; }
		public string Stop9_Time { get; set; }
		public string Stop10_Date { get; set; }
		public string Stop10_Time { get; set; }
		public string Stop11_Date { get; set; }
		public string Stop11_Time { get; set; }
		public string Stop12_Date { get; set; }
		public string Stop12_Time { get; set; }
		public string deadHeadStartStop { get; set; }

		public string is_new { get; set; }
		public string is_duplicate { get; set; }

		public string DirectBillingDate { get; set; }
		public string DirectBillingAmount { get; set; }
		public string DirectBillingStatementAddress { get; set; }

		public string broker_emails_phones_from_rate_con { get; set; }



		/// <summary>
		/// One stop as its own record, carrying the Load_Number and MC_Number it belongs to, unlike
		/// the numbered StopN fields on Load.
		/// </summary>
		public class Stop
		{
			public string StopsID { get; set; }
			public string Stop_Number { get; set; }
			public string Stop_Address { get; set; }
			public string Stop_Date { get; set; }
			public string Stop_Time { get; set; }
			public string Time_Zone { get; set; }
			public string LatLon { get; set; }
			public string Stop_DateTime { get; set; }
			public string Load_Number { get; set; }
			public string MC_Number { get; set; }

			/// <summary>
			/// Reports blank fields. Each of nine properties that is null, empty or whitespace adds
			/// its readable label, in the order checked below, and the labels are joined with
			/// newlines. A stop with only Stop_Address and LatLon blank returns "Stop Address\nLat
			/// Lon", and a fully filled stop returns an empty string. Stop_DateTime is not checked.
			/// </summary>
			public string isMissing
			{
				get
				{
					List<string> s = new List<string>();

					// nameof ties each label to the property name, so renaming a property also
					// changes the label it reports.
					if (string.IsNullOrWhiteSpace(this.StopsID))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.StopsID)));
					if (string.IsNullOrWhiteSpace(this.Stop_Number))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Number)));
					if (string.IsNullOrWhiteSpace(this.Stop_Address))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Address)));
					if (string.IsNullOrWhiteSpace(this.Stop_Date))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Date)));
					if (string.IsNullOrWhiteSpace(this.Stop_Time))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Time)));
					if (string.IsNullOrWhiteSpace(this.Time_Zone))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Time_Zone)));
					if (string.IsNullOrWhiteSpace(this.LatLon))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.LatLon)));
					if (string.IsNullOrWhiteSpace(this.Load_Number))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Load_Number)));
					if (string.IsNullOrWhiteSpace(this.MC_Number))
						s.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.MC_Number)));

					// Joining an empty list gives an empty string, so callers can test for no
					// missing fields by checking for empty.
					return string.Join("\n", s);
				}
			}


			/// <summary>
			/// Same name-based reflection access as on Load, limited to Stop's own properties. The
			/// read-only isMissing can be read this way, but setting it throws.
			/// </summary>
			public object this[string propertyName]
			{
				get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
				set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
			}
		}

		/// <summary>
		/// Reads or writes a Load property chosen by name at runtime. The name must match a public
		/// property exactly, or GetProperty returns null and the access throws. A set value must
		/// match the property's type, so the three DateTime properties need DateTime values, not
		/// strings.
		/// </summary>
		public object this[string propertyName]
		{
			get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
			set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
		}
	}
}
