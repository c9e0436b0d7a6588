/*
 * Serves as a base page for admin content. It can swap the master page before init. On load it
 * takes the address book master, string resource manager, login string and user from session, and
 * works out which content, form and entry the request targets. Each Create*Access helper passes
 * the session login string to the matching factory on the address book master. These helpers
 * depend on OnLoad having set ABMaster and LoginString first.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using RenvaZa;

public class MaxAdminContentPage : System.Web.UI.Page
{

	protected string ContentID;
	protected string FormID;
	protected string EntryKey;
	protected string ContentImageUrl;
				
	protected AddressBookMaster ABMaster;
	protected StrResourceMgr StrResMgr;
	protected string LoginString;
	protected User CurrentUser;

    /// <summary>
    /// Null keeps the page's declared master; a value must be set before PreInit to take effect.
    /// </summary>
    private string runtimeMasterPageFile;

	public MaxAdminContentPage()
	{
		ContentID = String.Empty;

    }

    public string RuntimeMasterPageFile
    {
        get { return this.runtimeMasterPageFile; }
        set { this.runtimeMasterPageFile = value; }
    }

    protected override void OnPreInit(EventArgs e)
    {
        if (this.runtimeMasterPageFile != null)
        {
            this.MasterPageFile = runtimeMasterPageFile;
        }
        base.OnPreInit(e);
    }

	protected override void OnLoad(EventArgs e)
	{
		// Only the master and the login string are required. The resource manager and the user are
		// cast unchecked and may be null.
		if (Session[SessionVars.Master] == null || Session[SessionVars.CurrentLoginString] == null)
		{
			throw new SessionExpiredException();
		}

		ABMaster = (AddressBookMaster)Session[SessionVars.Master];
		StrResMgr = (StrResourceMgr)Session[SessionVars.StringResourceMgr];
		LoginString = Session[SessionVars.CurrentLoginString] as string;
		CurrentUser = (User)Session[SessionVars.LoggedInUser];

		// FormID starts empty on every load. EntryKey is read only when formid is present;
		// otherwise it stays null.
		FormID = string.Empty;
		if (Request["cid"] != null)
		{
			ContentID = Request["cid"];
			// Remembering cid in session lets later requests without cid keep the same content.
			Session["MaxAdminContentID"] = ContentID;
		}

		if (Request["formid"] != null)
		{
			FormID = Request["formid"];

			if (Request["entrykey"] != null)
			{
				EntryKey = Request["entrykey"];
			}
		}

		// The session value is read after the request value, so it always wins. For example,
		// ?cid=5 stores "5" and reads it back, and a later request without cid still gets "5".
		if (Session["MaxAdminContentID"] != null)
		{
			ContentID = Session["MaxAdminContentID"] as string;
		}
		
		// Called last so the Load handlers of derived pages see the fields already filled in.
		base.OnLoad (e);
	}

	protected AbEntryAccess CreateAbEntryAccess()
	{
		// Every access object is created for the logged-in user's login string, so all of them
		// share that session's credentials.
		return ABMaster.CreateAbEntryAccess(LoginString);
	}

	protected AppointmentAccess CreateAppointmentAccess()
	{
		return ABMaster.CreateAppointmentAccess(LoginString);
	}

	protected CampaignAccess CreateCampaignAccess()
	{
		return ABMaster.CreateCampaignAccess(LoginString);
	}

	protected ColumnSetupAccess CreateColumnSetupAccess()
	{
		return ABMaster.CreateColumnSetupAccess(LoginString);
	}

	protected ConfigSettingAccess CreateConfigSettingAccess()
	{
		return ABMaster.CreateConfigSettingAccess(LoginString);
	}

	protected CSCaseAccess CreateCSCaseAccess()
	{
		return ABMaster.CreateCSCaseAccess(LoginString);
	}

	protected DetailFieldAccess CreateDetailFieldAccess()
	{
		return ABMaster.CreateDetailFieldAccess(LoginString);
	}

	protected GroupAccess CreateGroupAccess()
	{
		return ABMaster.CreateGroupAccess(LoginString);
	}

	protected RightAccess CreateRightAccess()
	{
		return ABMaster.CreateRightAccess(LoginString);
	}

	protected OpportunityAccess CreateOpportunityAccess()
	{
		return ABMaster.CreateOpportunityAccess(LoginString);
	}

	protected OptionAccess CreateOptionAccess()
	{
		return ABMaster.CreateOptionAccess(LoginString);
	}

	protected ResourceAccess CreateResourceAccess()
	{
		return ABMaster.CreateResourceAccess(LoginString);
	}

	protected TeamAccess CreateTeamAccess()
	{
		return ABMaster.CreateTeamAccess(LoginString);
	}

	protected UdfAccess CreateUdfAccess()
	{
		return ABMaster.CreateUdfAccess(LoginString);
	}

	protected UserAccess CreateUserAccess()
	{
		return ABMaster.CreateUserAccess(LoginString);
	}
}
