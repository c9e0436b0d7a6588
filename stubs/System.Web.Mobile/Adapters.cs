// Stand-in for System.Web.Mobile (ASP.NET mobile controls): device adapters and the HTML writer they use.
using System.Collections.Generic;
using System.IO;
using System.Web.Mobile;
using System.Xml;

namespace System.Web.UI.MobileControls
{
    public interface IControlAdapter
    {
        MobileControl Control { get; set; }
        void Render(HtmlTextWriter writer);
    }

    /// <summary>
    /// The adapters Web.config names in &lt;mobileControls&gt;&lt;device&gt;&lt;control name="type" adapter="type"/&gt;
    /// (Mono's machine.config ignores that section, so it is read here from the file).
    /// </summary>
    internal static class AdapterRegistry
    {
        private static Dictionary<Type, Type> adapters;

        internal static IControlAdapter Create(MobileControl control)
        {
            Dictionary<Type, Type> map = Load();
            for (Type t = control.GetType(); t != null && t != typeof(MobileControl); t = t.BaseType)
            {
                Type adapterType;
                if (map.TryGetValue(t, out adapterType))
                {
                    IControlAdapter adapter = (IControlAdapter)Activator.CreateInstance(adapterType);
                    adapter.Control = control;
                    return adapter;
                }
            }
            return null;
        }

        private static Dictionary<Type, Type> Load()
        {
            if (adapters != null)
                return adapters;
            Dictionary<Type, Type> map = new Dictionary<Type, Type>();
            string file = Path.Combine(HttpRuntime.AppDomainAppPath ?? "", "Web.config");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.SelectNodes("/configuration/system.web/mobileControls/device/control"))
                {
                    Type controlType = Type.GetType(e.GetAttribute("name"), false);
                    Type adapterType = Type.GetType(e.GetAttribute("adapter"), false);
                    if (controlType != null && adapterType != null)
                        map[controlType] = adapterType;
                }
            }
            return adapters = map;
        }
    }

    /// <summary>Writes mobile controls as HTML; a control's layout opens and closes around it.</summary>
    public class HtmlMobileTextWriter : HtmlTextWriter
    {
        public HtmlMobileTextWriter(TextWriter writer) : base(writer)
        {
        }

        /// <summary>Opens the control's alignment, wrapping and font.</summary>
        public virtual void EnterLayout(Style style)
        {
            if (Block(style))
                Write("<div style=\"text-align:" + style.Alignment.ToString().ToLowerInvariant() + "\">");
            if (style.Wrapping == Wrapping.NoWrap) Write("<span style=\"white-space:nowrap\">");
            if (style.Font.Bold == BooleanOption.True) Write("<b>");
            if (style.Font.Size == FontSize.Large) Write("<big>");
            if (style.Font.Size == FontSize.Small) Write("<small>");
            if (!style.ForeColor.IsEmpty) Write("<font color=\"" + Drawing.ColorTranslator.ToHtml(style.ForeColor) + "\">");
        }

        /// <summary>Closes what EnterLayout opened; a line break follows when asked.</summary>
        public virtual void ExitLayout(Style style, bool breakAfter)
        {
            if (!style.ForeColor.IsEmpty) Write("</font>");
            if (style.Font.Size == FontSize.Small) Write("</small>");
            if (style.Font.Size == FontSize.Large) Write("</big>");
            if (style.Font.Bold == BooleanOption.True) Write("</b>");
            if (style.Wrapping == Wrapping.NoWrap) Write("</span>");
            if (Block(style))
                Write("</div>");
            else if (breakAfter)
                Write("<br />");
            WriteLine();
        }

        /// <summary>Centred and right-aligned controls stand in a block of their own; left is the page's way.</summary>
        private static bool Block(Style style)
        {
            return style.Alignment == Alignment.Center || style.Alignment == Alignment.Right;
        }
    }
}

namespace System.Web.UI.MobileControls.Adapters
{
    /// <summary>Renders one control for an HTML device.</summary>
    public class HtmlControlAdapter : IControlAdapter
    {
        public MobileControl Control { get; set; }

        public MobilePage Page
        {
            get { return Control.MobilePage; }
        }

        public MobileCapabilities Device
        {
            get { return Page.Device; }
        }

        public Style Style
        {
            get { return Control.Style; }
        }

        void IControlAdapter.Render(HtmlTextWriter writer)
        {
            Render(writer as HtmlMobileTextWriter ?? new HtmlMobileTextWriter(writer));
        }

        public virtual void Render(HtmlMobileTextWriter writer)
        {
            Control.RenderHtml(writer);
        }

        /// <summary>The control's custom attributes; the stand-in's controls have none beyond what they render.</summary>
        protected virtual void AddAttributes(HtmlMobileTextWriter writer)
        {
        }
    }

    public class HtmlTextBoxAdapter : HtmlControlAdapter
    {
        protected new TextBox Control
        {
            get { return (TextBox)base.Control; }
        }
    }
}
