/*
 * Sets up details output for company library documents by building a localized actions menu when
 * the object is constructed. The constructor stores the resource manager, then setActionsCombo
 * fills the inherited actions array and passes it on through SetActions.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Text;
using Valraria.Data;
using Valraria.Wireless.Content;
using Valraria.Wireless.Content.ABook;
using RenvaZa;
using System.Runtime.CompilerServices;
namespace Valraria.Wireless.DetailsOutput.CompanyLibrary {
	/// <summary>
	/// Relates to output assitant for document details.
	/// </summary>
	public class CompanyLibraryDetailsOutputAssistant : DetailsOutputAssistant {
		private StrResourceMgr m_StrMgr;

		public CompanyLibraryDetailsOutputAssistant( Panel DetailsPanel, StrResourceMgr strResourceMgr ) : base(DetailsPanel, strResourceMgr) {
			// m_StrMgr must be assigned before setActionsCombo runs, because every label lookup
			// goes through it.
			this.m_StrMgr = strResourceMgr;
			setActionsCombo();
		}

		#region Private Methods
		private void setActionsCombo() {
			// Each item pairs a label, looked up with -1 and a resource key, with an action name;
			// the four search items pass true and the email item passes false.
			ActionItem searchFileName = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FILE_NAME"), "SearchFileName", true);
			ActionItem searchAuthor = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_AUTHOR"), "SearchAuthor", true);
			ActionItem searchCreationDate = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATION_DATE"), "SearchCreationDate", true);
			ActionItem searchLastModifiedDate = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_LAST_ACCESSED_DATE"), "SearchLastModifiedDate", true);
			ActionItem emailDocuments = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EMAIL_DOCUMENTS"), "EmailDocuments", false);

			actions = new ActionItem[] {
										   new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
										   new ActionItem(),
										   new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_SEARCH")),
										   searchFileName,
										   searchAuthor,
										   searchCreationDate,
										   searchLastModifiedDate,
										   emailDocuments
									   };

			SetActions();
		}
		#endregion
	}
}
