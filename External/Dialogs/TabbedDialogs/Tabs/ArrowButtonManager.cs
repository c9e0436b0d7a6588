/*
 * Drives previous and next arrow image buttons over an ordered list of string keys. The list is
 * kept in view state, so the constructor can restore it on postback, and AddKeyList replaces it.
 * GetPreviousKey and GetNextKey find the neighbours of the current key. EnableButtons turns each
 * arrow on or off depending on whether that key is first or last. The key list must be present
 * before either lookup or EnableButtons is called.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System;
	using System.Collections;

	public class ArrowButtonManager
	{
		public ArrowButtonManager(StateBag ViewState, ImageButton PrevNoteButton, ImageButton NextNoteButton)
		{
			m_PrevButton = PrevNoteButton;
			m_NextButton = NextNoteButton;

			m_ImageUrls = new ArrowImageUrlManager();
			m_ViewState = ViewState;

			// On a first load view state holds no list, so m_KeyList stays null until AddKeyList
			// runs.
			if(m_ViewState["KeyList"] != null)
			{
				m_KeyList = (ArrayList)m_ViewState["KeyList"];
			}
		}

		public void AddKeyList(ArrayList KeyList)
		{
			this.m_KeyList = KeyList;
			m_ViewState["KeyList"] = KeyList;
		}

		public void SetImagePath(string ImagePath)
		{
			m_ImageUrls.SetImagePath(ImagePath);
		}

        private void EnableArrowButton(ImageButton ArrowButton, bool DoEnable)
        {
            if (DoEnable)
            {
                ArrowButton.Style["cursor"] = "hand";
            }
            else
            {
                ArrowButton.Style["cursor"] = "default";
            }

            ArrowButton.ImageUrl = m_ImageUrls.GetImageUrl(ArrowButton, DoEnable);
            ArrowButton.Enabled = DoEnable;
        }

		/// <summary>
		/// The first match wins. The current key comes back when it is first, absent or the list is
		/// empty: for A, B, C, the key B gives A and A gives A.
		/// </summary>
		public string GetPreviousKey(string CurrentKey)
		{
			string PreviousKey = CurrentKey;

			if(this.m_KeyList.Count > 0)
			{
				for(int i = 1; i < this.m_KeyList.Count; i++)
				{
					if((m_KeyList[i] as string) == CurrentKey)
					{
						PreviousKey = m_KeyList[i-1] as string;
						break;
					}
				}
			}

			return PreviousKey;
		}

		public string GetNextKey(string CurrentKey)
		{
			string NextKey = CurrentKey;

			if(this.m_KeyList.Count > 0)
			{
				// Stopping one short of the end means the last key maps to itself: for A, B, C,
				// the key C gives C.
				for(int i = 0; i < this.m_KeyList.Count - 1; i++)
				{
					if((m_KeyList[i] as string) == CurrentKey)
					{
						NextKey = m_KeyList[i+1] as string;
						break;
					}
				}
			}

			return NextKey;
		}

        /// <summary>
        /// A set key with an empty list throws on the index lookup. A one-key list disables both
        /// arrows.
        /// </summary>
        public void EnableButtons(string CurrentKey)
        {
            if (CurrentKey == null || CurrentKey == String.Empty)
            {
                EnableArrowButton(m_PrevButton, false);
                EnableArrowButton(m_NextButton, false);
            }
            else
            {
                if (this.m_KeyList[0] as string == CurrentKey)
                {
                    EnableArrowButton(m_PrevButton, false);
                }
                else
                {
                    EnableArrowButton(m_PrevButton, true);
                }

                if (this.m_KeyList[this.m_KeyList.Count - 1] as string == CurrentKey)
                {
                    EnableArrowButton(m_NextButton, false);
                }
                else
                {
                    EnableArrowButton(m_NextButton, true);
                }
            }
        } // public void EnableButtons(string CurrentKey)

		private ImageButton m_PrevButton;
		private ImageButton m_NextButton;
		private ArrayList  m_KeyList;

        System.Web.UI.StateBag			m_ViewState;

        ArrowImageUrlManager m_ImageUrls;

    } // public class ArrowButtonManager
} // namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
