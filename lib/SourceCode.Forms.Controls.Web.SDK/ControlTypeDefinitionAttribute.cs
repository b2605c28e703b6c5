using System;

namespace SourceCode.Forms.Controls.Web.SDK.Attributes
{
    /// <summary>
    /// Declares a forms control type: DefinitionResource names the embedded definition XML. On a
    /// class the class is the implementation; on the assembly ImplemenationType must name it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ControlTypeDefinitionAttribute : Attribute
    {
        public ControlTypeDefinitionAttribute(string definitionResource)
        {
            DefinitionResource = definitionResource;
        }

        public string DefinitionResource { get; private set; }

        public Type ImplemenationType { get; set; }
    }
}
