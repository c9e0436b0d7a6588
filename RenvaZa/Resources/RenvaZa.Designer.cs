namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The string table RenvaZa (RenvaZa/Resources/RenvaZa.resx), written in the style of the
    // StronglyTypedResourceBuilder classes beside it, with the strings its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RenvaZa {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RenvaZa() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.RenvaZa", typeof(RenvaZa).Assembly);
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
        ///   Looks up a localized string similar to Address book name.
        /// </summary>
        public static string FLD_DBM_AB_NAME {
            get {
                return ResourceManager.GetString("FLD_DBM_AB_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add a new address book.
        /// </summary>
        public static string FLD_DBM_ADD_NEW_AB {
            get {
                return ResourceManager.GetString("FLD_DBM_ADD_NEW_AB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a new database.
        /// </summary>
        public static string FLD_DBM_CREATE_MAX_DB {
            get {
                return ResourceManager.GetString("FLD_DBM_CREATE_MAX_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database collation.
        /// </summary>
        public static string FLD_DBM_DB_COLLATION {
            get {
                return ResourceManager.GetString("FLD_DBM_DB_COLLATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database name.
        /// </summary>
        public static string FLD_DBM_DB_NAME {
            get {
                return ResourceManager.GetString("FLD_DBM_DB_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use an existing database.
        /// </summary>
        public static string FLD_DBM_EMPLOY_EXISTING_MAX_DB {
            get {
                return ResourceManager.GetString("FLD_DBM_EMPLOY_EXISTING_MAX_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address book.
        /// </summary>
        public static string FLD_LOGIN_AB {
            get {
                return ResourceManager.GetString("FLD_LOGIN_AB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in to.
        /// </summary>
        public static string FLD_LOGIN_LOGINTO {
            get {
                return ResourceManager.GetString("FLD_LOGIN_LOGINTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string FLD_LOGIN_PSWD {
            get {
                return ResourceManager.GetString("FLD_LOGIN_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID.
        /// </summary>
        public static string FLD_LOGIN_USERID {
            get {
                return ResourceManager.GetString("FLD_LOGIN_USERID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string GEN_BTN_CANCEL {
            get {
                return ResourceManager.GetString("GEN_BTN_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string GEN_BTN_OK {
            get {
                return ResourceManager.GetString("GEN_BTN_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string GEN_BTN_SAVE {
            get {
                return ResourceManager.GetString("GEN_BTN_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in to the address book.
        /// </summary>
        public static string GEN_DBM_LOGIN_AB {
            get {
                return ResourceManager.GetString("GEN_DBM_LOGIN_AB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remember me.
        /// </summary>
        public static string GEN_LOGIN_REMEMBER_ME {
            get {
                return ResourceManager.GetString("GEN_LOGIN_REMEMBER_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait....
        /// </summary>
        public static string GEN_LOGIN_WAIT {
            get {
                return ResourceManager.GetString("GEN_LOGIN_WAIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;New address book&gt;.
        /// </summary>
        public static string GEN_PORTAL_NEW_EMPLOY_AB {
            get {
                return ResourceManager.GetString("GEN_PORTAL_NEW_EMPLOY_AB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User group options.
        /// </summary>
        public static string GEN_PREF_USERGROUPOPTIONS {
            get {
                return ResourceManager.GetString("GEN_PREF_USERGROUPOPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial status.
        /// </summary>
        public static string GEN_TrialStatus_Title {
            get {
                return ResourceManager.GetString("GEN_TrialStatus_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected address book is not compatible with the software. Access from this site is not possible..
        /// </summary>
        public static string MSG_DBM_AB_INCOMPATIABLE {
            get {
                return ResourceManager.GetString("MSG_DBM_AB_INCOMPATIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book was not found..
        /// </summary>
        public static string MSG_DBM_AB_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_DBM_AB_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected address book is for an older version of the software. Access from this site is not possible until the address book is upgraded..
        /// </summary>
        public static string MSG_DBM_AB_OLD {
            get {
                return ResourceManager.GetString("MSG_DBM_AB_OLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected address book has been upgraded for a newer version of the software. Access from this site is no longer possible..
        /// </summary>
        public static string MSG_DBM_AB_UPGRADED {
            get {
                return ResourceManager.GetString("MSG_DBM_AB_UPGRADED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The address book could not be created..
        /// </summary>
        public static string MSG_DBM_CREATE_AB_FAIL {
            get {
                return ResourceManager.GetString("MSG_DBM_CREATE_AB_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database server is not available. The administrator may be performing maintenance. Try again later..
        /// </summary>
        public static string MSG_DBM_DB_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSG_DBM_DB_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid user ID..
        /// </summary>
        public static string MSG_DBM_INVALID_USERID {
            get {
                return ResourceManager.GetString("MSG_DBM_INVALID_USERID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This user is not an administrator..
        /// </summary>
        public static string MSG_DBM_NOT_ADMIN {
            get {
                return ResourceManager.GetString("MSG_DBM_NOT_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter the password..
        /// </summary>
        public static string MSG_DBM_PASSWORD_NOT_ENTERED {
            get {
                return ResourceManager.GetString("MSG_DBM_PASSWORD_NOT_ENTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have to select an address book to log in..
        /// </summary>
        public static string MSG_DBM_SEL_AB_TO_LOGIN {
            get {
                return ResourceManager.GetString("MSG_DBM_SEL_AB_TO_LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid address book name..
        /// </summary>
        public static string MSG_INVALID_AB_NAME {
            get {
                return ResourceManager.GetString("MSG_INVALID_AB_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid database name..
        /// </summary>
        public static string MSG_INVALID_DB_NAME {
            get {
                return ResourceManager.GetString("MSG_INVALID_DB_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid password..
        /// </summary>
        public static string MSG_INVALID_PSWD {
            get {
                return ResourceManager.GetString("MSG_INVALID_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid user ID..
        /// </summary>
        public static string MSG_INVALID_USERID {
            get {
                return ResourceManager.GetString("MSG_INVALID_USERID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The portal is not available..
        /// </summary>
        public static string MSG_PORTAL_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("MSG_PORTAL_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The portal is unavailable..
        /// </summary>
        public static string MSG_PORTAL_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSG_PORTAL_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A table item named {0} already exists..
        /// </summary>
        public static string MSG_UDF_TABLE_ITEM_NAME_EXSITS {
            get {
                return ResourceManager.GetString("MSG_UDF_TABLE_ITEM_NAME_EXSITS", resourceCulture);
            }
        }
    }
}
