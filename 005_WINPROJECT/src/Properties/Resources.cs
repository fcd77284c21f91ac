namespace WIN_PROJECT.Properties
{
    /// <summary>
    /// The program's images, read from Resources.resx (embedded as WIN_PROJECT.Properties.Resources).
    /// The images are not in the files: the resx is empty, so these are null and the buttons show no picture.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("WIN_PROJECT.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap PrintDocument
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PrintDocument"); }
        }

        internal static global::System.Drawing.Bitmap RefreshData
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RefreshData"); }
        }
    }
}
