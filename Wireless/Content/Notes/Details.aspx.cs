/*
 * Shows the details of one note on a mobile page. Page_Load checks access and reads the "key" and
 * "parentkey" query parameters. Only when both are present does it load the note and wrap
 * detailsPanel in a NoteDetailsOutputAssistant. ManageActions asks that assistant for a chosen
 * action and redirects on MODIFY or DELETE; otherwise DisplayNote renders the fields. To show
 * creator, owner and read access as names, DisplayNote sorts their keys into user and group
 * OR(...) searches through SetSearchStrings. It queries users first, and queries groups only while
 * owner or read access is still unresolved.
 */
namespace Valraria.Wireless.Content.Notes
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;
	using Valraria.Data;
	using Valraria.Wireless.DetailsOutput;
	using Valraria.Wireless.DetailsOutput.Notes;

	public class Details : MobilePage, IRequiresSessionState
	{
		public const bool DoNotShowEmptyRows = true;
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;	
		protected System.Web.UI.MobileControls.Panel detailsPanel;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;
		protected System.Web.UI.MobileControls.Form Form1;
		/// <summary>
		/// Set only when the matching query parameter exists; DisplayTombstone dereferences
		/// CurrentKey, so it runs only after both parameters were found.
		/// </summary>
		private Encodable CurrentKey;
		private Encodable ParentKey;
		private Note CurrentEntry;
		private NoteAccess eAccess;
		private NoteDetailsOutputAssistant noteDet;
		/// <summary>
		/// Taken from session state in Page_Load; it supplies every field label that DisplayNote
		/// writes.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;
		private string Title;

		// create strongly-typed Profile and ApplicationInstance properties
		protected new System.Web.Profile.DefaultProfile Profile {
			// Casts the context profile to the generated profile type; the cast throws if the
			// profile is of another type.
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
		// create strongly-typed Profile and ApplicationInstance properties
        protected new ASP.global_asax ApplicationInstance 
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

		///////////////////////////////////////////////////////////////////////
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Trace.IsEnabled = false;
			Trace.TraceMode = TraceMode.SortByTime;
			Trace.Warn("PageLoad started...");

			// The access check runs before any query parameter is read or any data is loaded.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blNoteDetailsPage");
			// The back image returns through browser history rather than to a fixed page.
			backLink.NavigateUrl = "javascript:history.go(-1)";

			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			if (Request.QueryString["key"]                                   != null)
				CurrentKey = new Encodable(this, "key");
			if (Request.QueryString["parentkey"]                             != null)
				ParentKey = new Encodable(this, "parentkey");

			Trace.Write("PageLoad init ended...");

			// If either key is missing, nothing is loaded and the details panel stays empty.
			if (Request.QueryString["key"]       != null && 
				Request.QueryString["parentkey"] != null)
			{
				DisplayTombstone();
			}

			Trace.Warn("PageLoad ended...");
		}

		///////////////////////////////////////////////////////////////////////
		string CurrentAction = "-none-";
		///////////////////////////////////////////////////////////////////////
		private bool ManageActions()
		{
			// The assignment stores the action so the switch can use it; "-none-" returns false
			// and lets the caller render the note.
			if ((CurrentAction = noteDet.GetAction(this)) == "-none-")
				return false;
			switch (CurrentAction)
			{
			case "MODIFY":
				BackLinkManagement.Clear(this, "blNoteEditPage");
				RedirectToMobilePage(UrlManagement.NoteModifyUrl(CurrentKey, ParentKey));
				break;
			case "DELETE":
				BackLinkManagement.Clear(this, "blNoteDeletePage");
				RedirectToMobilePage(UrlManagement.NoteDeleteUrl(CurrentKey, ParentKey));
				break;
			// Any other action string still returns true, so the caller shows neither the actions
			// nor the note.
			default://Invalid case. <-none-> case already taken care of above
				break;
			}
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		private void DisplayTombstone()
		{
			AddressBookMaster eMaster = SessionManagement.ABMaster(this);
			string sLoginWith		  = SessionManagement.LoginString(this);
			eAccess									= eMaster.CreateNoteAccess(sLoginWith);
			// The note is looked up with the note access built for the session login; CurrentKey
			// must be non-null here.
			CurrentEntry							= MaxData.getNoteByKey(eAccess, CurrentKey.Value);
			noteDet									= new NoteDetailsOutputAssistant(detailsPanel, CurrentEntry, true, m_StrMgr);
			
			// ManageActions calls GetAction on noteDet, so the assistant must be built first. When
			// a redirect happens, the note fields are never rendered.
			if (!ManageActions())
			{
				noteDet.DoNotShowEmptyRows			= true;
				noteDet.DisplayActions();
				Trace.Write("Tombstone init ended");
				DisplayNote();
			}
		}

		///////////////////////////////////////////////////////////////////////
		private void DisplayViewActionsCombos()
		{
		}

		#region DisplayNote

		///////////////////////////////////////////////////////////////////////
		private void DisplayNote()
		{
			Note eNote = CurrentEntry;

			AddressBookMaster eMaster = SessionManagement.ABMaster(this);
			string sLogin             = SessionManagement.LoginString(this);
			// This local UserAccess hides the NoteAccess field of the same name within this
			// method.
			UserAccess eAccess        = eMaster.CreateUserAccess(sLogin);

			Trace.Write("0");

			string sCreator   = "";				
			// Owner and read access keep "Public" unless a user or group matches; the creator
			// stays blank.
			string sOwner     = "Public";				
			string sRead      = "Public";				
			bool bOwner       = false;
			bool bRead        = false;		
			bool bCreator     = false;	

			// Each key adds its Search.KEY text and a comma. For example, two user keys a and b
			// give "OR(" + KEY(a) + "," + KEY(b) + ",", and the last comma later becomes ")".
			string sSearchUsers   = "OR(";
			string sSearchGroups  = "OR(";

			// An empty key returns true, which marks it as resolved so its default text is kept.
			bCreator = SetSearchStrings(ref sSearchUsers, ref sSearchGroups, eNote.Creator.Value);
			bOwner   = SetSearchStrings(ref sSearchUsers, ref sSearchGroups, eNote.Owner.Value);
			bRead    = SetSearchStrings(ref sSearchUsers, ref sSearchGroups, eNote.ReadAccess.Value);

			UserList eUserList = new UserList();
			
			// The user query runs only when at least one user key was added; otherwise the list
			// stays empty.
			if (sSearchUsers.EndsWith(","))
			{
				sSearchUsers = sSearchUsers.Substring(0, sSearchUsers.Length - 1) + ")";
				eUserList = eAccess.ReadListLight(sSearchUsers);
			}
				
			Trace.Write("1");
			foreach(User eU in eUserList)
			{
				if (!bCreator && 0 == eU.Key.CompareTo(eNote.Creator.Value))
				{
					// If the creator is a User not a Group, use the creator's username rather than the group
					sCreator  = eAccess.GetUsersFriendlyName(eU.UserId.Value);
					bCreator  = true;
				}
				if (!bOwner && 0 == eU.Key.CompareTo(eNote.Owner.Value))
				{
					// If the owner is a User not a Group, use the owner's username rather than the group
					sOwner    = eAccess.GetUsersFriendlyName(eU.UserId.Value);
					bOwner    = true;
				}
				if (!bRead && 0 == eU.Key.CompareTo(eNote.ReadAccess.Value))
				{
					// If read access is a User not a Group, use the user's username rather than the group
					sRead     = eAccess.GetUsersFriendlyName(eU.UserId.Value);							
					bRead     = true;
				}
			}

			Trace.Write("2");
			// Groups are searched only for owner and read access. A creator that is a group key
			// stays blank.
			if (!bOwner || !bRead)
			{
				GroupList eGroupList = new GroupList();
				
				if (sSearchGroups.EndsWith(","))
				{
					sSearchGroups = sSearchGroups.Substring(0, sSearchGroups.Length -1) + ")";
					GroupAccess eGroupAccess = eMaster.CreateGroupAccess(sLogin);
					eGroupList = eGroupAccess.ReadList(sSearchGroups);
				}

				foreach(Group eG in eGroupList)
				{
					if (!bOwner && 0 == eG.Key.CompareTo(eNote.Owner.Value))
					{
						// Group names are wrapped in brackets to tell them apart from user names.
						sOwner    = "[" + eG.Name.Value + "]";
						bOwner = true;
					}
					if (!bRead && 0 == eG.Key.CompareTo(eNote.ReadAccess.Value))
					{
						sRead     = "[" + eG.Name.Value + "]";
						bRead     = true;
					}
				}
			}

			Trace.Write("3");
			// The parent's display name comes from the session value "__note_parentname".
			Title  = "Note for " + SessionManagement.GetSessionString(this, "__note_parentname");
			noteDet.DisplayTitle(Title);
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_DATE"),				Common.WriteDate(this, eNote.DateTime.Value   ));
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_TIME"),				Common.WriteTime(this, eNote.DateTime.Value   ));
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_TYPE"),				eNote.TypeName  );
			// Category is passed without a label string, unlike the other fields.
			noteDet.DisplayField(                                       eNote.Category);
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_CREATOR"),			sCreator        );
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_FULL_ACCESS"),			sOwner          );
			noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_READ_ACCESS"),		sRead           );
			// The note text is HTML-encoded before output, so markup in a note is shown as text.
			noteDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_NOTE_TEXT"),		Server.HtmlEncode(eNote.Text.ToString()) );
			Trace.Write("4");

			// Closes the output after all fields have been written.
			noteDet.DisplayEnd();
		}

		///////////////////////////////////////////////////////////////////////
		private bool SetSearchStrings(ref string SearchString, ref string GroupSearchString, string sKey)
		{
			// Returns true only for an empty key. Keys of type USER or GROUP are added to their
			// search; keys of any other type are skipped, and false is still returned.
			if (0 == sKey.Length)
				return true;
			else 
				if (ObjectType.GetObjectType(sKey) == ObjectType.USER)
					SearchString = SearchString + Search.KEY(sKey) + ",";
				else
					if (ObjectType.GetObjectType(sKey) == ObjectType.GROUP)
					GroupSearchString = GroupSearchString + Search.KEY(sKey) + ",";
			return false;
		}

		#endregion

		///////////////////////////////////////////////////////////////////////
		#region Web Form Designer generated code

		///////////////////////////////////////////////////////////////////////
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer setup runs before the base OnInit raises the Init event.
			base.OnInit(e);
		}
		
		///////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
