using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI.Webcontrols
{
    /// <summary>
    /// A check box with a third, undefined state (an access right that is neither granted nor
    /// refused here). A click moves it on: unchecked, checked, undefined; the state is posted.
    /// </summary>
    public partial class TriStateCheckBox : WebControl, IPostBackDataHandler
    {
        public enum CheckState
        {
            Unchecked = 0,
            Checked = 1,
            Undefined = 2
        }

        public TriStateCheckBox() : base(HtmlTextWriterTag.Span) { }

        public CheckState Value
        {
            get { return ViewState["Value"] == null ? CheckState.Unchecked : (CheckState)ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "tristate");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string hiddenId = ClientID + "_value";
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, hiddenId);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ((int)Value).ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            if (Value == CheckState.Checked)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            if (!Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                "var h = document.getElementById('" + hiddenId + "'); var v = (parseInt(h.value, 10) + 1) % 3; h.value = v;"
                + " this.checked = (v == 1); this.indeterminate = (v == 2);");
            writer.AddAttribute("data-indeterminate", Value == CheckState.Undefined ? "1" : "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (Value == CheckState.Undefined)
                writer.Write("<script type=\"text/javascript\">document.getElementById('" + ClientID + "').getElementsByTagName('input')[1].indeterminate = true;</script>");
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int posted;
            if (!int.TryParse(postCollection[postDataKey], out posted) || posted < 0 || posted > 2 || (CheckState)posted == Value)
                return false;
            Value = (CheckState)posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
