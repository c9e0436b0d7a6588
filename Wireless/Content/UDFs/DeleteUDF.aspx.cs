/*
 * Shows a mobile page that asks the user to confirm deleting one user field definition and deletes
 * it if they confirm. Each load checks access and delete rights, then reads the definitions under
 * the parent key. It finds the one whose key matches CurrentKey and takes its field name. The
 * first request fills in the prompt and a No/Yes list with No selected. A postback choosing Yes
 * deletes the field and moves to the list page. Any other choice moves back to the details page.
 */
using System;
using System.Web.UI;
using System.Web.UI.MobileControls;

// User field definitions

namespace Valraria.Wireless.Content.UDFs
{
	public class DeleteUDF : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel deletePanel;
		protected System.Web.UI.MobileControls.Form Form1;
    protected System.Web.Profile.DefaultProfile Profile
    {
      get { return (System.Web.Profile.DefaultProfile)(Context.Profile); }
    }
    protected ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    protected string interfaceStringOk = "";

		private Encodable CurrentKey;
		private Encodable ParentKey;
		private RenvaZa.StrResourceMgr m_StrMgr;

		/// <summary>
		/// Loads the string manager from session. Page_Load calls this before it uses m_StrMgr, and
		/// DataBind then applies interfaceStringOk to bound controls.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];

			interfaceStringOk = m_StrMgr.GetString(-1,"GEN_TXT_OK");

			DataBind();

		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();
			BackLinkManagement.SetSubst(this);

			// This placeholder stays in the prompt if no definition matches CurrentKey.
			String fieldNameOld = m_StrMgr.GetString(-1,"GEN_UDF_UNDEFINED");
			Valraria.Data.UdfAccess udfAccess;
			Valraria.Data.UdfDefinitionList udfDefinitions;
      Valraria.Data.UdfDefinition udfDefinitionOld = null;

			// Make sure the user has rights to delete UDF's
			bool hasRights = SessionManagement.CurrentUser(this).Rights.UdfDelete.Value;
      // A user without delete rights gets an exception before any data is read.
      if (!hasRights)
        throw new NoRightsException(m_StrMgr.GetString(-1,"GEN_UDF_DEL"));

			udfAccess = SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this));


			CurrentKey = new Encodable(this, "key");
			ParentKey = new Encodable(this, "parentkey");

      udfDefinitions = udfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);

			foreach (Valraria.Data.UdfDefinition udfDefinition in udfDefinitions)
			{
        // Only the first matching definition is used.
        if (udfDefinition.Key == CurrentKey.Value)		// Find the udf's fieldname
				{
					udfDefinitionOld = udfDefinition;
					fieldNameOld = udfDefinitionOld.FieldName;
					break;
				}
			}

			if (!(IsPostBack))
			{
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text = m_StrMgr.GetString(-1,"GEN_UDF_DEL_CONFIRM") + fieldNameOld + "'?";

				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_NO"));	//"No, return to the list of UDFs");
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_YES"));	//Yes, delete this UDF."
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}
			else
			{
				// Index 1 is Yes, because the first load adds No and then Yes.
				if ((((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1))
				{
					// If no definition matched, nothing is deleted, but the page still moves to
					// the list.
					if (udfDefinitionOld != null)
					{
						try
						{
							udfAccess.Delete(udfDefinitionOld.Field, ParentKey.Value);
						}
						catch (Exception error)
						{
							// If the delete throws, the error text is written out and the redirect
							// below still runs.
							Response.Write(error.ToString());
						}
					}

          RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Value));
				}

				else
          RedirectToMobilePage(UrlManagement.UDFDetailsUrl(CurrentKey, ParentKey));
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Page_Load is attached before base.OnInit runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
