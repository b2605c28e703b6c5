using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Reflection;
using System.Xml;
using System.DirectoryServices;
using System.Text;

namespace SourceCode.PrilaLor
{
	/// <summary>
	/// An instance keeps its domain list, its expression builder and its visited sets between
	/// calls. The running context must therefore be chosen before the domain list is first read,
	/// and member searches on one instance must not overlap.
	/// </summary>
	public class DSHelper
	{

		#region Constructors

		//     Initializes a new instance of the SourceCode.PrilaLor.DSHelper class.
		public DSHelper(DSHelperNewOptionsEnum options = DSHelper.DSHelperNewOptionsEnum.None)
		{
			// The context defaults to Server, so the Server config file is read unless
			// K2RunningContext is changed before DomainHolder is first used.
			m_K2Context = K2Context.Server;
			ADServer = string.Empty;
			ADUsername = string.Empty;
			ADPassword = string.Empty;
			UsersGroupsAddedSoFar = new System.Collections.Hashtable();
			// With DefaultLDAPDomain, RootDSE is queried during construction, so construction
			// throws if no domain can be reached. With None, ADServer stays empty until the
			// parameterless GetDirectoryObject fills it on first use.
			if (options == SourceCode.PrilaLor.DSHelper.DSHelperNewOptionsEnum.DefaultLDAPDomain)
			{
				ADServer = GetDefaultLDAPDomain();
			}
		}


		/// <summary>
		/// Sets the same defaults as the other constructor but takes ADServer as given, without
		/// contacting the directory. GetLDAPDomain accepts either a dotted DNS name or a
		/// distinguished name here.
		/// </summary>
		public DSHelper(string ADServer)
		{
			m_K2Context = K2Context.Server;
			this.ADServer = string.Empty;
			ADUsername = string.Empty;
			ADPassword = string.Empty;
			UsersGroupsAddedSoFar = new System.Collections.Hashtable();
			this.ADServer = ADServer;
		}
		#endregion

		/// <summary>
		/// Backing field for K2RunningContext. It is also overwritten by GetNetBiosNameFromDNS and
		/// GetDNSNameFromNetBios.
		/// </summary>
		private K2Context m_K2Context;

		/// <summary>
		/// Selects which config file PopulateDomainHolder loads. The value is read only when
		/// DomainHolder is first filled, so changing it later does not reload the domain list.
		/// </summary>
		public K2Context K2RunningContext
		{
			set
			{
				m_K2Context = value;
			}
			get
			{
				return m_K2Context;
			}
		}


		#region Attributes
		/// <summary>
		/// Search root used by the parameterless GetDirectoryObject. It is replaced with the
		/// default naming context when it is empty and no username is set, and GetDomainNamePath
		/// overwrites it while resolving a DEFAULT entry.
		/// </summary>
		public string ADServer;

		/// <summary>
		/// When this is non-empty, the parameterless GetDirectoryObject binds with ADUsername and
		/// ADPassword using secure authentication instead of the process identity.
		/// </summary>
		public string ADUsername;

		public string ADPassword;

		/// <summary>
		/// Domain objects, each holding an uppercased LDAP path and a NetBIOS name, in the order
		/// the config file lists them.
		/// </summary>
		private System.Collections.ArrayList mDomainHolder;

		public System.Collections.ArrayList DomainHolder
		{
			get
			{
				// The list is assigned before PopulateDomainHolder runs. If populating throws,
				// later reads return whatever was added so far instead of loading again.
				if (System.Runtime.CompilerServices.RuntimeHelpers.Equals(mDomainHolder, null))
				{
					mDomainHolder = new System.Collections.ArrayList();
					PopulateDomainHolder();
					return mDomainHolder;
				}
				else
				{
					return mDomainHolder;
				}
			}
		}

		public static string ADPath = "LDAP://";

		#endregion

		#region Constants

		/// <summary>
		/// Filter used by GetUsers. It matches person objects that have an objectSid and excludes
		/// those matched by the samAccountType clause.
		/// </summary>
		private const string FILTER_USER = "(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3))";

		private const string FILTER_GROUPUSER = "(&(objectCategory=Group)(objectClass=user)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3))";
		#endregion
		#region Enums
		/// <summary>
		/// None leaves ADServer empty at construction; DefaultLDAPDomain fills it from RootDSE.
		/// </summary>
		public enum DSHelperNewOptionsEnum
		{
			None,
			DefaultLDAPDomain
		}

		/// <summary>
		/// Values returned by GetADTypeFromClassObject. Unknown is returned when no objectClass
		/// value matches any of the other members.
		/// </summary>
		public enum ADType
		{
			OrganizationalUnit,
			Group,
			User,
			Container,
			Unknown = 99
		}

		/// <summary>
		/// Chooses between the Studio and Server config files in PopulateDomainHolder.
		/// </summary>
		public enum K2Context
		{
			Server,
			Studio
		}
		#endregion

		private ExpressionBuilder m_ExpBuilder;
		/// <summary>
		/// Created on first use with the LDAP build method and then reused for the life of the
		/// instance. Every search clears its ExpressionObjects before filling them again.
		/// </summary>
		private ExpressionBuilder ExpBuilder
		{
			get
			{
				if (m_ExpBuilder == null)
				{
					m_ExpBuilder = new ExpressionBuilder(ExpressionBuilder.ExpressionBuildMethodEnum.LDAP);
				}
				return m_ExpBuilder;
			}

		}
		/// <summary>
		/// Visited set whose keys and values are both distinguished names. It is shared by
		/// GetAllGroupMembersWithSearch and GetNestedGroupMembersWithSearch; a key means that user
		/// has been returned or that group has been recorded or expanded in the current search.
		/// </summary>
		private System.Collections.Hashtable UsersGroupsAddedSoFar;
		// Paths of the groups GetUsersForGroup is walking, so a group nested inside itself is not
		// entered again.
		private System.Collections.Hashtable GroupsInWalk = new System.Collections.Hashtable();


		#region Get Domain helper functions



		//     Gets the System.DirectoryServices.DirectoryEntry class which defines the domain
		//     namespace.
		//
		//     Parameters:
		//       ChildObject:
		//         DirectoryEntry representing the child object of the domain to retrieve.
		//
		//       DomainObject:
		//         DirectoryEntry representing the domain object returned by the function.
		//
		//     Returns:
		//         DirectoryEntry class which defines the domain namespace.
		public DirectoryEntry GetDomainObject(DirectoryEntry ChildObject, ref DirectoryEntry DomainObject)
		{
			try
			{
				// Walks up through Parent until it reaches an entry whose schema class is
				// domainDNS, and stores that entry in DomainObject. The return value is that entry
				// only when ChildObject itself is the domain. When the domain is found higher up,
				// the recursive result is not passed on and null is returned, so callers should
				// read DomainObject. A null ChildObject returns null and leaves DomainObject
				// unchanged.
				if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(ChildObject, null))
				{
					if (string.Compare(ChildObject.SchemaClassName, "domainDNS", false) == 0)
					{
						DomainObject = ChildObject;
						return DomainObject;
					}
					else if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(ChildObject.Parent, null))
					{
						GetDomainObject(ChildObject.Parent, ref DomainObject);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as a bind error on Parent, is rethrown as a plain Exception
				// carrying only the message.
				throw new Exception(ex.Message);
			}
			return null;
		}

		private DirectoryEntry GetDirectoryObject()

		{
			if (ADUsername.Length == 0)
			{
				if (ADServer.Length == 0)
				{
					ADServer = GetDefaultLDAPDomain();
				}
				return GetDirectoryObject(ADServer);
			}
			else
			{
				return GetDirectoryObject(ADServer, ADUsername, ADPassword);
			}
		}

		private static string GetLDAPPath(string psDomainReference)
		{
			string functionReturnValue = null;
			try
			{
				string sPath = "LDAP://";
				if (psDomainReference.IndexOf("=") > -1)
				{
					sPath = psDomainReference.Substring(0, psDomainReference.IndexOf("="));
					sPath = sPath.Substring(0, sPath.LastIndexOf("/") + 1);
				}
				return sPath;
			}
			catch (Exception ex)
			{
				functionReturnValue = "LDAP://";
			}
			return functionReturnValue;
		}


		private static string GetDNFromLDAPPath(string LDAPPath, string psDomainReference)
		{
			try
			{
				string sDN = psDomainReference;
				if ((LDAPPath.Trim().Length > 0))
				{
					sDN = sDN.Trim().Substring(LDAPPath.Trim().Length);
				}
				return sDN;
			}
			catch (Exception ex)
			{
				return psDomainReference;
			}
		}

		private static string FixTheDomainReference(string psDomainReference)
		{
			if (string.Compare(Strings.Left(psDomainReference, SourceCode.PrilaLor.DSHelper.ADPath.Length).ToLower(), SourceCode.PrilaLor.DSHelper.ADPath.ToLower(), false) == 0)
			{
				return psDomainReference;
			}
			else
			{
				return SourceCode.PrilaLor.DSHelper.ADPath + psDomainReference;
			}
		}
		//     Returns a System.DirectoryServices.DirectoryEntry with ADSI path as psDomainReference.
		//
		//     Parameters:
		//       psDomainReference:
		//         ADSI path.
		//
		//     Returns:
		//         System.DirectoryServices.DirectoryEntry with ADSI path as psDomainReference.
		public static DirectoryEntry GetDirectoryObject(string psDomainReference)
		{
			DirectoryEntry dEntry = null;
			try
			{
				dEntry = new DirectoryEntry(EscapeSlash(FixTheDomainReference(psDomainReference)));
				// Reading Name binds the entry, so a path the escaped form cannot reach throws
				// here rather than later in the caller.
				string dummy = dEntry.Name;
				return dEntry;
			}
			catch (Exception ex)
			{
				// On any failure the unescaped path is used, and this entry is returned without a
				// bind check.
				dEntry = new DirectoryEntry(FixTheDomainReference(psDomainReference));
			}
			return dEntry;
		}
		//     Returns a System.DirectoryServices.DirectoryEntry with ADSI path as psDomainReference,
		//     psUsername as AD username and psPassword, password for the AD user.
		//
		//     Parameters:
		//       psDomainReference:
		//         ADSI path.
		//
		//       psUsername:
		//         AD user name
		//
		//       psPassword:
		//         password for the AD user
		//
		//     Returns:
		//         System.DirectoryServices.DirectoryEntry with ADSI path as psDomainReference.
		private DirectoryEntry GetDirectoryObject(string psDomainReference, string psUsername, string psPassword)
		{
			return new DirectoryEntry(EscapeSlash(SourceCode.PrilaLor.DSHelper.ADPath + psDomainReference), psUsername, psPassword, AuthenticationTypes.Secure);
		}

		#endregion

		#region Create DataSets.
		private System.Data.DataSet CreateUsersDataset()

		{
			DataSet usersDataset = new DataSet();
			System.Data.DataTable usersTable = usersDataset.Tables.Add("Users");

			usersTable.Columns.Add("UserName");
			// UserName is unique, so adding a second row with the same user name throws a
			// ConstraintException.
			usersTable.Columns["UserName"].Unique = true;
			usersTable.Columns.Add("DisplayName");
			usersTable.Columns.Add("EmailAddess");
			usersTable.Columns.Add("Path");
			return usersDataset;
		}

		private System.Data.DataSet CreateObjectsDataset()

		{
			DataSet GroupsDataSet = new DataSet();
			System.Data.DataTable GroupsTable = GroupsDataSet.Tables.Add("DomainObjects");

			System.Data.DataColumn[] keys = new System.Data.DataColumn[2];
			keys[0] = GroupsTable.Columns.Add("Name");
			keys[1] = GroupsTable.Columns.Add("Type");
			GroupsTable.Columns.Add("Path");

			// The primary key is Name together with Type, so the same name may appear once for
			// each type. A repeated Name and Type pair throws on add.
			GroupsTable.PrimaryKey = keys;
			return GroupsDataSet;
		}

		#endregion

		#region Other stuff.
		private void PopulateDomainHolder()
		{
			try
			{
				System.Xml.XmlDocument K2Doc = new System.Xml.XmlDocument();
				System.Xml.XmlNodeList DataSourceNode = default(System.Xml.XmlNodeList);
				System.Xml.XmlNode node = default(System.Xml.XmlNode);
				string configfile = "";
				string netBiosName = "";
				string Path = "";
				bool XMLSaveNeeded = false;
				System.Xml.XmlAttribute nameAttribute;

				configfile = Assembly.GetExecutingAssembly().Location.ToString();
				// The config file is expected beside the executing assembly.
				configfile = System.IO.Path.GetDirectoryName(configfile) + System.IO.Path.DirectorySeparatorChar;
				// The Studio context reads the Studio config file and every other context reads
				// the Server one; both are in the same folder.
				if (m_K2Context == K2Context.Studio)
					configfile += "MelneLin.Config";
				else
					configfile += "K2Server.Config";

				K2Doc.Load(configfile);

				// Each DataSources/DataSource element anywhere in the document is one domain. An
				// element without a Path attribute throws and aborts the whole load.
				DataSourceNode = K2Doc.SelectNodes("//DataSources/DataSource");


				if (!(DataSourceNode == null) && DataSourceNode.Count > 0)
				{
					foreach (XmlNode node_loopVariable in DataSourceNode)
					{
						node = node_loopVariable;
						Path = node.Attributes["Path"].Value.Trim();
						try
						{
							// A missing NetBiosName attribute is created empty and the file is
							// marked for saving. For a non-default Path, the empty name then makes
							// GetDomainNamePath throw.
							netBiosName = node.Attributes["NetBiosName"].Value.Trim();
						}
						catch (Exception exNameAtt)
						{
							nameAttribute = K2Doc.CreateAttribute("NetBiosName");
							node.Attributes.Append(nameAttribute);
							netBiosName = "";
							XMLSaveNeeded = true;
						}
						// A Path of DEFAULT, in any case, or a blank Path is resolved from
						// RootDSE. The resolved path and NetBIOS name are written back into the
						// element, so the next load takes the other branch.
						if (Path.Trim().ToUpper() == "DEFAULT" | Path.Trim().Length == 0)
						{
							if (GetDomainNamePath(ref Path, ref netBiosName))
							{
								mDomainHolder.Add(new Domain(Path.ToUpper(), netBiosName));
								node.Attributes["NetBiosName"].Value = netBiosName.Trim();
								node.Attributes["Path"].Value = Path;
								XMLSaveNeeded = true;
							}
						}
						else
						{
							// An explicit Path is only checked for format; the domain is not
							// contacted and the NetBIOS name is taken from the file as written.
							if (GetDomainNamePath(ref Path, ref netBiosName))
							{
								mDomainHolder.Add(new Domain(Path.ToUpper(), netBiosName));
							}
						}
					}
				}
				else
				{
					// With no DataSource nodes, the default domain is resolved and a new
					// DataSources element is appended under the document's root element.
					Path = "";
					if (GetDomainNamePath(ref Path, ref netBiosName))
					{
						mDomainHolder.Add(new Domain(Path.ToUpper(), netBiosName));
						System.Xml.XmlNode topNode = K2Doc.CreateElement("DataSources");
						System.Xml.XmlNode childNode = K2Doc.CreateElement("DataSource");
						nameAttribute = K2Doc.CreateAttribute("Path");
						nameAttribute.Value = Path.Trim();
						childNode.Attributes.Append(nameAttribute);
						nameAttribute = K2Doc.CreateAttribute("NetBiosName");
						nameAttribute.Value = netBiosName.Trim();
						childNode.Attributes.Append(nameAttribute);
						topNode.AppendChild(childNode);
						// A new DataSources element is appended even when an empty DataSources
						// element already exists, so the document then holds two.
						K2Doc.DocumentElement.AppendChild(topNode);
						XMLSaveNeeded = true;
					}
				}
				// The file is rewritten only when something was added or resolved, which needs
				// write access to the assembly's folder.
				if (XMLSaveNeeded)
				{
					K2Doc.Save(configfile);
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a missing file, a missing Path attribute or a bad entry,
				// surfaces as a plain Exception carrying only the original message.
				throw new Exception(ex.Message);
			}
		}

		private bool GetDomainNamePath(ref string Path, ref string Name)
		{

			try
			{
				//if the value is blank or Default, you need to resolve the default domain.
				if (Path.Trim().Length == 0 | Path.Trim().ToUpper() == "DEFAULT")
				{
					ADServer = GetDefaultLDAPDomain();
					Path = ADPath + ADServer;
					Name = GetDomainName(Path);
					// A trailing backslash on the translated name is dropped, so "CORP\" is stored
					// as "CORP". GetNetBiosNameFromDNS adds the backslash back when it answers.
					if (Name.EndsWith("\\"))
						Name = Name.Substring(0, Name.Trim().Length - 1);
					return true;
				}
				else
				{
					if (Strings.InStr(Path.ToUpper(), "LDAP://", CompareMethod.Binary) > 0 & Strings.InStr(Path.ToUpper(), "DC=", CompareMethod.Binary) > 0)
					{
						if (Name.Trim().Length == 0)
							throw new Exception("The NETBIOS name was not entered for the specified domain: \"" + Path + "\", please rectify the Config file.");
						return true;
					}
					else
					{
						throw new Exception("The Domain Path(\"" + Path + "\") is not in the Correct Format: \"LDAP://dc=Domain1,dc=Domain2\", please rectify the Config file.");
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public ADType GetADTypeFromClassObject(ResultPropertyValueCollection ClassObject)
		{
			try
			{
				// The objectClass values are checked in their stored order, case-insensitively,
				// and the first recognised value decides. For example, {"top","group"} gives
				// Group. An empty collection, or one with no recognised value, gives Unknown.
				foreach (string Type in ClassObject)
				{
					switch (Type.ToLower())
					{
						default:
							break;
						case "user":
							return ADType.User;
						case "group":
							return ADType.Group;
						case "organizationalunit":
							return ADType.OrganizationalUnit;
						case "container":
							return ADType.Container;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ADType.Unknown;
		}

		public string FixDomainReference(string psDomainReference)
		{
			if (string.Compare(Strings.Left(psDomainReference, SourceCode.PrilaLor.DSHelper.ADPath.Length).ToLower(), SourceCode.PrilaLor.DSHelper.ADPath.ToLower(), false) == 0)
			{
				return psDomainReference;
			}
			else
			{
				return SourceCode.PrilaLor.DSHelper.ADPath + psDomainReference;
			}
		}
		#endregion

		#region Get Manager

		//     Gets the DirectoryEntry of a users manager.
		//
		//     Parameters:
		//       psDomainReference:
		//         DirectoryEntry of user.
		//
		//     Returns:
		//         DirectoryEntry object of the manager of the user.
		public DirectoryEntry GetManager(string psDomainReference)
		{
			DirectoryEntry Manager = default(DirectoryEntry);
			// The entry is bound through GetDirectoryObject, so slashes in its distinguished name
			// are escaped first.
			DirectoryEntry User = GetDirectoryObject(psDomainReference);
			// Only the user, group and organizationalUnit classes are handled. Any other class, or
			// a missing attribute, leaves Manager null.
			switch (User.SchemaClassName.ToLower().ToString())
			{
				case "user":
					if ((User.Properties.Contains("manager")))
					{
						Manager = GetDirectoryObject(User.Properties["manager"][0].ToString());
					}
					break;
				case "group":
				case "organizationalunit":
					if ((User.Properties.Contains("managedBy")))
					{
						Manager = GetDirectoryObject(User.Properties["managedBy"][0].ToString());
					}
					break;
			}
			return Manager;
		}
		//     Gets the DirectoryEntry objects for those containers where the user is set
		//     as managedBy.
		//
		//     Parameters:
		//       psDomainReference:
		//         DirectoryEntry of the user.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection containing DirectoryEntry objects of the
		//         managed containers.
		public Collection GetContainersForManager(string psDomainReference)
		{
			DirectoryEntry de = new DirectoryEntry(FixDomainReference(psDomainReference));
			Collection resultcol = new Collection();
			string pName = "managedObjects";
			string[] proparray = new string[] { "managedObjects" };
			// RefreshCache loads just managedObjects into the property cache before it is read. An
			// entry with no managed objects gives an empty collection.
			de.RefreshCache(proparray);
			PropertyValueCollection pcoll = default(PropertyValueCollection);
			if (de.Properties.Contains(pName))
			{
				pcoll = de.Properties[pName];
				foreach (string o in pcoll)
				{
					DirectoryEntry tde = GetDirectoryObject(o.ToString());
					resultcol.Add(tde, null, null, null);
					// Each entry is closed right after it is added, so callers receive entries
					// that have already been closed.
					tde.Close();
				}
			}
			de.Close();
			return resultcol;
		}
		#endregion

		#region Property Value functions
		//     This function returns the first value of the property given in psPropertyValue.
		//
		//     Parameters:
		//       de:
		//         DirectoryEntry of the object to read.
		//
		//       psPropertyName:
		//         Name of the property to read.
		//
		//     Returns:
		//         Value of the property.
		public string GetProperty(DirectoryEntry de, string psPropertyName)
		{
			if ((de.Properties.Contains(psPropertyName)))
			{
				// Only the first value of a multi-valued property is returned. A missing property
				// and an empty value both give an empty string.
				return Conversions.ToString(de.Properties[psPropertyName][0]);
			}
			else
			{
				return string.Empty;
			}
		}

		//     This function returns the first value of the property given in psPropertyValue.
		//     from the SearchResult object sr.
		//
		//     Parameters:
		//       sr:
		//         SearchResult object of the object to read.
		//
		//       psPropertyName:
		//         Name of the property to read.
		//
		//     Returns:
		//         Value of the property.
		public string GetProperty(SearchResult sr, string psPropertyName)
		{
			if ((sr.Properties.Contains(psPropertyName)))
			{
				// Same rule as the DirectoryEntry overload. A SearchResult holds only the
				// attributes its search loaded, so a property left out of PropertiesToLoad reads
				// as empty.
				return Conversions.ToString(sr.Properties[psPropertyName][0]);
			}
			else
			{
				return string.Empty;
			}
		}


		#endregion

		#region GetDomainObject
		//     Gets the System.DirectoryServices.DirectoryEntry of the domain specified.
		//
		//     Parameters:
		//       psDomainReference:
		//         The reference of the domain to retrieve. DirectoryEntry with ADSI path as
		//         psDomainReference.
		public DirectoryEntry GetDomainObject(string psDomainReference)
		{
			string str = psDomainReference;
			// Same prefix rule as FixDomainReference, but the path is not slash-escaped and the
			// entry is not bound, so a bad path fails only when the entry is first used.
			if (string.Compare(Strings.Left(str, SourceCode.PrilaLor.DSHelper.ADPath.Length).ToLower(), SourceCode.PrilaLor.DSHelper.ADPath.ToLower(), false) != 0)
			{
				str = SourceCode.PrilaLor.DSHelper.ADPath + str;
			}
			return new DirectoryEntry(str);
		}
		#endregion

		#region Get User functions
		//     Retrieves the fully qualified username of the user.
		//
		//     Parameters:
		//       psUserName:
		//         The unqualified user name - e.g. “user1”.
		//
		//     Returns:
		//         The fully qualified username of the user.
		public string GetUserName(string psUserName)

		{

			try
			{
				// The name is returned unchanged; nothing is qualified and the directory is not
				// called.
				return psUserName;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		//     Returns a single user from Active Directory, this user is specified by passing
		//     in the "sAMAccountName" - typically this is login name of the user.
		//
		//     Parameters:
		//       psUserName:
		//         This is typically the login name of the user.
		//
		//     Returns:
		//         the System.DirectoryServices.DirectoryEntry for the user.
		public DirectoryEntry GetUser(string psUserName)
		{
			try
			{
				DirectorySearcher searcher = new DirectorySearcher();
				searcher.CacheResults = false;
				// searchbase keeps the original input because psUserName loses its domain prefix
				// below, and that prefix is still needed to pick the search root.
				string searchbase = psUserName;
				string NetBiosName = "";
				string DNSName = "";
				SearchResult dsResult;
				ExpressionBuilder.ExpressionObjectsCollection ExpObjects = ExpBuilder.ExpressionObjects;
				// The builder is shared by the instance, so it is cleared before the AND filter is
				// rebuilt. Overlapping calls on one instance would mix their expressions.
				ExpObjects.Clear();
				ExpObjects.Add(new ExpressionBuilder.BoolOp(ExpressionBuilder.BoolOpEnum.boAND));
				if (Strings.InStr(psUserName, "@", CompareMethod.Binary) > 0)
					ExpObjects.Add(new ExpressionBuilder.Expression("mail", "=", EscapeFilterChars(psUserName)));
				else
				{
					// For "CORP\jdoe" only "jdoe" is searched. A backslash at index 0 is not
					// treated as a prefix, so "\jdoe" is searched as typed, with the backslash
					// escaped to "\5C".
					if (psUserName.IndexOf("\\") > 0)
					{
						psUserName = psUserName.Substring(psUserName.IndexOf("\\") + 1);
					}
					ExpObjects.Add(new ExpressionBuilder.Expression("sAMAccountName", "=", EscapeFilterChars(psUserName)));
				}
				ExpObjects.Add(new ExpressionBuilder.Expression("objectCategory", "=", "user"));
				// Setting this local to null only drops the reference; the expressions stay in
				// ExpBuilder for Generate below.
				ExpObjects = null;

				// The NetBIOS prefix is resolved through DomainHolder, which loads the config file
				// on first use. An unknown prefix throws instead of falling back to the default
				// root.
				if (searchbase.IndexOf("\\") > 0)
				{
					NetBiosName = searchbase.Substring(0, searchbase.IndexOf("\\"));
					DNSName = GetDNSNameFromNetBios(NetBiosName);
					if (DNSName.Trim().Length == 0)
					{
						throw new Exception("Could not Resolve the Domain: \"" + NetBiosName + "\",please check the K2Server.config file.");
					}
					searcher.SearchRoot = new DirectoryEntry(DNSName.Trim());
				}
				else
				{
					searcher.SearchRoot = GetDirectoryObject();
				}
				searcher.Filter = ExpBuilder.Generate();
				searcher.PageSize = 1000;
				searcher.SearchScope = SearchScope.Subtree;
				dsResult = searcher.FindOne();
				if (!(dsResult == null))
				{
					// FindOne keeps only the first match. Its path is bound again through
					// GetDirectoryObject, so the caller gets a DirectoryEntry instead of the
					// search result.
					return GetDirectoryObject(dsResult.Path);
				}
				return null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Gets a single user from AD using a specific filter.
		/// </summary>
		/// <param name="psPropertyName"> PropertyName to filter on. e.g. "sAMAccountName" - typically this is login name of the user</param>
		/// <param name="psPropertyValue">PropertyValue to filter on.</param>
		/// <returns>the System.DirectoryServices.DirectoryEntry for the user or Null value if no user found.</returns>
		/// <remarks></remarks>
		public DirectoryEntry GetUser(string psPropertyName, string psPropertyValue)
		{
			try
			{
				DirectorySearcher searcher = new DirectorySearcher();
				searcher.CacheResults = false;
				ExpressionBuilder.ExpressionObjectsCollection ExpObjects = ExpBuilder.ExpressionObjects;
				ExpObjects.Clear();
				ExpObjects.Add(new ExpressionBuilder.BoolOp(ExpressionBuilder.BoolOpEnum.boAND));
				// psPropertyName goes into the filter as given; only the value is escaped.
				ExpObjects.Add(new ExpressionBuilder.Expression(psPropertyName, "=", EscapeFilterChars(psPropertyValue)));
				ExpObjects.Add(new ExpressionBuilder.Expression("objectCategory", "=", "user"));

				// No domain prefix is handled here: the search always starts at the instance's
				// default root.
				DirectoryEntry rootDE = GetDirectoryObject();
				searcher.SearchRoot = rootDE;
				searcher.Filter = ExpBuilder.Generate();
				searcher.PageSize = 1000;
				searcher.SearchScope = SearchScope.Subtree;
				SearchResult dsResult = searcher.FindOne();
				if (!(dsResult == null))
				{
					return GetDirectoryObject(dsResult.Path);
				}
				return null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region Group functions.
		public DataSet GetGroups()

		{
			// The domain is built from ADServer. For example, "corp.example.com" gives
			// "DC=corp,DC=example,DC=com"; a distinguished name such as the default naming context
			// is taken as it is.
			return GetGroups(GetLDAPDomain().ToString());
		}


		//     Retrieves all the groups in the specified domain reference.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain reference.
		//
		//     Returns:
		//         A System.Data.DataSet containing all the groups in the specified domain reference.
		public DataSet GetGroups(string psDomainReference)
		{
			// The search covers the whole subtree below the reference.
			return GetGroups(psDomainReference, SearchScope.Subtree);
		}

		//     Retreives all the groups within a specified domain partition.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain path.
		//
		//       pSearchScope:
		//         The search scope.
		//
		//     Returns:
		//         A System.Data.DataSet containing information about all the groups that are
		//         contained with the specified domain refference.
		public DataSet GetGroups(string psDomainReference, SearchScope pSearchScope)
		{
			DirectorySearcher searcher = new DirectorySearcher();
			DataSet GroupsDataSet = new DataSet();
			searcher.SearchRoot = GetDirectoryObject(psDomainReference);
			ExpressionBuilder ExpBld = ExpBuilder;
			// The shared builder is cleared and given a single expression, so this filter has no
			// AND.
			ExpBld.ExpressionObjects.Clear();
			ExpBld.ExpressionObjects.Add(new ExpressionBuilder.Expression("objectCategory", "=", "group"));
			searcher.PageSize = 1000;
			searcher.Filter = ExpBuilder.Generate();
			searcher.SearchScope = pSearchScope;

			searcher.CacheResults = false;
			SearchResultCollection dsResults = searcher.FindAll();
			DataTable GrpTable = GroupsDataSet.Tables.Add("Groups");
			GrpTable.Columns.Add("GroupName");
			if (dsResults.Count > 0)
			{
				foreach (SearchResult dsResult in dsResults)
				{
					DataRow GrpRow = GrpTable.NewRow();
					// Only the cn of each group is kept. A group without cn gives an empty string,
					// and groups with the same name in different containers give duplicate rows.
					GrpRow["GroupName"] = GetProperty(dsResult, "cn");
					GrpTable.Rows.Add(GrpRow);
				}
			}
			// The results, the root entry and the searcher are all released before returning; the
			// DataSet holds only plain strings.
			dsResults.Dispose();
			searcher.SearchRoot.Close();
			searcher.Dispose();
			return GroupsDataSet;
		}

		public DirectoryEntry FindGroup(string psGroupName)
		{
			DirectoryEntry DE = null;
			DirectorySearcher sr = new DirectorySearcher();
			sr.SearchRoot = GetDirectoryObject();
			sr.CacheResults = false;
			// This filter is built by hand instead of with ExpBuilder, so the shared builder is
			// left untouched. The name is escaped, so "Sales (EU)" becomes "Sales \28EU\29".
			sr.Filter = "(& (cn=" + EscapeFilterChars(psGroupName) + ") (objectCategory=group) )";
			sr.SearchScope = SearchScope.Subtree;
			sr.PageSize = 1000;
			try
			{
				// When nothing matches, FindOne returns null and reading Path throws. That error,
				// and any bind or search error, is swallowed and null is returned.
				DE = GetDirectoryObject(sr.FindOne().Path);
			}
			catch (Exception ex)
			{
			}
			return DE;
		}

		//     Retrieves users from a security group which has the windows search filter.
		//

		public Collection GetUsersForGroupSearch(string psDomainReference)
		{
			// Returns the SearchResult collection of the nested member search, which holds groups
			// as well as users.
			return GetAllGroupMembersWithSearch(psDomainReference, true);
		}

		//     Gets all the users for a specified group in the Root level of the group. Nested
		//     groups will be ignored.
		//
		//     Parameters:
		//       psDomainReference:
		//         domain path of the group
		//
		//     Returns:
		//         collection of DirectoryEntry objects
		public Collection GetUsersForGroup(string psDomainReference)
		{
			return GetUsersForGroup(psDomainReference, SearchScope.Subtree);
		}
		//     Gets all the users for a specified group in the Begining/rOot level of the
		//     group. If pSearchScope is Subtree then the nested groups will be traversed
		//     through and members returned.
		//
		//     Parameters:
		//       psDomainReference:
		//         domain path of the group
		//
		//       pSearchScope:
		//         whether the users within the nested group belonging to the specified group
		//         are to be retreived
		//
		//     Returns:
		//         collection of DirectoryEntry objects
		public Collection GetUsersForGroup(string psDomainReference, SearchScope pSearchScope)
		{
			Collection functionReturnValue = default(Collection);
			Collection resultUsers = new Collection();
			// A group that is already being walked higher up in this recursion gives an empty
			// collection, which breaks cycles. The key is removed in finally, so a group reached
			// through two separate branches is walked twice and its users appear twice.
			if (GroupsInWalk.ContainsKey(psDomainReference))
				return resultUsers;
			GroupsInWalk.Add(psDomainReference, psDomainReference);
			try
			{
				DirectoryEntry de = GetDirectoryObject(psDomainReference);
				System.DirectoryServices.PropertyCollection pc = de.Properties;
				int propertyIdx = 0;
				DirectoryEntry memberDE = null;
				for (propertyIdx = 0; propertyIdx <= (pc["member"].Count - 1); propertyIdx++)
				{
					memberDE = GetDirectoryObject(GetLDAPPath(psDomainReference) + pc["member"][propertyIdx]);
					if (string.Compare(memberDE.SchemaClassName.ToLower(), "user", false) == 0)
					{
						resultUsers.Add(memberDE, null, null, null);
					}
					else if (string.Compare(memberDE.SchemaClassName.ToLower(), "group", false) == 0 & pSearchScope == SearchScope.Subtree)
					{
						// Nested groups are followed only for Subtree. The recursive call uses the
						// one-argument overload, which is also Subtree, and its users are appended
						// after the users found so far.
						Collection nestedUsers = GetUsersForGroup(memberDE.Path);
						foreach (DirectoryEntry nestedUser in nestedUsers)
						{
							memberDE = nestedUser;
							resultUsers.Add(memberDE, null, null, null);
						}
					}
					// Every member entry is closed after use, so the returned users are closed
					// entries.
					memberDE.Close();
				}
				de.Close();
				functionReturnValue = resultUsers;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				GroupsInWalk.Remove(psDomainReference);
			}
			return functionReturnValue;
		}

		public Collection GetAllMembersForGroup(string psDomainReference)
		{
			Collection functionReturnValue = default(Collection);
			try
			{
				// Makes the same call as GetUsersForGroupSearch: a nested search that returns
				// SearchResult objects.
				functionReturnValue = GetAllGroupMembersWithSearch(psDomainReference, true);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return functionReturnValue;
		}

		//     Gets the members of the group based on the ADSI path provided.
		//
		//     Parameters:
		//       psDomainReference:
		//         the complete ADSI path of the group.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection containing the System.DirectoryServices.DirectoryEntry
		//         for the Group Members.
		public Collection GetMembersForGroup(string psDomainReference)
		{
			Collection functionReturnValue = default(Collection);
			Collection resultUsers = new Collection();
			try
			{
				DirectoryEntry de = GetDirectoryObject(psDomainReference);
				// Members come from ranged reads of the member attribute, so members of every
				// class are included and nested groups are listed but not expanded.
				Collection oMembers = GetAllMembers(de);
				foreach (string s in oMembers)
				{
					DirectoryEntry memberDE = GetDirectoryObject(GetLDAPPath(psDomainReference) + s.Trim());
					resultUsers.Add(memberDE, null, null, null);
					memberDE.Close();
				}
				de.Close();
				functionReturnValue = resultUsers;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return functionReturnValue;
		}

		private Collection GetAllMembers(DirectoryEntry groupEntry)
		{
			PropertyValueCollection pvc = default(PropertyValueCollection);
			Collection resultMembers = new Collection();
			string[] prop = new string[] { "" };
			int lowerLimit = 0;
			int upperLimit = 0;
			int index = 0;
			int increment = 1000;
			// Reads the member attribute in windows of 1000 values. The loop's only exit is an
			// exception from RefreshCache, and any such exception ends it with the members
			// gathered so far.
			while (true)
			{
				//update the range of member attribute that can be retrived
				lowerLimit = index * increment;
				upperLimit = ((index + 1) * increment) - 1;
				// Index 0 asks for "Member;Range=0-999", index 1 for "Member;Range=1000-1999", and
				// so on.
				prop[0] = string.Format("Member;Range={0}-{1}", lowerLimit, upperLimit);
				try
				{
					//actively retrieve attribute again
					groupEntry.RefreshCache(prop);
				}
				catch (Exception e)
				{
					break;
				}
				pvc = groupEntry.Properties["member"];
				// Each window's values are appended as they are returned; callers treat them as
				// distinguished-name strings.
				foreach (object entry in pvc)
				{
					//this is the search base!!
					resultMembers.Add(entry, null, null, null);
				}
				index = index + 1;
			}
			return resultMembers;
		}

		/// <summary>
		/// Same ranged walk as GetAllMembers, but it also stops on the first empty window and
		/// leaves out any distinguished name already present as a key in UserGroupAddedSoFar. The
		/// result holds only members not yet seen by the current member search.
		/// </summary>
		private Collection GetAllMembers2(DirectoryEntry groupEntry, System.Collections.Hashtable UserGroupAddedSoFar)
		{
			PropertyValueCollection pvc = default(PropertyValueCollection);
			Collection resultMembers = new Collection();
			string[] prop = new string[] { "" };
			int lowerLimit = 0;
			int upperLimit = 0;
			int index = 0;
			int increment = 1000;
			while (true)
			{
				//update the range of member attribute that can be retrived
				lowerLimit = index * increment;
				upperLimit = ((index + 1) * increment) - 1;
				prop[0] = string.Format("Member;Range={0}-{1}", lowerLimit, upperLimit);
				try
				{
					//actively retrieve attribute again
					groupEntry.RefreshCache(prop);
				}
				catch (Exception e)
				{
					// Any RefreshCache failure ends the walk and keeps what has been gathered.
					break;
				}
				pvc = groupEntry.Properties["member"];
				if (pvc == null || pvc.Count <= 0)
					break;
				// The visited set is checked by key lookup with the Hashtable's default comparer,
				// so a distinguished name that differs only in letter case counts as new.
				foreach (object entry in pvc)
				{
					//this is the search base!!
					if (System.Runtime.CompilerServices.RuntimeHelpers.Equals(UserGroupAddedSoFar[entry], null))
						resultMembers.Add(entry, null, null, null);
				}
				index = index + 1;
			}
			return resultMembers;
		}

		/// <summary>
		/// Expands one nested group for a member search started by GetAllGroupMembersWithSearch. It
		/// marks the group as seen, runs a memberOf search in the group's domain, and adds every
		/// unseen result to ReturnCollection, recursing into member groups. With several domains
		/// configured, it also resolves members listed in the group's own member attribute. Unlike
		/// the top-level call, it always expands groups.
		/// </summary>
		private Collection GetNestedGroupMembersWithSearch(string psDomainReference, Collection ReturnCollection)
		{
			try
			{
				DirectoryEntry DE = GetDirectoryObject(psDomainReference);
				string primarygroup = "";

				try
				{
					// primaryGroupToken is requested through RefreshCache before it is read. A
					// failing read, or an object without the value, leaves it empty, and the
					// primaryGroupID clause is then left out of the filter.
					DE.RefreshCache(new string[] { "PrimaryGroupToken" });
					primarygroup = GetProperty(DE, "primaryGroupToken");
				}
				catch (Exception ex)
				{
					primarygroup = "";
				}

				// The group's distinguished name is both its visited-set key and the memberOf
				// value searched for below.
				string GroupDN = GetProperty(DE, "distinguishedName");
				// The visited set belongs to the instance and is cleared at the start of each
				// GetAllGroupMembersWithSearch call, so it only spans one member search.
				if (UsersGroupsAddedSoFar[GroupDN] == null)
				{
					UsersGroupsAddedSoFar.Add(GroupDN, GroupDN);
				}
				else
				{
					DE.Close();
					// A group already expanded in this search returns null at once. Callers ignore
					// the return value and read ReturnCollection, so this early return is what
					// stops cycles of nested groups.
					return null;
				}


				DirectoryEntry PrimaryDE = null;
				// Picks the first configured domain whose DC components equal the group's. With no
				// match nothing is searched, and ReturnCollection is returned unchanged.
				foreach (Domain dom in DomainHolder)
				{
					if ((string.Compare(GetDCName(dom.Path).ToLower().Trim(), GetDCName(psDomainReference).ToLower().Trim(), false) == 0))
					{
						PrimaryDE = new DirectoryEntry(dom.Path);
						break;
					}
				}
				if (PrimaryDE != null)
				{
					DirectorySearcher searcher = new DirectorySearcher(PrimaryDE);

					string DN = GetProperty(DE, "distinguishedName");
					string Filter = "";
					// The filter ORs three clauses: persons, minus the samAccountType match, whose
					// memberOf holds this distinguished name; groups whose memberOf holds it; and,
					// when a token was read, persons whose primaryGroupID equals the token. For
					// example, a token of "1234" adds "(primaryGroupID=1234)".
					if (primarygroup.Trim().Length > 0)
						Filter = "(|(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=group)(objectSid=*)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(primaryGroupID=" + primarygroup + ")))";
					else
						Filter = "(|(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=group)(objectSid=*)(memberOf=" + EscapeFilterChars(DN) + ")))";

					SearchResultCollection sResults = default(SearchResultCollection);
					SearchResult currentEntry = null;

					searcher.Filter = Filter;
					searcher.CacheResults = false;
					searcher.PageSize = 1000;
					// Each returned SearchResult carries only the attributes added here.
					searcher.PropertiesToLoad.Add("Name");
					searcher.PropertiesToLoad.Add("samAccountName");
					searcher.PropertiesToLoad.Add("distinguishedName");
					searcher.PropertiesToLoad.Add("objectClass");
					searcher.PropertiesToLoad.Add("mail");
					searcher.PropertiesToLoad.Add("Description");
					searcher.PropertiesToLoad.Add("manager");
					searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
					searcher.SearchScope = SearchScope.Subtree;
					try
					{
						// A failing search is treated as having no results, not as an error.
						sResults = searcher.FindAll();
					}
					catch (Exception ex)
					{
						sResults = null;
					}

					if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(sResults, null))
					{
						for (int result = 0; result < ((SearchResultCollection)sResults).Count; result++)
						{
							currentEntry = ((SearchResultCollection)sResults)[result];
							// Skips members already returned and groups already expanded in this
							// search.
							if (UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
							{
								switch (GetADTypeFromClassObject(currentEntry.Properties["objectClass"]))
								{
									case ADType.Group:
										string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
										// The nested group is expanded before the group itself is
										// added below, so its members come before it in
										// ReturnCollection.
										GetNestedGroupMembersWithSearch(Path, ReturnCollection);
										break;
									case ADType.User:
										UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
										break;
								}
								// Groups and users are both added. Objects of any other class are
								// added too but are not marked as seen, so they can appear again
								// if another group also lists them.
								ReturnCollection.Add(currentEntry, null, null, null);
							}
						}
						sResults.Dispose();
					}
					searcher.Dispose();
					PrimaryDE.Close();
					// Only when more than one domain is configured, the group's own member
					// attribute is read as well. This picks up member distinguished names that the
					// search above, limited to the group's domain, did not return.
					if (DomainHolder.Count > 1)
					{
						Collection GroupMembers = new Collection();
						string sval = "";
						string DCName = "";
						// GetAllMembers2 leaves out distinguished names already in the visited
						// set, so only members not yet handled are examined.
						GroupMembers = GetAllMembers2(DE, UsersGroupsAddedSoFar);
						if (GroupMembers.Count > 0)
						{
							foreach (string g in GroupMembers)
							{
								sval = Conversions.ToString(g);
								// Members stored as foreign security principals are matched by SID
								// in the other domains; every other member is matched by
								// distinguished name in its own domain.
								if (Strings.InStr(sval, "CN=ForeignSecurityPrincipals", CompareMethod.Binary) != 0)
								{
									DCName = GetDCName(sval);
									// The principal is read from the ForeignSecurityPrincipals
									// container of its domain, and the filter is the part of the
									// distinguished name before ",CN=ForeignSecurityPrincipals".
									// For example, in "CN=X,CN=ForeignSecurityPrincipals,DC=a" the
									// marker starts at position 6, since InStr counts from 1, so
									// Mid takes 4 characters: "CN=X".
									SearchResult tempDE = new DirectorySearcher(new DirectoryEntry("LDAP://CN=ForeignSecurityPrincipals," + DCName)) { Filter = Strings.Mid(sval, 1, Strings.InStr(sval, "CN=ForeignSecurityPrincipals", CompareMethod.Binary) - 2), PropertiesToLoad = { "Name", "objectSID" } }.FindOne();
									if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(tempDE, null))
									{
										// The binary objectSID becomes backslash-escaped hex
										// pairs, so bytes 01 05 give "\01\05", which is the form
										// used in the objectSid filter below.
										string SID = ConvertToOctetString((byte[])tempDE.Properties["objectSID"][0], true);
										foreach (Domain dom in DomainHolder)
										{
											// Every configured domain except the principal's own
											// is tried. The loop stops at the first match not yet
											// seen, so an object found in several domains is added
											// once.
											if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(dom, null) && string.Compare(GetDCName(dom.Path).ToLower(), DCName.ToLower(), false) != 0)
											{
												PrimaryDE = new DirectoryEntry(dom.Path);
												searcher = new DirectorySearcher(PrimaryDE);
												Filter = "(objectSid=" + SID + ")";
												searcher.Filter = Filter;
												searcher.CacheResults = false;
												searcher.PropertiesToLoad.Add("Name");
												searcher.PropertiesToLoad.Add("samAccountName");
												searcher.PropertiesToLoad.Add("distinguishedName");
												searcher.PropertiesToLoad.Add("objectClass");
												searcher.PropertiesToLoad.Add("mail");
												searcher.PropertiesToLoad.Add("Description");
												searcher.PropertiesToLoad.Add("manager");
												searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
												searcher.SearchScope = SearchScope.Subtree;
												try
												{
													currentEntry = searcher.FindOne();
												}
												catch (Exception ex)
												{
													currentEntry = null;
												}
												searcher.Dispose();
												PrimaryDE.Close();
												if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(currentEntry, null) && UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
												{
													switch (GetADTypeFromClassObject(currentEntry.Properties["objectClass"]))
													{
														case ADType.Group:
															// The recursion path reuses the server part of the
															// starting group's path, whichever domain the object
															// was found in.
															string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
															GetNestedGroupMembersWithSearch(Path, ReturnCollection);
															break;
														case ADType.User:
															UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
															break;
													}
													ReturnCollection.Add(currentEntry, null, null, null);
													break;
												}
											}
										}
									}
								}
								else
								{
									// The member is looked up in the configured domain whose DC
									// components match its own. A member whose domain is not
									// configured is skipped.
									DCName = GetDCName(sval);
									foreach (Domain dom in DomainHolder)
									{
										if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(dom, null) && string.Compare(GetDCName(dom.Path).ToLower(), DCName.ToLower(), false) == 0)
										{
											PrimaryDE = new DirectoryEntry(dom.Path);
											if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(PrimaryDE, null))
											{
												searcher = new DirectorySearcher(PrimaryDE);
												// The distinguished name is escaped as a filter
												// value, so parentheses, asterisks and backslashes
												// in it match literally.
												Filter = "(distinguishedName=" + EscapeFilterChars(sval) + ")";
												searcher.Filter = Filter;
												searcher.CacheResults = false;
												searcher.PropertiesToLoad.Add("Name");
												searcher.PropertiesToLoad.Add("samAccountName");
												searcher.PropertiesToLoad.Add("distinguishedName");
												searcher.PropertiesToLoad.Add("objectClass");
												searcher.PropertiesToLoad.Add("mail");
												searcher.PropertiesToLoad.Add("Description");
												searcher.PropertiesToLoad.Add("manager");
												searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
												searcher.SearchScope = SearchScope.Subtree;
												try
												{
													currentEntry = searcher.FindOne();
												}
												catch (Exception ex)
												{
													currentEntry = null;
												}
												searcher.Dispose();
												PrimaryDE.Close();
												if (!System.Runtime.CompilerServices.RuntimeHelpers.Equals(currentEntry, null) && UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
												{
													switch (GetADTypeFromClassObject(currentEntry.Properties["objectClass"]))
													{
														case ADType.Group:
															string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
															GetNestedGroupMembersWithSearch(Path, ReturnCollection);
															break;
														case ADType.User:
															UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
															break;
													}
													ReturnCollection.Add(currentEntry, null, null, null);
													break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The collection returned is the same ReturnCollection that was passed in, now
				// holding the added members.
				DE.Close();
				return ReturnCollection;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		//     Gets the members of a group by searching the domain for objects that are
		//     members of it. Nested groups are traversed when GetNestedMembers is true.
		//
		//     Parameters:
		//       psDomainReference:
		//         the complete ADSI path of the group.
		//
		//       GetNestedMembers:
		//         whether the members of nested groups are to be retrieved.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection of SearchResult objects for the members.
		public Collection GetAllGroupMembersWithSearch(string psDomainReference, bool GetNestedMembers)
		{
			try
			{
				// Clearing the set starts a new search, so results from an earlier call on this
				// instance do not hide members from this one.
				UsersGroupsAddedSoFar.Clear();
				DirectoryEntry DE = GetDirectoryObject(psDomainReference);
				string primarygroup = "";

				try
				{
					// Same token handling as in GetNestedGroupMembersWithSearch: a failure leaves
					// the primaryGroupID clause out of the filter.
					DE.RefreshCache(new string[] { "PrimaryGroupToken" });
					primarygroup = GetProperty(DE, "primaryGroupToken");
				}
				catch (Exception ex)
				{
					primarygroup = "";
				}

				Collection Members = new Collection();
				DirectoryEntry PrimaryDE = null;
				// Only the configured domain whose DC components equal the group's is searched. If
				// none matches, the method returns an empty collection without searching.
				foreach (Domain dom in DomainHolder)
				{
					if ((string.Compare(GetDCName(dom.Path).ToLower().Trim(), GetDCName(psDomainReference).ToLower().Trim(), false) == 0))
					{
						PrimaryDE = new DirectoryEntry(dom.Path);
						break;
					}
				}
				if (PrimaryDE != null)
				{
					DirectorySearcher searcher = new DirectorySearcher(PrimaryDE);

					string DN = GetProperty(DE, "distinguishedName");
					string Filter = "";
					// Same three-clause filter as the nested helper, built from this group's
					// distinguished name.
					if (primarygroup.Trim().Length > 0)
						Filter = "(|(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=group)(objectSid=*)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(primaryGroupID=" + primarygroup + ")))";
					else
						Filter = "(|(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3)(memberOf=" + EscapeFilterChars(DN) + "))(&(objectCategory=group)(objectSid=*)(memberOf=" + EscapeFilterChars(DN) + ")))";

					SearchResultCollection sResults = null;
					SearchResult currentEntry = null;

					searcher.Filter = Filter;
					searcher.CacheResults = false;
					searcher.PageSize = 1000;
					searcher.PropertiesToLoad.Add("Name");
					searcher.PropertiesToLoad.Add("samAccountName");
					searcher.PropertiesToLoad.Add("distinguishedName");
					searcher.PropertiesToLoad.Add("objectClass");
					searcher.PropertiesToLoad.Add("mail");
					searcher.PropertiesToLoad.Add("Description");
					searcher.PropertiesToLoad.Add("manager");
					searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
					searcher.SearchScope = SearchScope.Subtree;
					try
					{
						// A failing search is treated as no results, so the caller gets an empty
						// or partial collection instead of an exception.
						sResults = searcher.FindAll();
					}
					catch (Exception ex)
					{
						sResults = null;
					}

					if (sResults != null)
					{
						foreach (SearchResult foundEntry in sResults)
						{
							currentEntry = foundEntry;
							// Skips results already added through a nested group that an earlier
							// result expanded.
							if (UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
							{
								ADType entryType = GetADTypeFromClassObject(currentEntry.Properties["objectClass"]);
								// With GetNestedMembers false, a group member is only recorded and
								// not expanded. With true, the recursive call records the group
								// itself when it starts.
								if (entryType == ADType.Group & GetNestedMembers)
								{
									string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
									GetNestedGroupMembersWithSearch(Path, Members);
								}
								else if (entryType == ADType.User | entryType == ADType.Group)
								{
									UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
								}
								// Every unseen result is added, groups included, after any nested
								// members that the recursion added.
								Members.Add(currentEntry, null, null, null);
							}
						}
						sResults.Dispose();
					}
					searcher.Dispose();
					PrimaryDE.Close();
					// With several domains configured, members not returned by the search above
					// are resolved from the member attribute, the same way the nested helper does
					// it.
					if (DomainHolder.Count > 1)
					{
						Collection GroupMembers = new Collection();
						string sval = "";
						string DCName = "";
						GroupMembers = GetAllMembers2(DE, UsersGroupsAddedSoFar);
						if (GroupMembers.Count > 0)
						{
							foreach (object g in GroupMembers)
							{
								sval = Conversions.ToString(g);
								if (Strings.InStr(sval, "CN=ForeignSecurityPrincipals", CompareMethod.Binary) != 0)
								{
									DCName = GetDCName(sval);
									// The foreign principal is read from its domain's
									// ForeignSecurityPrincipals container, using the name part of
									// its distinguished name as the filter.
									SearchResult tempDE = new DirectorySearcher(new DirectoryEntry("LDAP://CN=ForeignSecurityPrincipals," + DCName)) { Filter = Strings.Mid(sval, 1, Strings.InStr(sval, "CN=ForeignSecurityPrincipals", CompareMethod.Binary) - 2), PropertiesToLoad = { "Name", "objectSID" } }.FindOne();
									if (tempDE != null)
									{
										string SID = ConvertToOctetString((byte[])tempDE.Properties["objectSID"][0], true);
										foreach (Domain dom in DomainHolder)
										{
											// Other domains are searched by SID, and the first
											// unseen match ends the loop.
											if (dom != null && string.Compare(GetDCName(dom.Path).ToLower(), DCName.ToLower(), false) != 0)
											{
												PrimaryDE = new DirectoryEntry(dom.Path);
												searcher = new DirectorySearcher(PrimaryDE);
												Filter = "(objectSid=" + SID + ")";
												searcher.Filter = Filter;
												searcher.CacheResults = false;
												searcher.PropertiesToLoad.Add("Name");
												searcher.PropertiesToLoad.Add("samAccountName");
												searcher.PropertiesToLoad.Add("distinguishedName");
												searcher.PropertiesToLoad.Add("objectClass");
												searcher.PropertiesToLoad.Add("mail");
												searcher.PropertiesToLoad.Add("Description");
												searcher.PropertiesToLoad.Add("manager");
												searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
												searcher.SearchScope = SearchScope.Subtree;
												try
												{
													currentEntry = searcher.FindOne();
												}
												catch (Exception ex)
												{
													currentEntry = null;
												}
												searcher.Dispose();
												PrimaryDE.Close();
												if (currentEntry != null && UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
												{
													ADType entryType = GetADTypeFromClassObject(currentEntry.Properties["objectClass"]);
													if (entryType == ADType.Group & GetNestedMembers)
													{
														string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
														GetNestedGroupMembersWithSearch(Path, Members);
													}
													else if (entryType == ADType.User | entryType == ADType.Group)
													{
														UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
													}
													Members.Add(currentEntry, null, null, null);
													break;
												}
											}
										}
									}
								}
								else
								{
									// Members that are not foreign principals are looked up by
									// distinguished name in their own configured domain; with no
									// configured match they are skipped.
									DCName = GetDCName(sval);
									foreach (Domain dom in DomainHolder)
									{
										if (dom != null && string.Compare(GetDCName(dom.Path).ToLower(), DCName.ToLower(), false) == 0)
										{
											PrimaryDE = new DirectoryEntry(dom.Path);
											if (PrimaryDE != null)
											{
												searcher = new DirectorySearcher(PrimaryDE);
												Filter = "(distinguishedName=" + EscapeFilterChars(sval) + ")";
												searcher.Filter = Filter;
												searcher.CacheResults = false;
												searcher.PropertiesToLoad.Add("Name");
												searcher.PropertiesToLoad.Add("samAccountName");
												searcher.PropertiesToLoad.Add("distinguishedName");
												searcher.PropertiesToLoad.Add("objectClass");
												searcher.PropertiesToLoad.Add("mail");
												searcher.PropertiesToLoad.Add("Description");
												searcher.PropertiesToLoad.Add("manager");
												searcher.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
												searcher.SearchScope = SearchScope.Subtree;
												try
												{
													currentEntry = searcher.FindOne();
												}
												catch (Exception ex)
												{
													currentEntry = null;
												}
												searcher.Dispose();
												PrimaryDE.Close();
												if (currentEntry != null && UsersGroupsAddedSoFar[currentEntry.Properties["distinguishedName"][0]] == null)
												{
													ADType entryType = GetADTypeFromClassObject(currentEntry.Properties["objectClass"]);
													if (entryType == ADType.Group & GetNestedMembers)
													{
														string Path = Conversions.ToString(Operators.ConcatenateObject(GetLDAPPath(psDomainReference), currentEntry.Properties["distinguishedName"][0]));
														GetNestedGroupMembersWithSearch(Path, Members);
													}
													else if (entryType == ADType.User | entryType == ADType.Group)
													{
														UsersGroupsAddedSoFar.Add(currentEntry.Properties["distinguishedName"][0], currentEntry.Properties["distinguishedName"][0]);
													}
													Members.Add(currentEntry, null, null, null);
													break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				DE.Close();
				return Members;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private static string ConvertToOctetString(byte[] values)
		{
			return ConvertToOctetString(values, false, false);
		}

		private static string ConvertToOctetString(byte[] values, bool isAddBackslash)
		{
			return ConvertToOctetString(values, isAddBackslash, false);
		}
		/// <summary>
		/// Writes each byte as two hex digits, each optionally preceded by a backslash. For
		/// example, {0x0A, 0xFF} gives "0aff", "\0a\ff" with the backslash, and "\0A\FF" with upper
		/// case as well. An empty array gives an empty string.
		/// </summary>
		private static string ConvertToOctetString(byte[] values, bool isAddBackslash, bool isUpperCase)
		{
			int loop1 = 0;
			StringBuilder stringSID = new StringBuilder(values.Length * 2);
			string strBackSlash = null;
			if (isAddBackslash)
			{
				strBackSlash = @"\";
			}
			else
			{
				strBackSlash = string.Empty;
			}
			string hexFormat = null;
			if (isUpperCase)
			{
				hexFormat = "X2";
			}
			else
			{
				hexFormat = "x2";
			}
			{
				var withBlock = stringSID;
				for (loop1 = 0; loop1 <= (values.Length - 1); loop1++)
				{
					withBlock.Append(strBackSlash);
					withBlock.Append(values[loop1].ToString(hexFormat));
				}
			}
			return stringSID.ToString();
		}

		public SearchResultCollection GetUsers(string psDomainReference)

		{
			// The prefix is added here, and GetDirectoryObject later leaves an existing prefix
			// alone, so it is not doubled.
			psDomainReference = FixDomainReference(psDomainReference);
			return GetUsers(psDomainReference, SearchScope.Subtree);
		}


		//     Retrieves all the users from the specified domain ADSI path. Users who are
		//     members of this group.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain path.
		//
		//       pSearchScope:
		//         The search scope.
		//
		//     Returns:
		//

		public SearchResultCollection GetUsers(string psDomainReference, SearchScope pSearchScope)
		{
			try
			{
				DirectoryEntry de = GetDirectoryObject(psDomainReference);

				DirectorySearcher searcher = new DirectorySearcher(de);
				searcher.CacheResults = false;
				searcher.PropertiesToLoad.Add("samAccountName");
				searcher.PropertiesToLoad.Add("mail");
				searcher.PropertiesToLoad.Add("description");
				searcher.PropertiesToLoad.Add("distinguishedName");
				searcher.PropertiesToLoad.Add("manager");
				searcher.SearchScope = pSearchScope;
				searcher.PageSize = 1000;
				// FILTER_USER applies, and each result carries only the five attributes loaded
				// above. The caller owns the returned collection and should dispose it; the root
				// entry is not closed here.
				searcher.Filter = FILTER_USER;
				return searcher.FindAll();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Domain Object Calls
		//     Retrieves all the domains from the specified domain ADSI path, and returns Microsoft.VisualBasic.Collection
		//     of System.DirectoryServices.DirectoryEntry with a SearchScope of SearchScope.OneLevel
		//     and a filter of nothing.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain reference.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection of Nodes for the domain located at the given
		//         path.
		public Collection GetDomainObjects(string psDomainReference)
		{
			// OneLevel returns only immediate children. The empty filter keeps the searcher's
			// default filter, which matches every object.
			return GetDomainObjects(psDomainReference, SearchScope.OneLevel);
		}
		//     Retrieves all the domains from the specified domain ADSI path, and returns Microsoft.VisualBasic.Collection
		//     of System.DirectoryServices.DirectoryEntry.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain reference.
		//
		//       pSearchScope:
		//         Scope of the search.
		//
		//       psFilter:
		//         The filter to be applied in the search.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection of Nodes for the domain located at the given
		//         path.
		public Collection GetDomainObjects(string psDomainReference, SearchScope pSearchScope, string psFilter = "")
		{
			Collection functionReturnValue = new Collection();

			DirectoryEntry ParentDE = GetDirectoryObject(psDomainReference);

			// For a group reference, the group's direct members are listed through
			// GetMembersForGroup instead of a search. Any failure there is swallowed and an empty
			// collection is returned.
			if (string.Compare(ParentDE.SchemaClassName.ToLower(), "group", false) == 0)
			{
				try
				{
					functionReturnValue = GetMembersForGroup(ParentDE.Path);
				}
				catch (Exception ex)
				{
				}
			}
			else
			{
				try
				{
					System.Collections.ArrayList ouarray = new System.Collections.ArrayList();
					System.Collections.ArrayList groparray = new System.Collections.ArrayList();
					System.Collections.ArrayList objarray = new System.Collections.ArrayList();
					// Each result is bound again to read its schema class, then sorted into OUs,
					// groups and everything else, each bucket keeping search order.
					SearchResultCollection Results = GetDomainObjectsRAW(psDomainReference, pSearchScope, psFilter);
					foreach (SearchResult dsResult in Results)
					{
						DirectoryEntry DE = GetDirectoryObject(dsResult.Path);
						if (string.Compare(DE.SchemaClassName.ToLower(), "organizationalUnit".ToLower(), false) == 0)
						{
							ouarray.Add(DE);
						}
						else if (string.Compare(DE.SchemaClassName.ToLower(), "group".ToLower(), false) == 0)
						{
							groparray.Add(DE);
						}
						else
						{
							objarray.Add(DE);
						}
						// Entries are closed before being added to the result, so callers receive
						// closed entries.
						DE.Close();
					}
					// Entries are added only after every result has been classified, so an error
					// during classifying yields an empty collection; the catch below swallows it.
					foreach (DirectoryEntry childDE in ouarray)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
					foreach (DirectoryEntry childDE in groparray)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
					foreach (DirectoryEntry childDE in objarray)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
				}
				catch (Exception ex)
				{

				}
			}
			ParentDE.Close();
			return functionReturnValue;
		}
		//     Retrieves all the domains from the specified domain ADSI path. Users who are
		//     members of this group are retrieved.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain reference.
		//
		//       pSearchScope:
		//         The search scope.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection of Nodes for the domain located at the given
		//         path.

		public Collection GetDomainObjectsSearch(string psDomainReference, SearchScope pSearchScope, string psFilter = "")
		{
			Collection functionReturnValue = new Collection();
			// SortedList orders each bucket by key: distinguished name for groups and users, and
			// Name followed by the distinguished name for containers, so containers of the same
			// name in different branches both stay. Objects of any other class are left out.
			System.Collections.SortedList ouarray = new System.Collections.SortedList();
			System.Collections.SortedList groparray = new System.Collections.SortedList();
			System.Collections.SortedList objarray = new System.Collections.SortedList();

			DirectoryEntry ParentDE = GetDirectoryObject(psDomainReference);

			if (string.Compare(ParentDE.SchemaClassName.ToLower(), "group", false) == 0)
			{
				try
				{
					// For a group, only direct members are listed because nested expansion is off.
					// Groups come first, then users, each ordered by distinguished name, and
					// members of other classes are dropped.
					Collection Reply = GetAllGroupMembersWithSearch(ParentDE.Path, false);
					foreach (SearchResult childDE in Reply)
					{
						if (GetADTypeFromClassObject(childDE.Properties["objectClass"]) == ADType.Group)
						{
							groparray.Add(childDE.Properties["distinguishedName"][0].ToString(), childDE);
						}
						else if (GetADTypeFromClassObject(childDE.Properties["objectClass"]) == ADType.User)
						{
							objarray.Add(childDE.Properties["distinguishedName"][0].ToString(), childDE);
						}
					}
					foreach (SearchResult childDE in groparray.Values)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
					foreach (SearchResult childDE in objarray.Values)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
				}
				catch (Exception ex)
				{
				}
			}
			else
			{
				try
				{
					// Each SearchResult is classified by its objectClass values without being
					// bound, unlike in GetDomainObjects.
					SearchResultCollection Results1 = GetDomainObjectsRAW(psDomainReference, pSearchScope, psFilter);
					foreach (SearchResult dsResult1 in Results1)
					{
						switch (GetADTypeFromClassObject(dsResult1.Properties["objectClass"]))
						{
							case ADType.OrganizationalUnit:
							case ADType.Container:
								ouarray.Add(dsResult1.Properties["Name"][0].ToString() + "," + dsResult1.Properties["distinguishedName"][0].ToString(), dsResult1);
								break;
							case ADType.Group:
								// SortedList.Add throws on a duplicate key. The catch below then
								// returns an empty collection, since nothing is added until every
								// result has been sorted.
								groparray.Add(dsResult1.Properties["distinguishedName"][0].ToString(), dsResult1);
								break;
							case ADType.User:
								objarray.Add(dsResult1.Properties["distinguishedName"][0].ToString(), dsResult1);
								break;
						}
					}
					foreach (SearchResult childDE in ouarray.Values)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
					foreach (SearchResult childDE in groparray.Values)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}
					foreach (SearchResult childDE in objarray.Values)
					{
						functionReturnValue.Add(childDE, null, null, null);
					}

				}
				catch (Exception ex)
				{
				}
			}
			ParentDE.Close();
			return functionReturnValue;
		}
		//     Retrieves all the domains from the specified domain ADSI path. Users who are
		//     members of this group are retrieved.
		//
		//     Parameters:
		//       psDomainReference:
		//         The domain reference.
		//
		//       pSearchScope:
		//         The search scope.
		//
		//       psFilter:
		//         The filter to be applied.
		//
		//     Returns:
		//         Microsoft.VisualBasic.Collection of Nodes for the domain located at the given
		//         path.
		public SearchResultCollection GetDomainObjectsRAW(string psDomainReference, SearchScope pSearchScope, string psFilter = "")
		{
			DirectoryEntry de = GetDirectoryObject(psDomainReference);
			DirectorySearcher searcher = new DirectorySearcher(de);
			searcher.CacheResults = false;
			searcher.SearchScope = pSearchScope;
			searcher.PageSize = 1000;
			// An empty filter keeps the searcher's default. No PropertiesToLoad are set, so each
			// result carries whatever attributes the server returns by default.
			if (psFilter.Length > 0)
				searcher.Filter = psFilter;
			SearchResultCollection dsResults = searcher.FindAll();
			// The root entry is closed before the caller uses the results. The caller owns the
			// returned collection and should dispose it.
			de.Close();
			return dsResults;
		}
		#endregion

		#region Misc
		//     Gets the ADSI searchable path
		//
		//     Returns:
		public string GetLDAPDomain()
		{
			StringBuilder str = new StringBuilder();
			// A name without dots, such as "corp", gives the single component "DC=corp". A
			// distinguished name, as the default naming context gives, is already the path.
			if (ADServer.IndexOf("=") > -1)
				return ADServer;
			// An empty ADServer splits into one empty part and gives "DC=".
			string[] domainparts = ADServer.Split('.');
			for (int indx = 0; indx <= domainparts.GetUpperBound(0); indx++)
			{
				str.Append("DC=" + domainparts[indx]);
				if (indx < domainparts.GetUpperBound(0))
					str.Append(",");
			}
			return str.ToString();
		}

		public string GetDefaultLDAPDomain()
		{
			string DefaultLDAPDomain = string.Empty;
			DirectoryEntry RootDSE = new DirectoryEntry("LDAP://RootDSE");
			try
			{
				// A serverless RootDSE bind gives the default naming context, for example
				// "DC=corp,DC=example,DC=com". Any failure is rethrown to the caller.
				DefaultLDAPDomain = RootDSE.Properties["defaultNamingContext"][0].ToString();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			RootDSE.Close();
			RootDSE = null;
			return DefaultLDAPDomain;
		}

		public string GetDomainName(string LDAPPath)
		{
			try
			{
				string Name = "";
				Name = GetNetBiosName(LDAPPath);
				// GetNetBiosName returns an empty string instead of throwing; that empty result
				// becomes an error here, asking for the domain to be added to the config file.
				if (Name.Trim().Length == 0)
				{
					throw new Exception("The Domain with LDAPPath: \"" + LDAPPath.Trim() + "\", could not be resolved.\r\nPlease add this entry into the Config file.");
				}
				else
					return Name;

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		private string GetDNSName(string LDAPPath)
		{
			try
			{
				object objADPath = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Interaction.GetObject("LDAP://" + GetDCName(LDAPPath), null));
				if (!Information.IsNothing(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(objADPath)))
				{
					// The dc attribute of that object is read, and a backslash is appended to it.
					return Conversions.ToString(Operators.ConcatenateObject(NewLateBinding.LateGet(objADPath, null, "dc", new object[] { }, null, null, null), "\\"));
				}
				else
				{
					throw new Exception("Could not Resolve the Domain DNS name with the LDAP path");
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}



		public string GetNetBiosName(string LDAPPath)
		{
			try
			{
				// Only the DC components are passed on, so any path inside the domain gives the
				// same input, for example "DC=CORP,DC=COM".
				string InputDomain = GetDCName(LDAPPath);
				// Uses the NameTranslate COM object through late binding, calling Init, then Set
				// with the domain name, then Get. The numeric first arguments choose the init type
				// and the name formats.
				object objTranslate = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Interaction.CreateObject("NameTranslate", ""));
				System.Threading.Thread.Sleep(0);
				object arg0 = InputDomain;
				object[] args = new object[] { 3, arg0 };
				bool[] copyBack = new bool[] { false, true };
				NewLateBinding.LateCall(objTranslate, null, "Init", args, null, null, copyBack, true);
				// copyBack reports when a ByRef argument was changed by the COM call; the updated
				// value is carried into the next call.
				if (copyBack[1])
				{
					arg0 = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(args[1]);
				}
				args = new object[] { 1, arg0 };
				copyBack = new bool[] { false, true };
				NewLateBinding.LateCall(objTranslate, null, "Set", args, null, null, copyBack, true);
				if (copyBack[1])
				{
					arg0 = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(args[1]);
				}
				// The translated name may end with a backslash, which GetDomainNamePath strips.
				object objNameMap = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objTranslate, null, "Get", new object[] { 3 }, null, null, null));
				if (!Information.IsNothing(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(objNameMap)))
				{
					return Conversions.ToString(objNameMap);
				}
				else
				{
					return "";
				}


			}
			catch (Exception ex)
			{
				// Any failure, such as a missing COM class or a domain that cannot be translated,
				// returns an empty string instead of throwing.
				return "";
			}
		}

		public string GetDCName(string LDAPString)
		{
			try
			{
				string DNSString = "";
				if (Strings.InStr(LDAPString.ToUpper(), "LDAP://", CompareMethod.Binary) > 0)
					LDAPString = LDAPString.ToUpper().Substring(7);
				if (Strings.InStr(LDAPString.ToUpper(), "DC=", CompareMethod.Binary) > 0)
					LDAPString = LDAPString.ToUpper().Substring(LDAPString.ToUpper().IndexOf("DC="));
				// Only comma-separated parts whose key is DC are kept. Input without any DC part
				// gives an empty string.
				System.Array domainparts = LDAPString.Split(',');
				int indx = 0;
				for (indx = 0; indx <= domainparts.GetUpperBound(0); indx++)
				{
					System.Array domaintype = NewLateBinding.LateIndexGet(domainparts, new object[] { indx }, null).ToString().Split('=');
					if (string.Compare(NewLateBinding.LateIndexGet(domaintype, new object[] { 0 }, null).ToString().ToUpper(), "DC", false) == 0)
						DNSString = DNSString + "DC=" + NewLateBinding.LateIndexGet(domaintype, new object[] { 1 }, null).ToString() + ",";
				}
				if (DNSString.EndsWith(","))
					DNSString = DNSString.Substring(0, DNSString.Length - 1);
				return DNSString;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public string GetNetBiosNameFromDNS(string LDAPPath)
		{
			// Passes Server, which also overwrites any context set earlier on the instance.
			return GetNetBiosNameFromDNS(LDAPPath, K2Context.Server);
		}

		/// <summary>
		/// A domain is returned when the DC components of its stored path are those of LDAPPath,
		/// so a child domain does not answer for its parent. The result has a backslash appended,
		/// for example "CORP\". Setting the context here only takes effect if the domain list has
		/// not been loaded yet.
		/// </summary>
		public string GetNetBiosNameFromDNS(string LDAPPath, K2Context K2Context)
		{
			try
			{
				// The context set here stays on the instance after this call returns.
				m_K2Context = K2Context;
				LDAPPath = GetDCName(LDAPPath);
				foreach (Domain dm1 in DomainHolder)
				{
					// Both sides go through GetDCName and are compared uppercased, so server names
					// and non-DC components in either path are ignored.
					if ((string.Compare(GetDCName(dm1.Path).ToUpper(), LDAPPath.Trim().ToUpper(), false) == 0))
					{
						return dm1.Name + "\\";
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public string GetDNSNameFromNetBios(string NetBiosName)
		{
			// Passes Server, which also overwrites any context set earlier on the instance.
			return GetDNSNameFromNetBios(NetBiosName, K2Context.Server);
		}

		public string GetDNSNameFromNetBios(string NetBiosName, K2Context K2Context)
		{
			try
			{
				// The context set here stays on the instance after this call returns.
				m_K2Context = K2Context;
				foreach (Domain dm in DomainHolder)
				{
					if (string.Compare(dm.Name.Trim().ToUpper(), NetBiosName.ToUpper().Trim(), false) == 0)
					{
						return dm.Path;
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}


		public static string EscapeFilterChars(string dn)
		{
			try
			{
				string strReturn = dn;
				// The backslash is replaced first, so the backslashes added for the other
				// characters are not escaped again. For example, "a*(b)\c" gives
				// "a\2A\28b\29\5Cc".
				if (Strings.InStr(strReturn, @"\", CompareMethod.Binary) != 0)
				{
					strReturn = strReturn.Replace(@"\", @"\5C");
				}
				if (Strings.InStr(strReturn, @"*", CompareMethod.Binary) != 0)
				{
					strReturn = strReturn.Replace("*", @"\2A");
				}
				if (Strings.InStr(strReturn, @"(", CompareMethod.Binary) != 0)
				{
					strReturn = strReturn.Replace("(", @"\28");
				}
				if (Strings.InStr(strReturn, @")", CompareMethod.Binary) != 0)
				{
					strReturn = strReturn.Replace(")", @"\29");
				}
				// Only these five characters are changed; other filter characters such as "=" and
				// "&" pass through as they are.
				if (Strings.InStr(strReturn, "\0", CompareMethod.Binary) != 0)
				{
					strReturn = strReturn.Replace("\0", @"\00");
				}
				return strReturn;
			}
			catch (Exception ex)
			{
				return dn;
			}
		}

		public static string EscapeSlash(string s)
		{
			try
			{
				string prefix = GetLDAPPath(s);
				string tmpDN = s;
				tmpDN = GetDNFromLDAPPath(prefix, s);
				// A slash at the very start of the distinguished name is not escaped, because the
				// test is greater than zero. Any failure returns the input unchanged.
				if (tmpDN.IndexOf("/") > 0)
				{
					tmpDN = tmpDN.ToString().Replace("/", @"\/");
				}
				s = prefix + tmpDN;
				return s;
			}
			catch (Exception ex)
			{
				return s;
			}
		}
		#endregion
	}
}
