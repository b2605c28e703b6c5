/*
 * Builds the nodes of an Active Directory browser tree, either a tree of domains or a tree of
 * organizational units and containers. InitializeTree stores the target domain in shared static
 * state and returns sorted root items. Each item keeps its mode and LDAP path, so GetChildren
 * later queries one level below that path in the same mode. The forest's domain list is read once
 * in the static constructor and reused by every call, and items sort by display name through
 * CompareTo.
 */
using SourceCode.Workflow.Design.ActiveDirectory.Resources;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.DirectoryServices.ActiveDirectory;
    using System.Linq;

    public class ADBrowserItem : IComparable<ADBrowserItem>
    {
        private const string OuSchemaClassName = "organizationalUnit";
        private const string DomainSchemaClassName = "domain";
        /// <summary>
        /// Domains of the current forest, read once when the type is first used; changes to the
        /// forest after that are not seen.
        /// </summary>
        private static DomainCollection _domains;
        /// <summary>
        /// Lower-cased name of the domain chosen by the last InitializeTree call, shared by all
        /// callers; InitOuTree reads it.
        /// </summary>
        private static string _currentDomain;

        static ADBrowserItem()
        {
            _domains = Forest.GetCurrentForest().Domains;
        }

        private ADBrowserItem() { }

        public string DisplayName { get; private set; }

        public string NodeValue { get; private set; }

        public string Path { get; private set; }

        public bool HasChildren { get; private set; }

        private ADBrowserMode Mode { get; set; }

        /// <summary>
        /// A null or empty domainName falls back to the forest root domain. Names are lower-cased
        /// so that InitOuTree can match them without regard to case. Any mode other than Domain or
        /// OrganizationalUnit throws.
        /// </summary>
        public static IEnumerable<ADBrowserItem> InitializeTree(ADBrowserMode browserMode, string domainName)
        {
            if (!string.IsNullOrEmpty(domainName))
            {
                _currentDomain = domainName.ToLower();
            }
            else
            {
                _currentDomain = Forest.GetCurrentForest().RootDomain.Name.ToLower();
            }

            if (browserMode == ADBrowserMode.Domain)
            {
                return InitDomainTree();
            }

            if (browserMode == ADBrowserMode.OrganizationalUnit)
            {
                return InitOuTree();
            }

            throw new Exception(string.Format(Resources.Resources.browserModeNotSupported, browserMode.ToString()));
        }

        /// <summary>
        /// Dispatches on the Mode the item was created with, so children come from the same kind of
        /// tree as their parent.
        /// </summary>
        public IEnumerable<ADBrowserItem> GetChildren()
        {
            if (Mode == ADBrowserMode.Domain)
            {
                return GetDomainChildren();
            }
            
            if (Mode == ADBrowserMode.OrganizationalUnit)
            {
                return GetOuChildren();
            }

            throw new Exception(string.Format(Resources.Resources.browserModeNotSupported, Mode.ToString()));
        }

        private static IEnumerable<ADBrowserItem> InitOuTree()
        {
            // Both sides are lower-cased before comparing; a domain that is not in the cached
            // forest list throws.
            var domain = _domains.Cast<Domain>().FirstOrDefault(d => d.Name.ToLower() == _currentDomain);
            if (domain == null)
                throw new Exception(string.Format(Resources.Resources.domainNotContacted, _currentDomain));

            var entry = domain.GetDirectoryEntry();
            var searcher = new DirectorySearcher(entry);

            return MakeOuItems(searcher);
        }

        private static IEnumerable<ADBrowserItem> InitDomainTree()
        {
            var result = new List<ADBrowserItem>();
            bool hasChildren = false;

            //
            // This value is set to true if child domains are not found
            //
            var domains = _domains.Cast<Domain>();
            if (domains == null || domains.Count() == 0)
            {
                hasChildren = true;
            }

            // A domain whose directory entry cannot be bound is still listed, with "[INVALID]" in
            // its names and path, so one unreachable domain does not hide the others.
            foreach (var domain in _domains.Cast<Domain>())
            {
                try
                {
                    var dEntry = domain.GetDirectoryEntry();
                    result.Add(new ADBrowserItem
                    {
                        DisplayName = domain.Name,
                        NodeValue = domain.Name,
                        Path = dEntry.Path,
                        Mode = ADBrowserMode.Domain,
                        HasChildren = hasChildren
                    });
                }
                catch
                {
                    result.Add(new ADBrowserItem
                    {
                        DisplayName = domain.Name + " [INVALID]",
                        NodeValue = domain.Name + " [INVALID]",
                        Path = "[INVALID]",
                        Mode = ADBrowserMode.Domain,
                        HasChildren = hasChildren
                    });
                }
            }

            result.Sort();
            return result;
        }

        /// <summary>
        /// Walks up through the parents while they are OUs and joins their relative names with ",
        /// ". For example, "OU=Team" inside "OU=Sales", which sits directly under the domain, gives
        /// "OU=Team, OU=Sales"; the domain part is never added.
        /// </summary>
        private static string GetDistinguishedName(DirectoryEntry entry)
        {
            if (entry.Parent.SchemaClassName == OuSchemaClassName)
            {
                return string.Format("{0}, {1}", entry.Name, GetDistinguishedName(entry.Parent));
            }
            else
            {
                return entry.Name;
            }
        }

        private IEnumerable<ADBrowserItem> GetOuChildren()
        {
            var entry = new DirectoryEntry(Path);
            var searcher = new DirectorySearcher(entry);

            return MakeOuItems(searcher);
        }

        /// <summary>
        /// Searches only one level below this item for objects of class domain; the items it builds
        /// leave HasChildren false.
        /// </summary>
        private IEnumerable<ADBrowserItem> GetDomainChildren()
        {
            var result = new List<ADBrowserItem>();
            var entry = new DirectoryEntry(Path);

            var searcher = new DirectorySearcher(entry);
            searcher.Filter = string.Format("(objectClass={0})", DomainSchemaClassName);
            searcher.SearchScope = SearchScope.OneLevel;

            foreach (SearchResult child in searcher.FindAll())
            {
                var childEntry = child.GetDirectoryEntry();
                result.Add(new ADBrowserItem
                {
                    DisplayName = childEntry.Name,
                    NodeValue = childEntry.Name,
                    Path = childEntry.Path,
                    Mode = ADBrowserMode.Domain
                });
            }

            result.Sort();
            return result;
        }

        private static List<ADBrowserItem> MakeOuItems(DirectorySearcher searcher)
        {
            var result = new List<ADBrowserItem>();

            // Lists both organizational units and plain containers, but only direct children
            // because the search scope is one level.
            searcher.Filter = string.Format("(|(objectClass={0})(objectClass=container))", OuSchemaClassName);
            searcher.SearchScope = SearchScope.OneLevel;

            foreach (SearchResult child in searcher.FindAll())
            {
                var childEntry = child.GetDirectoryEntry();
                // Entry names take the form "OU=Sales" or "CN=Users"; index 1 of the split on '='
                // is the bare name, for example "Sales".
                var nameParts = childEntry.Name.Split('=');
                // The expand check looks for OU children only, so a node that holds just
                // containers reports no children.
                result.Add(new ADBrowserItem
                {
                    DisplayName = nameParts[1],
                    NodeValue = GetDistinguishedName(childEntry),
                    Path = childEntry.Path,
                    Mode = ADBrowserMode.OrganizationalUnit,
                    HasChildren = CheckHasChildren(childEntry.Path, OuSchemaClassName)
                });
            }

            result.Sort();
            return result;
        }

        /// <summary>
        /// Runs a one-level search for the given object class and stops at the first match.
        /// </summary>
        private static bool CheckHasChildren(string path, string schemaClassName)
        {
            var entry = new DirectoryEntry(path);
            var searcher = new DirectorySearcher(entry)
                {
                    Filter = string.Format("(objectClass={0})", schemaClassName),
                    SearchScope = SearchScope.OneLevel
                };

            return searcher.FindOne() != null;
        }

        /// <summary>
        /// Orders by DisplayName with the string's culture-aware comparison, which is the order the
        /// Sort calls produce.
        /// </summary>
        public int CompareTo(ADBrowserItem other)
        {
            return DisplayName.CompareTo(other.DisplayName);
        }
    }
}
