/*
 * Lets a user build a list of single values or ranges for one search field in a popup and returns
 * them through session state. The field comes from the "fc" query parameter, or from the "i" index
 * into the session list "advSearchValuesToChange" when an existing set is edited. The field's type
 * (date, numeric, entry key, not-range) decides which inputs show and how input is validated. Add,
 * Change, Remove and the no-value checkbox edit ValuesList, whose item values hold
 * ValueRange.ValueString() strings. OK turns those strings back into a ValueSet, appends it to the
 * session list "advSearchValues" and closes the window; user-defined table fields and profile
 * fields go to ValueSetTableDlg.aspx instead.
 */
namespace Valraria.Employee.Dialogs.AdvSearch
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Threading;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using RenvaZa;
    using Valraria.Data;
    using Valraria.Employee.StaticClasses;

    public partial class ValueSetDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Filled by SetInterfaceStrings and protected so the markup's data-binding expressions can
        /// read them; the DataBind call at the end of SetInterfaceStrings pushes them into the
        /// page.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringFld = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringTo = "";
        protected string interfaceStringSearchConditions = "";
        protected string interfaceStringValToSearch = "";
        private StrResourceMgr m_StrResMgr;

        #region Grouping of the Page Attributes

        /// <summary>
        /// Runs from OnInit, before Page_Load, and stores the session's resource manager in
        /// m_StrResMgr, which every later method uses for text. If the session holds no
        /// "StringResourceManager", the cast yields null and the first GetString call throws
        /// NullReferenceException.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            this.interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_VAL_SET_PAGE_TITLE");
            this.interfaceStringFld = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD");
            this.interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_VAL_SET_FROM");
            this.interfaceStringTo = m_StrResMgr.GetString(-1, "FLD_VAL_SET_TO");
            this.interfaceStringSearchConditions = m_StrResMgr.GetString(-1, "FLD_VAL_SET_SEARCH_CONDITION");
            this.interfaceStringValToSearch = m_StrResMgr.GetString(-1, "GEN_VAL_SET_VAL_TO_SEARCH");

            ActionAdd.Text = m_StrResMgr.GetString(-1, "GEN_VAL_SET_ADD");
            ActionChange.Text = m_StrResMgr.GetString(-1, "GEN_VAL_SET_CHANGE");
            ActionRemove.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_REMOVE");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            ckSearchNoVal.Text = m_StrResMgr.GetString(-1, "GEN_SearchForNoValue");

            this.DataBind();
        }

        #endregion Grouping of the Page Attributes

        /// <summary>
        /// Position of the edited ValueSet in the session list "advSearchValuesToChange", parsed
        /// from the "i" query parameter; OkButton_Click reads it only when CurrentField is null.
        /// </summary>
        private int index;
        private string LoginString;
        /// <summary>
        /// Carries the IsEqual flag of the edited set into the new ValueSet built on OK; a new set
        /// keeps the default true.
        /// </summary>
        private bool bPrevIsEqual = true;
        /// <summary>
        /// Replaced on every GetFields call by GetOwnerType; the default is also used by
        /// RedirectIfTable when reading user-defined field definitions.
        /// </summary>
        private string OwnerType = "ABENTRY";
        private ValueSet vsToChange;
        private MaxFields Fields;
        private Valraria.Employee.MaxField CurrentField;
        private AddressBookMaster m_maxAb;
        private User oUser;
        /// <summary>
        /// Value of the list item that stands for "no value assigned", built in Page_Load as
        /// "{decoded display text}|{code}"; it is rebuilt on each request because page fields do
        /// not survive postbacks.
        /// </summary>
        private string m_NoValueCodeVal = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without "maxAb" in the session, the popup is closed with the "sessionexpired"
            // argument and nothing else on the page is prepared.
            if (Session["maxAb"] != null)
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster)Session["maxAb"];
                oUser = (User)Session["loggedInUser"];
            }
            else
            {
                JavaScript.CloseWindow(this, "sessionexpired");
                return;
            }

            m_NoValueCodeVal = string.Format("{0}|{1}", Server.HtmlDecode(MxSearchString.NoValueAssignedValue), MxSearchString.NoValueAssignedCode);

            // On the first request the condition list is filled and the buttons are set; on
            // postbacks view state keeps the list items and their selection.
            if (!IsPostBack)
            {
                SetListItems();
                EnableControls();
            }

            // Session["PortalRootName"] must be present, otherwise ToString on null throws.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            // Failures here, such as a non-numeric "fc", an unknown owner type or a field index
            // that is not found, are shown as an alert, and the rest of the load is skipped.
            try
            {
                GetCurrentFieldFromInput();
            }
            catch (Exception ex)
            {
                SessionVars.Alert(this, "Error: " + ex.Message);
                return;
            }

            // CurrentField is null when no "fc" was given; PrepareIfChange can then set it from
            // the edited set.
            if (CurrentField != null)
            {

                if (CurrentField.IsNumeric)
                {
                    MaxData.RestrictInputForDouble(TextValueFrom);
                    MaxData.RestrictInputForDouble(TextValueTo);
                }

                FieldName.Text = CurrentField.Label;
            }

            // When "i" is present, PrepareIfChange replaces CurrentField with the field of the
            // edited set. SetCurrentFieldControls reads CurrentField.Label without a null check,
            // so either "fc" or "i" must resolve a field.
            PrepareIfChange();
            SetCurrentFieldControls();

            // Pressing Enter in the dialog triggers Add.
            JavaScript.SetDefaultButton(this, ActionAdd.ID);

        }

        /// <summary>
        /// Item values "true" (index 0) and "false" (index 1) are read by OkButton_Click as the
        /// match-all flag; PrepareIfChange relies on this order when it selects 0 or 1, and index 1
        /// is preselected.
        /// </summary>
        private void SetListItems()
        {
            SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ALL"), "true"));
            SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ONE_MORE"), "false"));
            SearchConditions.Items[1].Selected = true;
        }

        /// <summary>
        /// The first character of "fc" is skipped and the rest parsed as the field index, for
        /// example "F12" gives 12. A missing field throws with the resource message plus the index
        /// and ")", and a matching field may redirect to the table dialog.
        /// </summary>
        private void GetCurrentFieldFromInput()
        {
            if (Request.QueryString["fc"] != null)
            {
                string tmp = Request.QueryString["fc"].ToString();
                int fieldId = int.Parse(tmp.Substring(1));

                GetFields();

                if ((CurrentField = Fields.GetFieldByIndex(fieldId)) == null)
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD") + fieldId + ")");

                RedirectIfTable();
            }
        }

        /// <summary>
        /// Returns false when "i" is missing or empty, so the page works on a new set. Otherwise it
        /// loads the set at that index; a non-numeric value or an index outside the session list
        /// throws, and the field is looked up by the set's clean field code.
        /// </summary>
        private bool GetCurrentFieldToChange()
        {
            object oIndex = Request.QueryString["i"];

            if (oIndex == null || oIndex.ToString() == string.Empty)
                return false;

            index = int.Parse(oIndex.ToString());

            ArrayList arr = (ArrayList)Session["advSearchValuesToChange"];
            vsToChange = (ValueSet)arr[index];

            this.bPrevIsEqual = vsToChange.IsEqual;

            GetFields();
            CurrentField = Fields.GetFieldByCleanCode(vsToChange.FieldCodeClean);

            // Only the first range prefills the text boxes, and only when its To part is not the
            // no-value code (compared case-insensitively); on postbacks the posted text is kept.
            if (!IsPostBack)
            {
                if (vsToChange.Values.Count > 0)
                {
                    ValueRange vr = (ValueRange)vsToChange.Values[0];

                    if (string.Compare(vr.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) != 0)
                    {
                        TextValueFrom.Text = vr.NonQuotedFrom;
                        TextValueTo.Text = vr.NonQuotedTo;
                    }
                }
            }

            // Edited table-type fields are redirected too, not only those given through "fc".
            RedirectIfTable();

            return true;
        }

        /// <summary>
        /// Only TextValueFrom is restricted to doubles here; Page_Load restricts both boxes when
        /// the field came from "fc". For date fields both boxes get today's short date, in the
        /// current culture, on the first request only.
        /// </summary>
        private void SetCurrentFieldControls()
        {
            FieldName.Text = CurrentField.Label;

            if (CurrentField.IsNumeric)
                MaxData.RestrictInputForDouble(TextValueFrom);

            SetDialogTitle();
            SetButtonsVisibility();

            if (!IsPostBack && CurrentField.IsDate)
            {
                TextValueFrom.Text = DateTime.Today.ToShortDateString();
                TextValueTo.Text = DateTime.Today.ToShortDateString();
            }

        }

        /// <summary>
        /// A new field collection is built on each call, chosen by owner type and given the user's
        /// UdfRead right; any owner type other than the three listed throws with a formatted
        /// message.
        /// </summary>
        private void GetFields()
        {
            GetOwnerType();

            switch (OwnerType)
            {
                case "ABENTRY":
                    Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, (oUser.Rights.UdfRead.Value));
                    break;

                case "CSCASE":
                    Fields = new MaxCSCaseFields(Session, m_maxAb, LoginString, (oUser.Rights.UdfRead.Value));
                    break;

                case "OPPORTUNITY":
                    Fields = new MaxOpportunityFields(Session, m_maxAb, LoginString, (oUser.Rights.UdfRead.Value));
                    break;

                default:
                    string msg = string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN"), OwnerType);
                    throw new Exception(msg);
            }

        }

        /// <summary>
        /// On the first request it restores the edited set's condition (DoMatchAll selects index 0,
        /// the "true" item) and rebuilds ValuesList. No-value ranges get the shared no-value item,
        /// entry-key ranges show only their From part, others show DisplayString. Each item value
        /// is ValueString(), which OkButton_Click resolves back into From and To.
        /// </summary>
        private void PrepareIfChange()
        {
            ListItem item;

            if (!GetCurrentFieldToChange())
                return;

            if (!IsPostBack)
            {
                SearchConditions.SelectedIndex = vsToChange.DoMatchAll ? 0 : 1;

                foreach (ValueRange vr in vsToChange.Values)
                {
                    if (string.Compare(vr.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
                        item = new ListItem(Server.HtmlDecode(MxSearchString.NoValueAssignedValue), m_NoValueCodeVal);
                    else if (vsToChange.IsAbEntryKey)
                    {
                        item = new ListItem(Server.HtmlDecode(vr.From.ToString()), vr.ValueString());
                    }
                    else
                    {
                        item = new ListItem(Server.HtmlDecode(vr.DisplayString()), vr.ValueString());
                    }

                    ValuesList.Items.Add(item);
                }

                if (ValuesList.Items.Count > 0)
                    ValuesList.Items[0].Selected = true;

                EnableControls();
            }
        }

        /// <summary>
        /// Change and Remove need a selected item. Panel1 is enabled only from two items on, so one
        /// item leaves it disabled and two enable it. The checkbox is first synced with the list.
        /// </summary>
        private void EnableControls()
        {
            ckSearchNoVal_SetCheckState();
            ActionChange.Enabled = (ValuesList.Items.Count > 0 && ValuesList.SelectedIndex > -1);
            ActionRemove.Enabled = (ValuesList.Items.Count > 0 && ValuesList.SelectedIndex > -1);
            Panel1.Enabled = ValuesList.Items.Count >= 2 ? true : false;
        }

        /// <summary>
        /// A date field takes the date type text even when it is also numeric; the chosen text
        /// fills the placeholder in the title format string.
        /// </summary>
        private void SetDialogTitle()
        {
            if (CurrentField == null)
                return;

            string fieldType;
            if (CurrentField.IsDate)
                fieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_DATE");
            else if (CurrentField.IsNumeric)
                fieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_NUM");
            else
                fieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_ALPHA");

            this.pageTitle.InnerText = string.Format(m_StrResMgr.GetString(-1, "GEN_VAL_SET_TITLE"), fieldType);
        }

        /// <summary>
        /// Entry-key fields get a disabled From box, filled by the picker, a hidden To box and a
        /// picker button whose onclick passes the field's parameter string. The not-range check
        /// runs after the label reset for non-date fields, so its single-value label wins. Calendar
        /// buttons show for date fields only.
        /// </summary>
        private void SetButtonsVisibility()
        {
            if (CurrentField == null)
                return;

            if (CurrentField.IsAbEntryKey)
            {
                TextValueFrom.Enabled = false;
                TextValueTo.Visible = false;
                LabelTo.Visible = false;
                EntryPickerButtonPlaceHolder.Visible = true;

                EntryPickerButton.Attributes["onclick"] = string.Format("return openEntryPicker(\"{0}\");", CurrentField.EntryPickerParameterString);
            }

            if (!CurrentField.IsDate)
            {
                LabelFrom.Text = m_StrResMgr.GetString(-1, "FLD_VAL_SET_FROM");
                LabelTo.Text = m_StrResMgr.GetString(-1, "FLD_VAL_SET_TO");
            }

            if (CurrentField.IsNotRange)
            {
                LabelFrom.Text = m_StrResMgr.GetString(-1, "FLD_VAL_SET_VAL");
                TextValueTo.Visible = false;
                LabelTo.Visible = false;
            }

            phCalBtnFrom.Visible = CurrentField.IsDate;
            phCalBtnTo.Visible = CurrentField.IsDate;
        }

        /// <summary>
        /// Upper-casing lets "cscase" match the "CSCASE" case in GetFields; without the parameter
        /// the owner type is "ABENTRY".
        /// </summary>
        private void GetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
            {
                OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            }
            else
                OwnerType = "ABENTRY";
        }

        /// <summary>
        /// For a user-defined field without a cached definition, it reads definitions first through
        /// UDF access and then through detail-field access; if both lists are empty it returns
        /// without redirecting. The first definition found is cached on CurrentField. Table fields
        /// and profile fields are sent on with the full query string, so the table dialog gets the
        /// same parameters.
        /// </summary>
        private void RedirectIfTable()
        {
            if (CurrentField.Type == (int)eMaxField.USERDEF)
            {
                if (CurrentField.Definition == null)
                {
                    UdfDefinitionList udfList;
                    udfList = UdfManager.ReadUdfDefinitionList(Session, m_maxAb.CreateUdfAccess(LoginString), OwnerType, CurrentField.Key);

                    if (udfList.Count == 0)
                    {
                        udfList = UdfManager.ReadUdfDefinitionList(Session, m_maxAb.CreateDetailFieldAccess(this.LoginString), OwnerType, CurrentField.Key);
                        if (udfList.Count == 0)
                            return;
                    }
                    CurrentField.Definition = udfList.Item(0);
                }

                if (CurrentField.Definition != null)
                    if (CurrentField.Definition.DataType == (int)eMaxDataType.TABLE)
                        Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString);
            }
            else if (CurrentField.Type == (int)eMaxField.PROFILE)
                Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString);
        }

        /// <summary>
        /// An empty From box returns true without adding, which lets OK go on to its default value.
        /// Input is HTML-encoded before the range is built and the display text decoded. For entry
        /// keys the item shows the entry name and stores the name paired with the picked key; the
        /// picker result and From box are then cleared. Clearing the selection before adding leaves
        /// only the new item selected.
        /// </summary>
        private bool AddValueToTheList()
        {
            if (TextValueFrom.Text == "")
                return true;

            if (ValidateInput())
            {
                ListItem item;

                string from = Server.HtmlEncode(TextValueFrom.Text);
                string to = Server.HtmlEncode(TextValueTo.Text);

                if (CurrentField.IsAbEntryKey)
                {
                    to = Server.HtmlEncode(this.EntryPickerResult.Value);
                    item = new ListItem(Server.HtmlDecode(new ValueRange(from, string.Empty).DisplayString()), new ValueRange(from, to).ValueString());
                    EntryPickerResult.Value = string.Empty;
                    TextValueFrom.Text = string.Empty;
                }
                else
                {
                    item = new ListItem(Server.HtmlDecode(new ValueRange(from, to).DisplayString()), new ValueRange(from, to).ValueString());
                }

                ValuesList.SelectedIndex = -1;
                item.Selected = true;
                ValuesList.Items.Add(item);

                EnableControls();
                return true;
            }
            else
            {
                EnableControls();
                return false;
            }
        }

        /// <summary>
        /// Date fields copy From into an empty To, parse both in the current culture and reject
        /// From later than To; a parse error alerts with the culture's short date pattern
        /// upper-cased. Numeric To is optional, but From 10 with To 5 is rejected. Entry keys fail
        /// without an alert when nothing was picked. Other fields compare strings with CompareTo,
        /// so To "a" against From "b" fails.
        /// </summary>
        private bool ValidateInput()
        {
            if (CurrentField.IsDate)
            {
                try
                {
                    if (TextValueTo.Text.Trim() == string.Empty)
                        TextValueTo.Text = TextValueFrom.Text;

                    DateTime from = DateTime.Parse(TextValueFrom.Text);
                    if (from.Ticks - DateTime.Parse(TextValueTo.Text).Ticks > 0)
                    {
                        SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_DATE_ORDER"));
                        return false;
                    }
                }
                catch (Exception)
                {
                    SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_DATE_FORMAT"), System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.ToUpper()));
                    return false;
                }
            }
            else if (CurrentField.IsNumeric)
            {
                double from, to;

                try
                {
                    from = Convert.ToDouble(TextValueFrom.Text.Trim());
                    if (TextValueTo.Text.Trim() != string.Empty)
                    {
                        to = Convert.ToDouble(TextValueTo.Text.Trim());
                        if (to < from)
                        {
                            SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_VALUE"));
                            return false;
                        }
                    }
                }
                catch
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_NUM"));
                    return false;
                }
            }
            else if (CurrentField.IsAbEntryKey)
            {
                if (EntryPickerResult.Value == string.Empty)
                {
                    return false;
                }
            }
            else
            {
                if (TextValueTo.Text.Trim() != string.Empty && TextValueTo.Text.CompareTo(TextValueFrom.Text) < 0)
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_VALUE"));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When the list is empty, the typed value is added first, and invalid input stops the
        /// close.
        /// </summary>
        protected void OkButton_Click(object sender, System.EventArgs e)
        {
            // There are no items in the list and the last item is invalid.

            if (ValuesList.Items.Count == 0)
            {
                if (!AddValueToTheList())
                {
                    return;
                }
            }

            ValueSet vs;
            ArrayList vsClasses;

            // With a known field a new set is built and keeps the previous IsEqual; otherwise the
            // set at index in "advSearchValuesToChange" is reused with its values cleared.
            if (CurrentField != null)
            {
                vs = new ValueSet(CurrentField);
                vs.IsEqual = this.bPrevIsEqual;
            }
            else
            {
                vsClasses = (ArrayList)Session["advSearchValuesToChange"];
                vs = (ValueSet)vsClasses[index];
                if (vs.Count > 0)
                    vs.Values.Clear();
            }

            vs.SetConditions(SearchConditions.SelectedItem.Value.ToString() == "true" ? true : false);

            if (ValuesList.Items.Count != 0)
            {
                // Each item value is resolved back into From and To by ValueRange.ResolveValue, so
                // the list order becomes the set's order.
                for (int i = 0; i < ValuesList.Items.Count; i++)
                {
                    ValueRange vr = new ValueRange("", "");
                    vr.ResolveValue(ValuesList.Items[i].Value);
                    vs.Add(vr.From, vr.To);
                }
            }
            else if (CurrentField.IsDate)
            {
                // The list can still be empty when the From box was blank; the set then gets a
                // default: today's date, quoted, at both ends for dates, '0' for numbers and an
                // empty quoted string otherwise.
                vs.Add("'" + DateTime.Now.ToShortDateString() + "'", "'" + DateTime.Now.ToShortDateString() + "'");
            }
            else if (CurrentField.IsNumeric)
            {
                vs.Add("'0'", "");
            }
            else
            {
                vs.Add("''", "");
            }

            // The set is appended to the existing "advSearchValues" list, or to a new list, and
            // stored back under the same key.
            ArrayList arr = (Session["advSearchValues"] == null) ? new ArrayList() : (ArrayList)Session["advSearchValues"];
            arr.Add(vs);

            Session.Remove("advSearchValues");
            Session.Add("advSearchValues", arr);

            // The startup script closes the popup once the response reaches the browser.
            this.Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
        }

        protected void ActionAdd_Click(object sender, System.EventArgs e)
        {
            AddValueToTheList();
        }

        /// <summary>
        /// Needs non-empty From text, a selected item and valid input; it rewrites the selected
        /// item's text and value the same way Add builds them, without adding an item.
        /// </summary>
        protected void ActionChange_Click(object sender, System.EventArgs e)
        {
            if (TextValueFrom.Text != "")
            {
                if ((ValuesList.SelectedItem != null) && ValidateInput())
                {
                    string from = Server.HtmlEncode(TextValueFrom.Text);
                    string to = Server.HtmlEncode(TextValueTo.Text);

                    if (CurrentField.IsAbEntryKey)
                    {
                        to = Server.HtmlEncode(this.EntryPickerResult.Value);
                        ValuesList.Items[ValuesList.SelectedIndex].Text = Server.HtmlDecode(new ValueRange(from, "").DisplayString());
                        ValuesList.Items[ValuesList.SelectedIndex].Value = new ValueRange(from, to).ValueString();
                        EntryPickerResult.Value = string.Empty;
                        TextValueFrom.Text = string.Empty;
                    }
                    else
                    {
                        ValuesList.Items[ValuesList.SelectedIndex].Text = Server.HtmlDecode(new ValueRange(from, to).DisplayString());
                        ValuesList.Items[ValuesList.SelectedIndex].Value = new ValueRange(from, to).ValueString();
                    }
                    EnableControls();
                }
            }
        }

        /// <summary>
        /// After removal the previous item is selected, or the first when index 0 was removed;
        /// removing index 2 of four items selects index 1.
        /// </summary>
        protected void ActionRemove_Click(object sender, System.EventArgs e)
        {
            if (ValuesList.SelectedItem != null)
            {
                int remIndex = ValuesList.SelectedIndex;
                ValuesList.Items.Remove(ValuesList.SelectedItem);

                if (ValuesList.Items.Count > 0)
                {
                    if (remIndex > 0)
                        ValuesList.SelectedIndex = remIndex - 1;
                    else
                        ValuesList.SelectedIndex = 0;
                }
                EnableControls();
            }
        }

        protected void CancelButton_Click(object sender, System.EventArgs e)
        {
            this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
        }

        /// <summary>
        /// Checking adds the no-value item and makes it the only selection. Unchecking removes the
        /// first item whose value matches exactly, case-sensitive here, and the break ends the loop
        /// right after the collection changes. The first remaining item is then selected.
        /// </summary>
        protected void ckSearchNoVal_CheckedChanged(object sender, System.EventArgs e)
        {

            if (ckSearchNoVal.Checked)
            {
                ListItem item;

                item = new ListItem(Server.HtmlDecode(MxSearchString.NoValueAssignedValue), this.m_NoValueCodeVal);

                ValuesList.SelectedIndex = -1;
                item.Selected = true;
                ValuesList.Items.Add(item);

                this.EnableControls();
            }
            else
            {
                foreach (ListItem li in this.ValuesList.Items)
                {
                    if (string.Compare(li.Value, this.m_NoValueCodeVal, false) == 0)
                    {
                        this.ValuesList.Items.Remove(li);
                        break;
                    }
                }
                if (this.ValuesList.Items.Count > 0)
                {
                    this.ValuesList.SelectedIndex = 0;
                }

                this.EnableControls();
            }

        }

        /// <summary>
        /// The box is checked when any item value equals the no-value value ignoring case, so it
        /// follows the list after every change that calls EnableControls.
        /// </summary>
        private void ckSearchNoVal_SetCheckState()
        {
            this.ckSearchNoVal.Checked = false;
            foreach (ListItem li in this.ValuesList.Items)
            {
                if (string.Compare(li.Value, this.m_NoValueCodeVal, true) == 0)
                {
                    this.ckSearchNoVal.Checked = true;
                    break;
                }
            }

        }

        private void ValuesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        #region Web Form Designer generated code
        /// <summary>
        /// Interface strings and DataBind run before base.OnInit, so m_StrResMgr is set before
        /// Page_Load and the event handlers use it.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            SetInterfaceStrings();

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
            this.EntryPickerButton.Click += new System.EventHandler(this.EntryPickerButton_Click);
        }
        #endregion

        /// <summary>
        /// After the client-side picker has put an entry key into EntryPickerResult, the entry's
        /// name is looked up and shown in the From box. The key stays in the hidden field, where
        /// Add and Change read it as the To part.
        /// </summary>
        private void EntryPickerButton_Click(object sender, System.EventArgs e)
        {
            if (EntryPickerResult.Value != string.Empty)
            {
                AbEntryAccess abAccess = m_maxAb.CreateAbEntryAccess(LoginString);
                TextValueFrom.Text = MaxData.getEntryName(abAccess, EntryPickerResult.Value);
            }

            EnableControls();
        }

    }
}
