namespace NaviViewer.Properties {
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("NaviViewer.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Welteza_Logo_m_81x44 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Welteza_Logo_m_81x44")));
            }
        }
    }
}
