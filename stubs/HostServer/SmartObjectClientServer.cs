// Stands in for the host server's SmartObject runtime: runs a SmartObject method on the rows the
// Store holds for the service object behind it (list, read, create, update, delete).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Client.Filters;

namespace HostServer
{
    [HostedServer("SourceCode.SmartObjects.Runtime.SmartObjectClientServer")]
    internal class SmartObjectClientServer
    {
        private readonly Store _store;

        public SmartObjectClientServer(HostServer host)
        {
            _store = host.Store;
        }

        public string GetSmartObject(string name)
        {
            return _store.GetSmartObject(name).Current.ToString();
        }

        public string GetSmartObject(Guid guid)
        {
            return _store.GetSmartObject(guid).Current.ToString();
        }

        public string GetSmartObject(Guid guid, long version)
        {
            var definition = _store.GetSmartObject(guid).Versions.FirstOrDefault(v => (long)v.Attribute("version") == version);
            if (definition == null)
                throw new ArgumentException(string.Format("SmartObject '{0}' has no version {1}.", guid, version));
            return definition.ToString();
        }

        /// <summary>Returns object[] { rows (return properties only), count before paging }.</summary>
        public object[] Execute(string smartObjectName, string methodName, Dictionary<string, string> values, Filter filter, string[] orderBy, int pageNumber, int pageSize)
        {
            var definition = _store.GetSmartObject(smartObjectName).Current;
            var method = definition.Element("methods").Elements("method").FirstOrDefault(m => (string)m.Attribute("name") == methodName);
            if (method == null)
                throw new ArgumentException(string.Format("SmartObject '{0}' has no method '{1}'.", smartObjectName, methodName));
            var block = method.Descendants("executionblock").FirstOrDefault();
            if (block == null)
                throw new InvalidOperationException(string.Format("Method '{0}' of SmartObject '{1}' is not bound to a service object.", methodName, smartObjectName));
            Func<string, string[]> names = list => method.Element(list)?.Elements("property").Select(p => (string)p.Attribute("name")).ToArray() ?? new string[0];

            var missing = names("required").Where(n => !values.ContainsKey(n) || values[n] == null).ToList();
            if (missing.Count > 0)
                throw new SmartObjectException("Required properties have no value: " + string.Join(", ", missing), new[] { new SmartObjectExceptionData
                {
                    Message = "Required properties have no value: " + string.Join(", ", missing),
                    ServiceName = (string)block.Attribute("serviceobject"),
                    ServiceGuid = (Guid)block.Element("serviceinstance").Attribute("guid"),
                    Severity = CrudSeverity.Error
                } });

            var instanceGuid = (Guid)block.Element("serviceinstance").Attribute("guid");
            var serviceObject = block.Element("serviceinstance").Descendants("serviceobject").First();
            var rows = _store.GetRows(instanceGuid, (string)block.Attribute("serviceobject"));
            var inputs = values.Where(v => names("input").Contains(v.Key) || method.Element("parameters").Elements("parameter").Any(p => (string)p.Attribute("name") == v.Key)).ToList();
            Func<Dictionary<string, string>, bool> matchesInputs = row => inputs.All(v => string.Equals(Get(row, v.Key), v.Value, StringComparison.OrdinalIgnoreCase));
            Func<Dictionary<string, string>, bool> matchesKey = row => names("required").All(n => string.Equals(Get(row, n), values[n], StringComparison.OrdinalIgnoreCase));

            List<Dictionary<string, string>> result;
            switch ((string)method.Attribute("type"))
            {
                case "list":
                    result = rows.Where(matchesInputs).Where(r => filter == null || Evaluate(filter, r)).ToList();
                    result = Order(result, orderBy);
                    break;
                case "read":
                    result = rows.Where(matchesKey).Take(1).ToList();
                    break;
                case "create":
                    var row = inputs.ToDictionary(v => v.Key, v => v.Value);
                    foreach (var p in serviceObject.Element("properties").Elements("property"))
                    {
                        var name = (string)p.Attribute("name");
                        if ((string)p.Attribute("type") == "Autonumber")
                            row[name] = (rows.Select(r => { long n; return long.TryParse(Get(r, name), out n) ? n : 0; }).DefaultIfEmpty(0).Max() + 1).ToString(CultureInfo.InvariantCulture);
                        else if ((string)p.Attribute("type") == "Autoguid")
                            row[name] = Guid.NewGuid().ToString();
                    }
                    rows.Add(row);
                    result = new List<Dictionary<string, string>> { row };
                    break;
                case "update":
                    result = rows.Where(matchesKey).ToList();
                    foreach (var r in result)
                        foreach (var v in inputs)
                            r[v.Key] = v.Value;
                    break;
                case "delete":
                    rows.RemoveAll(r => matchesKey(r));
                    result = new List<Dictionary<string, string>>();
                    break;
                default:
                    result = new List<Dictionary<string, string>> { values };
                    break;
            }

            int total = result.Count;
            if (pageSize > 0)
                result = result.Skip(Math.Max(pageNumber - 1, 0) * pageSize).Take(pageSize).ToList();
            var returns = names("return");
            return new object[] { result.Select(r => returns.ToDictionary(n => n, n => Get(r, n))).ToList(), total };
        }

        /// <summary>Runs the From object's list method and joins each further object's list rows on equal values.</summary>
        public object[] ExecuteJoin(JoinDetails joinDetails, int pageNumber, int pageSize)
        {
            var from = joinDetails.From;
            var rows = ListRows(from).Select(r => Prefix(from, r)).ToList();
            foreach (var join in joinDetails.Joins)
            {
                var toRows = ListRows(join.To).Select(r => Prefix(join.To, r)).ToList();
                var joined = new List<Dictionary<string, string>>();
                var matchedTo = new HashSet<Dictionary<string, string>>();
                foreach (var left in rows)
                {
                    var matches = toRows.Where(right => join.Conditions.All(c =>
                        string.Equals(Get(left, ResultName(join.From) + "." + c.Value), Get(right, ResultName(join.To) + "." + c.Key), StringComparison.OrdinalIgnoreCase))).ToList();
                    foreach (var right in matches)
                    {
                        matchedTo.Add(right);
                        joined.Add(left.Concat(right).ToDictionary(p => p.Key, p => p.Value));
                    }
                    if (matches.Count == 0 && join.Type == JoinType.Left)
                        joined.Add(new Dictionary<string, string>(left));
                }
                if (join.Type == JoinType.Right)
                    joined.AddRange(toRows.Where(r => !matchedTo.Contains(r)).Select(r => new Dictionary<string, string>(r)));
                rows = joined;
            }
            if (joinDetails.JoinFilter != null)
                rows = rows.Where(r => Evaluate(joinDetails.JoinFilter, r)).ToList();
            rows = Order(rows, joinDetails.OrderBy.Select(o => ResultNameOf(joinDetails, o.Property) + " " + (o.SortOrder == SortOrder.Ascending ? "ASC" : "DESC")).ToArray());
            int total = rows.Count;
            if (pageSize > 0)
                rows = rows.Skip(Math.Max(pageNumber - 1, 0) * pageSize).Take(pageSize).ToList();
            return new object[] { rows, total };
        }

        private static string ResultNameOf(JoinDetails joinDetails, SmartProperty property)
        {
            if (property.Name.Contains(".")) return property.Name;
            var owner = new[] { joinDetails.From }.Concat(joinDetails.Joins.Select(j => j.To)).First(s => s.Properties.Contains(property) || s.Properties.Any(p => p.Name == property.Name));
            return ResultName(owner) + "." + property.Name;
        }

        private List<Dictionary<string, string>> ListRows(SmartObject smartObject)
        {
            var method = smartObject.ListMethods.FirstOrDefault(m => m.Name == smartObject.MethodToExecute) ?? smartObject.ListMethods.First();
            var values = method.InputProperties.Where(p => !string.IsNullOrEmpty(p.Value)).ToDictionary(p => p.Name, p => p.Value);
            return (List<Dictionary<string, string>>)Execute(smartObject.Name, method.Name, values, method.Filter, method.OrderBy.Select(o => o.ToString()).ToArray(), 0, 0)[0];
        }

        private static string ResultName(SmartObject smartObject)
        {
            return string.IsNullOrEmpty(smartObject.ResultName) ? smartObject.Name : smartObject.ResultName;
        }

        private static Dictionary<string, string> Prefix(SmartObject smartObject, Dictionary<string, string> row)
        {
            return row.ToDictionary(p => ResultName(smartObject) + "." + p.Key, p => p.Value);
        }

        private static string Get(Dictionary<string, string> row, string name)
        {
            string value;
            return row.TryGetValue(name, out value) ? value : null;
        }

        private static List<Dictionary<string, string>> Order(List<Dictionary<string, string>> rows, string[] orderBy)
        {
            IOrderedEnumerable<Dictionary<string, string>> ordered = null;
            foreach (var clause in orderBy ?? new string[0])
            {
                var parts = clause.Split(' ');
                var name = string.Join(" ", parts.Take(parts.Length - 1));
                var descending = parts.Last().Equals("DESC", StringComparison.OrdinalIgnoreCase);
                Func<Dictionary<string, string>, IComparable> key = r => SortKey(Get(r, name));
                ordered = ordered == null ? (descending ? rows.OrderByDescending(key) : rows.OrderBy(key))
                    : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }
            return ordered == null ? rows : ordered.ToList();
        }

        private static IComparable SortKey(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return Tuple.Create(0, number, "");
            return Tuple.Create(value == null ? -1 : 1, 0m, value ?? "");
        }

        private static bool Evaluate(Filter filter, Dictionary<string, string> row)
        {
            if (filter is And) return Evaluate(((And)filter).Left, row) && Evaluate(((And)filter).Right, row);
            if (filter is Or) return Evaluate(((Or)filter).Left, row) || Evaluate(((Or)filter).Right, row);
            if (filter is Not) return !Evaluate(((Not)filter).Filter, row);
            if (filter is IsNull) return string.IsNullOrEmpty(Value(((IsNull)filter).Expression, row));
            var comparison = filter as BinaryComparisonFilter;
            if (comparison == null)
                throw new NotSupportedException("Filter " + filter.GetType().Name + " is not supported.");
            var left = Value(comparison.Left, row);
            var right = Value(comparison.Right, row);
            if (filter is Contains) return left != null && right != null && left.IndexOf(right, StringComparison.OrdinalIgnoreCase) >= 0;
            if (filter is StartsWith) return left != null && right != null && left.StartsWith(right, StringComparison.OrdinalIgnoreCase);
            if (filter is EndsWith) return left != null && right != null && left.EndsWith(right, StringComparison.OrdinalIgnoreCase);
            int order = Compare(left, right);
            if (filter is SourceCode.SmartObjects.Client.Filters.Equals) return order == 0;
            if (filter is NotEquals) return order != 0;
            if (left == null || right == null) return false;
            if (filter is GreaterThan) return order > 0;
            if (filter is GreaterThanOrEquals) return order >= 0;
            if (filter is LessThan) return order < 0;
            return order <= 0;
        }

        private static string Value(FilterExpression expression, Dictionary<string, string> row)
        {
            var property = expression as PropertyExpression;
            if (property != null) return Get(row, property.Name) ?? row.Where(p => p.Key.EndsWith("." + property.Name)).Select(p => p.Value).FirstOrDefault();
            var value = ((ValueExpression)expression).Value;
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static int Compare(string left, string right)
        {
            if (left == null || right == null) return left == right ? 0 : (left == null ? -1 : 1);
            decimal a, b;
            if (decimal.TryParse(left, NumberStyles.Any, CultureInfo.InvariantCulture, out a) && decimal.TryParse(right, NumberStyles.Any, CultureInfo.InvariantCulture, out b))
                return a.CompareTo(b);
            DateTime da, db;
            if (DateTime.TryParse(left, CultureInfo.InvariantCulture, DateTimeStyles.None, out da) && DateTime.TryParse(right, CultureInfo.InvariantCulture, DateTimeStyles.None, out db))
                return da.CompareTo(db);
            return string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
        }
    }
}
