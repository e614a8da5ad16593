/*
 * Builds column definitions for three spreadsheet data-entry templates (fuel purchases, factoring
 * funding and broker funding) and hands each list to createExcelTemplate along with a title and a
 * sheet name. Each column is an excelTemplateFormat whose format_input_and_data_type keyword picks
 * a number-format string through format_output and an Excel validation type through Data_Type. Its
 * excelTemplateValidation holds limits, date bounds, and the prompt and error texts. Fuel titles
 * carry a calendar-quarter label that whichQuarter computes from the validation startDate, so
 * startDate has to be set before any text that reads quarter_this. The funding templates instead
 * bound their date column to a window from the first of the month six months back to six days
 * ahead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Office.Interop.Excel;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.Reports
{  
    public partial class templates
    {
        /// <summary>
        /// Returns one column whose name, data type and validation startDate are copied from
        /// fieldNameInput, fieldDataTypeName and startDateInput. Its range type, its 0 to 325.50
        /// limits and its prompt and error texts are fixed fueling-time values, the same ones the
        /// Time column in getFuelTemplate gets. For example, fieldDataTypeName "time" makes
        /// Data_Type report xlValidateTime.
        /// </summary>
        public static excelTemplateFormat thisColumnBuildFormat(string fieldNameInput, string fieldDataTypeName, string startDateInput, string endDateInput,string fieldDataTypeToValidate,double fieldMinimumNumber,double fieldMaximumNumber, string inputTitle,string inputMessage, string errorTitle,string errorMessage) {
            excelTemplateFormat currentColumn = new excelTemplateFormat();
            // fieldValidation must exist before anything below, since quarter_this reads
            // fieldValidation.startDate and a null fieldValidation would throw a
            // NullReferenceException.
            currentColumn.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            currentColumn.fieldName = fieldNameInput;
            currentColumn.format_input_and_data_type = fieldDataTypeName;
            // startDate is set before the title lines because quarter_this parses it on every
            // read: "5/14/2024" makes the titles start with "Q2 2024", while an unparsable or null
            // value falls back to today's quarter.
            currentColumn.fieldValidation.startDate = startDateInput;
            currentColumn.fieldValidation.validateWhatRange = "time";
            currentColumn.fieldValidation.minNumber = 0;
            currentColumn.fieldValidation.maxNumber = 325.50;
            currentColumn.fieldValidation.inputTitle = currentColumn.quarter_this.quarter + " Fuel Time";
            currentColumn.fieldValidation.inputMessage = "Enter the fueling time e.g. 20:30";
            // The error text embeds the prompt text, so inputMessage has to be assigned first;
            // otherwise the error would end right after "for this Quarter" and its line break.
            currentColumn.fieldValidation.errorMessage = "Invalid fueling time for this Quarter\n" + currentColumn.fieldValidation.inputMessage;
            currentColumn.fieldValidation.errorTitle = currentColumn.quarter_this.quarter + " Fueling Time Error";

            return currentColumn;
        }
        /// <summary>
        /// Builds the ten fuel-log columns and passes them to createExcelTemplate.
        /// dateToDetermineQuarter only feeds each column's validation startDate. That date picks
        /// the quarter named in every title and, for the Date, Galons and Dollars columns, the date
        /// range quoted in the prompt.
        /// </summary>
        public static void getFuelTemplate(string dateToDetermineQuarter = "", string sheet_name = "") {
            if (dateToDetermineQuarter == "")
            {
                // An empty argument becomes today's date. The "/" in the pattern is the current
                // culture's date separator, and whichQuarter's first parse attempt, also under the
                // current culture, reads it back.
                dateToDetermineQuarter = DateTime.Now.ToString("M/d/yyyy");
            }
            string dateCheck = dateToDetermineQuarter;
            // Entries are appended in a fixed order, Card# first and MC_Number last, and the whole
            // list is passed on at the end.
            List<excelTemplateFormat> excelTemplateFormats = new List<excelTemplateFormat>();
            excelTemplateFormat fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Card#";
            fieldFormat.format_input_and_data_type = "text";
            // Card# gets the shared startDate only so that quarter_this can put the quarter into
            // its titles.
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            // For text columns minNumber and maxNumber act as length bounds: 1 and 20 are both
            // positive and under 256, so Data_Type returns xlValidateTextLength.
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Card Number";
            // ToString("#,##0") prints whole numbers with the culture's group separator, so 1 and
            // 20 appear as "1" and "20". The limits must be assigned before this line, or the
            // message would show the default 0.
            fieldFormat.fieldValidation.inputMessage = "Enter the fuel card number used e.g. 00678  - must have between " + fieldFormat.fieldValidation.minNumber.ToString("#,##0") + " and "+ fieldFormat.fieldValidation.maxNumber.ToString("#,##0")+" digits";
            fieldFormat.fieldValidation.errorMessage = "Invalid fuel card number for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Fuel Card Number Error";
            // The list keeps a reference to this object, so the next column starts from a new
            // instance instead of overwriting this one.
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Truck_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            // Truck numbers need at least 2 characters, where card numbers allow 1.
            fieldFormat.fieldValidation.minNumber = 2;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Truck Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the truck number used e.g. 006  - must have between " + fieldFormat.fieldValidation.minNumber.ToString("#,##0") + " and "+ fieldFormat.fieldValidation.maxNumber.ToString("#,##0")+" digits";
            fieldFormat.fieldValidation.errorMessage = "Invalid truck number for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Truck Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Date";
            // The "date" keyword maps to xlValidateDate in Data_Type and to "MM/dd/yyyy" in
            // format_output. No minNumber or maxNumber is set, so both stay 0.
            fieldFormat.format_input_and_data_type = "date";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "date";
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Date";
            // The range quoted here is the quarter containing dateCheck, since endDate is left
            // unset on this column: for dateCheck "11/3/2024" it reads "between 10/1/2024 and
            // 12/31/2024".
            fieldFormat.fieldValidation.inputMessage = "Enter a fueling date within the Date range between " + fieldFormat.quarter_this.startDate + " and " + fieldFormat.quarter_this.endDate;
            fieldFormat.fieldValidation.errorMessage = "Invalid fueling date for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Fueling Date Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Time";
            // The "time" keyword maps to xlValidateTime and to the "HH:mm:ss" format.
            fieldFormat.format_input_and_data_type = "time";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "time";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 325.50;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Time";
            fieldFormat.fieldValidation.inputMessage = "Enter the fueling time e.g. 20:30";
            fieldFormat.fieldValidation.errorMessage = "Invalid fueling time for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Fueling Time Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Galons";
            // "number" finds "#,##0.00" in format_output, but Data_Type has no branch for it and
            // returns xlValidateInputOnly.
            fieldFormat.format_input_and_data_type = "number";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 500;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Galons (Quantity)";
            // With one decimal place the limits print as "0.0" and "500.0", followed by the
            // quarter's first and last day.
            fieldFormat.fieldValidation.inputMessage = "Enter number of galons value between " + fieldFormat.fieldValidation.minNumber.ToString("#,##0.0") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("#,##0.0") + " for date range " + fieldFormat.quarter_this.startDate + " and " + fieldFormat.quarter_this.endDate;
            fieldFormat.fieldValidation.errorMessage = "Invalid fuel quantity for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Fuel Quantity Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Dollars";
            // "money" maps to xlValidateDecimal and the "$ #,##0.00" format, while
            // validateWhatRange stays "number".
            fieldFormat.format_input_and_data_type = "money";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 800;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Amount";
            // The same "$ #,##0.00" pattern that format_output uses renders 0 and 800 as "$ 0.00"
            // and "$ 800.00" where the culture uses "," for groups and "." for decimals.
            fieldFormat.fieldValidation.inputMessage = "Enter a fuel amount between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00") + " for date range " + fieldFormat.quarter_this.startDate + " and " + fieldFormat.quarter_this.endDate;
            fieldFormat.fieldValidation.errorMessage = "Invalid fuel amount for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Fuel Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Vendor_Name";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 2;
            // Vendor name and city allow 2 to 45 characters; both limits are under 256, so these
            // columns also get text-length validation.
            fieldFormat.fieldValidation.maxNumber = 45;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Vendor Name";
            fieldFormat.fieldValidation.inputMessage = "Enter the Vendor Name i.e. the Business where fuel was purchased";
            fieldFormat.fieldValidation.errorMessage = "Invalid Vendor Name for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Vendor Name Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Vendor_City";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 2;
            fieldFormat.fieldValidation.maxNumber = 45;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Vendor City";
            fieldFormat.fieldValidation.inputMessage = "Enter the Vendor City i.e. the City where fuel was purchased";
            fieldFormat.fieldValidation.errorMessage = "Invalid Vendor City for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Vendor City Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Vendor_State";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 2;
            // The state column allows 2 to 10 characters.
            fieldFormat.fieldValidation.maxNumber = 10;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " Fuel Vendor State";
            fieldFormat.fieldValidation.inputMessage = "Enter the Vendor State i.e. the State where fuel was purchased";
            fieldFormat.fieldValidation.errorMessage = "Invalid Vendor State for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " Vendor State Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "MC_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 6;
            fieldFormat.fieldValidation.maxNumber = 8;
            fieldFormat.fieldValidation.inputTitle = fieldFormat.quarter_this.quarter + " MC Number";
            // Here the doubles are concatenated without a format string, so 6 and 8 print as "6"
            // and "8", giving "Enter the 6 to 8 digit MC Number".
            fieldFormat.fieldValidation.inputMessage = "Enter the " + fieldFormat.fieldValidation.minNumber + " to " + fieldFormat.fieldValidation.maxNumber + " digit MC Number issued by the FMCSA";
            fieldFormat.fieldValidation.errorMessage = "Invalid MC Number for this Quarter\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = fieldFormat.quarter_this.quarter + " MC Number Error";
            excelTemplateFormats.Add(fieldFormat);

            // The title "Fuel Template" and sheet_name go along unchanged; unlike the funding
            // templates, no date bounds are passed.
            createExcelTemplate(excelTemplateFormats, "Fuel Template", sheet_name);
        }
        /// <summary>
        /// Builds the eight columns for recording factoring-company payments and passes them to
        /// createExcelTemplate together with the funding-date window. No title or message here
        /// reads quarter_this, so the incoming date changes none of the texts.
        /// </summary>
        public static void getFactoringFundingTemplate(string dateToDetermineQuarter = "", string sheet_name = "")
        {
            if (dateToDetermineQuarter == "")
            {
                dateToDetermineQuarter = DateTime.Now.ToString("M/d/yyyy");
            }
            // dateCheck reaches only the Broker column's startDate in this template.
            string dateCheck = dateToDetermineQuarter;
            // In a custom format the "1" is a literal, so this yields the first day of the month
            // six months back: on 8/20/2024, AddMonths(-6) is 2/20/2024 and the string is
            // "2/1/2024".
            string minFundingDate = DateTime.Now.AddMonths(-6).ToString("M/1/yyyy");
            // The upper bound is six days after now, e.g. "8/26/2024" for 8/20/2024. Both bounds
            // are fixed when the method runs, not when the sheet is filled in.
            string maxFundingDate = DateTime.Now.AddDays(6).ToString("M/d/yyyy");
            List<excelTemplateFormat> excelTemplateFormats = new List<excelTemplateFormat>();
            excelTemplateFormat fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Load_Number";
            fieldFormat.format_input_and_data_type = "text";
            // Load_Number gets no startDate; if quarter_this were read for it, the null date would
            // fail every parse and yield today's quarter.
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Load Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the Load Number for the Load Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Load Number\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Load Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Invoice_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Invoice Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the Invoice Number for the Invoice Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Invoice Number\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Invoice Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Broker";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Broker Name";
            fieldFormat.fieldValidation.inputMessage = "Enter the Broker Name for the Invoice Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Broker Name\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Broker Name Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Date_Funded";
            fieldFormat.format_input_and_data_type = "date";
            // Date_Funded is the only column here with both startDate and endDate set. The prompt
            // quotes the same two strings, so the text always matches the bounds.
            fieldFormat.fieldValidation.startDate = minFundingDate;
            fieldFormat.fieldValidation.endDate = maxFundingDate;
            fieldFormat.fieldValidation.validateWhatRange = "date";
            fieldFormat.fieldValidation.inputTitle = "Factoring Funding Date";
            fieldFormat.fieldValidation.inputMessage = "Enter the date the Factoring Company paid, between " + minFundingDate + " and " + maxFundingDate;
            fieldFormat.fieldValidation.errorMessage = "Invalid funding date\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Funding Date Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Factored_Amount";
            fieldFormat.format_input_and_data_type = "money";
            // Money columns keep validateWhatRange "number" while Data_Type reports
            // xlValidateDecimal from the "money" keyword.
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 15000;
            fieldFormat.fieldValidation.inputTitle = "Factored Amount";
            fieldFormat.fieldValidation.inputMessage = "Enter the Factored amount from the invoice amount between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00");
            fieldFormat.fieldValidation.errorMessage = "Invalid Factored amount\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Factored Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Reserve_Amount";
            fieldFormat.format_input_and_data_type = "money";
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 15000;
            fieldFormat.fieldValidation.inputTitle = "Reserve Amount";
            fieldFormat.fieldValidation.inputMessage = "Enter the Reserve amount from the invoice amount between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00");
            fieldFormat.fieldValidation.errorMessage = "Invalid Reserve amount\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Reserve Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Factoring_Fee";
            fieldFormat.format_input_and_data_type = "money";
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            // The fee is capped at 1,500, against 15,000 for the amount columns; the prompt prints
            // it as "$ 1,500.00".
            fieldFormat.fieldValidation.maxNumber = 1500;
            fieldFormat.fieldValidation.inputTitle = "Factoring Fee Amount";
            fieldFormat.fieldValidation.inputMessage = "Enter the Factoring Fee amount for the invoice between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00");
            fieldFormat.fieldValidation.errorMessage = "Invalid Factoring Fee amount\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Factoring Fee Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Factoring_Net_Amount";
            fieldFormat.format_input_and_data_type = "money";
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 15000;
            fieldFormat.fieldValidation.inputTitle = "Factoring Net Amount";
            // factoring_company.factorCompName is read once while the text is built, so the prompt
            // holds whatever name it has at that moment; a null name concatenates as an empty
            // string.
            fieldFormat.fieldValidation.inputMessage = "Enter the Factoring Net Amount paid by " + factoring_company.factorCompName + " between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00");
            fieldFormat.fieldValidation.errorMessage = "Invalid Factoring Net Amount\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Factoring Net Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            // The window strings follow sheet_name as the extra arguments.
            createExcelTemplate(excelTemplateFormats, "Factoring Funding Template", sheet_name, minFundingDate, maxFundingDate);
        }
        /// <summary>
        /// Builds the seven broker-payment columns and passes them with the payment-date window to
        /// createExcelTemplate. As in the factoring template, Date_Paid is the only bounded date,
        /// and no text reads quarter_this.
        /// </summary>
        public static void getBrokerFundingTemplate(string dateToDetermineQuarter = "", string sheet_name = "")
        {
            if (dateToDetermineQuarter == "")
            {
                dateToDetermineQuarter = DateTime.Now.ToString("M/d/yyyy");
            }
            // dateCheck reaches the startDate of Broker, Payment_Reference_Number and Invoice_Days
            // only.
            string dateCheck = dateToDetermineQuarter;
            // Computed the same way as the factoring window: on 8/20/2024 it runs from "2/1/2024"
            // to "8/26/2024".
            string minPayDate = DateTime.Now.AddMonths(-6).ToString("M/1/yyyy");
            string maxPayDate = DateTime.Now.AddDays(6).ToString("M/d/yyyy");
            List<excelTemplateFormat> excelTemplateFormats = new List<excelTemplateFormat>();
            excelTemplateFormat fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Load_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Load Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the Load Number for the Load Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Load Number\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Load Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Invoice_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Invoice Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the Invoice Number for the Invoice Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Invoice Number\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Invoice Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Broker";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Broker Name";
            fieldFormat.fieldValidation.inputMessage = "Enter the Broker Name for the Invoice Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Broker Name\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Broker Name Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            // The reference number is text of 1 to 20 characters, so it gets text-length
            // validation like the load and invoice numbers.
            fieldFormat.fieldName = "Payment_Reference_Number";
            fieldFormat.format_input_and_data_type = "text";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "text";
            fieldFormat.fieldValidation.minNumber = 1;
            fieldFormat.fieldValidation.maxNumber = 20;
            fieldFormat.fieldValidation.inputTitle = "Payment Reference Number";
            fieldFormat.fieldValidation.inputMessage = "Enter the Payment Reference Number (e.g. Check number if it is provided) for the Invoice Funded";
            fieldFormat.fieldValidation.errorMessage = "Invalid Payment Reference Number\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Payment Reference Number Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Date_Paid";
            fieldFormat.format_input_and_data_type = "date";
            // Date_Paid takes both bounds, and its prompt quotes the same two strings.
            fieldFormat.fieldValidation.startDate = minPayDate;
            fieldFormat.fieldValidation.endDate = maxPayDate;
            fieldFormat.fieldValidation.validateWhatRange = "date";
            fieldFormat.fieldValidation.inputTitle = "Broker Funding Date";
            fieldFormat.fieldValidation.inputMessage = "Enter the date the Broker paid between " + minPayDate + " and " + maxPayDate;
            fieldFormat.fieldValidation.errorMessage = "Invalid funding date\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Funding Date Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Invoice_Days";
            fieldFormat.format_input_and_data_type = "number";
            fieldFormat.fieldValidation.startDate = dateCheck;
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 200;
            fieldFormat.fieldValidation.inputTitle = "Invoice Days (Number)";
            // Invoice days use the "number" type. Data_Type has no branch for "number", so this
            // column maps to xlValidateInputOnly.
            fieldFormat.fieldValidation.inputMessage = "Enter invoice days or invoice age (if provided) between " + fieldFormat.fieldValidation.minNumber.ToString("#,##0.0") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("#,##0.0");
            fieldFormat.fieldValidation.errorMessage = "Invalid invoice age or days\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Invoice Age Error";
            excelTemplateFormats.Add(fieldFormat);

            fieldFormat = new excelTemplateFormat();
            fieldFormat.fieldValidation = new excelTemplateFormat.excelTemplateValidation();
            fieldFormat.fieldName = "Paid_Amount";
            fieldFormat.format_input_and_data_type = "money";
            // Like the other money columns, Paid_Amount carries no startDate and no quarter in its
            // texts.
            fieldFormat.fieldValidation.validateWhatRange = "number";
            fieldFormat.fieldValidation.minNumber = 0;
            fieldFormat.fieldValidation.maxNumber = 15000;
            fieldFormat.fieldValidation.inputTitle = "Paid Amount";
            fieldFormat.fieldValidation.inputMessage = "Enter the paid amount from the invoice amount between " + fieldFormat.fieldValidation.minNumber.ToString("$ #,##0.00") + " and " + fieldFormat.fieldValidation.maxNumber.ToString("$ #,##0.00");
            fieldFormat.fieldValidation.errorMessage = "Invalid Broker Paid amount\n" + fieldFormat.fieldValidation.inputMessage;
            fieldFormat.fieldValidation.errorTitle = "Broker Paid Amount Error";
            excelTemplateFormats.Add(fieldFormat);

            // The window strings follow sheet_name, as in the factoring template.
            createExcelTemplate(excelTemplateFormats, "Broker Funding Template", sheet_name, minPayDate, maxPayDate);
        }


        /// <summary>
        /// Describes one template column. Its name and type keyword are set directly, and its
        /// validation settings sit in fieldValidation. format_output, Data_Type and quarter_this
        /// are computed from those on every read rather than stored.
        /// </summary>
        public class excelTemplateFormat
        {
            /// <summary>
            /// Returns a new dictionary on each call, keyed by a type keyword plus "Format". The
            /// values are number-format strings; for example, "moneyFormat" gives "$ #,##0.00".
            /// Keys are case-sensitive.
            /// </summary>
            public static Dictionary<string, string> findFormatter()
            {
                return new Dictionary<string, string>()
                {
                    {"textFormat", "@" },
                    {"moneyFormat", "$ #,##0.00" },
                    {"numberFormat", "#,##0.00" },
                    {"percentFormat", "P2" },
                    {"dateFormat", "MM/dd/yyyy" },
                    {"timeFormat", "HH:mm:ss" },
                    {"dateTimeFormat", "MM/dd/yyyy HH:mm:ss" }
                };

            }
            /// <summary>
            /// Turns a date string into the calendar quarter holding it: a label such as "Q3 2024"
            /// and the quarter's first and last day as M/d/yyyy strings.
            /// </summary>
            public static quarter_details whichQuarter(string dateEntered = "")
            {
                quarter_details quarter_Info = new quarter_details();
                if (dateEntered == "")
                {
                    // This is the same default the template builders use: today in M/d/yyyy.
                    dateEntered = DateTime.Now.ToString("M/d/yyyy");
                }
                // Each month maps to "first-day|last-day|quarter number", with the days written as
                // -MM-dd suffixes that a year is prefixed to. All three months of a quarter share
                // the same entry text.
                var months = new Dictionary<int, string>();
                months.Add(1, "-01-01|-03-31|1");
                months.Add(2, "-01-01|-03-31|1");
                months.Add(3, "-01-01|-03-31|1");
                months.Add(4, "-04-01|-06-30|2");
                months.Add(5, "-04-01|-06-30|2");
                months.Add(6, "-04-01|-06-30|2");
                months.Add(7, "-07-01|-09-30|3");
                months.Add(8, "-07-01|-09-30|3");
                months.Add(9, "-07-01|-09-30|3");
                months.Add(10, "-10-01|-12-31|4");
                months.Add(11, "-10-01|-12-31|4");
                months.Add(12, "-10-01|-12-31|4");
                string startDate = "";
                string endDate = "";
                string quarter = "";
                DateTime dateSet;
                // The text is read as M/d/yyyy first, month first in any culture, and only then
                // by the current culture's own rules. A string that fails to parse
                // silently gives today's quarter instead of an error.
                DateTime myDate = DateTime.TryParseExact(dateEntered, "M/d/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out dateSet) || DateTime.TryParseExact(dateEntered, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateSet) || DateTime.TryParse(dateEntered, out dateSet) ? dateSet : DateTime.Today;
                // DateTime.Month is always 1 to 12 and all twelve keys exist, so this lookup
                // always succeeds and the empty defaults above are never returned.
                if (months.TryGetValue(myDate.Month, out string quarterRange))
                {
                    string[] days = quarterRange.Split('|');
                    int yyyy = myDate.Year;
                    // For 8/20/2024, month 8 gives "-07-01|-09-30|3"; days[2] is "3", so the label
                    // is "Q3 2024".
                    quarter = string.Format("Q{0} {1}", days[2], yyyy);
                    // Prefixing the year gives "2024-07-01", which DateTime.Parse reads as
                    // year-month-day. It is then rewritten as "7/1/2024", with "/" replaced by the
                    // current culture's date separator.
                    startDate = DateTime.Parse(string.Format("{0}{1}", yyyy, days[0])).ToString("M/d/yyyy");
                    // Built the same way from days[1], this gives "9/30/2024" for the third
                    // quarter.
                    endDate = DateTime.Parse(string.Format("{0}{1}", yyyy, days[1])).ToString("M/d/yyyy");

                }
                quarter_Info.startDate = startDate;
                quarter_Info.endDate = endDate;
                quarter_Info.quarter = quarter;
                return quarter_Info;
            }
            public string fieldName { get; set; }
            public string fieldDataType { get; set; }
            public fieldTypeClass fieldType { get; set; }
            public fieldFormatClass fieldFormat { get; set; }
            public excelTemplateValidation fieldValidation { get; set; }
            /// <summary>
            /// The type keyword that format_output and Data_Type read. The builders above use
            /// "text", "date", "time", "number" or "money".
            /// </summary>
            public string format_input_and_data_type { get; set; }
            public string format_output
            {
                get
                {
                    string formatOut = "";
                    // The lookup key is the keyword plus "Format" and is case-sensitive. "money"
                    // finds "$ #,##0.00", while "Money", a null keyword or an unknown one misses,
                    // leaving formatOut null, which the getter then returns.
                    findFormatter().TryGetValue(format_input_and_data_type + "Format", out formatOut);

                    return formatOut;
                }

            }
            /// <summary>
            /// Chooses the Excel validation type from the keyword, compared in lower case so "Date"
            /// and "date" both match. format_input_and_data_type must be set before this is read,
            /// since ToLower is called on it.
            /// </summary>
            public XlDVType Data_Type
            {
                get
                {
                    if (format_input_and_data_type.ToLower() == "date")
                    {
                        return XlDVType.xlValidateDate;
                    }
                    else if (format_input_and_data_type.ToLower() == "money")
                    {
                        return XlDVType.xlValidateDecimal;
                    }
                    else if (format_input_and_data_type.ToLower() == "time")
                    {
                        return XlDVType.xlValidateTime;
                    }
                    else if (format_input_and_data_type.ToLower() == "text" && fieldValidation.minNumber > 0 && fieldValidation.maxNumber > 0 && fieldValidation.maxNumber < 256)
                    {
                        return XlDVType.xlValidateTextLength;
                    }
                    else
                    {
                        // This branch is reached by "number", by any other keyword, and by text
                        // whose limits fail the check above.
                        return XlDVType.xlValidateInputOnly;
                    }
                }
            }
            /// <summary>
            /// Recomputed from fieldValidation.startDate on every read, so it follows later changes
            /// to startDate. It needs fieldValidation to be non-null.
            /// </summary>
            public quarter_details quarter_this
            {
                get { return whichQuarter(fieldValidation.startDate); }
            }
            public string sheet_name { get; set; }

            /// <summary>
            /// Holds a quarter label such as "Q1 2024" and the quarter's first and last day as
            /// strings, as whichQuarter fills them in.
            /// </summary>
            public class quarter_details
            {

                public string startDate { get; set; }
                public string endDate { get; set; }

                public string quarter { get; set; }

            }
            /// <summary>
            /// Validation settings for one column. The builders above set startDate and endDate on
            /// funding date columns, length bounds in minNumber and maxNumber on text columns, and
            /// value bounds on money and number columns.
            /// </summary>
            public class excelTemplateValidation
            {
                /// <summary>
                /// startDate is also the date quarter_this parses, so on non-date columns it names
                /// a quarter rather than acting as a bound.
                /// </summary>
                public string startDate { get; set; }
                public string endDate { get; set; }
                public double minNumber { get; set; }
                public double maxNumber { get; set; }
                public List<string> optionListString { get; set; }
                public List<double> optionListDouble { get; set; }
                /// <summary>
                /// The time bounds default to one second after midnight through 23:59:59, and no
                /// builder here changes them.
                /// </summary>
                public string minTime { get; set; } = "00:00:01";
                public string maxTime { get; set; } = "23:59:59";
                public string inputTitle
                {
                    get; set;
                }
                public string errorTitle
                {
                    get; set;
                }
                public string inputMessage { get; set; }
                public string errorMessage { get; set; }
                /// <summary>
                /// Holds "text", "date", "time" or "number" as the builders set it; money columns
                /// also use "number".
                /// </summary>
                public string validateWhatRange { get; set; }
            }
            public class fieldTypeClass
            {
                public string money_Str { get; set; }
                public string double_Str { get; set; }
                public string int_Str { get; set; }
                public string date_Str { get; set; }
                public string time_Str { get; set; }
                public string dateTime_Str { get; set; }
                public string text_Str { get; set; }
            }
            /// <summary>
            /// The property defaults repeat the findFormatter entries with the same names;
            /// findFormatter also has "numberFormat", which this class lacks.
            /// </summary>
            public class fieldFormatClass
            {
                public string textFormat { get; set; } = "@";
                public string moneyFormat { get; set; } = "$ #,##0.00";
                public string percentFormat { get; set; } = "P2";
                public string dateFormat { get; set; } = "MM/dd/yyyy";
                public string timeFormat { get; set; } = "HH:mm:ss";
                public string dateTimeFormat { get; set; } = "MM/dd/yyyy HH:mm:ss";
            }
        }
    }
}
