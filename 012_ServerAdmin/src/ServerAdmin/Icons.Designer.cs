namespace ServerAdmin {
    /// <summary>
    ///   Tray icons of the admin window (resource ServerAdmin.Icons, Icons.resx).
    /// </summary>
    internal class Icons {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ServerAdmin.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon world_lock_16 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("world_lock_16"); }
        }

        internal static global::System.Drawing.Icon world_lock_16_dis {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("world_lock_16_dis"); }
        }
    }
}
