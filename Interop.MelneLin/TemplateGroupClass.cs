using System.Runtime.InteropServices;

namespace MelneLin
{
    /// <summary>
    /// A named group of templates.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class TemplateGroupClass : TemplateGroup, ITemplateGroup
    {
        private string _name = string.Empty;

        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
