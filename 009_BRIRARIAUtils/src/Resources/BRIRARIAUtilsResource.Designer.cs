namespace BRIRARIA.Utils
{
    /// <summary>
    /// Strongly typed access to the strings of BRIRARIAUtilsResource.resx.
    /// </summary>
    internal class BRIRARIAUtilsResource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BRIRARIA.Utils.BRIRARIAUtilsResource", typeof(BRIRARIAUtilsResource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ErrorStr
        {
            get { return ResourceManager.GetString("ErrorStr", resourceCulture); }
        }
    }
}
