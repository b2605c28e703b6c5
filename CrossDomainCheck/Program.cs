/*
 * Loads an InfoPath server assembly from the install directory by reflection, creates its
 * FormsServices administration object, and either reads or sets its
 * AllowUserFormCrossDomainDataConnections property. Main takes the command, install directory and
 * flavour from the arguments, runs Validate or Repair, and turns the result into the exit code.
 * The static fields carry the service object, error text and permission flag into those methods,
 * and Repair creates the service only when _service is still null. Create, Get, Set and Call wrap
 * the reflection, and Get, Set and Call quietly do nothing when the target or member is missing.
 */
using System;
using System.IO;
using System.Reflection;

namespace CrossDomainCheck
{
    internal static class Program
	{
		private const string InfoPath12 = "SourceCode.Office.InfoPath.Server.dll";
		private const string InfoPath14 = "SourceCode.Office14.InfoPath.Server.dll";
		/// <summary>
		/// Create joins this under the install directory and then adds the DLL name, e.g. install
		/// dir "Root" gives "Root\Configuration\SPSolutions\SourceCode.Office.InfoPath.Server.dll".
		/// </summary>
		private const string PathOffset = @"Configuration\SPSolutions";

		/// <summary>
		/// Holds the FormsServices instance from Create, or null when loading or creating it
		/// failed.
		/// </summary>
		private static object _service;

		/// <summary>
		/// Filled only when creating the service throws; it holds the exception message plus any
		/// inner message and is printed after a "$ERROR:" prefix.
		/// </summary>
		private static string _error;

		/// <summary>
		/// Set to true outright for the Office 12 DLL; for Office 14 it comes from the service's
		/// IsLocalServerFarmAvailable property.
		/// </summary>
		private static bool _hasDBPermission;

		private static string _installDir;

		/// <summary>
		/// Fewer than three arguments makes the args indexing throw, which is caught, so the exit
		/// code is 1; an unknown command leaves result false and also gives 1.
		/// </summary>
		private static int Main(string[] args)
		{
			var result = false;

			try
			{
				_error = string.Empty;

				string command = args[0];
				Console.WriteLine("Command: {0}", command);

				_installDir = args[1];
				Console.WriteLine("Install Dir: {0}", _installDir);

				//=================================================================
				// Determine the flavour (default to 12)
				//=================================================================
				string dllName = args[2] == "14" ? InfoPath14 : InfoPath12;
				// The flavour is echoed as given, though any value other than "14" has already
				// chosen the Office 12 DLL.
				Console.WriteLine("Flavour: {0}", args[2]);

				//=================================================================
				// Check if the cmd is supported
				//=================================================================
				switch (command.ToUpper())
				{
					case "VALIDATE":
						result = Validate(dllName);
						break;

					case "REPAIR":
						result = Repair(dllName);
						break;

				}

			}
			catch (Exception ex)
			{
				Console.WriteLine("Error runn cross domain utility: {0}", ex.ToString());
			}

			// Exit code 0 means the chosen command returned true, anything else gives 1.
			return result ? 0 : 1;
		}

		/// <summary>
		/// Returns true only when the service is created, the permission flag ends up true and the
		/// property itself reads true.
		/// </summary>
		private static bool Validate(string dllName)
		{
			Console.WriteLine("Start CrossDomainDataConnections Validate");

			_service = null;
			_error = string.Empty;

			var result = true;

			Console.WriteLine("Try to get service '{0}'.", "SourceCode.Office.InfoPath.Server.Administration.FormsServices");
			try
			{
				_service = Create(dllName, "SourceCode.Office.InfoPath.Server.Administration.FormsServices");

				Console.WriteLine("Service: '{0}' found.", _service);
			}
			catch (Exception ex)
			{
				_service = null;
				_error = ex.Message;
				if (ex.InnerException != null)
					_error += Environment.NewLine + ex.InnerException.Message;

				Console.WriteLine("Error tryingto get service '{0}'.", "SourceCode.Office.InfoPath.Server.Administration.FormsServices");
				Console.WriteLine("Exception Message: '{0}'.", ex.Message);
			}

			//=================================================================
			// Check if service is not null.
			//=================================================================
			if (_service == null)
			{
				Console.WriteLine("Service equal to null. Set result equal to false.");
				result = false;
			}
			else
			{
				//=================================================================
				// Check if local server farm is available
				//=================================================================
				Console.WriteLine("Service not equal to null.");
				Console.WriteLine("Check if local server farm is afailable.");

				if (dllName.Equals(InfoPath12))
				{
					_hasDBPermission = true;
					Console.WriteLine("Office 12 detected.");
				}

				try
				{
					if (dllName.Equals(InfoPath14))
					{
						// If the property is missing, Get returns null and the bool cast throws,
						// so the catch below sets the flag and result to false.
						_hasDBPermission = (bool)Get(_service, "IsLocalServerFarmAvailable");
						Console.WriteLine("Office 14 detected.");
					}

				}
				catch (Exception ex)
				{
					_hasDBPermission = false;
					result = false;
					Console.WriteLine("Error occurred trying to check if user has office14 DB permissions.");
					Console.WriteLine("Exception Message: '{0}'.", ex.Message);
				}

				//=================================================================
				// Check if local infopath forms services has permissions.
				//=================================================================
				if (_hasDBPermission)
				{
					Console.WriteLine("DB permissions: '{0}'.", _hasDBPermission.ToString());
					Console.WriteLine("Check 'AllowUserFormCrossDomainDataConnections'.");

					try
					{

						// This overwrites result with the property's value, so a readable false
						// here makes the whole validation fail.
						result = (bool)Get(_service, "AllowUserFormCrossDomainDataConnections");
						Console.WriteLine("'AllowUserFormCrossDomainDataConnections' result: '{0}'.", result.ToString());
					}
					catch (Exception ex)
					{
						Console.WriteLine("Error occurred trying to check 'AllowUserFormCrossDomainDataConnections'.");
						Console.WriteLine("Exception Message: '{0}'.", ex.Message);
						result = false;
					}
				}
				else
					result = false;
			}

			// _error is non-empty only when creating the service failed in this run.
			if (!string.IsNullOrEmpty(_error))
				Console.WriteLine("$ERROR:{0}", _error);

			Console.WriteLine("End CrossDomainDataConnections Validate: {0}", result);

			return result;
		}

		/// <summary>
		/// Sets the property to true and calls Update; it returns false when the permission check
		/// fails or when setting or updating throws.
		/// </summary>
		private static bool Repair(string dllName)
		{
			Console.WriteLine("Start CrossDomainDataConnections Repair");
			Console.WriteLine("Try to get service '{0}'.", "SourceCode.Office.InfoPath.Server.Administration.FormsServices");

			var result = true;

			//=================================================================
			// Check if Validate was run first and did not get service.
			//=================================================================
			if (_service == null)
			{
				Console.WriteLine("Service is null... Try to get service.");
				try
				{
					_service = Create(dllName, "SourceCode.Office.InfoPath.Server.Administration.FormsServices");

					Console.WriteLine("Service: '{0}' found.", _service);
				}
				catch (Exception ex)
				{
					_service = null;
					_error = ex.Message;
					if (ex.InnerException != null)
						_error += Environment.NewLine + ex.InnerException.Message;

					Console.WriteLine("Error tryingto get service '{0}'.", "SourceCode.Office.InfoPath.Server.Administration.FormsServices");
					Console.WriteLine("Exception Message: '{0}'.", ex.Message);
				}
			}

			if (dllName.Equals(InfoPath12))
			{
				_hasDBPermission = true;
				Console.WriteLine("Office 12 detected.");
			}

			try
			{
				if (dllName.Equals(InfoPath14))
				{
					_hasDBPermission = (bool)Get(_service, "IsLocalServerFarmAvailable");
					Console.WriteLine("Office 14 detected.");
				}
			}
			catch (Exception ex)
			{
				// Unlike Validate, this catch does not set result; clearing the flag makes the
				// else branch below set it to false.
				_hasDBPermission = false;
				Console.WriteLine("Error occurred trying to check if user has office14 DB permissions.");
				Console.WriteLine("Exception Message: '{0}'.", ex.Message);
			}

			//=================================================================
			// Check if local infopath forms services has permissions.
			//=================================================================
			if (_hasDBPermission)
			{
				Console.WriteLine("User has office DB permissions.");

				try
				{
					// Set runs before Update; an exception from either one lands in the catch and
					// makes result false.
					Set(_service, "AllowUserFormCrossDomainDataConnections", true);
					Call(_service, "Update");

					Console.WriteLine("Try to set 'AllowUserFormCrossDomainDataConnections' equal to 'true'.");
				}
				catch (Exception ex)
				{
					result = false;
					Console.WriteLine("Error occurred trying to set 'AllowUserFormCrossDomainDataConnections' equal to 'true'.");
					Console.WriteLine("Exception Message: '{0}'.", ex.Message);
				}
			}
			else
			{
				Console.WriteLine("User does not have office DB permissions.");
				result = false;
			}

			if (!string.IsNullOrEmpty(_error))
				Console.WriteLine("$ERROR:{0}", _error);

			Console.WriteLine("End CrossDomainDataConnections Repair: {0}", result);

			return result;
		}

		/// <summary>
		/// Assembly.LoadFile throws when the file is absent, and callers catch that; a type name
		/// not found in the assembly makes this return null instead. No constructor arguments are
		/// passed here, so Activator uses the parameterless constructor.
		/// </summary>
		private static object Create(string assembly, string typeName, params object[] args)
		{
			var ifpserverPath = Path.Combine(Path.Combine(_installDir, PathOffset), assembly);

			var library = Assembly.LoadFile(ifpserverPath);

			var type = library.GetType(typeName);

			return type == null ? null : Activator.CreateInstance(type, args);
		}

		/// <summary>
		/// Searches from the runtime type up through its base types, stopping before object, for a
		/// public instance method with this name; if none is found it returns without invoking
		/// anything.
		/// </summary>
		private static void Call(object target, string method, params object[] args)
		{
			if (target == null)
				return;

			var type = target.GetType();
			MethodInfo m = null;

			while (type != typeof(object) && (m == null))
			{
				m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
				type = type.BaseType;
			}

			if (m == null)
				return;

			m.Invoke(target, args);
		}

		private static object Get(object target, string property)
		{
			if (target == null)
				return null;

			var type = target.GetType();
			// FlattenHierarchy only affects static members, and public instance properties of base
			// classes are already found with these flags.
			var prop = type.GetProperty(property, BindingFlags.FlattenHierarchy | BindingFlags.Instance | BindingFlags.Public);

			return prop == null ? null : prop.GetValue(target, null);
		}

		private static void Set(object target, string property, object value)
		{
			if (target == null)
				return;

			var type = target.GetType();
			// A missing property or null target makes this a silent no-op, so the caller sees no
			// exception.
			var prop = type.GetProperty(property, BindingFlags.Instance | BindingFlags.Public);

			if (prop == null)
				return;

			prop.SetValue(target, value, null);
		}
	}
}
