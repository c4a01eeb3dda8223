namespace QUADETOR.Properties
{
    using System.Drawing;

    /// <summary>
    /// Yerelleştirilmiş dizeleri ve resimleri aramak için kesin türü belirtilmiş kaynak sınıfı.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("QUADETOR.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap AraYuz { get { return (Bitmap)ResourceManager.GetObject("AraYuz", resourceCulture); } }
        internal static Bitmap icn64_Error { get { return (Bitmap)ResourceManager.GetObject("icn64_Error", resourceCulture); } }
        internal static Bitmap icn64_Info { get { return (Bitmap)ResourceManager.GetObject("icn64_Info", resourceCulture); } }
        internal static Bitmap icn64_Question { get { return (Bitmap)ResourceManager.GetObject("icn64_Question", resourceCulture); } }
        internal static Bitmap icn64_Warning { get { return (Bitmap)ResourceManager.GetObject("icn64_Warning", resourceCulture); } }
    }
}
