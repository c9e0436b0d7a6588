/*
 * Runs an admin popup dialog that creates or edits a news story. Page_Load localizes the form and
 * checks the admin login, and on first load fills the controls from a new or stored NewsItem,
 * which it keeps in Session["NewsEditorStory"]. On a postback that same session object is taken
 * back, the custom validators set bIsErrorState, and btnSave_Click copies the form into the object
 * through SetStoryFields before inserting or updating it. The hidden currMode field, written by
 * the Save button's client onclick, decides between insert and update. Inserts may also send
 * e-mail alerts, governed by configuration settings read in ReadNewsAlertPreferences.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Valraria.Data;
using RenvaZa;
namespace Valraria.External.Admin
{
	public partial class NewsEditor : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox txtHeadline;
		/// <summary>
		/// These interface strings are refilled from the string manager on every request, postbacks
		/// included, so they do not depend on view state.
		/// </summary>
		protected String interfaceStringHeadline="";
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CustomValidator AbstractValidator;
		protected System.Web.UI.WebControls.TextBox txtAbstract;
		protected String interfaceStringAbstract="";
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CustomValidator StoryValidator;
		protected System.Web.UI.WebControls.TextBox txtStory;
		protected String interfaceStringStory="";
		protected System.Web.UI.WebControls.RadioButtonList rblStoryType;
		protected String interfaceStringStoryType="";
		protected System.Web.UI.WebControls.DropDownList cmbImportance;
		protected String interfaceStringImportant="";
		protected System.Web.UI.WebControls.CheckBoxList ckblTopics;
		protected String interfaceStringTopic="";
		protected System.Web.UI.WebControls.TextBox txtDate;
		protected System.Web.UI.WebControls.Label lbReleaseDateError;
		protected String interfaceStringReleaseDate="";
		protected System.Web.UI.WebControls.CustomValidator ReleaseDateValidator;
		protected System.Web.UI.WebControls.CheckBox chkAlerts;
		protected System.Web.UI.WebControls.TableCell chkAlertsCell;
		protected System.Web.UI.WebControls.ImageButton btnSave;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrMgr;


		/// <summary>
		/// Set only on first load from the query string; postbacks use the session copy of story
		/// instead.
		/// </summary>
		private string storyID = null;
		private string sMode = "";
		private NewsItemAccess oAcc = null;
		private NewsItem story = null;

		/// <summary>
		/// Reset to false at the start of each Page_Load and set by any failing server validator.
		/// ASP.NET runs validation before it raises the Save click, so btnSave_Click sees the
		/// result for this request.
		/// </summary>
		private bool bIsErrorState = false;
		private string LoginString;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Every label below comes from the session's string manager, so this cast must succeed
			// before anything else on the page runs.
			m_StrMgr =(StrResourceMgr)Session["StringResourceManager"];

			pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_DIALOG_TITLE"));
			interfaceStringHeadline = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_HEADLINE");
			interfaceStringAbstract = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_ABSTRACT");
			interfaceStringStory = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_STORY");
			interfaceStringStoryType = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_STORYTYPE");
			interfaceStringImportant = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_IMPORTANT");
			interfaceStringTopic = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_TOPIC");
			interfaceStringReleaseDate = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_RELEASE_DATE");
			lbReleaseDateError.Text = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWSEDITOR_VALID_DATE");

			btnSave.AlternateText  = m_StrMgr.GetString(-1,"GEN_DIALOG_SAVE");
			btnCancel.AlternateText  = m_StrMgr.GetString(-1,"GEN_DIALOG_CANCEL");


			bIsErrorState = false;
			chkAlerts.Attributes.Add("display", "none");


			// Make sure the user has logged in
			string strLogin = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			// Add script that will listen for Cancel/Save hot key combos
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			// Only "add" selects add mode; any other value, including a missing mode, is handled
			// as an edit.
			sMode = (Request.QueryString["mode"] == null) ? "" : Request.QueryString["mode"].ToString();

			// Set up News Alert check box
			string sFrom = "";
			string sSubjectPrefix = "";
			string sBodyPrefix = "";
			string sBodySuffix = "";
			bool bAlertsOn = true;
			ReadNewsAlertPreferences(ref bAlertsOn, ref sFrom, ref sSubjectPrefix, ref sBodyPrefix, ref sBodySuffix);
			
			chkAlerts.Text = m_StrMgr.GetString(-1,"MSG_NewsItemAlertsPrompt");

			// The alerts checkbox is offered only when adding, alerts are on in configuration, and
			// a valid sender address is set. In edit mode this is false whatever the settings, so
			// the script keeps the checkbox cell hidden.
			bool bDefaultState = (0 == sMode.CompareTo("add")) &&
                bAlertsOn != false &&
                0 < sFrom.Length &&
                Data.Email.IsValidEmailAddress(sFrom);
			AddScriptForMakingAlertsCheckBoxVisible(bDefaultState);


			if (!IsPostBack)
			{
				lbReleaseDateError.Visible = false;
				chkAlerts.Checked = true;
				
				cmbImportance.Items.Clear();
				// Importance 0 is labelled as hidden and 1 to 5 show as plain numbers. The alert
				// script treats option index 0 as hidden, so this order matters.
				cmbImportance.Items.Add(new ListItem(m_StrMgr.GetString(-1,"MSG_NewsItemHidden"), "0")); 
				cmbImportance.Items.Add(new ListItem("1", "1")); 
				cmbImportance.Items.Add(new ListItem("2", "2")); 
				cmbImportance.Items.Add(new ListItem("3", "3")); 
				cmbImportance.Items.Add(new ListItem("4", "4")); 
				cmbImportance.Items.Add(new ListItem("5", "5")); 

				LoginString = Session["loginString"].ToString();
				
				if(Request.QueryString["storyID"] != null)
				{
					// After URL decoding, each "SDpLuSs" in the key is turned back into a plus
					// sign.
					storyID = Server.UrlDecode(Request.QueryString["storyID"].ToString()).Replace("SDpLuSs","+"); 
				}
				
				oAcc = ((AddressBookMaster)Session["maxAb"]).CreateNewsItemAccess(LoginString);

				//Attach close event to close button
				btnCancel.Attributes.Add( "onclick" , "window.close();");

				// If adding story
				if (sMode.CompareTo("add") == 0)
				{
					story = new NewsItem();
					story.SetFieldLabels();

					// On the client, Save writes "insert" into the hidden currMode field before
					// posting back, and btnSave_Click reads it to choose InsertNewsItem.
					btnSave.Attributes.Add("onclick", "document.getElementById(\"currMode\").value='insert';");

					// preselect today for date
					story.ReleaseDate.DateValue = DateTime.Today.ToString("yyyy-MM-dd");
				}
				// Editing story
				else
				{
					// Double quotes are removed because the key is placed inside a quoted
					// KEY("...") filter. If several items match, only the first is used.
					string sSafeStoryID = (storyID == null) ? null : storyID.Replace("\"", "");
					NewsItemList storyList = oAcc.ReadList("KEY(\"" + sSafeStoryID + "\")", 0);

					if (storyList.Count > 0)
					{
						story = storyList[0];
					}

					btnSave.Attributes.Add("onclick", "document.getElementById(\"currMode\").value='save';");
				}

				// Covers an edit whose key matched nothing: a blank item fills the form, so the
				// controls below still have values to show.
				if (story == null)
				{
					story = new NewsItem();
					story.SetFieldLabels();
				}
				// The story field is not kept between requests. The postback branch reads the
				// story back from the session, and btnSave_Click writes the form into that same
				// object.
				Session["NewsEditorStory"] = story;
			
				LoadStoryTypes(story);

				OptionAccess oAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(LoginString);
				
				int iInterestsTypeId = ExternalSessionManagement.GetInterestsTypeId(this);
				// Keywords hold one topic display value per CRLF-separated line. Wrapping the list
				// in CRLF makes each topic match a whole line: "Sales\r\nSupport" becomes
				// "\r\nSales\r\nSupport\r\n", so topic "Sales" is checked but "Sale" is not.
				string strKeyWords = story.KeyWords.Value.Trim("\r\n".ToCharArray());
				strKeyWords = "\r\n" + strKeyWords + "\r\n";

				OptionList oList = oAccess.ReadList(22032, "Topics", "", iInterestsTypeId);

				foreach (Valraria.Data.Option topic in oList) 
				{
					// The checkbox text is the option's display value, and SetStoryFields writes
					// that text back into KeyWords, which keeps storing and matching in step.
					ListItem li = new ListItem(topic.DisplayValue, topic.FieldValue);
					li.Selected = false;
					if (0 <= strKeyWords.IndexOf("\r\n" + topic.DisplayValue + "\r\n"))
					{
						li.Selected = true;
					}
					ckblTopics.Items.Add(li);
				}

				txtHeadline.Text = story.Headline.Value;
				txtAbstract.Text = story.Abstract.Value;
				txtStory.Text = story.StoryText.Value;

				cmbImportance.SelectedIndex = cmbImportance.Items.IndexOf(cmbImportance.Items.FindByValue(story.Importance.Value.ToString()));

				// The stored date is parsed again and shown in the current culture's short date
				// form, the same culture ReleaseDateValidate parses with.
				txtDate.Text = DateTime.Parse(story.ReleaseDate.DateValue.ToString()).ToShortDateString();

				// LoadStoryTypes already selected the first type; this replaces that choice only
				// when the stored LinkType is one of the options.
				ListItem item = rblStoryType.Items.FindByValue(story.LinkType.Value.ToString());
				if (item != null)
				{
					rblStoryType.SelectedIndex = rblStoryType.Items.IndexOf(item);
				}

			}
			else
			{
				oAcc = ((AddressBookMaster)Session["maxAb"]).CreateNewsItemAccess(Session["loginString"].ToString());
				// The story restored here is the object btnSave_Click will fill and save.
				story = (NewsItem)Session["NewsEditorStory"];
			}

		}

		protected void AbstractValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Accepts 1 to 1000 characters. For example, a 1001-character abstract fails and sets
			// the error state, so Save does nothing on this request.
			args.IsValid = ((args.Value.Length > 0) && (args.Value.Length <= 1000));
			if (!args.IsValid)
			{
				bIsErrorState = true;
			}
		}

		protected void StoryValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Accepts 1 to 9214 characters; a longer story sets the error state like the abstract
			// check.
			args.IsValid = ((args.Value.Length > 0) && (args.Value.Length <= 9214));
			if (!args.IsValid)
			{
				bIsErrorState = true;
			}
		}

		protected void ReleaseDateValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			bool bValid = false;
			DateTime dtValue;
			try
			{
				// Parsed with the current culture, and any parse failure counts as invalid. Only
				// years after 1950 pass: with a US culture, 1/1/1951 is accepted and 12/31/1950 is
				// not.
				dtValue = System.DateTime.Parse(args.Value, CultureInfo.CurrentCulture);
				if (1950 < dtValue.Year)
				{
					bValid = true;
				}
			}
			catch (System.Exception) 
			{
				bValid = false;
			}
			args.IsValid = bValid;
			if (!args.IsValid)
			{
				bIsErrorState = true;
			}
		}



		/// <summary>
		/// Emits a SetAlertsVisible script function. When the first importance option (hidden,
		/// value 0) is selected, it hides the alerts cell; otherwise it shows the cell only if
		/// bDefaultState was true. The script is appended to the page's controls as a literal.
		/// </summary>
		private void AddScriptForMakingAlertsCheckBoxVisible(bool bDefaultState)
		{
			// Add a script to make the News alerts checkbox visible
			// only when the news Importance is not hidden
			string strScript = 
				"<script language=\"javascript\">" +
				"function SetAlertsVisible()\r\n" +
				"{\r\n" +
				"var Importance = document.getElementById(\"cmbImportance\");\r\n" +
				"var Alerts = document.getElementById(\"chkAlertsCell\");\r\n" +
				"if (Importance.options[0].selected)\r\n" +
				"{\r\n" +
				"Alerts.style.display='none'; \r\n" +
				"}\r\n" +
				"else\r\n" +
				"{\r\n" +
				"Alerts.style.display=" + (bDefaultState ? "''" : "'none'") + ";\r\n" +
				"}\r\n" +
				"}" +
				"</script>";
			this.Controls.Add(new LiteralControl(strScript));
		}

		/// <summary>
		/// Starts from defaults (alerts on, no sender, localized prefixes and suffix), then
		/// overrides them with settings whose ApplicationCode equals the portal extended context.
		/// Settings are applied in list order, so a later duplicate key wins.
		/// </summary>
		private void ReadNewsAlertPreferences(ref bool bAlertsOn, ref string sFrom, ref string sSubjectPrefix, ref string sBodyPrefix, ref string sBodySuffix)
		{
			bAlertsOn = true;
			bool bNewSectionOn = false;
			sFrom = "";
			sSubjectPrefix = m_StrMgr.GetString(-1,"MSG_NewsAlertsDefaultSubjectPrefix");
			sBodyPrefix = m_StrMgr.GetString(-1,"MSG_NewsAlertsDefaultBodyPrefix");
			sBodySuffix = m_StrMgr.GetString(-1,"MSG_NewsAlertsDefaultBodySuffix");

			ConfigSettingAccess acSetting = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			
			ConfigSettingList aList = acSetting.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
			foreach (ConfigSetting csItem in aList)
			{
				if (0 == csItem.TaskCode.Value.CompareTo("News"))
				{
					if (0 == csItem.KeyCode.Value.CompareTo("EmailAlerts"))
					{
						bAlertsOn = (0 == csItem.StringValue.Value.CompareTo("On"));
					}
					else if (0 == csItem.KeyCode.Value.CompareTo("EmailAlertsFrom"))
					{
						sFrom = csItem.StringValue.Value;
					}
					else if (0 == csItem.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix"))
					{
						sSubjectPrefix = csItem.StringValue.Value;
					}
					else if (0 == csItem.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix"))
					{
						sBodyPrefix = csItem.StringValue.Value;
					}
					else if (0 == csItem.KeyCode.Value.CompareTo("EmailAlertsBodySuffix"))
					{
						sBodySuffix = csItem.StringValue.Value;
					}
				}
				else if (0 == csItem.TaskCode.Value.CompareTo("Sections"))
				{
					if (0 == csItem.KeyCode.Value.CompareTo("News"))
					{
						bNewSectionOn = (0 == csItem.StringValue.Value.CompareTo("On"));
					}
				}
			}
			// Alerts stay on only if a Sections/News setting equals "On", whatever the
			// News/EmailAlerts setting says; if that setting is absent, alerts are off.
			if (!bNewSectionOn)
			{
				bAlertsOn = false;
			}

		}



		/// <summary>
		/// Binds the story-type radio list to the options for the item's LinkType field and
		/// preselects the first one. It also caps each text box at its field's maximum character
		/// count.
		/// </summary>
		private void LoadStoryTypes(NewsItem story)
		{ 
			LoginString = Session["loginString"].ToString();
			OptionAccess oAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(LoginString);

			OptionList list = oAccess.ReadList(story.LinkType);

			rblStoryType.DataSource = list;
			rblStoryType.DataValueField = "FieldValue";
			rblStoryType.DataTextField = "DisplayValue";
			rblStoryType.DataBind();
			rblStoryType.SelectedIndex = 0;
			txtStory.MaxLength = story.StoryText.MaximumCharacters;
			txtHeadline.MaxLength = story.Headline.MaximumCharacters;
			txtAbstract.MaxLength = story.Abstract.MaximumCharacters;
		}


		/// <summary>
		/// Copies the form into the item. A blank headline leaves the existing headline unchanged.
		/// Returns false when importance, story type or date cannot be parsed (a bad date also
		/// shows lbReleaseDateError), but the other fields are still assigned.
		/// </summary>
		private bool SetStoryFields(NewsItem item)
		{
			bool bReturn = true;
			try
			{
				if (0 < txtHeadline.Text.Trim().Length) 
				{
					item.Headline.Value = txtHeadline.Text;
				}
				item.Abstract.Value = txtAbstract.Text;
				item.StoryText.Value = txtStory.Text;
				// Keywords are rebuilt from the checked topics. For example, "Sales" and "Support"
				// give "Sales\r\nSupport" once the trailing CRLF is trimmed. No checked topics
				// give an empty string, which InsertNewsItem treats as no alerts.
				item.KeyWords.Value = "";
				foreach (ListItem li in ckblTopics.Items) 
				{
					if (li.Selected) 
					{
						if (0 < li.Text.Trim().Length) 
						{
							item.KeyWords.Value += li.Text.Trim();
							item.KeyWords.Value += "\r\n";
						}
					}
				}
				item.KeyWords.Value = item.KeyWords.Value.Trim("\r\n ".ToCharArray());

				try
				{
					item.Importance.Value = int.Parse(cmbImportance.SelectedValue);
					// Story type value 3 is stored as 1; every other value is stored as selected.
					if (3 == int.Parse(rblStoryType.SelectedValue)) 
					{
						item.LinkType.Value = 1;
					}
					else
					{
						item.LinkType.Value = int.Parse(rblStoryType.SelectedValue);
					}

				}
				catch
				{
					bReturn = false;
				}

				try 
				{
					// Stored in a fixed yyyy-MM-dd HH:mm:ss.fff format that does not depend on
					// culture; a date-only entry becomes midnight.
					item.ReleaseDate.DateValue = DateTime.Parse(txtDate.Text).ToString("yyyy-MM-dd HH:mm:ss.fff");
				}
				catch (System.Exception) 
				{
					lbReleaseDateError.Visible = true;
					bReturn = false;
				}

				item.UserContext.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
				
				return bReturn;
			}
			catch
			{
				return bReturn;
			}

		}

		/// <summary>
		/// Saves the new item, then sends alerts only when the checkbox is checked, at least one
		/// topic is set, alerts are on, importance is above 0 and the sender is a valid address.
		/// Preferences are read again here rather than taken from Page_Load. Any exception, from
		/// the insert or the alerts, is shown through SessionVars.Alert and returns false.
		/// </summary>
		private bool InsertNewsItem(NewsItem item)
		{
			if (!SetStoryFields(item))
			{
				return false;
			}

			try
			{
				oAcc.Insert(item);

				// Send out email alerts
				if (chkAlerts.Checked && 0 < item.KeyWords.Value.Length)
				{
					bool bAlertsOn = true;
					string sFrom = "";
					string sSubjectPrefix = "";
					string sBodyPrefix = "";
					string sBodySuffix = "";
					ReadNewsAlertPreferences(ref bAlertsOn, ref sFrom, ref sSubjectPrefix, ref sBodyPrefix, ref sBodySuffix);
					// Just silently do nothing, if alerts are off or there is no sender or subscript info
					if (bAlertsOn && 0 < item.Importance.Value && 0 < sFrom.Length && Data.Email.IsValidEmailAddress(sFrom))
					{
						// Check for special category requested for Portal environments
						string sRequiredCategory = "";
						try
						{
							// A non-empty AlternateRequiredCategory app setting overrides the
							// category. Otherwise the MA_CUSTOMER portal context gives "Customer"
							// and any other context gives "Partner".
							sRequiredCategory = System.Configuration.ConfigurationSettings.AppSettings["AlternateRequiredCategory"];
						}
						catch (System.Exception) 
						{
							sRequiredCategory = "";
						}
						if (sRequiredCategory == null || 0 == sRequiredCategory.Length)
						{
							if (0 == ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_CUSTOMER"))
							{
								sRequiredCategory = "Customer";
							}
							else
							{
								sRequiredCategory = "Partner";
							}
						}

						oAcc.SendEmailAlerts(item, 
							sFrom, 
							sSubjectPrefix,
							sBodyPrefix,
							sBodySuffix,
							sRequiredCategory, 
							ExternalSessionManagement.GetInterestsTypeId(this));
					}
				}

				return true;
			}
			catch (System.Exception err)
			{				
				SessionVars.Alert(this,"ERROR IN NEWS INSERT. Details: " + err.Message);
				return false;
			}
		}

		/// <summary>
		/// Writes the form into the item and updates it. Errors are reported through
		/// SessionVars.Alert and return false, so the dialog stays open.
		/// </summary>
		private bool UpdateNewsItem(NewsItem item)
		{
			if (!SetStoryFields(item))
			{
				return false;
			}

			try
			{
				oAcc.Update(item);
				return true;
			}
			catch (System.Exception err)
			{				
				SessionVars.Alert(this,"ERROR IN NEWS UPDATE. Details: " + err.Message);
				return false;
			}

		}

	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are attached in InitializeComponent before this call, so they exist
			// when validation and the Save click are raised later in the request.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSave.Click += new System.Web.UI.ImageClickEventHandler(this.btnSave_Click);
			this.AbstractValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.AbstractValidate);
			this.StoryValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.StoryValidate);
			this.ReleaseDateValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ReleaseDateValidate);

		}
		#endregion

		/// <summary>
		/// Does anything only when no validator failed in this request. The hidden currMode value
		/// chooses insert or update; if it holds neither, bSuccessful stays true and the dialog
		/// simply closes. On success a startup script closes the popup window; on failure it stays
		/// open with its messages.
		/// </summary>
		private void btnSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			bool bSuccessful = true;

			if (bIsErrorState == false)
			{
				if(currMode.Value.CompareTo("insert") == 0)
				{
					bSuccessful = InsertNewsItem(story);
				}
				else if(currMode.Value.CompareTo("save") == 0)
				{
					bSuccessful = UpdateNewsItem(story);
				}
				if (bSuccessful)
				{
					this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.close();</script>");
				}
			}
		}

	}

}
