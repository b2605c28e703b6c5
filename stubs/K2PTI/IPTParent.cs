// Stand-in for the legacy designer's K2PTI.dll: the host side of a property template.
namespace SourceCode.K2PTI
{
    /// <summary>The host of a property template: the template asks it to keep its changes, or to close it.</summary>
    public interface IPTParent
    {
        void Save();
        void Close();
    }
}
