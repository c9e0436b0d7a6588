using System;
using System.Web.UI;

// What the web administrator portal's pages call of the shared web classes that the rest of
// Valraria.Web doesn't have.
namespace Valraria.Web.UI.Webcontrols
{
    public partial class TriStateCheckBox
    {
        private CheckState? loadedValue;

        /// <summary>
        /// Raised when a postback changed the state.
        /// </summary>
        public event EventHandler CheckValueChanged;

        /// <summary>
        /// Whether a click on the box posts the page back at once.
        /// </summary>
        public bool AutoPostBack
        {
            get { return ViewState["AutoPostBack"] is bool && (bool)ViewState["AutoPostBack"]; }
            set { ViewState["AutoPostBack"] = value; }
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            loadedValue = Value;
        }

        /// <summary>
        /// The posted state is in by now: a change from the state the page had tells the handlers.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (loadedValue.HasValue && loadedValue.Value != Value && CheckValueChanged != null)
                CheckValueChanged(this, EventArgs.Empty);
            loadedValue = null;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (AutoPostBack && Enabled && Page != null)
                writer.Write("<script type=\"text/javascript\">(function () { var box = document.getElementById('" + ClientID
                    + "').getElementsByTagName('input')[1]; var click = box.onclick; box.onclick = function () { click.call(box); "
                    + Page.ClientScript.GetPostBackEventReference(this, string.Empty) + "; }; })();</script>");
        }
    }
}
