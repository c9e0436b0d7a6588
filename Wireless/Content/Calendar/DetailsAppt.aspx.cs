/*
 * Shows the details of one calendar appointment on a mobile page, or sends the user to another
 * page when the request asks for an action. Page_Load checks access, records the back link and
 * takes the string manager from session. It then creates the data accessors and reads the
 * appointment named by the "key" query value. Once the appointment is found, an
 * AppointmentDetailsOutput is built over the panel, and ManageActions decides whether to redirect.
 * The title, fields and closing markup are written only when ManageActions returns false.
 * GetParentName and WriteLinkedContactInfo supply the text for linked address book entries, cases
 * and opportunities.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Globalization;

using Valraria.Data;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Summary description for detailsappt.
	/// </summary>
	public class DetailsAppt : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific       devSpec;
		// text controls
		protected System.Web.UI.MobileControls.Panel detailsApptPanel;

        // headed menu controls
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;
        protected System.Web.UI.MobileControls.Label lblABSpace;
        protected System.Web.UI.MobileControls.Image mainABLink;
        protected System.Web.UI.MobileControls.Label lblOppSpace;
        protected System.Web.UI.MobileControls.Image mainOppLink;
        protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
        protected System.Web.UI.MobileControls.Image mainCSCasesLink;
        protected System.Web.UI.MobileControls.Image mainCalendarLink;
        protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
        protected System.Web.UI.MobileControls.Image mainCLibraryLink;
        protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        protected System.Web.UI.MobileControls.Image mainDashboardsLink;

        protected System.Web.UI.MobileControls.Form Form1;

        /// <summary>
        /// Set by GetCurrentAppt from the "key" query value. ManageActions and DisplayFields reuse
        /// it for edit, recurrence and UDF lookups.
        /// </summary>
        private Encodable CurrentKey;
        private AbEntryAccess abEntryAccess;
        private CSCaseAccess csCaseAccess;
        private OpportunityAccess oppAccess;
        private AppointmentAccess appAccess;
        private UdfAccess udfAccess;
        private DetailFieldAccess dfAccess;
        /// <summary>
        /// Assigned only when GetCurrentAppt finds a match. Every later routine that reads it runs
        /// only on that path.
        /// </summary>
        private Valraria.Data.Appointment CurrentAppt;
        /// <summary>
        /// Created in DisplayDetailsAppointment before ManageActions runs, because ManageActions
        /// reads the requested action and its index from this object.
        /// </summary>
        private AppointmentDetailsOutput apptDet;
        /// <summary>
        /// Taken from the session in Page_Load. Every localized caption on the page comes through
        /// it.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

		/////////////////////////////////////////////////////////////////
		// Event Handlers
		//
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The access check and back link registration come first, so a rejected request does
			// no data work.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blCalApptDetails");
            m_StrMgr = (RenvaZa.StrResourceMgr) this.Session["StringResourceMgr"];
            // The accessors must exist before DisplayDetailsAppointment, since GetCurrentAppt
            // reads through appAccess.
            PrepareMaxData();
            DisplayDetailsAppointment();
		}

		/////////////////////////////////////////////////////////////////
		// Routines
		//
        private void PrepareMaxData()
        {
            // Each accessor comes from the same session master and login string, so all reads on
            // this page share one user context.
            appAccess = SessionManagement.ABMaster(this).CreateAppointmentAccess(SessionManagement.LoginString(this));
            abEntryAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
            csCaseAccess = SessionManagement.ABMaster(this).CreateCSCaseAccess(SessionManagement.LoginString(this));
            oppAccess = SessionManagement.ABMaster(this).CreateOpportunityAccess(SessionManagement.LoginString(this));
            udfAccess = SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this));
            dfAccess = SessionManagement.ABMaster(this).CreateDetailFieldAccess(SessionManagement.LoginString(this));
            // Only the detail field accessor gets the portal culture. ManageActions and
            // DisplayFields also use this same object cast to UdfAccess.
            dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

        }

        private bool ManageActions()
        {
            string action;
            // The value "-none-" means no action was posted. The method then returns false, and
            // the caller renders the details.
            bool found = ((action = apptDet.GetAction(this)) != "-none-");
            Valraria.Data.UdfDefinitionList udfDefs;
            Valraria.Data.UdfDefinition udfDefCategories;
            Valraria.Data.UdfDefinition udfDefProducts;
            if (!found)
                return false;

            // UDF definitions are read for the current appointment key only when an action is
            // present. The keys of definitions 60028 and 60025 are URL-encoded up front so they
            // can go into the edit links.
            udfDefs = ((UdfAccess)dfAccess).ReadUdfDefinitionAndUdfList(CurrentKey.Value, true);
            udfDefCategories = UdfManager.GetUdfDefByID(udfDefs, 60028);
            udfDefProducts = UdfManager.GetUdfDefByID(udfDefs, 60025);
            string categoriesKey = Server.UrlEncode(udfDefCategories.Key);
            string productsKey = Server.UrlEncode(udfDefProducts.Key);

            switch (action)
            {
                case "EditProducts":
                    BackLinkManagement.Clear(this, "blUDFsModifyPage");
                    // EditProducts passes the key of definition 60028. That is the same ID whose
                    // values DisplayFields shows under the products caption.
                    RedirectToMobilePage(UrlManagement.EditProductsUrl(categoriesKey, CurrentKey.Value.ToString(), false));
                    break;
                case "EditCategories":
                    BackLinkManagement.Clear(this, "blUDFsModifyPage");
                    RedirectToMobilePage(UrlManagement.EditCategoriesUrl(productsKey, CurrentKey.Value.ToString(), false));
                    break;
                case "ViewABENTRY":
                    BackLinkManagement.Clear(this, "blABDetailsPage");
                    // The action index selects what to view. Indexes below 5 redirect nothing and
                    // return false, so the page renders normally. From 5 up, the index minus 5
                    // picks an entry key. For example, index 6 opens AbEntryKeys[1].
                    int idx = apptDet.GetActionIndex(this);
                    found = (idx < 5);
                    if (!found)
                    {
                        idx -= 5;
                        System.Collections.ArrayList keys = CurrentAppt.AbEntryKeys;
                        // The chosen entry key is wrapped in a new Encodable named "key" and
                        // passed to the address book view URL.
                        RedirectToMobilePage(UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, keys[idx].ToString())));
                        break;
                    }
                    return false;
                case "MODIFY":
                    BackLinkManagement.Clear(this, "blCalApptEditDetails");
                    // MODIFY edits the current appointment by its key. AddAPPT below opens the
                    // same edit page with no key.
                    RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
                    break;
                case "AddAPPT":
                    BackLinkManagement.Clear(this, "blCalApptEditDetails");
                    RedirectToMobilePage(UrlManagement.EditAppointmentUrl());
                    break;
            }
            // Every redirecting case ends here with true, and so does any action string the switch
            // does not match. Either way, the caller writes none of the details.
            return true;
        }

        private void DisplayDetailsAppointment()
        {
            // When no appointment matches the key, only the localized error text is added to the
            // panel.
            bool applicable = this.GetCurrentAppt();
            if (!applicable)
            {
                detailsApptPanel.Controls.Add(new LiteralControl(
                    m_StrMgr.GetString(-1, "MSG_CANNOT_GET_APPT")));
            }
            else
            {
                // Entry statistics are counted for this appointment and handed to the output
                // builder together with the panel and string manager.
                EntryStats es = new EntryStats(SessionManagement.ABMaster(this), SessionManagement.LoginString(this), SessionManagement.CurrentUser(this));
                es.Count(CurrentAppt);
                apptDet = new AppointmentDetailsOutput(detailsApptPanel, CurrentAppt, es.Counts, m_StrMgr);
                applicable = ManageActions();
                if (!applicable)
                {
                    // supress empty rows
                    apptDet.DoNotShowEmptyRows = true;
                    apptDet.DisplayActions();
                    apptDet.DisplayTitle(m_StrMgr.GetString(-1, "GEN_TITLE_APPT_DETAILS"));
                    DisplayFields();
                    apptDet.DisplayEnd();
                }

            }
        }

        private bool GetCurrentAppt()
        {
            // retrieve the selected ID number from the query string.
            this.CurrentKey = new Encodable(this, "key");
            // The raw key is first translated for the current user ID, then passed to
            // ReadListSpecial with empty filters. Only the first returned item is used.
            AppointmentList apptList = appAccess.ReadListSpecial(appAccess.TranslateKeyForUser(CurrentKey.Value, SessionManagement.CurrentUser(this).UserId.Value),
                    "", "", "", "", false, 0);
            if (apptList.Count > 0)
            {
                CurrentAppt = apptList.Item(0);
                return true;
            }
            return false;
        }

        private void DisplayFields()
        {           
            System.Web.UI.MobileControls.Label time = new System.Web.UI.MobileControls.Label();
            System.Web.UI.MobileControls.Label dateTime = new System.Web.UI.MobileControls.Label();
            string pluralSuffix = "", s = "";
            dateTime.BreakAfter = false;
            // The start date is shown as, for example, "Tue, Mar 4". The next label shows start
            // and end times joined by a hyphen, such as "9:00 AM-10:00 AM" in an en-US culture.
            dateTime.Text = MaxData.ParseMxDateToDateOnly(CurrentAppt.DateTime).ToString("ddd, MMM d");
            dateTime.Wrapping = System.Web.UI.MobileControls.Wrapping.NoWrap;
            time.BreakAfter = false;
            time.Text = String.Format("{0}-{1}", MaxData.ParseMxDateToTimeOnly(CurrentAppt.DateTime).ToShortTimeString(), MaxData.ParseMxDateToTimeOnly(CurrentAppt.EndDateTime).ToShortTimeString());
            // NoWrap1 is switched on only for the date and time row and then reset, so later rows
            // wrap normally.
            apptDet.NoWrap1 = true;
            apptDet.DisplayRow(dateTime, time);
            apptDet.NoWrap1 = false;

            // The reminder lead time is shown only when the Email flag equals 1.
            if (CurrentAppt.Email.Value == 1)
            {
                apptDet.DisplayLeadTimeField(m_StrMgr.GetString(-1, "FLD_CAL_EMAIL_REMINDER"), CurrentAppt.LeadEmailMinutes.Value, "prior to appointment");
            }

            if (CurrentAppt.IsRecurring.Value == 1)
            {
                // A recurring appointment shows a link to its recurrence details, built from
                // CurrentKey.
                apptDet.DisplayFieldAsLink(m_StrMgr.GetString(-1, "FLD_CAL_RECURRING"), UrlManagement.AppointmentRecurrinigDetailsUrl(CurrentKey));
            }
            
            if (CurrentAppt.Locations.Count > 0)
            {
                // Only the first location is shown. It can be an AppMember or a plain string, and
                // the runtime type name picks the branch.
                if (CurrentAppt.Locations.Item(0).GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
                {
                    AppMemberList locs = appAccess.GetAllLocations();
                    AppMember currLoc = (AppMember)(CurrentAppt.Locations.Item(0));
                    try
                    {
                        // GetItem acts as a membership test against all locations. If the call
                        // throws, the empty catch skips the location row entirely.
                        locs.GetItem(currLoc.Key.ToString());   // try to see if the location is active
                        apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_LOCATION"), currLoc.DisplayName);
                    }
                    catch { }     // if not in the list then do not display it
                }
                else
                {
                    apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_LOCATION"), (string)CurrentAppt.Locations.Item(0));
                }
            }
            if (CurrentAppt.Resources.Count > 0)
            {
                // Resource names are joined with ", ", and the plural suffix is set once a second
                // name is added. For example, resources A, B and C give the caption plus "s" with
                // "A, B, C".
                foreach (AppMember resource in CurrentAppt.Resources)
                {
                    if (s != "")
                    {
                        s += ", ";
                        pluralSuffix = "s";
                    }
                    s += resource.DisplayName;
                }
                apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_RESOURCE") + pluralSuffix, s);

            }
            // Product and category values come from UDF IDs 60028 and 60025. Multiple values are
            // joined by ", ".
            string prod_list = ((UdfAccess)dfAccess).GetFieldValue(60028, CurrentAppt.Key, ", ");
            apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_PRODUCTS"), prod_list);
            string cat_list = ((UdfAccess)dfAccess).GetFieldValue(60025, CurrentAppt.Key, ", ");
            apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_CATEGORIES"), cat_list);
            apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_SUBJ"), CurrentAppt.Text);

            // get the attached Note
            apptDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_CAL_NOTE"), appAccess.GetDescription(CurrentAppt.Key));

            // display attendees
            if (CurrentAppt.Users.Count > 1)
            {
                string field = m_StrMgr.GetString(-1, "FLD_CAL_ATTENDEES");
                int i = 0;
                foreach (AppMember att in CurrentAppt.Users)
                {
                    if (i++>0) field =  "";
                    apptDet.DisplayField(field, att.DisplayName);
                }
            }
            apptDet.DisplayField(CurrentAppt.Priority);
            apptDet.DisplayField("", (CurrentAppt.Private.Value == 1) ? m_StrMgr.GetString(-1, "GEN_TXT_PRIVATE_APPT") :
                m_StrMgr.GetString(-1, "GEN_APPT_NOT_PRIVATE"));

            ArrayList contactInfos = CurrentAppt.AbEntryKeys;
            string parentName;
            if (contactInfos.Count > 0)
            {
                // This session flag is set whenever the appointment has linked entries, before any
                // of them is rendered.
                Session.Add("__ab_srchshph", true);
                // A non-empty parent key shows a single "with" row built by GetParentName. For
                // cases and opportunities that text already contains <br> breaks and encoded
                // values.
                if (0 <CurrentAppt.ParentKey.Value.Length)
                {
                    parentName = GetParentName(CurrentAppt.ParentKey.Value);
                    apptDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_CAL_APPT_WITH"),
                        parentName);
                }
                else
                {
                    // show only names
                    apptDet.DisplayCaptionOnly(m_StrMgr.GetString(-1, "FLD_CAL_APPT_WITH"));
                    // Without a parent key, each linked entry gets its own name row followed by
                    // its phone and email rows.
                    for (int i = 0; i < contactInfos.Count; i++)
                    {
                        parentName = GetParentName(contactInfos[i].ToString());
                        MxString pName = new MxString("","",0,100, true);
                        // A null name becomes "[Access denied]". It is shown without a link, and a
                        // name that does resolve links to the address book details page with its
                        // key URL-encoded.
                        pName.Value = (parentName == null) ? "[Access denied]" : parentName;
                        if (parentName != null)
                        {
                            apptDet.DisplayFieldAsLink("Name", pName, "../ABook/Details.aspx?key=" + Server.UrlEncode(contactInfos[i].ToString()));
                        }
                        else
                        {
                            apptDet.DisplayField("Name", Server.UrlEncode(pName.Value));
                        }
                        // add email and telephone number.....
                        WriteLinkedContactInfo(apptDet, contactInfos[i].ToString());
                    }
                }
            }
            else
            {
                // An appointment with no linked entries is marked as personal.
                apptDet.DisplayField("", m_StrMgr.GetString(-1, "GET_TXT_PERSONAL_APPT"));
            }

            apptDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_COMP"), CurrentAppt.Completed.Value == 1 ? 
                m_StrMgr.GetString(-1, "GEN_APPT_COMP") : 
                m_StrMgr.GetString(-1, "GEN_APPT_INCOMP"));
        }

        private void WriteLinkedContactInfo(AppointmentDetailsOutput apptDet, string contactKey)
        {
            // The contact is read by key, and its UDF definitions supply the email values, which
            // are read from UDFs rather than from entry fields.
            AbEntryList contacts = abEntryAccess.ReadList(MxSearchString.MakeKEY(contactKey));
            UdfDefinitionList abentryUdfDefs = udfAccess.ReadUdfDefinitionAndUdfList(contactKey, false);
            if (contacts.Count > 0)
            {
                bool showAll = false;
                try
                {
                    // A missing or non-boolean ShowAllPhoneNumberAndEmail setting makes bool.Parse
                    // throw. The empty catch then leaves showAll false.
                    showAll = bool.Parse(System.Configuration.ConfigurationSettings.AppSettings["ShowAllPhoneNumberAndEmail"]);
                }
                catch {}
                if (!showAll)
                {
                    // In the default mode only the first phone and the first email UDF, ID 58850,
                    // are shown. Only contacts[0] is used even if more entries are returned.
                    apptDet.DisplayPhoneField(contacts[0].Phone1, contacts[0].Phone1Extension, contacts[0].Phone1Description);
                    MyUdf emailUdf1 = UdfManager.GetMyUdfByID(abentryUdfDefs, 58850);
                    apptDet.DisplayEMailField(emailUdf1.StringField, contacts[0].EmailAddress1Description, contacts[0].Key);
                }
                else
                {
                    // In show-all mode, all four phones and the email UDFs 58850, 58852 and 58853
                    // are written in order. Each email is paired with its matching description.
                    apptDet.DisplayPhoneField(contacts[0].Phone1, contacts[0].Phone1Extension, contacts[0].Phone1Description);
                    apptDet.DisplayPhoneField(contacts[0].Phone2, contacts[0].Phone2Extension, contacts[0].Phone2Description);
                    apptDet.DisplayPhoneField(contacts[0].Phone3, contacts[0].Phone3Extension, contacts[0].Phone3Description);
                    apptDet.DisplayPhoneField(contacts[0].Phone4, contacts[0].Phone4Extension, contacts[0].Phone4Description);
                    MyUdf emailUdf1 = UdfManager.GetMyUdfByID(abentryUdfDefs, 58850);
                    MyUdf emailUdf2 = UdfManager.GetMyUdfByID(abentryUdfDefs, 58852);
                    MyUdf emailUdf3 = UdfManager.GetMyUdfByID(abentryUdfDefs, 58853);
                    apptDet.DisplayEMailField(emailUdf1.StringField, contacts[0].EmailAddress1Description, contacts[0].Key);
                    apptDet.DisplayEMailField(emailUdf2.StringField, contacts[0].EmailAddress2Description, contacts[0].Key);
                    apptDet.DisplayEMailField(emailUdf3.StringField, contacts[0].EmailAddress3Description, contacts[0].Key);
                }
            }
        }

        private string GetParentName(string parentKey)
        {
            string s =  "";

            string strParentName = "";
            // The object type encoded in the key chooses how the name is built. Types with no case
            // in this switch return an empty string.
            switch (ObjectType.GetObjectType(parentKey))
            {
                case ObjectType.ABENTRY:
                    // A generic entry key is resolved to its entry, and that entry's own key is
                    // fed back into this method so it lands in one of the more specific cases.
                    return GetParentName(MaxData.getEntryByKey(abEntryAccess, parentKey).Key);

                case ObjectType.ABENTRY_COMPANY:
                case ObjectType.ABENTRY_PERSON:
					// Company and person names are returned as read, without HTML encoding.
					strParentName = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, parentKey));
                    s = strParentName;
                    break;

                case ObjectType.ABENTRY_CONTACT:
                    {
						// The fallback text stays in place if the contact cannot be read.
						// Otherwise the result is "name - parent name", HTML-encoded.
						s = "unidentified contact";
						Valraria.Data.Contact c = (Valraria.Data.Contact) MaxData.getEntryByKey(abEntryAccess, parentKey);
						if (c != null)
						{
							string cName = MaxData.getEntryName(c);
							string cParent = MaxData.findParentNameOfContact(abEntryAccess, c);
							s = Server.HtmlEncode(String.Format("{0} - {1}", cName, cParent));
						}
						break;
                    }
                case ObjectType.CASE:
                    {
                        // get the case
                        CSCase c1 = MaxData.getCSCaseByKey(csCaseAccess, parentKey);
                        // The company name comes from the case's parent entry. It is the last
                        // fallback when no contact name can be built.
                        string company = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, c1.ParentKey));
                        string complete = "";
                        if (c1.ContactKey.Value != String.Empty)
                        {
							// First try the case's own contact. If that throws, try the
							// appointment's first linked entry as a contact. If that also throws,
							// use the company name.
							try
							{
								string contact = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, c1.ContactKey.Value));
								strParentName = MaxData.findParentNameOfContact(abEntryAccess, (Contact)MaxData.getEntryByKey(abEntryAccess, c1.ContactKey.Value));
								complete = contact + " - " + strParentName;
							}
							catch
							{
								try
								{
									string contact = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
									strParentName = MaxData.findParentNameOfContact(abEntryAccess, (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
									complete = contact + " - " + strParentName;
								}
								catch
								{
									complete = company;
								}
							}
                        }
                        else
                        {
                            complete = company;
                        }
                        // The result is HTML with <br> breaks. It holds the name line, then a
                        // caption and value for the case parent, the subject and the deadline,
                        // each value HTML-encoded.
                        s = s + Server.HtmlEncode(complete) + "<br>";
                        s = s + m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR") + "<br>"
                            + Server.HtmlEncode(c1.ParentName.Value) + "<br>";
                        s = s + m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT") + "<br>"
                            + Server.HtmlEncode(c1.Subject.Value) + "<br>";
                        string deadline = "";
                        if (0 < c1.DeadlineDate.Value.Length)
                        {
                            try
                            {
                                // A deadline that cannot be parsed is shown as an empty value. The
                                // caption line is still written.
                                DateTime last = DateTime.Parse(c1.DeadlineDate.Value);
                                deadline = last.ToShortDateString() + " " + last.ToShortTimeString();
                            }
                            catch (Exception)
                            {
                                deadline = "";
                            }
                        }
                        s = s + m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE") + "<br>" + deadline;
                        break;
                    }
                case ObjectType.OPPORTUNITY:
                    {
                        // Opportunities follow the same contact fallback chain as cases. Their
                        // lines show the parent name and the objective, and there is no deadline
                        // line.
                        Valraria.Data.Opportunity o1 = MaxData.getOppEntryByKey(oppAccess, parentKey);
                        string company = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, o1.ParentKey));
                        string complete = "";
                        if (o1.ContactKey.Value != String.Empty)
                        {
							try
							{
								string contact = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, o1.ContactKey.Value));
								strParentName = MaxData.findParentNameOfContact(abEntryAccess, (Contact)MaxData.getEntryByKey(abEntryAccess, o1.ContactKey.Value));
								complete = contact + " - " + strParentName;
							}
							catch
							{
								try
								{
									string contact = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
									strParentName = MaxData.findParentNameOfContact(abEntryAccess, (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
									complete = contact + " - " + strParentName;
								}
								catch
								{
									complete = company;
								}
							}
                        }
                        else
                        {
                            complete = company;
                        }
                        s = s + Server.HtmlEncode(complete) + "<br>";
                        s = s + m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR") + "<br>"
                            + Server.HtmlEncode(o1.ParentName.Value) + "<br>";
                        s = s + m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE") + "<br>"
                            + Server.HtmlEncode(o1.Objective.Value) + "<br>";
                        break;
                    }
            }
            return s;
        }
	
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
