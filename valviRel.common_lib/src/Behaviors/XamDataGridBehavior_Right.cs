/*
 * Works like XamDataGridBehavior_Left: its attached FilterString property rebuilds the first
 * layout's filters of a XamDataGrid. It uses an OR filter on "Index" over the comma-separated
 * values and an OR filter on "UserAccess" for the ACCESS_VIEW and ACCESS_MODIFY names taken from
 * the Left class's enum. Here the null check is part of the outer condition, and the Index filter
 * is added without first checking its condition count.
 */
using System;
using System.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;

namespace valviRel.common_lib.Behaviors
{
    public static class XamDataGridBehavior_Right
    {
        /// <summary>
        /// FilterString Attached Dependency Property
        /// </summary>
        public static readonly DependencyProperty FilterString =
            DependencyProperty.RegisterAttached(
                "FilterString",
                typeof(String),
                typeof(XamDataGridBehavior_Right),
                new UIPropertyMetadata(
                    string.Empty,
                    OnFilterStringChanged));

        /// <summary>
        /// Gets the FilterString property.
        /// </summary>
        public static String GetFilterString(DependencyObject obj)
        {
            return (String)obj.GetValue(FilterString);
        }

        /// <summary>
        /// Sets the FilterString property.
        /// </summary>
        public static void SetFilterString(DependencyObject obj, String value)
        {
            obj.SetValue(FilterString, value);
        }

        /// <summary>
        /// Handles changes to the FilterString property.
        /// </summary>
        private static void OnFilterStringChanged(
            object sender, DependencyPropertyChangedEventArgs e)
        {
            XamDataGrid grid = sender as XamDataGrid;
            // A null value or a grid without field layouts leaves the existing filters unchanged.
            if (grid != null &&
                grid.FieldLayouts.Count > 0 &&
                e.NewValue != null)
            {
                FieldLayout layout = grid.FieldLayouts[0];
                //---
                RecordFilter RFilter = new RecordFilter();
                RFilter.FieldName = "Index";
                //---
                //--- Access-Level Schreiben Locked Tasks
                string[] items = ((String)e.NewValue).Split(',');
                RFilter.Conditions.Clear();
                // The layout's filters are cleared before the two new ones are added, so an
                // earlier FilterString does not linger.
                layout.RecordFilters.Clear();

                foreach (String part in items)
                {
                    RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, part));
                }
                RFilter.Conditions.LogicalOperator = LogicalOperator.Or;
                layout.RecordFilters.Add(RFilter);

                //--- Access-Level Lesen
                RFilter = new RecordFilter();
                // Rows with ACCESS_LOCK, or with any other text in UserAccess, fail this filter
                // and stay hidden.
                RFilter.FieldName = "UserAccess";
                RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, XamDataGridBehavior_Left.Behavior_ACCESS_LIST.ACCESS_VIEW.ToString()));
                RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, XamDataGridBehavior_Left.Behavior_ACCESS_LIST.ACCESS_MODIFY.ToString()));
                RFilter.Conditions.LogicalOperator = LogicalOperator.Or;
                layout.RecordFilters.Add(RFilter);
            }
        }

    }
}
