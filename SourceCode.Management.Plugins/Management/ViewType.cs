/*
 * Enumerates two view kinds, with Functional as 0 and Descriptive as 1.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.Management
{
	public enum ViewType
	{
		Functional = 0,
		Descriptive = 1
	}
}
