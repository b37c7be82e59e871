namespace ServerAdmin.Resources {
    /// <summary>
    ///   Texts of the sync endpoint checks (resource ServerAdmin.Resources.Resource1, Resource1.resx); {0} is the port.
    /// </summary>
    internal class Resource1 {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ServerAdmin.Resources.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string AVAILCHECK_OK {
            get { return ResourceManager.GetString("AVAILCHECK_OK"); }
        }

        internal static string AVAILCHECK_USED {
            get { return ResourceManager.GetString("AVAILCHECK_USED"); }
        }

        internal static string AVAILCHECK_NO {
            get { return ResourceManager.GetString("AVAILCHECK_NO"); }
        }

        internal static string AVAILCHECK_UNKNOWN {
            get { return ResourceManager.GetString("AVAILCHECK_UNKNOWN"); }
        }
    }
}
