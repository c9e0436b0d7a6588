/*
 * Builds the action menu for a sync options panel: a document set when setting is "Doc" and a note
 * set otherwise, each placed after a header, an argument-less item and an Edit label.
 */
using System.Web.UI.MobileControls;

using RenvaZa;

namespace Valraria.Wireless.DetailsOutput.SyncOptions
{
	public class SyncOptionsOutputAssistant : DetailsOutputAssistant
	{
		private StrResourceMgr m_StrMgr;

		public SyncOptionsOutputAssistant(Panel OptionsPanel, string setting, bool bShowActionsMenu, StrResourceMgr strResourceMgr)
			: base(OptionsPanel, strResourceMgr)
		{
			// Set before setActionsCombo, which reads every label through it.
			m_StrMgr = strResourceMgr;

			// When bShowActionsMenu is false, neither actions nor SetActions is touched, so this
			// class builds no menu.
			if (bShowActionsMenu)
			{
				setActionsCombo(setting);
			}
		}

		private void setActionsCombo(string setting)
		{
			// Exact match on "Doc". Any other string, null included, gets NoteType, DocCategory
			// and UDF instead of DocType, DocSize and DocAge.
			if (setting == "Doc")
			actions = new DetailsOutput.ActionItem[] {
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
					new DetailsOutput.ActionItem(),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DOC_TYPE"), "DocType", true),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DOC_SIZE"), "DocSize", true),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DOC_AGE"), "DocAge", true)
				};
			else
				actions = new DetailsOutput.ActionItem[] {
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
					new DetailsOutput.ActionItem(),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE_TYPE"), "NoteType", true),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DOC_CATEGORY"), "DocCategory", true),
				new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_UDF"), "UDF", true)
				};

			SetActions();
		}
	}
}
