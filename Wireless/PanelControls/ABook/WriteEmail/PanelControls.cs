/*
 * Binds the controls of an email-composing mobile panel to typed public fields and fills its
 * selection lists. The constructor must run first: it looks up each control by a fixed id in the
 * panel's content, and PrefillLists then adds items to the Priority, IncludeBodyInNote and
 * SaveDocument lists found there.
 */
using System.Web.UI.MobileControls;

using RenvaZa;

namespace Valraria.Wireless.PanelControls.ABook.WriteEmail
{
	/// <summary>
	/// Summary description for PanelControls.
	/// </summary>
	public class PanelControls
	{
		#region constants
		private const string HEADER_CTRL_ID = "header";
		private const string MAINTOADDR_CTRL_ID = "maintoaddr";
		private const string TO_CTRL_ID = "to";
		private const string CC_CTRL_ID = "cc";
		private const string BCC_CTRL_ID = "bcc";
		private const string SUBJECT_CTRL_ID = "subject";
		private const string ATTACHMENT_CTRLLBL_ID = "lblAttachment";
		private const string ATTACHMENT_CTRL_ID = "attachment";
		private const string BODY_CTRL_ID = "body";
		private const string PRIORITY_CTRL_ID = "priority";
		private const string TEXTFORNOTE_CTRL_ID = "textfornote";
		private const string INCLUDEBODY_CTRL_ID = "includebody";
		private const string SAVEDOCUMENT_CTRL_ID = "savedocument";
		#endregion

		#region attributes
		/// <summary>
		/// The Resource Manager
		/// </summary>
		private StrResourceMgr m_StrMgr;

		public Label Header;
		public Label MainToAddr;
		public TextBox To;
		public TextBox Cc;
		public TextBox Bcc;
		public TextBox Subject;
		public Label LabelAttachment;
		public Label Attachment;
		public MiveNex.MultiLineInput Body;
		public SelectionList Priority;
		public TextBox TextForNote;
		public SelectionList IncludeBodyInNote;
		public SelectionList SaveDocument;
		#endregion
		public PanelControls(System.Web.UI.MobileControls.Panel panel, StrResourceMgr strResourceMgr) 
		{
			m_StrMgr = strResourceMgr;
			// A missing id leaves the field null, since FindControl returns null and casting null
			// succeeds; a control of another type makes the cast throw InvalidCastException.
			Header = (Label) panel.Content.FindControl(HEADER_CTRL_ID);
			MainToAddr = (Label) panel.Content.FindControl(MAINTOADDR_CTRL_ID);
			To = (TextBox) panel.Content.FindControl(TO_CTRL_ID);
			Cc = (TextBox) panel.Content.FindControl(CC_CTRL_ID);
			Bcc = (TextBox) panel.Content.FindControl(BCC_CTRL_ID);
			Subject = (TextBox) panel.Content.FindControl(SUBJECT_CTRL_ID);
			LabelAttachment = (Label)panel.Content.FindControl(ATTACHMENT_CTRLLBL_ID);
			Attachment = (Label) panel.Content.FindControl(ATTACHMENT_CTRL_ID);
			Body = (MiveNex.MultiLineInput) panel.Content.FindControl(BODY_CTRL_ID);
			Priority = (SelectionList) panel.Content.FindControl(PRIORITY_CTRL_ID);
			TextForNote = (TextBox) panel.Content.FindControl(TEXTFORNOTE_CTRL_ID);
			IncludeBodyInNote = (SelectionList) panel.Content.FindControl(INCLUDEBODY_CTRL_ID);
			SaveDocument = (SelectionList) panel.Content.FindControl(SAVEDOCUMENT_CTRL_ID);
		}  // PanelControls

		/// <summary>
		/// Each call appends items, so calling it twice lists every choice twice; it needs the
		/// three selection lists to have been found by the constructor.
		/// </summary>
		public void PrefillLists()
		{
			MobileListItem mobileLowPriorityItem = new MobileListItem("Low", "0");
			MobileListItem mobileNormalPriorityItem = new MobileListItem("Normal", "1");
			MobileListItem mobileHighPriorityItem = new MobileListItem("High", "2");

			// Priorities carry the values 0, 1 and 2 for Low, Normal and High, with Normal
			// preselected.
			mobileNormalPriorityItem.Selected = true;

			Priority.Items.Add(mobileLowPriorityItem);
			Priority.Items.Add(mobileNormalPriorityItem);
			Priority.Items.Add(mobileHighPriorityItem);

			// The two option lists get a single item each, valued "1", whose text is looked up by
			// key in the resource manager.
			IncludeBodyInNote.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_EMAIL_INCLUDE_BODY"), "1"));
			SaveDocument.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_EMAIL_SAVE_COPY"), "1"));
		}
	}
}
