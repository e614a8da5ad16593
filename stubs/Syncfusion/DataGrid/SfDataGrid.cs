// Stand-in for Syncfusion's SfDataGrid (Syncfusion.WinForms.DataGrid): a control hosting a DataGridView
// (its TableControl) bound to the records of the DataSource it is given (DataTable, DataView or a list),
// with a column per record property reachable by MappingName, sorting by header click, a value filter on
// header right-click (AllowFiltering), View.Filter, selection, the add-new row, column sizing, copying to
// the clipboard (Ctrl+C) and the grid's events raised from the DataGridView's own. No grouping.
// Row indexes count the header row as 0; column indexes count the row header when it is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Data;
using Syncfusion.WinForms.Core;
using Syncfusion.WinForms.Core.Enums;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;

namespace Syncfusion.WinForms.DataGrid
{
    public class SfDataGrid : Control, ISupportInitialize
    {
        readonly ViewList shown;
        readonly Dictionary<GridColumn, string> filters = new Dictionary<GridColumn, string>();
        readonly ContextMenuStrip filterMenu = new ContextMenuStrip();
        internal PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
        object dataSource, newRecord, newValue;
        GridColumn sortColumn;
        bool sortDescending, building, sizeQueued, allowEditing = true, newRecordStarted, hasNewValue;
        internal bool sizing;
        int editedRow = -1;
        AutoSizeController autoSizeController;
        AutoSizeColumnsMode autoSizeColumnsMode = AutoSizeColumnsMode.None;
        GridSelectionMode selectionMode = GridSelectionMode.Single;
        SelectionUnit selectionUnit = SelectionUnit.Row;
        RowPosition addNewRowPosition;
        CopyOptions copyOption = CopyOptions.CopyData;

        public SfDataGrid()
        {
            shown = new ViewList(this);
            View = new CollectionViewAdv(this);
            autoSizeController = new AutoSizeController(this);
            var t = TableControl = new TableControl(this)
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeColumns = false, AllowUserToResizeRows = false, RowHeadersVisible = false,
                EnableHeadersVisualStyles = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText, BackgroundColor = SystemColors.Window,
                DataSource = shown,
            };
            Controls.Add(t);
            t.CellClick += (s, e) => { if (IsRecordCell(e)) CellClick?.Invoke(this, new CellClickEventArgs(Row(e.RowIndex), Column(e.ColumnIndex))); };
            t.CellDoubleClick += (s, e) => { if (IsRecordCell(e)) CellDoubleClick?.Invoke(this, new CellClickEventArgs(Row(e.RowIndex), Column(e.ColumnIndex))); };
            t.ColumnHeaderMouseClick += (s, e) => HeaderClick(e, false);
            t.ColumnHeaderMouseDoubleClick += (s, e) => HeaderClick(e, true);
            t.CellFormatting += OnCellFormatting;
            t.CellPainting += OnCellPainting;
            t.RowPostPaint += OnRowPostPaint;
            t.CellBeginEdit += (s, e) =>
            {
                var a = new CurrentCellBeginEditEventArgs(Row(e.RowIndex));
                CurrentCellBeginEdit?.Invoke(this, a);
                e.Cancel = a.Cancel;
                if (!e.Cancel && IsNewRecordRow(e.RowIndex) && !newRecordStarted) StartNewRecord(e.RowIndex);
            };
            t.CellValidating += OnCellValidating;
            t.CellValueChanged += (s, e) => editedRow = e.RowIndex;
            t.CellEndEdit += (s, e) =>
            {
                var record = RowData(e.RowIndex);
                if (hasNewValue && record != null && !Columns[e.ColumnIndex].prop.IsReadOnly)
                    Columns[e.ColumnIndex].prop.SetValue(record, ConvertTo(newValue, Columns[e.ColumnIndex].prop.PropertyType));
                hasNewValue = false;
                CurrentCellEndEdit?.Invoke(this, new CurrentCellEndEditEventArgs(this, Row(e.RowIndex), Column(e.ColumnIndex)));
                t.Invalidate();
            };
            t.RowLeave += (s, e) => LeaveRow(e.RowIndex);
            t.EditingControlShowing += (s, e) => EditingControlShowing?.Invoke(this, new DataGridEditingControlShowingEventArgs(new CellStyleInfo(e.CellStyle, t.Font)));
            t.SelectionChanged += (s, e) => { if (!building) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); };
            t.ColumnDisplayIndexChanged += (s, e) => { if (!building) ColumnDragging?.Invoke(this, new ColumnDraggingEventArgs()); };
            t.ColumnWidthChanged += (s, e) => { if (!sizing && !building) Columns[e.Column.Index].explicitWidth = true; };
            t.DataError += (s, e) => e.ThrowException = false;
            t.DragOver += (s, e) => OnDragOver(e);
            t.DragDrop += (s, e) => OnDragDrop(e);
        }

        public event CellClickEventHandler CellClick;
        public event CellClickEventHandler CellDoubleClick;
        public event QueryCellStyleEventHandler QueryCellStyle;
        public event QueryRowStyleEventHandler QueryRowStyle;
        public event SelectionChangedEventHandler SelectionChanged;
        public event FilterChangedEventHandler FilterChanged;
        public event DataSourceChangedEventHandler DataSourceChanged;
        public event ColumnDraggingEventHandler ColumnDragging;
        public event EventHandler<CurrentCellBeginEditEventArgs> CurrentCellBeginEdit;
        public event EventHandler<CurrentCellEndEditEventArgs> CurrentCellEndEdit;
        public event EventHandler<CurrentCellValidatingEventArgs> CurrentCellValidating;
        public event EventHandler<RowValidatingEventArgs> RowValidating;
        public event EventHandler<AddNewRowInitiatingEventArgs> AddNewRowInitiating;
        public event EventHandler<DataGridEditingControlShowingEventArgs> EditingControlShowing;

        public TableControl TableControl { get; }
        public Columns Columns { get; } = new Columns();
        public CollectionViewAdv View { get; }

        public DataGridStyle Style
        {
            get => new DataGridStyle(TableControl);
            set
            {
                TableControl.DefaultCellStyle = new DataGridViewCellStyle(value.Cell);
                TableControl.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle(value.Header);
            }
        }

        /// <summary>Setting it makes a column for each property of the records and shows them all, unfiltered.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (Source is IBindingList old) old.ListChanged -= SourceListChanged;
                dataSource = value;
                if (Source is IBindingList now) now.ListChanged += SourceListChanged;
                building = true;
                TableControl.DataSource = null;
                props = Source == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(Source);
                BuildColumns();
                filters.Clear();
                View.Filter = null;
                if (sortColumn != null) sortColumn = Columns[sortColumn.MappingName];
                RebuildView();
                TableControl.DataSource = shown;
                building = false;
                DataSourceChanged?.Invoke(this, new DataSourceChangedEventArgs());
            }
        }

        object Source => dataSource is DataTable table ? table.DefaultView : dataSource;
        internal int RecordCount => shown.Count - (newRecord != null ? 1 : 0);
        /// <summary>The records shown, without the add-new row's record.</summary>
        internal IEnumerable<object> Records => shown.Take(RecordCount);

        public AutoSizeColumnsMode AutoSizeColumnsMode { get => autoSizeColumnsMode; set { autoSizeColumnsMode = value; QueueSize(); } }
        public AutoSizeController AutoSizeController { get => autoSizeController; set { autoSizeController = value; QueueSize(); } }

        public bool AllowEditing { get => allowEditing; set { allowEditing = value; ApplyEditing(); } }
        public bool AllowSorting { get; set; } = true;
        public bool AllowTriStateSorting { get; set; }
        public bool AllowFiltering { get; set; }
        /// <summary>
        /// AllowGrouping and ShowGroupDropArea are stored and never read in this stub, so no rows
        /// are grouped and no drop area is shown. Syncfusion's grid, by contrast, shows the group
        /// drop area and groups rows by the columns dragged into it when these are set.
        /// </summary>
        public bool AllowGrouping { get; set; }
        public bool ShowGroupDropArea { get; set; }
        public bool AllowSelectionOnMouseDown { get; set; }
        public SortClickAction SortClickAction { get; set; }
        /// <summary>
        /// EditorSelectionBehavior is stored and never read here, so the editor keeps the
        /// DataGridView's own text selection. In Syncfusion's grid, SelectAll selects the whole
        /// text when editing starts, and MoveLast puts the caret at the end.
        /// </summary>
        public EditorSelectionBehavior EditorSelectionBehavior { get; set; }
        public string AddNewRowText { get; set; }
        public bool AllowResizingColumns { get => TableControl.AllowUserToResizeColumns; set => TableControl.AllowUserToResizeColumns = value; }
        public bool AllowDraggingColumns { get => TableControl.AllowUserToOrderColumns; set => TableControl.AllowUserToOrderColumns = value; }
        public bool ShowRowHeader { get => TableControl.RowHeadersVisible; set { TableControl.RowHeadersVisible = value; QueueSize(); } }
        public int RowHeaderWidth { get => TableControl.RowHeadersWidth; set { TableControl.RowHeadersWidth = Math.Max(4, value); QueueSize(); } }

        /// <summary>0 hides the header row.</summary>
        public int HeaderRowHeight
        {
            get => TableControl.ColumnHeadersVisible ? TableControl.ColumnHeadersHeight : 0;
            set { TableControl.ColumnHeadersVisible = value > 0; if (value > 0) TableControl.ColumnHeadersHeight = Math.Max(4, value); }
        }

        public GridSelectionMode SelectionMode
        {
            get => selectionMode;
            // Multiple and Extended both map to the DataGridView's MultiSelect, so both select
            // several rows with Ctrl and Shift, as Windows Forms does. In Syncfusion's grid,
            // Multiple toggles a row's selection on each plain click, and only Extended uses Ctrl
            // and Shift.
            set { selectionMode = value; TableControl.MultiSelect = value == GridSelectionMode.Multiple || value == GridSelectionMode.Extended; }
        }

        public SelectionUnit SelectionUnit
        {
            get => selectionUnit;
            set
            {
                selectionUnit = value;
                TableControl.SelectionMode = value == SelectionUnit.Row ? DataGridViewSelectionMode.FullRowSelect
                    : value == SelectionUnit.Cell ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.RowHeaderSelect;
            }
        }

        public RowPosition AddNewRowPosition
        {
            get => addNewRowPosition;
            // Top and Bottom are treated alike in this stub: AddNewRecordRow always appends the
            // add-new row after the records. Syncfusion's grid shows it above the records when the
            // position is Top.
            set { addNewRowPosition = value; RebuildView(); }
        }

        public CopyOptions CopyOption
        {
            get => copyOption;
            set { copyOption = value; TableControl.ClipboardCopyMode = value == CopyOptions.None ? DataGridViewClipboardCopyMode.Disable : DataGridViewClipboardCopyMode.EnableWithoutHeaderText; }
        }

        /// <summary>The records of the selected rows (or of the rows of the selected cells), top to bottom.</summary>
        public List<object> SelectedItems => TableControl.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
            .Distinct().Where(i => i >= 0 && i < RecordCount).OrderBy(i => i).Select(i => shown[i]).ToList();
        public object SelectedItem => SelectedItems.FirstOrDefault();

        /// <summary>Removes the header filters.</summary>
        public void ClearFilters()
        {
            filters.Clear();
            RebuildView();
        }

        public override bool Focused => ContainsFocus;
        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; TableControl.AllowDrop = value; } }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (TableControl != null) TableControl.BackgroundColor = BackColor;
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); QueueSize(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); QueueSize(); }

        /// <summary>Sizes the columns once the current batch of changes is done.</summary>
        internal void QueueSize()
        {
            if (sizeQueued || !IsHandleCreated) return;
            sizeQueued = true;
            BeginInvoke((Action)(() => { sizeQueued = false; autoSizeController?.Refresh(this); }));
        }

        /// <summary>Width the columns can fill: the table's client width less the row header and a shown vertical scroll bar.</summary>
        internal int ViewWidth
        {
            get
            {
                var t = TableControl;
                var bar = t.Controls.OfType<VScrollBar>().FirstOrDefault();
                return t.ClientSize.Width - (t.RowHeadersVisible ? t.RowHeadersWidth : 0) - (bar != null && bar.Visible ? bar.Width : 0);
            }
        }

        void BuildColumns()
        {
            TableControl.Columns.Clear();
            Columns.Clear();
            foreach (PropertyDescriptor p in props)
            {
                var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (!type.IsValueType && type != typeof(string) && type != typeof(object)) continue;
                var col = type == typeof(bool) ? new DataGridViewCheckBoxColumn { ThreeState = type != p.PropertyType } : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                col.Name = col.DataPropertyName = p.Name;
                col.HeaderText = p.DisplayName;
                col.ValueType = p.PropertyType;
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                col.MinimumWidth = 2;
                TableControl.Columns.Add(col);
                Columns.Add(new GridColumn(this, col, p));
            }
            ApplyEditing();
        }

        internal void ApplyEditing()
        {
            foreach (var c in Columns) c.col.ReadOnly = c.prop.IsReadOnly || !c.AllowEditing;
        }

        /// <summary>Shows the source's records that pass View.Filter and the header filters, in the sort order.</summary>
        internal void RebuildView()
        {
            var items = ((Source as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>());
            var filter = View.Filter;
            if (filter != null) items = items.Where(o => filter(o));
            foreach (var f in filters) { var column = f.Key; var value = f.Value; items = items.Where(o => ValueText(column, o) == value); }
            if (sortColumn != null)
            {
                var sort = sortColumn.prop;
                var comparer = Comparer<object>.Create(CompareValues);
                items = sortDescending ? items.OrderByDescending(o => sort.GetValue(o), comparer) : items.OrderBy(o => sort.GetValue(o), comparer);
            }
            var records = items.ToList();
            editedRow = -1;
            bool outer = building;
            building = true;
            shown.RaiseListChangedEvents = false;
            shown.Clear();
            foreach (var o in records) shown.Add(o);
            newRecord = null;
            if (AddNewRowPosition != RowPosition.None) AddNewRecordRow();
            shown.RaiseListChangedEvents = true;
            shown.ResetBindings();
            building = outer;
            foreach (var c in Columns)
                c.col.HeaderCell.SortGlyphDirection = c != sortColumn ? SortOrder.None : sortDescending ? SortOrder.Descending : SortOrder.Ascending;
            QueueSize();
        }

        void SourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || TableControl.IsCurrentCellInEditMode) TableControl.Invalidate();
            else RebuildView();
        }

        // The add-new row (for list sources) is a new record shown last; editing it raises AddNewRowInitiating,
        // and leaving the row adds the record to the source and opens a new add-new row.
        bool IsNewRecordRow(int row) => newRecord != null && row == RecordCount;

        void AddNewRecordRow()
        {
            // In this stub, only a list source gets an add-new row, and only if its item type has
            // a parameterless constructor; a DataTable, seen through its DataView, never gets one.
            // Syncfusion's grid also adds new rows to a DataTable source.
            var type = Source is IList && !(Source is DataView) ? ListBindingHelper.GetListItemType(Source) : null;
            if (type == null || type.GetConstructor(Type.EmptyTypes) == null) return;
            newRecordStarted = false;
            shown.Add(newRecord = Activator.CreateInstance(type));
        }

        /// <summary>
        /// Validates an edited row as the user leaves it (RowValidating; an invalid row gets the current cell back),
        /// then commits the add-new row's record. Done on RowLeave, which Mono's DataGridView raises too.
        /// </summary>
        void LeaveRow(int row)
        {
            if (row == editedRow && RowValidating != null)
            {
                var a = new RowValidatingEventArgs(Row(row));
                RowValidating(this, a);
                if (!a.IsValid)
                {
                    int column = Math.Max(0, TableControl.CurrentCellAddress.X);
                    BeginInvoke((Action)(() => { if (row < TableControl.RowCount) TableControl.CurrentCell = TableControl[column, row]; }));
                    return;
                }
            }
            if (row == editedRow) editedRow = -1;
            if (IsNewRecordRow(row) && newRecordStarted) CommitNewRecord();
        }

        void StartNewRecord(int row)
        {
            newRecordStarted = true;
            var a = new AddNewRowInitiatingEventArgs(newRecord);
            AddNewRowInitiating?.Invoke(this, a);
            if (a.NewObject != newRecord) shown[row] = newRecord = a.NewObject;
            TableControl.InvalidateRow(row);
        }

        void CommitNewRecord()
        {
            ((IList)Source).Add(newRecord);
            newRecord = null;
            BeginInvoke((Action)(() => { if (newRecord == null && AddNewRowPosition != RowPosition.None) AddNewRecordRow(); }));
        }

        static string ValueText(GridColumn column, object record)
        {
            var v = column.prop.GetValue(record);
            return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            try { return Comparer.Default.Compare(a, b); }
            catch (ArgumentException) { return string.CompareOrdinal(a.ToString(), b.ToString()); }
        }

        internal static object ConvertTo(object value, Type type)
        {
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || u.IsInstanceOfType(value)) return value;
            if (value is string s) return s.Length == 0 && u != type ? null : TypeDescriptor.GetConverter(u).ConvertFromString(null, CultureInfo.CurrentCulture, s);
            return Convert.ChangeType(value, u, CultureInfo.CurrentCulture);
        }

        bool IsRecordCell(DataGridViewCellEventArgs e) => e.RowIndex >= 0 && e.RowIndex < RecordCount && e.ColumnIndex >= 0;
        object RowData(int row) => row >= 0 && row < shown.Count ? shown[row] : null;
        DataRowBase Row(int row) => new DataRowBase(row + 1, RowData(row));
        DataColumnBase Column(int column) => new DataColumnBase(column + (ShowRowHeader ? 1 : 0), column >= 0 && column < Columns.Count ? Columns[column] : null);

        void HeaderClick(DataGridViewCellMouseEventArgs e, bool doubleClick)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            var c = Columns[e.ColumnIndex];
            if (e.Button == MouseButtons.Right)
            {
                // Filtering in this stub is a menu shown on right-clicking a column header, and it
                // keeps one value per column. Syncfusion's grid instead shows a filter icon in the
                // header, which opens a popup with check boxes for several values plus advanced
                // filters.
                if (AllowFiltering && !doubleClick) ShowFilterMenu(c);
                return;
            }
            if (e.Button != MouseButtons.Left || !AllowSorting || doubleClick != (SortClickAction == SortClickAction.DoubleClick)) return;
            if (sortColumn != c) { sortColumn = c; sortDescending = false; }
            else if (!sortDescending) sortDescending = true;
            else if (AllowTriStateSorting) sortColumn = null;
            else sortDescending = false;
            RebuildView();
        }

        /// <summary>Lists the column's values shown: picking one shows only its records, "(All)" removes the column's filter.</summary>
        void ShowFilterMenu(GridColumn c)
        {
            filterMenu.Items.Clear();
            filterMenu.Items.Add("(All)", null, (s, e) => SetFilter(c, null));
            filters.TryGetValue(c, out var current);
            foreach (var v in Records.Select(o => ValueText(c, o)).Distinct().OrderBy(v => v).Take(500))
                ((ToolStripMenuItem)filterMenu.Items.Add(v.Length == 0 ? "(Blanks)" : v, null, (s, e) => SetFilter(c, v))).Checked = v == current;
            filterMenu.Show(TableControl, TableControl.PointToClient(Cursor.Position));
        }

        void SetFilter(GridColumn c, string value)
        {
            if (value == null) filters.Remove(c); else filters[c] = value;
            RebuildView();
            FilterChanged?.Invoke(this, new FilterChangedEventArgs());
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (IsNewRecordRow(e.RowIndex) && !newRecordStarted && e.DesiredType == typeof(string)) { e.Value = ""; e.FormattingApplied = true; }
            if (e.RowIndex < 0 || e.RowIndex >= RecordCount || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            var style = new CellStyleInfo(e.CellStyle, TableControl.Font);
            QueryRowStyle?.Invoke(this, new QueryRowStyleEventArgs(style, e.RowIndex + 1, RowType.DefaultRow, shown[e.RowIndex]));
            if (QueryCellStyle == null) return;
            var v = e.Value;
            var text = v == null || v is DBNull ? "" : v is IFormattable f ? f.ToString(e.CellStyle.Format, e.CellStyle.FormatProvider) : v.ToString();
            QueryCellStyle(this, new QueryCellStyleEventArgs(style, Columns[e.ColumnIndex], Row(e.RowIndex), Column(e.ColumnIndex).ColumnIndex, text));
        }

        /// <summary>Paints a style's Interior (from the cell, its column or the grid) as a gradient behind the content.</summary>
        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count || e.RowIndex < -1) return;
            var t = TableControl;
            var col = Columns[e.ColumnIndex].col;
            var brush = (e.RowIndex < 0 ? col.HeaderCell.Style.Tag ?? t.ColumnHeadersDefaultCellStyle.Tag
                : e.CellStyle.Tag ?? col.DefaultCellStyle.Tag ?? t.DefaultCellStyle.Tag) as BrushInfo;
            var r = e.CellBounds;
            if (brush == null || (e.State & DataGridViewElementStates.Selected) != 0 || r.Width <= 0 || r.Height <= 0) return;
            brush.Fill(e.Graphics, r);
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Background);
            e.Handled = true;
        }

        void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var t = TableControl;
            if (!IsNewRecordRow(e.RowIndex) || newRecordStarted || string.IsNullOrEmpty(AddNewRowText) || t.CurrentCellAddress.Y == e.RowIndex) return;
            var r = e.RowBounds;
            if (t.RowHeadersVisible) { r.X += t.RowHeadersWidth; r.Width -= t.RowHeadersWidth; }
            TextRenderer.DrawText(e.Graphics, AddNewRowText, t.Font, r, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        /// <summary>Raised for an edited value; a replaced NewValue is written to the record when the edit ends.</summary>
        void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var t = TableControl;
            if (CurrentCellValidating == null || !t.IsCurrentCellInEditMode || e.ColumnIndex < 0) return;
            var a = new CurrentCellValidatingEventArgs(e.FormattedValue, Columns[e.ColumnIndex], RowData(e.RowIndex));
            CurrentCellValidating(this, a);
            if (!a.IsValid) { e.Cancel = true; t.CancelEdit(); t.EndEdit(); return; }
            if (!Equals(a.NewValue, e.FormattedValue)) { newValue = a.NewValue; hasNewValue = true; }
        }
    }

    /// <summary>The DataGridView that shows the grid's records.</summary>
    public class TableControl : DataGridView
    {
        internal TableControl(SfDataGrid grid) { Grid = grid; DoubleBuffered = true; }
        internal SfDataGrid Grid { get; }
    }

    /// <summary>The records shown, in display order; what the DataGridView is bound to.</summary>
    class ViewList : BindingList<object>, ITypedList
    {
        readonly SfDataGrid grid;
        internal ViewList(SfDataGrid grid) { this.grid = grid; }
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => grid.props;
        public string GetListName(PropertyDescriptor[] listAccessors) => "";
    }

    public class Columns : List<GridColumn>
    {
        /// <summary>The column of that MappingName, or null.</summary>
        public GridColumn this[string mappingName] => Find(c => c.MappingName == mappingName);
    }

    public class GridColumn
    {
        readonly SfDataGrid grid;
        internal readonly DataGridViewColumn col;
        internal readonly PropertyDescriptor prop;
        internal bool explicitWidth;
        bool? allowEditing;
        AutoSizeColumnsMode autoSizeColumnsMode;

        internal GridColumn(SfDataGrid grid, DataGridViewColumn col, PropertyDescriptor prop) { this.grid = grid; this.col = col; this.prop = prop; }

        public string MappingName => prop.Name;
        public string HeaderText { get => col.HeaderText; set => col.HeaderText = value; }
        public bool Visible { get => col.Visible; set { col.Visible = value; grid.QueueSize(); } }
        /// <summary>Setting it fixes the width; otherwise the sizer sets it.</summary>
        public double Width { get => col.Width; set { explicitWidth = true; SetWidth(value); grid.QueueSize(); } }
        public double ActualWidth => col.Width;
        public string Format { get => col.DefaultCellStyle.Format; set => col.DefaultCellStyle.Format = value; }
        public CellStyleInfo CellStyle => new CellStyleInfo(col.DefaultCellStyle, grid.TableControl.DefaultCellStyle.Font ?? grid.TableControl.Font);
        public CellStyleInfo HeaderStyle => new CellStyleInfo(col.HeaderCell.Style, grid.TableControl.ColumnHeadersDefaultCellStyle.Font ?? grid.TableControl.Font);
        /// <summary>Unset, it follows the grid's AllowEditing.</summary>
        public bool AllowEditing { get => allowEditing ?? grid.AllowEditing; set { allowEditing = value; grid.ApplyEditing(); } }
        /// <summary>
        /// AllowDragging is stored only in this stub; column reordering follows the grid's
        /// AllowDraggingColumns for every column alike. Syncfusion's grid lets a column's own
        /// AllowDragging decide for that column.
        /// </summary>
        public bool AllowDragging { get; set; }
        public bool AllowHeaderTextWrapping
        {
            get => col.HeaderCell.Style.WrapMode == DataGridViewTriState.True;
            set => col.HeaderCell.Style.WrapMode = value ? DataGridViewTriState.True : DataGridViewTriState.False;
        }
        public AutoSizeColumnsMode AutoSizeColumnsMode { get => autoSizeColumnsMode; set { autoSizeColumnsMode = value; grid.QueueSize(); } }

        /// <summary>Width of the widest shown value (and of the header text).</summary>
        internal int ContentWidth(bool withHeader)
        {
            var t = grid.TableControl;
            var font = col.DefaultCellStyle.Font ?? t.DefaultCellStyle.Font ?? t.Font;
            var format = col.DefaultCellStyle.Format;
            var texts = new HashSet<string>(grid.Records.Select(o => prop.GetValue(o))
                .Select(v => v is IFormattable f ? f.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(v)));
            int width = texts.Select(x => TextRenderer.MeasureText(x, font).Width).DefaultIfEmpty(0).Max();
            if (withHeader) width = Math.Max(width, TextRenderer.MeasureText(HeaderText, t.ColumnHeadersDefaultCellStyle.Font ?? t.Font).Width + 16);
            return width + 8;
        }

        internal void SetWidth(double width)
        {
            grid.sizing = true;
            col.Width = (int)Math.Min(Math.Max(width >= 0 ? width : 0, col.MinimumWidth), 65536);
            grid.sizing = false;
        }
    }

    /// <summary>
    /// Sizes the visible columns that have no width of their own: AllCells/AllCellsExceptHeader to their content,
    /// Fill/Custom (and the last column under AllCellsWithLastColumnFill) share what is left through SetFillWidth.
    /// </summary>
    public class AutoSizeController
    {
        /// <summary>
        /// The grid argument is ignored in this stub. Refresh is handed whichever grid holds this
        /// controller, whereas Syncfusion's controller works on the grid it was constructed for.
        /// </summary>
        public AutoSizeController(SfDataGrid dataGrid) { }

        internal void Refresh(SfDataGrid grid)
        {
            var columns = grid.Columns.Where(c => c.Visible).ToList();
            var fill = new List<GridColumn>();
            double used = 0;
            foreach (var c in columns)
            {
                var mode = c.AutoSizeColumnsMode != AutoSizeColumnsMode.NotSet ? c.AutoSizeColumnsMode
                    : grid.AutoSizeColumnsMode != AutoSizeColumnsMode.AllCellsWithLastColumnFill ? grid.AutoSizeColumnsMode
                    : c == columns.Last() ? AutoSizeColumnsMode.Fill : AutoSizeColumnsMode.AllCells;
                if (!c.explicitWidth)
                {
                    if (mode == AutoSizeColumnsMode.Fill || mode == AutoSizeColumnsMode.Custom) { fill.Add(c); continue; }
                    if (mode == AutoSizeColumnsMode.AllCells || mode == AutoSizeColumnsMode.AllCellsExceptHeader)
                        SetColumnWidth(c, c.ContentWidth(mode == AutoSizeColumnsMode.AllCells));
                }
                used += c.ActualWidth;
            }
            if (fill.Count > 0) SetFillWidth(Math.Max(0, grid.ViewWidth - used), fill);
        }

        /// <summary>Shares the width evenly.</summary>
        protected virtual void SetFillWidth(double remainingColumnWidth, IEnumerable<GridColumn> remainingColumns)
        {
            var columns = remainingColumns.ToList();
            for (int i = 0; i < columns.Count; i++)
                remainingColumnWidth -= SetColumnWidth(columns[i], Math.Floor(remainingColumnWidth / (columns.Count - i)));
        }

        /// <summary>Sets the width within the column's limits and returns the width it got.</summary>
        protected double SetColumnWidth(GridColumn column, double width)
        {
            column.SetWidth(width);
            return column.ActualWidth;
        }
    }

    public static class DataGridIndexResolver
    {
        /// <summary>The index in View.Records of a grid row index, or -1 for the header and rows that are no record.</summary>
        public static int ResolveToRecordIndex(TableControl table, int rowIndex)
        {
            int i = rowIndex - 1;
            return i >= 0 && i < table.Grid.RecordCount ? i : -1;
        }

        /// <summary>The index in Columns of a grid column index, or -1 for the row header and indexes out of range.</summary>
        public static int ResolveToGridVisibleColumnIndex(TableControl table, int columnIndex)
        {
            int i = columnIndex - (table.RowHeadersVisible ? 1 : 0);
            return i >= 0 && i < table.Grid.Columns.Count ? i : -1;
        }
    }
}
