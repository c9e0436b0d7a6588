/*
 * Code-behind for a mobile page that either shows one calendar task's details or, when an action
 * was requested, redirects instead. Page_Load checks access, registers a back link, takes the
 * string resource manager from session and builds the data accessors from the session's address
 * book master. It then loads the task by its encodable "key" value. A TaskDetailsOutput bound to
 * the panel is created before the action is read through it; if an action is handled, rendering is
 * skipped, otherwise the date, description, priority, completion, owner and a parent description
 * are written. GetParentName builds that parent description for each object type, HTML-encoding
 * the data values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mobile;
using System.Web.UI.MobileControls;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Max = Valraria;

namespace Valraria.Wireless.Content.Calendar
{
    /// <summary>
    /// Implements IRequiresSessionState because the page reads the string resource manager and
    /// login data from Session.
    /// </summary>
    public class DetailsTask : MobilePage,System.Web.SessionState.IRequiresSessionState
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific devSpec;
        protected Panel detailsTaskPanel;

        protected Image backLink;
        protected Image mainLink;

        protected Label lblABSpace;
        protected Image mainABLink;
        protected Label lblOppSpace;
        protected Image mainOppLink;
        protected Label lblCSCasesSpace;
        protected Image mainCSCasesLink;
        protected Image mainCalendarLink;
        protected Label lblCLibrarySpace;
        protected Image mainCLibraryLink;
        protected Label lblDashBoardsSpace;
        protected Image mainDashboardsLink;
        protected Form Form1;

        /// <summary>
        /// Encodable wrapper for the page's "key" value; it is set in GetCurrentTask and reused by
        /// the MODIFY action so the edit page receives the same task key.
        /// </summary>
        Encodable CurrentKey;

        /// Max data provided by session
        string LoginString;
        /// <summary>
        /// Session-provided master from which each accessor below is created in PrepareMaxData; all
        /// of them are created with the same LoginString.
        /// </summary>
        Max.Data.AddressBookMaster abMaster;
        Max.Data.AbEntryAccess abAccess;
        Max.Data.CSCaseAccess caseAccess;
        Max.Data.OpportunityAccess oppAccess;
        Max.Data.TaskAccess taskAccess;
        Max.Data.OptionAccess optAccess;
        /// <summary>
        /// The task being shown; it is set only when GetCurrentTask finds a match, and is read by
        /// the stats count, ManageActions and DisplayFields.
        /// </summary>
        Max.Data.Task CurrentTask;

        /// <summary>
        /// Output helper bound to detailsTaskPanel; it must exist before ManageActions runs,
        /// because the requested action is read through it.
        /// </summary>
        TaskDetailsOutput taskDet;
        /// <summary>
        /// String resource manager taken from session in Page_Load; every label and fallback text
        /// on the page is looked up through it with the -1 argument.
        /// </summary>
        RenvaZa.StrResourceMgr m_StrMgr;

        protected DefaultProfile Profile
        {
            // Typed view of the request's profile; the direct cast throws if the configured
            // profile is not a DefaultProfile.
            get { return (DefaultProfile)Context.Profile; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected ASP.global_asax ApplicationInstance
        {
            // Typed view of the running application instance, cast the same way as Profile.
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// The order matters: access is checked first, the string manager must be loaded before any
        /// display code uses it, and PrepareMaxData must run before DisplayDetailsTask because the
        /// task lookup uses taskAccess.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // check security
            SessionManagement.CheckAccess(this);

            // Set up a backlink 
            BackLinkManagement.Set(this, "blCalTaskDetails");

            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];

            // Prepare the information from Valraria
            PrepareMaxData();

            // Get the specific data for this page
            DisplayDetailsTask();
        }


        /// <summary>
        /// Builds one accessor for each data area (entries, cases, opportunities, tasks, options),
        /// each created from the same master with the same login string.
        /// </summary>
        private void PrepareMaxData()
        {
            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);

            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            caseAccess = abMaster.CreateCSCaseAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);
            taskAccess = abMaster.CreateTaskAccess(LoginString);
            optAccess = abMaster.CreateOptionAccess(LoginString);
        }



        /// <summary>
        /// Returns false only when the output helper reports "-none-"; for every other action
        /// string it returns true, which tells DisplayDetailsTask not to render the details. The
        /// handled actions clear a back link and then redirect.
        /// </summary>
        private bool ManageActions()
        {
            bool ok;
            string action = taskDet.GetAction(this);

            if (action == "-none-")
            {
                return false;
            }


            switch (action)
            {
                // Resolves the address book entry linked to the task's parent. For a case or
                // opportunity the contact key is preferred; if it is empty, or looking it up
                // throws, the parent entry of the case or opportunity is used instead. Entry,
                // person, contact and organisation parents are looked up by the parent key itself.
                // Any other parent type leaves the key empty.
                case "ViewABENTRY":

                    // Contact of the case
                    string addressBookEntry = "";
                    string parentKey = CurrentTask.ParentKey.Value;
                    switch (ObjectType.GetObjectType(parentKey))
                    {
                        case ObjectType.TYPE_CASE:
                            Max.Data.CSCase thisCase;
                            thisCase = MaxData.getCSCaseByKey(caseAccess, parentKey);

                            ok = !string.IsNullOrEmpty(thisCase.ContactKey.Value);
                            if (ok)
                            {

                                try
                                {
                                    addressBookEntry = MaxData.getEntryByKey(abAccess, thisCase.ContactKey.Value).Key;

                                }
                                catch
                                {
                                    addressBookEntry = MaxData.getEntryByKey(abAccess, thisCase.ParentKey).Key;
                                }
                            }
                            else
                            {
                                addressBookEntry = MaxData.getEntryByKey(abAccess, thisCase.ParentKey).Key;
                            }
                            break;
                        case ObjectType.TYPE_OPP_AND_ENTRY:
                            Max.Data.Opportunity thisOpp;
                            thisOpp = MaxData.getOppEntryByKey(oppAccess, parentKey);

                            ok = !string.IsNullOrEmpty(thisOpp.ContactKey.Value);
                            if (ok)
                            {

                                try
                                {
                                    addressBookEntry = MaxData.getEntryByKey(abAccess, thisOpp.ContactKey.Value).Key;
                                }

                                catch
                                {
                                    addressBookEntry = MaxData.getEntryByKey(abAccess, thisOpp.ParentKey).Key;
                                }

                            }
                            else
                            {
                                addressBookEntry = MaxData.getEntryByKey(abAccess, thisOpp.ParentKey).Key;
                            }
                            break;
                        case ObjectType.TYPE_ABENTRY:
                        case ObjectType.TYPE_PERSON:
                        case ObjectType.TYPE_CONTACT:
                        case ObjectType.TYPE_ORGANISATION:
                            addressBookEntry = MaxData.getEntryByKey(abAccess, parentKey).Key;
                            break;
                    }

                    BackLinkManagement.Clear(this, "blABDetailsPage");
                    // The resolved key is passed under the name "key" to the address book entry
                    // view.
                    RedirectToMobilePage(UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, addressBookEntry)));
                    break;
                case "MODIFY":

                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    // Editing reuses CurrentKey so the edit page opens this same task.
                    RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
                    break;

                case "AddTASK":

                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    // No key is passed, so the edit page is opened without an existing task.
                    RedirectToMobilePage(UrlManagement.EditTaskUrl());
                    break;


            }

            return true;
        }

        /// <summary>
        /// Nothing is rendered when the key matches no task.
        /// </summary>
        private void DisplayDetailsTask()
        {
            // Get the Task bounced from the previous page
            bool ok = GetCurrentTask();
            if (!ok)
                return;

            EntryStats stats;
            // Counts for the task are computed for the current user and handed to the output
            // helper together with the task.
            stats = new EntryStats(SessionManagement.ABMaster(this), SessionManagement.LoginString(this), SessionManagement.CurrentUser(this));
            stats.Count(CurrentTask);


            taskDet = new TaskDetailsOutput(detailsTaskPanel, CurrentTask, stats.Counts, m_StrMgr);

            // Manage the action buttons
            ok = ManageActions();

            // Reached only when there is no pending action. The helper is told to skip empty rows,
            // then the actions, title, fields and closing output are written in that order.
            if (!ok)
            {
                // Start writing the fields
                taskDet.DoNotShowEmptyRows = true;
                taskDet.DisplayActions();
                taskDet.DisplayTitle(m_StrMgr.GetString(-1, "FLD_CAL_TASK_TITLE"));
                DisplayFields();
                taskDet.DisplayEnd();
            }
        }

        /// <summary>
        /// Reads the list of tasks matching the key. With one or more matches the first one is
        /// used; with none the method returns false and CurrentTask stays unset.
        /// </summary>
        private bool GetCurrentTask()
        {
            CurrentKey = new Encodable(this, "key");

            // ACCESS a list of tasks
            Max.Data.TaskList list = taskAccess.ReadList(Search.KEY(CurrentKey.Value));

            if (list.Count > 0)
            {
                CurrentTask = list.Item(0);
                return true;
            }
            else
                return false;

        }


        /// <summary>
        /// Writes rows in a fixed order: date and time, description, priority, completion, owner,
        /// then what the task is attached to. Completion shows the complete text only when the
        /// stored value is 1; any other value shows the incomplete text.
        /// </summary>
        private void DisplayFields()
        {
            Label leftLabel = new Label();
            Label rightLabel = new Label();

            // Date & time
            leftLabel.BreakAfter = false;
            leftLabel.Text = Common.WriteDate(this, CurrentTask.DateTime.Value);
            leftLabel.Wrapping = Wrapping.NoWrap;

            rightLabel.BreakAfter = false;
            // A time of exactly midnight is treated as no time. For example, 00:00 gives 0 + 0 = 0
            // and shows "-", while 09:30 gives 9 + 30 = 39 and shows the short time string. Both
            // parts are non-negative, so the sum is zero only when hour and minute are both zero;
            // seconds are ignored.
            if (DateTime.Parse(CurrentTask.DateTime.TimeValue).Hour + DateTime.Parse(CurrentTask.DateTime.TimeValue).Minute > 0)
            {
                rightLabel.Text = String.Format("{0}", MaxData.ParseMxDateToTimeOnly(CurrentTask.DateTime).ToShortTimeString());
            }
            else
            {
                rightLabel.Text = "-";
            }


            // NoWrap1 is set just for this date row and reset straight after, so the setting does
            // not carry over to later rows.
            taskDet.NoWrap1 = true;
            taskDet.DisplayRow(leftLabel, rightLabel);
            taskDet.NoWrap1 = false;

            // Description
            taskDet.DisplayLongTextField(CurrentTask.Text.FieldLabel,
                CurrentTask.Text.Value);

            // Priority
            taskDet.DisplayField(CurrentTask.Priority);

            // Completed
            taskDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_COMP"),
                CurrentTask.Completed.Value == 1 ? m_StrMgr.GetString(-1, "GEN_TASK_COMP") : m_StrMgr.GetString(-1, "GEN_TASK_INCOMP"));

            // Owner
            taskDet.DisplayField(CurrentTask.Owner.FieldLabel,
                MaxData.GetOptionListDisplayValue(this, optAccess, CurrentTask.Owner));

            // TASK TITLE
            if (0 < CurrentTask.ParentKey.Value.Length || 0 < CurrentTask.ParentContactKey.Value.Length)
            {
                // Shown when either the parent key or the parent contact key is set. For cases and
                // opportunities the parent description spans several <br>-separated lines.
                string parentName = GetParentName(CurrentTask.ParentKey.Value, CurrentTask.ParentContactKey.Value);
                taskDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_CAL_TASK_WITH"), parentName);
            }
            else
            {
                // With neither key set, the task is labelled as personal.
                taskDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_TASK_TITLE_EMPTY"), m_StrMgr.GetString(-1, "GEN_TASK_PERSONAL"));
            }

        }
        /// <summary>
        /// Convenience overload that passes a null contact key, so the fallback to the task's own
        /// contact is given null.
        /// </summary>
        private string GetParentName(string parentKey)
        {

            return GetParentName(parentKey, null);
        }


        /// <summary>
        /// Builds the display text for the task's parent according to its object type. typename
        /// starts as a generic label and is updated for each type before any lookup, so if anything
        /// throws, the not-found message names the most specific type reached. Data values are
        /// HTML-encoded one by one and joined with literal &lt;br&gt; tags and resource strings. An
        /// unlisted type returns an empty string.
        /// </summary>
        private string GetParentName(string parentKey, string parentContactKey)
        {

            string typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_PARENT");

            try
            {
                string ret = "";
                string contactOfName = "";
                string contactOfName2 = "";
                string nameWithContactName = "";

                switch (ObjectType.GetObjectType(parentKey))
                {
                    // It's an entry
                    case ObjectType.TYPE_ABENTRY:
                        // Looks up the entry and resolves its name by calling the one-argument
                        // overload with the entry's key.
                        typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");

                        // Unassigned entry 
                        Max.Data.AbEntry tempEntry = MaxData.getEntryByKey(abAccess, parentKey);
                        if (tempEntry == null)
                        {
                            ret = m_StrMgr.GetString(-1, "GEN_HOTLIST_PRIVATE_ENTRY");
                        }

                        return GetParentName(tempEntry.Key);
                    case ObjectType.TYPE_PERSON:
                    case ObjectType.TYPE_ORGANISATION:
                        typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
                        // The helper formats the name as last, first and company; the result is
                        // then encoded.
                        ret = MaxData.getEntryNameLastFirstDashCompany(abMaster, LoginString, MaxData.getEntryByKey(abAccess, parentKey));
                        ret = Server.HtmlEncode(ret);

                        break;
                    case ObjectType.TYPE_CONTACT:
                        typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
                        // The unidentified-contact text remains if the lookup returns null;
                        // otherwise the contact's name and its parent's name are joined with " -
                        // ".
                        ret = m_StrMgr.GetString(-1, "GEN_HOTLIST_UNIDENTIFIED_CONTACT");

                        Max.Data.Contact tempContact = (Max.Data.Contact)MaxData.getEntryByKey(abAccess, parentKey);
                        if (tempContact != null)
                        {
                            ret = MaxData.getEntryName(tempContact) + " - " + MaxData.findParentNameOfContact(abAccess, tempContact);
                            ret = Server.HtmlEncode(ret);
                        }


                        break;
                    // It's a case
                    case ObjectType.TYPE_CASE:
                        typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_CS_CASE");
                        Max.Data.CSCase thisCase;

                        string subject;
                        thisCase = MaxData.getCSCaseByKey(caseAccess, parentKey);
                        // entryName is the case's own parent entry. It is the last fallback for
                        // the first line and is also used for the "for" line.
                        string entryName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, thisCase.ParentKey));

                        // if the contact name 
                        if (thisCase.ContactKey.Value != string.Empty)
                        {


                            // Three-level fallback for the first line: the case's contact, then
                            // the task's parent contact key, then entryName. Any exception moves
                            // the lookup on to the next level.
                            try
                            {

                                // Resolve the contact of the case
                                contactOfName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, thisCase.ContactKey.Value));
                                // Resolve the contact's parent
                                contactOfName2 = MaxData.findParentNameOfContact(abAccess, (Max.Data.Contact)MaxData.getEntryByKey(abAccess, thisCase.ContactKey.Value));
                                nameWithContactName = contactOfName + " - " + contactOfName2;
                            }
                            catch
                            {
                                try
                                {
                                    // Resolve the contact of the task
                                    contactOfName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
                                    // Resolve the contact's parent
                                    contactOfName2 = MaxData.findParentNameOfContact(abAccess, (Max.Data.Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
                                    nameWithContactName = contactOfName + " - " + contactOfName2;
                                }
                                catch
                                {
                                    nameWithContactName = entryName;
                                }
                            }
                        }
                        else
                            nameWithContactName = entryName;

                        subject = thisCase.Subject.Value;

                        // Result layout: the contact line, the "for" label and entry, the subject
                        // label and subject, then the deadline label and text, separated by <br>.
                        ret = Server.HtmlEncode(nameWithContactName) + "<br>";


                        ret = ret + m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR") + "<br>"
                            + Server.HtmlEncode(entryName) + "<br>";

                        ret = ret + m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT") + "<br>"
                            + Server.HtmlEncode(subject) + "<br>";

                        // Deadline
                        string deadlineText = "";

                        // An empty or unparsable deadline leaves deadlineText empty, but the
                        // deadline label is still written.
                        if (0 < thisCase.DeadlineDate.Value.Length)
                        {
                            try
                            {
                                DateTime Deadline = DateTime.Parse(thisCase.DeadlineDate.Value);
                                deadlineText = Deadline.ToShortDateString() + " " + Deadline.ToShortTimeString();
                            }
                            catch (Exception)
                            {
                                deadlineText = string.Empty;
                            }
                        }

                        ret = ret + m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE") + "<br>" + deadlineText;

                        break;
                    // It's an opportunity
                    case ObjectType.TYPE_OPP_AND_ENTRY:
                        typename = m_StrMgr.GetString(-1, "GEN_HOTLIST_OPPT");
                        Max.Data.Opportunity thisOpp = MaxData.getOppEntryByKey(oppAccess, parentKey);

                        // oppEntry is the opportunity's parent entry name. It is the default first
                        // line and also the final fallback if both contact lookups throw.
                        string oppEntry = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, thisOpp.ParentKey));

                        nameWithContactName = oppEntry;

                        // if the contact name 
                        if (thisOpp.ContactKey.Value != string.Empty)
                        {

                            // Same fallback order as for cases: the opportunity's contact first,
                            // then the task's parent contact key.
                            try
                            {

                                // Resolve the contact of the task
                                contactOfName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, thisOpp.ContactKey.Value));
                                // Resolve the contact's parent
                                contactOfName2 = MaxData.findParentNameOfContact(abAccess, (Max.Data.Contact)MaxData.getEntryByKey(abAccess, thisOpp.ContactKey.Value));
                                nameWithContactName = contactOfName + " - " + contactOfName2;
                            }
                            catch
                            {
                                try
                                {
                                    // Resolve the contact of the task
                                    contactOfName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
                                    // Resolve the contact's parent
                                    contactOfName2 = MaxData.findParentNameOfContact(abAccess, (Max.Data.Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
                                    nameWithContactName = contactOfName + " - " + contactOfName2;
                                }
                                catch
                                {
                                    nameWithContactName = oppEntry;
                                }
                            }
                        }

                        string objective = thisOpp.Objective.Value;

                        ret = Server.HtmlEncode(nameWithContactName) + "<br>";

                        ret = ret + m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR") + "<br>"
                            + Server.HtmlEncode(oppEntry) + "<br>";


                        // The objective label and text are added only when the objective is
                        // non-empty, and no trailing <br> follows them.
                        if (objective != "")
                        {
                            ret = ret + m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE") + "<br>"
                                + Server.HtmlEncode(objective);
                        }
                        break;
                }


                return ret;
            }
            catch
            {
                // Any exception in the lookups above ends here. The resource string is used as a
                // format string and receives typename, for example the case label when a case
                // lookup failed.
                return string.Format(m_StrMgr.GetString(-1, "GEN_HOTLIST_NOT_FOUND"), typename);

            }
        }



        /// <summary>
        /// Runs the designer initialisation hook before the base initialisation.
        /// </summary>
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
