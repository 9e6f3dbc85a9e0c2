namespace DorvaTro.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("DorvaTro.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap closebutton
        {
            get { return (Bitmap)ResourceManager.GetObject("closebutton", Culture); }
        }

        internal static Bitmap minimaze
        {
            get { return (Bitmap)ResourceManager.GetObject("minimaze", Culture); }
        }

        internal static Bitmap config_unmarked
        {
            get { return (Bitmap)ResourceManager.GetObject("config_unmarked", Culture); }
        }

        internal static Bitmap Logo
        {
            get { return (Bitmap)ResourceManager.GetObject("Logo", Culture); }
        }
    }
}
