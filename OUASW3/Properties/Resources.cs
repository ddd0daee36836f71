namespace OUASW_3.Properties
{
    using System.ComponentModel;

    /// <summary>
    /// Gives access to the assembly's embedded resources.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and cached; concurrent first calls may each
                // create one, and the last assignment wins.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("OUASW_3.Properties.Resources", typeof(OUASW_3.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// When left null, lookups use the current UI culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
