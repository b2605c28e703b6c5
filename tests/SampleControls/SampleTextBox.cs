using SourceCode.Forms.Controls.Web.SDK.Attributes;

namespace SampleControls
{
    [ControlTypeDefinition("SampleControls.SampleTextBox.xml")]
    public class SampleTextBox
    {
    }
}
