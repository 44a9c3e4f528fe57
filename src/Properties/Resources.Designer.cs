namespace AutoNumLock.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (null == resourceMan)
                {
                    resourceMan = new global::System.Resources.ResourceManager("AutoNumLock.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon key_search
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("key_search"); }
        }

        internal static System.Drawing.Icon key_search2
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("key_search2"); }
        }
    }
}
