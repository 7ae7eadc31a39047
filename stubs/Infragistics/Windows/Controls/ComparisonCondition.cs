/*
 * Stand-in for the Infragistics record-filter conditions (Infragistics.Windows.Controls):
 * ComparisonCondition tests a field value against one value with an operator; ConditionGroup joins its
 * conditions with And (all must match) or Or (one must match). An empty group matches every value.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Infragistics.Windows.Controls
{
    public enum ComparisonOperator
    {
        Equals,
    }

    public enum LogicalOperator
    {
        And,
        Or,
    }

    public class ComparisonCondition
    {
        public ComparisonCondition(ComparisonOperator comparisonOperator, object value)
        {
            // Equals is the only operator the program uses, so the operator needs no keeping.
            this.value = value;
        }

        private readonly object value;

        internal bool IsMatch(object fieldValue)
        {
            // Equals: same value, or the same text (a filter string "12" matches a field holding 12).
            return object.Equals(fieldValue, value)
                || string.Equals(Convert.ToString(fieldValue, CultureInfo.InvariantCulture),
                                 Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }
    }

    public class ConditionGroup : Collection<ComparisonCondition>
    {
        public LogicalOperator LogicalOperator { get; set; }

        internal bool IsMatch(object fieldValue)
        {
            if (Count == 0)
                return true;
            return LogicalOperator == LogicalOperator.Or
                ? this.Any(c => c.IsMatch(fieldValue))
                : this.All(c => c.IsMatch(fieldValue));
        }
    }
}
