/*
 * Builds the About dialog. On the first request, Page_Load sets the page title from the portal
 * name and fills two read-only text boxes: one with the package, subscription expiry, module
 * versions and config context, the other with address lines from resources. It then adds web,
 * support and email links to a placeholder. OnInit wires the Close button before base
 * initialisation runs. When Close posts back, the hidden bCustomizationOn value decides between
 * two outcomes: the dialog simply closes, or the value is kept in session, the session's address
 * book object has its customization strings cleared and the opener window is sent to the main
 * content page.
 */
namespace Valraria.External.Dialogs {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria;
    using Valraria.Web;
    using Valraria.Data;


    /// <summary>
    /// Summary description for HelpAbout.
    /// </summary>
    public class HelpAbout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

        protected System.Web.UI.WebControls.Image imgValraria;

        protected System.Web.UI.WebControls.Label lblAddress;

        /// <summary>
        /// Its posted value is read only in CloseButton_Click, where empty versus non-empty picks
        /// the close behaviour.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden bCustomizationOn;

        protected System.Web.UI.WebControls.TextBox txtAddress;

        /// <summary>
        /// Filled with dynamically created labels and links on the first request only.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder phWeb;

        protected System.Web.UI.WebControls.Label lblHeader;

        protected System.Web.UI.WebControls.TextBox txtMessage;

        protected System.Web.UI.WebControls.Button CloseButton;

        protected System.Web.UI.HtmlControls.HtmlForm MxAbout;

        /// <summary>
        /// Casts Context.Profile, so this throws InvalidCastException if the configured profile is
        /// not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public string LoginPage = "";

        protected void Page_Load(object sender, System.EventArgs e) {
            // Everything below runs only on the first request. On a postback such as Close it is
            // skipped, so the dynamic link controls in phWeb are not rebuilt then.
            if ((this.IsPostBack == false)) {
                
                // About image
                this.imgValraria.ImageUrl = "../images/ME_About.gif";
                
                // and set page title
                this.pageTitle.InnerText = "About " + ExternalSessionManagement.GetPortalName(Page);
                
                // Disable image border for Netscape
                this.imgValraria.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                                
                // Localized strings
                lblHeader.Text = Resources.Internal.GEN_MAX_COMPONENT_VERSION_INF;
                lblAddress.Text = Resources.Internal.GEN_MAX_HEAD_OFFICE;
                
                // Info read-only
                txtMessage.ReadOnly = true;
                txtAddress.ReadOnly = true;
                
                // Hide scroll bars
                txtMessage.Attributes.Add("style", "overflow:hidden;");
                txtAddress.Attributes.Add("style", "overflow:hidden;");
                
                // Drops the last character of the physical path and appends the bin folder, so a
                // path ending in a separator, such as C:\site\, becomes C:\site\bin\.
                string sMaxDllPath = this.Request.PhysicalApplicationPath.Substring(0, this.Request.PhysicalApplicationPath.Length - 1) + "\\bin\\";
                // FileVersionInfo.GetVersionInfo throws FileNotFoundException if the assembly is
                // not at that path, which would fail the whole page load.
                System.Diagnostics.FileVersionInfo FileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(sMaxDllPath + "Valraria.Web.dll");
                // One GlobalAccess instance supplies the three module version strings here and,
                // further down, the expiry string.
                Valraria.Data.GlobalAccess acc = new Valraria.Data.GlobalAccess();
                string sMaxDataVersion = acc.GetModuleVersionString("VALRARIA.DATA");
                string sMaAccessVersion = acc.GetModuleVersionString("MAACCESS");
                string sMaConfigVersion = acc.GetModuleVersionString("MACONFIG");
                string sMaxWeb = FileVer.FileVersion;
                // Both version lines come from the same Valraria.Web.dll file info, so the
                // Valraria.External.dll line always shows the web assembly's file version.
                string sMaxExtDataVersion = FileVer.FileVersion;
                
                {
                    // Cleared first because every following line is appended with +=.
                    txtMessage.Text = "";
                    {
                        string sPackage = "10.5 R2";
                        // The Package line is written only when the string is non-empty, and is
                        // followed by a CRLF like every other line.
                        if ((sPackage.Length > 0)) {
                            txtMessage.Text += "Package: ";
                            txtMessage.Text += sPackage;
                            txtMessage.Text += "\r\n";
                        }
                    }
                    {
                        // subscription expiry
                        string sExpiry = acc.GetValrariaExpiryString();
                        // An empty expiry string produces no Subscription Expiry line at all.
                        if ((sExpiry.Length > 0)) {
                            string sExpiration = "";
                            try {
                                System.DateTime dt = System.DateTime.Parse(sExpiry);
                                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                                // Removes the weekday from the culture's long date pattern. For
                                // en-US, "dddd, MMMM d, yyyy" becomes ", MMMM d, yyyy" and then
                                // "MMMM d, yyyy" after trimming commas and spaces from both ends.
                                // "dddd" is replaced before "ddd" so no stray "d" remains.
                                // Separators in the middle of a pattern are not trimmed.
                                string formatPattern = ci.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                                sExpiration = dt.ToString(formatPattern, ci);
                            }
                            catch (System.Exception) {
                                // A parse or format failure leaves the string empty, which
                                // suppresses the expiry line instead of failing the page.
                                sExpiration = "";
                            }
                            if ((sExpiration.Length > 0)) {
                                txtMessage.Text += "Subscription Expiry: " + sExpiration + "\r\n";
                            }
                        }
                    }
                    // Version lines appear in a fixed order, each ending with CRLF so the
                    // multi-line text box shows one entry per row.
                    txtMessage.Text += "MaAccess.dll: " + sMaAccessVersion + "\r\n";
                    txtMessage.Text += "MaConfig.dll: " + sMaConfigVersion + "\r\n";
                    txtMessage.Text += "Valraria.Data.dll: " + sMaxDataVersion + "\r\n";
                    txtMessage.Text += "Valraria.External.dll: " + sMaxExtDataVersion + "\r\n";
                    txtMessage.Text += "Valraria.Web.dll: " + sMaxWeb + "\r\n";
                    // The context value is wrapped in quotes, so an empty value shows as ""
                    // instead of a blank.
                    txtMessage.Text += "Config Context: \"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"\r\n";
                    
                    // Address info
                    string[] sAddresses = Resources.Internal.GEN_MAX_ADDR.Split(new string[] {
                                "\\r\\n"}, 5, StringSplitOptions.RemoveEmptyEntries);
                    // The resource text is split on the literal four characters backslash, r,
                    // backslash, n, into at most five parts with empty parts dropped. A fifth part
                    // keeps any remaining separators, and each part becomes one line ending with a
                    // newline.
                    foreach (string temp in sAddresses) {
                        txtAddress.Text += temp + System.Environment.NewLine;
                    }
                }
                
                // Web
                System.Web.UI.WebControls.Label lblWeb = new System.Web.UI.WebControls.Label();
                lblWeb.Text = "Web: ";
                lblWeb.CssClass = "toolbar_text";
                System.Web.UI.WebControls.Label lblSupport = new System.Web.UI.WebControls.Label();
                lblSupport.Text = "Support: ";
                lblSupport.CssClass = "toolbar_text";
                
                // Email
                System.Web.UI.WebControls.Label lblEmail = new System.Web.UI.WebControls.Label();
                lblEmail.Text = "Email: ";
                lblEmail.CssClass = "toolbar_text";
                System.Web.UI.WebControls.HyperLink hlWebsite = new System.Web.UI.WebControls.HyperLink();
                hlWebsite.Text = Resources.Internal.GEN_MAX_WEBSITE;
                hlWebsite.NavigateUrl = "http://www.vendor.example";
                hlWebsite.CssClass = "toolbar_text";
                hlWebsite.Target = "_blank";
                System.Web.UI.WebControls.HyperLink hlWebsiteSupport = new System.Web.UI.WebControls.HyperLink();
                hlWebsiteSupport.Text = Resources.Internal.GEN_MAX_WEBSITE_SUPPORT;
                hlWebsiteSupport.NavigateUrl = "http://www.vendor.example/support/";
                hlWebsiteSupport.CssClass = "toolbar_text";
                hlWebsiteSupport.Target = "_blank";
                System.Web.UI.WebControls.HyperLink hlEmailSupport = new System.Web.UI.WebControls.HyperLink();
                hlEmailSupport.Text = Resources.Internal.GEN_MAX_SUPPORT_EMAIL;
                hlEmailSupport.NavigateUrl = "mailto:suggestions@vendor.example";
                hlEmailSupport.CssClass = "toolbar_text";
                hlEmailSupport.Target = "_blank";
                // Each label and its link are wrapped in a zero line-height paragraph, giving
                // three rows for web, support and email.
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(lblWeb);
                this.phWeb.Controls.Add(hlWebsite);
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("</p>"));
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(lblSupport);
                this.phWeb.Controls.Add(hlWebsiteSupport);
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("</p>"));
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(lblEmail);
                this.phWeb.Controls.Add(hlEmailSupport);
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("</p>"));
                
                // add a blank space after mail line
                this.phWeb.Controls.Add(new System.Web.UI.LiteralControl("<p style=\"line-height:0;\">&nbsp</p>"));
            }
        }

        /// <summary>
        /// The click handler and the double-click attribute are attached before base.OnInit, so
        /// both are in place for the rest of the page lifecycle. The double-click runs the client
        /// function DisableCustomization.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            // hook up the control events
            CloseButton.Click += new EventHandler(CloseButton_Click);
            
            // disable dubleclick on about text
            this.lblAddress.Attributes.Add("onDblclick", "DisableCustomization();");
            // Required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        }


        /// <summary>
        /// Close the "About" dialog
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) {
            // A null or empty hidden value clears the session flag, and the registered script
            // returns 'close' to the caller and closes the window.
            if (string.IsNullOrEmpty(bCustomizationOn.Value)) {
                Session["_CUSTOMIZATION_ON"] = null;
                this.Page.RegisterStartupScript("closeDialog", SessionVars.ScriptEnclose("window.returnValue='close'; window.close();"));
            }
            else {
                // The non-empty value is stored in session. The script then reloads the window
                // passed in as dialogArguments to Main.aspx before closing. Session["MaxAB"] must
                // hold an AddressBookMaster, otherwise the call below fails.
                Session["_CUSTOMIZATION_ON"] = bCustomizationOn.Value;
                this.Page.RegisterStartupScript("closeDialogRefreshParent", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.window.location='../Content/Main.aspx';window.returnValue='close'; window.close();"));
                ((Valraria.Data.AddressBookMaster)Session["MaxAB"]).ClearCustomizationStrs(Session["loginString"] as string);
            }
        }
    }
}
