using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.ServerManagement.SecurityManagement;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Common.Authentication;

namespace SourceCode.Workflow.Functions
{
	/// <summary>
	/// Helper class for creating predefined Functions for conversions
	/// </summary>
	[Category("SourceCode.Workflow.Functions.Resources", "CategoryConversion", typeof(Conversion))]
	public class Conversion
	{
		/// <summary>
		/// This one separator both splits the input lists and joins the converted results, so the
		/// two directions stay symmetric.
		/// </summary>
		private const string _delimiter = ";";

		/// <summary>
		/// Perform a conversion to Decimal
		/// </summary>
		/// <param name="Value">The value to convert to Decimal</param>
		/// <returns>The converted value as Decimal</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToDecimalName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToDecimalDescription", typeof(Conversion))]
		public static decimal ToDecimal([DisplayName("SourceCode.Workflow.Functions.Resources", "ToDecimalValue", typeof(Conversion))]
										[Description("SourceCode.Workflow.Functions.Resources", "ToDecimalValueDescription", typeof(Conversion))]
										Object Value)
		{
			return Convert.ToDecimal(Value);
		}

		/// <summary>
		/// Perform a convertion to Boolean
		/// </summary>
		/// <param name="Value">The value to convert to Boolean</param>
		/// <returns>The converted value as Boolean</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToBooleanName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToBooleanDescription", typeof(Conversion))]
		public static bool ToBoolean([DisplayName("SourceCode.Workflow.Functions.Resources", "ToBooleanValue", typeof(Conversion))]
									 [Description("SourceCode.Workflow.Functions.Resources", "ToBooleanValueDescription", typeof(Conversion))]
									 Object Value)
		{
			return Convert.ToBoolean(Value);
		}

		/// <summary>
		/// Perform a convertion to Long
		/// </summary>
		/// <param name="Value">The value to convert to Long</param>
		/// <returns>The converted value as Long</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToLongName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToLongDescription", typeof(Conversion))]
		public static long ToLong([DisplayName("SourceCode.Workflow.Functions.Resources", "ToLongValue", typeof(Conversion))]
								  [Description("SourceCode.Workflow.Functions.Resources", "ToLongValueDescription", typeof(Conversion))]
								  Object Value)
		{
			decimal x;
			// Text such as "2.5" is first parsed as a decimal because Convert.ToInt64 on that
			// string would throw a FormatException. The decimal path rounds half to even: "2.5"
			// gives 2 and "3.5" gives 4. Parsing uses the current culture. Values outside the long
			// range throw OverflowException, and null falls through to return 0.
			if (Value != null && decimal.TryParse(Value.ToString(), out x))
			{
				return Convert.ToInt64(x);
			}
			return Convert.ToInt64(Value);
		}

		/// <summary>
		/// Perform a convertion to Integer
		/// </summary>
		/// <param name="Value">The value to convert to Integer</param>
		/// <returns>The converted value as Integer</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToIntegerName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToIntegerDescription", typeof(Conversion))]
		public static int ToInteger([DisplayName("SourceCode.Workflow.Functions.Resources", "ToIntegerValue", typeof(Conversion))]
									[Description("SourceCode.Workflow.Functions.Resources", "ToIntegerValueDescription", typeof(Conversion))]
									Object Value)
		{
			decimal x;
			// This uses the same decimal path as ToLong, rounding half to even, so "7.5" gives 8
			// and "6.5" gives 6. Values outside the int range throw OverflowException.
			if (Value != null && decimal.TryParse(Value.ToString(), out x))
			{
				return Convert.ToInt32(x);
			}
			return Convert.ToInt32(Value);
		}


		/// <summary>
		/// Perform a convertion to Short
		/// </summary>
		/// <param name="Value">The value to convert to Short</param>
		/// <returns>The converted value as Short</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToShortName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToShortDescription", typeof(Conversion))]
		public static short ToShort([DisplayName("SourceCode.Workflow.Functions.Resources", "ToShortValue", typeof(Conversion))]
									[Description("SourceCode.Workflow.Functions.Resources", "ToShortValueDescription", typeof(Conversion))]
									Object Value)
		{
			decimal x;
			// This uses the same decimal path as ToLong. Values outside -32768..32767, such as
			// "40000", throw OverflowException.
			if (Value != null && decimal.TryParse(Value.ToString(), out x))
			{
				return Convert.ToInt16(x);
			}
			return Convert.ToInt16(Value);
		}

		/// <summary>
		/// Perform a convertion to Double
		/// </summary>
		/// <param name="Value">The value to convert to Double</param>
		/// <returns>The converted value as Double</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToDoubleName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToDoubleDescription", typeof(Conversion))]
		public static double ToDouble([DisplayName("SourceCode.Workflow.Functions.Resources", "ToDoubleValue", typeof(Conversion))]
									  [Description("SourceCode.Workflow.Functions.Resources", "ToDoubleValueDescription", typeof(Conversion))]
									  Object Value)
		{
			decimal x;
			if (Value != null && decimal.TryParse(Value.ToString(), out x))
			{
				return Convert.ToDouble(x);
			}
			return Convert.ToDouble(Value);
		}

		/// <summary>
		/// Perform a convertion to Date
		/// </summary>
		/// <param name="Value">The value to convert to Date</param>
		/// <returns>The converted value as Date</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToDateTimeName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToDateTimeDescription", typeof(Conversion))]
		public static DateTime ToDateTime([DisplayName("SourceCode.Workflow.Functions.Resources", "ToDateTimeValue", typeof(Conversion))]
										  [Description("SourceCode.Workflow.Functions.Resources", "ToDateTimeValueDescription", typeof(Conversion))]
										  Object Value)
		{
            // Only a boxed long is read as ticks. An int is not, so 5 as an int goes to
            // Convert.ToDateTime, which throws InvalidCastException. Null returns
            // DateTime.MinValue.
            if(Value is long)
                return new DateTime((long)Value);

			return Convert.ToDateTime(Value);
		}

		/// <summary>
		/// Perform a convertion to String
		/// </summary>
		/// <param name="Value">The value to convert to String</param>
		/// <returns>The converted value as String</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToStringName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToStringDescription", typeof(Conversion))]
		public static string ToString([DisplayName("SourceCode.Workflow.Functions.Resources", "ToStringValue", typeof(Conversion))]
									  [Description("SourceCode.Workflow.Functions.Resources", "ToStringValueDescription", typeof(Conversion))]
									  Object Value)
		{
		    // A byte array is decoded as text instead of being turned into the "System.Byte[]"
		    // type name. StreamReader assumes UTF-8 unless the bytes start with a byte order mark.
		    var binary = Value as byte[];

		    if (binary != null)
			{
				using (var ms = new System.IO.MemoryStream(binary))
				using (var reader = new System.IO.StreamReader(ms))
					return reader.ReadToEnd();
			}

			// Null returns an empty string here.
			return Convert.ToString(Value);
		}

		/// <summary>
		/// Perform a convertion to Base64 String
		/// </summary>
		/// <param name="Binary">The value to convert to Base64 String</param>
		/// <returns>The converted value as Base64 String</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToBase64Name", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToBase64Description", typeof(Conversion))]
		public static string ToBase64String([DisplayName("SourceCode.Workflow.Functions.Resources", "ToBase64Value", typeof(Conversion))]
											[Description("SourceCode.Workflow.Functions.Resources", "ToBase64ValueDescription", typeof(Conversion))]
											byte[] Binary)
		{
			return Convert.ToBase64String(Binary);
		}

		/// <summary>
		/// Perform a convertion to Binary
		/// </summary>
		/// <param name="Base64String">The value to convert to Binary</param>
		/// <returns>The converted value as Binary</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToBinaryName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToBinaryDescription", typeof(Conversion))]
		public static byte[] ToBinary([DisplayName("SourceCode.Workflow.Functions.Resources", "ToBinaryValue", typeof(Conversion))]
									  [Description("SourceCode.Workflow.Functions.Resources", "ToBinaryValueDescription", typeof(Conversion))]
									  string Base64String)
		{
			// A null input throws, and text that is not valid Base64 throws a FormatException.
			return Convert.FromBase64String(Base64String);
		}

		/// <summary>
		/// Perform a convertion to Bytes
		/// </summary>
		/// <param name="String">The value to convert to Bytes</param>
		/// <returns>The converted value as Bytes</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToBytesName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToBytesDescription", typeof(Conversion))]
		public static byte[] ToBytes([DisplayName("SourceCode.Workflow.Functions.Resources", "ToBytesValue", typeof(Conversion))]
									 [Description("SourceCode.Workflow.Functions.Resources", "ToBytesValueDescription", typeof(Conversion))]
									 string String)
		{
			// This encodes with the system's default ANSI code page, while ToString decodes bytes
			// as UTF-8 by default. Text outside ASCII may therefore not give back the same string
			// after a round trip through both functions.
			return System.Text.Encoding.Default.GetBytes(String);
		}

		/// <summary>
		/// Perform a convertion to date
		/// </summary>
		/// <param name="Value">The value to convert to date</param>
		/// <returns>The converted value as date</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToDateName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToDateDescription", typeof(Conversion))]
		public static string ToDate([DisplayName("SourceCode.Workflow.Functions.Resources", "ToDateValue", typeof(Conversion))]
									 [Description("SourceCode.Workflow.Functions.Resources", "ToDateValueDescription", typeof(Conversion))]
									Object Value)
		{
			// Unlike ToDateTime, null is rejected here instead of becoming DateTime.MinValue.
			if (Value == null)
				throw new ArgumentNullException("Value");

			// A long is read as ticks, and strings are parsed with the current culture. The output
			// is always in the culture-independent "yyyy-MM-dd" format.
			if (Value is long)
				return new DateTime((long)Value).ToString("yyyy-MM-dd");
			if (Value is string)
				return DateTime.Parse(Value as string).ToString("yyyy-MM-dd");
			if (Value is DateTime)
				return ((DateTime)Value).ToString("yyyy-MM-dd");
			return Convert.ToDateTime(Value).ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// Perform a convertion to time
		/// </summary>
		/// <param name="Value">The value to convert to Time</param>
		///  <returns>The converted value as Time</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToTimeName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToTimeDescription", typeof(Conversion))]
		public static string ToTime([DisplayName("SourceCode.Workflow.Functions.Resources", "ToTimeValue", typeof(Conversion))]
									[Description("SourceCode.Workflow.Functions.Resources", "ToTimeValueDescription", typeof(Conversion))]
									Object Value)
		{
			if (Value == null)
				throw new ArgumentNullException("Value");
            // The whole days are removed from the tick count, which leaves only the time of day.
            // For example, 1 day 2 hours 30 minutes in ticks gives "02:30:00". A non-zero fraction
            // adds seven fractional digits, as in "02:30:00.5000000".
            if (Value is long)
            {
                var timespan = new TimeSpan((long)Value);
                var toret = timespan.Subtract(new TimeSpan(timespan.Days, 0, 0, 0));
                return toret.ToString();
            }
            else if (Value is string)
            {
                var dt = DateTime.Parse(Value as string);
                var timespan = new TimeSpan(dt.Ticks);
                var toret = timespan.Subtract(new TimeSpan(timespan.Days, 0, 0, 0));
                return toret.ToString();
            }
            else if (Value is DateTime)
            {
                var timespan = new TimeSpan(((DateTime)Value).Ticks);
                var toret = timespan.Subtract(new TimeSpan(timespan.Days, 0, 0, 0));
                return toret.ToString();
            }
            // Only long, string and DateTime inputs are accepted. Any other type, including int or
            // decimal, throws.
            throw new ArgumentException();
		}

        /// <summary>
        /// Converts an FQN to a SharePoint Claims User
        /// </summary>
        /// <param name="HostServerConnectionString">The K2 Host Server Connection String this function is executed in</param>
        /// <param name="SPUrl">SharePoint Url</param>
        /// <param name="Value">Value to convert to a SharePoint User</param>
        /// <returns>The converted value as String</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserDescription", typeof(Conversion))]
		public static string ToSharePointClaimsUser(
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserHSConnString", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserHSConnStringDescription", typeof(Conversion))]
			string HostServerConnectionString,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserSPUrl", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserSPUrlDescription", typeof(Conversion))]
			string SPUrl,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserValue", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserValueDescription", typeof(Conversion))]
			string Value)
		{
			string value = Value;

			return ConvertDelimitedToSharePointClaimsUser(HostServerConnectionString, SPUrl, value);
		}

        /// <summary>
        /// Converts an FQN to a SharePoint Claims User
        /// </summary>
        /// <param name="HostServerConnectionString">The K2 Host Server Connection String this function is executed in</param>
        /// <param name="SharePointUrl">SharePoint Url</param>
        /// <param name="Value">Value to convert to a SharePoint User</param>
        /// <returns>The converted value as String Array</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArrayName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArrayDescription", typeof(Conversion))]
		public static string[] ToSharePointClaimsUser(
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArrayHSConnString", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArrayHSConnStringDescription", typeof(Conversion))]
			string HostServerConnectionString,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArraySPUrl", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArraySPUrlDescription", typeof(Conversion))]
			string SharePointUrl,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserArrayValue", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToSharePointClaimsUserValueDescription", typeof(Conversion))]
			string[] Value)
		{
			string[] values = Value;
			var newFQNs = new List<string>();

			// Each array element may itself hold several ";"-separated users. Its converted string
			// keeps that grouping in the matching output slot.
			foreach (string v in values)
				newFQNs.Add(ConvertDelimitedToSharePointClaimsUser(HostServerConnectionString, SharePointUrl, v));

			return newFQNs.ToArray();
		}

		/// <summary>
		/// Convert the k2User to a SharePoint Claims User
		/// </summary>
		private static string ConvertDelimitedToSharePointClaimsUser(string hostServerConnectionString, string sharePointUrl, string k2FQNUser)
		{
			// The input is split on ";" with empty entries dropped, so "a;;b;" yields two users
			// and an empty string yields an empty result with no service call. A null input throws
			// before any lookup. The results are joined back with ";", so the output holds as many
			// entries as the non-empty input entries, in the same order.
			string[] k2FQNUsers = k2FQNUser.Split(_delimiter.ToArray(), StringSplitOptions.RemoveEmptyEntries);
			var spClaimsUsers = new List<string>();

			foreach (string u in k2FQNUsers)
				spClaimsUsers.Add(ConvertSingleToSharePointClaimsUser(hostServerConnectionString, sharePointUrl, u));

			return string.Join(_delimiter, spClaimsUsers.ToArray());
		}

		/// <summary>
		/// Convert a single k2User to a SharePoint Claims User
		/// </summary>
		private static string ConvertSingleToSharePointClaimsUser(string hostServerConnectionString, string sharePointUrl, String singleK2FQNUser)
		{
			// A new proxy, certificate lookup and credential set are created for every single
			// user. A list of n users therefore makes n separate web service calls.
			var proxy = new K2SPUsersGroups();
			var cert = new ProxyCertification(hostServerConnectionString);
			var cred = new ADCredentials();

			// The service URL is the formatted site URL with the web service path appended, so
			// FormatSiteURL must return the URL ending in the separator the path expects.
			proxy.Url = SourceCode.Workflow.Common.General.FormatSiteURL(sharePointUrl) + @"_vti_bin/K2SPUsersGroups.asmx";
			// The SSL certificate is attached to the proxy before the call. Credentials are taken
			// from the site URL, not from the formatted service URL.
			cert.GetCertificateForSsl(proxy);
			proxy.Credentials = cred.GetCredentials(sharePointUrl);

			// Entries are trimmed here, so spaces around the separators, as in "a; b", do not
			// reach the service.
			return proxy.GetSPUserLoginNameFromK2FQN(singleK2FQNUser.Trim());
		}

        /// <summary>
        /// Converts a SharePoint Claims User to a K2 FQN
        /// </summary>
        /// <param name="HostServerConnectionString">The K2 Host Server Connection String this function is executed in</param>
        /// <param name="SharePointUrl">SharePoint Url</param>
        /// <param name="Value">Value to convert to K2 FQN</param>
        /// <returns>The converted value as String</returns>
		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserDescription", typeof(Conversion))]
		public static string ToK2FQNUser(
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserHSConnString", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserHSConnStringDescription", typeof(Conversion))]
			string HostServerConnectionString,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserSPUrl", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserSPUrlDescription", typeof(Conversion))]
			string SharePointUrl,
			[DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserValue", typeof(Conversion))]
			[Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserValueDescription", typeof(Conversion))]
			string Value)
		{
			string value = Value;

			return ConvertDelimitedToK2FQNUser(HostServerConnectionString, SharePointUrl, value);
		}

		[K2Icon(typeof(Conversion), "Icons.ConversionGenericTo.png")]
		[DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayName", typeof(Conversion))]
		[Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayDescription", typeof(Conversion))]
		public static string[] ToK2FQNUser([DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayHSConnString", typeof(Conversion))]
										   [Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayHSConnStringDescription", typeof(Conversion))]
										   string HostServerConnectionString,
										   [DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArraySPUrl", typeof(Conversion))]
										   [Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArraySPUrlDescription", typeof(Conversion))]
										   string SharePointUrl,
										   [DisplayName("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayValue", typeof(Conversion))]
										   [Description("SourceCode.Workflow.Functions.Resources", "ToK2FQNUserArrayValueDescription", typeof(Conversion))]
										   string[] Value)
		{
			string[] values = Value;
			var newFQNs = new List<string>();

			// Each element is converted on its own and keeps its position. A null array throws.
			foreach (string v in values)
				newFQNs.Add(ConvertDelimitedToK2FQNUser(HostServerConnectionString, SharePointUrl, v));

			return newFQNs.ToArray();
		}

		/// <summary>
		/// Convert the SharePoint Claims User to a k2User
		/// </summary>
		private static string ConvertDelimitedToK2FQNUser(string hostServerConnectionString, string sharePointUrl, string spClaimsUser)
		{
			// This follows the same split and join rule as the claims direction: empty entries
			// between or after semicolons are dropped, an empty input gives an empty string
			// without calling the service, and a null input throws.
			string[] spClaimsUsers = spClaimsUser.Split(_delimiter.ToArray(), StringSplitOptions.RemoveEmptyEntries);
			var fqnUsers = new List<string>();

			foreach (string u in spClaimsUsers)
				fqnUsers.Add(ConvertSingleToK2FQNUser(hostServerConnectionString, sharePointUrl, u));

			return string.Join(_delimiter, fqnUsers.ToArray());
		}

		/// <summary>
		/// Convert a single SharePoint Claims User to a k2User
		/// </summary>
		private static string ConvertSingleToK2FQNUser(string hostServerConnectionString, string sharePointUrl, string spClaimsUser)
		{
			// Entries are trimmed before decoding, so spaces around the separators are ignored.
			spClaimsUser = spClaimsUser.Trim();

			var proxy = new K2SPUsersGroups();

			proxy.Url = SourceCode.Workflow.Common.General.FormatSiteURL(sharePointUrl) + @"_vti_bin/K2SPUsersGroups.asmx";
			var cert = new ProxyCertification(hostServerConnectionString);
			cert.GetCertificateForSsl(proxy);

			var cred = new ADCredentials();
			proxy.Credentials = cred.GetCredentials(sharePointUrl);

			// The site's service decodes the claim, so the original issuer and value come from the
			// site, not from parsing the string here.
			K2SPClaimInfo claimInfo = proxy.DecodeClaimUser(spClaimsUser);

			EntityInfo entityInfo = null;
			using (var securityMgr = new SecurityManagement(hostServerConnectionString))
			{
				//  Will retrieve security label by the provided Original Issuer value.
				entityInfo = securityMgr.GetOriginalIssuerInfo(claimInfo.OriginalIssuer);
			}

			// An issuer with no matching security label on the server stops the whole conversion,
			// including any remaining entries in a delimited or array input.
			if (entityInfo == null)
				throw new ApplicationException(Resources.ErrorCouldNotGetSecurityLabel);

			// The result has the form "label:value": the server's security label for the claim's
			// original issuer, a colon, then the decoded claim value.
			return entityInfo.SecurityLabel + @":" + claimInfo.Value;
		}
    }
}
