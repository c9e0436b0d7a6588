using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
    /// <summary>
    /// A toolbar button of the tabbed dialogs and content tabs: an image (and text) that runs its
    /// client script (OnClickMethod), if any, then posts back and raises Click. A disabled button, or one the
    /// user lacks the right for (DisabledAccess), shows its disabled image and does nothing.
    /// </summary>
    public partial class MaxToolbarButton : WebControl, IPostBackEventHandler
    {
        public event EventHandler Click;

        public MaxToolbarButton() : base(HtmlTextWriterTag.A) { }

        public MaxToolbarButton(string imageUrl) : this()
        {
            ImageUrl = imageUrl;
        }

        public string ImageUrl
        {
            get { return (string)ViewState["ImageUrl"] ?? ""; }
            set { ViewState["ImageUrl"] = value; }
        }

        public string DisabledImageUrl
        {
            get { return (string)ViewState["DisabledImageUrl"] ?? ""; }
            set { ViewState["DisabledImageUrl"] = value; }
        }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string Tooltip
        {
            get { return (string)ViewState["Tooltip"] ?? ""; }
            set { ViewState["Tooltip"] = value; }
        }

        /// <summary>Client script run on a click before the post back; it returns false to stop the post back.</summary>
        public string OnClickMethod
        {
            get { return (string)ViewState["OnClickMethod"] ?? ""; }
            set { ViewState["OnClickMethod"] = value; }
        }

        public bool Disabled
        {
            get { return ViewState["Disabled"] != null && (bool)ViewState["Disabled"]; }
            set { ViewState["Disabled"] = value; }
        }

        /// <summary>The user lacks the right for this button's action; it stays disabled whatever Disabled says.</summary>
        public bool DisabledAccess
        {
            get { return ViewState["DisabledAccess"] != null && (bool)ViewState["DisabledAccess"]; }
            set { ViewState["DisabledAccess"] = value; }
        }

        protected bool IsInactive
        {
            get { return Disabled || DisabledAccess; }
        }

        protected virtual string ClickScript()
        {
            string postBack = Page.ClientScript.GetPostBackEventReference(this, "") + "; return false;";
            return OnClickMethod.Length > 0 ? OnClickMethod.TrimEnd().TrimEnd(';') + "; " + postBack : postBack;
        }

        protected virtual string CurrentImageUrl
        {
            get { return IsInactive && DisabledImageUrl.Length > 0 ? DisabledImageUrl : ImageUrl; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, IsInactive ? "toolbar_button_disabled" : "toolbar_button");
            if (Tooltip.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Tooltip);
            if (!IsInactive)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ClickScript());
            }
            if (!Visible)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (CurrentImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, CurrentImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, Tooltip);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            if (Text.Length > 0)
                writer.WriteEncodedText(Text);
        }

        public virtual void RaisePostBackEvent(string eventArgument)
        {
            if (!IsInactive)
                OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }
    }

    /// <summary>A toolbar button that stays pressed or released; each click flips Toggled and raises Click.</summary>
    public partial class MaxToolbarToggleButton : MaxToolbarButton
    {
        public MaxToolbarToggleButton() { }

        public MaxToolbarToggleButton(string imageUrl) : base(imageUrl) { }

        public bool Toggled
        {
            get { return ViewState["Toggled"] != null && (bool)ViewState["Toggled"]; }
            set { ViewState["Toggled"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (Toggled)
                writer.AddStyleAttribute("border-style", "inset");
        }

        public override void RaisePostBackEvent(string eventArgument)
        {
            if (IsInactive)
                return;
            Toggled = !Toggled;
            OnClick(EventArgs.Empty);
        }
    }

    /// <summary>A gap between toolbar buttons.</summary>
    public partial class MaxToolbarSeparator : WebControl
    {
        public MaxToolbarSeparator() : base(HtmlTextWriterTag.Span)
        {
            CssClass = "toolbar_separator";
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("&nbsp;|&nbsp;");
        }
    }

    /// <summary>
    /// A toolbar button that opens a list of commands (MaxToolbarDropdownCommand and separators
    /// added to its Controls).
    /// </summary>
    public partial class MaxToolbarDropdown : WebControl
    {
        private readonly int m_Width;

        public MaxToolbarDropdown() : this(0) { }

        public MaxToolbarDropdown(int width) : base(HtmlTextWriterTag.Span)
        {
            m_Width = width;
        }

        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
        public string DownArrowImageUrl { get { return (string)ViewState["DownArrowImageUrl"] ?? ""; } set { ViewState["DownArrowImageUrl"] = value; } }
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string Tooltip { get { return (string)ViewState["Tooltip"] ?? ""; } set { ViewState["Tooltip"] = value; } }
        public string ContainerCssClass { get { return (string)ViewState["ContainerCssClass"] ?? "toolbar_dropdown_list"; } set { ViewState["ContainerCssClass"] = value; } }
        public bool Disabled { get { return ViewState["Disabled"] != null && (bool)ViewState["Disabled"]; } set { ViewState["Disabled"] = value; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "toolbar_dropdown");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string listId = ClientID + "_list";
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Disabled ? "toolbar_button_disabled" : "toolbar_button");
            if (Tooltip.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Tooltip);
            if (!Disabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                    "var l = document.getElementById('" + listId + "'); l.style.display = (l.style.display == 'none') ? 'block' : 'none'; return false;");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (ImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(Text);
            if (DownArrowImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, DownArrowImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, listId);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ContainerCssClass);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "100");
            if (m_Width > 0)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, m_Width + "px");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }

    /// <summary>One command of a toolbar dropdown: runs OnClickMethod on the client, if any, then posts back and raises Click.</summary>
    public partial class MaxToolbarDropdownCommand : WebControl, IPostBackEventHandler
    {
        public event EventHandler Click;

        public MaxToolbarDropdownCommand() : base(HtmlTextWriterTag.Div) { }

        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
        public string OnClickMethod { get { return (string)ViewState["OnClickMethod"] ?? ""; } set { ViewState["OnClickMethod"] = value; } }
        public bool Disabled { get { return ViewState["Disabled"] != null && (bool)ViewState["Disabled"]; } set { ViewState["Disabled"] = value; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Disabled ? "ddmenucmd_disabled" : "ddmenucmd");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!Disabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                string script = (OnClickMethod.Length > 0 ? OnClickMethod.TrimEnd().TrimEnd(';') + "; " : "") + Page.ClientScript.GetPostBackEventReference(this, "");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script + "; return false;");
            }
            writer.RenderBeginTag(Disabled ? HtmlTextWriterTag.Span : HtmlTextWriterTag.A);
            if (ImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (!Disabled && Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    /// <summary>A line between the commands of a toolbar dropdown.</summary>
    public partial class MaxToolbarDropdownSeparator : WebControl
    {
        public MaxToolbarDropdownSeparator() : base(HtmlTextWriterTag.Hr) { }
    }

    /// <summary>A labelled bar in the toolbar showing a percentage (an opportunity's closing probability).</summary>
    public partial class MaxToolbarProgressBar : WebControl
    {
        private readonly string m_Label;

        public MaxToolbarProgressBar(string label, string id) : base(HtmlTextWriterTag.Span)
        {
            m_Label = label;
            ID = id;
        }

        public int Percentage
        {
            get { return ViewState["Percentage"] == null ? 0 : (int)ViewState["Percentage"]; }
            set { ViewState["Percentage"] = Math.Max(0, Math.Min(100, value)); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "toolbar_progress");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(m_Label + " ");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100px");
            writer.AddStyleAttribute("border", "1px solid #808080");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Percentage + "px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#3366cc");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write("&nbsp;");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.WriteEncodedText(" " + Percentage + "%");
        }
    }
}
