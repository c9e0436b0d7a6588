// Stand-in for the Karamasoft UltimateSpell control (Karamasoft.WebControls.UltimateSpell), which
// no package registry serves; its callers are the Employee dialogs (sendemail, opportunity,
// customercase, PhoneTimer). Only what they use: the control renders its spell button (an image
// button, whose image the dialogs' scripts set), which checks the fields named in ControlIdsToCheck with the browser's own spell checker (it turns
// spellcheck on for them and focuses the first); there is no dictionary here to check against.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Karamasoft.WebControls.UltimateSpell
{
    public class UltimateSpell : WebControl
    {
        private readonly Button spellButton = new Button();

        public UltimateSpell()
        {
            spellButton.Text = "Spelling";
        }

        /// <summary>Client IDs of the fields to check, separated by commas.</summary>
        public string ControlIdsToCheck = "";

        /// <summary>Whether the page posts back once the check is done.</summary>
        public bool PostBackOnOK;

        /// <summary>The button that starts the check.</summary>
        public Button SpellButton { get { return spellButton; } }

        protected override void CreateChildControls()
        {
            spellButton.ID = "SpellButton";
            spellButton.UseSubmitBehavior = false;
            Controls.Add(spellButton);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            EnsureChildControls();
            string ids = (ControlIdsToCheck ?? "").Replace("'", "");
            spellButton.OnClientClick = "var ids='" + ids + "'.split(','),f=null;for(var i=0;i<ids.length;i++){var c=document.getElementById(ids[i]);"
                + "if(c){c.spellcheck=true;if(!f)f=c;}}if(f){f.focus();}"
                + (PostBackOnOK ? "" : "return false;");
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<span id=\"" + ClientID + "\"><button type=\"button\" id=\"" + spellButton.ClientID + "\" title=\""
                + System.Web.HttpUtility.HtmlAttributeEncode(spellButton.Text) + "\" onclick=\"" + System.Web.HttpUtility.HtmlAttributeEncode(spellButton.OnClientClick) + "\""
                + (Enabled && spellButton.Enabled ? "" : " disabled=\"disabled\"") + "><img alt=\"" + System.Web.HttpUtility.HtmlAttributeEncode(spellButton.Text)
                + "\" border=\"0\" /></button></span>");
        }
    }
}
