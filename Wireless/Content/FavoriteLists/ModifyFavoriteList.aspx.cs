/*
 * Mobile page that adds one record, named by the Encodable "key" value, to a favorite list chosen
 * from a selection list, or removes it from that list, depending on the "mode" value. Page_Load
 * builds the Encodable values, loads interface strings from the session's string resource manager
 * and creates data access objects from the session login string. On the first request only, it
 * fills the selection list with the sorted favorite lists of the "type" value that the user may
 * modify. The OK handler adds or removes the entry for the chosen list, showing an error and
 * staying on the page if that fails. OK and Cancel then redirect to a parent page chosen by the
 * type.
 */
using System;
using System.Collections;

using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using RenvaZa;
using Valraria.Data;

using Valraria.Wireless.Comparers;

namespace Valraria.Wireless.Content.FavoriteLists
{
	/// <summary>
	/// Page that adds an entry to, or removes it from, a favorite list
	/// </summary>
	public class ModifyFavoriteList : MobilePage, IRequiresSessionState
	{
		#region Variables
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel ModifyFavoriteListPanel;
		protected System.Web.UI.MobileControls.Command btnOk;
		protected System.Web.UI.MobileControls.Command btnCancel;
		protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// Any Mode value other than "ADD", compared without regard to case, is treated as remove,
		/// both here and in btnOk_OnClick.
		/// </summary>
		private Encodable Mode;
		private Encodable Type;
		private Encodable CurrentKey;

		private AddressBookMaster abMaster;
		private User CurrentUser;
		private UserAccess pUserAccess;
		private FavoriteListAccess oFavoriteListAccess;

		private StrResourceMgr m_StrMgr;

		protected string interfaceStringOk     = "";
		protected string interfaceStringCancel = "";
		protected string interfaceStringFavoriteList = "";
		protected string interfaceStringAddRemoveEntries = "";

		#endregion
		#region Page Initialization
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)(System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Initializes interface strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The cast assumes the session already holds the resource manager. The field is kept
			// because btnOk_OnClick uses it to build error messages.
			m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];

			interfaceStringOk     = m_StrMgr.GetString(-1,"GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1,"GEN_TXT_CANCEL");

			interfaceStringFavoriteList = m_StrMgr.GetString(-1,"GEN_TXT_FAVORITE_LIST");

			if(Mode.Value.ToUpper() == "ADD")
				interfaceStringAddRemoveEntries = m_StrMgr.GetString(-1,"GEN_FAVORITE_LIST_ADD_ENTRIES");
			else
				interfaceStringAddRemoveEntries = m_StrMgr.GetString(-1,"GEN_FAVORITE_LIST_REMOVE_ENTRIES");
			// Binding runs after every string is assigned, so data-binding expressions read the
			// final values.
			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// check session access (allows for one-piont restricted access)
			SessionManagement.CheckAccess(this);

			// perform back link management for future:
			BackLinkManagement.Set(this, "blCalApptsAbEntry");

			Mode = new Encodable(this, "mode");
			Type = new Encodable(this, "type");
			CurrentKey = new Encodable(this, "key");

			// This must run after Mode is built above, because SetInterfaceStrings reads
			// Mode.Value to pick the add or remove caption.
			SetInterfaceStrings();

			String pstrSessionKey = SessionManagement.LoginString(this);				
			abMaster = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);
			pUserAccess = abMaster.CreateUserAccess(pstrSessionKey);
			oFavoriteListAccess = abMaster.CreateFavoriteListAccess(pstrSessionKey);
			
			// Filling the list on postback would run Items.Clear and lose the selection that
			// btnOk_OnClick reads.
			if (!IsPostBack)
			{				
				PopulateFavoriteList();
			}
		}

		private void PopulateFavoriteList()
		{
			// The keys collected here are the user's own key plus each group key. For a user U in
			// groups G1 and G2 the array is [U, G1, G2], so a list owned by G2 is offered.
			ArrayList oUserKeyArray = new ArrayList();
			oUserKeyArray.Add(CurrentUser.Key);

			GroupList listGroups = pUserAccess.ReadGroupList(CurrentUser);
			foreach (Group group in listGroups)
				oUserKeyArray.Add(group.Key);

			FavoriteListList listAll = oFavoriteListAccess.ReadList(Search.KEY(Type.Value));
			listAll = SortFavoriteListList(listAll);

			// clear and populate drop down list
			((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).Items.Clear();
			((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).SelectedIndex = 0;
			// A list is also offered when its owner is empty, or to any list when the user holds
			// the right to modify other users' private entries.
			foreach(FavoriteList fList in listAll)
			{
				// if the list is owned by a user or group that the user has rights to modify, add the entry to the selection list
				if(CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || oUserKeyArray.Contains(fList.Owner.Value) || fList.Owner.Value == "")
					((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).Items.Add(new MobileListItem(fList.DisplayName, fList.Key));
			}
		}

		/// <summary>
		/// sorts lists alphabetically
		/// </summary>
		/// <param name="fList">FavoriteListList to be sorted</param>
		/// <returns></returns>
		private FavoriteListList SortFavoriteListList(FavoriteListList fList)
		{
			// Sorting happens on an ArrayList copy with the comparer. The copy is then rebuilt
			// into a new FavoriteListList, so the list passed in keeps its order.
			ArrayList oArray = new ArrayList(fList);
			FavoriteListComparer oComparer = new FavoriteListComparer();

			oArray.Sort(oComparer);
			FavoriteListList oSortedList = new FavoriteListList();

			for (int i = 0; i < oArray.Count; i++)
			{
				oSortedList.Add((FavoriteList) oArray[i]);
			}

			return oSortedList;
		}
		#endregion
		#region Event Handlers
		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
			if(Mode.Value.ToUpper() == "ADD")
			{
				// With no selection (index -1), nothing is changed and the page still goes on to
				// the redirect below.
				if(((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).SelectedIndex > -1)
				{
					string pstrKey = ((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).Selection.Value;
					ArrayList listAllKeys = new ArrayList();
					// The access call takes a collection of keys, so the single current record key
					// is wrapped in a one-item list.
					listAllKeys.Add(CurrentKey.Value);

					try
					{
						oFavoriteListAccess.AddEntriesToFavoriteList(pstrKey, listAllKeys);
					}
					catch(Exception exp)
					{
						((System.Web.UI.MobileControls.Label)ModifyFavoriteListPanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_ADD") + exp.ToString();
						// Returning here skips the redirect, so the user stays on the page and
						// sees the message together with the exception text.
						return;
					}
				}
			}
			else
			{
				if(((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).SelectedIndex > -1)
				{
					string pstrKey = ((SelectionList)ModifyFavoriteListPanel.Content.FindControl("favoriteList")).Selection.Value;
					ArrayList listAllKeys = new ArrayList();
					listAllKeys.Add(CurrentKey.Value);

					try
					{
						oFavoriteListAccess.RemoveEntriesFromFavoriteList(pstrKey, listAllKeys);
					}
					catch(Exception exp)
					{
						((System.Web.UI.MobileControls.Label)ModifyFavoriteListPanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_REMOVE")  + exp.ToString();
						return;
					}
				}
			}

			// The redirect target is picked by comparing the type value to the Key of a new
			// instance of each record class. If none matches, no redirect happens and the page
			// renders again.
			if(Type.Value == (new AbEntry()).Key)
				RedirectToMobilePage(UrlManagement.ModifyABookFavoriteListParentUrl(CurrentKey));
			else if(Type.Value == (new CSCase()).Key)
				RedirectToMobilePage(UrlManagement.ModifyCSCaseFavoriteListParentUrl(CurrentKey));
			else if(Type.Value == (new Opportunity()).Key)
				RedirectToMobilePage(UrlManagement.ModifyOppFavoriteListParentUrl(CurrentKey));
		}

		protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
			// Back-link substitution is cleared before leaving without changes. The redirect then
			// follows the same type rules as the OK handler.
			BackLinkManagement.ClearSubst(this);
			if(Type.Value == (new AbEntry()).Key)
				RedirectToMobilePage(UrlManagement.ModifyABookFavoriteListParentUrl(CurrentKey));
			else if(Type.Value == (new CSCase()).Key)
				RedirectToMobilePage(UrlManagement.ModifyCSCaseFavoriteListParentUrl(CurrentKey));
			else if(Type.Value == (new Opportunity()).Key)
				RedirectToMobilePage(UrlManagement.ModifyOppFavoriteListParentUrl(CurrentKey));
		}
		#endregion
	}
}
