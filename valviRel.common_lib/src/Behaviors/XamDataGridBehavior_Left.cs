/*
 * Filters the first field layout of a XamDataGrid through an attached FilterString property. When
 * the string changes, the layout's record filters are rebuilt. One filter on the field "Index"
 * accepts any of the comma-separated values, and a second filter on "UserAccess" accepts only rows
 * whose access text is the name ACCESS_VIEW or ACCESS_MODIFY. A record has to pass both filters to
 * stay visible, so locked entries are always hidden. The access-level enum defined here is also
 * used by XamDataGridBehavior_Right.
 */
using System;
using System.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;

namespace valviRel.common_lib.Behaviors
{
    public static class XamDataGridBehavior_Left
    {
        /// <summary>
        /// The filters compare UserAccess against these member names as text, so "ACCESS_VIEW" and
        /// "ACCESS_MODIFY" must match exactly what the grid field holds.
        /// </summary>
        public enum Behavior_ACCESS_LIST
        {
            ACCESS_LOCK = 0,
            ACCESS_VIEW,
            ACCESS_MODIFY,
        }
        
        //##################################################

        /// <summary>
        /// FilterString Attached Dependency Property
        /// </summary>
        public static readonly DependencyProperty FilterString =
            DependencyProperty.RegisterAttached(
                "FilterString",
                typeof(String),
                typeof(XamDataGridBehavior_Left),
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
            // A grid with no field layouts yet is skipped, and this code does not apply that value
            // again later.
            XamDataGrid grid = sender as XamDataGrid;
            if (grid != null &&
                grid.FieldLayouts.Count > 0)
            {
                FieldLayout layout = grid.FieldLayouts[0];
                //---
                RecordFilter RFilter = new RecordFilter();
                RFilter.FieldName = "Index";
                //---
                if (e.NewValue != null)
                {
                    //--- Access-Level Lesen und Ändern
                    string[] items = ((String)e.NewValue).Split(',');
                    RFilter.Conditions.Clear();
                    // Clearing the layout first means each new FilterString replaces the earlier
                    // filters instead of adding to them.
                    layout.RecordFilters.Clear();

                    foreach (String part in items)
                    {
                        RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, part));
                    }
                    if (RFilter.Conditions.Count > 0)
                    {
                        // With OR, a row passes if its Index equals any one of the listed parts.
                        RFilter.Conditions.LogicalOperator = LogicalOperator.Or;
                        layout.RecordFilters.Add(RFilter);
                    }

                    //--- Access-Level Lesen
                    RFilter = new RecordFilter();
                    RFilter.FieldName = "UserAccess";
                    RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, Behavior_ACCESS_LIST.ACCESS_VIEW.ToString()));
                    RFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, Behavior_ACCESS_LIST.ACCESS_MODIFY.ToString()));
                    RFilter.Conditions.LogicalOperator = LogicalOperator.Or;
                    layout.RecordFilters.Add(RFilter);
                }
            }
        }
    }
}
