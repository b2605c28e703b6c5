/*
 * Exposes a file name and location as read-only strings.
 */
namespace SourceCode.OpenXML
{
	public interface IReferenceItem
	{
        string Filename { get; }
        string Location { get; }
	}
}
