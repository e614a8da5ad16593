/*
 * Wires up autocomplete on WinForms text and combo boxes. AutoCompleteParams carries a target
 * control, a data source (a DataTable, SQL text run through getData.get_dt, or a list of
 * AutoCompleteDataSource objects) and display settings. SetupAutoComplete applies these to a
 * Syncfusion AutoComplete component, choosing which columns show and which one is matched.
 * createAutoCompleteControl instead fills the built-in AutoCompleteCustomSource of each given box
 * from a plain string list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Syncfusion.Windows.Forms.Tools;
using System.Windows;
using System.Runtime.Caching;
using ELNEBEX.DataAccess;


namespace ELNEBEX.BusinessLogic.formats
{
	public class AutoCompleteParams
	{
		public ComboBox comboBox { get; set; }
		public TextBox textBox { get; set; }
		public MaskedTextBox mTextBox { get; set; }
		public DataTable dataTable { get; set; }
		public List<AutoCompleteDataSource> classDataSource { get; set; }
		public string SQL { get; set; }
		public List<int> visibleColumns { get; set; }
		public int matchingColumn { get; set; }
		public List<MinimumColumnWidth> minimumColumnWiths { get; set; }

		/// <summary>
		/// The target control is chosen in a fixed order: comboBox first, then textBox, then
		/// mTextBox. It is null when none of them is set.
		/// </summary>
		public Control ctrl
		{
			get
			{
				if (this.comboBox != null)
				{
					return this.comboBox;
				}
				else if (this.textBox != null)
				{
					return this.textBox;
				}
				else if (this.mTextBox != null)
				{
					return this.mTextBox;
				}
				return null;
			}
		}

		public class AutoCompleteDataSource: IAutoCompleteParamsClass
		{
			public string Status
			{
				get;set;
			}
			public string Number
			{
				get;
				set;
			}
			public string Name
			{
				get;
				set;
			}
			public string CellPhone
			{
				get;
				set;
			}
			public string EmailAddress
			{
				get;
				set;
			}
			public string Description
			{
				get;
				set;
			}
			public string Plate_Number
			{
				get;
				set;
			}
			public string VIN
			{
				get;
				set;
			}
		}

		public class MinimumColumnWidth
        {
			public int columnNumber { get; set; }
			public int columnWidth { get; set; }
			public string columnName { get; set; }
        }

		/// <summary>
		/// A DataTable takes priority over SQL, and either takes priority over classDataSource.
		/// With none of them set, the component keeps whatever DataSource it already had.
		/// </summary>
		public static void SetupAutoComplete(AutoCompleteParams autoComp, AutoComplete autoComplete)
		{
			if (autoComp.dataTable != null || !string.IsNullOrWhiteSpace(autoComp.SQL))
			{
				DataTable customer_info = new DataTable();
				if (autoComp.dataTable != null)
				{
					customer_info = autoComp.dataTable;
				}
				else if (!string.IsNullOrWhiteSpace(autoComp.SQL))
				{
					customer_info = getData.get_dt(autoComp.SQL);
				}

				// A table without an owning DataSet is first added to a new one. A table already
				// in a DataSet is left there, since a DataTable can belong to only one DataSet.
				DataSet ds_customer_info = new DataSet();
				if (customer_info.DataSet == null)
				{
					ds_customer_info.Tables.Add(customer_info);
				}

				autoComplete.DataSource = new DataView(customer_info);
			}
			else if (autoComp.classDataSource != null)
			{
				autoComplete.DataSource = autoComp.classDataSource;
			}

			autoComplete.EnableDuplicateValues = true;
			// SetAutoComplete runs before RefreshColumns. The column settings below are applied
			// only after RefreshColumns has built the column list; with no columns, nothing
			// further is styled.
			autoComplete.SetAutoComplete(autoComp.ctrl, AutoCompleteModes.SuggestAppend);
			autoComplete.RefreshColumns();
			autoComplete.AutoSortList = false;
			if (autoComplete.Columns.Count > 0)
			{
				// matchingColumn and every columnNumber in minimumColumnWiths index the refreshed
				// columns and must be in range. visibleColumns must not be null here. A column is
				// shown only if its index appears in that list; for example, visibleColumns {0, 2}
				// on three columns hides column 1.
				autoComplete.Columns[autoComp.matchingColumn].MatchingColumn = true;
				autoComplete.ShowColumnHeader = true;
				autoComplete.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
				autoComplete.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
				autoComplete.PreferredWidth = 500;

				for (int i = 0; i < autoComplete.Columns.Count; i++)
				{
					if (autoComp.visibleColumns.Where(a => a == i).Count() > 0)
					{
						autoComplete.Columns[i].Visible = true;
					}
					else
					{
						autoComplete.Columns[i].Visible = false;
					}
				}
				if (autoComp.minimumColumnWiths?.Count > 0)
                {
					for (int i = 0; i < autoComp.minimumColumnWiths.Count; i++)
					{
						autoComplete.Columns[autoComp.minimumColumnWiths[i].columnNumber].MinColumnWidth = autoComp.minimumColumnWiths[i].columnWidth;
					}
				}
				autoComplete.Style = AutoCompleteStyle.Office2008;
			}
		}
	}
	public class createAutoCompleteControl
	{
		/// <summary>
		/// Each box gets its own AutoCompleteStringCollection copied from valuesSource. An
		/// exception on one box does not stop the loop; it moves on to the next box.
		/// </summary>
		public createAutoCompleteControl(List<TextBox> controlToAutoComplete, List<string> valuesSource)
		{
			foreach (TextBox tBox in controlToAutoComplete)
			{
				try
				{
					tBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					tBox.AutoCompleteSource = AutoCompleteSource.CustomSource;

					AutoCompleteStringCollection list = new AutoCompleteStringCollection();
					list.AddRange(valuesSource.ToArray());

					tBox.AutoCompleteCustomSource = list;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Same as the first overload but uses Suggest mode, which lists matches without completing
		/// the typed text in place. The bool only selects this overload.
		/// </summary>
		public createAutoCompleteControl(List<TextBox> controlToAutoComplete, List<string> valuesSource, bool suggestOnly)
		{
			foreach (TextBox tBox in controlToAutoComplete)
			{
				try
				{
					tBox.AutoCompleteMode = AutoCompleteMode.Suggest;
					tBox.AutoCompleteSource = AutoCompleteSource.CustomSource;

					AutoCompleteStringCollection list = new AutoCompleteStringCollection();
					list.AddRange(valuesSource.ToArray());

					tBox.AutoCompleteCustomSource = list;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Combo box version using SuggestAppend, which both lists matches and completes the typed
		/// text.
		/// </summary>
		public createAutoCompleteControl(List<ComboBox> cmbToAutoComplete, List<string> valuesSource)
		{
			foreach (ComboBox cBox in cmbToAutoComplete)
			{
				try
				{
					cBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					cBox.AutoCompleteSource = AutoCompleteSource.CustomSource;

					AutoCompleteStringCollection list = new AutoCompleteStringCollection();
					list.AddRange(valuesSource.ToArray());

					cBox.AutoCompleteCustomSource = list;
				}
				catch
				{
				}
			}
		}
	}
}
