namespace Resources {
    // The strings of the table Internal that its callers read and Internal.Designer.cs lacks.
    public partial class Internal {
        
        /// <summary>
        ///   Looks up a localized string similar to Customer Portal.
        /// </summary>
        public static string GEN_CUSTOMER_TITLE {
            get {
                return ResourceManager.GetString("GEN_CUSTOMER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Portal.
        /// </summary>
        public static string GEN_MAX_EXTERNAL_PORTAL {
            get {
                return ResourceManager.GetString("GEN_MAX_EXTERNAL_PORTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portal.
        /// </summary>
        public static string GEN_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portal.
        /// </summary>
        public static string GEN_PAGE_TITLE1 {
            get {
                return ResourceManager.GetString("GEN_PAGE_TITLE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partner Portal.
        /// </summary>
        public static string GEN_PARTNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_PARTNER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employee.
        /// </summary>
        public static string GEN_USER_VALRARIA {
            get {
                return ResourceManager.GetString("GEN_USER_VALRARIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Access.
        /// </summary>
        public static string GEN_WEB_ACCESS {
            get {
                return ResourceManager.GetString("GEN_WEB_ACCESS", resourceCulture);
            }
        }
    }
}
