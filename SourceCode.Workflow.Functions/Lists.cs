/*
 * Static functions that treat an arbitrary value as a list: null counts as empty, a non-array
 * value counts as a single-item list, and an array counts as its elements. First, Last and Index
 * read one element and return the caller's ExpectedWhenEmpty fallback when there is nothing to
 * read. Count reports the size under the same three cases, and Contains searches by equality. No
 * state is shared, so calls are independent and can come in any order.
 */
using System;
namespace SourceCode.Workflow.Functions {
    [SourceCode.Framework.Category("SourceCode.Workflow.Functions.Resources", "CategoryLists", typeof(Lists))]
    public class Lists {
        [SourceCode.Framework.Design.K2Icon(typeof(Lists), "Icons.ListsFirstItem.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "FirstName", typeof(Lists))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "FirstDescription", typeof(Lists))]
        public static object First(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "FirstValuesName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "FirstValuesDescription", typeof(Lists))]
            object Values, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "FirstExpectedWhenEmptyName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "FirstExpectedWhenEmptyDescription", typeof(Lists))]
            object ExpectedWhenEmpty) {
            // A null input is treated as an empty list, so the fallback is returned rather than
            // null.
            if (Values == null)
                return ExpectedWhenEmpty;
            // A non-array value acts as a one-item list and is returned unchanged, so First(7, x)
            // yields 7.
            if (!Values.GetType().IsArray)
                return Values;
            Array _array = (Array)Values;
            // An empty array yields the fallback, which also keeps the following GetValue(0) in
            // range.
            if (_array.Length == 0)
                return ExpectedWhenEmpty;
            return _array.GetValue(0);
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Lists), "Icons.ListsLastItem.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "LastName", typeof(Lists))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "LastDescription", typeof(Lists))]
        public static object Last(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "LastValuesName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "LastValuesDescription", typeof(Lists))] 
            object Values, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "LastExpectedWhenEmptyName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "LastExpectedWhenEmptyDescription", typeof(Lists))]
            object ExpectedWhenEmpty) {
            if (Values == null)
                return ExpectedWhenEmpty;
            if (!Values.GetType().IsArray)
                return Values;
            Array _array = (Array)Values;
            if (_array.Length == 0)
                return ExpectedWhenEmpty;
            // The last position is Length - 1, so for { "a", "b", "c" } this reads index 2 and
            // returns "c".
            return _array.GetValue(_array.Length - 1);
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Lists), "Icons.ListsIndexItem.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "IndexItemName", typeof(Lists))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "IndexItemNameDescription", typeof(Lists))]
        public static object Index(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "IndexValuesName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "IndexValuesDescription", typeof(Lists))]
            object Values, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "IndexIndexName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "IndexIndexDescription", typeof(Lists))]
            long Index, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "IndexExpectedWhenEmptyName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "IndexExpectedWhenEmptyDescription", typeof(Lists))]
            object ExpectedWhenEmpty) {
            // Index is 1-based for the caller and converted here to a 0-based position. Index 1
            // reads element 0, while Index 0 becomes -1 and is rejected below.
            long _index = Index - 1;
            if (Values == null)
                return ExpectedWhenEmpty;
            // A non-array value is returned whatever Index is, so Index(5, 3, x) yields 5.
            if (!Values.GetType().IsArray)
                return Values;
            Array _array = (Array)Values;
            if(_array.Length <1)
                return ExpectedWhenEmpty;
            // Out-of-range positions return the fallback instead of throwing. With 3 items, Index
            // 4 gives _index 3, and 3 <= 3 rejects it.
            if(_index < 0 || _array.Length <= _index)
                return ExpectedWhenEmpty;
            return _array.GetValue(_index);
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Lists), "Icons.MathematicalCount.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineCountName", typeof(Lists))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineCountDescription", typeof(Lists))]
        public static int Count(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineCountValuesName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineCountValuesDescription", typeof(Lists))]
            object Values) {
            // Matches the emptiness rules of the reading functions: null counts as 0 items and any
            // non-array value as 1. A string, for example, counts as 1 rather than its character
            // count.
            if (Values == null)
                return 0;
            if (!Values.GetType().IsArray)
                return 1;
            return ((Array)Values).Length;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Lists), "Icons.Contains_16.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineContainsName", typeof(Lists))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineContainsDescription", typeof(Lists))]
        public static bool Contains(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineContainsValuesName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineContainsValuesDescription", typeof(Lists))]
            object Values, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineContainsValueToLocateName", typeof(Lists))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineContainsValueToLocateDescription", typeof(Lists))]
            object ValueToLocate) {
            // A null on either side reports false, so a null element can never be located.
            if (Values == null || ValueToLocate == null)
                return false;
            bool _valuesIsArray = Values.GetType().IsArray;
            // Searching a scalar for an array is rejected with an ArgumentException rather than
            // answered false.
            if(ValueToLocate.GetType().IsArray && !_valuesIsArray)
                throw new ArgumentException(Resources.ErrorListContainsInvalidValueToLocate);
            if (!_valuesIsArray) {
                // A scalar is compared through its own Equals, so boxed types must match: an int 5
                // against a long 5 gives false.
                return Values.Equals(ValueToLocate);
            }
            // Arrays are enumerated element by element. When ValueToLocate is itself an array,
            // each element is compared against the whole array object.
            foreach (var value in (System.Collections.IEnumerable)Values) {
                // The static object.Equals tolerates null elements in the array without throwing.
                if (object.Equals(value, ValueToLocate))
                    return true;
            }
            return false;
        }
    }
}
