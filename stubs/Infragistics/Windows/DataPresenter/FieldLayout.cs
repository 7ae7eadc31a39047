/*
 * Stand-in for the Infragistics FieldLayout and RecordFilter: a field layout holds the record filters of
 * its grid. Each RecordFilter names a field and holds the conditions that field's value must meet; a
 * record is shown only if it meets every filter of the layout. The grid shows its records anew whenever
 * the layout's filters change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infragistics.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public class FieldLayout
    {
        public ObservableCollection<RecordFilter> RecordFilters { get; } = new ObservableCollection<RecordFilter>();

        internal bool IsMatch(object record)
        {
            foreach (RecordFilter filter in RecordFilters)
            {
                if (!filter.IsMatch(record))
                    return false;
            }
            return true;
        }
    }

    public class RecordFilter
    {
        public string FieldName { get; set; }

        public ConditionGroup Conditions { get; } = new ConditionGroup();

        internal bool IsMatch(object record)
        {
            PropertyDescriptor field = TypeDescriptor.GetProperties(record)[FieldName];
            return Conditions.IsMatch(field?.GetValue(record));
        }
    }
}
