/*
 * Fills the actions menu of a document's details panel, built on the shared details-output base
 * that receives the panel and the string resource manager. When the constructor is asked to show
 * actions, the document's type picks the menu. A document whose Type equals OutsideDocumentType
 * gets only the delete action, and any other document also gets the email-document action.
 */
using RenvaZa;
using Valraria.Data;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.DetailsOutput.Documents
{
    /// <summary>
    /// Summary description for Documents
    /// </summary>
    public class DocumentDetailsOutputAssistant : DetailsOutputAssistant
    {
        private const int OutsideDocumentType = 3;

        private Document currentEntry;
        RenvaZa.StrResourceMgr m_StrMgr;

        public DocumentDetailsOutputAssistant(Panel DetailsPanel, Document CurrentEntry, bool bShowActionsMenu, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            currentEntry = CurrentEntry;
            m_StrMgr = strResourceMgr;
            if (bShowActionsMenu)
            {
                // Runs only after currentEntry is set, because setActionsCombo reads its Type.
                setActionsCombo();
            }
        }

        private void setActionsCombo()
        {
            if (currentEntry.Type.Value == OutsideDocumentType)
            {
                actions = new ActionItem[]{
						new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
					    new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_DELETE"), "DELETE",true)};
            }
            else
            {
                actions = new ActionItem[]{
						new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
					    new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EMAIL_DOCUMENT"), "EmailDocument",true),
					    new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_DELETE"), "DELETE",true)};
            }

            // SetActions is called only after the inherited actions array has been replaced, so it
            // sees the list chosen above.
            this.SetActions();
        }
    }
}
