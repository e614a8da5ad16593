using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace ELNEBEX.BusinessLogic.Reports
{
    public partial class templates
    {
        /// <summary>
        /// Writes a blank workbook with one column per format, in list order: the header in row 1, the
        /// column's number format, and under the header its validation with the prompt and error texts.
        /// Date columns are bounded by minDate and maxDate when given, else by the quarter of the
        /// column's startDate; time columns by minTime and maxTime. The workbook is saved as
        /// templateName in a new folder under the desktop's Excel files, and that folder is opened.
        /// </summary>
        static void createExcelTemplate(List<excelTemplateFormat> excelTemplateFormats, string templateName, string sheet_name, string minDate = "", string maxDate = "")
        {
            try
            {
                Application oXL = new Application();
                oXL.Application.Workbooks.Add(Missing.Value);
                Worksheet ws = oXL.ActiveSheet;
                if (!string.IsNullOrWhiteSpace(sheet_name))
                {
                    ws.Name = sheet_name;
                }
                for (int c = 1; c <= excelTemplateFormats.Count; c++)
                {
                    excelTemplateFormat field = excelTemplateFormats[c - 1];
                    excelTemplateFormat.excelTemplateValidation rule = field.fieldValidation;
                    ws.Cells[1, c] = field.fieldName;
                    ws.Cells[1, c].EntireColumn.NumberFormat = field.format_output;
                    object min = rule.minNumber, max = rule.maxNumber;
                    if (field.Data_Type == XlDVType.xlValidateDate)
                    {
                        min = string.IsNullOrWhiteSpace(minDate) ? field.quarter_this.startDate : minDate;
                        max = string.IsNullOrWhiteSpace(maxDate) ? field.quarter_this.endDate : maxDate;
                    }
                    else if (field.Data_Type == XlDVType.xlValidateTime)
                    {
                        min = rule.minTime;
                        max = rule.maxTime;
                    }
                    Validation validation = ws.Range[ws.Cells[2, c], ws.Cells[1048576, c]].Validation;
                    validation.Add(field.Data_Type, Formula1: min, Formula2: max);
                    validation.InputTitle = rule.inputTitle;
                    validation.InputMessage = rule.inputMessage;
                    validation.ErrorTitle = rule.errorTitle;
                    validation.ErrorMessage = rule.errorMessage;
                }
                ws.Range[ws.Cells[1, 1], ws.Cells[1, excelTemplateFormats.Count]].Interior.Color = ColorTranslator.ToOle(Color.Silver);
                ws.Range[ws.Cells[1, 1], ws.Cells[1, excelTemplateFormats.Count]].Font.Bold = true;
                oXL.Columns.AutoFit();

                string folderLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/TalneVik/" + "ExcelFiles" + "/" + DateTime.Now.ToString("MM.dd.yyyy hh.mm tt") + "-" + new Random().Next(1000, 5000).ToString();
                Directory.CreateDirectory(folderLocation);
                oXL.ActiveWorkbook.SaveCopyAs(folderLocation + "/" + templateName + ".xlsx");
                oXL.ActiveWorkbook.Saved = true;
                oXL.Quit();
                try
                {
                    Helper.openItem(folderLocation);
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, templateName);
            }
        }
    }
}
