namespace SourceCode.SharePoint.Workflow.WebControls.Resources {

    /// <summary>The strings and HTML templates of the web controls (Resource1.resx).</summary>
    internal class Resource1 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.SharePoint.Workflow.WebControls.Resources.Resource1", typeof(Resource1).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CommentsHistoryBlock {
            get { return ResourceManager.GetString("CommentsHistoryBlock", resourceCulture); }
        }

        internal static string DataFieldTable {
            get { return ResourceManager.GetString("DataFieldTable", resourceCulture); }
        }

        internal static string DataFieldTableRow2 {
            get { return ResourceManager.GetString("DataFieldTableRow2", resourceCulture); }
        }

        internal static string DataFieldTableRow2b {
            get { return ResourceManager.GetString("DataFieldTableRow2b", resourceCulture); }
        }

        internal static string K2Logo {
            get { return ResourceManager.GetString("K2Logo", resourceCulture); }
        }

        internal static string errorConnectionFailed {
            get { return ResourceManager.GetString("errorConnectionFailed", resourceCulture); }
        }

        internal static string errorCurrentlyNotConnected {
            get { return ResourceManager.GetString("errorCurrentlyNotConnected", resourceCulture); }
        }

        internal static string errorNoRights {
            get { return ResourceManager.GetString("errorNoRights", resourceCulture); }
        }

        internal static string errorNotAllFormsInstalled {
            get { return ResourceManager.GetString("errorNotAllFormsInstalled", resourceCulture); }
        }
    }
}
