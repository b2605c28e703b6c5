namespace SourceCode.Forms.Controls.Web.SDK
{
    /// <summary>A resource a control definition asks to install (a package, for example).</summary>
    public class ResourceItem
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string TargetPath { get; set; }
    }
}
