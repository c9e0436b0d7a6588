/*
 * Builds the about dialog on first load: a read-only text block with the package label, trial
 * status, subscription expiry, component versions and, outside trial mode, web access license
 * totals, followed by an address box and web, support and email links. Versions come from the
 * Valraria.Web.dll file version and from GlobalAccess module queries, and licensing comes from
 * TrialFullControl and LicenseControl using the session entries "loginString" and "maxAb". OnInit
 * wires the close button and a double-click script on the address label. The close handler copies
 * the hidden customization field into the session and registers script that closes the dialog,
 * sending the opener to the navigation page when the field was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Diagnostics;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Data.OleDb;
using Valraria.License;

namespace RenvaZa.Dialogs
{
    public partial class HelpAbout : System.Web.UI.Page
    {
        #region Properties

        public string LoginPage = "";

        #endregion Properties

        #region Event Handling

        protected void Page_Load(object sender, EventArgs e)
        {
            string physicalDir;
            FileVersionInfo fvi;
            Valraria.Data.GlobalAccess mga;
            string strDataVersion;
            string strAccessVersion;
            string strMAConfigVersion;
            string strWebVersion;
            string strAdministratorVersion;
            TrialFullControl tfc;
            string strExpiryDate;
            string strExpiryDateLocale;
            DateTime dateTime;
            System.Globalization.CultureInfo culture;
            string strDateFormat;
            LicenseControl licControl;
            List<LicenseDef> licenseList;
            int intNamedUserLicenseCount;
            bool bUnlimitedNamedUserLicense;
            int intCurrentNamedUserCount;
            string[] splitAddress;

            // All text and links are built only on the first request; the close button's postback
            // skips this block, and the links added to phWeb are not re-created then.
            if (!IsPostBack)
            {
                // Initialize texts for display
                // -------------------------------------------------------------

                imgValraria.ImageUrl = "../images/ME_About.gif";
                pageTitle.InnerText = "About " + Resources.Internal.GEN_PORTAL_PAGE_TITLE;
                imgValraria.BorderStyle = BorderStyle.None;
                lblHeader.Text = Resources.Internal.GEN_MAX_COMPONENT_VERSION_INF;
                lblAddress.Text = Resources.Internal.GEN_MAX_HEAD_OFFICE;
                txtMessage.ReadOnly = true;
                txtAddress.ReadOnly = true;
                // Inline style hides the scrollbars of both read-only boxes.
                txtMessage.Attributes.Add("style", "overflow:hidden;");
                txtAddress.Attributes.Add("style", "overflow:hidden;");

                // determine version number of Valraria from the dll
                // --------------------------------------------------

                physicalDir = Request.PhysicalApplicationPath.Substring(0, Request.PhysicalApplicationPath.Length - 1) + "\\bin\\";
                fvi = FileVersionInfo.GetVersionInfo(physicalDir + "Valraria.Web.dll");
                mga = new Valraria.Data.GlobalAccess();
                strDataVersion = mga.GetModuleVersionString("VALRARIA.DATA");
                strAccessVersion = mga.GetModuleVersionString("MAACCESS");
                strMAConfigVersion = mga.GetModuleVersionString("MACONFIG");
                // Both strings come from the same Valraria.Web.dll file version, so the
                // RenvaZa.dll and Valraria.Web.dll lines below print the same number.
                strWebVersion = fvi.FileVersion;
                strAdministratorVersion = fvi.FileVersion;

                // check for trial version

                tfc = new TrialFullControl(ProductType.Valraria);

                // Show only valraria components version
                txtMessage.Text = "";

                {
                    string strCompleteVersion = "10.5 R2";

                    // Because the package literal is non-empty, the trial text goes inside
                    // parentheses; if GetTrialDays returns 30, the line reads "Package: 10.5 R2
                    // (30 Day Trial Version)".
                    if ((tfc.IsTrialVersion()))
                    {
                        bool bAppendedTrial = false;

                        // trial version
                        if (0 < strCompleteVersion.Length)
                        {
                            bAppendedTrial = true;
                        }

                        // (with space in between)
                        if (bAppendedTrial)
                        {
                            strCompleteVersion += " (";
                        }
                        strCompleteVersion += string.Format("{0} Day Trial Version", tfc.GetTrialDays());
                        if (bAppendedTrial)
                        {
                            strCompleteVersion += ")";
                        }
                    }
                    if (0 < strCompleteVersion.Length)
                    {
                        txtMessage.Text += "Package: ";
                        txtMessage.Text += strCompleteVersion;
                        txtMessage.Text += "\r\n";
                    }
                }

                // Expiry Date
                {
                    // An empty expiry string adds no line; a string that DateTime.Parse rejects
                    // under the current culture also adds nothing, because the catch leaves the
                    // formatted text empty.
                    strExpiryDate = mga.GetValrariaExpiryString();
                    if (0 < strExpiryDate.Length)
                    {
                        strExpiryDateLocale = "";
                        try
                        {
                            dateTime = DateTime.Parse(strExpiryDate);
                            culture = System.Globalization.CultureInfo.CurrentCulture;
                            // retrieve the long date pattern but abstract out the day of week (and other elements).
                            strDateFormat = culture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                            // Format the datetime
                            strExpiryDateLocale = dateTime.ToString(strDateFormat, culture);
                        }
                        catch (System.Exception)
                        {
                            strExpiryDateLocale = "";
                        }
                        if (0 < strExpiryDateLocale.Length)
                        {
                            txtMessage.Text += "Subscription Expiry: " + strExpiryDateLocale + "\r\n";
                        }
                    }
                }

                txtMessage.Text += "MaAccess.dll: " + strAccessVersion + "\r\n";
                txtMessage.Text += "MaConfig.dll: " + strMAConfigVersion + "\r\n";
                txtMessage.Text += "Valraria.Data.dll: " + strDataVersion + "\r\n";
                txtMessage.Text += "RenvaZa.dll: " + strAdministratorVersion + "\r\n";
                txtMessage.Text += "Valraria.Web.dll: " + strWebVersion + "\r\n";

                // The enabled and total license lines appear only outside trial mode.
                if (!(tfc.IsTrialVersion()))
                {
                    licControl = new LicenseControl();

                    // Enabled named-user count for the session's connection string, with an empty
                    // prefix.
                    txtMessage.Text += "Enabled Web Access User(s): " + licControl.GetEnabledLicenseCount(((string)(Session["loginString"])), LicenseType.NamedUser, "") + "\r\n";

                    licenseList = licControl.GetLicenseList();
                    intNamedUserLicenseCount = 0;
                    bUnlimitedNamedUserLicense = false;
                    // Sums installed named-user counts across all NamedUser license definitions; a
                    // count of 9999 marks the license as unlimited and ends the loop, dropping the
                    // partial sum. Counts of 25 and 50 give 75.
                    foreach (LicenseDef ld in licenseList)
                    {
                        if ((ld.LicenseType == LicenseType.NamedUser))
                        {
                            
                            intCurrentNamedUserCount = licControl.GetInstalledLicenseCount(((string)(Session["loginString"])), ld.LicenseType, ld.Prefix);
                            if ((intCurrentNamedUserCount == 9999))
                            {
                                bUnlimitedNamedUserLicense = true;
                                break;
                            }
                            intNamedUserLicenseCount += intCurrentNamedUserCount;
                        }
                    }
                    // If the license for Web Access Users is NOT unlimited,
                    // the admin should be able to change the license in the
                    // config.aspx page. The only exception is when the license
                    // for Web Access User is 9999.  
                    try
                    {
                        // The MAX_HOSTED_USERS setting caps the total: it replaces the sum when it
                        // is smaller, or replaces an unlimited result when it is below 9999. A sum
                        // of 75 with a setting of 50 shows 50, and unlimited with a setting of 100
                        // shows 100. Any exception here, such as a missing "maxAb" session entry
                        // or a null IntegerValue, is swallowed and leaves the license totals
                        // unchanged.
                        Valraria.Data.AddressBookMaster mab = ((Valraria.Data.AddressBookMaster)(Session["maxAb"]));
                        string sConnectionString = ((string)(Session["loginString"]));
                        if (((object)(sConnectionString) != null))
                        {
                            Valraria.Data.ConfigSettingAccess csa = mab.CreateConfigSettingAccess(sConnectionString);
                            Valraria.Data.ConfigSettingList csl = csa.ReadList(Valraria.Data.MxSearchString.MakeEQ("KeyCode", "MAX_HOSTED_USERS"), 1);
                            if (csl.Count > 0)
                            {
                                if ((csl.Item(0).IntegerValue.Value < intNamedUserLicenseCount)
                                    || ((csl.Item(0).IntegerValue.Value < 9999) && bUnlimitedNamedUserLicense))
                                {
                                    intNamedUserLicenseCount = csl.Item(0).IntegerValue.Value;
                                    bUnlimitedNamedUserLicense = false;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The unlimited flag wins over the numeric total.
                    if (bUnlimitedNamedUserLicense)
                    {
                        txtMessage.Text += "Total Web Access License(s): Unlimited\r\n";
                    }
                    else
                    {
                        txtMessage.Text += "Total Web Access License(s): " + intNamedUserLicenseCount + "\r\n";                          
                    }
                }

                // set address text
                splitAddress = Resources.Internal.GEN_MAX_ADDR.Split(new String[] { @"\r\n" }, 5, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (String strAddress in splitAddress)
                {
                    txtAddress.Text = txtAddress.Text + strAddress + Environment.NewLine;
                }

                Label lblWebSite = new Label();
                lblWebSite.Text = "Web: ";
                lblWebSite.CssClass = "toolbar_text";
                Label lblSupport = new Label();
                lblSupport.Text = "Support: ";
                lblSupport.CssClass = "toolbar_text";
                Label lblEmail = new Label();
                lblEmail.Text = "Email: ";
                lblEmail.CssClass = "toolbar_text";

                HyperLink linkWebSite = new HyperLink();
                linkWebSite.Text = Resources.Internal.GEN_MAX_WEBSITE;
                linkWebSite.NavigateUrl = "http://" + Resources.Internal.GEN_MAX_WEBSITE;
                linkWebSite.CssClass = "toolbar_text";
                linkWebSite.Target = "_blank";

                HyperLink linkSupport = new HyperLink();
                linkSupport.Text = Resources.Internal.GEN_MAX_WEBSITE_SUPPORT;
                linkSupport.NavigateUrl = "http://" + Resources.Internal.GEN_MAX_WEBSITE_SUPPORT;
                linkSupport.CssClass = "toolbar_text";
                linkSupport.Target = "_blank";

                HyperLink linkEmail = new HyperLink();
                linkEmail.Text = Resources.Internal.GEN_MAX_SUPPORT_EMAIL;
                // The email resource becomes a mailto link that opens in a new target.
                linkEmail.NavigateUrl = "mailto:" + Resources.Internal.GEN_MAX_SUPPORT_EMAIL;
                linkEmail.CssClass = "toolbar_text";
                linkEmail.Target = "_blank";

                // Three zero-line-height paragraphs each pair a caption label with its link,
                // followed by one blank spacer paragraph; the order of these Add calls is the
                // order they render.
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">")); // start new line
                phWeb.Controls.Add(lblWebSite);
                phWeb.Controls.Add(linkWebSite);
                phWeb.Controls.Add(new LiteralControl("</p>")); // end line
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">")); // start new line
                phWeb.Controls.Add(lblSupport);
                phWeb.Controls.Add(linkSupport);
                phWeb.Controls.Add(new LiteralControl("</p>")); // end line
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">")); // start new line
                phWeb.Controls.Add(lblEmail);
                phWeb.Controls.Add(linkEmail);
                phWeb.Controls.Add(new LiteralControl("</p>")); // end line
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">&nbsp</p>")); // blank line
            }
        }

        /// <summary>
        /// Runs on every request, including postbacks, so the Click handler is attached before the
        /// button's postback event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            CloseButton.Click += new System.EventHandler(this.CloseButton_Click);

            // Attach OnDblClick event to register the disable customization.
            lblAddress.Attributes.Add("onDblclick", "DisableCustomization();");

            InitializeComponent();
            base.OnInit(e);
        }

        #endregion Event Handling

        #region Web Form Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion Web Form Designer generated code

        #region Member Controls Event Handler

        /// <summary>
        /// To close the dialog box and refresh the parent window. 
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // A non-empty hidden value is stored in the session; the script then sends the opener,
            // reached through dialogArguments, to the navigation page, sets returnValue to "close"
            // and closes the dialog.
            if ((bCustomizationOn.Value != "") && ((object)bCustomizationOn.Value != null))
            {
                Session["_CUSTOMIZATION_ON"] = bCustomizationOn.Value;
                ClientScript.RegisterStartupScript(GetType(), "closeDialogRefreshParent", SessionVars.ScriptEnclose(@"var callee = window.dialogArguments; callee.window.location='../Content/Navigation.aspx';window.returnValue='close'; window.close();") );
            }
            else
            {
                // With no value, the session key is cleared and the dialog only closes, under a
                // separate script key.
                Session["_CUSTOMIZATION_ON"] = null;
                ClientScript.RegisterStartupScript(GetType(), "closeDialog", SessionVars.ScriptEnclose(@"window.returnValue='close'; window.close();"));
            }
        }
        #endregion Event Handler of Controls

    }
}
