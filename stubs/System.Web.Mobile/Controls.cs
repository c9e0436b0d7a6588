// Stand-in for System.Web.Mobile (ASP.NET mobile controls): Label, LiteralText, TextView, Link, PhoneCall, Image, Command, TextBox.
using System.Collections.Specialized;
using System.Web;

namespace System.Web.UI.MobileControls
{
    /// <summary>Text shown as is (encoded).</summary>
    public class TextControl : MobileControl
    {
        public virtual string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        protected override void AddParsedSubObject(object obj)
        {
            LiteralControl literal = obj as LiteralControl;
            if (literal != null)
                Text += literal.Text.Trim();
            else
                base.AddParsedSubObject(obj);
        }
    }

    public class Label : TextControl
    {
        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<span id=\"" + ClientID + "\">");
            writer.WriteEncodedText(Text);
            writer.Write("</span>");
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>Plain text among a form's controls.</summary>
    public class LiteralText : TextControl
    {
        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.WriteEncodedText(Text);
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>Text that holds its own markup, written unencoded.</summary>
    public class TextView : TextControl
    {
        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<div id=\"" + ClientID + "\">" + Text + "</div>");
            writer.ExitLayout(Style, false);
        }
    }

    /// <summary>A hyperlink to a URL.</summary>
    public class Link : TextControl
    {
        public string NavigateUrl
        {
            get { return (string)ViewState["NavigateUrl"] ?? ""; }
            set { ViewState["NavigateUrl"] = value; }
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<a id=\"" + ClientID + "\" href=\"" + HttpUtility.HtmlAttributeEncode(Url(NavigateUrl)) + "\">");
            writer.WriteEncodedText(Text.Length > 0 ? Text : NavigateUrl);
            writer.Write("</a>");
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>A telephone number to call, shown as a tel: link.</summary>
    public class PhoneCall : TextControl
    {
        public string PhoneNumber
        {
            get { return (string)ViewState["PhoneNumber"] ?? ""; }
            set { ViewState["PhoneNumber"] = value; }
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<a id=\"" + ClientID + "\" href=\"tel:" + HttpUtility.HtmlAttributeEncode(PhoneNumber) + "\">");
            writer.WriteEncodedText(Text.Length > 0 ? Text : PhoneNumber);
            writer.Write("</a>");
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>An image, a link when it has a NavigateUrl.</summary>
    public class Image : MobileControl
    {
        public string ImageUrl
        {
            get { return (string)ViewState["ImageUrl"] ?? ""; }
            set { ViewState["ImageUrl"] = value; }
        }

        public string AlternateText
        {
            get { return (string)ViewState["AlternateText"] ?? ""; }
            set { ViewState["AlternateText"] = value; }
        }

        public string NavigateUrl
        {
            get { return (string)ViewState["NavigateUrl"] ?? ""; }
            set { ViewState["NavigateUrl"] = value; }
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            if (NavigateUrl.Length > 0)
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Url(NavigateUrl)) + "\">");
            writer.Write("<img id=\"" + ClientID + "\" src=\"" + HttpUtility.HtmlAttributeEncode(Url(ImageUrl)) + "\" alt=\""
                + HttpUtility.HtmlAttributeEncode(AlternateText) + "\" />");
            if (NavigateUrl.Length > 0)
                writer.Write("</a>");
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>A button posting back: raises Click.</summary>
    public class Command : TextControl, IPostBackEventHandler
    {
        public event EventHandler Click;

        public void RaisePostBackEvent(string eventArgument)
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<input type=\"submit\" id=\"" + ClientID + "\" name=\"" + UniqueID + "\" value=\""
                    + HttpUtility.HtmlAttributeEncode(Text) + "\" />");
            writer.ExitLayout(Style, BreakAfter);
        }
    }

    /// <summary>A one-line text input; its posted text becomes Text.</summary>
    public class TextBox : TextControl, IPostBackDataHandler
    {
        public int MaxLength
        {
            get { object o = ViewState["MaxLength"]; return o == null ? 0 : (int)o; }
            set { ViewState["MaxLength"] = value; }
        }

        public int Size
        {
            get { object o = ViewState["Size"]; return o == null ? 0 : (int)o; }
            set { ViewState["Size"] = value; }
        }

        public bool Password
        {
            get { object o = ViewState["Password"]; return o != null && (bool)o; }
            set { ViewState["Password"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Text)
                return false;
            Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<input type=\"" + (Password ? "password" : "text") + "\" id=\"" + ClientID
                + "\" name=\"" + UniqueID + "\" value=\"" + (Password ? "" : HttpUtility.HtmlAttributeEncode(Text)) + "\"");
            if (MaxLength > 0)
                writer.Write(" maxlength=\"" + MaxLength + "\"");
            if (Size > 0)
                writer.Write(" size=\"" + Size + "\"");
            writer.Write(" />");
            writer.ExitLayout(Style, BreakAfter);
        }
    }
}
