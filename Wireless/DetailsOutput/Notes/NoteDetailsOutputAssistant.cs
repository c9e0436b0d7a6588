/*
 * Builds the note details view on top of the base assistant. When the actions menu is requested, a
 * four-item action list is set up and passed to SetActions.
 */
using System.Web.UI;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.DetailsOutput.Notes
{
	public class NoteDetailsOutputAssistant:DetailsOutputAssistant
	{
		private Valraria.Data.Note currentEntry = null;
		private RenvaZa.StrResourceMgr m_StrMgr = null;
		public NoteDetailsOutputAssistant(Panel DetailsPanel, Valraria.Data.Note CurrentEntry, bool bShowActionsMenu, RenvaZa.StrResourceMgr strResourceMgr):base(DetailsPanel, strResourceMgr)
		{
			currentEntry = CurrentEntry;
			m_StrMgr = strResourceMgr;
			if (bShowActionsMenu)
			{
				setActionsCombo();
			}
		}

		private void setActionsCombo()
		{
			// A title item and a blank item come before the Modify and Delete commands.
			this.actions= new ActionItem[]{ 
											  new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
											  new ActionItem(),
											  new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"),"MODIFY",true),
											  new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"),"DELETE",true)
										  };

			SetActions();
		}

	}
}
