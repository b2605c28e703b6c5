/*
 * Exposes the ribbon's application button as one read-only property.
 */
using ComponentFactory.Krypton.Ribbon;

namespace SourceCode.MelneLin.Common
{
    public interface IApplicationMenu
	{
		RibbonAppButton RibbonAppButton
		{
			get;
		}
	}
}
