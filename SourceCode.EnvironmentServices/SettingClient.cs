/*
 * Client that forwards each setting operation to the remote EnvironmentServicesServer through
 * RemoteSessionCall, passing the method name and a short type name for TValue. XDocument and
 * XmlDocument values never travel as objects: PrepValueInput turns them into XML bytes going out.
 * Results for those types arrive as byte-array settings, which TweakResult and TweakResultList
 * convert back. Metadata is sent as XML bytes, with an empty array when there is none, and
 * disposal releases the connection only when OwnsConnection is true.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.EnvironmentServices
{
	public sealed class SettingClient : BaseAPI, IDisposable
	{
		const string ServerName = "SourceCode.EnvironmentServices.EnvironmentServicesServer";

		/// <summary>
		/// Defaults to true; set it to false when the connection is shared, so Dispose leaves it
		/// untouched.
		/// </summary>
		public bool OwnsConnection { get; set; }
		public bool IsDisposed { get; private set; }

		public SettingClient()
		{
			this.OwnsConnection = true;
		}

		public ListSetting<TValue> GetSetting<TValue>(string settingName, bool includeData)
		{
			object result = base.RemoteSessionCall(ServerName, "GetSetting", GetTypeName(typeof(TValue)), settingName, includeData);
			// For XML types the server returns a ListSetting<byte[]>, which TweakResultList
			// rebuilds as a list of the requested type before this cast.
			return (ListSetting<TValue>)TweakResultList<TValue>(result);
		}

		public Setting<TValue> GetSetting<TValue>(string settingName)
		{
			object result = base.RemoteSessionCall(ServerName, "GetSetting", GetTypeName(typeof(TValue)), settingName);
			return (Setting<TValue>)TweakResult<TValue>(result);
		}

		public Setting<TValue> GetSetting<TValue>(string settingName, string uniqueIdentifier)
		{
			object result = base.RemoteSessionCall(ServerName, "GetSetting", GetTypeName(typeof(TValue)), settingName, uniqueIdentifier);
			return (Setting<TValue>)TweakResult<TValue>(result);
		}

		public void SetSetting<TValue>(string settingName, string platformName, TValue value)
		{
			object valueObj = PrepValueInput(value);
			// The value goes in a one-element object array, and an empty byte array stands for no
			// metadata.
			base.RemoteSessionCall(ServerName, "SetSetting", GetTypeName(typeof(TValue)), settingName, platformName, new object[] { valueObj }, new byte[0]);
		}

		public void SetSetting<TValue>(string settingName, string platformName, TValue value, XDocument metadata)
		{
			object valueObj = PrepValueInput(value);

			byte[] metadataBytes = new byte[0];
			if (metadata != null)
			{
				using (MemoryStream ms = new MemoryStream())
				using (XmlWriter writer = XmlWriter.Create(ms))
				{
					metadata.WriteTo(writer);
					writer.Flush();
					metadataBytes = ms.ToArray();
				}
			}
			base.RemoteSessionCall(ServerName, "SetSetting", GetTypeName(typeof(TValue)), settingName, platformName, new object[] { valueObj }, metadataBytes);
		}

		public void AddSetting<TValue>(string settingName, string uniqueIdentifier, string platformName, TValue value)
		{
			object valueObj = PrepValueInput(value);
			base.RemoteSessionCall(ServerName, "AddSetting", GetTypeName(typeof(TValue)), settingName, platformName, uniqueIdentifier, new object[] { valueObj }, new byte[0]);
		}

		public void AddSetting<TValue>(string settingName, string uniqueIdentifier, string platformName, TValue value, XDocument metadata)
		{
			object valueObj = PrepValueInput(value);
			byte[] metadataBytes = new byte[0];
			if (metadata != null)
			{
				using (MemoryStream ms = new MemoryStream())
				using (XmlWriter writer = XmlWriter.Create(ms))
				{
					metadata.WriteTo(writer);
					writer.Flush();
					metadataBytes = ms.ToArray();
				}
			}
			base.RemoteSessionCall(ServerName, "AddSetting", GetTypeName(typeof(TValue)), settingName, platformName, uniqueIdentifier, new object[] { valueObj }, metadataBytes);
		}

		public void DeleteSetting(string settingName, string uniqueIdentifier)
		{
			base.RemoteSessionCall(ServerName, "DeleteSetting", settingName, uniqueIdentifier);
		}

		public void DeleteSetting(string settingName)
		{
			base.RemoteSessionCall(ServerName, "DeleteSetting", settingName);
		}

		public bool SettingExists(string settingName)
		{
			return (bool)base.RemoteSessionCall(ServerName, "SettingExists", settingName);
		}

		public bool SettingExists(string settingName, string uniqueIdentifier)
		{
			return (bool)base.RemoteSessionCall(ServerName, "SettingExists", settingName, uniqueIdentifier);
		}

		public void Impersonate(string userName)
		{
			// A null name is sent as an empty string, which is the same call RevertToSelf makes.
			userName = userName ?? String.Empty;
			base.RemoteSessionCall(ServerName, "Impersonate", userName);
		}

		public void RevertToSelf()
		{
			base.RemoteSessionCall(ServerName, "Impersonate", String.Empty);
		}

		public void Dispose()
		{
			// The flag makes repeat calls, and a finalizer run after Dispose, do nothing.
			if (IsDisposed)
			{
				return;
			}

			this.IsDisposed = true;

			// After SuppressFinalize the finalizer does not run later for this object.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		~SettingClient()
		{
			if (IsDisposed)
			{
				return;
			}

			this.IsDisposed = true;

			// The finalizer passes false, so the connection object is left alone on that path.
			Dispose(false);
		}

		void Dispose(bool disposing)
		{
			// Disposes the connection, calls DeleteConnection, then clears the reference so
			// nothing is released twice.
			if (disposing && OwnsConnection && base.Connection != null)
			{
				base.Connection.Dispose();
				base.DeleteConnection();
				base.Connection = null;
			}
		}

		/// <summary>
		/// A null XML document becomes SqlBytes.Null rather than a plain null, and a non-null one
		/// is written out as a byte array; values of any other type are returned unchanged.
		/// </summary>
		static object PrepValueInput<TValue>(TValue value)
		{
			object valueObj = value;
			if (typeof(TValue) == typeof(XDocument))
			{
				if (value == null)
				{
					valueObj = SqlBytes.Null;
				}
				else
				{
					using (MemoryStream ms = new MemoryStream())
					using (XmlWriter writer = XmlWriter.Create(ms))
					{
						((XDocument)valueObj).WriteTo(writer);
						writer.Flush();
						valueObj = ms.ToArray();
					}
				}
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				if (value == null)
				{
					valueObj = SqlBytes.Null;
				}
				else
				{
					using (MemoryStream ms = new MemoryStream())
					using (XmlWriter writer = XmlWriter.Create(ms))
					{
						((XmlDocument)valueObj).WriteTo(writer);
						writer.Flush();
						valueObj = ms.ToArray();
					}
				}
			}
			return valueObj;
		}

		static string GetTypeName(Type type)
		{
			// Other types send their Name, so string goes as "String" and XDocument as
			// "XDocument".
			if (type == typeof(byte[]))
			{
				return "Byte[]";
			}

			return type.Name;
		}

		static object TweakResultList<TValue>(object value)
		{
			if (typeof(TValue) == typeof(XDocument))
			{
				// TweakResult returns object, so Select yields IEnumerable<object> and the
				// filtering ListSetting constructor is chosen; converted settings without an
				// identifier are dropped there.
				return new ListSetting<XDocument>(((ListSetting<byte[]>)value).Select(x => { return TweakResult<XDocument>(x); }));
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				return new ListSetting<XmlDocument>(((ListSetting<byte[]>)value).Select(x => { return TweakResult<XmlDocument>(x); }));
			}
			else
			{
				return value;
			}
		}

		static object TweakResult<TValue>(object value)
		{
			if (typeof(TValue) == typeof(XDocument))
			{
				// For XML types the server value must be a non-null Setting<byte[]>; other types
				// are returned as received.
				return ((Setting<byte[]>)value).ToXDocument();
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				return ((Setting<byte[]>)value).ToXmlDocument();
			}
			else
			{
				return value;
			}
		}
	}
}
