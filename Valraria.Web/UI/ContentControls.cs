using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.Web.UI
{
    /// <summary>
    /// Base of the content controls a tabbed dialog shows in its tabs: they reach the dialog
    /// (TabDialog), answer its footer actions (DoAction), keep their data when the tab is left
    /// (SaveData) and redraw themselves (RefreshContent).
    /// </summary>
    public partial class MaxContentControl : UserControl
    {
        private MaxTabbedDialog m_TabDialog;

        /// <summary>The dialog the control is shown in.</summary>
        public MaxTabbedDialog TabDialog
        {
            get { return m_TabDialog ?? Page as MaxTabbedDialog; }
            set { m_TabDialog = value; }
        }

        /// <summary>The record chosen in the control (a note, a document, …).</summary>
        public string SelectedKey
        {
            get { return (string)ViewState["SelectedKey"] ?? ""; }
            set { ViewState["SelectedKey"] = value ?? ""; }
        }

        /// <summary>The content control this one hosts (a tab that shows another tab's content), else this one.</summary>
        public MaxContentControl InnerContent
        {
            get { return FindInner(this) ?? this; }
        }

        private static MaxContentControl FindInner(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is MaxContentControl)
                    return (MaxContentControl)child;
                MaxContentControl inner = FindInner(child);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>Shows the control's data again.</summary>
        public virtual void RefreshContent()
        {
        }

        /// <summary>Carries out a footer action; false stops the dialog from going on with it.</summary>
        public virtual bool DoAction(MaxActionEnum Action)
        {
            return true;
        }

        /// <summary>Keeps the control's data (when its tab is left or the dialog saves); false when it cannot.</summary>
        public virtual bool SaveData()
        {
            return true;
        }

        /// <summary>Tells the dialog that the control changed its record.</summary>
        protected void OnContentUpdate()
        {
            if (TabDialog != null)
                TabDialog.ContentUpdated();
        }

        /// <summary>Hides a list (and its label) that has no items; else the label shows the text.</summary>
        public static void HideEmptyDropDownList(string labelText, Label label, ListControl list)
        {
            bool empty = list.Items.Count == 0;
            list.Visible = !empty;
            label.Visible = !empty;
            if (!empty)
                label.Text = labelText;
        }
    }

    /// <summary>A tab of the address book entry dialog.</summary>
    public partial class MaxAbContentControl : MaxContentControl
    {
        public new MaxTabbedAbDialog TabDialog
        {
            get { return (MaxTabbedAbDialog)base.TabDialog; }
        }

        public AbEntry CurrentEntry
        {
            get { return TabDialog.CurrentEntry; }
            set { TabDialog.CurrentEntry = value; }
        }
    }

    /// <summary>A tab of the case dialog.</summary>
    public partial class MaxCaseContentControl : MaxContentControl
    {
        public new MaxTabbedCaseDialog TabDialog
        {
            get { return (MaxTabbedCaseDialog)base.TabDialog; }
        }

        public CSCase CurrentEntry
        {
            get { return TabDialog.CurrentEntry; }
            set { TabDialog.CurrentEntry = value; }
        }
    }

    /// <summary>A tab of the opportunity dialog.</summary>
    public partial class MaxOpportunityContentControl : MaxContentControl
    {
        public new MaxTabbedOpportunityDialog TabDialog
        {
            get { return (MaxTabbedOpportunityDialog)base.TabDialog; }
            set { base.TabDialog = value; }
        }

        public Opportunity CurrentEntry
        {
            get { return TabDialog.CurrentEntry; }
            set { TabDialog.CurrentEntry = value; }
        }
    }

    /// <summary>A tab of the campaign dialog.</summary>
    public partial class MaxCampaignContentControl : MaxContentControl
    {
        public new MaxTabbedCampaignDialog TabDialog
        {
            get { return (MaxTabbedCampaignDialog)base.TabDialog; }
            set { base.TabDialog = value; }
        }

        public Campaign CurrentEntry
        {
            get { return TabDialog.CurrentEntry; }
            set { TabDialog.CurrentEntry = value; }
        }
    }

    /// <summary>
    /// A tab of a global edit dialog: the values of its inputs are kept in the dialog's
    /// MainContentDataStorage under their control key (the control's ID), so they survive tab
    /// switches until the global edit is applied.
    /// </summary>
    public partial class MaxGlobalEditContentControl : MaxContentControl
    {
        /// <summary>The control was shown before on this dialog (a post back that is no tab switch).</summary>
        protected bool Custom_IsPostBack
        {
            get { return Page.IsPostBack && (TabDialog == null || !TabDialog.IsWindowSwitch); }
        }

        /// <summary>The key a control's value is kept under.</summary>
        protected string CtrlKey(Control control)
        {
            return control.ID;
        }

        /// <summary>Keeps the values of all the control's inputs.</summary>
        public override bool SaveData()
        {
            if (TabDialog != null)
                SaveInputs(this, TabDialog.MainContentDataStorage);
            return true;
        }

        private void SaveInputs(Control parent, Hashtable storage)
        {
            foreach (Control child in parent.Controls)
            {
                if (!string.IsNullOrEmpty(child.ID))
                {
                    string value = ValueOf(child);
                    if (value != null)
                        storage[CtrlKey(child)] = value;
                }
                if (!(child is ListControl))
                    SaveInputs(child, storage);
            }
        }

        /// <summary>Keeps a value under a key.</summary>
        protected void SaveControlData(string key, string value, Hashtable storage)
        {
            storage[key] = value;
        }

        /// <summary>Gives the control the value kept under the key, when the key is the control's.</summary>
        protected void LoadControlData(string key, Control control, Hashtable storage)
        {
            if (key == null || storage == null || storage[key] == null)
                return;
            if (key == control.UniqueID || key == CtrlKey(control))
                SetValue(control, storage[key].ToString());
        }

        /// <summary>Gives the control the value kept under its control key, if one was kept.</summary>
        protected void RestoreCtrlValue(Control control)
        {
            if (TabDialog == null)
                return;
            object value = TabDialog.MainContentDataStorage[CtrlKey(control)];
            if (value != null)
                SetValue(control, value.ToString());
        }

        private static string ValueOf(Control control)
        {
            if (control is CheckBox) return ((CheckBox)control).Checked.ToString();
            if (control is MaxComboBox) return ((MaxComboBox)control).Value;
            if (control is ListControl) return ((ListControl)control).SelectedValue;
            if (control is TextBox) return ((TextBox)control).Text;
            if (control is HiddenField) return ((HiddenField)control).Value;
            if (control is HtmlInputCheckBox) return ((HtmlInputCheckBox)control).Checked.ToString();
            if (control is HtmlInputControl) return ((HtmlInputControl)control).Value;
            if (control is HtmlTextArea) return ((HtmlTextArea)control).Value;
            if (control is HtmlSelect) return ((HtmlSelect)control).Value;
            return null;
        }

        private static void SetValue(Control control, string value)
        {
            if (control is CheckBox) ((CheckBox)control).Checked = value == bool.TrueString;
            else if (control is MaxComboBox) ((MaxComboBox)control).Value = value;
            else if (control is ListControl)
            {
                ListItem item = ((ListControl)control).Items.FindByValue(value);
                if (item != null)
                {
                    ((ListControl)control).ClearSelection();
                    item.Selected = true;
                }
            }
            else if (control is TextBox) ((TextBox)control).Text = value;
            else if (control is HiddenField) ((HiddenField)control).Value = value;
            else if (control is HtmlInputCheckBox) ((HtmlInputCheckBox)control).Checked = value == bool.TrueString;
            else if (control is HtmlInputControl) ((HtmlInputControl)control).Value = value;
            else if (control is HtmlTextArea) ((HtmlTextArea)control).Value = value;
            else if (control is HtmlSelect) ((HtmlSelect)control).Value = value;
        }
    }

    /// <summary>A tab of the address book global edit dialog.</summary>
    public partial class MaxAbGlobalEditContentControl : MaxGlobalEditContentControl
    {
        public new MaxTabbedAbGlobalEditDialog TabDialog
        {
            get { return (MaxTabbedAbGlobalEditDialog)base.TabDialog; }
        }
    }

    /// <summary>A tab of the case global edit dialog (a case dialog).</summary>
    public partial class MaxCsCaseGlobalEditContentControl : MaxGlobalEditContentControl
    {
        public new MaxTabbedCaseDialog TabDialog
        {
            get { return (MaxTabbedCaseDialog)base.TabDialog; }
        }
    }

    /// <summary>A tab of the opportunity global edit dialog (an opportunity dialog).</summary>
    public partial class MaxOpportunityGlobalEditContentControl : MaxGlobalEditContentControl
    {
        public new MaxTabbedOpportunityDialog TabDialog
        {
            get { return (MaxTabbedOpportunityDialog)base.TabDialog; }
        }
    }
}
