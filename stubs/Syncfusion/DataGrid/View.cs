// Stand-in for Syncfusion.Data: the SfDataGrid stand-in's view of its records (as displayed: filtered and
// sorted), its filter, and reading/writing record properties by name. Grouping is not offered, so there
// is no top-level group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Syncfusion.WinForms.DataGrid;

namespace Syncfusion.Data
{
    public class CollectionViewAdv
    {
        readonly SfDataGrid grid;
        internal CollectionViewAdv(SfDataGrid grid) { this.grid = grid; }

        /// <summary>Applied to the records by RefreshFilter.</summary>
        public Predicate<object> Filter { get; set; }
        public void RefreshFilter(bool initiateRefresh) => grid.RebuildView();
        public RecordsList Records => new RecordsList(grid.Records.ToList());
        public Group TopLevelGroup => null;
        public PropertyAccessProvider GetPropertyAccessProvider() => new PropertyAccessProvider(grid);
    }

    public class RecordsList : IEnumerable<RecordEntry>
    {
        readonly List<object> items;
        internal RecordsList(List<object> items) { this.items = items; }
        public int Count => items.Count;
        public object GetItemAt(int index) => items[index];
        public IEnumerator<RecordEntry> GetEnumerator() => items.Select(o => new RecordEntry(o)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class NodeEntry
    {
        public abstract bool IsRecords { get; }
    }

    public class RecordEntry : NodeEntry
    {
        internal RecordEntry(object data) { Data = data; }
        public object Data { get; }
        public override bool IsRecords => true;
    }

    public class Group : NodeEntry
    {
        public IList<NodeEntry> DisplayElements { get; } = new List<NodeEntry>();
        public override bool IsRecords => false;
    }

    /// <summary>Reads and writes a record's property (a DataRowView's column) by name.</summary>
    public class PropertyAccessProvider
    {
        readonly SfDataGrid grid;
        internal PropertyAccessProvider(SfDataGrid grid) { this.grid = grid; }

        static PropertyDescriptor Find(object record, string name) => record == null || name == null ? null : TypeDescriptor.GetProperties(record)[name];

        public object GetValue(object record, string propertyName) => Find(record, propertyName)?.GetValue(record);

        public bool SetValue(object record, string propertyName, object value)
        {
            var p = Find(record, propertyName);
            if (p == null || p.IsReadOnly) return false;
            p.SetValue(record, SfDataGrid.ConvertTo(value, p.PropertyType));
            grid.TableControl.Invalidate();
            return true;
        }
    }
}

namespace Syncfusion.Data.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) action(item);
        }
    }
}
