/*
 * Resolves SharePoint user and group IDs into K2 fully qualified names or e-mail addresses by
 * running list methods of one SmartObject, SharePoint_Integration_Workflow_Helper_Methods. All
 * four static methods follow the same path. Each reads the HostServer connection string from
 * application configuration, opens a connection through a fresh SmartObjectClientServer, fetches
 * the SmartObject and sets the site URL and label inputs once. It then executes the list method
 * once per ID and collects one column from every returned row. The FQN methods return a string
 * array and the e-mail methods return addresses joined by "; ", with no state kept between calls.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections;
using System.Configuration;
using System.Runtime.InteropServices;

using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Functions.SharePoint
{
    #region UserGroup

    /// <summary>
    /// Has only static methods and no fields, so every call builds and releases its own client
    /// object, connection and SmartObject.
    /// </summary>
    [ExcludeFromK2Designer]
    [Serializable()]
    [Category("SourceCode.Workflow.Functions.SharePoint.Resources", "CategorySharePoint", typeof(UserGroup))]
    public class UserGroup
    {
        /// <summary>
        /// Returns a string[], typed as Array, holding the K2FQN value of every row the list method
        /// returns, in input order. An array UserIds makes one execution per element. Any other
        /// object is converted with ToString and sent as one value without splitting, so a
        /// ';'-separated string goes through as a single UserIds input. A null UserIds throws when
        /// its type is read, and an empty string gives an empty array without executing anything.
        /// </summary>
        [K2Icon(typeof(UserGroup), "Icons.ContextUpdateDataField.png")]
        [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersName", typeof(UserGroup))]
        [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersDescription", typeof(UserGroup))]
        public static Array GetK2FQNForSharePointUsers([DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersSiteUrlName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersSiteUrlDescription", typeof(UserGroup))] string SiteUrl, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersUserIdsName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersUserIdsDescription", typeof(UserGroup))]  object UserIds, 
            [Optional][DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersHostServerConnectionStringName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersHostServerConnectionStringDescription", typeof(UserGroup))] string HostServerConnectionString,
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersK2LabelName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointUsersK2LabelDescription", typeof(UserGroup))] string K2Label)
        {
            // CreateConnection on this instance yields the connection that Open targets, and
            // GetSmartObject and ExecuteListDataTable are called on this same instance only after
            // Open.
            SmartObjectClientServer so = new SmartObjectClientServer();
            SmartObject s = null;
            ArrayList ar = null;
            string userIds;

            try
            {
                //Get the Host Server Connection String
                using (Hosting.Client.BaseAPI.BaseAPIConnection _conn = so.CreateConnection())
                {
                    // The HostServerConnectionString argument is replaced here by the HostServer
                    // entry of the application configuration, and that entry is what Open
                    // receives. A missing entry makes the indexer return null, so reading
                    // ConnectionString throws.
                    HostServerConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HostServer"].ConnectionString;
                    _conn.Open(HostServerConnectionString);
                    ar = new ArrayList();
                    // The method name, site URL and label inputs are set once on this SmartObject
                    // and stay fixed for every execution below; only the UserIds input changes
                    // between calls.
                    s = so.GetSmartObject("SharePoint_Integration_Workflow_Helper_Methods");
                    s.MethodToExecute = "GetK2FQNForSharePointUsers";
                    s.ListMethods["GetK2FQNForSharePointUsers"].InputProperties["K2_Int_SiteUrl"].Value = SiteUrl;
                    // The SmartObject's own connection-string input is sent as a literal empty
                    // string, independent of the value read from configuration.
                    s.ListMethods["GetK2FQNForSharePointUsers"].InputProperties["HostServerConnectionString"].Value = string.Empty;
                    s.ListMethods["GetK2FQNForSharePointUsers"].InputProperties["K2Label"].Value = K2Label;
                    // Any array type qualifies, such as string[] or object[] of numbers.
                    // Array.GetValue(int) requires a one-dimensional array, and a null element
                    // throws when ToString is called on it.
                    if (UserIds.GetType().IsArray == true)
                    {
                        Array aUserIds = (Array)UserIds;
                        for (int x = 0; x < aUserIds.Length; x++)
                        {
                            // Each element overwrites the same input before executing, so {5, 12}
                            // gives two executions whose rows are appended in that order.
                            s.ListMethods["GetK2FQNForSharePointUsers"].InputProperties["UserIds"].Value = aUserIds.GetValue(x).ToString();
                            DataTable dt = so.ExecuteListDataTable(s);
                            // A null table is skipped, and a table with zero rows adds nothing.
                            // Duplicates are kept, so two IDs that resolve to the same FQN add it
                            // twice.
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    ar.Add(r["K2FQN"].ToString());
                                }

                                dt = null;
                            }
                        }
                        aUserIds = null;
                    }
                    else
                    {
                        // The whole text is one UserIds value. A whitespace-only string is not
                        // empty, so it is still sent.
                        userIds = UserIds.ToString();
                        if (!String.IsNullOrEmpty(userIds))
                        {
                            s.ListMethods["GetK2FQNForSharePointUsers"].InputProperties["UserIds"].Value = userIds;
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    ar.Add(r["K2FQN"].ToString());
                                }

                                dt = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The connection is disposed by the using block before this runs; this block only
                // clears the local references, including when an exception propagates.
                if(s != null)
                    s = null;

                so =  null;
            }

            // ar is always non-null here, because any exception before its creation leaves the
            // method through finally without reaching this return. When no rows came back, the
            // result is an empty string array.
            return ar.ToArray(typeof(String));
        }

        /// <summary>
        /// Same flow as the user lookup, against the GetK2FQNForSharePointGroups list method with a
        /// GroupIds input. The only difference is the non-array case: the text is split on ';' and
        /// each piece is executed separately. The result is a string[] of K2FQN values, duplicates
        /// included, and a null GroupIds throws when its type is read.
        /// </summary>
        [K2Icon(typeof(UserGroup), "Icons.ContextUpdateDataField.png")]
        [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsName", typeof(UserGroup))]
        [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsDescription", typeof(UserGroup))]
        public static Array GetK2FQNForSharePointGroups([DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsSiteUrlName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsSiteUrlDescription", typeof(UserGroup))] string SiteUrl, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GroupIdsName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GroupIdsDescription", typeof(UserGroup))] object GroupIds, 
            [Optional][DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsHostServerConnectionStringName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsHostServerConnectionStringDescription", typeof(UserGroup))] string HostServerConnectionString,
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsK2LabelName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2FQNForSharePointGroupsK2LabelDescription", typeof(UserGroup))]  string K2Label)
        {
            SmartObjectClientServer so = new SmartObjectClientServer();
            SmartObject s = null;
            ArrayList ar = null;

            try
            {
                //Get the Host Server Connection String
                using (Hosting.Client.BaseAPI.BaseAPIConnection _conn = so.CreateConnection())
                {
                    // Replaces the argument with the configured HostServer entry, exactly as in
                    // the user lookup.
                    HostServerConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HostServer"].ConnectionString;
                    _conn.Open(HostServerConnectionString);
                    ar = new ArrayList();
                    s = so.GetSmartObject("SharePoint_Integration_Workflow_Helper_Methods");
                    s.MethodToExecute = "GetK2FQNForSharePointGroups";
                    s.ListMethods["GetK2FQNForSharePointGroups"].InputProperties["K2_Int_SiteUrl"].Value = SiteUrl;
                    s.ListMethods["GetK2FQNForSharePointGroups"].InputProperties["HostServerConnectionString"].Value = string.Empty;
                    s.ListMethods["GetK2FQNForSharePointGroups"].InputProperties["K2Label"].Value = K2Label;
                    // An array is handled element by element through GetValue and ToString, so it
                    // must be one-dimensional with no null elements.
                    if (GroupIds.GetType().IsArray == true)
                    {
                        Array aGroupIds = (Array)GroupIds;
                        for (int x = 0; x < aGroupIds.Length; x++)
                        {
                            s.ListMethods["GetK2FQNForSharePointGroups"].InputProperties["GroupIds"].Value = aGroupIds.GetValue(x).ToString();
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    ar.Add(r["K2FQN"].ToString());
                                }

                                dt = null;
                            }
                        }
                        aGroupIds = null;
                    }
                    else
                    {
                        // For example, "4;;9;" splits into "4" and "9", giving two executions,
                        // because empty pieces are removed. Spaces are not trimmed, so "4; 9"
                        // sends " 9". An empty string yields no pieces and therefore an empty
                        // result.
                        var splitValues = GroupIds.ToString().Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                        foreach(var splitValue in splitValues)
                        {
                            s.ListMethods["GetK2FQNForSharePointGroups"].InputProperties["GroupIds"].Value = splitValue;
                            // Every piece reuses the same SmartObject, whose site URL and label
                            // inputs were set once before the branch.
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    ar.Add(r["K2FQN"].ToString());
                                }

                                dt = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                if(s != null)
                    s = null;

                so =  null;
            }

            // Rows from all pieces or elements are concatenated in the order the IDs were given.
            return ar.ToArray(typeof(String));
        }

        /// <summary>
        /// Returns the Email column of the returned rows as one string joined by "; ". Unlike the
        /// FQN methods it takes no connection-string parameter. Arrays give one execution per
        /// element, and any other value is sent whole without splitting.
        /// </summary>
        [K2Icon(typeof(UserGroup), "Icons.ContextUpdateDataField.png")]
        [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersName", typeof(UserGroup))]
        [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersDescription", typeof(UserGroup))]
        public static string GetK2EmailsForSharePointUsers([DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersSiteUrlName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersSiteUrlDescription", typeof(UserGroup))] string SiteUrl, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersUserIdsName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersUserIdsDescription", typeof(UserGroup))] object UserIds, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersK2LabelName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForUsersK2LabelDescription", typeof(UserGroup))]  string K2Label)
        {
            SmartObjectClientServer so = new SmartObjectClientServer();
            SmartObject s = null;
            StringBuilder stringBuilder = null;
            string userIds;
            // Read before the try block, so a missing HostServer entry throws before a client
            // connection is created.
            string hostServerConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HostServer"].ConnectionString;

            try
            {
                using (Hosting.Client.BaseAPI.BaseAPIConnection _conn = so.CreateConnection())
                {
                    _conn.Open(hostServerConnectionString);
                    stringBuilder = new StringBuilder();
                    s = so.GetSmartObject("SharePoint_Integration_Workflow_Helper_Methods");
                    s.MethodToExecute = "GetK2EmailsForSharePointUsers";
                    s.ListMethods["GetK2EmailsForSharePointUsers"].InputProperties["K2_Int_SiteUrl"].Value = SiteUrl;
                    s.ListMethods["GetK2EmailsForSharePointUsers"].InputProperties["HostServerConnectionString"].Value = string.Empty;
                    s.ListMethods["GetK2EmailsForSharePointUsers"].InputProperties["K2Label"].Value = K2Label;

                    // Rows are handled differently by count. With several rows, only non-empty
                    // addresses are kept. With exactly one row, the address is appended even when
                    // it is empty, followed by the separator.
                    if (UserIds.GetType().IsArray == true)
                    {
                        Array aUserIds = (Array)UserIds;
                        for (int x = 0; x < aUserIds.Length; x++)
                        {
                            s.ListMethods["GetK2EmailsForSharePointUsers"].InputProperties["UserIds"].Value = aUserIds.GetValue(x).ToString();
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 1)
                                {
                                    foreach (DataRow r in dt.Rows)
                                    {
                                        if (String.IsNullOrEmpty(r["Email"].ToString()) == false)
                                        {
                                            stringBuilder.Append(r["Email"].ToString());
                                            stringBuilder.Append("; ");
                                        }
                                    }
                                }
                                else if (dt.Rows.Count == 1)
                                {
                                    // For example, IDs {1, 2} that each return one row, "a@x" and
                                    // "", build "a@x; ; ", which the final Trim reduces to "a@x".
                                    // An empty address between two others leaves "; ; " inside the
                                    // result, because Trim only affects the ends.
                                    stringBuilder.Append(dt.Rows[0]["Email"].ToString());
                                    stringBuilder.Append("; ");
                                }

                                // Zero rows append nothing for that ID.
                                dt = null;
                            }
                        }

                        aUserIds = null;
                    }
                    else
                    {
                        // The text is sent whole as one UserIds value; an empty string skips
                        // execution and returns an empty string.
                        userIds = UserIds.ToString();
                        if (String.IsNullOrEmpty(userIds) == false)
                        {
                            s.ListMethods["GetK2EmailsForSharePointUsers"].InputProperties["UserIds"].Value = userIds;
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 1)
                                {
                                    foreach (DataRow r in dt.Rows)
                                    {
                                        if ((String.IsNullOrEmpty(r["Email"].ToString()) == false))
                                        {
                                            stringBuilder.Append(r["Email"].ToString());
                                            stringBuilder.Append("; ");
                                        }
                                    }
                                }
                                else if (dt.Rows.Count == 1)
                                {
                                    // Here no separator follows the single address, which is only
                                    // possible because at most one execution happens in this
                                    // branch, so nothing else is appended after it.
                                    stringBuilder.Append(dt.Rows[0]["Email"].ToString());
                                }

                                dt = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (s != null)
                    s = null;

                so = null;
            }

            // Trim removes every leading and trailing ';' and space character, not just one "; "
            // pair. For example, "a@x; b@x; " becomes "a@x; b@x". When nothing was appended, the
            // result is an empty string.
            return stringBuilder.ToString().Trim("; ".ToCharArray());
        }

        /// <summary>
        /// Collects member e-mail addresses for each group and joins them with "; ". Every row is
        /// filtered for a non-empty Email regardless of how many rows came back, and a string
        /// GroupIds is split on ';' as in the group FQN lookup.
        /// </summary>
        [K2Icon(typeof(UserGroup), "Icons.ContextUpdateDataField.png")]
        [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersName", typeof(UserGroup))]
        [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersDescription", typeof(UserGroup))]
        public static string GetK2EmailsForSharePointGroupMembers([DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersSiteUrlName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersSiteUrlDescription", typeof(UserGroup))] string SiteUrl, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GroupIdsName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GroupIdsDescription", typeof(UserGroup))] object GroupIds, 
            [DisplayName("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersK2LabelName", typeof(UserGroup))] [Description("SourceCode.Workflow.Functions.SharePoint.Resources", "GetK2EmailsForSharePointGroupMembersK2LabelDescription", typeof(UserGroup))]  string K2Label)
        {
            SmartObjectClientServer so = new SmartObjectClientServer();
            SmartObject s = null;
            StringBuilder stringBuilder = null;
            // A missing HostServer entry throws here, before the try block and before any
            // connection exists.
            string hostServerConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HostServer"].ConnectionString;

            try
            {
                using (Hosting.Client.BaseAPI.BaseAPIConnection _conn = so.CreateConnection())
                {
                    _conn.Open(hostServerConnectionString);
                    stringBuilder = new StringBuilder();
                    s = so.GetSmartObject("SharePoint_Integration_Workflow_Helper_Methods");
                    s.MethodToExecute = "GetK2EmailsForSharePointGroupMembers";
                    s.ListMethods["GetK2EmailsForSharePointGroupMembers"].InputProperties["K2_Int_SiteUrl"].Value = SiteUrl;
                    s.ListMethods["GetK2EmailsForSharePointGroupMembers"].InputProperties["HostServerConnectionString"].Value = string.Empty;
                    s.ListMethods["GetK2EmailsForSharePointGroupMembers"].InputProperties["K2Label"].Value = K2Label;
                    // An array must be one-dimensional with non-null elements, since each element
                    // is read with GetValue and converted with ToString.
                    if (GroupIds.GetType().IsArray == true)
                    {
                        Array aGroupIds = (Array)GroupIds;
                        for (int x = 0; x < aGroupIds.Length; x++)
                        {
                            // Each group ID overwrites the single GroupIds input and is executed
                            // separately, so members of several groups are appended group by
                            // group.
                            s.ListMethods["GetK2EmailsForSharePointGroupMembers"].InputProperties["GroupIds"].Value = aGroupIds.GetValue(x).ToString();
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    // Empty addresses are skipped, so a group whose members all
                                    // lack an Email contributes nothing. An address shared by two
                                    // groups appears twice.
                                    if (String.IsNullOrEmpty(r["Email"].ToString()) == false)
                                    {
                                        stringBuilder.Append(r["Email"].ToString());
                                        stringBuilder.Append("; ");
                                    }
                                }

                                dt = null;
                            }
                        }

                        aGroupIds = null;
                    }
                    else
                    {
                        // For example, "3;;8" yields two executions, for "3" and "8". Surrounding
                        // spaces in a piece are sent as they are.
                        var splitValues = GroupIds.ToString().Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                        foreach(var splitValue in splitValues)
                        {
                            s.ListMethods["GetK2EmailsForSharePointGroupMembers"].InputProperties["GroupIds"].Value = splitValue;
                            DataTable dt = so.ExecuteListDataTable(s);
                            if (dt != null)
                            {
                                foreach (DataRow r in dt.Rows)
                                {
                                    // Uses the same non-empty filter as the array branch, so both
                                    // input shapes give identical output for the same IDs.
                                    if (String.IsNullOrEmpty(r["Email"].ToString()) == false)
                                    {
                                        stringBuilder.Append(r["Email"].ToString());
                                        stringBuilder.Append("; ");
                                    }
                                }

                                dt = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Only the local references are cleared here; the connection was already disposed
                // when the using block ended.
                if (s != null)
                    s = null;

                so = null;
            }

            // Strips the trailing "; " left after the last address. For example, "x@a; y@b; "
            // returns "x@a; y@b".
            return stringBuilder.ToString().Trim("; ".ToCharArray());
        }
    }

    #endregion
}
