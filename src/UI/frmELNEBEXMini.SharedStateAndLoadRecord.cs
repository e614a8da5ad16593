/*
 * Holds form-wide static state (an MC list, a loads table, the selected department and an MC
 * number) and a flat load record class used for grid rows. Two helpers read the "LoadID" column
 * from the record behind a selected row of sfDataGridDept through the grid view's property access
 * provider. The record class lists which of its text fields are blank and offers string-keyed
 * access to its properties through reflection.
 */
using Azure;
using Dapper;
using Google.Protobuf.WellKnownTypes;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using RestSharp;
using Syncfusion.Data;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static ELNEBEX.BusinessLogic.read_documents.readRateCon;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.address;
using System.IO.Pipes;
using System.Timers;
using static ELNEBEX.BusinessLogic.Load;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {
        public static List<string> MCs = new List<string>();
        /// <summary>
        /// Static, so every instance of the form shares this one table rather than each holding its
        /// own.
        /// </summary>
        public static DataTable getAllLoads = new DataTable();
        /// <summary>
        /// Starts as "Broker" until other code assigns a different department.
        /// </summary>
        public static string DeptSelected = "Broker";
        public static string MCNumber = "";
        /// <summary>
        /// Returns the LoadID as text; if the accessor yields null for that column, ToString throws
        /// a NullReferenceException.
        /// </summary>
        private string GetID(Syncfusion.Data.RecordEntry SelectedLoad) => sfDataGridDept.View.GetPropertyAccessProvider().GetValue(SelectedLoad.Data, "LoadID").ToString();
        /// <summary>
        /// Same lookup as GetID but keeps the boxed value, so a caller can compare or cast it
        /// without string conversion.
        /// </summary>
        private object GetValue(Syncfusion.Data.RecordEntry SelectedLoad) => sfDataGridDept.View.GetPropertyAccessProvider().GetValue(SelectedLoad.Data, "LoadID");

        /// <summary>
        /// Flat record of a load's dates, identifiers, parties and amounts, with a report of blank
        /// text fields and a by-name indexer for generic code that works from column names.
        /// </summary>
        public class LoadELNEBEXLight
        {
            public Int64 LoadID { get; set; }
            public DateTime LoadDate { get; set; }
            public string LoadNumber { get; set; }
            public DateTime LoadInvoiceDate { get; set; }
            public string LoadInvoiceNumber { get; set; }
            public DateTime LoadFactoredDate { get; set; }
            public DateTime DirectBillingDate { get; set; }
            public string LoadBroker { get; set; }
            public string LoadDriver1 { get; set; }
            public string LoadTruck { get; set; }
            public double LoadAmount { get; set; }
            public double LoadLumper { get; set; }
            public double LoadDetention { get; set; }
            public double LoadTONU { get; set; }
            public double LoadInvoiceAmount { get; set; }
            public double LoadFactoredAmount { get; set; }
            public double DirectBillingAmount { get; set; }
            public string isMissing
            {
                get
                {
                    // Names are collected in the fixed order of the checks below, so the report
                    // order matches the property order.
                    List<string> missings = new List<string>();
                    if (string.IsNullOrWhiteSpace(LoadID.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadID"));
                    if (string.IsNullOrWhiteSpace(LoadDate.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadDate"));
                    // A null, empty or whitespace-only string adds the field name, passed through
                    // the format helper, to the report.
                    if (string.IsNullOrWhiteSpace(LoadNumber))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadNumber"));
                    if (string.IsNullOrWhiteSpace(LoadInvoiceDate.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadInvoiceDate"));
                    if (string.IsNullOrWhiteSpace(LoadInvoiceNumber))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadInvoiceNumber"));
                    if (string.IsNullOrWhiteSpace(LoadFactoredDate.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadFactoredDate"));
                    if (string.IsNullOrWhiteSpace(DirectBillingDate.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("DirectBillingDate"));
                    if (string.IsNullOrWhiteSpace(LoadBroker))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadBroker"));
                    if (string.IsNullOrWhiteSpace(LoadDriver1))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadDriver1"));
                    if (string.IsNullOrWhiteSpace(LoadTruck))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadTruck"));
                    if (string.IsNullOrWhiteSpace(LoadAmount.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadAmount"));
                    if (string.IsNullOrWhiteSpace(LoadLumper.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadLumper"));
                    if (string.IsNullOrWhiteSpace(LoadDetention.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadDetention"));
                    if (string.IsNullOrWhiteSpace(LoadTONU.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadTONU"));
                    if (string.IsNullOrWhiteSpace(LoadInvoiceAmount.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadInvoiceAmount"));
                    if (string.IsNullOrWhiteSpace(LoadFactoredAmount.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadFactoredAmount"));
                    if (string.IsNullOrWhiteSpace(DirectBillingAmount.ToString()))
                        missings.Add(format.ReplaceCamelCaseUnderScoreWithSpace("DirectBillingAmount"));
                    // Joins the names with newlines; when no check adds a name the result is an
                    // empty string.
                    return string.Join("\n", missings);
                }
            }
            public object this[string propertyName]
            {
                // GetProperty matches the exact, case-sensitive public property name; an unknown
                // name returns null and the GetValue call then throws a NullReferenceException.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                // The assigned value must fit the property's type, for example a double for
                // LoadAmount; a string there makes SetValue throw an ArgumentException, and an
                // unknown name throws as in the getter.
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
    }
}
