/*
 * Declares the about dialog's server controls as protected fields of the partial HelpAbout class,
 * which the code-behind half reads and sets on load and on the close click. It also adds Profile
 * and ApplicationInstance accessors that cast the request context's profile and application
 * objects to typed forms; warning 1591 about missing XML documentation is turned off for these
 * members.
 */
#pragma warning disable 1591

namespace RenvaZa.Dialogs {
    
    
    public partial class HelpAbout : System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        
        protected global::System.Web.UI.WebControls.Image imgValraria;
        
        protected global::System.Web.UI.WebControls.Label lblAddress;
        
        /// <summary>
        /// Hidden input read by CloseButton_Click; a non-empty value is copied into the session on
        /// close.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bCustomizationOn;
        
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        
        protected global::System.Web.UI.WebControls.PlaceHolder phWeb;
        
        protected global::System.Web.UI.WebControls.Label lblHeader;
        
        protected global::System.Web.UI.WebControls.TextBox txtMessage;
        
        protected global::System.Web.UI.WebControls.Button CloseButton;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm MxAbout;
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast throws InvalidCastException if the context's profile is not a
                // DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}


#pragma warning restore 1591
