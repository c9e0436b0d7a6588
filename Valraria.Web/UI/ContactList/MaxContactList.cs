using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI.ContactList
{
    /// <summary>The entry picked in a contact list.</summary>
    public partial class MaxContactListEventArgs : EventArgs
    {
        public MaxContactListEventArgs(AbEntry entry)
        {
            Entry = entry;
        }

        public AbEntry Entry { get; private set; }
    }

    /// <summary>
    /// The list beside an entry dialog: the company (ParentEntry) and its contacts, or the
    /// individual, with their icons. A click on an entry makes it the dialog's entry and raises
    /// EntryChange; the add contact button raises NewEntry.
    /// </summary>
    public partial class MaxContactList : WebControl, IPostBackEventHandler
    {
        public delegate void MaxContactListEventHandler(object sender, MaxContactListEventArgs args);

        public event MaxContactListEventHandler EntryChange;
        public event EventHandler NewEntry;

        private const string NewEntryArg = "__NEW";

        public MaxContactList() : base(HtmlTextWriterTag.Div)
        {
            CssClass = "contact_list";
        }

        public AbEntryAccess abEntryAccess;
        public AbEntry CurrentEntry;
        public AbEntry ParentEntry;
        public string PartnerKey;
        public string PartnerParentKey;

        public string TabImageCompany = "";
        public string TabTextCompany = "Company";
        public string TabImageContact = "";
        public string TabTextContact = "Contact";
        public string TabImageIndividual = "";
        public string TabTextIndividual = "Individual";
        public string EntryImageCompany = "";
        public string EntryImageContact = "";
        public string EntryImageIndividual = "";
        public string EntryImageCompanyLead = "";
        public string EntryImageContactLead = "";
        public string EntryImageIndividualLead = "";

        private string m_AddContactText = "Add contact";
        private AbEntryList m_Contacts;

        public void SetAddContactBtnText(string text)
        {
            m_AddContactText = text;
        }

        /// <summary>Reads the contacts of the company the list shows.</summary>
        public void LoadList()
        {
            m_Contacts = null;
            AbEntry company = ParentEntry as Company;
            if (company != null && abEntryAccess != null && !string.IsNullOrEmpty(company.Key))
                m_Contacts = abEntryAccess.ReadList(abEntryAccess.ComposeSearchStringForContactList(company.Key));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            AbEntry head = ParentEntry ?? CurrentEntry;
            if (head == null)
                return;
            bool isCompany = head is Company;
            string tabImage = isCompany ? TabImageCompany : head is Contact ? TabImageContact : TabImageIndividual;
            string tabText = isCompany ? TabTextCompany : head is Contact ? TabTextContact : TabTextIndividual;
            writer.Write("<div class=\"contact_list_tab\">");
            if (tabImage.Length > 0)
                writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(tabImage) + "\" border=\"0\" align=\"absmiddle\"> ");
            writer.WriteEncodedText(tabText);
            writer.Write("</div>");
            RenderEntry(writer, head);
            if (m_Contacts != null)
                foreach (AbEntry contact in m_Contacts)
                    RenderEntry(writer, contact);
            if (isCompany)
            {
                writer.Write("<div class=\"contact_list_add\"><a href=\"#\" onclick=\"" + Page.ClientScript.GetPostBackEventReference(this, NewEntryArg) + "; return false;\">");
                writer.WriteEncodedText(m_AddContactText);
                writer.Write("</a></div>");
            }
        }

        private void RenderEntry(HtmlTextWriter writer, AbEntry entry)
        {
            bool lead = entry.LeadStatus.Value == 1;
            string image = entry is Company ? (lead ? EntryImageCompanyLead : EntryImageCompany)
                : entry is Contact ? (lead ? EntryImageContactLead : EntryImageContact)
                : (lead ? EntryImageIndividualLead : EntryImageIndividual);
            bool current = CurrentEntry != null && CurrentEntry.Key == entry.Key;
            writer.Write("<div class=\"" + (current ? "contact_list_entry_on" : "contact_list_entry") + "\">");
            if (image.Length > 0)
                writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\" border=\"0\" align=\"absmiddle\"> ");
            if (current)
                writer.WriteEncodedText(Valraria.Web.MaxData.getEntryName(entry) ?? "");
            else
            {
                writer.Write("<a href=\"#\" onclick=\"" + Page.ClientScript.GetPostBackEventReference(this, entry.Key) + "; return false;\">");
                writer.WriteEncodedText(Valraria.Web.MaxData.getEntryName(entry) ?? "");
                writer.Write("</a>");
            }
            writer.Write("</div>");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == NewEntryArg)
            {
                if (NewEntry != null)
                    NewEntry(this, EventArgs.Empty);
                return;
            }
            AbEntry entry = Valraria.Web.MaxData.getEntryByKey(abEntryAccess, eventArgument);
            if (entry == null)
                return;
            CurrentEntry = entry;
            MaxTabbedAbDialog dialog = Page as MaxTabbedAbDialog;
            if (dialog != null)
                dialog.CurrentEntry = entry;
            if (EntryChange != null)
                EntryChange(this, new MaxContactListEventArgs(entry));
        }
    }
}
