namespace GoogleSyncWebService.Resources {

    /// <summary>
    ///   The web service's texts (Strings.resx beside this file).
    /// </summary>
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GoogleSyncWebService.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        ///   Looks up a localized string similar to The Pimero user does not exist or the password is wrong.
        /// </summary>
        internal static string PIMEROUSER_NOT_EXISTING {
            get { return ResourceManager.GetString("PIMEROUSER_NOT_EXISTING", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initializing...
        /// </summary>
        internal static string INITIALIZING {
            get { return ResourceManager.GetString("INITIALIZING", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The stored Google sync settings cannot be read.
        /// </summary>
        internal static string UNKNOWN_SYNCSTRING {
            get { return ResourceManager.GetString("UNKNOWN_SYNCSTRING", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finished.
        /// </summary>
        internal static string FINISHED {
            get { return ResourceManager.GetString("FINISHED", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google refused the request (check the Google user and password).
        /// </summary>
        internal static string GOOGLE_ERROR {
            get { return ResourceManager.GetString("GOOGLE_ERROR", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Pimero calendar folder specified.
        /// </summary>
        internal static string NO_GARTAREL_CALENDAR_FOLDER_SPECIFIED {
            get { return ResourceManager.GetString("NO_GARTAREL_CALENDAR_FOLDER_SPECIFIED", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Google calendar specified.
        /// </summary>
        internal static string NO_GOOGLE_CALENDAR_FOLDER_SPECIFIED {
            get { return ResourceManager.GetString("NO_GOOGLE_CALENDAR_FOLDER_SPECIFIED", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading calendar 
        /// </summary>
        internal static string LOADING_CALENDAR {
            get { return ResourceManager.GetString("LOADING_CALENDAR", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating Google calendar 
        /// </summary>
        internal static string UPDATING_GOOGLE_CALENDAR {
            get { return ResourceManager.GetString("UPDATING_GOOGLE_CALENDAR", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating Pimero calendar 
        /// </summary>
        internal static string UPDATING_GARTAREL_CALENDAR {
            get { return ResourceManager.GetString("UPDATING_GARTAREL_CALENDAR", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Google calendar does not exist.
        /// </summary>
        internal static string GOOGLE_CALENDAR_FOLDER_NOT_EXISTING {
            get { return ResourceManager.GetString("GOOGLE_CALENDAR_FOLDER_NOT_EXISTING", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Pimero contact folder specified.
        /// </summary>
        internal static string NO_GARTAREL_CONTACT_FOLDER_SPECIFIED {
            get { return ResourceManager.GetString("NO_GARTAREL_CONTACT_FOLDER_SPECIFIED", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Google contact group specified.
        /// </summary>
        internal static string NO_GOOGLE_CONTACT_FOLDER_SPECIFIED {
            get { return ResourceManager.GetString("NO_GOOGLE_CONTACT_FOLDER_SPECIFIED", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading contacts 
        /// </summary>
        internal static string LOADING_CONTACTS {
            get { return ResourceManager.GetString("LOADING_CONTACTS", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating Google contacts 
        /// </summary>
        internal static string UPDATING_GOOGLE_CONTACTS {
            get { return ResourceManager.GetString("UPDATING_GOOGLE_CONTACTS", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating Pimero contacts 
        /// </summary>
        internal static string UPDATING_GARTAREL_CONTACTS {
            get { return ResourceManager.GetString("UPDATING_GARTAREL_CONTACTS", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Google contact group does not exist.
        /// </summary>
        internal static string GOOGLE_CONTACT_FOLDER_NOT_EXISTING {
            get { return ResourceManager.GetString("GOOGLE_CONTACT_FOLDER_NOT_EXISTING", Culture); }
        }
    }
}
