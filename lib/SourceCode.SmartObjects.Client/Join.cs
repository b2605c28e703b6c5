using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.SmartObjects.Client.Filters;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>One join between two SmartObjects on equal property values.</summary>
    [Serializable]
    public class Join
    {
        public Join()
        {
            Conditions = new List<KeyValuePair<string, string>>();
        }

        public SmartObject From { get; set; }
        public SmartObject To { get; set; }
        public JoinType Type { get; set; }
        public JoinScope Scope { get; set; }

        /// <summary>Pairs of (To property name, From property name) that must be equal.</summary>
        public List<KeyValuePair<string, string>> Conditions { get; private set; }

        public void AddCondition(SmartProperty toProperty, SmartProperty fromProperty)
        {
            Conditions.Add(new KeyValuePair<string, string>(toProperty.Name, fromProperty.Name));
        }
    }

    /// <summary>Joins, filter and order of a joined list execution.</summary>
    [Serializable]
    public class JoinDetails
    {
        public JoinDetails()
        {
            Joins = new List<Join>();
            OrderBy = new OrderByCollection();
        }

        public SmartObject From { get; set; }
        public List<Join> Joins { get; private set; }
        public Filter JoinFilter { get; set; }
        public OrderByCollection OrderBy { get; private set; }

        /// <summary>Result columns: "ResultName.Property" for each joined SmartObject's properties.</summary>
        internal IEnumerable<string> GetColumnNames()
        {
            return Participants().SelectMany(so => so.Properties.Select(p => ResultName(so) + "." + p.Name));
        }

        /// <summary>One result row: a copy of From holding its values, with the joined objects' values in JoinedProperties.</summary>
        internal SmartObject CreateResult(IDictionary<string, string> row)
        {
            var result = (SmartObject)From.DeepClone();
            Fill(result.Properties, From, row);
            foreach (var join in Joins)
            {
                var to = (SmartObject)join.To.DeepClone();
                Fill(to.Properties, join.To, row);
                result.JoinedProperties.AddRange(to.Properties);
            }
            return result;
        }

        private static void Fill(SmartPropertyCollection properties, SmartObject owner, IDictionary<string, string> row)
        {
            foreach (var property in properties)
            {
                string value;
                property.ResultName = ResultName(owner);
                property.Value = row.TryGetValue(ResultName(owner) + "." + property.Name, out value) ? value : null;
            }
        }

        internal static string ResultName(SmartObject smartObject)
        {
            return string.IsNullOrEmpty(smartObject.ResultName) ? smartObject.Name : smartObject.ResultName;
        }

        private IEnumerable<SmartObject> Participants()
        {
            yield return From;
            foreach (var join in Joins)
                yield return join.To;
        }
    }
}
