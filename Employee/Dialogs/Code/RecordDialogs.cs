using System;
using System.Globalization;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>
    /// The address book entry dialog (TabDialogFrame.aspx?TabDialog=AddressBook&amp;key=…): the tabs of "ab" in
    /// config/DialogTabs.xml on the entry of the key, or on a new entry (entryType, masterkey, isLead).
    /// </summary>
    public class AddressBookDialog : MaxTabbedAbDialog
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            User user = (User)Session["loggedInUser"];
            WindowTabs.LoadFromXML("ab", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", "Tabs/", new MaxWindowTabAccessRight[] {
                new MaxWindowTabAccessRight("opp", user.Rights.OpportunityRead.Value),
                new MaxWindowTabAccessRight("cs", user.Rights.CustomerServiceRead.Value) });
            pageID = "ab";
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack && string.IsNullOrEmpty(Request["key"]))
            {
                // A new entry of "entryType" (else a contact, of the company of "masterkey"), a lead when "isLead" says so.
                if (!string.IsNullOrEmpty(Request["masterkey"]))
                {
                    CurrentEntry = ReadEntry(Request["masterkey"]);
                    SetParentEntry();
                    ContactParentKey = ParentEntry == null ? null : ParentEntry.Key;
                }
                PrepareNewAbEntry(Request["entryType"] == "Valraria.Data.Company" ? MaxTabbedAbDialogNewEntryMode.NewCompany
                    : Request["entryType"] == "Valraria.Data.Individual" ? MaxTabbedAbDialogNewEntryMode.NewIndividual : MaxTabbedAbDialogNewEntryMode.NewContact);
                if (Request["isLead"] != null) CurrentEntry.LeadStatus.Value = Convert.ToInt32(Request["isLead"]);
            }
            else if (!IsPostBack)
            {
                CurrentEntry = ReadEntry(Request["key"]);
                Mode = MaxTabbedDialogMode.View;
            }
            base.OnLoad(e);
        }

        /// <summary>After a footer action the tab shows its record again (as the case and opportunity dialogs have it).</summary>
        protected override bool OnActionClick(MaxActionEventArgs args)
        {
            bool result = base.OnActionClick(args);
            if (Content != null)
                Content.RefreshContent();
            return result;
        }

        protected override void OnPreRender(EventArgs e)
        {
            ActionsFooter.SwitchMode();
            base.OnPreRender(e);
        }
    }

    /// <summary>The campaign dialog (TabDialogFrame.aspx?TabDialog=Campaign&amp;key=…): the tabs of "cam" on the campaign of the key.</summary>
    public class CampaignDialog : MaxTabbedCampaignDialog
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            WindowTabs.LoadFromXML("cam", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", "Tabs/", (MaxWindowTabAccessRight[])null);
            pageID = "cam";
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack)
                CurrentEntry = campAccess.ReadList(MxSearchString.MakeKEY(Request["key"] ?? ""), 1)[0];
            base.OnLoad(e);
        }
    }
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// A tab that shows fields of its dialog's record (FieldNames, "Field:key of its caption in the string tables", and
    /// ":options" for a field the toolbar's Options shows (record_options rows, hidden at first); a field the record lacks is left
    /// out): as text while the dialog views the record, as input boxes while it edits or adds it. Save or OK puts the
    /// boxes into the record and stores it (Store).
    /// </summary>
    public abstract class RecordFieldsTab : MaxContentControl
    {
        protected abstract MxObject Record { get; }
        protected abstract string[] FieldNames { get; }
        protected abstract void Store();

        /// <summary>The dialog's footer offers OK, Save and Cancel (SwitchMode follows the dialog's mode).</summary>
        protected virtual bool Editing
        {
            get { return Footer.EditMode; }
        }

        protected MaxActionsFooter Footer { get { return (MaxActionsFooter)Page.Form.FindControl("ActionsFooter"); } }

        private MxField Field(string name)
        {
            FieldInfo info = Record.GetType().GetField(name);
            return info == null ? null : info.GetValue(Record) as MxField;
        }

        private static string Text(MxField field)
        {
            if (field is MxString) return ((MxString)field).Value ?? "";
            if (field is MxInteger) return ((MxInteger)field).Value.ToString(CultureInfo.InvariantCulture);
            if (field is MxDouble) return ((MxDouble)field).Value.ToString(CultureInfo.InvariantCulture);
            if (field is MxDateTime) return ((MxDateTime)field).Value ?? "";
            return "";
        }

        private static void SetText(MxField field, string text)
        {
            if (field is MxString) ((MxString)field).Value = text;
            else if (field is MxInteger) ((MxInteger)field).Value = text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
            else if (field is MxDouble) ((MxDouble)field).Value = text.Length == 0 ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
            else if (field is MxDateTime) ((MxDateTime)field).Value = text;
        }

        public override bool DoAction(MaxActionEnum Action)
        {
            if ((Action != MaxActionEnum.Save && Action != MaxActionEnum.OK) || !Editing || Record == null)
                return true;
            try
            {
                foreach (string name in FieldNames)
                {
                    MxField field = Field(name.Split(':')[0]);
                    string text = Request.Form[UniqueID + "$f" + name.Split(':')[0]];
                    if (field != null && field.Modifiable && text != null)
                        SetText(field, text.Trim());
                }
                Store();
                return true;
            }
            catch (Exception ex)
            {
                Controls.Add(new LiteralControl("<p class=\"error\">" + Server.HtmlEncode(ex is MxException ? ((MxException)ex).ErrorMessage : ex.Message) + "</p>"));
                return false;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Record == null)
                return;
            Table table = new Table();
            foreach (string name in FieldNames)
            {
                string[] parts = name.Split(':');
                MxField field = Field(parts[0]);
                if (field == null)
                    continue;
                TableRow row = new TableRow();
                if (parts.Length > 2)
                {
                    row.CssClass = "record_options";
                    row.Style["display"] = "none";
                }
                row.Cells.Add(new TableCell { Text = Server.HtmlEncode(((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, parts[1])) });
                TableCell value = new TableCell();
                if (Editing && field.Modifiable)
                    value.Controls.Add(new TextBox { ID = "f" + parts[0], Text = Text(field) });
                else
                    value.Text = Server.HtmlEncode(Text(field));
                row.Cells.Add(value);
                table.Rows.Add(row);
            }
            Controls.Add(table);
        }
    }

    /// <summary>The entry dialog's basic info: the entry's names, phones and e-mail address.</summary>
    public class AbBasicInfo : RecordFieldsTab
    {
        private MaxTabbedAbDialog Dialog { get { return (MaxTabbedAbDialog)TabDialog; } }
        protected override MxObject Record { get { return Dialog.CurrentEntry; } }
        protected override string[] FieldNames
        {
            get { return new[] { "CompanyName:GEN_RECDLG_COMPANY", "MrMs:GEN_RECDLG_MRMS", "FirstName:GEN_RECDLG_FIRST_NAME", "LastName:GEN_RECDLG_LAST_NAME",
                "Position:GEN_RECDLG_POSITION", "Department:GEN_RECDLG_DEPARTMENT", "Phone1:GEN_RECDLG_PHONE1", "Phone2:GEN_RECDLG_PHONE2",
                "Phone3:GEN_RECDLG_PHONE3", "Phone4:GEN_RECDLG_PHONE4", "EmailAddress1:GEN_RECDLG_EMAIL" }; }
        }
        /// <summary>A new entry is stored by its first save.</summary>
        protected override void Store()
        {
            if (Dialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.NotNew)
                Dialog.abEntryAccess.Update(Dialog.CurrentEntry);
            else
            {
                AbEntry entry = Dialog.CurrentEntry;
                Dialog.abEntryAccess.Insert(entry);
                Dialog.CurrentEntry = entry;   // the dialog keeps its key
                Dialog.CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.NotNew;
            }
        }
    }

    /// <summary>The opportunity dialog's own fields: a new opportunity is stored by its first save.</summary>
    public class OpportunityBasicInfo : RecordFieldsTab
    {
        private MaxTabbedOpportunityDialog Dialog { get { return (MaxTabbedOpportunityDialog)TabDialog; } }
        protected override MxObject Record { get { return Dialog.CurrentEntry; } }
        protected override string[] FieldNames
        {
            get { return new[] { "Objective:GEN_RECDLG_OBJECTIVE", "Comment:GEN_RECDLG_COMMENT", "ForecastRevenue:GEN_RECDLG_FORECAST_REVENUE",
                "ActualRevenue:GEN_RECDLG_ACTUAL_REVENUE", "ProbabilityClosing:GEN_RECDLG_PROBABILITY", "StartDate:GEN_RECDLG_START_DATE",
                "EstimatedCloseDate:GEN_RECDLG_EST_CLOSE_DATE", "NextAction:GEN_RECDLG_NEXT_ACTION" }; }
        }
        /// <summary>A new opportunity (the dialog adds it) opens with the footer's OK, Save and Cancel.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Page.IsPostBack && Dialog.Mode == MaxTabbedDialogMode.New)
                Footer.SwitchMode();
        }
        protected override void Store()
        {
            Opportunity opportunity = Dialog.CurrentEntry;
            if (string.IsNullOrEmpty(opportunity.Key) || opportunity.Key == new Opportunity().Key)   // not stored yet
                Dialog.oppAccess.Insert(opportunity);
            else
                Dialog.oppAccess.Update(opportunity);
            Dialog.CurrentEntry = opportunity;
        }
    }

    /// <summary>The appointment dialog's basic info: subject, start and length; a new appointment is stored by its first save.</summary>
    public class AppointmentBasicInfo : RecordFieldsTab
    {
        private MaxTabbedAppointmentDialog Dialog { get { return (MaxTabbedAppointmentDialog)TabDialog; } }
        protected override MxObject Record { get { return Dialog.CurrentEntry; } }
        protected override string[] FieldNames
        {
            get { return new[] { "Text:GEN_RECDLG_SUBJECT", "DateTime:GEN_RECDLG_APPT_START", "DurationMinutes:GEN_RECDLG_APPT_DURATION",
                "Alarm:GEN_RECDLG_APPT_ALARM:options", "LeadMinutes:GEN_RECDLG_APPT_LEAD:options", "Priority:GEN_RECDLG_APPT_PRIORITY:options" }; }
        }

        /// <summary>The appointment dialog has no view of its own: a new or stored appointment is edited as it opens.</summary>
        protected override bool Editing { get { return Record != null && Dialog.CurrentEntry.IsModifiable; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Dialog.Mode = Dialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.New ? MaxTabbedDialogMode.New : MaxTabbedDialogMode.Edit;
            Footer.SwitchMode();
        }
        protected override void Store()
        {
            Appointment appointment = Dialog.CurrentEntry;
            if (string.IsNullOrEmpty(appointment.Key))
                Dialog.ApptAccess.Insert(appointment);
            else
                Dialog.ApptAccess.Update(appointment, false, false);
            Dialog.CurrentEntry = appointment;
            Dialog.AppointmentMode = MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit;
        }
    }
}
