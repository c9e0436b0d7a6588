/*
 * Lets the signed-in visitor view and edit their own address-book entry in a popup dialog. Every
 * request sets captions from the string resource manager, runs the login check, and reads the
 * entry and its user-defined field list through the AddressBookMaster and login string held in
 * session; if either cannot be read, the request is redirected to the error page. On the first
 * request SetFieldProperties fills the one panel that matches the entry's exact type. On postback
 * the matching SaveValues overload copies the boxes back, then the entry and its e-mail fields are
 * updated, and a startup script closes the window. m_StrMgr must be set in OnInit before Page_Load
 * runs.
 */
#region System

using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.Profile;

#endregion System

#region Valraria

using Valraria.Data;
using RenvaZa;

#endregion Valraria

namespace Valraria.External.Dialogs.Preferences
{
    /// <summary>
    /// Dialog page where the signed-in visitor edits their own address-book entry. One of three
    /// panels (contact, individual, company) is shown, chosen by the exact runtime type of the
    /// entry.
    /// </summary>
    public class AddressInfo : Page
    {
        #region ASP_FORM_VARIABLES

        /// <summary>
        /// The page heading element; Page_Load sets its inner text from the string resources on
        /// every request.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        /// <summary>
        /// Label cells and boxes come in pairs, one pair per entry member. SetupTextField writes
        /// the label, length limit and value into each pair, and SaveTextField reads the box back.
        /// The CompCont, Indiv and Comp prefixes tie each pair to the contact, individual or
        /// company panel.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbCompContMrMs;
        protected System.Web.UI.WebControls.TextBox txtCompContMrMs;
        protected System.Web.UI.WebControls.TableCell lbCompContFirstName;
        protected System.Web.UI.WebControls.TextBox txtCompContFirstName;
        protected System.Web.UI.WebControls.TableCell lbCompContMiddleName;
        protected System.Web.UI.WebControls.TextBox txtCompContMiddleName;
        protected System.Web.UI.WebControls.TableCell lbCompContLastName;
        protected System.Web.UI.WebControls.TextBox txtCompContLastName;
        protected System.Web.UI.WebControls.TableCell lbCompContPosition;
        protected System.Web.UI.WebControls.TextBox txtCompContPosition;
        protected System.Web.UI.WebControls.TableCell lbCompContDepartment;
        protected System.Web.UI.WebControls.TextBox txtCompContDepartment;
        protected System.Web.UI.WebControls.TableCell lbCompContDivision;
        protected System.Web.UI.WebControls.TextBox txtCompContDivision;
        /// <summary>
        /// On the contact panel this box shows and edits the parent entry's company name, not a
        /// member of the contact. Page_Load writes it to the parent on postback.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbCompContCompanyName;
        protected System.Web.UI.WebControls.TextBox txtCompContCompanyName;
        protected System.Web.UI.WebControls.TableCell lbCompContAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtCompContAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbCompContAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtCompContAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbCompContCity;
        protected System.Web.UI.WebControls.TextBox txtCompContCity;
        protected System.Web.UI.WebControls.TableCell lbCompContStateProvince;
        protected System.Web.UI.WebControls.TextBox txtCompContStateProvince;
        protected System.Web.UI.WebControls.TableCell lbCompContZipCode;
        protected System.Web.UI.WebControls.TextBox txtCompContZipCode;
        protected System.Web.UI.WebControls.TableCell lbCompContCountry;
        protected System.Web.UI.WebControls.TextBox txtCompContCountry;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4;
        protected System.Web.UI.WebControls.TableCell lbCompContPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtCompContPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress1Description;
        /// <summary>
        /// The e-mail address boxes are filled and saved through the user-defined field list by
        /// type id. Their description boxes map to plain members of the entry.
        /// </summary>
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbCompContEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtCompContEmailAddress3;
        protected System.Web.UI.WebControls.Table Table323;
        protected System.Web.UI.WebControls.Table Table4;
        /// <summary>
        /// InitializeComponent wires no click handler for the OK buttons, so the save happens in
        /// Page_Load on any postback.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnCompContOK;
        protected System.Web.UI.WebControls.Button btnCompContCancel;
        protected System.Web.UI.WebControls.Table Table1234;
        /// <summary>
        /// SetFieldProperties makes at most one of the three panels visible, on the first request
        /// only.
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelContact;
        protected System.Web.UI.WebControls.Table Table116;
        protected System.Web.UI.WebControls.TableCell lbIndivMrMs;
        protected System.Web.UI.WebControls.TextBox txtIndivMrMs;
        protected System.Web.UI.WebControls.TableCell lbIndivFirstName;
        protected System.Web.UI.WebControls.TextBox txtIndivFirstName;
        protected System.Web.UI.WebControls.TableCell lbIndivMiddleName;
        protected System.Web.UI.WebControls.TextBox txtIndivMiddleName;
        protected System.Web.UI.WebControls.TableCell lbIndivLastName;
        protected System.Web.UI.WebControls.TextBox txtIndivLastName;
        protected System.Web.UI.WebControls.TableCell lbIndivPosition;
        protected System.Web.UI.WebControls.TextBox txtIndivPosition;
        protected System.Web.UI.WebControls.TableCell lbIndivDepartment;
        protected System.Web.UI.WebControls.TextBox txtIndivDepartment;
        protected System.Web.UI.WebControls.TableCell lbIndivDivision;
        protected System.Web.UI.WebControls.TextBox txtIndivDivision;
        protected System.Web.UI.WebControls.TableCell lbIndivCompanyName;
        protected System.Web.UI.WebControls.TextBox txtIndivCompanyName;
        protected System.Web.UI.WebControls.TableCell lbIndivAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtIndivAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbIndivAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtIndivAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbIndivCity;
        protected System.Web.UI.WebControls.TextBox txtIndivCity;
        protected System.Web.UI.WebControls.TableCell lbIndivStateProvince;
        protected System.Web.UI.WebControls.TextBox txtIndivStateProvince;
        protected System.Web.UI.WebControls.TableCell lbIndivZipCode;
        protected System.Web.UI.WebControls.TextBox txtIndivZipCode;
        protected System.Web.UI.WebControls.TableCell lbIndivCountry;
        protected System.Web.UI.WebControls.TextBox txtIndivCountry;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4;
        protected System.Web.UI.WebControls.TableCell lbIndivPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtIndivPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress1Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbIndivEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtIndivEmailAddress3;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table2324;
        protected System.Web.UI.WebControls.Button btnIndivOK;
        protected System.Web.UI.WebControls.Button btnIndivCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel panelIndividual;
        protected System.Web.UI.WebControls.Table Table117;
        protected System.Web.UI.WebControls.TableCell lbCompCompanyName;
        protected System.Web.UI.WebControls.TextBox txtCompCompanyName;
        protected System.Web.UI.WebControls.TableCell lbCompAddressLine1;
        protected System.Web.UI.WebControls.TextBox txtCompAddressLine1;
        protected System.Web.UI.WebControls.TableCell lbCompAddressLine2;
        protected System.Web.UI.WebControls.TextBox txtCompAddressLine2;
        protected System.Web.UI.WebControls.TableCell lbCompCity;
        protected System.Web.UI.WebControls.TextBox txtCompCity;
        protected System.Web.UI.WebControls.TableCell lbCompStateProvince;
        protected System.Web.UI.WebControls.TextBox txtCompStateProvince;
        protected System.Web.UI.WebControls.TableCell lbCompZipCode;
        protected System.Web.UI.WebControls.TextBox txtCompZipCode;
        protected System.Web.UI.WebControls.TableCell lbCompCountry;
        protected System.Web.UI.WebControls.TextBox txtCompCountry;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1;
        protected System.Web.UI.WebControls.TableCell lbCompPhone1Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone1Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2;
        protected System.Web.UI.WebControls.TableCell lbCompPhone2Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone2Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3;
        protected System.Web.UI.WebControls.TableCell lbCompPhone3Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone3Extension;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4Description;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4Description;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4;
        protected System.Web.UI.WebControls.TableCell lbCompPhone4Extension;
        protected System.Web.UI.WebControls.TextBox txtCompPhone4Extension;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress1Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress1Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress1;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress1;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress2Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress2Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress2;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress2;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress3Description;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress3Description;
        protected System.Web.UI.WebControls.TableCell lbCompEmailAddress3;
        protected System.Web.UI.WebControls.TextBox txtCompEmailAddress3;
        protected System.Web.UI.WebControls.Table Table33;
        protected System.Web.UI.WebControls.Table Table234;
        protected System.Web.UI.WebControls.Button btnCompOK;
        protected System.Web.UI.WebControls.Button btnCompCancel;
        protected System.Web.UI.WebControls.Table Table321;
        protected System.Web.UI.WebControls.Panel panelCompany;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        #endregion

        /// <summary>
        /// Public so the .aspx markup can read it for the window title. Page_Load sets it from the
        /// portal name on every request.
        /// </summary>
        public string PageCaption = null;		// Text in the Title bar
        public string ErrorLine;

        #region "Page Load
        /// <summary>
        /// The first request fills the visible panel from the stored entry. A postback copies the
        /// panel back into the entry, saves it and closes the window.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Each caption is read from the string resource manager on every request, before the
            // login check. If OnInit found no manager in session, m_StrMgr is null and the first
            // of these calls throws.
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_UPDATE_PERSONAL_INFO_HEADER");
            btnCompContOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCompOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            btnIndivOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCompCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            btnCompContCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            btnIndivCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Both strings go into protected fields for the markup. The header uses the same
            // resource key as the page title.
            interfaceStringIntruction = m_StrMgr.GetString(-1, "MSG_PERSONAL_INFO_CHANGE_INSTRUCTION");
            interfaceStringHeader = m_StrMgr.GetString(-1, "GEN_UPDATE_PERSONAL_INFO_HEADER");

            // The login check and keypress setup run on every request, before any session data is
            // read.
            string sPageRedirect = ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
            // Like the login check, this runs on first requests and postbacks alike, before the
            // entry is read.
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            PageCaption = ExternalSessionManagement.GetPortalName(this);		// Get the window caption


            // Initialize variables
            AbEntryAccess oAbEntryAccess = null;
            AbEntry oCurrentEntry = null;
            UdfAccess oDetailFieldAccess = null;
            UdfDefinitionList pDetailFieldList = null;

            // Cancel closes the window on the client. The entry is not reloaded or changed by that
            // click.
            btnCompContCancel.Attributes["onclick"] = "window.close();";
            btnIndivCancel.Attributes["onclick"] = "window.close();";
            btnCompCancel.Attributes["onclick"] = "window.close();";

            // Any exception while reading is swallowed by the empty catch, for example a missing
            // session value or a failed access call. The entry or field list then stays null, and
            // the request takes the same error redirect as a missing entry.
            try
            {
                // Get the access and data
                oAbEntryAccess = (Session["maxAb"] as AddressBookMaster).CreateAbEntryAccess(Session["loginString"].ToString());

                // Both access objects come from the same session object and login string.
                // UpdateUdfs uses this one again on postback.
                oDetailFieldAccess = (Session["maxAb"] as AddressBookMaster).CreateUdfAccess(Session["loginString"].ToString());

                AbEntryList pList;
                // The key filter selects the visitor's own entry, so only the first row is used.
                pList = oAbEntryAccess.ReadList("KEY(\"" + Session["visitorKey"].ToString() + "\")", 0);		// zero is no limit and returns all possible rows

                // An empty result leaves both the entry and the field list null, which leads to
                // the redirect.
                if (pList.Count > 0)
                {
                    // Only the first row is taken and no other row is looked at.
                    oCurrentEntry = pList.Item(0);
                    // The user-defined field list belongs to this entry. It holds the e-mail
                    // address values, which are not plain members of the entry.
                    pDetailFieldList = oDetailFieldAccess.ReadUdfDefinitionAndUdfList(oCurrentEntry.Key, true);
                }
            }
            catch (Exception)
            { }

            // Example: if the entry was found but reading its field list threw, bEntryExist is
            // true and bDetailFieldListExist is false, and the redirect is still taken.
            bool bEntryExist = null != oCurrentEntry;
            bool bDetailFieldListExist = null != pDetailFieldList;
            // Both the entry and its field list are required. Response.Redirect ends the response
            // by default, so the code below never runs with a null entry.
            if (!bEntryExist || !bDetailFieldListExist)
            {
                // Session.Add overwrites any earlier value stored under this key, so the error
                // page sees only this message.
                Session.Add("lastErrorException", "Cannot find current entry");
                Session["errorLoginPage"] = "";
                // A relative path two folders up from this dialog's folder, the same base as the
                // timeout page given to the login check.
                Response.Redirect("../../Admin/Error.aspx");
            }


            // Populate the new list
            if (!IsPostBack)
            {
                // This must run before the parent lookup below. It first sets the contact's
                // company box from Parent, and the lookup then overwrites it with the parent
                // entry's CompanyName.
                this.SetFieldProperties(oCurrentEntry, pDetailFieldList);

                // Types are matched by full type-name string, so only these exact classes match. A
                // subclass would fall through to no branch.
                if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact"))
                {		// Contact
                    // A new local, separate from the list read inside the try block above.
                    AbEntryList pList;
                    // A contact's company name is stored on its parent entry, which may be a
                    // Company or an Individual.
                    pList = oAbEntryAccess.ReadList("KEY(\"" + ((Contact)oCurrentEntry).ParentKey.ToString() + "\")");

                    // If the parent is not found, the company box keeps the value
                    // SetFieldProperties took from Parent.
                    if (pList.Count > 0)
                    {
                        AbEntry oEntry = pList.Item(0);
                        // A parent of any other type also leaves the box as it was set from
                        // Parent.
                        if (0 == oEntry.GetType().ToString().CompareTo("Valraria.Data.Company"))
                        {
                            // SetupTextField also rewrites the label and length limit from the
                            // parent's CompanyName field, so the mandatory marker shown belongs to
                            // the parent's field.
                            SetupTextField(((Company)oEntry).CompanyName, ref lbCompContCompanyName, ref txtCompContCompanyName);
                        }
                        else if (0 == oEntry.GetType().ToString().CompareTo("Valraria.Data.Individual"))
                        {
                            SetupTextField(((Individual)oEntry).CompanyName, ref lbCompContCompanyName, ref txtCompContCompanyName);
                        }
                    }
                }
            }
            else
            {		// if post back then save values
                // Each branch validates every field before any Update. A mandatory-field failure
                // shows an alert and returns, so nothing is saved and the window stays open.
                if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact"))
                { // Contact
                    // Copied into a local because a ref argument must be a variable, not a cast
                    // expression. The type-name test above matches only Contact, so the cast does
                    // not throw.
                    Contact contact = (Contact)oCurrentEntry;
                    try
                    {	// Save the values
                        // The contact panel's boxes hold the posted values here, because ASP.NET
                        // loads form data into the controls before Page_Load.
                        SaveValues(ref contact, ref pDetailFieldList);
                    }
                    catch (Exception oSaveValueErr)
                    {
                        // The alert is queued as a startup script. Returning skips both updates
                        // and the closing script, so the dialog stays open showing what the user
                        // typed.
                        SetErrorMessage(oSaveValueErr.Message.ToString());
                        return;
                    }

                    // Only MxException is caught here. Any other exception type from Update or
                    // UpdateUdfs leaves Page_Load unhandled.
                    try
                    {
                        // The entry and its user-defined fields are saved in that order, both
                        // inside one try.
                        oAbEntryAccess.Update(contact);
                        // If Update throws, this call is skipped. If this call throws, the entry
                        // update has already been applied.
                        UpdateUdfs(oDetailFieldAccess, pDetailFieldList);
                    }
                    catch (MxException oUpdateErr)
                    {
                        SetErrorMessage(oUpdateErr.Message.ToString());
                        return;
                    }

                    try
                    {
                        // The parent is read again on postback because the company name typed on
                        // the contact panel is written to the parent, not the contact. The contact
                        // is already saved at this point. A mandatory failure on the parent name
                        // returns before the window closes, and the contact changes stay saved.
                        AbEntryList pList = oAbEntryAccess.ReadList("KEY(\"" + ((Contact)oCurrentEntry).ParentKey.ToString() + "\")");
                        // If no parent is found, nothing more is written and the window still
                        // closes.
                        if (pList.Count > 0)
                        {
                            AbEntry oEntry = pList.Item(0);
                            try
                            {
                                // Uses the same exact type-name match as the first request, so the
                                // box goes back to the same member it was filled from.
                                if (0 == oEntry.GetType().ToString().CompareTo("Valraria.Data.Company"))
                                {
                                    // The parent's own field decides the mandatory check, so an
                                    // empty company box fails when the parent's CompanyName is
                                    // mandatory.
                                    SaveTextField(ref ((Company)oEntry).CompanyName, txtCompContCompanyName);
                                }
                                else if (0 == oEntry.GetType().ToString().CompareTo("Valraria.Data.Individual"))
                                {
                                    SaveTextField(ref ((Individual)oEntry).CompanyName, txtCompContCompanyName);
                                }
                            }
                            catch (Exception oSaveValueErr)
                            {
                                SetErrorMessage(oSaveValueErr.Message.ToString());
                                return;
                            }
                            // Update runs for a parent of any type found, including one whose
                            // company name was not set above. Such a parent is written back
                            // unchanged.
                            oAbEntryAccess.Update(oEntry);
                        }
                    }
                    catch (MxException oParentErr)
                    {
                        SetErrorMessage(oParentErr.Message.ToString());
                        return;
                    }
                }
                else if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual"))
                { // Individual
                    // Copied into a local for the ref argument, as in the contact branch.
                    Individual individual = (Individual)oCurrentEntry;
                    try
                    {	// Save the values
                        // The static type of the local selects the Individual overload, so only
                        // the individual panel's boxes are read.
                        SaveValues(ref individual, ref pDetailFieldList);
                    }
                    catch (Exception oSaveValueErr)
                    {
                        SetErrorMessage(oSaveValueErr.Message.ToString());
                        return;
                    }

                    try
                    {
                        // Same order as the contact branch: the entry first, then the e-mail
                        // fields. An individual has no parent step.
                        oAbEntryAccess.Update(individual);
                        UpdateUdfs(oDetailFieldAccess, pDetailFieldList);
                    }
                    catch (MxException oUpdateErr)
                    {
                        SetErrorMessage(oUpdateErr.Message.ToString());
                        return;
                    }
                }
                else if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Company"))
                { // Company
                    // Copied into a local for the ref argument. The type-name test guarantees the
                    // cast.
                    Company company = (Company)oCurrentEntry;

                    try
                    {	// Save the values
                        // The Company overload reads only the company panel's boxes.
                        SaveValues(ref company, ref pDetailFieldList);
                    }
                    catch (Exception oSaveValueErr)
                    {
                        SetErrorMessage(oSaveValueErr.Message.ToString());
                        return;
                    }

                    try
                    {
                        // No parent step follows for a company. The window closes once this update
                        // and the field update have both run without an MxException.
                        oAbEntryAccess.Update(company);
                        UpdateUdfs(oDetailFieldAccess, pDetailFieldList);
                    }
                    catch (MxException oUpdateErr)
                    {
                        SetErrorMessage(oUpdateErr.Message.ToString());
                        return;
                    }
                }
                else
                {
                    // An entry of any other type is neither saved nor closed.
                    return;
                }

                // This is reached only after a branch has finished, so the window closes only
                // after the save calls have run.
                RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
            }
        }
        #endregion

        /// <summary>
        /// Writes back only the user-defined fields that this dialog edits: the three e-mail type
        /// ids. Fields with no value object are skipped. Each is updated on the visitor's key.
        /// </summary>
        private void UpdateUdfs(UdfAccess pDetFieldAccess, UdfDefinitionList oCurrentEntryDetailFields)
        {
            // The loop visits every definition in the list, including ones this dialog never
            // shows. The id filter limits the writes to the e-mail fields.
            foreach (UdfDefinition oDetailField in oCurrentEntryDetailFields)
            {
                // Example: a definition with TypeId 58852 is written, while one with 58851 is
                // skipped even if its value changed in memory.
                if (IsTypeIdForModification(oDetailField.TypeId))
                {
                    // A definition whose value object is null has nothing to write and is skipped.
                    if (null != oDetailField.Field)
                    {
                        // Keyed by the visitor key from session, the key Page_Load used to read
                        // the entry. The list itself was read with oCurrentEntry.Key.
                        pDetFieldAccess.Update(oDetailField.Field, Session["visitorKey"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// These three ids are the same ones passed for the first, second and third e-mail address
        /// boxes. They must stay in step with SaveValues and SetFieldProperties.
        /// </summary>
        private bool IsTypeIdForModification(int iTypeId)
        {
            bool bRet = false;
            // An exact integer match. Adding another e-mail box means adding its id here as well
            // as in the SetupUdfTextField and SaveUdfTextField calls.
            if (58850 == iTypeId || 58852 == iTypeId || 58853 == iTypeId)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// The message is JavaScript-string-encoded, so quotes or line breaks in an exception
        /// message do not break the alert call.
        /// </summary>
        private void SetErrorMessage(string sMsg)
        {
            // Startup scripts registered under the same key are emitted once per page, so only the
            // first message registered in a request would appear. Every caller returns right after
            // calling this.
            RegisterStartupScript("errormsg", "<script language=javascript>alert('" + HttpUtility.JavaScriptStringEncode(sMsg) + "');</script>");            
        }

        /// <summary>
        /// Rejects an empty box for a mandatory field by throwing. The message uses the field's
        /// label, so the caller can show it directly. Whitespace counts as a value because only the
        /// length is checked.
        /// </summary>
        private void SaveTextField(ref MxString field, TextBox text)
        {
            // Example: a mandatory field labelled "City" with an empty box throws "City is a
            // mandatory field and must be given a value before saving.", while a box holding one
            // space has length 1 and is accepted.
            if (field.Mandatory && 0 == text.Text.Length)
                throw new Exception(field.FieldLabel + " is a mandatory field and must be given a value before saving.");

            // The text is stored as typed, with no trimming, so leading and trailing spaces are
            // kept.
            field.Value = text.Text;
        }

        /// <summary>
        /// Finds the user-defined field with the given type id and sets its value from the box.
        /// Only the first match is used. When the entry has no value yet, an empty field is
        /// created.
        /// </summary>
        private void SaveUdfTextField(ref UdfDefinitionList listUdf, int iTypeId, TextBox text)
        {
            // The try covers the whole search, so any exception inside it ends in the catch below,
            // including this method's own mandatory throw.
            try
            {
                // The list is searched in order and the first definition with the id wins.
                foreach (UdfDefinition oDetailField in listUdf)
                {
                    if (oDetailField.TypeId == iTypeId)
                    {
                        // The cast expects the value to be an MxString. Any other type throws an
                        // InvalidCastException, which the catch below absorbs.
                        MxString field = (MxString)oDetailField.Field;
                        if (null == field)
                        {
                            // The new field is held only in this local variable here. UpdateUdfs
                            // writes only definitions whose Field is not null.
                            field = (MxString)oDetailField.NewEmptyField(true);
                        }
                        // The mandatory flag and the name come from the definition, not from the
                        // value. Example: a mandatory definition named "E-mail 1" with an empty
                        // box builds "Email 1 is a mandatory field...". The catch below takes that
                        // exception, so SaveValues goes on to the next field and this value is
                        // left unchanged.
                        if (oDetailField.Mandatory && 0 == text.Text.Length)
                            throw new Exception(oDetailField.FieldName.Replace("E-mail", "Email") + " is a mandatory field and must be given a value before saving.");

                        // Assigned as typed, without trimming, the same as SaveTextField.
                        field.Value = text.Text;

                        // Stops at the first match, so a later definition with the same id is
                        // never set.
                        break;
                    }
                }

            }
            catch (Exception)
            {
                // Returning from the catch gives the caller no sign of the error, so the save goes
                // on.
                return;
            }
            return;
        }

        /// <summary>
        /// Fields are checked and assigned one at a time in this order. The first mandatory failure
        /// stops the method, and fields already assigned are changed only in memory, because the
        /// caller returns before any Update.
        /// </summary>
        private void SaveValues(ref Contact contact, ref UdfDefinitionList oDetailFieldList)
        {
            // The order matters: the first empty mandatory box throws and stops the method, and
            // members before it have already been assigned in memory. The company name is not in
            // this list because, for a contact, Page_Load writes it to the parent entry after this
            // entry is saved.
            SaveTextField(ref contact.MrMs, txtCompContMrMs);
            SaveTextField(ref contact.FirstName, txtCompContFirstName);
            SaveTextField(ref contact.MiddleName, txtCompContMiddleName);
            SaveTextField(ref contact.LastName, txtCompContLastName);
            SaveTextField(ref contact.Position, txtCompContPosition);
            SaveTextField(ref contact.Department, txtCompContDepartment);
            SaveTextField(ref contact.Division, txtCompContDivision);
            SaveTextField(ref contact.CurrentAddress.AddressLine1, txtCompContAddressLine1);
            SaveTextField(ref contact.CurrentAddress.AddressLine2, txtCompContAddressLine2);
            SaveTextField(ref contact.CurrentAddress.City, txtCompContCity);
            SaveTextField(ref contact.CurrentAddress.StateProvince, txtCompContStateProvince);
            SaveTextField(ref contact.CurrentAddress.ZipCode, txtCompContZipCode);
            SaveTextField(ref contact.CurrentAddress.Country, txtCompContCountry);
            SaveTextField(ref contact.Phone1Description, txtCompContPhone1Description);
            SaveTextField(ref contact.Phone2Description, txtCompContPhone2Description);
            SaveTextField(ref contact.Phone3Description, txtCompContPhone3Description);
            SaveTextField(ref contact.Phone4Description, txtCompContPhone4Description);
            SaveTextField(ref contact.Phone1, txtCompContPhone1);
            SaveTextField(ref contact.Phone2, txtCompContPhone2);
            SaveTextField(ref contact.Phone3, txtCompContPhone3);
            SaveTextField(ref contact.Phone4, txtCompContPhone4);
            SaveTextField(ref contact.Phone1Extension, txtCompContPhone1Extension);
            SaveTextField(ref contact.Phone2Extension, txtCompContPhone2Extension);
            SaveTextField(ref contact.Phone3Extension, txtCompContPhone3Extension);
            SaveTextField(ref contact.Phone4Extension, txtCompContPhone4Extension);
            // The address goes into the user-defined field list, while its description goes onto
            // the contact. The ids match the ones SetFieldProperties uses for the same boxes.
            SaveUdfTextField(ref oDetailFieldList, 58850, txtCompContEmailAddress1);
            SaveTextField(ref contact.EmailAddress1Description, txtCompContEmailAddress1Description);
            SaveUdfTextField(ref oDetailFieldList, 58852, txtCompContEmailAddress2);
            SaveTextField(ref contact.EmailAddress2Description, txtCompContEmailAddress2Description);
            SaveUdfTextField(ref oDetailFieldList, 58853, txtCompContEmailAddress3);
            SaveTextField(ref contact.EmailAddress3Description, txtCompContEmailAddress3Description);
        }

        /// <summary>
        /// Follows the contact overload's field order and stops at the first empty mandatory box.
        /// It also saves the individual's own company name, which the contact overload leaves out.
        /// </summary>
        private void SaveValues(ref Individual individual, ref UdfDefinitionList oDetailFieldList)
        {
            // The individual panel has its own company name box, stored on the entry itself,
            // unlike the contact panel.
            SaveTextField(ref individual.MrMs, txtIndivMrMs);
            SaveTextField(ref individual.FirstName, txtIndivFirstName);
            SaveTextField(ref individual.MiddleName, txtIndivMiddleName);
            SaveTextField(ref individual.LastName, txtIndivLastName);
            SaveTextField(ref individual.Position, txtIndivPosition);
            SaveTextField(ref individual.Department, txtIndivDepartment);
            SaveTextField(ref individual.Division, txtIndivDivision);
            SaveTextField(ref individual.CompanyName, txtIndivCompanyName);
            SaveTextField(ref individual.CurrentAddress.AddressLine1, txtIndivAddressLine1);
            SaveTextField(ref individual.CurrentAddress.AddressLine2, txtIndivAddressLine2);
            SaveTextField(ref individual.CurrentAddress.City, txtIndivCity);
            SaveTextField(ref individual.CurrentAddress.StateProvince, txtIndivStateProvince);
            SaveTextField(ref individual.CurrentAddress.ZipCode, txtIndivZipCode);
            SaveTextField(ref individual.CurrentAddress.Country, txtIndivCountry);
            SaveTextField(ref individual.Phone1Description, txtIndivPhone1Description);
            SaveTextField(ref individual.Phone2Description, txtIndivPhone2Description);
            SaveTextField(ref individual.Phone3Description, txtIndivPhone3Description);
            SaveTextField(ref individual.Phone4Description, txtIndivPhone4Description);
            SaveTextField(ref individual.Phone1, txtIndivPhone1);
            SaveTextField(ref individual.Phone2, txtIndivPhone2);
            SaveTextField(ref individual.Phone3, txtIndivPhone3);
            SaveTextField(ref individual.Phone4, txtIndivPhone4);
            SaveTextField(ref individual.Phone1Extension, txtIndivPhone1Extension);
            SaveTextField(ref individual.Phone2Extension, txtIndivPhone2Extension);
            SaveTextField(ref individual.Phone3Extension, txtIndivPhone3Extension);
            SaveTextField(ref individual.Phone4Extension, txtIndivPhone4Extension);
            // Same ids as the other overloads, so UpdateUdfs writes these values no matter which
            // panel supplied them.
            SaveUdfTextField(ref oDetailFieldList, 58850, txtIndivEmailAddress1);
            SaveTextField(ref individual.EmailAddress1Description, txtIndivEmailAddress1Description);
            SaveUdfTextField(ref oDetailFieldList, 58852, txtIndivEmailAddress2);
            SaveTextField(ref individual.EmailAddress2Description, txtIndivEmailAddress2Description);
            SaveUdfTextField(ref oDetailFieldList, 58853, txtIndivEmailAddress3);
            SaveTextField(ref individual.EmailAddress3Description, txtIndivEmailAddress3Description);
        }

        /// <summary>
        /// A company has no personal name, position, department or division fields, only the
        /// company name.
        /// </summary>
        private void SaveValues(ref Company company, ref UdfDefinitionList oDetailFieldList)
        {
            // The company name is checked first, so an empty mandatory company name stops the
            // method before any address member changes.
            SaveTextField(ref company.CompanyName, txtCompCompanyName);
            SaveTextField(ref company.CurrentAddress.AddressLine1, txtCompAddressLine1);
            SaveTextField(ref company.CurrentAddress.AddressLine2, txtCompAddressLine2);
            SaveTextField(ref company.CurrentAddress.City, txtCompCity);
            SaveTextField(ref company.CurrentAddress.StateProvince, txtCompStateProvince);
            SaveTextField(ref company.CurrentAddress.ZipCode, txtCompZipCode);
            SaveTextField(ref company.CurrentAddress.Country, txtCompCountry);
            SaveTextField(ref company.Phone1Description, txtCompPhone1Description);
            SaveTextField(ref company.Phone2Description, txtCompPhone2Description);
            SaveTextField(ref company.Phone3Description, txtCompPhone3Description);
            SaveTextField(ref company.Phone4Description, txtCompPhone4Description);
            SaveTextField(ref company.Phone1, txtCompPhone1);
            SaveTextField(ref company.Phone2, txtCompPhone2);
            SaveTextField(ref company.Phone3, txtCompPhone3);
            SaveTextField(ref company.Phone4, txtCompPhone4);
            SaveTextField(ref company.Phone1Extension, txtCompPhone1Extension);
            SaveTextField(ref company.Phone2Extension, txtCompPhone2Extension);
            SaveTextField(ref company.Phone3Extension, txtCompPhone3Extension);
            SaveTextField(ref company.Phone4Extension, txtCompPhone4Extension);
            // Same e-mail ids and order as the other two overloads.
            SaveUdfTextField(ref oDetailFieldList, 58850, txtCompEmailAddress1);
            SaveTextField(ref company.EmailAddress1Description, txtCompEmailAddress1Description);
            SaveUdfTextField(ref oDetailFieldList, 58852, txtCompEmailAddress2);
            SaveTextField(ref company.EmailAddress2Description, txtCompEmailAddress2Description);
            SaveUdfTextField(ref oDetailFieldList, 58853, txtCompEmailAddress3);
            SaveTextField(ref company.EmailAddress3Description, txtCompEmailAddress3Description);
        }

        /// <summary>
        /// Hides all three panels, then shows the one for the entry's exact type. An entry of
        /// another type leaves every panel hidden and no fields filled.
        /// </summary>
        private void SetFieldProperties(AbEntry oCurrentEntry, UdfDefinitionList oDetailFieldList)
        {
            // The flags only choose the fill block below. The Visible settings carry the choice to
            // the rendered page.
            bool bContact = false;
            bool bIndividual = false;
            bool bCompany = false;
            // Hiding all three panels first means no panel stays visible from its markup default
            // when the type matches none.
            this.panelContact.Visible = false;
            this.panelIndividual.Visible = false;
            this.panelCompany.Visible = false;

            // This must stay the same string test as in Page_Load, or the panel shown and the save
            // branch taken would differ.
            if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Contact"))
            {		// Contact
                bContact = true;
                this.panelContact.Visible = true;
            }
            else if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Individual"))
            {		// Individual
                bIndividual = true;
                this.panelIndividual.Visible = true;
            }
            else if (0 == oCurrentEntry.GetType().ToString().CompareTo("Valraria.Data.Company"))
            {		// Company
                bCompany = true;
                this.panelCompany.Visible = true;
            }
            else
                return;

            // Exactly one flag is true at this point, because the unmatched case returned above.
            if (bContact)
            {
                // The flag was set from the exact type-name match, so this cast does not throw.
                Contact oContact = (Contact)oCurrentEntry;
                SetupTextField(oContact.MrMs, ref lbCompContMrMs, ref txtCompContMrMs);
                SetupTextField(oContact.FirstName, ref lbCompContFirstName, ref txtCompContFirstName);
                SetupTextField(oContact.MiddleName, ref lbCompContMiddleName, ref txtCompContMiddleName);
                SetupTextField(oContact.LastName, ref lbCompContLastName, ref txtCompContLastName);
                SetupTextField(oContact.Position, ref lbCompContPosition, ref txtCompContPosition);
                SetupTextField(oContact.Department, ref lbCompContDepartment, ref txtCompContDepartment);
                SetupTextField(oContact.Division, ref lbCompContDivision, ref txtCompContDivision);
                // This value is replaced in Page_Load by the parent entry's CompanyName when the
                // parent is a Company or Individual.
                SetupTextField(oContact.Parent, ref lbCompContCompanyName, ref txtCompContCompanyName);
                // Address members come from CurrentAddress, the same object SaveValues writes back
                // into.
                SetupTextField(oContact.CurrentAddress.AddressLine1, ref lbCompContAddressLine1, ref txtCompContAddressLine1);
                SetupTextField(oContact.CurrentAddress.AddressLine2, ref lbCompContAddressLine2, ref txtCompContAddressLine2);
                SetupTextField(oContact.CurrentAddress.City, ref lbCompContCity, ref txtCompContCity);
                SetupTextField(oContact.CurrentAddress.StateProvince, ref lbCompContStateProvince, ref txtCompContStateProvince);
                SetupTextField(oContact.CurrentAddress.ZipCode, ref lbCompContZipCode, ref txtCompContZipCode);
                SetupTextField(oContact.CurrentAddress.Country, ref lbCompContCountry, ref txtCompContCountry);
                SetupTextField(oContact.Phone1Description, ref lbCompContPhone1Description, ref txtCompContPhone1Description);
                SetupTextField(oContact.Phone2Description, ref lbCompContPhone2Description, ref txtCompContPhone2Description);
                SetupTextField(oContact.Phone3Description, ref lbCompContPhone3Description, ref txtCompContPhone3Description);
                SetupTextField(oContact.Phone4Description, ref lbCompContPhone4Description, ref txtCompContPhone4Description);
                SetupTextField(oContact.Phone1, ref lbCompContPhone1, ref txtCompContPhone1);
                SetupTextField(oContact.Phone2, ref lbCompContPhone2, ref txtCompContPhone2);
                SetupTextField(oContact.Phone3, ref lbCompContPhone3, ref txtCompContPhone3);
                SetupTextField(oContact.Phone4, ref lbCompContPhone4, ref txtCompContPhone4);
                SetupTextField(oContact.Phone1Extension, ref lbCompContPhone1Extension, ref txtCompContPhone1Extension);
                SetupTextField(oContact.Phone2Extension, ref lbCompContPhone2Extension, ref txtCompContPhone2Extension);
                SetupTextField(oContact.Phone3Extension, ref lbCompContPhone3Extension, ref txtCompContPhone3Extension);
                SetupTextField(oContact.Phone4Extension, ref lbCompContPhone4Extension, ref txtCompContPhone4Extension);
                // E-mail boxes are filled by type id from the field list. If no definition has
                // that id, the box and its label keep their markup values.
                SetupUdfTextField(oDetailFieldList, 58850, ref lbCompContEmailAddress1, ref txtCompContEmailAddress1);
                SetupTextField(oContact.EmailAddress1Description, ref lbCompContEmailAddress1Description, ref txtCompContEmailAddress1Description);
                SetupUdfTextField(oDetailFieldList, 58852, ref lbCompContEmailAddress2, ref txtCompContEmailAddress2);
                SetupTextField(oContact.EmailAddress2Description, ref lbCompContEmailAddress2Description, ref txtCompContEmailAddress2Description);
                SetupUdfTextField(oDetailFieldList, 58853, ref lbCompContEmailAddress3, ref txtCompContEmailAddress3);
                SetupTextField(oContact.EmailAddress3Description, ref lbCompContEmailAddress3Description, ref txtCompContEmailAddress3Description);
            }
            else if (bIndividual)
            {
                // The cast holds for the same reason as the contact cast.
                Individual oIndividual = (Individual)oCurrentEntry;
                SetupTextField(oIndividual.MrMs, ref lbIndivMrMs, ref txtIndivMrMs);
                SetupTextField(oIndividual.FirstName, ref lbIndivFirstName, ref txtIndivFirstName);
                SetupTextField(oIndividual.MiddleName, ref lbIndivMiddleName, ref txtIndivMiddleName);
                SetupTextField(oIndividual.LastName, ref lbIndivLastName, ref txtIndivLastName);
                SetupTextField(oIndividual.Position, ref lbIndivPosition, ref txtIndivPosition);
                SetupTextField(oIndividual.Department, ref lbIndivDepartment, ref txtIndivDepartment);
                SetupTextField(oIndividual.Division, ref lbIndivDivision, ref txtIndivDivision);
                // Unlike on the contact panel, this company name is the individual's own member
                // and is saved back to it.
                SetupTextField(oIndividual.CompanyName, ref lbIndivCompanyName, ref txtIndivCompanyName);
                SetupTextField(oIndividual.CurrentAddress.AddressLine1, ref lbIndivAddressLine1, ref txtIndivAddressLine1);
                SetupTextField(oIndividual.CurrentAddress.AddressLine2, ref lbIndivAddressLine2, ref txtIndivAddressLine2);
                SetupTextField(oIndividual.CurrentAddress.City, ref lbIndivCity, ref txtIndivCity);
                SetupTextField(oIndividual.CurrentAddress.StateProvince, ref lbIndivStateProvince, ref txtIndivStateProvince);
                SetupTextField(oIndividual.CurrentAddress.ZipCode, ref lbIndivZipCode, ref txtIndivZipCode);
                SetupTextField(oIndividual.CurrentAddress.Country, ref lbIndivCountry, ref txtIndivCountry);
                SetupTextField(oIndividual.Phone1Description, ref lbIndivPhone1Description, ref txtIndivPhone1Description);
                SetupTextField(oIndividual.Phone2Description, ref lbIndivPhone2Description, ref txtIndivPhone2Description);
                SetupTextField(oIndividual.Phone3Description, ref lbIndivPhone3Description, ref txtIndivPhone3Description);
                SetupTextField(oIndividual.Phone4Description, ref lbIndivPhone4Description, ref txtIndivPhone4Description);
                SetupTextField(oIndividual.Phone1, ref lbIndivPhone1, ref txtIndivPhone1);
                SetupTextField(oIndividual.Phone2, ref lbIndivPhone2, ref txtIndivPhone2);
                SetupTextField(oIndividual.Phone3, ref lbIndivPhone3, ref txtIndivPhone3);
                SetupTextField(oIndividual.Phone4, ref lbIndivPhone4, ref txtIndivPhone4);
                SetupTextField(oIndividual.Phone1Extension, ref lbIndivPhone1Extension, ref txtIndivPhone1Extension);
                SetupTextField(oIndividual.Phone2Extension, ref lbIndivPhone2Extension, ref txtIndivPhone2Extension);
                SetupTextField(oIndividual.Phone3Extension, ref lbIndivPhone3Extension, ref txtIndivPhone3Extension);
                SetupTextField(oIndividual.Phone4Extension, ref lbIndivPhone4Extension, ref txtIndivPhone4Extension);
                SetupUdfTextField(oDetailFieldList, 58850, ref lbIndivEmailAddress1, ref txtIndivEmailAddress1);
                SetupTextField(oIndividual.EmailAddress1Description, ref lbIndivEmailAddress1Description, ref txtIndivEmailAddress1Description);
                SetupUdfTextField(oDetailFieldList, 58852, ref lbIndivEmailAddress2, ref txtIndivEmailAddress2);
                SetupTextField(oIndividual.EmailAddress2Description, ref lbIndivEmailAddress2Description, ref txtIndivEmailAddress2Description);
                SetupUdfTextField(oDetailFieldList, 58853, ref lbIndivEmailAddress3, ref txtIndivEmailAddress3);
                SetupTextField(oIndividual.EmailAddress3Description, ref lbIndivEmailAddress3Description, ref txtIndivEmailAddress3Description);
            }
            else if (bCompany)
            {
                // The cast holds for the same reason as the other branches.
                Company oCompany = (Company)oCurrentEntry;
                SetupTextField(oCompany.CompanyName, ref lbCompCompanyName, ref txtCompCompanyName);
                SetupTextField(oCompany.CurrentAddress.AddressLine1, ref lbCompAddressLine1, ref txtCompAddressLine1);
                SetupTextField(oCompany.CurrentAddress.AddressLine2, ref lbCompAddressLine2, ref txtCompAddressLine2);
                SetupTextField(oCompany.CurrentAddress.City, ref lbCompCity, ref txtCompCity);
                SetupTextField(oCompany.CurrentAddress.StateProvince, ref lbCompStateProvince, ref txtCompStateProvince);
                SetupTextField(oCompany.CurrentAddress.ZipCode, ref lbCompZipCode, ref txtCompZipCode);
                SetupTextField(oCompany.CurrentAddress.Country, ref lbCompCountry, ref txtCompCountry);
                SetupTextField(oCompany.Phone1Description, ref lbCompPhone1Description, ref txtCompPhone1Description);
                SetupTextField(oCompany.Phone2Description, ref lbCompPhone2Description, ref txtCompPhone2Description);
                SetupTextField(oCompany.Phone3Description, ref lbCompPhone3Description, ref txtCompPhone3Description);
                SetupTextField(oCompany.Phone4Description, ref lbCompPhone4Description, ref txtCompPhone4Description);
                SetupTextField(oCompany.Phone1, ref lbCompPhone1, ref txtCompPhone1);
                SetupTextField(oCompany.Phone2, ref lbCompPhone2, ref txtCompPhone2);
                SetupTextField(oCompany.Phone3, ref lbCompPhone3, ref txtCompPhone3);
                SetupTextField(oCompany.Phone4, ref lbCompPhone4, ref txtCompPhone4);
                SetupTextField(oCompany.Phone1Extension, ref lbCompPhone1Extension, ref txtCompPhone1Extension);
                SetupTextField(oCompany.Phone2Extension, ref lbCompPhone2Extension, ref txtCompPhone2Extension);
                SetupTextField(oCompany.Phone3Extension, ref lbCompPhone3Extension, ref txtCompPhone3Extension);
                SetupTextField(oCompany.Phone4Extension, ref lbCompPhone4Extension, ref txtCompPhone4Extension);
                SetupUdfTextField(oDetailFieldList, 58850, ref lbCompEmailAddress1, ref txtCompEmailAddress1);
                SetupTextField(oCompany.EmailAddress1Description, ref lbCompEmailAddress1Description, ref txtCompEmailAddress1Description);
                SetupUdfTextField(oDetailFieldList, 58852, ref lbCompEmailAddress2, ref txtCompEmailAddress2);
                SetupTextField(oCompany.EmailAddress2Description, ref lbCompEmailAddress2Description, ref txtCompEmailAddress2Description);
                SetupUdfTextField(oDetailFieldList, 58853, ref lbCompEmailAddress3, ref txtCompEmailAddress3);
                SetupTextField(oCompany.EmailAddress3Description, ref lbCompEmailAddress3Description, ref txtCompEmailAddress3Description);
            }
        }

        /// <summary>
        /// The label comes from the field, with "*" added when the field is mandatory. For example,
        /// a mandatory field labelled "City" shows "City*:". The box length limit is taken from the
        /// field's maximum character count.
        /// </summary>
        private void SetupTextField(MxString field, ref TableCell label, ref TextBox text)
        {
            // Example: a field labelled "Phone" that is not mandatory shows "Phone:" with no
            // marker.
            string sMandatory = field.Mandatory ? "*" : "";
            label.Text = field.FieldLabel + sMandatory + ":";
            // A TextBox MaxLength of 0 means no limit, so a field that reports zero maximum
            // characters leaves the box unlimited.
            text.MaxLength = field.MaximumCharacters;
            // The box shows the field's ToString text. SaveTextField stores the edited text into
            // Value on postback.
            text.Text = field.ToString();
        }

        /// <summary>
        /// Same as SetupTextField, but for a user-defined field found by type id. Any error, such
        /// as a field without a value, is caught and leaves the label and box as they were.
        /// </summary>
        private void SetupUdfTextField(UdfDefinitionList listUdf, int iTypeId, ref TableCell label, ref TextBox text)
        {
            try
            {
                // The list is searched in order and only the first definition with the id is used.
                foreach (UdfDefinition oDetailField in listUdf)
                {
                    if (oDetailField.TypeId == iTypeId)
                    {
                        // A null Field casts to null without error. The failure comes at the
                        // MaximumCharacters read below.
                        MxString field = (MxString)oDetailField.Field;
                        string sMandatory = oDetailField.Mandatory ? "*" : "";
                        // The label uses the definition's FieldName, unlike SetupTextField, which
                        // uses FieldLabel. Example: "E-mail Address" becomes "Email Address:", or
                        // "Email Address*:" when mandatory.
                        label.Text = oDetailField.FieldName.ToString().Replace("E-mail", "Email") + sMandatory + ":";
                        // If Field is null this line throws after the label has already been set,
                        // so the catch leaves the new label with the box unchanged.
                        text.MaxLength = field.MaximumCharacters;
                        text.Text = field.ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // The catch ends the method silently, and the caller fills the remaining fields as
                // usual.
                return;
            }
            return;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// OnInit runs before Page_Load, so the string manager is already loaded when the captions
        /// are read.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            // base.OnInit raises the Init event after the session lookup, so Init handlers can
            // also use m_StrMgr.
            base.OnInit(e);
        }
        /// <summary>
        /// Set in OnInit from session, so it is ready before Page_Load reads any strings.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion
        /// <summary>
        /// Protected so the .aspx markup, whose generated class derives from this one, can read
        /// them. Page_Load fills both on every request.
        /// </summary>
        protected string interfaceStringIntruction = "";
        protected string interfaceStringHeader = "";
    }
}
