using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Web;
using System.DirectoryServices;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	//////////////////////////////////////////////////////////////////
	// ArrowButtonManager
	//////////////////////////////////////////////////////////////////
	/// <summary>
	///		Used to control the functionality of the Previous Note and Next Note buttons
	/// </summary>
	public class ArrowButtonManager
	{
		private ImageButton	m_PrevButton;		// Control for Previous Note button.
		private ImageButton	m_NextButton;		// Control for Next Note button.

		private ArrayList	m_KeyList;			// Ordered collection of note keys in which we can
												// retrieve previous and next notes from.

		private StateBag	m_ViewState;		// viewstate to persist the keylist
		/// <summary>
		/// Created in the constructor; SetImagePath must be called before EnableButtons so image
		/// URLs resolve.
		/// </summary>
		private ArrowImageUrlManager m_ImageUrls;		// Image URL accessor object.

		/// <summary>
		///		Constructor for Arrow Button Manager.
		/// </summary>
		/// <param name="ViewState">ViewState used to store the list of keys.</param>
		/// <param name="PrevNoteButton">Control for previous note image button.</param>
		/// <param name="NextNoteButton">Control for next note image button.</param>
		public ArrowButtonManager( StateBag ViewState, ImageButton PrevNoteButton, ImageButton NextNoteButton )
		{
			m_PrevButton = PrevNoteButton;
			m_NextButton = NextNoteButton;
			m_ImageUrls = new ArrowImageUrlManager();	// Image URL accessor object.
			m_ViewState = ViewState;

			// restore the keylist
			if ( m_ViewState["KeyList"] != null )
				m_KeyList = (ArrayList)m_ViewState["KeyList"];
		}

		/// <summary>
		///		Helper method to add a list of the keys to the object's instance variable.
		///		Also saves this list in the viewstate.
		/// </summary>
		/// <param name="KeyList">The key list containing the original unique note order.</param>
		public void AddKeyList( ArrayList KeyList )
		{
			// The same list object goes to view state, so it must be serializable and later
			// postbacks get it back in the constructor.
			m_KeyList = KeyList;
			m_ViewState["KeyList"] = KeyList;
		}

		/// <summary>
		///		Helper method to set the path of the images used by the arrow
		///		buttons.
		/// </summary>
		/// <param name="ImagePath">Virtual root directory path of the image folder.</param>
		public void SetImagePath( string ImagePath )
		{
			m_ImageUrls.SetImagePath( ImagePath );
		}

		/// <summary>
		///		Helper method to enable or disable Arrow button control.  Also sets
		///		ImageURL accordingly.
		/// </summary>
		/// <param name="ArrowButton">The button to be affected.</param>
		/// <param name="DoEnable">True if Button is to be enabled, false otherwise.</param>
		private void EnableArrowButton( ImageButton ArrowButton, bool DoEnable )
		{
			if ( DoEnable )
				ArrowButton.Style["cursor"] = "hand";
			else
				ArrowButton.Style["cursor"] = "default";

			// The image is chosen before Enabled is set, and GetImageUrl receives the button
			// itself to pick the previous or next image.
			ArrowButton.ImageUrl = m_ImageUrls.GetImageUrl( ArrowButton, DoEnable );
			ArrowButton.Enabled = DoEnable;
		}


		/// <summary>
		///		Pass a key and this method will return that key's previous key.
		/// </summary>
		/// <param name="CurrentKey">The current key.</param>
		/// <returns>The previous key in the arraylist.</returns>
		public string GetPreviousKey( string CurrentKey )
		{
			// When the key is not found, or is the first in the list, the current key is returned
			// unchanged, so callers stay on the same record. The loop starts at 1 because index 0
			// has no predecessor.
			string	PreviousKey = CurrentKey;
			
			// With no key list restored or added, m_KeyList is null here and Count throws, so
			// AddKeyList or a saved view state must come first.
			if ( m_KeyList.Count > 0 )
			{
				for ( int i = 1; i < m_KeyList.Count; i++ )
				{
					if ( ( m_KeyList[i] as string ) == CurrentKey )
					{
						PreviousKey = m_KeyList[i-1] as string;
						break;
					}
				}
			}

			return PreviousKey;
		}


		/// <summary>
		///		Pass a key and this method will return that key's next key.
		/// </summary>
		/// <param name="CurrentKey">The current key.</param>
		/// <returns>The next key in the arraylist.</returns>
		public string GetNextKey( string CurrentKey )
		{
			// When the key is not found, or is the last in the list, the current key is returned
			// unchanged. The loop stops one short of the end so i+1 stays in range.
			string	NextKey = CurrentKey;

			if ( m_KeyList.Count > 0 )
			{
				for ( int i = 0; i < m_KeyList.Count - 1; i++ )
				{
					if ( ( m_KeyList[i] as string ) == CurrentKey )
					{
						NextKey = m_KeyList[i+1] as string;
						break;
					}
				}
			}

			return NextKey;
		}


		/// <summary>
		///		Determines whether to enable or disable the Previous and Next Buttons.  First
		///		and last records in the Key List are checked.
		/// </summary>
		/// <param name="CurrentKey">The current recordset key.</param>
		public void EnableButtons( string CurrentKey )
		{
			// A null or empty key disables both arrows before the key list is read, so a new or
			// unsaved record never indexes an empty list.
			if ( CurrentKey == null || CurrentKey == string.Empty )
			{
				EnableArrowButton( m_PrevButton, false );
				EnableArrowButton( m_NextButton, false );
				return;
			}

			// if its the first record then disable prev button
			if ( ( m_KeyList[0] as string ) == CurrentKey )
				EnableArrowButton( m_PrevButton, false );
			else
				EnableArrowButton( m_PrevButton, true );

			// if its the last record then disable next button
			if ( ( m_KeyList[m_KeyList.Count-1] as string ) == CurrentKey )
				EnableArrowButton( m_NextButton, false );
			else
				EnableArrowButton( m_NextButton, true );
		}
	}
	//////////////////////////////////////////////////////////////////
	// ArrowButtonManager
	//////////////////////////////////////////////////////////////////
}
