using System.Collections.Generic;
using System.Data.SqlClient;
using SourceCode.WebDesigner.ServerProvider;
namespace SourceCode.WebDesigner.Config.SF
{
	/// <summary>
	/// These empty subclasses expose the base configuration types under this namespace and add no
	/// behaviour.
	/// </summary>
	public class Categories : Config.Categories
	{
	}

	public class EventManager : EventPlatform.EventManager
	{
	}

	public class ExecuteSmartObject : Config.ExecuteSmartObject
	{
	}

	public class ObjectModel : Config.ObjectModel
	{
	}

	public class Shapes : Config.Shapes
	{
	}

	public class SmartForms : Config.SmartForms
	{
	}

	public class CustomSteps : Config.CustomSteps.CustomSteps
	{
	}

	public class Wizards : Config.Wizards
	{
		/// <summary>
		/// Updates the Steps activated flag
		/// </summary>
		/// <param name="stepId">The steps identifier.</param>
		/// <param name="activated">if set to <c>true</c> [activated].</param>
		public void UpdateStepActivationStatus(int stepId, bool activated)
		{
			List<SqlParameter> lst = new List<SqlParameter>();
			lst.Add(new SqlParameter("@StepId", stepId));
			// The flag goes to the procedure as the integer 1 or 0 rather than as a bool, so true
			// becomes 1 and false becomes 0.
			lst.Add(new SqlParameter("@Activated", activated ? 1 : 0));
			// Passing an empty string to SQLConnectionClass leaves the choice of connection to
			// that class; the using block disposes it even when the procedure throws.
			using (var conn = new SQLConnectionClass(string.Empty))
			{
				// The change is made entirely by this stored procedure; this method returns
				// nothing and does not report how many steps were updated.
				conn.ExecuteStoredProcedure(true, "[Designer].[UpdateStepActivationStatus]", lst);
			}
		}

		/// <summary>
		/// Updates the step activation status per category.
		/// </summary>
		/// <param name="categoryId">The category identifier.</param>
		/// <param name="activated">if set to <c>true</c> [activated].</param>
		public void UpdateStepActivationStatusPerCategory(int categoryId, bool activated)
		{
			List<SqlParameter> lst = new List<SqlParameter>();
			lst.Add(new SqlParameter("@CategoryId", categoryId));
			lst.Add(new SqlParameter("@Activated", activated ? 1 : 0));
			using (var conn = new SQLConnectionClass(string.Empty))
			{
				conn.ExecuteStoredProcedure(true, "[Designer].[UpdateStepActivationStatusPerCategory]", lst);
			}
		}

	}
}
namespace SourceCode.WebDesigner.Config.SF.Security
{
	/// <summary>
	/// The attribute declares that an IIdentityService must be available, since the only
	/// constructor takes one and passes it to the base class.
	/// </summary>
	[RequireServices(typeof(Hosting.Server.Interfaces.IIdentityService))]
	public class Identities : Config.Security.Identities
	{
		public Identities(Hosting.Server.Interfaces.IIdentityService identityService) : base(identityService)
		{
		}
	}
}

namespace SourceCode.WebDesigner.Config.SF.CtxPlugin
{
	/// <summary>
	/// The EnvironmentFieldPlugin class is a wrapper around our ctx plugin library
	/// </summary>
	public class EnvironmentFieldPlugin : Config.CtxPlugin.EnvironmentFieldPlugin.EnvironmentFieldPlugin
	{
	}

	/// <summary>
	/// The InlineFunctionsPlugin class is a wrapper around our ctx plugin library
	/// </summary>
	public class InlineFunctionsPlugin : Config.CtxPlugin.InlineFunctionPlugin.InlineFunctionPlugin
	{
	}

	/// <summary>
	/// The SmartObjectPlugin class is a wrapper around our ctx plugin library
	/// </summary>
	public class SmartObjectPlugin : Config.CtxPlugin.SmartObjectPlugin.SmartObjectPlugin
	{
	}

	/// <summary>
	/// The ItemReferencesContextPlugin class is a wrapper around our ctx plugin library
	/// </summary>
	public class ItemReferencesContextPlugin : Config.CtxPlugin.ItemReferencesContextPlugin.ItemReferencesContextPlugin
	{
	}

	/// <summary>
	/// The WorkflowContextPlugin class is a wrapper around our ctx plugin library
	/// </summary>
	public class WorkflowContextPlugin : Config.CtxPlugin.WorkflowContextPlugin.WorkflowContextPlugin
	{
	}
}
