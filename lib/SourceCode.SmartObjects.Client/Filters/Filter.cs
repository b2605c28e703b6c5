using System;
using System.Globalization;

namespace SourceCode.SmartObjects.Client.Filters
{
    /// <summary>
    /// A filter on list results. Filters are plain expression trees: the server evaluates them on
    /// each row, and ToString shows them as text.
    /// </summary>
    [Serializable]
    public abstract class Filter
    {
    }

    /// <summary>Leaf of a filter: a property or a value.</summary>
    [Serializable]
    public abstract class FilterExpression
    {
    }

    [Serializable]
    public class PropertyExpression : FilterExpression
    {
        public PropertyExpression(string name, PropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public PropertyType Type { get; private set; }

        public override string ToString()
        {
            return "[" + Name + "]";
        }
    }

    [Serializable]
    public class ValueExpression : FilterExpression
    {
        public ValueExpression(object value, PropertyType type)
        {
            Value = value;
            Type = type;
        }

        public object Value { get; private set; }
        public PropertyType Type { get; private set; }

        public override string ToString()
        {
            return Value == null ? "NULL" : "'" + Convert.ToString(Value, CultureInfo.InvariantCulture) + "'";
        }
    }

    /// <summary>A comparison of two expressions.</summary>
    [Serializable]
    public abstract class BinaryComparisonFilter : Filter
    {
        public FilterExpression Left { get; set; }
        public FilterExpression Right { get; set; }
        protected abstract string Operator { get; }

        public override string ToString()
        {
            return string.Format("({0} {1} {2})", Left, Operator, Right);
        }
    }

    [Serializable] public class Equals : BinaryComparisonFilter { protected override string Operator { get { return "="; } } }
    [Serializable] public class NotEquals : BinaryComparisonFilter { protected override string Operator { get { return "<>"; } } }
    [Serializable] public class GreaterThan : BinaryComparisonFilter { protected override string Operator { get { return ">"; } } }
    [Serializable] public class GreaterThanOrEquals : BinaryComparisonFilter { protected override string Operator { get { return ">="; } } }
    [Serializable] public class LessThan : BinaryComparisonFilter { protected override string Operator { get { return "<"; } } }
    [Serializable] public class LessThanOrEquals : BinaryComparisonFilter { protected override string Operator { get { return "<="; } } }
    [Serializable] public class Contains : BinaryComparisonFilter { protected override string Operator { get { return "CONTAINS"; } } }
    [Serializable] public class StartsWith : BinaryComparisonFilter { protected override string Operator { get { return "STARTSWITH"; } } }
    [Serializable] public class EndsWith : BinaryComparisonFilter { protected override string Operator { get { return "ENDSWITH"; } } }

    /// <summary>True when the expression has no value.</summary>
    [Serializable]
    public class IsNull : Filter
    {
        public FilterExpression Expression { get; set; }

        public override string ToString()
        {
            return string.Format("({0} IS NULL)", Expression);
        }
    }

    /// <summary>Two filters joined with AND or OR.</summary>
    [Serializable]
    public abstract class LogicalFilter : Filter
    {
        public Filter Left { get; set; }
        public Filter Right { get; set; }
        protected abstract string Operator { get; }

        public override string ToString()
        {
            return string.Format("({0} {1} {2})", Left, Operator, Right);
        }
    }

    [Serializable] public class And : LogicalFilter { protected override string Operator { get { return "AND"; } } }
    [Serializable] public class Or : LogicalFilter { protected override string Operator { get { return "OR"; } } }

    [Serializable]
    public class Not : Filter
    {
        public Filter Filter { get; set; }

        public override string ToString()
        {
            return string.Format("(NOT {0})", Filter);
        }
    }
}
