namespace SourceCode.Framework
{
    /// <summary>
    /// Products a licence can be issued for; None when no licence is installed.
    /// </summary>
    public enum LicensedProducts
    {
        None,
        BPM,
        PearlSofware360
    }

    /// <summary>
    /// Licence provider asked by the studio (splash, file types) and the wizards. No licence
    /// exists on this installation, so no product is current and every feature is refused.
    /// </summary>
    public static class K2LicenseProvider
    {
        /// <summary>
        /// The product of the installed licence: None, as no licence is installed.
        /// </summary>
        public static LicensedProducts CurrentProduct
        {
            get { return LicensedProducts.None; }
        }

        /// <summary>
        /// Whether the installed licence grants the named feature: never, as no licence is installed.
        /// </summary>
        public static bool IsFeatureEnabled(string featureName)
        {
            return false;
        }
    }
}
