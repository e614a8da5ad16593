// Stand-in for Syncfusion.Windows.Forms.Tools.AutoComplete (Syncfusion Essential Studio, not served): a component that
// offers completions to the text and combo boxes it is set on. The rows of its DataSource (a DataView, DataTable or list
// of objects) whose matching column starts with the typed text (holds it, in MultiSuggestExtended) are listed under the
// box with the visible columns, and the append modes fill in the rest of the first match. Arrow keys browse the list,
// Enter or a click picks a row: the box gets the row's matching value and AutoCompleteItemSelected hands on all its values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Core;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum AutoCompleteModes { None, Suggest, AutoSuggest, SuggestAppend, All, Both, MultiSuggestExtended }

    public enum AutoCompleteStyle { Default, System, Simple, AllBorders, AutoSuggest, Suggest, AutoComplete, Metro, Office2007, Office2008, Office2010, Office2016Colorful }

    public delegate void AutoCompleteItemEventHandler(object sender, AutoCompleteItemEventArgs args);

    public class AutoCompleteItemEventArgs : EventArgs
    {
        public AutoCompleteItemEventArgs(object[] itemArray) { ItemArray = itemArray; }

        /// <summary>The values of the row, in column order.</summary>
        public object[] ItemArray { get; }
    }

    public class AutoCompleteColumnInfo
    {
        public AutoCompleteColumnInfo(string name) { ColumnName = name; }

        public string ColumnName { get; }
        public bool Visible { get; set; } = true;
        public bool MatchingColumn { get; set; }
        public int MinColumnWidth { get; set; }
    }

    public class AutoComplete : BaseComponent, ISupportInitialize
    {
        private readonly Dictionary<Control, AutoCompleteModes> boxes = new Dictionary<Control, AutoCompleteModes>();
        private ListView list;
        private Control active;
        private List<object[]> shown = new List<object[]>();
        private bool filling, deleting;

        public AutoComplete() { }
        public AutoComplete(IContainer container) { container?.Add(this); }

        public object DataSource { get; set; }
        public List<AutoCompleteColumnInfo> Columns { get; } = new List<AutoCompleteColumnInfo>();
        public bool EnableDuplicateValues { get; set; }
        public bool AutoSortList { get; set; } = true;
        public bool ShowColumnHeader { get; set; }
        public Font HeaderFont { get; set; }
        public Font ItemFont { get; set; }
        public int PreferredWidth { get; set; }
        /// <summary>
        /// Style and MetroColor are only stored in this stub and change nothing in the listed
        /// suggestions, unlike Syncfusion's AutoComplete, which themes its drop-down with them.
        /// </summary>
        public AutoCompleteStyle Style { get; set; }
        public Color MetroColor { get; set; }
        /// <summary>The form that holds the list when the box is on none.</summary>
        public Form ParentForm { get; set; }

        public event AutoCompleteItemEventHandler AutoCompleteItemSelected;
        public event AutoCompleteItemEventHandler AutoCompleteItemBrowsed;

        /// <summary>Builds Columns from the properties of the DataSource's rows.</summary>
        public void RefreshColumns()
        {
            Columns.Clear();
            if (DataSource != null)
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(DataSource))
                    Columns.Add(new AutoCompleteColumnInfo(p.Name));
        }

        /// <summary>Offers completions to the box in the given mode; None stops them.</summary>
        public void SetAutoComplete(Control box, AutoCompleteModes mode)
        {
            if (box == null) return;
            boxes[box] = mode;
            box.TextChanged -= OnTextChanged;
            box.KeyDown -= OnKeyDown;
            box.Leave -= OnLeave;
            if (mode == AutoCompleteModes.None) return;
            box.TextChanged += OnTextChanged;
            box.KeyDown += OnKeyDown;
            box.Leave += OnLeave;
        }

        private int MatchIndex => Math.Max(0, Columns.FindIndex(c => c.MatchingColumn));

        private IEnumerable<object[]> Rows()
        {
            if (DataSource == null || !(ListBindingHelper.GetList(DataSource) is IEnumerable items)) yield break;
            var props = ListBindingHelper.GetListItemProperties(DataSource).Cast<PropertyDescriptor>().ToList();
            foreach (var item in items)
                yield return props.Select(p => p.GetValue(item)).ToArray();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            var box = (Control)sender;
            if (filling || !box.ContainsFocus || !boxes.TryGetValue(box, out var mode)) return;
            string typed = box.Text;
            if (typed.Length == 0) { Hide(); return; }

            int m = MatchIndex;
            Func<object[], string> key = r => m < r.Length ? Convert.ToString(r[m]) : "";
            var rows = Rows().Where(r => mode == AutoCompleteModes.MultiSuggestExtended
                ? key(r).IndexOf(typed, StringComparison.CurrentCultureIgnoreCase) >= 0
                : key(r).StartsWith(typed, StringComparison.CurrentCultureIgnoreCase));
            if (!EnableDuplicateValues) rows = rows.GroupBy(key, StringComparer.CurrentCultureIgnoreCase).Select(g => g.First());
            if (AutoSortList) rows = rows.OrderBy(key, StringComparer.CurrentCultureIgnoreCase);
            shown = rows.ToList();

            bool append = mode == AutoCompleteModes.SuggestAppend || mode == AutoCompleteModes.All || mode == AutoCompleteModes.Both;
            if (append && !deleting && shown.Count > 0 && key(shown[0]).StartsWith(typed, StringComparison.CurrentCultureIgnoreCase))
            {
                string full = key(shown[0]);
                SetText(box, typed + full.Substring(typed.Length));
                Select(box, typed.Length, full.Length - typed.Length);
            }
            Show(box);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            deleting = e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete;
            if (list == null || !list.Visible || active != sender) return;
            int i = list.SelectedIndices.Count > 0 ? list.SelectedIndices[0] : -1;
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                i = Math.Max(0, Math.Min(shown.Count - 1, i + (e.KeyCode == Keys.Down ? 1 : -1)));
                list.Items[i].Selected = true;
                list.EnsureVisible(i);
                AutoCompleteItemBrowsed?.Invoke(this, new AutoCompleteItemEventArgs(shown[i]));
            }
            else if (e.KeyCode == Keys.Enter) Pick(Math.Max(0, i));
            else if (e.KeyCode == Keys.Escape) Hide();
            else return;
            e.Handled = e.SuppressKeyPress = true;
        }

        private void OnLeave(object sender, EventArgs e)
        {
            var box = (Control)sender;
            if (box.IsHandleCreated) box.BeginInvoke((Action)(() => { if (list != null && !list.Focused) Hide(); }));
        }

        /// <summary>Lists the shown rows under the box, on its form, with the visible columns.</summary>
        private void Show(Control box)
        {
            var form = box.FindForm() ?? ParentForm;
            if (form == null) return;
            if (list == null)
            {
                list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Visible = false };
                list.MouseClick += (s, e) => { var item = list.GetItemAt(e.X, e.Y); if (item != null) Pick(item.Index); };
                list.Leave += (s, e) => Hide();
            }
            if (list.Parent != form) form.Controls.Add(list);
            active = box;

            int width = Math.Max(PreferredWidth, box.Width);
            var visible = Enumerable.Range(0, shown.Count > 0 ? shown[0].Length : 0)
                .Where(k => k >= Columns.Count || Columns[k].Visible).ToList();
            list.Font = ItemFont ?? box.Font;
            int line = list.Font.Height + 6;
            list.Bounds = new Rectangle(form.PointToClient(box.PointToScreen(new Point(0, box.Height))),
                new Size(width, Math.Min(shown.Count, 10) * line + (ShowColumnHeader ? line + 4 : 4)));
            list.BeginUpdate();
            list.Items.Clear();
            list.Columns.Clear();
            foreach (int k in visible)
                list.Columns.Add(k < Columns.Count ? Columns[k].ColumnName : "",
                    Math.Max(k < Columns.Count ? Columns[k].MinColumnWidth : 0, (width - 4) / Math.Max(1, visible.Count)));
            foreach (var row in shown)
                list.Items.Add(new ListViewItem(visible.Select(k => Convert.ToString(row[k])).ToArray()));
            list.EndUpdate();
            list.Visible = shown.Count > 0;
            // Mono draws the header of a list shown again only when its style is set afresh.
            list.HeaderStyle = ColumnHeaderStyle.None;
            if (ShowColumnHeader) list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            list.BringToFront();
        }

        private void Hide()
        {
            if (list != null) list.Visible = false;
        }

        private void Pick(int i)
        {
            if (i >= shown.Count || active == null) return;
            var row = shown[i];
            var box = active;
            Hide();
            SetText(box, MatchIndex < row.Length ? Convert.ToString(row[MatchIndex]) : "");
            Select(box, box.Text.Length, 0);
            box.Focus();
            AutoCompleteItemSelected?.Invoke(this, new AutoCompleteItemEventArgs(row));
        }

        private void SetText(Control box, string text)
        {
            filling = true;
            try { box.Text = text; } finally { filling = false; }
        }

        private static void Select(Control box, int start, int length)
        {
            if (box is TextBoxBase t) t.Select(start, length);
            else if (box is ComboBox c) c.Select(start, length);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) list?.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
