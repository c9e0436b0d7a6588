// Stand-in for System.Web.Mobile (ASP.NET mobile controls): the base of the mobile controls, their style and enums.
using System.Drawing;
using System.Web.UI.MobileControls.Adapters;

namespace System.Web.UI.MobileControls
{
    public enum Alignment { NotSet, Left, Center, Right }
    public enum Wrapping { NotSet, Wrap, NoWrap }
    public enum BooleanOption { NotSet = -1, False = 0, True = 1 }
    public enum FontSize { NotSet, Normal, Small, Large }

    /// <summary>Font of a mobile control; kept in the control's view state.</summary>
    public class FontInfo
    {
        private readonly StateBag state;

        internal FontInfo(StateBag state)
        {
            this.state = state;
        }

        public BooleanOption Bold
        {
            get { object o = state["Font.Bold"]; return o == null ? BooleanOption.NotSet : (BooleanOption)o; }
            set { state["Font.Bold"] = value; }
        }

        public FontSize Size
        {
            get { object o = state["Font.Size"]; return o == null ? FontSize.NotSet : (FontSize)o; }
            set { state["Font.Size"] = value; }
        }
    }

    /// <summary>The look of a mobile control: layout (alignment, wrapping) and format (font, colour).</summary>
    public class Style
    {
        private readonly MobileControl control;

        internal Style(MobileControl control)
        {
            this.control = control;
        }

        public Alignment Alignment { get { return control.Alignment; } }
        public Wrapping Wrapping { get { return control.Wrapping; } }
        public FontInfo Font { get { return control.Font; } }
        public Color ForeColor { get { return control.ForeColor; } }
    }

    /// <summary>
    /// A mobile control renders through its adapter when Web.config's &lt;mobileControls&gt; names one for its type,
    /// else itself, as plain HTML.
    /// </summary>
    public abstract class MobileControl : Control
    {
        private IControlAdapter adapter;
        private bool adapterLooked;

        public MobilePage MobilePage
        {
            get { return Page as MobilePage; }
        }

        public IControlAdapter Adapter
        {
            get
            {
                if (!adapterLooked)
                {
                    adapterLooked = true;
                    adapter = AdapterRegistry.Create(this);
                }
                return adapter;
            }
        }

        public Style Style
        {
            get { return new Style(this); }
        }

        public virtual Alignment Alignment
        {
            get { object o = ViewState["Alignment"]; return o == null ? Alignment.NotSet : (Alignment)o; }
            set { ViewState["Alignment"] = value; }
        }

        public virtual Wrapping Wrapping
        {
            get { object o = ViewState["Wrapping"]; return o == null ? Wrapping.NotSet : (Wrapping)o; }
            set { ViewState["Wrapping"] = value; }
        }

        public virtual FontInfo Font
        {
            get { return new FontInfo(ViewState); }
        }

        public virtual Color ForeColor
        {
            get { object o = ViewState["ForeColor"]; return o == null ? Color.Empty : (Color)o; }
            set { ViewState["ForeColor"] = value; }
        }

        /// <summary>Whether a line break follows the control.</summary>
        public virtual bool BreakAfter
        {
            get { object o = ViewState["BreakAfter"]; return o == null || (bool)o; }
            set { ViewState["BreakAfter"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            HtmlMobileTextWriter mobileWriter = writer as HtmlMobileTextWriter ?? new HtmlMobileTextWriter(writer);
            if (Adapter != null)
                Adapter.Render(mobileWriter);
            else
                RenderHtml(mobileWriter);
        }

        /// <summary>The control's own HTML.</summary>
        protected internal virtual void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            RenderChildren(writer);
            writer.ExitLayout(Style, BreakAfter);
        }

        /// <summary>A URL as written: "~/" resolved, anything else left relative to the page.</summary>
        internal string Url(string url)
        {
            if (string.IsNullOrEmpty(url))
                return "";
            return url.StartsWith("~") ? ResolveUrl(url) : url;
        }
    }
}
