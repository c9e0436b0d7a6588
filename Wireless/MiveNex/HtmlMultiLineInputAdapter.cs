/*
 * Renders a MultiLineInput as an HTML textarea on mobile pages: name, size and optional wrap
 * attributes first, then the text with line breaks restored and HTML-encoded.
 */
using System;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.MobileControls.Adapters;
using System.Security.Permissions;

namespace MiveNex
{
    public class HtmlMultiLineInputAdapter : HtmlTextBoxAdapter
    {

        /// <summary>
        /// Narrows the base Control to MultiLineInput so Render can read Rows, Cols, Wrap and
        /// TextValue; the cast fails for any other control.
        /// </summary>
        protected new MultiLineInput Control { get { return (MultiLineInput) base.Control; } }
        #region Render

        public override void Render(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);

            writer.WriteBeginTag("textarea");

            String name;
            // Devices needing substitution get commas in place of colons, e.g. a UniqueID of "f:t"
            // becomes "f,t".
            if (Device.RequiresAttributeColonSubstitution)
            {
                name = Control.UniqueID.Replace(':', ',');
            }
            else
            {
                name = Control.UniqueID;
            }

            writer.WriteAttribute("name", name);
            writer.WriteAttribute("cols", Control.Cols.ToString() );
            writer.WriteAttribute("rows", Control.Rows.ToString() );
            // Wrap is omitted when unset, since its getter then returns an empty string.
            if (Control.Wrap.Length > 0)
            {
                writer.WriteAttribute("wrap", Control.Wrap.ToString() );
            }
            AddAttributes(writer);

            writer.Write(">");

            writer.WriteEncodedText(Control.TextValue);
            writer.WriteEndTag("textarea");

            writer.ExitLayout(Style, Control.BreakAfter);
        }


        #endregion
    }

}
