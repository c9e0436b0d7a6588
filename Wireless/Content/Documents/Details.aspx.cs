using System;
using System.Web.SessionState;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput.Documents;

namespace Valraria.Wireless.Content.Documents
{
	/// <summary>
	/// Shows one document of an entry ("key", the entry in "parentkey"), built like the note details
	/// page, and passes its actions on: E-mail document to the e-mail page with the document
	/// attached, Delete to the delete page.
	/// </summary>
	public class Details : MobilePage, IRequiresSessionState
	{
		protected Panel detailsPanel;
		protected Image backLink;
		protected Form Form1;
		private Encodable CurrentKey;
		private Encodable ParentKey;
		private Document CurrentEntry;
		private DocumentDetailsOutputAssistant docDet;
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blDocDetailsPage");
			backLink.NavigateUrl = "javascript:history.go(-1)";
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			CurrentKey = new Encodable(this, "key");
			ParentKey = new Encodable(this, "parentkey");

			DocumentAccess eAccess = SessionManagement.ABMaster(this).CreateDocumentAccess(SessionManagement.LoginString(this));
			CurrentEntry = MaxData.getDocumentByKey(eAccess, CurrentKey.Value);
			docDet = new DocumentDetailsOutputAssistant(detailsPanel, CurrentEntry, true, m_StrMgr);
			if (!ManageActions())
			{
				docDet.DoNotShowEmptyRows = true;
				docDet.DisplayActions();
				DisplayDocument();
			}
		}

		private bool ManageActions()
		{
			switch (docDet.GetAction(this))
			{
				case "EmailDocument":
					BackLinkManagement.Clear(this, "blDocEmailPage");
					RedirectToMobilePage(UrlManagement.DocWriteEmail(new Encodable(this, "dockey", true, CurrentKey.Value), ParentKey));
					return true;
				case "DELETE":
					BackLinkManagement.Clear(this, "blDocDeletePage");
					RedirectToMobilePage(UrlManagement.DocDeleteUrl(CurrentKey, ParentKey));
					return true;
				default:
					return false;
			}
		}

		private void DisplayDocument()
		{
			docDet.DisplayTitle(m_StrMgr.GetString(-1, "GEN_DOC_FOR") + SessionManagement.GetSessionString(this, "__doc_parentname"));
			docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_DATE"), Common.WriteDate(this, CurrentEntry.DateTime.Value));
			docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_TIME"), Common.WriteTime(this, CurrentEntry.DateTime.Value));
			docDet.DisplayField(m_StrMgr.GetString(-1, "GEN_DOC_NAME"), CurrentEntry.Description.Value);
			docDet.DisplayField(m_StrMgr.GetString(-1, "GEN_DOC_CATEGORY"), CurrentEntry.Category.Value);
			docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_FILE_NAME"), CurrentEntry.FileName.Value);
			docDet.DisplayField(m_StrMgr.GetString(-1, "FLD_DOC_SIZE"), CurrentEntry.DocumentBytes.Value.ToString());
			docDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_DOC_DESCRIPTION"), CurrentEntry.LongDescription.Value);
			docDet.DisplayEnd();
		}
	}
}
