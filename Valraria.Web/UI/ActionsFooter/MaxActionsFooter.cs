using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI.ActionsFooter
{
    /// <summary>
    /// The actions a dialog's footer (or a content tab) asks for. The upper-case names stand for
    /// the same actions as their mixed-case twins.
    /// </summary>
    public enum MaxActionEnum
    {
        NonSpecific,
        OK,
        Save,
        Cancel,
        Close,
        Edit,
        Add,
        Delete,
        Download,
        Upload,
        Help,
        Resolve,
        Reset,
        ActionUpdate,
        Prev,
        MyShortcuts,
        ClearFilter,
        CancelAdd,
        CancelEdit,
        CANCEL_NEW,
        DELETE_SELECTED,
        ClickSaveButton,
        ClickCloseButton,
        CancelOfSwitchingToEditMode,
        SAVE = Save,
        Update = Save,
        CANCEL = Cancel,
        CLOSE = Close,
        EDIT = Edit,
        NEW = Add,
        DELETE = Delete
    }

    /// <summary>The action of a footer button that was clicked.</summary>
    public partial class MaxActionEventArgs : EventArgs
    {
        public MaxActionEventArgs(MaxActionEnum actionButton)
        {
            ActionButton = actionButton;
        }

        public MaxActionEnum ActionButton { get; private set; }
    }

    /// <summary>
    /// The button row at the foot of a tabbed dialog. Viewing a record it offers Add, Edit,
    /// Delete, Download and Close; editing one (SwitchMode after the dialog's Mode changed) OK,
    /// Save and Cancel. A click posts back and raises ActionClick with the button's action.
    /// </summary>
    public partial class MaxActionsFooter : WebControl, IPostBackEventHandler
    {
        public delegate bool MaxActionEventHandler(object sender, MaxActionEventArgs args);

        public event MaxActionEventHandler ActionClick;

        private static readonly MaxActionEnum[] ViewButtons = { MaxActionEnum.Add, MaxActionEnum.Edit, MaxActionEnum.Delete, MaxActionEnum.Download, MaxActionEnum.Close };
        private static readonly MaxActionEnum[] EditButtons = { MaxActionEnum.OK, MaxActionEnum.Save, MaxActionEnum.Cancel };

        private readonly ArrayList m_CustomButtons = new ArrayList();

        public MaxActionsFooter() : base(HtmlTextWriterTag.Div)
        {
            CssClass = "actions_footer";
        }

        /// <summary>The footer shows the buttons for editing (true) or for viewing (false).</summary>
        public bool EditMode
        {
            get { return ViewState["EditMode"] != null && (bool)ViewState["EditMode"]; }
            set { ViewState["EditMode"] = value; }
        }

        private string Key(string what, MaxActionEnum action) { return what + (int)action; }

        private string ButtonText(MaxActionEnum action)
        {
            string text = (string)ViewState[Key("Text", action)];
            if (text != null)
                return text;
            switch (action)
            {
                case MaxActionEnum.OK: return "OK";
                case MaxActionEnum.Save: return "Save";
                case MaxActionEnum.Cancel: return "Cancel";
                case MaxActionEnum.Close: return "Close";
                case MaxActionEnum.Edit: return "Edit";
                case MaxActionEnum.Add: return "Add";
                case MaxActionEnum.Delete: return "Delete";
                case MaxActionEnum.Download: return "Download";
                default: return action.ToString();
            }
        }

        private void SetText(MaxActionEnum action, string text) { ViewState[Key("Text", action)] = text; }

        public bool IsButtonEnabled(MaxActionEnum action)
        {
            return ViewState[Key("Disabled", action)] == null || !(bool)ViewState[Key("Disabled", action)];
        }

        public void EnableButton(MaxActionEnum action, bool enable) { ViewState[Key("Disabled", action)] = !enable; }

        public bool IsButtonShown(MaxActionEnum action)
        {
            object shown = ViewState[Key("Shown", action)];
            if (shown != null)
                return (bool)shown;
            // OK and Download appear once a dialog names their text or shows them.
            return action != MaxActionEnum.OK && action != MaxActionEnum.Download;
        }

        public void ShowButton(MaxActionEnum action, bool show) { ViewState[Key("Shown", action)] = show; }

        /// <summary>Client script run before the button posts back (a false return stops it).</summary>
        public void SetOnClick(MaxActionEnum action, string script) { ViewState[Key("OnClick", action)] = script ?? ""; }

        public void setOKBtnText(string text) { SetText(MaxActionEnum.OK, text); ShowButton(MaxActionEnum.OK, true); }
        public void SetSaveBtnText(string text) { SetText(MaxActionEnum.Save, text); }
        public void SetCancelBtnText(string text) { SetText(MaxActionEnum.Cancel, text); }
        public void SetCloseBtnText(string text) { SetText(MaxActionEnum.Close, text); }
        public void SetEditBtnText(string text) { SetText(MaxActionEnum.Edit, text); }
        public void SetAddBtnText(string text) { SetText(MaxActionEnum.Add, text); }
        public void SetDeleteBtnText(string text) { SetText(MaxActionEnum.Delete, text); }
        public void SetDownloadBtnText(string text) { SetText(MaxActionEnum.Download, text); }

        public void DisableCancelButton()
        {
            ShowButton(MaxActionEnum.Cancel, false);
        }

        /// <summary>Shows the buttons that fit the dialog's mode: editing for New and Edit, viewing otherwise.</summary>
        public void SwitchMode()
        {
            MaxTabbedDialog dialog = Page as MaxTabbedDialog;
            if (dialog != null)
                EditMode = dialog.Mode == MaxTabbedDialogMode.New || dialog.Mode == MaxTabbedDialogMode.Edit || dialog.Mode == MaxTabbedDialogMode.Global;
            else
                EditMode = !EditMode;
        }

        /// <summary>Adds a button of the page's own after the standard ones; it runs the client script.</summary>
        public void AddCustomButton(string text, string onClickScript)
        {
            m_CustomButtons.Add(new string[] { text, onClickScript ?? "" });
        }

        public string GetSaveButtonPostbackReference()
        {
            return Page.ClientScript.GetPostBackEventReference(this, ((int)MaxActionEnum.Save).ToString());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Every action may be posted: pages also post Save through GetSaveButtonPostbackReference.
            foreach (int value in Enum.GetValues(typeof(MaxActionEnum)))
                Page.ClientScript.RegisterForEventValidation(UniqueID, value.ToString());
            foreach (MaxActionEnum action in EditMode ? EditButtons : ViewButtons)
                if (IsButtonShown(action))
                    RenderButton(writer, action, ButtonText(action));
            foreach (string[] custom in m_CustomButtons)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, custom[0]);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "actions_footer_button");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, custom[1]);
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.Write(" ");
            }
        }

        private void RenderButton(HtmlTextWriter writer, MaxActionEnum action, string text)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + (int)action);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, text);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "actions_footer_button");
            if (!IsButtonEnabled(action))
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            string onClick = (string)ViewState[Key("OnClick", action)] ?? "";
            string postBack = Page.ClientScript.GetPostBackEventReference(this, ((int)action).ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                onClick.Length > 0 ? "var go = (function() { " + onClick + " })(); if (go !== false) " + postBack + ";" : postBack + ";");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(" ");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int value;
            if (!int.TryParse(eventArgument, out value) || !Enum.IsDefined(typeof(MaxActionEnum), value))
                return;
            MaxActionEnum action = (MaxActionEnum)value;
            if (ActionClick != null)
                ActionClick(this, new MaxActionEventArgs(action));
        }
    }
}
