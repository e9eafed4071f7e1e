/*
 * Sorts the list in place for a bound grid. ApplySortCore orders a snapshot of the items by the
 * clicked property and rewrites the inner list with change events muted. It then records the sort
 * state that the Core properties report and raises one Reset so the grid redraws once.
 * RemoveSortCore only forgets the sort state; the items keep their sorted order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BRIRARIA.HardwareManager
{
    /// <summary>A BindingList that a DataGridView can sort by clicking a column header.</summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override ListSortDirection SortDirectionCore => _sortDirection;
        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Sorting works on a copy because Items is rewritten below; OrderBy is stable, so rows
            // with equal keys keep their current relative order.
            List<T> items = Items.ToList();
            items = direction == ListSortDirection.Ascending
                ? items.OrderBy(i => prop.GetValue(i)).ToList()
                : items.OrderByDescending(i => prop.GetValue(i)).ToList();
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Items.Clear();
            foreach (T item in items) Items.Add(item);
            RaiseListChangedEvents = raise;
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
