/*
 * Shows a knowledge base article in a popup and lets the same page add or edit one. Page_Load
 * first checks that the session still holds the login data. On the first load it reads the key and
 * mode from the query string and then reads the article (edit) or builds a new one (addNew). On
 * postback the hidden currMode and curAction fields decide whether to update, insert, or download
 * the article file into a temp folder for this session. Product and category values come from
 * user-defined fields, which ReadArticleProductAndCategory stores in the session under
 * UDF_DEF_LIST. WriteArticleFields and AddNewArticle later write those fields back.
 */
namespace Valraria.External.PopupContent.KBase
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.IO;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using RenvaZa;
	using Valraria.Data;
	using Valraria.External.PopupContent.KBase;
	using Valraria.External.StaticClasses;
	using Valraria.External.Dialogs;

	/// <summary>
	///		Displays, adds and edits knowledge base articles.
	/// </summary>
	public partial class AricleInfo : System.Web.UI.Page , IRequiresSessionState
	{    

        // variables post-back purposes  
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Carries the mode ("edit", "addNew" or "download") across postbacks, because currentMode
		/// is only set on the first load. The download button's client click sets it to "download".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sUdfName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sProductValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sCategoryValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden keyValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden iType;
		/// <summary>
		/// Read on postback; "save" makes Page_Load run UpdateArticle or AddNewArticle. When it is
		/// empty, the display and lock-down step at the end of Page_Load runs.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden curAction;
		protected System.Web.UI.WebControls.TableRow DetTitleRow;

		
		protected System.Web.UI.WebControls.TextBox txtArticleNumber;
		protected System.Web.UI.WebControls.TextBox txtFileType;
		protected System.Web.UI.WebControls.TextBox txtCreator;
		protected System.Web.UI.WebControls.TextBox txtLastModified;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.WebControls.TableRow DescTitleRow;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtKeywords;
		protected System.Web.UI.WebControls.TextBox txtProduct;
		protected System.Web.UI.WebControls.Button btnProduct;
		protected System.Web.UI.WebControls.TextBox txtCategory;
		protected System.Web.UI.WebControls.Button btnCategory;
		protected System.Web.UI.WebControls.Table tableDescription;
		protected System.Web.UI.WebControls.TextBox txtArticle;
		protected System.Web.UI.WebControls.TableCell ArticleContentCell;
		protected System.Web.UI.WebControls.Table TableArticleContent;
		protected System.Web.UI.WebControls.Button btnCancel2;
		protected System.Web.UI.WebControls.TableRow ButtonRowContent;
		protected System.Web.UI.WebControls.Table TableButtonsContent;
		protected System.Web.UI.WebControls.Button btnDownLoad;
		protected System.Web.UI.WebControls.Button btnCancel1;
		protected System.Web.UI.WebControls.Table TableButtonsInfo;
		protected System.Web.UI.WebControls.Table TableArticleInfo;

        protected System.Web.UI.WebControls.Panel panelInfo;
		protected System.Web.UI.WebControls.Panel panelButtons;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        // local vatiables
        private static int articleType;  // 0 - text, 1 - file
        /// <summary>
        /// Receives the result of UpdateArticle or AddNewArticle on a save postback.
        /// </summary>
        private bool NoErrors = true;
        
        /// <summary>
        /// Set only when not a postback; on a postback it stays null, and the check before
        /// DisplayArticleInfo treats null as edit mode.
        /// </summary>
        private string currentMode;
		private static string key;

        // globals
        private static string LoginString;
        private static AddressBookMaster m_Ab;
        private static ArticleAccess oArticleAccess;
        private ArticleList oArticleList;
        /// <summary>
        /// Holds the article read or created on the first load; the save handlers reuse it on
        /// postback instead of reading it again.
        /// </summary>
        private static Article oArticle;
		private static User oUser;
		private Valraria.Data.UserAccess oUserAcc;
        private static DetailFieldAccess oUDFAcc;
		/// <summary>
		/// Definition keys captured by ReadArticleProductAndCategory on the first load and placed
		/// in the EditTableUDF URLs of the product and category buttons.
		/// </summary>
		private static string ProductUDFKey;
		private static string CategoryUDFKey;
        private static string PortalRootName;

        // local variables for interface strings
        protected string interfaceStringArtDetails = "";
        protected string interfaceStringArtDescription = "";
        protected string interfaceStringTitle = "";
        protected string interfaceStringArtContent = "";
        protected string interfaceStringArtNum = "";
        protected string interfaceStringFileType = "";
        protected string interfaceStringCreator = "";
        protected string interfaceStringLastModify = "";
        protected string interfaceStringKeywords = "";
        protected string interfaceStringProduct = "";
        protected string interfaceStringCategory = "";

        protected string interfaceStringModifyCurrList = "";

        /// <summary>
        /// Taken from the session in InitializeComponent, which OnInit runs before Page_Load, so
        /// SetInterfaceStrings can already use it.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// Fills the page title, the label strings used by the markup and the button captions from
        /// the string resource manager; the product label gets ": " appended.
        /// </summary>
        void SetInterfaceStrings()
        {
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_KB_CONTENT_DIALOG_TITLE");
			interfaceStringArtDetails = m_StrMgr.GetString(-1, "GEN_KB_ART_DETAILS");
			interfaceStringArtDescription = m_StrMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
			interfaceStringTitle = m_StrMgr.GetString(-1, "FLD_KB_TITLE");
			interfaceStringArtContent = m_StrMgr.GetString(-1, "GEN_KB_ART_CONTENT");
			interfaceStringArtNum = m_StrMgr.GetString(-1, "FLD_KB_ART_NUM");
			interfaceStringFileType = m_StrMgr.GetString(-1, "FLD_KB_FILE_TYPE");
			interfaceStringCreator = m_StrMgr.GetString(-1, "FLD_KB_CREATOR");
			interfaceStringLastModify = m_StrMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");
			interfaceStringKeywords = m_StrMgr.GetString(-1, "FLD_KB_KEYWORD");
			interfaceStringProduct = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV")+": ";
			interfaceStringCategory = m_StrMgr.GetString(-1, "FLD_KB_CATEGORIES");


			btnCancel1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			btnCancel2.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			btnDownLoad.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_DOWNLOAD");
            
        }
		/// <summary>
		/// Order matters: labels first, then the session check, then first-load setup or postback
		/// handling, and last the display and read-only step when no action is pending.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Put user code to initialize the page here
            SetInterfaceStrings();

            // before doing anything check if session is expired
            // if it is close the popup
            if ((Session.IsNewSession) || (Session["loginString"]==null)) // session is expired
            {
                // Closes the popup with "sessionexpired" and stops, so nothing below reads the
                // missing session entries.
                Dialogs.TabbedDialogs.jscript.closeDialog(this, "sessionexpired");
                return ;  
            }
            else
            {
                oUser = (User) Session["loggedInUser"];
                LoginString = Session["loginString"].ToString();  
                m_Ab = (AddressBookMaster)Session["maxAb"];
                // This user access object is later used to turn user keys into display names for
                // the creator box.
                oUserAcc = m_Ab.CreateUserAccess(LoginString);
			}


            if ( !IsPostBack )
            {     
                // Starts as text; edit mode switches it to file when the stored extension is not
                // .txt.
                articleType = 0; // default - text
			
			    key = Request.QueryString["_key"].ToString();
			    currentMode = Request.QueryString["mode"].ToString(); 

				oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
				oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
				PortalRootName = Session["PortalRootName"].ToString();

				btnCategory.Style.Add("Cursor", "Hand");
                btnProduct.Style.Add("Cursor", "Hand");
				// The download button is a submit button; its client click sets currMode to
				// "download" so the postback takes the download branch.
				btnDownLoad.Style.Add("Cursor", "Hand");

				// don't validate this button which has type=submit
				btnDownLoad.Attributes.Add("onclick", "document.getElementById(\"currMode\").value=\"download\"; ");
                                     
                if ( currentMode.CompareTo("edit") == 0 )
                {
						try
						{
							// A key that cannot be searched throws, and the exception text plus
							// the HTML-encoded key are written to the response.
							oArticleList = oArticleAccess.ReadList(Search.KEY(key));
						}
						catch(Exception ex)
						{
							Response.Write(Server.HtmlEncode(ex.ToString())+"<bR>Invalid key: "+Server.HtmlEncode(key));
							return;
						}

						// No match means the record is gone: an alert shows, the returnValue is
						// set to 'doRefresh' for the opener, and the window closes.
						if ( oArticleList.Count == 0 )
						{
							RegisterStartupScript("", SessionVars.ScriptEnclose("alert(\"The selected record could not be found. The record was probably deleted by another user.\");" +
								"window.returnValue='doRefresh';window.close();"));
							return ;
						}

						// Only the first match is used. The extension is lowercased before the
						// check, so ".TXT" gives 0 (text) and ".pdf" gives 1 (file).
						oArticle = oArticleList[0];
						
						// get the file type
						articleType = (oArticle.Extension.Value.ToLower().EndsWith(".txt")) ? 0 : 1;
                }
                else if ( currentMode.CompareTo("addNew") == 0 )
                {
						// A new article is owned by the logged-in user.
						oArticle = new Article();
                        oArticle.Owner.Value = oUser.Key;
                        
                        PrepareArticleCombos(oArticle, true);

						// make the creator the login user
						string creator = MaxData.GetUserDisplayNameByKey(this, oUserAcc,oUser.Key);
						txtCreator.Text = creator;
						// When the EventLogging app setting is true, an alert shows the creator
						// name and user id.
						if (Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["EventLogging"])==true)
							SessionVars.Alert(this, "Actual data for Creator=" + creator + ", UserID=" + oUser.UserId.Value);
						

						// hide the download button
						TableButtonsInfo.Visible = false;


						// read product and categories and display
						string sP = "";
						string sC = "";
						// Clears any UDF list left from an earlier dialog before
						// ReadArticleProductAndCategory stores the list for this article.
						Session.Remove("UDF_DEF_LIST");
						ReadArticleProductAndCategory(oArticle, ref sP, ref sC);

						btnDownLoad.Visible = false;
                        

						// In addNew mode the picker handlers end with return false so the click
						// does not submit the form; ProductUDFKey and CategoryUDFKey were just set
						// by the read above.
						btnProduct.Attributes.Add("onclick", 
							"showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey="+ProductUDFKey+"','Product','" + txtProduct.Text+ "','" + txtCategory.Text +"');return false;");
			
						btnCategory.Attributes.Add("onclick", 
							"showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey="+CategoryUDFKey+"','Category','" + txtProduct.Text+ "','" + txtCategory.Text + "');return false;");
                }
                     
			   
				// pass the variable to JS
				currMode.Value = currentMode;
				// Passes the type to client script as "0" or "1".
				iType.Value = articleType.ToString();
				keyValue.Value = key;
  
            }
            else // if in save mode we need to update the thing
            {
				// Uses the hidden field, because currentMode is not restored on postback.
				if ( currMode.Value.CompareTo("edit") == 0 )
				{
					if (curAction.Value.CompareTo("save") == 0)  
                    {
						NoErrors = UpdateArticle();
                    }
				}
				else if  (currMode.Value.CompareTo("addNew") == 0 ) 
				{
					if (curAction.Value.CompareTo("save") == 0)  
					{
                        NoErrors = AddNewArticle();   
					}
				}
				else if  (currMode.Value.CompareTo("download") == 0 ) 
				{
						// Any failure in the download steps is caught and ignored, so the page
						// simply renders again.
						try
						{
							string physicalAppPath = Request.PhysicalApplicationPath;
							if (Session["applicationPath"]==null)
							{
								Session["applicationPath"]=physicalAppPath;					
							}
							if (Session["TempFolder"] == null)
							{
								DirectoryInfo currDirInfo = new DirectoryInfo(physicalAppPath);
								// The temp folder is "Temp\<SessionID>\" under the application
								// root; it is created once per session and remembered in the
								// session.
								string tempFolder = @"Temp\" + Session.SessionID + @"\";
								currDirInfo.CreateSubdirectory(tempFolder);
								Session["TempFolder"] = tempFolder; 
							}

							// get the temp file name and download the file
							string filepath = oArticleAccess.Download(keyValue.Value, physicalAppPath + Session["TempFolder"].ToString());
							// Strips the folder part to leave the file name: with an app path of
							// "C:\app\" (7 chars) and "Temp\abc\" (9 chars), iStart is 16 and the
							// substring from 16 is the name.
							int iStart = physicalAppPath.Length + Session["TempFolder"].ToString().Length;
							int iLength = filepath.Length;
							string encodedName = Server.UrlEncode(filepath.Substring(iStart, iLength-iStart));
							// Builds a URL path below the portal root that points at the same temp
							// file.
							encodedName = Session["PortalRootName"].ToString()+"/Temp/" + Session.SessionID + "/" + encodedName;
			
							// Figure out the application directory
							string appPath = Request.ApplicationPath + "/Content/DownloadFile.aspx";
							// Opens DownloadFile.aspx in a window named docwindow with force=yes.
							appPath = String.Format("{0}?file={1}&force=yes", appPath, encodedName);
			
							// Open browser window
							this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.open('"+appPath+"', 'docwindow');"));
						}
						catch (Exception)
						{
						}

				}
		
            }
    
			btnCancel1.Attributes.Add("onclick","window.close();");
			btnCancel2.Attributes.Add("onclick","window.close();");         
			
            // Runs only when no action is pending, so a save postback skips redisplay.
            if (curAction.Value.CompareTo("") == 0  )
            {
                // On postback currentMode is null, so this branch runs for any mode then,
                // including addNew and download.
                if ( currentMode == null || currentMode.CompareTo("edit") == 0 ) // edit mode
                {
                    DisplayArticleInfo();    
                }

                ImplementArticleSecurity();  
            }

        } // end page load
  
        /// <summary>
        /// Fills the form from oArticle on the first load and from the hidden product and category
        /// fields on postback. It then chooses the text or file layout.
        /// </summary>
        private void DisplayArticleInfo()
        {         
            if ( IsPostBack == false )
            {     

                // set the dropdown combos
				PrepareArticleCombos(oArticle, false);
	
                // display the rest of the article text boxes
				txtTitle.Text = oArticle.Name.Value.ToString();
				txtKeywords.Text = oArticle.KeyWords.Value.ToString();

				txtCreator.Text = MaxData.GetUserDisplayNameByKey(this,oUserAcc, oArticle.Creator.Value.ToString());
				txtLastModified.Text = MaxData.ParseMxDateToDateTime(oArticle.LastModifyDate);
				txtArticleNumber.Text = oArticle.ArticleNumber.Value.ToString();
				txtFileType.Text = oArticle.Extension.Value;

				// read product and categories and display
				string sP = "";
				string sC = "";
				ReadArticleProductAndCategory(oArticle, ref sP, ref sC);

				txtProduct.Text = sP;
				txtCategory.Text = sC;
				// Mirrors the strings into hidden fields so they survive postback and can be
				// changed by the picker window.
				sProductValue.Value = sP;
				sCategoryValue.Value = sC;

                JavaScript.SetFocusOn(this, "txtTitle");

            }

            // On postback the hidden fields, which the product and category picker may have
            // changed, overwrite the text boxes.
            if (IsPostBack == true) // pick up the value set by window add association
            {
                if (sProductValue!=null) 
					txtProduct.Text = sProductValue.Value.ToString();

				if (sCategoryValue!=null) 
					txtCategory.Text = sCategoryValue.Value.ToString();
            }
			

			// The current values are JavaScript-string encoded before they go into the
			// single-quoted arguments.
			btnProduct.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey="+ProductUDFKey+"','Product','" + HttpUtility.JavaScriptStringEncode(txtProduct.Text)+ "','" + HttpUtility.JavaScriptStringEncode(txtCategory.Text) +"')");
			
			btnCategory.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey="+CategoryUDFKey+"','Category','" + HttpUtility.JavaScriptStringEncode(txtProduct.Text)+ "','" + HttpUtility.JavaScriptStringEncode(txtCategory.Text) + "')");
		

			// Text articles show the editable content table and hide the download row; file
			// articles show the download button and resize the window to 650 by 500.
			if (articleType == 0) // text based
			{
				TableArticleContent.Visible = true;
				TableButtonsContent.Visible = true;
				btnDownLoad.Visible = false;
				TableButtonsInfo.Visible = false;
				if (IsPostBack == false) // we need to set the text content from the object
				{
					txtArticle.Text = oArticle.Data.Value.ToString();
				}
			}
			else
			{
				TableArticleContent.Visible = false;
				TableButtonsContent.Visible = false;
				TableButtonsInfo.Visible = true;
				btnDownLoad.Visible = true;
				Response.Write("<script>window.resizeTo(650,500);</script>");
			}



        }// end method 

        /// <summary>
        /// Reads the article's UDF definitions, stores them in the session for the save code, and
        /// builds the product and category display strings. Definitions with TypeId 60028 feed
        /// sProduct and 60025 feed sCategory. Several matching definitions are joined with no
        /// separator.
        /// </summary>
        private void ReadArticleProductAndCategory(Article article, ref string sProduct, ref string sCategory)
        {
			UdfDefinitionList udfDefs = oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);  // include udf list regardless of user perm
			// The list is stored after the remove, so the save handlers always see the list for
			// the current article.
			Session.Remove("UDF_DEF_LIST");  // must call this to make sure that session gets overwritten (otherwise it will have leftovers from 'addNew')
			Session["UDF_DEF_LIST"] = udfDefs;
			
			sProduct = "";
			sCategory = "";
			foreach (UdfDefinition ud in udfDefs)
			{  
				if (ud.TypeId == 60028 || ud.TypeId == 60025 )
				{
					try
					{
						if ( ud.TypeId == 60028 ) 
						{
							if (IsPostBack==false)
							{
								// The definition key is captured only on the first load; on
								// postback the static value from then is kept.
								ProductUDFKey = ud.Key.ToString();
							}
							if (ud.Field!=null)
							{
								sProduct = sProduct+ud.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							}
						}

						else if ( ud.TypeId == 60025 )
						{    
							if (IsPostBack==false)
							{
								CategoryUDFKey = ud.Key.ToString();
							}
							// A definition with no Field adds nothing, and any exception while
							// formatting is swallowed by the empty catch.
							if (ud.Field!=null)
							{
								sCategory = sCategory+ud.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							}
						}
						
					} // end try
					catch  {}

				}// end if

			} // end foreach

        }

        /// <summary>
        /// Makes every text box read-only and hides the product and category buttons.
        /// </summary>
        private void ImplementArticleSecurity()
        {
			txtArticleNumber.ReadOnly = true;
			txtFileType.ReadOnly = true;
			txtCreator.ReadOnly = true;
			txtLastModified.ReadOnly = true;
            txtArticle.ReadOnly = true;
			txtTitle.ReadOnly = true;
			txtKeywords.ReadOnly = true;
			btnProduct.Visible = false;
			btnCategory.Visible = false;

        }
  
        /// <summary>
        /// Calls Update only when WriteArticleFields succeeds; an Update exception is shown as an
        /// alert and gives false.
        /// </summary>
        private bool UpdateArticle()
        {           
			if ( WriteArticleFields(oArticle) ) 
			{
				try 
				{     
					oArticleAccess.Update(oArticle);
				}
				catch (Exception exc) 
				{
					SessionVars.Alert(this, "Error modifying article." +  exc.Message);
					return false;
				}
				return true;
			}

			return false;
        }

        /// <summary>
        /// Copies the form into oArticle, inserts it, then inserts each UDF field from the session
        /// list against oArticle.Key.
        /// </summary>
        private bool AddNewArticle()
        {
			if ( !WriteArticleFields(oArticle) )
				return false;


			try 
			{
				// the article row may have been cleared of all values on an empty article list
				// so we need to set it here again.
				oArticle.Extension.Value = ".txt";
				// The UDF inserts after this line use oArticle.Key.
				oArticleAccess.Insert(oArticle);

				UdfDefinitionList udfList = (UdfDefinitionList)Session["UDF_DEF_LIST"];
				foreach (UdfDefinition udfDef in udfList)
				{
					try 
					{
						// A failed insert for one field is ignored so the remaining fields are
						// still tried.
						oUDFAcc.Insert(udfDef.Field, oArticle.Key.ToString());
					}
					catch {} // do nothing because product or category dont exit 
				}

			}
			catch(Exception exc) 
			{
				SessionVars.Alert(this, "Error inserting article." +  exc.Message);
                 return false;
			}
           
			return true;
        }


        /// <summary>
        /// Copies editable form values into the article. Each block runs only if its control is not
        /// read-only, and the first failure returns false after an alert. The content is only
        /// written when the text layout is visible. A length outside the allowed range throws
        /// MxStringCheckCharacterCountException, whose alert quotes the limits.
        /// </summary>
        private bool WriteArticleFields(Article article)
        {
		

			// check the article content
			if (txtArticle.ReadOnly == false && TableArticleContent.Visible == true)
			{
				try
				{
					article.Data.Value = txtArticle.Text.ToString();
				}
				catch ( MxStringCheckCharacterCountException)
				{
                    SessionVars.Alert(this, "Content field contains invalid number of characters. Must be from " +
                        article.Data.MinimumCharacters + " to " + article.Data.MaximumCharacters + " characters long.");
					return false;
				}
				catch (Exception exc) 
				{
					SessionVars.Alert(this, "Error setting article text." +  exc.Message);
					return false;
				}
			}


			// check the other fields   
			if (txtTitle.ReadOnly == false )
			{
				try
				{
					article.Name.Value = txtTitle.Text.ToString();
				}
				catch  ( MxStringCheckCharacterCountException)
				{
                    SessionVars.Alert(this, "Title field contains invalid number of characters. Must be from " +
                        article.Name.MinimumCharacters + " to " + article.Name.MaximumCharacters + " characters long.");
					return false;
				}
				catch (Exception exc) 
				{
					SessionVars.Alert(this, "Error setting article title." +  exc.Message);
					return false;
				}

				// write product and categories
				UdfDefinitionList udfList = (UdfDefinitionList)Session["UDF_DEF_LIST"];
			
				// In edit mode each field is tried as Update, then Insert, then Insert with a
				// fresh empty field from NewEmptyField(true). Only a failure of that last Insert
				// returns false, and it does so without an alert. In addNew mode nothing in the
				// try throws, so no UDF write happens here; AddNewArticle does it after the
				// article insert.
				foreach (UdfDefinition udfDef in udfList)
				{
					// Update UDF's table
					try{
						if (currMode.Value.CompareTo("edit")==0)   // call Update
						{
							oUDFAcc.Update(udfDef.Field, article.Key);
						}
						
					}
					catch {    // OR call Insert
						try {
							oUDFAcc.Insert(udfDef.Field, article.Key);
						}
						catch { // OR call Insert with UdfDefinition with values from udfDef (for add new case where there was no prior record)
							udfDef.NewEmptyField(true);
							
							try {
								oUDFAcc.Insert(udfDef.Field, article.Key);
							}
							catch(Exception){ // we didnt have permission to insert uds
								return false;
							}
						}
					}
				}
			}

			// keywords
			if (txtKeywords.ReadOnly==false)
			{
				// Keywords are only written when the box is editable; any setter exception shows
				// an alert and stops the save.
				try
				{
					article.KeyWords.Value = txtKeywords.Text.ToString();
				}
				catch (Exception exc) 
				{
					SessionVars.Alert(this, "Error setting article keywords." +  exc.Message);
					return false;
				}

			}
	
        
			return true;
			
		}

		private void PrepareArticleCombos(Article article, bool IsNewArticle)
        {

        }
        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the string manager and click handler are
        /// ready before Page_Load.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];    
			this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
        }
        
		#endregion

		/// <summary>
		/// Runs after Page_Load on the download postback. It refreshes the display and clears
		/// currMode so a later postback does not repeat the download.
		/// </summary>
		private void btnDownLoad_Click(object sender, System.EventArgs e)
		{
			DisplayArticleInfo();
			currMode.Value = "";
			
		}
    }
}
