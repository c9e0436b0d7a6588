namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The string table Wireless (RenvaZa/Resources/Wireless.resx), written in the style of the
    // StronglyTypedResourceBuilder classes beside it, with the strings its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Wireless {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Wireless() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Wireless", typeof(Wireless).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in.
        /// </summary>
        public static string FLD_LOGIN_MAIN_ALTERNATE_TEXT {
            get {
                return ResourceManager.GetString("FLD_LOGIN_MAIN_ALTERNATE_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change password.
        /// </summary>
        public static string FLD_LOGIN_PSWD_CHANGE_ALTERNATE_TEXT {
            get {
                return ResourceManager.GetString("FLD_LOGIN_PSWD_CHANGE_ALTERNATE_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in.
        /// </summary>
        public static string GEN_LOGIN_ENTER {
            get {
                return ResourceManager.GetString("GEN_LOGIN_ENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New password.
        /// </summary>
        public static string GEN_LOGIN_NEW_PSWD {
            get {
                return ResourceManager.GetString("GEN_LOGIN_NEW_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string GEN_LOGIN_NEW_PSWD_CANCEL {
            get {
                return ResourceManager.GetString("GEN_LOGIN_NEW_PSWD_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm new password.
        /// </summary>
        public static string GEN_LOGIN_NEW_PSWD_CONFIRM {
            get {
                return ResourceManager.GetString("GEN_LOGIN_NEW_PSWD_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string GEN_LOGIN_NEW_PSWD_SAVE {
            get {
                return ResourceManager.GetString("GEN_LOGIN_NEW_PSWD_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in.
        /// </summary>
        public static string GEN_LOGIN_PAGE_CAPTION {
            get {
                return ResourceManager.GetString("GEN_LOGIN_PAGE_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string GEN_LOGIN_PSWD {
            get {
                return ResourceManager.GetString("GEN_LOGIN_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in to.
        /// </summary>
        public static string GEN_LOGIN_TO {
            get {
                return ResourceManager.GetString("GEN_LOGIN_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID.
        /// </summary>
        public static string GEN_LOGIN_USER_ID {
            get {
                return ResourceManager.GetString("GEN_LOGIN_USER_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This device browser is not supported..
        /// </summary>
        public static string MSG_BLACKBERRY_WEB_BROWSER_DETECTED {
            get {
                return ResourceManager.GetString("MSG_BLACKBERRY_WEB_BROWSER_DETECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch the device to its standard web browser and try again..
        /// </summary>
        public static string MSG_HOW_TO_CHANGE_BLACKBERRY_BROWSER {
            get {
                return ResourceManager.GetString("MSG_HOW_TO_CHANGE_BLACKBERRY_BROWSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book is not compatible with this software..
        /// </summary>
        public static string MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book was not found..
        /// </summary>
        public static string MSG_LOGIN_ADDR_BOOK_MISSING {
            get {
                return ResourceManager.GetString("MSG_LOGIN_ADDR_BOOK_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book is for an older version of the software and must be upgraded..
        /// </summary>
        public static string MSG_LOGIN_ADDR_BOOK_OLD {
            get {
                return ResourceManager.GetString("MSG_LOGIN_ADDR_BOOK_OLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book has been upgraded for a newer version of the software..
        /// </summary>
        public static string MSG_LOGIN_ADDR_BOOK_UPGRADED {
            get {
                return ResourceManager.GetString("MSG_LOGIN_ADDR_BOOK_UPGRADED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book service is not available..
        /// </summary>
        public static string MSG_LOGIN_CANT_GET_AB_MASTER {
            get {
                return ResourceManager.GetString("MSG_LOGIN_CANT_GET_AB_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database server is not available. Try again later..
        /// </summary>
        public static string MSG_LOGIN_DB_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSG_LOGIN_DB_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This portal is not enabled for your user ID..
        /// </summary>
        public static string MSG_LOGIN_PORTAL_NOT_ENABLED {
            get {
                return ResourceManager.GetString("MSG_LOGIN_PORTAL_NOT_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The portal is unavailable..
        /// </summary>
        public static string MSG_LOGIN_PORTAL_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSG_LOGIN_PORTAL_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first character of the password must be a letter or a digit..
        /// </summary>
        public static string MSG_LOGIN_PSWD_FIRST_CHAR {
            get {
                return ResourceManager.GetString("MSG_LOGIN_PSWD_FIRST_CHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The password does not meet the password rules..
        /// </summary>
        public static string MSG_LOGIN_PSWD_RESTRICTION {
            get {
                return ResourceManager.GetString("MSG_LOGIN_PSWD_RESTRICTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The new password and its confirmation do not match..
        /// </summary>
        public static string MSG_LOGIN_PSWD_UNMATCHED {
            get {
                return ResourceManager.GetString("MSG_LOGIN_PSWD_UNMATCHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must change your password..
        /// </summary>
        public static string MSG_LOGIN_RESET_PSWD {
            get {
                return ResourceManager.GetString("MSG_LOGIN_RESET_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have logged in..
        /// </summary>
        public static string MSG_LOGIN_SUCCESS {
            get {
                return ResourceManager.GetString("MSG_LOGIN_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your session has timed out..
        /// </summary>
        public static string MSG_SESSION_TIMEOUT {
            get {
                return ResourceManager.GetString("MSG_SESSION_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This site is not enabled..
        /// </summary>
        public static string MSG_SITE_NOT_ENABLED {
            get {
                return ResourceManager.GetString("MSG_SITE_NOT_ENABLED", resourceCulture);
            }
        }
    }
}
