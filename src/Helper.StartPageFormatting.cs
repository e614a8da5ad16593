/*
 * Builds the text and look of a start page. A property queries the latest factor and broker
 * reconciliation dates for the current carrier's MC number and formats them. Other members return
 * the program's file version, a time-of-day greeting, and a show-more/show-less caption that
 * depends only on whether a marker file exists. The remaining methods style controls handed in by
 * the caller: combo box entries come from the comma-separated miniListItems string, text boxes and
 * labels are styled in loops over parallel lists of controls and names, and four hours-of-service
 * grids get fixed positions, sizes, colours and column weights. Nothing here keeps state of its
 * own; each call reads values defined elsewhere, such as carrier, pre_doc_Destination, the font
 * names and appColors, at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.companyCarrier;

namespace ELNEBEX
{
    public static partial class Helper
    {
        /// <summary>
        /// Every read runs a new query against tblBrokerFactoringPmtsMain, so the text reflects the
        /// table at that moment; no value is cached between reads.
        /// </summary>
        public static string get_last_reconciled_statement
        {
            get
            {
                // This placeholder is kept when no row comes back, and it uses the same 01/01/2020
                // date that the parse fallbacks below use.
                string statement = "Last Reconciliation\nFactor:  01/01/2020\nBroker:  01/01/2020";
                // Doubling each single quote keeps an MC number such as AB'12 inside the quoted
                // SQL literal instead of ending the literal early.
                string mcNumber = carrier.MC?.Replace("'", "''");
                // Each of the two scalar subqueries picks the newest Date for one payer type. When
                // the carrier has no rows for that payer, the subquery yields NULL rather than no
                // row.
                string Payer_Factor = $"SELECT Date FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '{mcNumber}' AND Payer = 'Factor' ORDER BY Date DESC LIMIT 1";
                string Payer_Broker = $"SELECT Date FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '{mcNumber}' AND Payer = 'Broker' ORDER BY Date DESC LIMIT 1";
                // Wrapping both subqueries in one SELECT with no FROM returns a single row with
                // Factor and Broker columns, so both dates arrive in one round trip.
                DataTable dt_for_last_recon = getData.get_dt($"SELECT ({Payer_Factor}) AS Factor,({Payer_Broker}) AS Broker");
                if (dt_for_last_recon.Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is an empty string, so
                    // TryParse fails and the date falls back to 2020-01-01. For example, a carrier
                    // with broker rows but no factor rows shows Factor 01/01/2020 beside a real
                    // broker date. Parsing uses the current culture.
                    DateTime payer_factor = DateTime.TryParse(dt_for_last_recon.Rows[0]["Factor"].ToString(), out DateTime parsedFactor) ? parsedFactor : new DateTime(2020, 1, 1);
                    DateTime payer_broker = DateTime.TryParse(dt_for_last_recon.Rows[0]["Broker"].ToString(), out DateTime parsedBroker) ? parsedBroker : new DateTime(2020, 1, 1);
                    // In the custom format MM/dd/yyyy the slash stands for the current culture's
                    // date separator, so the output shows dots or dashes under cultures that
                    // define those.
                    statement = $"Last Reconciliation\nFactor:   {payer_factor.ToString("MM/dd/yyyy")}\nBroker:  {payer_broker.ToString("MM/dd/yyyy")}";
                }
                return statement;
            }
        }

        /// <summary>
        /// The file name is appended with no separator added, so the path falls inside the
        /// pre_doc_Destination folder only when that value already ends with a directory separator.
        /// </summary>
        public static string startUpControlsVisibilityStatus
        {
            get
            {
                return pre_doc_Destination + "startUpControls.txt";
            }
        }


        /// <summary>
        /// Only the existence of the marker file matters and its contents are never read: present
        /// gives the less-options caption, absent gives the more-options caption. Creating or
        /// deleting that file elsewhere is what flips this text.
        /// </summary>
        public static string startUpControlsVisibilityStatusText()
        {
            var str = "Show More Load Options";
            if (File.Exists(startUpControlsVisibilityStatus))
            {
                str = "Show Less Load Options";
            }
            return str;
        }




        /// <summary>
        /// This value is computed afresh from the assembly's version resource on each read.
        /// </summary>
        public static string version_
        {
            get
            {
                return get_version_info();
            }
        }

        public static void AddVersionNumber()
        {
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }






        /// <summary>
        /// Reads the Win32 file version resource of the file the executing assembly was loaded
        /// from. FileVersion is null when that file carries no version resource, and the method
        /// returns that null unchanged.
        /// </summary>
        public static string get_version_info()
        {
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return fileVersionInfo.FileVersion;
        }

        /// <summary>
        /// Hours 0 to 11 give morning, 12 to 17 give afternoon, and 18 to 23 give evening; for
        /// example, 17:59 reads Good afternoon... and 18:00 reads Good evening.... The label is
        /// restyled and made visible, and the method returns the same text it set.
        /// </summary>
        public static string salutation_(Label lblGreet)
        {
            string greet = DateTime.Now.Hour < 12 ? "morning" : DateTime.Now.Hour < 18 ? "afternoon" : "evening";
            lblGreet.Text = "Good " + greet + "...";
            lblGreet.Font = new Font(font_name_black, 14.0f, FontStyle.Italic);
            lblGreet.ForeColor = appColors.lightNavy2;
            lblGreet.Visible = true;

            return lblGreet.Text;
        }

        /// <summary>
        /// Splits miniListItems on commas without trimming. A space after a comma stays at the
        /// start of the next item, two commas in a row give an empty item, and an empty string
        /// gives a list holding one empty item.
        /// </summary>
        static List<string> front_MiniReportsListItems
        {
            get
            {
                return miniListItems.Split(',').ToList();
            }
        }

        /// <summary>
        /// Clearing before AddRange makes repeated calls replace the entries instead of appending a
        /// second copy. Any item selected before the call is gone afterwards.
        /// </summary>
        public static void setup_front_MiniReportOptions(ComboBox cmbShowFilteredLoadsCategory)
        {
            cmbShowFilteredLoadsCategory.Items.Clear();
            cmbShowFilteredLoadsCategory.Items.AddRange(front_MiniReportsListItems.ToArray());
        }

        /// <summary>
        /// txts and txtsNames are parallel lists matched by index, so txtsNames must hold at least
        /// as many entries as txts or indexing throws ArgumentOutOfRangeException; extra names are
        /// ignored. The name list, not each control's own Name property, decides alignment.
        /// </summary>
        public static void formatStartPageTextBoxes(List<TextBox> txts, List<string> txtsNames)
        {
            for (int i = 0; i < txts.Count; i++)
            {
                // Each box is made visible here, so a box hidden earlier reappears whenever this
                // runs.
                txts[i].Visible = true;
                txts[i].BackColor = appColors.inputs_BackColor;
                txts[i].ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                txts[i].Font = new Font(font_name_black, 12.0f, FontStyle.Bold);
                txts[i].BorderStyle = BorderStyle.Fixed3D;
                txts[i].CharacterCasing = CharacterCasing.Upper;
                // Only the entry named txtLoadInfoBrokerName is left-aligned. Every other box,
                // including any whose listed name differs in spelling or case, is centred.
                if (txtsNames[i] == "txtLoadInfoBrokerName")
                {
                    txts[i].TextAlign = HorizontalAlignment.Left;
                }
                else
                {
                    txts[i].TextAlign = HorizontalAlignment.Center;
                }

            }
        }

        /// <summary>
        /// This method follows the same parallel-list contract as the text box method: lblsNames is
        /// read by the index of lbls and must be at least as long.
        /// </summary>
        public static void formatStartPageLabels(List<Label> lbls, List<string> lblsNames)
        {
            for (int i = 0; i < lbls.Count; i++)
            {
                lbls[i].Visible = true;
                lbls[i].BackColor = appColors.lightLightGray;
                lbls[i].ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                lbls[i].BorderStyle = System.Windows.Forms.BorderStyle.None;

                // The two names in this list get the 14-point font and every other label gets 10
                // points. The match is an exact, case-sensitive comparison of the whole name.
                List<string> lblLoadInfoFields = "lblLoadInfoLoadNumber,lblLoadInfoBrokerName".Split(',').ToList();

                if (lblLoadInfoFields.Contains(lblsNames[i]))
                {
                    lbls[i].Font = new Font(font_name_semibold, 14.0f, FontStyle.Bold);
                }
                else
                {
                    lbls[i].Font = new Font(font_name_semibold, 10.0f, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Places the four grids in a fixed pixel layout within their parent. Grid one spans x 145
        /// to 387 and grid two starts at 386, so the two share a one-pixel seam; both are 90 pixels
        /// high from y 1. Grid three starts at y 92 and is 517 wide, so its right edge at 662 lines
        /// up with grid two's edge at 386 + 276. Grid four sits at (386, 70) with height 22, so it
        /// reaches y 92 where grid three begins and covers the lower part of grid two.
        /// </summary>
        public static void formatStartPageHoursOfServiceDGV(DataGridView dgvHoursOfService,
                                                            DataGridView dgvHoursOfService2,
                                                            DataGridView dgvHoursOfService3,
                                                            DataGridView dgvHoursOfService4)
        {
            try
            {
                dgvHoursOfService.Visible = true;
                dgvHoursOfService.Location = new Point(145, 1);
                dgvHoursOfService.Size = new Size(242, 90);
                // In Fill mode, columns share the grid's width in proportion to FillWeight, so the
                // weights set below decide how the width is split.
                dgvHoursOfService.AutoSizeColumnsMode
                    = DataGridViewAutoSizeColumnsMode.Fill;
                dgvHoursOfService.AllowUserToAddRows = false;
                dgvHoursOfService.RowHeadersVisible = false;
                // Header colours set on ColumnHeadersDefaultCellStyle only take effect while
                // visual styles for headers are turned off.
                dgvHoursOfService.EnableHeadersVisualStyles = false;
                dgvHoursOfService.ColumnHeadersHeight = 20;
                dgvHoursOfService.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                dgvHoursOfService.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9.0f, FontStyle.Regular);
                dgvHoursOfService.DefaultCellStyle.Font = new Font(font_name_semibold, 9.0f, FontStyle.Regular);
                dgvHoursOfService.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(135, 206, 250);
                dgvHoursOfService.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService.BackgroundColor = System.Drawing.Color.FromArgb(144, 238, 144);
                dgvHoursOfService.GridColor = System.Drawing.Color.FromArgb(160, 160, 160);
                dgvHoursOfService.BorderStyle = BorderStyle.FixedSingle;
                // Each cell draws only its top border, so rows are separated by horizontal lines
                // with no vertical lines between columns.
                dgvHoursOfService.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                // The column lookups are guarded because the Columns string indexer returns null
                // for an unknown name, and setting a property on null would throw. A grid bound
                // without Title or Value columns keeps those settings as they were.
                if (dgvHoursOfService.Columns.Contains("Title"))
                {
                    dgvHoursOfService.Columns["Title"].Visible = true;
                    dgvHoursOfService.Columns["Title"].FillWeight = 100;
                    dgvHoursOfService.Columns["Title"].HeaderText = "Title";
                    dgvHoursOfService.Columns["Title"].DefaultCellStyle.Format = "";
                    dgvHoursOfService.Columns["Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService.Columns["Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }
                if (dgvHoursOfService.Columns.Contains("Value"))
                {
                    dgvHoursOfService.Columns["Value"].Visible = true;
                    // With Title at 100 and Value at 50, Title takes two thirds of the 242-pixel
                    // width (about 161 pixels) and Value about 81, before borders.
                    dgvHoursOfService.Columns["Value"].FillWeight = 50;
                    dgvHoursOfService.Columns["Value"].HeaderText = "Value";
                    dgvHoursOfService.Columns["Value"].DefaultCellStyle.Format = "";
                    dgvHoursOfService.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService.Columns["Value"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }


                dgvHoursOfService2.Visible = true;
                dgvHoursOfService2.Location = new Point(386, 1);
                dgvHoursOfService2.Size = new Size(276, 90);
                dgvHoursOfService2.AutoSizeColumnsMode
                    = DataGridViewAutoSizeColumnsMode.Fill;
                dgvHoursOfService2.AllowUserToAddRows = false;
                dgvHoursOfService2.RowHeadersVisible = false;
                dgvHoursOfService2.EnableHeadersVisualStyles = false;
                dgvHoursOfService2.ColumnHeadersHeight = 20;
                dgvHoursOfService2.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                dgvHoursOfService2.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService2.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9.0f, FontStyle.Regular);
                dgvHoursOfService2.DefaultCellStyle.Font = new Font(font_name_semibold, 9.0f, FontStyle.Regular);
                dgvHoursOfService2.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(135, 206, 250);
                dgvHoursOfService2.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService2.BackgroundColor = System.Drawing.Color.FromArgb(135, 206, 250);
                dgvHoursOfService2.GridColor = System.Drawing.Color.FromArgb(160, 160, 160);
                dgvHoursOfService2.BorderStyle = BorderStyle.FixedSingle;
                dgvHoursOfService2.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService2.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService2.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService2.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                if (dgvHoursOfService2.Columns.Contains("Title"))
                {
                    dgvHoursOfService2.Columns["Title"].Visible = true;
                    dgvHoursOfService2.Columns["Title"].FillWeight = 100;
                    dgvHoursOfService2.Columns["Title"].HeaderText = "Title";
                    dgvHoursOfService2.Columns["Title"].DefaultCellStyle.Format = "";
                    dgvHoursOfService2.Columns["Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService2.Columns["Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }
                if (dgvHoursOfService2.Columns.Contains("Value"))
                {
                    dgvHoursOfService2.Columns["Value"].Visible = true;
                    // Here both columns weigh 100, so grid two splits its 276 pixels evenly, about
                    // 138 each.
                    dgvHoursOfService2.Columns["Value"].FillWeight = 100;
                    dgvHoursOfService2.Columns["Value"].HeaderText = "Value";
                    dgvHoursOfService2.Columns["Value"].DefaultCellStyle.Format = "";
                    dgvHoursOfService2.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService2.Columns["Value"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }


                dgvHoursOfService3.Visible = true;
                dgvHoursOfService3.Location = new Point(145, 92);
                dgvHoursOfService3.Size = new Size(517, 70);
                dgvHoursOfService3.AutoSizeColumnsMode
                    = DataGridViewAutoSizeColumnsMode.Fill;
                dgvHoursOfService3.AllowUserToAddRows = false;
                dgvHoursOfService3.RowHeadersVisible = false;
                dgvHoursOfService3.EnableHeadersVisualStyles = false;
                dgvHoursOfService3.ColumnHeadersHeight = 23;
                dgvHoursOfService3.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                dgvHoursOfService3.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService3.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9.0f, FontStyle.Regular);
                dgvHoursOfService3.DefaultCellStyle.Font = new Font(font_name_semibold, 9.0f, FontStyle.Regular);
                dgvHoursOfService3.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(144, 238, 144);
                dgvHoursOfService3.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService3.BackgroundColor = System.Drawing.Color.FromArgb(171, 171, 171);
                dgvHoursOfService3.GridColor = System.Drawing.Color.FromArgb(160, 160, 160);
                dgvHoursOfService3.BorderStyle = BorderStyle.FixedSingle;
                dgvHoursOfService3.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService3.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                dgvHoursOfService3.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService3.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                // Grids three and four configure only a Title column; any Value column they hold
                // is left as it is.
                if (dgvHoursOfService3.Columns.Contains("Title"))
                {
                    dgvHoursOfService3.Columns["Title"].Visible = true;
                    dgvHoursOfService3.Columns["Title"].FillWeight = 100;
                    dgvHoursOfService3.Columns["Title"].HeaderText = "Title";
                    dgvHoursOfService3.Columns["Title"].DefaultCellStyle.Format = "";
                    dgvHoursOfService3.Columns["Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService3.Columns["Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }


                dgvHoursOfService4.Visible = true;
                dgvHoursOfService4.Location = new Point(386, 70);
                dgvHoursOfService4.Size = new Size(276, 22);
                dgvHoursOfService4.AutoSizeColumnsMode
                    = DataGridViewAutoSizeColumnsMode.Fill;
                dgvHoursOfService4.AllowUserToAddRows = false;
                dgvHoursOfService4.RowHeadersVisible = false;
                dgvHoursOfService4.EnableHeadersVisualStyles = false;
                dgvHoursOfService4.ColumnHeadersHeight = 23;
                dgvHoursOfService4.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                dgvHoursOfService4.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService4.ColumnHeadersDefaultCellStyle.Font = new Font(font_name, 9.0f, FontStyle.Regular);
                dgvHoursOfService4.DefaultCellStyle.Font = new Font(font_name_semibold, 9.0f, FontStyle.Regular);
                dgvHoursOfService4.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(144, 238, 144);
                dgvHoursOfService4.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
                dgvHoursOfService4.BackgroundColor = System.Drawing.Color.FromArgb(171, 171, 171);
                dgvHoursOfService4.GridColor = System.Drawing.Color.FromArgb(160, 160, 160);
                dgvHoursOfService4.BorderStyle = BorderStyle.FixedSingle;
                // Unlike the other three grids, grid four draws all four cell borders, which gives
                // each cell a full box.
                dgvHoursOfService4.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService4.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService4.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                dgvHoursOfService4.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                if (dgvHoursOfService4.Columns.Contains("Title"))
                {
                    dgvHoursOfService4.Columns["Title"].Visible = true;
                    dgvHoursOfService4.Columns["Title"].FillWeight = 100;
                    dgvHoursOfService4.Columns["Title"].HeaderText = "Title";
                    dgvHoursOfService4.Columns["Title"].DefaultCellStyle.Format = "";
                    dgvHoursOfService4.Columns["Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    dgvHoursOfService4.Columns["Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                }

                // Headers are hidden on all four grids after their height, colours and fonts were
                // set. Those header settings only show if ColumnHeadersVisible is turned on again.
                dgvHoursOfService.ColumnHeadersVisible = dgvHoursOfService2.ColumnHeadersVisible = dgvHoursOfService3.ColumnHeadersVisible = dgvHoursOfService4.ColumnHeadersVisible = false;

                // Clearing the selection last removes the highlight a grid can give its current
                // cell, so no cell appears selected when the grids are shown.
                dgvHoursOfService.ClearSelection();
                dgvHoursOfService2.ClearSelection();
                dgvHoursOfService3.ClearSelection();
                dgvHoursOfService4.ClearSelection();
            }
            catch (Exception)
            {
            }
        }




    }
}
