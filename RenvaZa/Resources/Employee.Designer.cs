namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The string table Employee (RenvaZa/Resources/Employee.resx), written in the style of the
    // StronglyTypedResourceBuilder classes beside it, with the strings its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Employee {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Employee() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Employee", typeof(Employee).Assembly);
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
        ///   Looks up a localized string similar to Action plan entry selection choice all pages.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan entry selection choice all selected.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan entry selection choice current entry.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan entry selection choice list.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan entry selection choice.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan entry selection page.
        /// </summary>
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string GEN_DIALOG_CANCEL {
            get {
                return ResourceManager.GetString("GEN_DIALOG_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string GEN_DIALOG_OK {
            get {
                return ResourceManager.GetString("GEN_DIALOG_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} has a conflicting {1} on {2}..
        /// </summary>
        public static string MSG_APPT_CONFLICT_DETAIL {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_DETAIL", resourceCulture);
            }
        }
    }
}
